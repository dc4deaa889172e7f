/*
 * Kebab-case string constants naming command categories, ranging from data flows and device
 * provisioning to admin and a catch-all "other".
 */
namespace Evvano.IotPlatform.Cli.App.Commands;

internal static class CommandTags
{
    public const string DataFlows = "data-flows";
    public const string DeviceConfiguration = "device-configuration";
    public const string DeviceProvisioning = "device-provisioning";
    public const string Other = "other";
    public const string Devices = "devices";
    public const string Admin = "admin";
}
