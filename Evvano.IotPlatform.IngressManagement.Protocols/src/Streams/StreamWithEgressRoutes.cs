/*
 * Describes one stream together with the names of its egress routes. It joins identity fields
 * (ids, names, workspace), nested properties and partitioning, and a read-only collection of route
 * strings. Eight members are required, so an object initializer must set them all. The obsolete
 * Version has no init accessor and gets its value only from the constructors. Equality and hashing
 * cover all nine fields, and the copy constructor shares the nested objects and the route
 * collection with its source.
 */
#nullable enable

namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams
{
	public record StreamWithEgressRoutes
	{
		private global::System.Guid _streamGroupId;
		private global::System.Guid _id;
		private global::System.String _name;
		private global::System.String _streamGroupName;
		private global::System.Guid _workspaceId;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamProperties _properties;
		private global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourcePartitioning _partitioning;
		/// <summary>
		/// Holds the collection the caller passed in. Nothing here copies it, so changes the caller
		/// makes through another reference show up in this record.
		/// </summary>
		private global::System.Collections.Generic.IReadOnlyCollection<System.String> _egressRoutes;
		/// <summary>
		/// Nullable, but the public constructor sets it to 0.
		/// </summary>
		private System.Int64? _version;

		protected virtual global::System.Type EqualityContract
		{
			get
			{
				return typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamWithEgressRoutes);
			}
		}

		public required global::System.Guid StreamGroupId
		{
			get
			{
				return this._streamGroupId;
			}
			init
			{
				this._streamGroupId = value;
			}
		}

		public required global::System.Guid Id
		{
			get
			{
				return this._id;
			}
			init
			{
				this._id = value;
			}
		}

		public required global::System.String Name
		{
			get
			{
				return this._name;
			}
			init
			{
				this._name = value;
			}
		}

		public required global::System.String StreamGroupName
		{
			get
			{
				return this._streamGroupName;
			}
			init
			{
				this._streamGroupName = value;
			}
		}

		public required global::System.Guid WorkspaceId
		{
			get
			{
				return this._workspaceId;
			}
			init
			{
				this._workspaceId = value;
			}
		}

		public required global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamProperties Properties
		{
			get
			{
				return this._properties;
			}
			init
			{
				this._properties = value;
			}
		}

		public required global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourcePartitioning Partitioning
		{
			get
			{
				return this._partitioning;
			}
			init
			{
				this._partitioning = value;
			}
		}

		public required global::System.Collections.Generic.IReadOnlyCollection<System.String> EgressRoutes
		{
			get
			{
				return this._egressRoutes;
			}
			init
			{
				this._egressRoutes = value;
			}
		}

		/// <summary>
		/// With only a getter, object initializers cannot set it. Its value is 0 from the public
		/// constructor, or the source's value in a with copy.
		/// </summary>
		[global::System.Obsolete(@"This property is no longer used and will be removed in a future release.")]
		public global::System.Int64? Version
		{
			get
			{
				return this._version;
			}
		}

		public override global::System.String ToString()
		{
			var builder = new global::System.Text.StringBuilder();
			builder.Append("StreamWithEgressRoutes");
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
			builder.Append("StreamGroupId = ");
			builder.Append(this.StreamGroupId);
			builder.Append(", Id = ");
			builder.Append(this.Id);
			builder.Append(", Name = ");
			builder.Append(this.Name);
			builder.Append(", StreamGroupName = ");
			builder.Append(this.StreamGroupName);
			builder.Append(", WorkspaceId = ");
			builder.Append(this.WorkspaceId);
			builder.Append(", Properties = ");
			builder.Append(this.Properties);
			builder.Append(", Partitioning = ");
			builder.Append(this.Partitioning);
			builder.Append(", EgressRoutes = ");
			// Append takes the collection as an object and writes its ToString result, which for
			// common collections such as List<T> is the type name rather than the routes.
			builder.Append(this.EgressRoutes);
			builder.Append(", Version = ");
			// Version stays in the printed output even though the property is obsolete.
			builder.Append(this.Version);
			return true;
		}

		public override global::System.Int32 GetHashCode()
		{
			unchecked
			{
				// Folds the type hash and nine field hashes by multiply-and-add with -1521134295,
				// wrapping on overflow. The route collection contributes its own GetHashCode,
				// which for a List<T> depends on the instance and not on its contents.
				return ((((((((global::System.Collections.Generic.EqualityComparer<System.Type>.Default.GetHashCode( this.EqualityContract ) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Guid>.Default.GetHashCode( this._streamGroupId )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Guid>.Default.GetHashCode( this._id )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode( this._name )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.String?>.Default.GetHashCode( this._streamGroupName )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Guid>.Default.GetHashCode( this._workspaceId )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamProperties?>.Default.GetHashCode( this._properties )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourcePartitioning?>.Default.GetHashCode( this._partitioning )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<global::System.Collections.Generic.IReadOnlyCollection<System.String>?>.Default.GetHashCode( this._egressRoutes )) * -1521134295 + global::System.Collections.Generic.EqualityComparer<System.Int64?>.Default.GetHashCode( this._version );
			}
		}

		public virtual global::System.Boolean Equals(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamWithEgressRoutes? other)
		{
			// Guid fields go through the nullable Guid comparer, which gives the same result as
			// comparing the values directly. EgressRoutes uses the collection's own Equals, so
			// unless that type overrides it, two separate collections holding the same routes make
			// the records unequal.
			return (object?) this == (object?) other || ( (object?) other != null && this.EqualityContract == other.EqualityContract && global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.Equals( this._streamGroupId, other._streamGroupId ) && global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.Equals( this._id, other._id ) && global::System.Collections.Generic.EqualityComparer<System.String?>.Default.Equals( this._name, other._name ) && global::System.Collections.Generic.EqualityComparer<System.String?>.Default.Equals( this._streamGroupName, other._streamGroupName ) && global::System.Collections.Generic.EqualityComparer<System.Guid?>.Default.Equals( this._workspaceId, other._workspaceId ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamProperties?>.Default.Equals( this._properties, other._properties ) && global::System.Collections.Generic.EqualityComparer<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourcePartitioning?>.Default.Equals( this._partitioning, other._partitioning ) && global::System.Collections.Generic.EqualityComparer<global::System.Collections.Generic.IReadOnlyCollection<System.String>?>.Default.Equals( this._egressRoutes, other._egressRoutes ) && global::System.Collections.Generic.EqualityComparer<System.Int64?>.Default.Equals( this._version, other._version ) );
		}

		/// <summary>
		/// SetsRequiredMembers lets with expressions use this constructor without setting the eight
		/// required members again, since every field is copied from the source.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SetsRequiredMembers]
		protected StreamWithEgressRoutes(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamWithEgressRoutes original)
		{
			this._streamGroupId = original._streamGroupId;
			this._id = original._id;
			this._name = original._name;
			this._streamGroupName = original._streamGroupName;
			this._workspaceId = original._workspaceId;
			this._properties = original._properties;
			this._partitioning = original._partitioning;
			this._egressRoutes = original._egressRoutes;
			this._version = original._version;
		}

		public StreamWithEgressRoutes()
		{
			// This is where a fresh instance gets its Version, so new records report 0 rather than
			// null.
			this._version = 0;
		}
	}
}
