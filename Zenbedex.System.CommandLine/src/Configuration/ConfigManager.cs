/*
 * Owns one config file and hands out its current snapshot, an application model and an
 * IConfigurationRoot built from the snapshot's app settings. A single lock guards the cached
 * snapshot, the updatable source and the configuration root, and each ...Unsafe method is called
 * here only while that lock is held. Writes go through ConfigUpdate. Update records the version of
 * the snapshot seen at that moment. CommitUpdate writes through the format only if the file still
 * carries that version, then drops the cached snapshot so the next read reloads it.
 */
using System;
using System.Buffers;
using System.IO;
using Zenbedex.System.CommandLine.Configuration.Internals;
using Zenbedex.System.CommandLine.Internals;
using Microsoft.Extensions.Configuration;

namespace Zenbedex.System.CommandLine.Configuration;

public partial class ConfigManager
{
    private readonly object _lock = new();
    private UpdatableConfigurationSource? _source;
    private IConfigSnapshotProvider? _cachedSnapshot;
    
    private IConfigurationRoot? _configRoot;

    /// <summary>
    /// CommitUpdate reads files of up to 2048 bytes into stack memory: a 1500-byte file goes on the
    /// stack, a 5000-byte one into a heap array.
    /// </summary>
    private const int _stackLimit = 2048;

    public ConfigManager(ConfigLocation? location, IConfigFormat format)
    {
        // Without a location ConfigFile stays null, so OpenRawConfigStream returns null and
        // CommitUpdate throws.
        if (location is not null)
        {
            var filePath = location.ResolveFilePath(format.FileExtension);
            ConfigFile = new FileInfo(filePath);
        }
        
        Format = format ?? throw new ArgumentNullException(nameof(format));
    }

    public FileInfo? ConfigFile { get; }
    
    public ConfigUpdate Update()
    {
        IConfigSnapshotProvider cachedSnapshot;
        lock (_lock)
        {
            cachedSnapshot = ReadOrSetSnapshotUnsafe();
        }
        // The update remembers the version of the snapshot seen now, and CommitUpdate refuses to
        // write if the file's version differs by then.
        return new ConfigUpdate(this, cachedSnapshot.Version);
    }

    public T GetAppModel<T>()
    {
        IConfigSnapshotProvider cachedSnapshot;
        lock (_lock)
        {
            cachedSnapshot = ReadOrSetSnapshotUnsafe();
        }
        return cachedSnapshot.GetAppModel<T>();
    }
    
    public Stream? OpenRawConfigStream()
    {
        try
        {
            return ConfigFile?.Open(FileMode.Open, FileAccess.Read, FileShare.Read);
        }
        catch (IOException e) when (e is DirectoryNotFoundException or FileNotFoundException)
        {
            return null;
        }
    } 

    public IConfigurationRoot AppSettings
    {
        get
        {
            lock (_lock)
            {
                // The root is built once from the updatable source, and every later call returns
                // it from the cache.
                if (_configRoot is not null)
                {
                    return _configRoot;
                }
                
                var source = GetOrSetSourceUnsafe();
                var builder = new ConfigurationBuilder();
            
                _configRoot = builder
                    .Add(source)
                    .Build();

                return _configRoot;
            }
        }
    }

    internal UpdatableConfigurationSource Source 
    {
        get
        {
            lock (_lock)
            {
                return GetOrSetSourceUnsafe();    
            }
        }
    }

    public IConfigFormat Format { get; }

    /// <summary>
    /// The caller must hold _lock. The source is created once, from the app settings of the
    /// snapshot that is current at that time.
    /// </summary>
    private UpdatableConfigurationSource GetOrSetSourceUnsafe()
    {
        if (_source is not null)
        {
            return _source;
        }
        
        var config = ReadOrSetSnapshotUnsafe();
        _source = new UpdatableConfigurationSource(config.AppSettings);
        return _source;
    }

    internal void CommitUpdate(ConfigUpdate update)
    {
        if (ConfigFile is null)
        {
            throw ExceptionFactory.ConfigurationFileMustBeSpecified();
        }

        var version = Guid.NewGuid();

        if (update.SnapshotVersion is null)
        {
            // If we are updating nonexisting config file 
            // (either because the file does not exist or the config is not associated with the file)
            // we are creating a new snapshot
            if (ConfigFile.Directory is null)
            {
                throw new InvalidOperationException($"Config file directory is null.");
            }
            
            Directory.CreateDirectory(ConfigFile.Directory.FullName);
            
            // An empty input tells the format there is no existing content. CreateNew makes the
            // open fail if another writer created the file after the snapshot was read.
            var configBytes = Format.UpdateConfig(config: [], update, version);
            using var fileStream = ConfigFile.Open(FileMode.CreateNew, FileAccess.Write, FileShare.None);
            
            fileStream.Write(configBytes.Span);
        }
        else
        {
            // FileShare.None keeps other handles out while the file is read, checked and
            // rewritten.
            using var fileStream = ConfigFile.Open(FileMode.Open, FileAccess.ReadWrite, FileShare.None);
            
            var length = (int)fileStream.Length;

            Span<byte> rawConfig = length <= _stackLimit ? stackalloc byte[length] : new byte[length];
            fileStream.ReadExactly(rawConfig);

            // Check if the file has the correct version
            // so we are not overwriting the user's changes
            if (Format.ReadSnapshot(rawConfig) is not { } snapshot || snapshot.Version != update.SnapshotVersion)
            {
                throw new InvalidOperationException($"Configuration file cannot be updated because it has been changed unexpectedly.");
            }
            
            var configBytes = Format.UpdateConfig(config: rawConfig, update, version);
            // Truncating before writing ensures no tail of a longer old file is left after the
            // new, shorter content.
            fileStream.Position = 0;
            fileStream.SetLength(0);
            fileStream.Write(configBytes.Span);
        }

        // The next read sees this commit and its new version.
        lock (_lock)
        {
            _cachedSnapshot = null;
        }
    }
}
