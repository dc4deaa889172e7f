using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Config;

/// <summary>
/// The app section of the configuration file ("app"); it holds only the configured instances.
/// </summary>
internal record ConfigModel(InstancesConfig? Instances);
