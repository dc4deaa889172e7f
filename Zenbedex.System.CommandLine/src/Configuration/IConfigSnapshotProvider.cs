/*
 * Read view of one configuration state: optional version Guid, typed app model, string app
 * settings.
 */
using System;
using System.Collections.Generic;

namespace Zenbedex.System.CommandLine.Configuration;

public interface IConfigSnapshotProvider
{
    Guid? Version { get; }
    T? GetAppModel<T>();
    IReadOnlyDictionary<string, string?>? AppSettings { get; }
}
