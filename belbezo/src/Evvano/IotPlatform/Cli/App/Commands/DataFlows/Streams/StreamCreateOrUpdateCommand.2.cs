/*
 * Builds the "create" CLI command, which creates a stream inside a stream group or updates it if
 * it already exists. The command declares two required positional arguments and many nullable
 * options, and the nested Parameters class has a property of the matching name for each of them.
 * The nested Handler receives a filled Parameters instance. It resolves the workspace, passes the
 * parameters and workspace to the streams facade, and reports whether the stream was created or
 * updated. It then pipes a single stream result to output.
 */
using Evvano.IotPlatform.Cli.App.CliFramework;
using Evvano.IotPlatform.Cli.App.MachineData.ApiKeys;
using System;
using System.CommandLine;
using System.CommandLine.Invocation;
using System.CommandLine.Help;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.DataGateway;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams.Validation;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Help;
using Evvano.IotPlatform.Cli.App.Commands.Notifications;
using Evvano.IotPlatform.InstanceMetadata.Protocols;
using Evvano.IotPlatform.Cli.App.CliFramework.Output;
using Evvano.IotPlatform.Cli.App.CliFramework.Prompting;

namespace Evvano.IotPlatform.Cli.App.Commands.DataFlows.Streams
{
    /// <summary>
    /// Implementing IAugmentedCommand with the nested Handler and Parameters types ties this
    /// command to its own handler and parameter shape, so all three must change together when an
    /// option is added or renamed.
    /// </summary>
    public class StreamCreateOrUpdateCommand : Command, IAugmentedCommand<StreamCreateOrUpdateCommand.Handler, StreamCreateOrUpdateCommand.Parameters>
    {
        /// <summary>
        /// Arity (1, 1) makes the stream group name a mandatory positional token that must appear
        /// exactly once.
        /// </summary>
        public Argument<string> StreamGroupNameArgument { get; } = new Argument<string>("stream-group-name", "Stream Group name") { HelpName = "string" }.SetArity(1, 1);
        /// <summary>
        /// Also exactly one token; it comes after the group name, so the order on the command line
        /// is group then stream.
        /// </summary>
        public Argument<string> StreamNameArgument { get; } = new Argument<string>("stream-name", "Stream name. It must be unique within the stream group. Examples: logs, images-experimental, default-stream.") { HelpName = "string" }.SetArity(1, 1);
        /// <summary>
        /// Typed as bool? so that an omitted option stays null and can be told apart from an
        /// explicit false.
        /// </summary>
        public Option<bool?> EnableSiteIdOption { get; } = new Option<bool?>(new[] { "--enable-site-id", "-e" }, "Make Site ID Required (Location with one or more devices or data gateways. Site is an optional concept that users do not need to be aware of.)").MakeOptional();
        /// <summary>
        /// FromAmong accepts only the enum's member names. The help name is a fixed string, so it
        /// must be edited by hand if StreamConcatenationMode gains or loses members.
        /// </summary>
        public Option<StreamConcatenationMode?> ConcatenationModeOption { get; } = new Option<StreamConcatenationMode?>(new[] { "--concatenation-mode", "-c" }, "Stream concatenation mode. Should we automatically concatenate your messages in a batch?").FromAmong(Enum.GetNames<StreamConcatenationMode>()).SetArgumentHelpName("None|WithNewLines|WithoutNewLines").MakeOptional();
        /// <summary>
        /// Parsed into a nullable TimeSpan; null means the option was not given.
        /// </summary>
        public Option<TimeSpan?> ConcatenationMaxStalenessOption { get; } = new Option<TimeSpan?>("--concatenation-max-staleness", "Stream concatenation max staleness. Specifies the maximum delay allowed for an ingested message to be concatenated into a batch. Default value is 10m.").SetArgumentHelpName("TimeSpan").MakeOptional();
        /// <summary>
        /// Paired with the following Without option, so a pattern can be set on one invocation and
        /// explicitly cleared on another.
        /// </summary>
        public Option<string?> WithBatchIdAutoFillPatternOption { get; } = new Option<string?>(new[] { "--with-batch-id-autofill-pattern", "-b" }, "Batch Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Example: '{dateTime:yyyy-MM-dd}'.").SetArgumentHelpName("string").MakeOptional();
        public Option<bool?> WithoutBatchIdAutoFillPatternOption { get; } = new Option<bool?>(new[] { "--without-batch-id-autofill-pattern", "--without-b" }, "Do not use Batch Id Auto Fill Pattern.").MakeOptional();
        /// <summary>
        /// Like the batch pattern option, this has a matching Without switch for clearing.
        /// </summary>
        public Option<string?> WithMsgIdAutoFillPatternOption { get; } = new Option<string?>(new[] { "--with-msg-id-autofill-pattern", "-m" }, "Message Id Auto Fill Pattern. Each message and batch need unique identification. You can set up so-called AutoFill patterns that will fill the IDs for you. In that case, you won’t need to send them with each message. It's a special string. Examples: '{dateTime:yyyy-MM-dd}_{sequenceId}', 'my-custom-id_{uuid}'.").SetArgumentHelpName("string").MakeOptional();
        public Option<bool?> WithoutMsgIdAutoFillPatternOption { get; } = new Option<bool?>(new[] { "--without-msg-id-autofill-pattern", "--without-m" }, "Do not use Message Id Auto Fill Pattern.").MakeOptional();
        /// <summary>
        /// The help text documents compact duration strings such as 2d3h30m; a clearing counterpart
        /// follows.
        /// </summary>
        public Option<TimeSpan?> WithBatchCompletionTimeoutOption { get; } = new Option<TimeSpan?>(new[] { "--with-batch-completion-timeout", "-t" }, "Batch Completion Timeout. The Batch is automatically completed if no messages are received for the specified length of time. Kubernetes-style format: <number><unit>, where <number> represents the numerical value of the duration, and <unit> represents the unit of time. Examples: '1h' (1 hour) , '5m' (5 minutes), '10s' (10 seconds), '2d3h30m' (2 days, 3 hours and 30 minutes)").SetArgumentHelpName("TimeSpan").MakeOptional();
        public Option<bool?> WithoutBatchCompletionTimeoutOption { get; } = new Option<bool?>(new[] { "--without-batch-completion-timeout", "--without-t" }, "Do not use Batch Completion Timeout.").MakeOptional();
        /// <summary>
        /// Only the two names DryRun and Discard are accepted, whatever other members
        /// ValidationMode has. The help name repeats them as a fixed string.
        /// </summary>
        public Option<ValidationMode?> WithValidationOption { get; } = new Option<ValidationMode?>("--with-validation", "Validate messages before persisting them. 'Discard' - discard messages that do not pass validation. 'DryRun' - process message as usual but add metadata to the message indicating whether it passed validation.").FromAmong("DryRun", "Discard").SetArgumentHelpName("DryRun|Discard").MakeOptional();
        public Option<bool?> WithoutValidationOption { get; } = new Option<bool?>("--without-validation", "Do not use message payload validation.").MakeOptional();
        /// <summary>
        /// Carries a schema given inline as text; the next option gives it as a file instead.
        /// </summary>
        public Option<string?> ValidationJsonSchemaOption { get; } = new Option<string?>("--validation-json-schema", "Validation JSON schema.").SetArgumentHelpName("string").MakeOptional();
        /// <summary>
        /// Typed as FileInfo, so the parser yields a file reference, not its contents.
        /// </summary>
        public Option<FileInfo?> ValidationJsonSchemaPathOption { get; } = new Option<FileInfo?>("--validation-json-schema-path", "File path to validation JSON schema in a JSON document file.").SetArgumentHelpName("FileInfo").MakeOptional();
        /// <summary>
        /// Selects storage inherited from the stream group; the two options below name alternative
        /// storage by connection string or by blob service URI.
        /// </summary>
        public Option<bool?> UseInheritedStorageOption { get; } = new Option<bool?>("--inherited-storage", "Use storage inherited from the stream group. Default for a new stream.").MakeOptional();
        public Option<string?> ConnectionStringOption { get; } = new Option<string?>("--connection-string", "Connection string for the storage account to use instead of the one inherited from the stream group.").SetArgumentHelpName("string").MakeOptional();
        /// <summary>
        /// Per the help text, this variant authenticates through Microsoft Entra ID with the
        /// platform service principal instead of a connection string.
        /// </summary>
        public Option<string?> BlobServiceUriOption { get; } = new Option<string?>("--blob-service-uri", "The Blob Storage service URI for the storage to use instead of the one inherited from the stream group. The platform will authenticate with Microsoft Entra ID using the platform service principal. This requires the platform service principal to have both the 'Storage Blob Data Contributor' and 'Storage Blob Data Reader' roles assigned.").SetArgumentHelpName("string").MakeOptional();
        public Option<bool?> StorageSkippingOption { get; } = new Option<bool?>("--storage-skipping", "Enable storage skipping. The platform will not store any messages in stream storage, but will still deliver them to the configured egress sinks.").MakeOptional();
        /// <summary>
        /// int? accepts any integer at parse time; the help text requires a value greater than 0
        /// and treats omission as "leave unchanged".
        /// </summary>
        public Option<int?> PartitionCountOption { get; } = new Option<int?>("--partition-count", "Number of ingress partitions for this stream. Must be greater than 0. Omit to leave unchanged.").SetArgumentHelpName("integer").MakeOptional();
        /// <summary>
        /// A flag to return early instead of awaiting partition readiness.
        /// </summary>
        public Option<bool?> SkipAwaitForReadyToAcceptMessagesOption { get; } = new Option<bool?>("--skip-await-for-ready-to-accept-messages", "Return without waiting for stream partitions to be ready to accept messages.").MakeOptional();
        public Option<bool?> GatewayEnabledOption { get; } = new Option<bool?>("--gateway-enabled", "Enable or disable this stream on the data gateway. Accepts true or false. Omit to leave unchanged.").MakeOptional();
        /// <summary>
        /// FromAmong uses the enum names, but the help name Auto|File|Telemetry is fixed text that
        /// must be kept in step with IotHubAccessPath.
        /// </summary>
        public Option<IotHubAccessPath?> GatewayIotHubAccessPathOption { get; } = new Option<IotHubAccessPath?>("--gateway-iot-hub-access-path", "IoT Hub access path used by the data gateway.").FromAmong(Enum.GetNames<IotHubAccessPath>()).SetArgumentHelpName("Auto|File|Telemetry").MakeOptional();
        /// <summary>
        /// Any int parses here; the help text gives the range 0 to 10.
        /// </summary>
        public Option<int?> GatewayPriorityOption { get; } = new Option<int?>("--gateway-priority", "Data gateway stream priority, from 0 to 10.").SetArgumentHelpName("integer").MakeOptional();
        public Option<MessageCompression?> GatewayMessageCompressionOption { get; } = new Option<MessageCompression?>("--gateway-message-compression", "Message compression used by the data gateway.").FromAmong(Enum.GetNames<MessageCompression>()).SetArgumentHelpName("None|BrotliFastest").MakeOptional();
        public Option<bool?> GatewayDurableOption { get; } = new Option<bool?>("--gateway-durable", "Enable or disable durable buffering on the data gateway. Accepts true or false.").MakeOptional();
        /// <summary>
        /// Per the help text, this cannot be combined with the dedicated buffer option further
        /// down.
        /// </summary>
        public Option<int?> GatewayBufferMaxSizeMiBOption { get; } = new Option<int?>("--gateway-buffer-max-size-mib", "Enable the data gateway buffer size limit and set its size in MiB. Cannot be combined with a dedicated device stream buffer.").SetArgumentHelpName("integer").MakeOptional();
        public Option<bool?> WithoutGatewayBufferMaxSizeOption { get; } = new Option<bool?>("--without-gateway-buffer-max-size", "Disable the data gateway buffer size limit.").MakeOptional();
        /// <summary>
        /// Sets a time-to-live duration; the following Without switch turns it off.
        /// </summary>
        public Option<TimeSpan?> GatewayMessageTimeToLiveOption { get; } = new Option<TimeSpan?>("--gateway-message-ttl", "Enable data gateway message time-to-live and set its duration, e.g. 1h or 2d3h.").SetArgumentHelpName("TimeSpan").MakeOptional();
        public Option<bool?> WithoutGatewayMessageTimeToLiveOption { get; } = new Option<bool?>("--without-gateway-message-ttl", "Disable data gateway message time-to-live.").MakeOptional();
        /// <summary>
        /// Per the help text, this is mutually exclusive with the gateway buffer size limit above.
        /// </summary>
        public Option<int?> GatewayDedicatedBufferMaxSizeMiBOption { get; } = new Option<int?>("--gateway-dedicated-buffer-max-size-mib", "Enable a dedicated device stream buffer and set its maximum size in MiB. Cannot be combined with a gateway buffer size limit.").SetArgumentHelpName("integer").MakeOptional();
        public Option<bool?> WithoutGatewayDedicatedBufferOption { get; } = new Option<bool?>("--without-gateway-dedicated-buffer", "Disable the dedicated device stream buffer.").MakeOptional();
        /// <summary>
        /// Per the help text, this requires the packaging size option below, and each of the two
        /// requires the other.
        /// </summary>
        public Option<TimeSpan?> GatewayMessagePackagingMaxIntervalOption { get; } = new Option<TimeSpan?>("--gateway-message-packaging-max-interval", "Enable gateway message packaging and set its maximum batch interval, e.g. 5m. Requires the maximum batch size. Supported with Auto or File access paths.").SetArgumentHelpName("TimeSpan").MakeOptional();
        public Option<int?> GatewayMessagePackagingMaxSizeMiBOption { get; } = new Option<int?>("--gateway-message-packaging-max-size-mib", "Maximum packaged batch size in MiB. Requires the maximum batch interval.").SetArgumentHelpName("integer").MakeOptional();
        public Option<bool?> WithoutGatewayMessagePackagingOption { get; } = new Option<bool?>("--without-gateway-message-packaging", "Disable data gateway message packaging.").MakeOptional();
        /// <summary>
        /// The long alias is --instance-label, which matches the InstanceLabel property in
        /// Parameters, not the InstanceOption property name.
        /// </summary>
        public Option<string?> InstanceOption { get; } = new Option<string?>(new[] { "--instance-label", "-i" }, "Label for IoT Platform instance").SetArgumentHelpName("string").MakeOptional();
        /// <summary>
        /// A single value that may be either a workspace ID or a name.
        /// </summary>
        public Option<string?> WorkspaceOption { get; } = new Option<string?>(new[] { "--workspace", "-w" }, "Workspace ID / Name").SetArgumentHelpName("string").MakeOptional();

