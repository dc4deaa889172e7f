namespace Evvano.IotPlatform.Iam.Protocols.RoleAssignments;

/// <summary>
/// Role names are built as a resource-kind prefix plus a role word, e.g. "/workspaces/" + "owner"
/// gives "/workspaces/owner". The same word under different kinds ("/streams/owner" against
/// "/workspaces/owner") names distinct roles, so role strings are compared whole and never by
/// suffix alone.
/// </summary>
public static class Roles
{
    /// <summary>
    /// Workspace roles cover everything under a workspace; the specialised contributor roles each
    /// widen write access to one area only.
    /// </summary>
    public static class Workspace
    {
        /// <summary>
        /// The leading and trailing slashes are part of every role string; changing this prefix
        /// renames all workspace roles, and any role string that has already been stored or
        /// assigned would then fail to match.
        /// </summary>
        private const string _workspaceRolePrefix = "/workspaces/";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under workspace.
        /// This includes data and read/write management permissions.
        /// Note that when giving permissions to group the only bulletin proof method to revoke permissions is to remove the group itself.
        /// </summary>
        public static string Owner => $"{_workspaceRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under workspace, except IAM.
        /// This includes data and read/write management permissions.
        /// </summary>
        public static string Contributor => $"{_workspaceRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on all resources under workspace.
        /// </summary>
        public static string Reader => $"{_workspaceRolePrefix}reader";

        /// <summary>
        /// User/group/service principal will have read and write permissions on all resources related to data flows under workspace.
        /// In other words, user will be able to create and manage data flows.
        /// </summary>
        public static string DataFlowsContributor => $"{_workspaceRolePrefix}data-flows-contributor";

        /// <summary>
        /// User/group/service principal will have read and write permissions on all resources related to egress sinks under workspace.
        /// </summary>
        public static string EgressSinkContributor => $"{_workspaceRolePrefix}egress-sink-contributor";

        /// <summary>
        /// User/group/service principal will have ability to send cloud-to-device messages
        /// under workspace.
        /// </summary>
        public static string DevicesOperator => $"{_workspaceRolePrefix}devices-operator";

        /// <summary>
        /// User/group/service principal will have read and write permissions on all resources related to fleet configurations under workspace.
        /// In other words, user will be able to create and manage fleet configurations.
        /// </summary>
        public static string FleetConfigurationsContributor => $"{_workspaceRolePrefix}fleet-configurations-contributor";

        /// <summary>
        /// User/group/service principal will have read and write permissions on all resources related to alerting configurations under workspace.
        /// In other words, user will be able to create and manage alerting rules.
        /// </summary>
        public static string AlertingContributor => $"{_workspaceRolePrefix}alerting-contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on workspace-level stream partitioning configuration
        /// and read and write permissions on all partition assignments for devices under the workspace.
        /// </summary>
        public static string StreamPartitioningContributor => $"{_workspaceRolePrefix}stream-partitioning-contributor";
    }

    /// <summary>
    /// Stream group roles use the same role words as streams and workspaces but a separate prefix,
    /// so they do not match each other.
    /// </summary>
    public static class StreamGroup
    {
        private const string _streamGroupRolePrefix = "/stream-groups/";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under stream group.
        /// This includes data and read/write management permissions.
        /// Note that when giving permissions to group the only bulletin proof method to revoke permissions is to remove the group itself.
        /// </summary>
        public static string Owner => $"{_streamGroupRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under stream group, except IAM.
        /// This includes data and read/write management permissions.
        /// </summary>
        public static string Contributor => $"{_streamGroupRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on all resources under stream group.
        /// </summary>
        public static string Reader => $"{_streamGroupRolePrefix}reader";

        /// <summary>
        /// User/group/service principal will have read permissions on stream group partitioning configuration
        /// and read and write permissions on all partition assignments for devices under the stream group.
        /// </summary>
        public static string StreamPartitioningContributor => $"{_streamGroupRolePrefix}stream-partitioning-contributor";
    }

