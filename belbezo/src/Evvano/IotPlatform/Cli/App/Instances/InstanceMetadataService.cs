/*
 * Fetches an instance's public metadata over the network and maps it to the CLI's InstanceMetadata
 * model. FetchMetadataAsync gets a client from the injected factory and calls the public metadata
 * endpoint. It then maps the Entra ID identity provider section, which is the only provider it
 * accepts. GetEmbeddedInstanceUri returns a default instance URI supplied through options.
 */
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Options;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using Evvano.IotPlatform.InstanceMetadata.Protocols;

namespace Evvano.IotPlatform.Cli.App.Instances;

public class InstanceMetadataService
{
    private readonly IInstanceMetadataClientFactory _clientFactory;
    private readonly ILoggerFactory _loggerFactory;
    private readonly IOptions<Options> _options;
    private readonly ILogger<InstanceMetadataService> _logger;

    public InstanceMetadataService(
        IInstanceMetadataClientFactory clientFactory, 
        IOptions<Options> options,
        ILoggerFactory loggerFactory,
        ILogger<InstanceMetadataService> logger)
    {
        _clientFactory = clientFactory ?? throw new ArgumentNullException(nameof(clientFactory));
        _options = options ?? throw new ArgumentNullException(nameof(options));
        _loggerFactory = loggerFactory ?? throw new ArgumentNullException(nameof(loggerFactory));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<Models.InstanceMetadata?> FetchMetadataAsync(Uri instanceUri, CancellationToken cancellationToken)
    {
        var client = _clientFactory.CreateClient(instanceUri, _loggerFactory);

        Metadata metadataContract;
        
        try
        {
            var response = await client.GetInstanceMetadataPublicAsync(cancellationToken);
            metadataContract = response.Value;
        }
        catch (HttpRequestException ex)
        {
            // Only HTTP request failures become a null result, logged at debug level; other
            // exceptions, including cancellation, propagate to the caller.
            _logger.LogDebug(ex, "Cannot get public instance metadata for URI '{instanceUri}'.", instanceUri.ToString());
            return null;
        }
        
        Models.InstanceMetadata.EntraIdMetadata? entraIdMetadata = null;

        if (metadataContract.IdentityProviders.EntraId is { } entraId)
        {
            var baseIdUri = entraId.BaseIdUri.IsAbsoluteUri ? entraId.BaseIdUri : new Uri($"https://{entraId.BaseIdUri}");

            entraIdMetadata = new Models.InstanceMetadata.EntraIdMetadata()
            {
                TenantId = entraId.TenantId,
                CliClientId = entraId.CliClientId,
                BaseIdUri = baseIdUri,
                PlatformAppObjectId = entraId.PlatformAppObjectId,
            };
        }

        // Missing Entra ID data is an exception, not a null result, so a null return only ever
        // means the metadata request failed.
        if (entraIdMetadata == null)
        {
            throw new InvalidOperationException("Unexpected instance metadata: No identity provider available.");
        }

        // The model records the URI the caller passed in, not any address taken from the response.
        return new Models.InstanceMetadata()
        {
            InstanceUri = instanceUri,
            EntraId = entraIdMetadata
        };
    }

    public Uri? GetEmbeddedInstanceUri()
        => _options.Value.DefaultInstanceUri;

    public class Options
    {
        public Uri? DefaultInstanceUri { get; set; }
    }
}
