/*
 * Creates or updates a stream in a stream group through the ingress management client. HandleAsync
 * resolves the context from the instance label and workspace, builds a client for it and reads any
 * validation schema from inline text or a file. It then maps each optional parameter into a
 * StreamCommand in which a null part leaves that setting as it is, sends it, logs whether the
 * stream was updated or created, and outputs the returned stream without its Version.
 * Parameters.Validate checks the with/without option pairs, the schema options, the partition
 * count and the storage options on the validator.
 */
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Partitioning;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Storage;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation;
using System.Net;
using System.Text.Json;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams;

[Name("create-or-update", Alias = "cu")]
[Desc("Create/Update Stream")]
public class StreamCreateOrUpdateCommand : IAsyncHandlingCommand<StreamCreateOrUpdateCommand.Parameters>
{
    private readonly IServiceClientFactory _serviceClientFactory;
    private readonly ContextService _contextService;
    private readonly ILogger<StreamCreateOrUpdateCommand> _logger;

    /// <summary>
    /// All three dependencies are required, and a null one throws ArgumentNullException at
    /// construction rather than failing later inside HandleAsync.
    /// </summary>
    public StreamCreateOrUpdateCommand(IServiceClientFactory serviceClientFactory, ContextService contextService, ILogger<StreamCreateOrUpdateCommand> logger)
    {
        _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
        _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
    }

    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // The instance label and workspace may be absent, and the context service decides how to
        // resolve them. On failure, its error becomes a bad-parameters response and no client is
        // created.
        var contextResult = await _contextService.ResolveContextAsync(parameters.InstanceLabel, parameters.Workspace, cancellationToken);
        if (!contextResult.IsSuccess)
        {
            return CommandResponse.BadParameters<Parameters>(contextResult.Error);
        }

        var context = contextResult.Value;

        // The client is created for each call from the resolved context, so it targets the
        // instance and workspace chosen by the parameters.
        var dataGatewayClient = await _serviceClientFactory.CreateIngressManagementAsync(context, cancellationToken);

        // Only a JsonException from parsing the schema text becomes a bad-parameters response. The
        // InvalidOperationException for a missing schema and any error from reading the schema
        // file are not caught here and leave the method.
        ValidationConfig? validation = null;
        try
        {
            validation = await ResolveValidationConfigAsync(parameters, cancellationToken);
        }
        catch (Exception ex) when (ex is JsonException)
        {
            return CommandResponse.BadParameters<Parameters>($"Invalid JSON format in validation config. Detail: '{ex.Message}'");
        }

