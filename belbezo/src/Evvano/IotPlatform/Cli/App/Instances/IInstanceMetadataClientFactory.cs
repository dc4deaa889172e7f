/*
 * Builds an InstanceMetadataClient for an endpoint URI, using the caller's logger factory.
 */
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.InstanceMetadata.Sdk;

namespace Evvano.IotPlatform.Cli.App.Instances;

public interface IInstanceMetadataClientFactory
{
    InstanceMetadataClient CreateClient(Uri uri, ILoggerFactory loggerFactory);
}
