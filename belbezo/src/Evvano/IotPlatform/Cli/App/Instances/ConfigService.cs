/*
 * Reads the CLI's stored instance configuration and manages the config file on disk. Each query
 * calls GetConfig, which asks the shared config manager for the app model and takes its instances
 * section. When no model or section exists, ListInstances returns an empty collection, the Find
 * methods return null, and GetInstance and GetCurrentAccount throw. No changes are made here:
 * BeginTransaction hands out a ConfigTransaction over the same config manager, and its Commit
 * writes the edits.
 */
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Instances.Models;

namespace Evvano.IotPlatform.Cli.App.Instances;

public class ConfigService
{
    private readonly Zenbedex.System.CommandLine.Configuration.ConfigManager _configManager;
    private readonly ILogger<ConfigService> _logger;
    
    public ConfigService(Zenbedex.System.CommandLine.Configuration.ConfigManager configManager, ILogger<ConfigService> logger)
    {
        _configManager = configManager ?? throw new ArgumentNullException(nameof(configManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    /// <summary>
    /// Each call returns a new transaction that loads the model when it is created; nothing is
    /// written until that transaction's Commit runs.
    /// </summary>
    public ConfigTransaction BeginTransaction()
        => new ConfigTransaction(_configManager, _logger);

    public IReadOnlyCollection<Instance> ListInstances()
    {
        var config = GetConfig();

        if (config == null)
        {
            return [];
        }

        return config.ListInstances();
    }

    public Instance? FindInstance(string instanceLabel)
    {
        var config = GetConfig();
        return config?.FindInstance(instanceLabel);
    }

    public Instance GetInstance(string instanceLabel)
        => FindInstance(instanceLabel) ?? throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");

    public Instance? FindDefaultInstance()
    {
        var config = GetConfig();
        return config?.FindDefaultInstance();
    }

    public Guid? FindCurrentWorkspaceId()
    {
        var config = GetConfig();
        return config?.FindCurrentWorkspaceId();
    }

    /// <summary>
    /// Checks three conditions in order: a loaded config, a default instance that resolves to a
    /// stored item, and a default account on that instance. The first one missing decides the
    /// exception message.
    /// </summary>
    public (Instance Instance, Account Account) GetCurrentAccount()
    {
        var config = GetConfig() ?? throw new InvalidOperationException("Config not available.");

        var instance = config.FindDefaultInstance() ?? throw new InvalidOperationException("Default instance not configured.");

        if (instance.DefaultAccount == null)
        {
            throw new InvalidOperationException("Default account not configured.");
        }

        return (instance, instance.DefaultAccount);
    }

    /// <summary>
    /// Removes only the file on disk; an unset or missing config file is skipped rather than
    /// treated as an error.
    /// </summary>
    public void DeleteConfig()
    {
        if (_configManager.ConfigFile != null && _configManager.ConfigFile.Exists)
        {
            _configManager.ConfigFile.Delete();
        }
    }

    public string? FindConfigFileLocation()
    {
        if (_configManager.ConfigFile != null && _configManager.ConfigFile.Exists)
        {
            return _configManager.ConfigFile.FullName;
        }

        return null;
    }

    public bool ExistsConfig()
    {
        return _configManager.ConfigFile != null && _configManager.ConfigFile.Exists;
    }

    /// <summary>
    /// Shared read path for every query above; a null model and a model without an instances
    /// section both give null.
    /// </summary>
    private InstancesConfig? GetConfig()
    {
        var config = _configManager.GetAppModel<Config.ConfigModel>();
        return config?.Instances;
    }
}
