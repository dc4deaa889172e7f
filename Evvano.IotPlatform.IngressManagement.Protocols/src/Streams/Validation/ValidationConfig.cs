/*
 * Models an on/off switch for JSON validation of stream data: an enabled config must carry both a
 * JSON schema holder and a mode, and a disabled one must carry neither. The nullable annotations
 * on IsEnabled promise callers that Json and Mode are non-null when it is true. Validate is the
 * runtime check that reports each broken half of that rule. The Enabled factory and the shared
 * Disabled instance build configs that keep it, and the nested JsonValidationConfig wraps a schema
 * object of any type, with equality by that object's Equals.
 */
#nullable enable

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation
{
	public record ValidationConfig : global::System.ComponentModel.DataAnnotations.IValidatableObject
	{
		private bool _isEnabled;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig? _json;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode? _mode;

		protected virtual global::System.Type EqualityContract
		{
			get
			{
				return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig);
			}
		}

		/// <summary>
		/// These attributes only inform nullable flow analysis: after a true IsEnabled check, Json
		/// and Mode are treated as non-null. Nothing enforces this at construction, so a config
		/// built by hand can break the promise until Validate reports it.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Json ))]
		[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Mode ))]
		public required bool IsEnabled
		{
			[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Json ))]
			[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Mode ))]
			get
			{
				return this._isEnabled;
			}
			[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Json ))]
			[global::System.Diagnostics.CodeAnalysis.MemberNotNullWhen(true, nameof( Mode ))]
			init
			{
				this._isEnabled = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig? Json
		{
			get
			{
				return this._json;
			}
			init
			{
				this._json = value;
			}
		}

		public global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode? Mode
		{
			get
			{
				return this._mode;
			}
			init
			{
				this._mode = value;
			}
		}

		/// <summary>
		/// A lazy iterator that yields zero to two results. The two branches are exclusive, so an
		/// enabled config reports only missing parts and a disabled one only extra parts. For
		/// example, IsEnabled true with Json set and Mode null yields just the mode message.
		/// </summary>
		public global::System.Collections.Generic.IEnumerable<global::System.ComponentModel.DataAnnotations.ValidationResult> Validate(global::System.ComponentModel.DataAnnotations.ValidationContext validationContext)
		{
			if (this.IsEnabled)
			{
				if (this.Json == null)
				{
					yield return  new global::System.ComponentModel.DataAnnotations.ValidationResult("Json validation configuration must be specified when validation is enabled.");
				}
				if (!this.Mode.HasValue)
				{
					yield return  new global::System.ComponentModel.DataAnnotations.ValidationResult("Validation mode must be specified when validation is enabled.");
				}
			}
			if (!this.IsEnabled)
			{
				if (this.Json != null)
				{
					yield return  new global::System.ComponentModel.DataAnnotations.ValidationResult("Json validation configuration must not be specified when validation is disabled.");
				}
				if (this.Mode.HasValue)
				{
					yield return  new global::System.ComponentModel.DataAnnotations.ValidationResult("Validation mode must not be specified when validation is disabled.");
				}
			}
		}

		/// <summary>
		/// Sets all three properties at once, so Validate passes provided json is not null; the
		/// parameter is not checked at run time.
		/// </summary>
		public static global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig Enabled(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig json, global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode mode)
		{
			return  new global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig{ IsEnabled = true, Json = json, Mode = mode };
		}

		/// <summary>
		/// A single instance created once and shared by every caller. Mode is left unset and
		/// therefore null, so Validate yields nothing for it, and with copies make new instances
		/// rather than changing it.
		/// </summary>
		public static global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig Disabled { get; } = new global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig{ IsEnabled = false, Json = null };

		public override global::System.String ToString()
		{
			var builder = new global::System.Text.StringBuilder();
			builder.Append("ValidationConfig");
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
			builder.Append("IsEnabled = ");
			builder.Append(this.IsEnabled);
			builder.Append(", Json = ");
			builder.Append(this.Json);
			builder.Append(", Mode = ");
			builder.Append(this.Mode);
			return true;
		}

		public override global::System.Int32 GetHashCode()
		{
			unchecked
			{
				// Folds the type hash, then IsEnabled, Json and Mode, by multiply-and-add with
				// -1521134295 in unchecked arithmetic; a null Json or Mode adds 0.
				return ((global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.GetHashCode( this._isEnabled )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig?>.Default.GetHashCode( this._json )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>.Default.GetHashCode( this._mode );
			}
		}

		public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig? other)
		{
			// Json is compared through JsonValidationConfig's Equals, so two configs are equal
			// only if their schema objects are equal by the schema's own Equals.
			return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<System.Boolean>.Default.Equals( this._isEnabled, other._isEnabled ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig?>.Default.Equals( this._json, other._json ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationMode?>.Default.Equals( this._mode, other._mode ) );
		}

		/// <summary>
		/// SetsRequiredMembers lets with copies skip setting the required IsEnabled again.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected ValidationConfig(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig original)
		{
			this._isEnabled = original._isEnabled;
			this._json = original._json;
			this._mode = original._mode;
		}

		public ValidationConfig()
		{
		}

		/// <summary>
		/// A positional-style record around one schema object of any type.
		/// </summary>
		public record JsonValidationConfig
		{
			/// <summary>
			/// Declared readonly, yet the Schema init accessor can still assign it, because init
			/// accessors run only during object initialization.
			/// </summary>
			private readonly object _schema;

			/// <summary>
			/// Stores the schema exactly as given, null included.
			/// </summary>
			public JsonValidationConfig(object Schema)
			{
				this._schema = Schema;
			}

			protected virtual global::System.Type EqualityContract
			{
				get
				{
					return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig);
				}
			}

			public object Schema
			{
				get
				{
					return this._schema;
				}
				init
				{
					this._schema = value;
				}
			}

			public override global::System.String ToString()
			{
				var builder = new global::System.Text.StringBuilder();
				builder.Append("JsonValidationConfig");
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
				builder.Append("Schema = ");
				builder.Append(this.Schema);
				return true;
			}

			public override global::System.Int32 GetHashCode()
			{
				unchecked
				{
					// Uses the schema's own GetHashCode through the default object comparer, or 0
					// when the schema is null.
					return( global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 ) + global::System.Collections.Generic.EqualityComparer<System.Object>.Default.GetHashCode( this._schema );
				}
			}

			public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig? other)
			{
				// Uses the schema's Equals, which for a type that does not override it is
				// reference identity, so two separately built schemas with the same content can
				// compare unequal.
				return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<System.Object>.Default.Equals( this._schema, other._schema ) );
			}

			protected JsonValidationConfig(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation.ValidationConfig.JsonValidationConfig original)
			{
				this._schema = original._schema;
			}

			/// <summary>
			/// Lets positional patterns such as cfg is JsonValidationConfig(var schema) extract the
			/// schema.
			/// </summary>
			public void Deconstruct(out object Schema)
			{
				Schema = this.Schema;
			}
		}
	}
}