        /// <summary>
        /// The first base argument is the command token, "create", which is also the token used for
        /// the update path of the upsert.
        /// </summary>
        public StreamCreateOrUpdateCommand() : base("create", "Creates or updates an existing stream. This command functions in an upsert manner, where the option $\"--{CliConstants.Options.SkipIfAlreadyExistsOptionName}\" may be used to generate an error if the specified stream already exists.")
        {
            // Chained configuration calls on the command; each returns the command for chaining.
            this.BeDisplayed().BeNotifiableEntity();

            // Connects the nested Handler and Parameters types to this command instance.
            this.AugmentCommand<Handler, Parameters>();
        }

        /// <summary>
        /// Runs the upsert against the streams facade and shapes its output. The toaster,
        /// PipeOutput and SuccessCode members it uses come from the CommandHandler base.
        /// </summary>
        public class Handler : CommandHandler<Parameters>
        {
            private readonly DataStreamsFacade _dataStreamsFacade;
            private readonly WorkspaceMetadataFacade _workspaceMetadataFacade;

            /// <summary>
            /// Passes the stream CSV header set to the base, which gives the column layout for the
            /// StreamItemResult piped below.
            /// </summary>
            public Handler(DataStreamsFacade dataStreamsFacade, WorkspaceMetadataFacade workspaceMetadataFacade)
                : base(CsvHeaders.Stream)
            {
                _dataStreamsFacade = dataStreamsFacade;
                _workspaceMetadataFacade = workspaceMetadataFacade;
            }

