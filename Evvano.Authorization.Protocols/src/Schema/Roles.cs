/*
 * Defines a fixed set of roles for each asset type as static properties on nested classes, one
 * class per asset type, and gathers each class's roles into an AllRoles array by reflection. Each
 * AllRoles initializer calls GetAllRolesInType on its own class. That call reads every public
 * static Role property, rejects any role still at its default value and fails when it finds none.
 * Because this runs during type initialization, such a failure surfaces as a
 * TypeInitializationException the first time that nested class is used.
 */
using Evvano.Authorization.Protocols.Models;
using System;
using System.Collections.Generic;

namespace Evvano.Authorization.Protocols.Schema;

public static class Roles
{
    /// <summary>
    /// Returns the value of each public static property of type that holds a Role, in the order
    /// reflection yields the properties, which need not match declaration order.
    /// </summary>
    private static Role[] GetAllRolesInType(Type type)
    {
        ArgumentNullException.ThrowIfNull(type);
        
        var properties = type.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static);
        var roles = new List<Role>(properties.Length);

        foreach (var property in properties)
        {
            // Properties of other types, such as AllRoles itself (a Role[]), fail this pattern and
            // are skipped; AllRoles is also still unset while its own initializer runs.
            if (property.GetValue(null) is Role role)
            {
                // A Role property declared below AllRoles would be read here before its own
                // initializer has run, so it would be default and throw; AllRoles must stay last
                // in each class.
                if (role == default)
                {
                    throw new InvalidOperationException($"Role property '{property.Name}' in type '{type.Name}' cannot be equal to default.");
                }
                roles.Add(role);
            }
        }

        // A class with no Role properties would otherwise yield an empty AllRoles; that is refused
        // here.
        if (roles.Count == 0)
        {
            throw new InvalidOperationException($"No roles found in type '{type.Name}'.");
        }

        // Copies the collected roles into a new array.
        return [.. roles];
    }

    /// <summary>
    /// Role names such as role_owner repeat across these classes; each class pairs the name with
    /// its own asset type.
    /// </summary>
    public static class Platform
    {
        public static Role Owner { get; } = new Role(AssetTypes.Platform, new RoleName("role_owner"));
        public static Role Operator { get; } = new Role(AssetTypes.Platform, new RoleName("role_operator"));

        /// <summary>
        /// Holds Owner and Operator, since both are initialized above this line.
        /// </summary>
        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(Platform));
    }

    public static class Workspace
    {
        public static Role Owner { get; } = new Role(AssetTypes.Workspace, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.Workspace, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.Workspace, new RoleName("role_reader"));

        public static Role DataFlowsContributor { get; } = new Role(AssetTypes.Workspace, new RoleName("role_data_flows_contributor"));
        public static Role EgressSinkContributor { get; } = new Role(AssetTypes.Workspace, new RoleName("role_egress_sink_contributor"));
        public static Role DevicesOperator { get; } = new Role(AssetTypes.Workspace, new RoleName("role_devices_operator"));
        public static Role FleetConfigurationsContributor { get; } = new Role(AssetTypes.Workspace, new RoleName("role_fleet_configurations_contributor"));
        public static Role AlertingContributor { get; } = new Role(AssetTypes.Workspace, new RoleName("role_alerting_contributor"));

        /// <summary>
        /// Uses the same name string as the StreamGroup and Stream roles, paired here with the
        /// workspace asset type.
        /// </summary>
        public static Role StreamPartitioningContributor { get; } = new Role(AssetTypes.Workspace, new RoleName("priv_role_stream_partitioning_contributor"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(Workspace));
    }

    public static class FleetConfiguration
    {
        public static Role Owner { get; } = new Role(AssetTypes.FleetConfiguration, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.FleetConfiguration, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.FleetConfiguration, new RoleName("role_reader"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(FleetConfiguration));
    }

    public static class StreamGroup
    {
        public static Role Owner { get; } = new Role(AssetTypes.StreamGroup, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.StreamGroup, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.StreamGroup, new RoleName("role_reader"));
        public static Role StreamPartitioningContributor { get; } = new Role(AssetTypes.StreamGroup, new RoleName("priv_role_stream_partitioning_contributor"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(StreamGroup));
    }
    public static class Stream
    {
        public static Role Owner { get; } = new Role(AssetTypes.Stream, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.Stream, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.Stream, new RoleName("role_reader"));
        public static Role StreamPartitioningContributor { get; } = new Role(AssetTypes.Stream, new RoleName("priv_role_stream_partitioning_contributor"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(Stream));
    }

    public static class EgressSink
    {
        public static Role Owner { get; } = new Role(AssetTypes.EgressSink, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.EgressSink, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.EgressSink, new RoleName("role_reader"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(EgressSink));
    }

    public static class ServiceAccount
    {
        public static Role Owner { get; } = new Role(AssetTypes.ServiceAccount, new RoleName("role_owner"));
        public static Role Contributor { get; } = new Role(AssetTypes.ServiceAccount, new RoleName("role_contributor"));
        public static Role Reader { get; } = new Role(AssetTypes.ServiceAccount, new RoleName("role_reader"));

        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(ServiceAccount));
    }

    public static class DeviceGroup
    {
        public static Role C2dSender { get; } = new Role(AssetTypes.DeviceGroup, new RoleName("role_c2d_sender"));

        /// <summary>
        /// C2dSender is the only role here, so AllRoles holds one element and passes the non-empty
        /// check.
        /// </summary>
        public static Role[] AllRoles { get; } = GetAllRolesInType(typeof(DeviceGroup));
    }
}