        // Most settings have three states. Take the batch id pattern:
        // --without-batch-id-autofill-pattern gives Disabled, '{dateTime:yyyy-MM-dd}' alone gives
        // Enabled with that pattern, and neither gives null, which sends no change. The Without
        // flag is tested first, so it wins if both were set. Partitioning is null without a count.
        // Concatenation None maps to Disabled with no staleness, while the other two modes are
        // converted to the protocol enum of the same name and carry ConcatenationMaxStaleness,
        // which may be null. Storage is chosen in this order: inherited, connection string, blob
        // service URI with Microsoft Entra ID, skip storage, and otherwise null.
        var streamCreateOrUpdateCommand = new StreamCommand
        {
            Partitioning = parameters.PartitionCount is { } partitionCount
                                  ? new StreamPartitioningCommand
                                  {
                                      PartitionCount = partitionCount
                                  }
                                  : null,
            Properties = new StreamPropertiesCommand
            {
                BatchIdAutoFillPattern = parameters.WithoutBatchIdAutofillPattern == true
                                                  ? AutoFillPatternConfig.Disabled
                                                  : parameters.BatchIdAutofillPattern == null
                                                              ? null
                                                              : AutoFillPatternConfig.Enabled(parameters.BatchIdAutofillPattern),

                MessageIdAutoFillPattern = parameters.WithoutMessageIdAutofillPattern == true
                                                  ? AutoFillPatternConfig.Disabled
                                                  : parameters.MessageIdAutofillPattern == null
                                                            ? null
                                                            : AutoFillPatternConfig.Enabled(parameters.MessageIdAutofillPattern),

                BatchCompletionTimeout = parameters.WithoutBatchCompletionTimeout == true
                                                  ? BatchCompletionTimeout.Disabled()
                                                  : parameters.BatchCompletionTimeout == null
                                                            ? null
                                                            : BatchCompletionTimeout.Enabled(parameters.BatchCompletionTimeout.Value),

                IsSiteIdEnabled = parameters.IsSiteIdEnabled,
                DataGateway = parameters.ToDataGatewayCommand(),
                Concatenation = parameters.ConcatenationMode is not { } concatenationMode
                                    ? null
                                    : concatenationMode switch
                                    {
                                        StreamConcatenationMode.None => StreamConcatenationCommand.Disabled(),
                                        StreamConcatenationMode.WithNewLines => StreamConcatenationCommand.Enabled(Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationMode.WithNewLines, maxStaleness: parameters.ConcatenationMaxStaleness),
                                        StreamConcatenationMode.WithoutNewLines => StreamConcatenationCommand.Enabled(Evvano.IotPlatform.IngressManagement.Protocols.Streams.Concatenation.StreamConcatenationMode.WithoutNewLines, maxStaleness: parameters.ConcatenationMaxStaleness),
                                    },
                Validation = validation,
                Storage = parameters is null
                                ? null
                                : parameters.UseInheritedStorage == true
                                  ? StreamStorageCommand.CreateInheritedFromStreamGroup()
                                  : parameters.CustomStorageConnectionString is { } customStorageConnectionString
                                    ? StreamStorageCommand.CreateCustom(customStorageConnectionString)
                                    : parameters.CustomStorageBlobServiceUri is { } customBlobServiceUri
                                      ? new StreamStorageCommand()
                                      {
                                          Custom = new StreamStorageConfigCommand()
                                          {
                                              MicrosoftEntraId = new MicrosoftEntraIdConfigCommand()
                                              {
                                                  BlobServiceUri = customBlobServiceUri
                                              }
                                          }
                                      }
                                      : parameters.UseStorageSkipping == true
                                        ? StreamStorageCommand.CreateSkipStorage()
                                        : null
            },
            SkipAwaitForReadyToAcceptMessages = parameters.SkipAwaitForReadyToAcceptMessages
        };

        // One call covers both cases. The status code of the response tells whether the stream
        // already existed.
        var response = await dataGatewayClient.CreateOrUpdateStreamAsync(parameters.StreamGroupName, parameters.StreamName, streamCreateOrUpdateCommand, cancellationToken);

        // 200 OK means an existing stream was updated, and 201 Created means a new one was made.
        // Other status codes get no log line, and their response value still goes to the output
        // below.
        if (response.StatusCode == HttpStatusCode.OK)
        {
            _logger.LogInformation("Stream '{StreamName}' in Stream Group '{StreamGroupName}' updated.", parameters.StreamName, parameters.StreamGroupName);
        }
        else if (response.StatusCode == HttpStatusCode.Created)
        {
            _logger.LogInformation("Stream '{StreamName}' in Stream Group '{StreamGroupName}' created.", parameters.StreamName, parameters.StreamGroupName);
        }

        // The Version property of the returned stream is hidden from the displayed output, and
        // every other property is shown.
        var output = OutputTransformer.For(response.Value).HideProperty(v => v.Version);

