/*
 * Batches edits to the instances configuration and writes them back in one step. The constructor
 * loads the app model once and keeps its instances section, or a fresh empty one when none exists.
 * Every mutating method delegates to that section and then sets _writeNeeded. Reads through the
 * same transaction see its pending edits. Commit writes only if some change was made, merging the
 * edited section into the loaded model or wrapping it in a new one.
 */
using Zenbedex.System.CommandLine.Configuration;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Config;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

namespace Evvano.IotPlatform.Cli.App.Instances;

public class ConfigTransaction
{
    private readonly ConfigManager _configManager;
    private readonly ILogger _logger;
    /// <summary>
    /// Null when no config had been stored; Commit uses this to choose between creating a model and
    /// copying the existing one.
    /// </summary>
    private readonly ConfigModel? _configModel;
    private readonly InstancesConfig _instances;
    
    /// <summary>
    /// Set by each mutating method and never cleared, so a transaction used only for reads leaves
    /// the config file untouched on Commit.
    /// </summary>
    private bool _writeNeeded;

    public ConfigTransaction(ConfigManager configManager, ILogger logger)
    {
        _configManager = configManager ?? throw new ArgumentNullException(nameof(configManager));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _configModel = _configManager.GetAppModel<ConfigModel>();
        _instances = _configModel?.Instances ?? new InstancesConfig();
        _writeNeeded = false;
    }

    public void Commit()
    {
        if (_writeNeeded)
        {
            // The with expression keeps every other part of the loaded model and swaps in only the
            // edited instances section.
            var config = _configModel == null
                ? new ConfigModel(_instances)
                : _configModel with { Instances = _instances };

            // The config manager's update object receives the new model, and its own Commit then
            // persists it.
            var update = _configManager.Update() with { AppModel = config };
            update.Commit();
        }
    }

    public bool TryResolveInstanceFromConfig(
        string? instanceLabelHint,
        [NotNullWhen(true)] out Instance? result)
    {
        // An explicit hint overrides the stored default. For example, with hint null and default
        // "prod" the lookup uses "prod", while hint "dev" uses "dev" even when a default exists.
        var instanceLabel = instanceLabelHint ?? _instances.DefaultInstanceLabel;

        // With neither a hint nor a stored default there is nothing to resolve, and nothing is
        // logged.
        if (instanceLabel == null)
        {
            result = null;
            return false;
        }

        var config = _instances.FindInstance(instanceLabel);

        if (config == null)
        {
            // Logged only for the default; an explicit hint naming an unknown instance is the
            // caller's to report.
            if (instanceLabelHint is null)
            {
                _logger.LogError("Data for instance '{label}' marked as default not found.", instanceLabel);
            }

            result = null;
            return false;
        }

        result = config;
        return true;
    }

    public void AddOrUpdateAccount(string instanceLabel, SubjectInfo account)
    {
        // The flag is set after the delegated call, so if InstancesConfig throws, for example for
        // an unknown label, the transaction stays unmodified. The same order holds in every
        // mutating method below.
        _instances.AddOrUpdateAccount(instanceLabel, account);
        _writeNeeded = true;
    }

    public void AddOrUpdateInstance(string instanceLabel, Models.InstanceMetadata metadata)
    {
        _instances.AddOrUpdateInstance(instanceLabel, metadata);
        _writeNeeded = true;
    }

    /// <summary>
    /// Returns labels as stored, in list order; an empty or missing item list gives an empty
    /// collection.
    /// </summary>
    public IReadOnlyCollection<string> ListAvailableInstances()
        => _instances.Items?.Select(i => i.InstanceLabel).ToArray() ?? [];

    public void SetDefaultInstance(string instanceLabel)
    {
        _instances.SetDefaultInstance(instanceLabel);
        _writeNeeded = true;
    }
    public void SetDefaultAccount(string instanceLabel, Guid subjectId)
    {
        _instances.SetDefaultAccount(instanceLabel, subjectId);
        _writeNeeded = true;
    }

    public void SetCurrentWorkspace(string instanceLabel, string workspaceId)
    {
        _instances.SetCurrentWorkspace(instanceLabel, workspaceId);
        _writeNeeded = true;
    }

    public void ForgetCurrentWorkspace(string instanceLabel)
    {
        _instances.ForgetCurrentWorkspace(instanceLabel);
        _writeNeeded = true;
    }

    public Instance? FindInstance(string instanceLabel) => _instances.FindInstance(instanceLabel);

    /// <summary>
    /// Lists other labels pointing at the same URI, excluding the given label; that exclusion
    /// ignores case, as label lookup elsewhere does.
    /// </summary>
    public IReadOnlyCollection<string> ListInstanceLabelsWithSameUri(Uri instanceUri, string instanceLabel)
        => _instances.Items?
            .Where(i => i.Metadata.InstanceUri.Equals(instanceUri) && !i.InstanceLabel.Equals(instanceLabel, StringComparison.OrdinalIgnoreCase))
            .Select(i => i.InstanceLabel)
            .ToArray()
            ?? [];

    public Instance GetInstance(string instanceLabel)
        => FindInstance(instanceLabel) ?? throw new InvalidOperationException($"Instance '{instanceLabel}' not found.");

    public void DeleteInstance(string instanceLabel)
    {
        _instances.DeleteInstance(instanceLabel);
        _writeNeeded = true;
    }

    public void DeleteAccount(string instanceLabel, Guid subjectId)
    {
        _instances.DeleteAccount(instanceLabel, subjectId);
        _writeNeeded = true;
    }
}
