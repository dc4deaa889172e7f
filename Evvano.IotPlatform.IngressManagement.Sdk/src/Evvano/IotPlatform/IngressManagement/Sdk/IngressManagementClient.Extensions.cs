/*
 * Lets an ingress management client produce an internal client that wraps it.
 */
namespace Evvano.IotPlatform.IngressManagement.Sdk;

public static class IngressManagementClientExtensions
{
    public static IngressManagementClientInternal GetInternalClient(this IngressManagementClient parentClient)
    {
        // Each call builds a new wrapper, and nothing is cached between calls.
        return new IngressManagementClientInternal(parentClient);
    }
}
