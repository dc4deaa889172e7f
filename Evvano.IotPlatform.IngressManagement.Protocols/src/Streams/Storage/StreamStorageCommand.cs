namespace Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;

/// <summary>
/// Storage choice for a stream; each factory sets exactly one option.
/// </summary>
public record StreamStorageCommand
{
    public bool? UseStreamGroupStorage { get; init; }

    public StreamStorageConfigCommand? Custom { get; init; }

    public bool? SkipStorage { get; init; }

    public static StreamStorageCommand CreateInheritedFromStreamGroup() => new() { UseStreamGroupStorage = true };

    public static StreamStorageCommand CreateCustom(string connectionString)
        => new() { Custom = new() { SharedAccessKey = new() { ConnectionString = connectionString } } };

    public static StreamStorageCommand CreateSkipStorage() => new() { SkipStorage = true };
}

/// <summary>
/// A custom storage account, reached either with a connection string or with Microsoft Entra ID.
/// </summary>
public record StreamStorageConfigCommand
{
    public SharedAccessKeyConfigCommand? SharedAccessKey { get; init; }

    public MicrosoftEntraIdConfigCommand? MicrosoftEntraId { get; init; }
}

public record SharedAccessKeyConfigCommand
{
    public required string ConnectionString { get; init; }
}

/// <summary>
/// The platform signs in with its service principal, so only the blob service URI is sent.
/// </summary>
public record MicrosoftEntraIdConfigCommand
{
    public required string BlobServiceUri { get; init; }
}