        return CommandResponse.Output(response.Value, outputTransformer: output);
    }

    /// <summary>
    /// Returns Disabled when validation is switched off, null when no validation mode is given so
    /// the stream keeps its current validation, and otherwise Enabled with the schema's root
    /// element and the chosen mode. --without-validation is checked first, so it wins over a mode.
    /// </summary>
    private static async Task<ValidationConfig?> ResolveValidationConfigAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        if (parameters.WithoutValidation is true)
        {
            return ValidationConfig.Disabled;
        }

        if (parameters.WithValidation is null)
        {
            return null;
        }

        JsonDocument? validationSchema = null;
        // Inline schema text is preferred when both the text and the path are present. Validate
        // rejects that combination when a mode is given.
        if (parameters.ValidationJsonSchema is not null)
        {
            // Malformed JSON throws JsonException, which HandleAsync turns into a bad-parameters
            // response.
            validationSchema = JsonDocument.Parse(parameters.ValidationJsonSchema);
        }
        else if (parameters.ValidationJsonSchemaPath is not null)
        {
            // The file path is resolved to a full path, and the whole file is read as text before
            // it is parsed the same way as inline text.
            var json = await File.ReadAllTextAsync(parameters.ValidationJsonSchemaPath.FullName, cancellationToken);
            validationSchema = JsonDocument.Parse(json);
        }
        else
        {
            // This is reached only when a validation mode is set with neither schema option.
            // Validate reports the same case through OnlyOne.
            throw new InvalidOperationException("Validation JSON schema must be provided when validation is enabled.");
        }

        // WithValidation is not null here because the null case returned earlier. The mode, such
        // as Discard or DryRun, is passed along with the parsed schema.
        return ValidationConfig.Enabled(new ValidationConfig.JsonValidationConfig(validationSchema.RootElement), parameters.WithValidation.Value);
    }

    /// <summary>
    /// Holds the command-line arguments and options. Every option is nullable, so an option left
    /// out maps to null and HandleAsync leaves that setting unchanged. The base class supplies
    /// ToDataGatewayCommand and ValidateGateway, which are used here.
    /// </summary>
    [CommandParameters]
    public class Parameters : DataGatewayParametersBase, IValidatableParameters<Parameters>
    {
        [Argument("stream-group-name", "Stream Group name")]
        public required string StreamGroupName { get; init; }

        [Argument("stream-name", "Stream name. It must be unique within the stream group. Examples: logs, images-experimental, default-stream.")]
        public required string StreamName { get; init; }

        /// <summary>
        /// Passed to the stream properties as given, including null.
        /// </summary>
        [Option("enable-site-id", Alias = "-e", Description = "Make Site ID Required (Location with one or more devices or data gateways. Site is an optional concept that users do not need to be aware of.)")]
        public bool? IsSiteIdEnabled { get; init; }

        [Option("concatenation-mode", Alias = "-c", Description = "Stream concatenation mode. Should we automatically concatenate your messages in a batch?")]
        public StreamConcatenationMode? ConcatenationMode { get; init; }

        [Option("concatenation-max-staleness", Description = "Stream concatenation max staleness. Specifies the maximum delay allowed for an ingested message to be concatenated into a batch. Default value is 10m.")]
        public TimeSpan? ConcatenationMaxStaleness { get; init; }

        [Option("with-batch-id-autofill-pattern", Alias = "-b", Description = "Batch Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Example: '{dateTime:yyyy-MM-dd}'.")]
        public string? BatchIdAutofillPattern { get; init; }

        [Option("without-batch-id-autofill-pattern", Alias = "without-b", Description = "Do not use Batch Id Auto Fill Pattern.")]
        public bool? WithoutBatchIdAutofillPattern { get; init; }

        [Option("with-msg-id-autofill-pattern", Alias = "-m", Description = "Message Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Examples: '{dateTime:yyyy-MM-dd}_{sequenceId}', 'my-custom-id_{uuid}'.")]
        public string? MessageIdAutofillPattern { get; init; }

        [Option("without-msg-id-autofill-pattern", Alias = "without-m", Description = "Do not use Message Id Auto Fill Pattern.")]
        public bool? WithoutMessageIdAutofillPattern { get; init; }

        [Option("with-batch-completion-timeout", Alias = "-t", Description = "Batch Completion Timeout. The Batch is automatically completed if no messages are received for the specified length of time. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)")]
        public TimeSpan? BatchCompletionTimeout { get; init; }

        [Option("without-batch-completion-timeout", Alias = "without-t", Description = "Do not use Batch Completion Timeout.")]
        public bool? WithoutBatchCompletionTimeout { get; init; }

        [Option("with-validation", Description = "Validate messages before persisting them. 'Discard' - discard messages that do not pass validation. 'DryRun' - process message as usual but add metadata to the message indicating whether it passed validation.")]
        public ValidationMode? WithValidation { get; init; }

        [Option("without-validation", Description = "Do not use message payload validation.")]
        public bool? WithoutValidation { get; init; }

        [Option("validation-json-schema", Description = "Validation JSON schema.")]
        public string? ValidationJsonSchema { get; init; }

        [Option("validation-json-schema-path", Description = "File path to validation JSON schema in a JSON document file.")]
        public FileInfo? ValidationJsonSchemaPath { get; init; }

        /// <summary>
        /// In the mapping only true selects inherited storage. False or absent falls through to the
        /// other storage options.
        /// </summary>
        [Option("inherited-storage", Description = "Use storage inherited from the stream group. Default for a new stream.")]
        public bool? UseInheritedStorage { get; init; }

        [Option("connection-string", Description = "Connection string for the storage account to use instead of the one inherited from the stream group.")]
        public string? CustomStorageConnectionString { get; init; }

        [Option("blob-service-uri", Description = "The Blob Storage service URI for the storage to use instead of the one inherited from the stream group. The platform will authenticate with Microsoft Entra ID using the platform service principal. This requires the platform service principal to have both the 'Storage Blob Data Contributor' and 'Storage Blob Data Reader' roles assigned.")]
        public string? CustomStorageBlobServiceUri { get; init; }

        /// <summary>
        /// Skipping storage comes last in the mapping's storage order, after any custom storage
        /// option.
        /// </summary>
        [Option("storage-skipping", Description = "Enable storage skipping. The platform will not store any messages in stream storage, but will still deliver them to the configured egress sinks.")]
        public bool? UseStorageSkipping { get; init; }

        /// <summary>
        /// Validate rejects 0 and negative values. Null yields no Partitioning part, so the
        /// partition count is not changed.
        /// </summary>
        [Option("partition-count", Description = "Number of ingress partitions for this stream. Must be greater than 0. Omit to leave unchanged.")]
        public int? PartitionCount { get; init; }
        
        /// <summary>
        /// Copied unchanged onto the stream command, so a null here sends no value for it.
        /// </summary>
        [Option("skip-await-for-ready-to-accept-messages", Description = "Return without waiting for stream partitions to be ready to accept messages.")]
        public bool? SkipAwaitForReadyToAcceptMessages { get; init; }

        /// <summary>
        /// Errors are collected on the validator instead of thrown. The gateway options are checked
        /// first through the base class.
        /// </summary>
        public void Validate(Validator<Parameters> validator)
        {
            ValidateGateway(validator);

            // For example, 0 or -3 adds an error, and 4 passes. An absent count is not checked.
            if (PartitionCount is { } partitionCount && partitionCount <= 0)
            {
                validator.AddError("Partition count must be greater than 0.");
            }

            // Each value option is paired with its opposite Without flag. When both are present,
            // HandleAsync applies the flag.
            validator.ValueXorFlag(p => p.BatchIdAutofillPattern, p => p.WithoutBatchIdAutofillPattern);
            validator.ValueXorFlag(p => p.MessageIdAutofillPattern, p => p.WithoutMessageIdAutofillPattern);
            validator.ValueXorFlag(p => p.BatchCompletionTimeout, p => p.WithoutBatchCompletionTimeout);
            validator.ValueXorFlag(p => p.WithValidation, p => p.WithoutValidation);

            // A schema is mandatory with a validation mode and forbidden without one, whether
            // validation is disabled or left as it is.
            if (WithValidation is not null)
            {
                validator.OnlyOne("Validation JSON schema must be provided when validation is enabled.", p => p.ValidationJsonSchema, p => p.ValidationJsonSchemaPath);
            }
            else
            {
                validator.None("Validation can be configured only when it is enabled.", p => p.ValidationJsonSchema, p => p.ValidationJsonSchemaPath);
            }

            // Staleness is rejected only when the mode is explicitly None. With no mode given,
            // staleness is not checked here, and HandleAsync sends no concatenation part at all.
            if (ConcatenationMode is { } mode && mode == StreamConcatenationMode.None)
            {
                if (ConcatenationMaxStaleness is not null)
                {
                    validator.AddError("Concatenation max staleness must not be provided when concatenation is disabled.");
                }
            }

            // These four options are the ones in the storage order that HandleAsync applies:
            // connection string, blob service URI, storage skipping and inherited storage.
            validator.OneOrNone("Only one storage option should be provided.", p => p.CustomStorageConnectionString, p => p.CustomStorageBlobServiceUri, p => p.UseStorageSkipping, p => p.UseInheritedStorage);
        }
    }
}