    /// <summary>
    /// Stream roles apply to a single stream and are kept apart from stream group roles by their
    /// prefix.
    /// </summary>
    public static class Stream
    {
        private const string _streamRolePrefix = "/streams/";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under stream.
        /// This includes data and read/write management permissions.
        /// Note that when giving permissions to group the only bulletin proof method to revoke permissions is to remove the group itself.
        /// </summary>
        public static string Owner => $"{_streamRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under stream, except IAM.
        /// This includes data and read/write management permissions.
        /// </summary>
        public static string Contributor => $"{_streamRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on all resources under stream.
        /// </summary>
        public static string Reader => $"{_streamRolePrefix}reader";

        /// <summary>
        /// User/group/service principal will have read permissions on stream partitioning configuration
        /// and read and write permissions on all partition assignments for devices under the stream.
        /// </summary>
        public static string StreamPartitioningContributor => $"{_streamRolePrefix}stream-partitioning-contributor";
    }

    /// <summary>
    /// These roles apply to the specific fleet configurations they are assigned on, while the
    /// workspace fleet contributor role covers all of them under a workspace.
    /// </summary>
    public static class FleetConfiguration
    {
        private const string _fleetConfigurationRolePrefix = "/fleet-configurations/";

        /// <summary>
        /// User/group/service principal will have all permissions on these specific fleet configurations.
        /// This includes creating, updating, and deleting fleet configurations.
        /// </summary>
        public static string Owner => $"{_fleetConfigurationRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have read and write permissions on these specific fleet configurations.
        /// </summary>
        public static string Contributor => $"{_fleetConfigurationRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on these specific fleet configurations.
        /// </summary>
        public static string Reader => $"{_fleetConfigurationRolePrefix}reader";
    }

    /// <summary>
    /// This kind has only a cloud-to-device sending role and no owner, contributor or reader roles.
    /// </summary>
    public static class DeviceGroup
    {
        private const string _deviceGroupRolePrefix = "/device-groups/";

        /// <summary>
        /// User/group/service principal will have ability to send cloud-to-device messages
        /// to specific device groups.
        /// </summary>
        public static string C2dSender => $"{_deviceGroupRolePrefix}c2d-sender";
    }

    /// <summary>
    /// Egress sink roles follow the owner, contributor and reader pattern under their own prefix.
    /// </summary>
    public static class EgressSink
    {
        private const string _egressSinkRolePrefix = "/egress-sinks/";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under egress sink.
        /// This includes data and read/write management permissions.
        /// Note that when giving permissions to group the only bulletin proof method to revoke permissions is to remove the group itself.
        /// </summary>
        public static string Owner => $"{_egressSinkRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have all permissions on all resources under egress sink, except IAM.
        /// This includes data and read/write management permissions.
        /// </summary>
        public static string Contributor => $"{_egressSinkRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on all resources under egress sink.
        /// </summary>
        public static string Reader => $"{_egressSinkRolePrefix}reader";
    }

    /// <summary>
    /// Owner and contributor here do not reach service accounts of an external identity provider;
    /// the comments on the members name the role that can manage those.
    /// </summary>
    public static class ServiceAccount
    {
        private const string _serviceAccountRolePrefix = "/service-accounts/";

        /// <summary>
        /// User/group/service principal will have all permissions on these specific service accounts.
        /// This includes creating, updating, and deleting service accounts. Only IoT Flows Iam Administrator role can manage
        /// entra id based service accounts.
        /// </summary>
        public static string Owner => $"{_serviceAccountRolePrefix}owner";

        /// <summary>
        /// User/group/service principal will have read and write permissions on these specific service accounts.
        /// This includes updating service accounts. Only IoT Flows Iam Administrator role can manage
        /// entra id based service accounts.
        /// </summary>
        public static string Contributor => $"{_serviceAccountRolePrefix}contributor";

        /// <summary>
        /// User/group/service principal will have read permissions on these specific service accounts.
        /// </summary>
        public static string Reader => $"{_serviceAccountRolePrefix}reader";
    }
}
