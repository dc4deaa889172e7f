/*
 * Declares the identifiers and payload records for two registration-token events under one shared
 * source URI. Each nested static class pairs one event's type string with the records that make up
 * its data, so the type name and its payload shape are found together.
 */
using System;
using System.Collections.Generic;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols;

public static class DeviceProvisioningGlobalEvents
{
    /// <summary>
    /// Both events share this relative URI. With UriKind.Relative, the constructor throws if the
    /// text is an absolute URI.
    /// </summary>
    public static Uri Source { get; } = new Uri("/device-provisioning", UriKind.Relative);

    public static class Devices
    {
        public static class RegistrationTokens
        {
            public static class RevokeInit
            {
                public static string Type { get; } = "devices.registration-tokens.revoke.init";

                public record Data(
                    Guid WorkspaceId,
                    string DeviceId,
                    IReadOnlyCollection<RegistrationToken> RegistrationTokens);

                /// <summary>
                /// ExpirationTime is nullable, so a revoked token can be listed without an expiry.
                /// </summary>
                public record RegistrationToken(
                    Guid Id,
                    DateTimeOffset? ExpirationTime);
            }

            public static class RevokeForDeviceCompleted
            {
                public static string Type { get; } = "devices.registration-tokens.revoke-for-device.completed";

                public record Data(
                    Guid WorkspaceId,
                    string DeviceId);
            }
        }
    }
}
