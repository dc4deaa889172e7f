using System.IO;

namespace Zenbedex.System.CommandLine.Configuration;

public partial class ConfigManager
{
    /// <summary>
    /// The callers hold _lock. Reads the config file once and caches the snapshot until the next
    /// commit; without a file the format's empty snapshot is used.
    /// </summary>
    private IConfigSnapshotProvider ReadOrSetSnapshotUnsafe()
    {
        if (_cachedSnapshot is not null)
        {
            return _cachedSnapshot;
        }

        using var stream = OpenRawConfigStream();
        if (stream is null)
        {
            return _cachedSnapshot = Format.EmptySnapshot;
        }

        using var buffer = new MemoryStream();
        stream.CopyTo(buffer);
        return _cachedSnapshot = Format.ReadSnapshot(buffer.GetBuffer().AsSpan(0, (int)buffer.Length));
    }
}
