/*
 * Builds a metadata client for the given instance URI, with no token provider and the caller's
 * logger factory in its options.
 */
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.ServiceSdk;

namespace Evvano.IotPlatform.Cli.App.Instances;

public class InstanceMetadataClientFactory : IInstanceMetadataClientFactory
{
    public InstanceMetadataClient CreateClient(Uri uri, ILoggerFactory loggerFactory)
        => new InstanceMetadataClient(uri, tokenProvider: null, new PlatformClientOptions { LoggerFactory = loggerFactory } );
}
