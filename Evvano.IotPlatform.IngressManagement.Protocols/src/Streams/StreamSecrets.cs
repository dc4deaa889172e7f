/*
 * Wraps one optional connection string for a custom storage account in a record with value
 * equality. Two instances are equal when they are of the same exact type and their strings match
 * by ordinal comparison, with two nulls counting as equal. Printing, hashing, equality and copying
 * each read the single private field, so a new member must be added to all of them.
 */
#nullable enable

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams
{
	public record StreamSecrets
	{
		private global::System.String? _customStorageAccountConnectionString;

		protected virtual global::System.Type EqualityContract
		{
			get
			{
				return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamSecrets);
			}
		}

		public global::System.String? CustomStorageAccountConnectionString
		{
			get
			{
				return this._customStorageAccountConnectionString;
			}
			init
			{
				this._customStorageAccountConnectionString = value;
			}
		}

		public override global::System.String ToString()
		{
			var builder = new global::System.Text.StringBuilder();
			builder.Append("StreamSecrets");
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
			builder.Append("CustomStorageAccountConnectionString = ");
			builder.Append(this.CustomStorageAccountConnectionString);
			return true;
		}

		public override global::System.Int32 GetHashCode()
		{
			unchecked
			{
				// Unchecked lets the multiply wrap instead of throwing; a null string hashes to 0,
				// which leaves the type hash times -1521134295.
				return( global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 ) + global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode( this._customStorageAccountConnectionString );
			}
		}

		public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamSecrets? other)
		{
			// The EqualityContract comparison makes an instance of a derived record unequal to a
			// base instance even when the strings match.
			return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<System.String?>.Default.Equals( this._customStorageAccountConnectionString, other._customStorageAccountConnectionString ) );
		}

		/// <summary>
		/// Used by with expressions; it copies the string reference, and because strings are
		/// immutable the copy cannot change through its source.
		/// </summary>
		protected StreamSecrets(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamSecrets original)
		{
			this._customStorageAccountConnectionString = original._customStorageAccountConnectionString;
		}

		public StreamSecrets()
		{
		}
	}
}
