/*
 * Carries an optional set of stream settings and checks one cross-field rule through
 * IValidatableObject: the obsolete ConcatenationMode and its replacement Concatenation may not
 * both be given. Every property is nullable, so a command can leave any setting unset. Equality,
 * hashing and printing walk the same nine private fields in the same order. The copy constructor
 * copies each reference as is, so a with copy shares nested objects with its source. A new setting
 * needs a field, a property, and an entry in PrintMembers, GetHashCode, Equals and the copy
 * constructor to behave like the others.
 */
#nullable enable

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams
{
	public record StreamPropertiesCommand : global::System.ComponentModel.DataAnnotations.IValidatableObject
	{
		/// <summary>
		/// All nine backing fields are nullable; null means the setting was not given in the
		/// command.
		/// </summary>
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig? _batchIdAutoFillPattern;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig? _messageIdAutoFillPattern;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.BatchCompletionTimeout? _batchCompletionTimeout;
		/// <summary>
		/// Three states: null (not given) is distinct from false in both Equals and GetHashCode.
		/// </summary>
		private bool? _isSiteIdEnabled;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationCommand? _concatenation;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfigCommand? _dataGateway;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig? _validation;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.StreamStorageCommand? _storage;
		/// <summary>
		/// Holds the obsolete concatenation setting; it is a value type, so Validate tests it with
		/// HasValue rather than with a null check.
		/// </summary>
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationModeLegacy? _concatenationMode;

		protected virtual global::System.Type EqualityContract
		{
			get
			{
				return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamPropertiesCommand);
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig? BatchIdAutoFillPattern
		{
			get
			{
				return this._batchIdAutoFillPattern;
			}
			init
			{
				this._batchIdAutoFillPattern = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig? MessageIdAutoFillPattern
		{
			get
			{
				return this._messageIdAutoFillPattern;
			}
			init
			{
				this._messageIdAutoFillPattern = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.BatchCompletionTimeout? BatchCompletionTimeout
		{
			get
			{
				return this._batchCompletionTimeout;
			}
			init
			{
				this._batchCompletionTimeout = value;
			}
		}

		public bool? IsSiteIdEnabled
		{
			get
			{
				return this._isSiteIdEnabled;
			}
			init
			{
				this._isSiteIdEnabled = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationCommand? Concatenation
		{
			get
			{
				return this._concatenation;
			}
			init
			{
				this._concatenation = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfigCommand? DataGateway
		{
			get
			{
				return this._dataGateway;
			}
			init
			{
				this._dataGateway = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig? Validation
		{
			get
			{
				return this._validation;
			}
			init
			{
				this._validation = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.StreamStorageCommand? Storage
		{
			get
			{
				return this._storage;
			}
			init
			{
				this._storage = value;
			}
		}

		/// <summary>
		/// Runs lazily as an iterator, so nothing is checked until the caller enumerates the
		/// result. It yields at most one result, and none when either property is unset; for
		/// example, ConcatenationMode set with Concatenation null passes.
		/// </summary>
		public global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.DataAnnotations.ValidationResult> Validate(global::System.ComponentModel.DataAnnotations.ValidationContext validationContext)
		{
			if (this.ConcatenationMode.HasValue && this.Concatenation != null)
			{
				yield return  new global::System.ComponentModel.DataAnnotations.ValidationResult("Properties ConcatenationMode and Concatenation should not be used together. Use only the Concatenation property.");
			}
		}

		/// <summary>
		/// Any other code that reads or writes this property draws an obsolete warning. New callers
		/// set Concatenation instead, and Validate rejects a command that gives both.
		/// </summary>
		[global::System.Obsolete(@"This property is replaced with the 'Concatenation' property and will be removed in a future release.")]
		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationModeLegacy? ConcatenationMode
		{
			get
			{
				return this._concatenationMode;
			}
			init
			{
				this._concatenationMode = value;
			}
		}

		public override global::System.String ToString()
		{
			var builder = new global::System.Text.StringBuilder();
			builder.Append("StreamPropertiesCommand");
			builder.Append(" { ");
			// PrintMembers returns true here, so a space is added before the closing brace.
			if (this.PrintMembers(builder))
			{
				builder.Append(' ');
			}
            builder.Append('}');
			return builder.ToString();
		}

		protected virtual global::System.Boolean PrintMembers(global::System.Text.StringBuilder builder)
		{
			// Throws InsufficientExecutionStackException instead of overflowing the stack when
			// nested members' ToString calls recurse deeply.
			global::System.Runtime.CompilerServices.RuntimeHelpers.EnsureSufficientExecutionStack();
			builder.Append("BatchIdAutoFillPattern = ");
			// A null member appends nothing, so an unset setting prints as an empty value after
			// its equals sign.
			builder.Append(this.BatchIdAutoFillPattern);
			builder.Append(", MessageIdAutoFillPattern = ");
			builder.Append(this.MessageIdAutoFillPattern);
			builder.Append(", BatchCompletionTimeout = ");
			builder.Append(this.BatchCompletionTimeout);
			builder.Append(", IsSiteIdEnabled = ");
			builder.Append(this.IsSiteIdEnabled);
			builder.Append(", Concatenation = ");
			builder.Append(this.Concatenation);
			builder.Append(", DataGateway = ");
			builder.Append(this.DataGateway);
			builder.Append(", Validation = ");
			builder.Append(this.Validation);
			builder.Append(", Storage = ");
			builder.Append(this.Storage);
			builder.Append(", ConcatenationMode = ");
			builder.Append(this.ConcatenationMode);
			return true;
		}

		public override global::System.Int32 GetHashCode()
		{
			unchecked
			{
				// Folds the type hash and all nine fields by repeated multiply-and-add with
				// -1521134295 in unchecked arithmetic, so overflow wraps. Each null field
				// contributes 0, so a command with every field unset hashes to the type hash
				// multiplied nine times by -1521134295.
				return ((((((((global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig?>.Default.GetHashCode( this._batchIdAutoFillPattern )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig?>.Default.GetHashCode( this._messageIdAutoFillPattern )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.BatchCompletionTimeout?>.Default.GetHashCode( this._batchCompletionTimeout )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.GetHashCode( this._isSiteIdEnabled )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationCommand?>.Default.GetHashCode( this._concatenation )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfigCommand?>.Default.GetHashCode( this._dataGateway )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig?>.Default.GetHashCode( this._validation )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.StreamStorageCommand?>.Default.GetHashCode( this._storage )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationModeLegacy?>.Default.GetHashCode( this._concatenationMode );
			}
		}

		public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamPropertiesCommand? other)
		{
			// Returns false at the first mismatch after the reference and type checks. Nested
			// objects are compared through their own Equals via EqualityComparer.Default, and
			// nullable value fields are equal when both are null.
			return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig?>.Default.Equals( this._batchIdAutoFillPattern, other._batchIdAutoFillPattern ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.AutoFillPatternConfig?>.Default.Equals( this._messageIdAutoFillPattern, other._messageIdAutoFillPattern ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.BatchCompletionTimeout?>.Default.Equals( this._batchCompletionTimeout, other._batchCompletionTimeout ) && global::System.Collections.Generic.EqualityComparer<System.Boolean?>.Default.Equals( this._isSiteIdEnabled, other._isSiteIdEnabled ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationCommand?>.Default.Equals( this._concatenation, other._concatenation ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway.DataGatewayConfigCommand?>.Default.Equals( this._dataGateway, other._dataGateway ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig?>.Default.Equals( this._validation, other._validation ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage.StreamStorageCommand?>.Default.Equals( this._storage, other._storage ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationModeLegacy?>.Default.Equals( this._concatenationMode, other._concatenationMode ) );
		}

		/// <summary>
		/// Shallow field-by-field copy used by with expressions; nested objects are shared between
		/// the copy and its source, not cloned.
		/// </summary>
		protected StreamPropertiesCommand(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamPropertiesCommand original)
		{
			this._batchIdAutoFillPattern = original._batchIdAutoFillPattern;
			this._messageIdAutoFillPattern = original._messageIdAutoFillPattern;
			this._batchCompletionTimeout = original._batchCompletionTimeout;
			this._isSiteIdEnabled = original._isSiteIdEnabled;
			this._concatenation = original._concatenation;
			this._dataGateway = original._dataGateway;
			this._validation = original._validation;
			this._storage = original._storage;
			this._concatenationMode = original._concatenationMode;
		}

		/// <summary>
		/// Leaves every field null, which gives an empty command that Validate accepts.
		/// </summary>
		public StreamPropertiesCommand()
		{
		}
	}
}
