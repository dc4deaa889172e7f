using System;

namespace Zenbedex.System.CommandLine.Configuration;

public interface IConfigFormat
{
    /// <summary>
    /// This snapshot provider is used if no configuration file exists.
    /// </summary>
    /// <remarks>
    /// This provider has to work even if the app model type is not known.
    /// When requested getting app model, this provider has to return an empty version of the model.
    /// <example>
    /// <code>
    /// public sealed class MyEmptySnapshotProvider : IConfigSnapshotProvider
    /// {
    ///     public Guid? Version =&gt; null;
    ///
    ///     public T GetAppModel&lt;T&gt;() =&gt; default;
    ///
    ///     public IReadOnlyDictionary&lt;string, string&gt; AppSettings { get; } =
    ///        new Dictionary&lt;string, string&gt;();
    /// }
    ///
    /// </code>
    /// </example>
    /// </remarks>
    IConfigSnapshotProvider EmptySnapshot { get; }
    /// <summary>
    /// This provider should be able to read the app model etc.
    /// </summary>
    IConfigSnapshotProvider ReadSnapshot(ReadOnlySpan<byte> config);
    /// <summary>
    /// File extension that identifies files in this format.
    /// </summary>
    string FileExtension { get; }
    /// <summary>
    /// The version is used for optimistic synchrony between &lt;paramref name="update"/&gt; and the stored configuration.
    /// </summary>
    ReadOnlyMemory<byte> UpdateConfig(
        ReadOnlySpan<byte> config,
        ConfigUpdate update,
        Guid updatedVersion);
}
