/*
 * Holds an instance's Entra ID settings; every member except PlatformAppObjectId must be set at
 * initialization.
 */
namespace Evvano.IotPlatform.InstanceMetadata.Protocols;

public class InstanceEntraId
{
    public required string TenantId { get; init; }
    public required Uri BaseIdUri { get; init; }
    public required string CliClientId { get; init; }
    public string? PlatformAppObjectId { get; init; }
}
