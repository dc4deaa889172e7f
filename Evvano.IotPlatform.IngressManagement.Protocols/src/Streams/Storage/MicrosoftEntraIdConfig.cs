/*
 * Holds one required client id string for an identity setting and gives it value semantics: two
 * instances are equal, and hash alike, only when they are of the same exact type and their ids
 * match by ordinal string comparison. ToString, PrintMembers, GetHashCode, Equals and the copy
 * constructor all read the single private field, so a new member must be added to each of them to
 * take part in printing and equality.
 */
#nullable enable

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage
{
	public record MicrosoftEntraIdConfig
	{
		/// <summary>
		/// Backing field for IdentityClientId; the parameterless constructor leaves it null until
		/// the required init sets it.
		/// </summary>
		private global::System.String _identityClientId;

		protected virtual global::System.Type EqualityContract
		{
			get
			{
				return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.MicrosoftEntraIdConfig);
			}
		}

		public required global::System.String IdentityClientId
		{
			get
			{
				return this._identityClientId;
			}
			init
			{
				this._identityClientId = value;
			}
		}

		public override global::System.String ToString()
		{
			var builder = new global::System.Text.StringBuilder();
			builder.Append("MicrosoftEntraIdConfig");
			builder.Append(" { ");
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
            builder.Append('}');
			return builder.ToString();
		}

		protected virtual global::System.Boolean PrintMembers(global::System.Text.StringBuilder builder)
		{
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			builder.Append("IdentityClientId = ");
			builder.Append(this.IdentityClientId);
			return true;
		}

		public override global::System.Int32 GetHashCode()
		{
			unchecked
			{
				// Unchecked lets the multiply wrap instead of throwing; a null id hashes to 0, so
				// the result is then just the type hash times -1521134295.
				return( global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 ) + global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode( this._identityClientId );
			}
		}

		public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.MicrosoftEntraIdConfig? other)
		{
			// The EqualityContract check keeps a derived record from equalling a base instance
			// even when the ids match.
			return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<System.String?>.Default.Equals( this._identityClientId, other._identityClientId ) );
		}

		/// <summary>
		/// SetsRequiredMembers lets a with expression use this constructor without setting
		/// IdentityClientId again, since the field is copied from the source.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected MicrosoftEntraIdConfig(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.MicrosoftEntraIdConfig original)
		{
			this._identityClientId = original._identityClientId;
		}

		public MicrosoftEntraIdConfig()
		{
		}
	}
}
