/*
 * Collects the role names the CLI accepts: the values of all public static string properties on
 * public nested classes of Roles. They are read once by reflection through a Lazy and cached as an
 * array for every later GetAll call.
 */
using Evvano.IotPlatform.Iam.Protocols.RoleAssignments;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

internal static class RbacRoles
{
    private static readonly Lazy<IReadOnlyCollection<string>> _rolesLazy = new(() =>
        typeof(Roles).GetNestedTypes(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
            .Where(t => t.IsClass && t.IsNestedPublic)
            .SelectMany(c => c.GetProperties(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Select(p => (string)p.GetValue(null)!))
            .ToArray());

    public static IReadOnlyCollection<string> GetAll() => _rolesLazy.Value;
}
