/*
 * Declares the relative URI "/iam" on the shared IamGlobalEvents class.
 */
namespace Evvano.IotPlatform.Iam.Protocols;

public static partial class IamGlobalEvents
{
    public static Uri Source { get; } = new Uri("/iam", UriKind.Relative);
}
