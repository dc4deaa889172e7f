/*
 * Projects provisioning operations into flat Item rows for list output, renaming CreatedTime and
 * ExpirationTime to CreatedAt and ExpiresAt.
 */
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;

namespace Evvano.IotPlatform.Cli.App.Commands.DeviceProvisioning.ProvisioningOperations.Views;

internal record ProvisioningOperationListView
{
    public record Item(Guid ProvisioningOperationId, string DeviceId, string State, string VerificationCode, DateTimeOffset CreatedAt, DateTimeOffset ExpiresAt);

    public static IEnumerable<Item> Create(IReadOnlyList<ProvisioningOperation> operations)
    {
        if (operations == null) { throw new ArgumentNullException(nameof(operations)); }

        // Select is lazy, so rows are built only when the output is enumerated. The null check
        // above still fires at call time because this method is not an iterator.
        return operations.Select(o => new Item(o.ProvisioningOperationId, o.DeviceId, o.State, o.VerificationCode, o.CreatedTime, o.ExpirationTime));
    }
}