            /// <summary>
            /// The steps run in a fixed order: workspace, then upsert, then result object, then
            /// toast, then output. No try/catch is present, so an exception from either facade
            /// propagates, and no success message or output is produced.
            /// </summary>
            protected override async Task<int> InvokeAsync(Parameters parameters, InvocationContext context)
            {
                // Runs first because both the facade call and the result need the workspace.
                // Validation of the workspace metadata happens before any create or update request
                // is made.
                var workspace = _workspaceMetadataFacade.GetWorkspaceMetadataValidated();
                
                // The facade returns a tuple; created is true for a new stream and false when an
                // existing one was updated.
                var (created, stream) = await _dataStreamsFacade.CreateOrUpdate(parameters, workspace);

                // The null-forgiving operator asserts that a validated workspace has a name; Id
                // and Name are carried into the piped result.
                var streamResult = new StreamItemResult(workspace.Id, workspace.Name!, stream);

                // Example: with created true, the message reads "Stream <combined name> created
                // successfully."; with false it reads "updated". The combined name comes from the
                // workspace name and the returned stream name.
                _toaster.Success($"Stream {StreamBuilder.CombineName(workspace.Name, stream.Name)} {(created ? "created" : "updated")} successfully.");

                // Runs after the toast, so the success message comes before the structured output.
                PipeOutput(streamResult);

                // Reached only when both facade calls returned normally.
                return SuccessCode;
            }
        }

