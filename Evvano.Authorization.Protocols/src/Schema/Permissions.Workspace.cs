/*
 * Defines the permissions checked on a workspace, each built fresh on every read from the
 * workspace asset type and a snake_case name. Besides the workspace's own read, update and delete,
 * it holds the create permissions for child assets. It also holds the permissions for devices,
 * provisioning, registration tokens and alerts, all tied to the workspace asset type and told
 * apart by names of the form "<thing>_<action>".
 */
using Evvano.Authorization.Protocols.Models;
using System.Runtime.CompilerServices;

namespace Evvano.Authorization.Protocols.Schema;
public static partial class Permissions
{
    public static class Workspace
    {
        public static Permission Read { get => new(AssetTypes.Workspace, new PermissionName("read")); }
        public static Permission Update { get => new(AssetTypes.Workspace, new PermissionName("update")); }
        /// <summary>
        /// Uses "priv_delete" where the other asset types use "delete"; the two names are distinct
        /// strings.
        /// </summary>
        public static Permission Delete { get => new(AssetTypes.Workspace, new PermissionName("priv_delete")); }

        /// <summary>
        /// Permissions to create child assets sit on the workspace, the parent that each
        /// Links.Workspace link attaches them to. Stream creation is the exception and is checked
        /// on the stream group.
        /// </summary>
        public static Permission CreateStreamGroup { get => new(AssetTypes.Workspace, new PermissionName("stream_group_create")); }
        /// <summary>
        /// Both storage names carry a "workspace_" prefix, which sets them apart from the
        /// stream-level "stream_storage_secrets_read".
        /// </summary>
        public static Permission ReadWorkspaceStorageSecrets { get => new(AssetTypes.Workspace, new PermissionName("workspace_storage_secrets_read")); }
        public static Permission UseWorkspaceStorage { get => new(AssetTypes.Workspace, new PermissionName("workspace_storage_use")); }

        public static Permission CreateEgressSink { get => new(AssetTypes.Workspace, new PermissionName("egress_sink_create")); }

        /// <summary>
        /// Fleet configuration creation and validation are both checked here. The fleet
        /// configuration's own permissions cover only read, update, delete and role assignment.
        /// </summary>
        public static Permission CreateFleetConfiguration { get => new(AssetTypes.Workspace, new PermissionName("fleet_configuration_create")); }
        public static Permission CreateDeviceGroup { get => new(AssetTypes.Workspace, new PermissionName("device_group_create")); }
        public static Permission ValidateFleetConfiguration { get => new(AssetTypes.Workspace, new PermissionName("fleet_configuration_validate")); }

        /// <summary>
        /// Provisioning operations and tokens are checked against the workspace asset type, with
        /// the object named inside the permission name.
        /// </summary>
        public static Permission ReadProvisioningOperation { get => new(AssetTypes.Workspace, new PermissionName("provisioning_operation_read")); }
        public static Permission ResolveProvisioningOperation { get => new(AssetTypes.Workspace, new PermissionName("provisioning_operation_resolve")); }

        public static Permission ReadProvisioningToken { get => new(AssetTypes.Workspace, new PermissionName("provisioning_token_read")); }
        public static Permission CreateProvisioningToken { get => new(AssetTypes.Workspace, new PermissionName("provisioning_token_create")); }
        public static Permission RegenerateProvisioningToken { get => new(AssetTypes.Workspace, new PermissionName("provisioning_token_regenerate")); }

        /// <summary>
        /// Registration tokens can be created and revoked but have no read permission in this set.
        /// </summary>
        public static Permission CreateRegistrationToken { get => new(AssetTypes.Workspace, new PermissionName("registration_token_create")); }
        public static Permission RevokeRegistrationToken { get => new(AssetTypes.Workspace, new PermissionName("registration_token_revoke")); }

        /// <summary>
        /// Device permissions at workspace level carry a "device_" prefix; the device asset type
        /// itself defines only "c2d_message_send".
        /// </summary>
        public static Permission ReadDevice { get => new(AssetTypes.Workspace, new PermissionName("device_read")); }
        /// <summary>
        /// Same name as the device group's message permission, tied here to the workspace asset
        /// type.
        /// </summary>
        public static Permission SendCloudToDeviceMessage { get => new(AssetTypes.Workspace, new PermissionName("device_c2d_message_send")); }
        public static Permission DeleteDevice { get => new(AssetTypes.Workspace, new PermissionName("device_delete")); }
        public static Permission ReadDeviceDesiredProperties { get => new(AssetTypes.Workspace, new PermissionName("device_desired_properties_read")); }
        public static Permission ReadDeviceReportedProperties { get => new(AssetTypes.Workspace, new PermissionName("device_reported_properties_read")); }
        public static Permission UpdateDeviceDesiredProperties { get => new(AssetTypes.Workspace, new PermissionName("device_desired_properties_update")); }
        public static Permission ReadDeviceTags { get => new(AssetTypes.Workspace, new PermissionName("device_tags_read")); }
        public static Permission UpdateDeviceTags { get => new(AssetTypes.Workspace, new PermissionName("device_tags_update")); }

        public static Permission UseDeviceHttpProxy { get => new(AssetTypes.Workspace, new PermissionName("device_http_proxy_use")); }

        /// <summary>
        /// Alert notification targets have the full read, update, create and delete set, all
        /// checked on the workspace.
        /// </summary>
        public static Permission ReadAlertNotificationTarget { get => new(AssetTypes.Workspace, new PermissionName("alert_notification_target_read")); }
        public static Permission UpdateAlertNotificationTarget { get => new(AssetTypes.Workspace, new PermissionName("alert_notification_target_update")); }
        public static Permission CreateAlertNotificationTarget { get => new(AssetTypes.Workspace, new PermissionName("alert_notification_target_create")); }
        public static Permission DeleteAlertNotificationTarget { get => new(AssetTypes.Workspace, new PermissionName("alert_notification_target_delete")); }

        public static Permission ReadAlertRule { get => new(AssetTypes.Workspace, new PermissionName("alert_rule_read")); }
        public static Permission CreateAlertRule { get => new(AssetTypes.Workspace, new PermissionName("alert_rule_create")); }
        public static Permission UpdateAlertRule { get => new(AssetTypes.Workspace, new PermissionName("alert_rule_update")); }
        public static Permission DeleteAlertRule { get => new(AssetTypes.Workspace, new PermissionName("alert_rule_delete")); }

        /// <summary>
        /// Alerts themselves can only be listed and acknowledged; no create or delete name exists
        /// for them.
        /// </summary>
        public static Permission ListAlert { get => new(AssetTypes.Workspace, new PermissionName("alert_list")); }
        public static Permission AcknowledgeAlert { get => new(AssetTypes.Workspace, new PermissionName("alert_acknowledge")); }

        /// <summary>
        /// Shares "priv_role_assign" with most other asset types; the workspace asset type tells it
        /// apart.
        /// </summary>
        public static Permission AssignRole { get => new(AssetTypes.Workspace, new PermissionName("priv_role_assign")); }
        /// <summary>
        /// Creating a service account carries "priv_", unlike the other child-create names here.
        /// </summary>
        public static Permission CreateServiceAccount { get => new(AssetTypes.Workspace, new PermissionName("priv_service_account_create")); }
    }
}
