/*
 * Carries one pending change, made of an optional replacement app model, optional app settings and
 * the snapshot version it was based on. Commit hands it back to the owning ConfigManager to write.
 */
using System;
using System.Collections.Generic;
using Zenbedex.System.CommandLine.Configuration.Internals;

namespace Zenbedex.System.CommandLine.Configuration;

public record ConfigUpdate
{
    private readonly ConfigManager _configManager;
    
    internal ConfigUpdate(ConfigManager configManager, Guid? currentVersion)
    {
        _configManager = configManager;
        SnapshotVersion = currentVersion;
    }

    internal Guid? SnapshotVersion { get; }

    public object? AppModel { get; init; }
    public IReadOnlyDictionary<string, string>? AppSettings { get; init; }
    
    public void Commit() => _configManager.CommitUpdate(this);
}
