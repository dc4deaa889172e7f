namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;

/// <summary>
/// Stored storage setting of a stream, the counterpart of StreamGroupStorage one level down: the
/// stream uses its group's storage, a custom account, or skips storage.
/// </summary>
public record StreamStorage
{
    public required bool IsStreamGroupStorage { get; init; }

    public StreamStorageConfig? Custom { get; init; }

    public bool SkipStorage { get; init; }
}

/// <summary>
/// Stored custom storage account; secrets are not part of it (see StreamSecrets).
/// </summary>
public record StreamStorageConfig
{
    public MicrosoftEntraIdConfig? MicrosoftEntraId { get; init; }
}