        /// <summary>
        /// Filled from the parsed command line. Each nullable property stays null when its option
        /// is omitted, which lets the facade tell "not given" from an explicit value.
        /// </summary>
        public class Parameters
        {
            /// <summary>
            /// The required modifier forces any object initializer that builds Parameters to set
            /// the group name.
            /// </summary>
            public required string StreamGroupName { get; set; }

            /// <summary>
            /// Required as well, matching the mandatory positional stream name argument.
            /// </summary>
            public required string StreamName { get; set; }

            public bool? EnableSiteId { get; set; }

            public StreamConcatenationMode? ConcatenationMode { get; set; }

            public TimeSpan? ConcatenationMaxStaleness { get; set; }

            /// <summary>
            /// Holds the pattern; the Without flag below it is a separate property, so both can be
            /// present at once.
            /// </summary>
            public string? WithBatchIdAutoFillPattern { get; set; }

            public bool? WithoutBatchIdAutoFillPattern { get; set; }

            public string? WithMsgIdAutoFillPattern { get; set; }

            public bool? WithoutMsgIdAutoFillPattern { get; set; }

            public TimeSpan? WithBatchCompletionTimeout { get; set; }

            public bool? WithoutBatchCompletionTimeout { get; set; }

            public ValidationMode? WithValidation { get; set; }

            public bool? WithoutValidation { get; set; }

            /// <summary>
            /// Inline schema text; the FileInfo below is the file-based alternative.
            /// </summary>
            public string? ValidationJsonSchema { get; set; }

            public FileInfo? ValidationJsonSchemaPath { get; set; }

            public bool? UseInheritedStorage { get; set; }

            public string? ConnectionString { get; set; }

            public string? BlobServiceUri { get; set; }

            public bool? StorageSkipping { get; set; }

            /// <summary>
            /// Null when omitted; no range check is applied on this type.
            /// </summary>
            public int? PartitionCount { get; set; }

            public bool? SkipAwaitForReadyToAcceptMessages { get; set; }

            // ------------------------------------------------------------
            // Data gateway attributes
            // ------------------------------------------------------------

            public bool? GatewayEnabled { get; set; }

            /// <summary>
            /// Holds the parsed enum value, or null if the option was omitted.
            /// </summary>
            public IotHubAccessPath? GatewayIotHubAccessPath { get; set; }

            public int? GatewayPriority { get; set; }

            public MessageCompression? GatewayMessageCompression { get; set; }

            public bool? GatewayDurable { get; set; }

            /// <summary>
            /// Size in MiB; it sits next to the dedicated buffer size, which the help text says
            /// cannot be combined with it.
            /// </summary>
            public int? GatewayBufferMaxSizeMiB { get; set; }

            public bool? WithoutGatewayBufferMaxSize { get; set; }

            public TimeSpan? GatewayMessageTimeToLive { get; set; }

            public bool? WithoutGatewayMessageTimeToLive { get; set; }

            public int? GatewayDedicatedBufferMaxSizeMiB { get; set; }

            public bool? WithoutGatewayDedicatedBuffer { get; set; }

            /// <summary>
            /// Interval and size below are documented as needed together.
            /// </summary>
            public TimeSpan? GatewayMessagePackagingMaxInterval { get; set; }

            public int? GatewayMessagePackagingMaxSizeMiB { get; set; }

            public bool? WithoutGatewayMessagePackaging { get; set; }

            /// <summary>
            /// Receives the --instance-label value.
            /// </summary>
            public string? InstanceLabel { get; set; }

            /// <summary>
            /// Receives the workspace ID or name given with --workspace.
            /// </summary>
            public string? Workspace { get; set; }
        }
    }
}
