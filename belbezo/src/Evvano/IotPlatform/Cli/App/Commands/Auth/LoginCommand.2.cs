/*
 * Logs the user in to a platform instance and records the result in the CLI configuration. First
 * it chooses an instance: an explicit URI, a configured label, the configured default, or a URI
 * embedded in the distribution. It then authenticates either as a service principal or
 * interactively as a user, and stores the account and instance as the defaults. Last it picks a
 * current workspace. All configuration changes go through one transaction that is committed only
 * after instance resolution, login and workspace resolution succeed. Each resolution helper
 * returns a small result struct that holds either an error response or the resolved values, and
 * the caller checks it before reading those values.
 */
using System.Net;
using Zenbedex.System.CommandLine.Commands;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Accounts.Models;
using Evvano.IotPlatform.Cli.App.Commands.Auth.Views;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Instances;
using Evvano.IotPlatform.Cli.App.Instances.Models;
using Evvano.IotPlatform.Cli.App.Utils;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.ServiceSdk;

namespace Evvano.IotPlatform.Cli.App.Commands.Auth;

using InstanceMetadata = Evvano.IotPlatform.Cli.App.Instances.Models.InstanceMetadata;

[Name("login")]
[Desc("Log in to IoT Platform")]
[TopLevel(Position = 1)]
[Tag(["other"])]
public partial class LoginCommand(
    IAuthenticationService authenticationService,
    ConfigService instanceManagementService,
    InstanceMetadataService instanceMetadataService,
    IServiceClientFactory serviceClientFactory,
    ContextService contextService,
    ILogger<LoginCommand> logger
) : IAsyncHandlingCommand<LoginCommand.Parameters>
{
    internal const string CommandSignature = "belbezo login";

    private readonly IAuthenticationService _authenticationService = authenticationService ?? throw new ArgumentNullException(nameof(authenticationService));
    /// <summary>
    /// The constructor parameter is named instanceManagementService but is stored as the config
    /// service, and a null argument throws with that parameter's name.
    /// </summary>
    private readonly ConfigService _configService = instanceManagementService ?? throw new ArgumentNullException(nameof(instanceManagementService));
    private readonly InstanceMetadataService _instanceMetadataService = instanceMetadataService ?? throw new ArgumentNullException(nameof(instanceMetadataService));
    private readonly IServiceClientFactory _serviceClientFactory = serviceClientFactory ?? throw new ArgumentNullException(nameof(serviceClientFactory));
    private readonly ContextService _contextService = contextService ?? throw new ArgumentNullException(nameof(contextService));
    private readonly ILogger<LoginCommand> _logger = logger ?? throw new ArgumentNullException(nameof(logger));

    /// <summary>
    /// The steps depend on each other: metadata must be staged before login, and the account must
    /// be stored before a workspace client can be built from the resulting context.
    /// </summary>
    public async Task<CommandResponse> HandleAsync(Parameters parameters, CancellationToken cancellationToken)
    {
        // Reads later in this method, such as the duplicate check and GetInstance, go through this
        // transaction, so they see changes that are staged but not yet committed.
        var operation = _configService.BeginTransaction();

        // Resolve instance and label
        var instanceResolveResult = await ResolveInstanceAsync(
            parameters.InstanceUri,
            parameters.InstanceLabel,
            cancellationToken);

        // Returning here skips Commit, so the transaction's staged changes are not committed.
        if (instanceResolveResult.IsError)
        {
            return instanceResolveResult.Error!.Value;
        }

        // The success constructor sets both metadata and label, so the null-forgiving reads are
        // sound once the error case is excluded.
        var instanceMetadata = instanceResolveResult.InstanceMetadata!;
        var instanceLabel = instanceResolveResult.InstanceLabel!;

        // Check duplicity of instance URI in other configured instances
        CheckInstanceUriDuplicity(operation, instanceMetadata.InstanceUri, instanceLabel);

        // Update metadata
        operation.AddOrUpdateInstance(instanceLabel, instanceMetadata);

        // Log in
        SubjectInfo subject;

        // Service principal login needs both values; Validate enforces all-or-none, so any other
        // case means both are null and interactive user login is used.
        if (parameters.ServiceAccountId is not null && parameters.ServiceAccountSecret is not null)
        {
            subject = await _authenticationService.LoginAsAzureServicePrincipal(instanceMetadata, parameters.ServiceAccountId, parameters.ServiceAccountSecret, cancellationToken);
        }
        else
        {
            subject = await _authenticationService.LoginAsUserAsync(instanceMetadata, cancellationToken);
        }

        // Store credentials
        operation.AddOrUpdateAccount(instanceLabel, subject);
        // The instance and subject just logged in become the defaults, which the following read of
        // DefaultAccount depends on.
        operation.SetDefaultInstance(instanceLabel);
        operation.SetDefaultAccount(instanceLabel, subject.SubjectId);

        // Save context
        var instance = operation.GetInstance(instanceLabel);
        // The account is read back from the transaction rather than from the login result, so it
        // reflects the state that will be committed.
        var account = instance.DefaultAccount ?? throw new InvalidOperationException($"Default account not available but should be.");
        var context = new CommandContext(instance, account);

        // The workspace client is built from uncommitted transaction state, before anything is
        // saved.
        var wmsClient = await _serviceClientFactory.CreateWorkspaceManagementAsync(context, cancellationToken);
        var workspaceResolveResult = await ResolveCurrentWorkspaceAsync(
            context,
            wmsClient,
            instance,
            parameters.Workspace,
            cancellationToken);

        // A bad workspace option fails the command even though login already succeeded, and
        // nothing is committed.
        if (workspaceResolveResult.IsError)
        {
            return workspaceResolveResult.Error!.Value;
        }

        // Save workspace
        if (workspaceResolveResult.WorkspaceId is not null)
        {
            // The GUID is stored as a string; ViewAsync converts it back with Guid.Parse.
            operation.SetCurrentWorkspace(instance.InstanceLabel, workspaceResolveResult.WorkspaceId.Value.ToString());
        }

        // Save configuration
        operation.Commit();

        // The view reads from the config service after Commit, so it shows the saved
        // configuration.
        return await ViewAsync(instance.InstanceLabel, wmsClient, cancellationToken);
    }

    /// <summary>
    /// Builds the success output. It reads the committed instance and fetches the current
    /// workspace's details only if one is set.
    /// </summary>
    private async Task<CommandResponse> ViewAsync(string instanceLabel, WorkspaceManagementClient wmsClient, CancellationToken cancellationToken)
    {
        var instance = _configService.GetInstance(instanceLabel);
        var account = instance.DefaultAccount ?? throw new InvalidOperationException($"Default account not available but should be.");

        Workspace? currentWorkspace = null;
        if (instance.CurrentWorkspace is not null)
        {
            // Guid.Parse throws if the stored current workspace is not a valid GUID string.
            currentWorkspace = await FindReadableWorkspaceAsync(wmsClient, Guid.Parse(instance.CurrentWorkspace), cancellationToken);
        }

        var view = LoginView.Create(
            "You have been successfully logged in.",
            instanceLabel,
            instance.Metadata,
            account.Subject,
            instance,
            currentWorkspace);

        return CommandResponse.Output(view);
    }

    /// <summary>
    /// Returns the workspace, or null when the service answers Forbidden. Any other request failure
    /// propagates to the caller.
    /// </summary>
    private async static Task<Workspace?> FindReadableWorkspaceAsync(WorkspaceManagementClient wmsClient, Guid workspaceId, CancellationToken cancellationToken)
    {
        try
        {
            var response = await wmsClient.GetWorkspaceAsync(workspaceId, cancellationToken);
            return response.Value;
        }
        catch (PlatformRequestFailedException e) when (e.StatusCode == HttpStatusCode.Forbidden)
        {
            // Workspace exists, but user cannot read it.
            return null;
        }
    }

    private readonly partial record struct ResolveInstanceResult
    {
        /// <summary>
        /// Either Error is set, or both InstanceLabel and InstanceMetadata are set; the two
        /// constructors never mix them.
        /// </summary>
        public CommandResponse? Error { get; }
        public string? InstanceLabel { get; }
        public InstanceMetadata? InstanceMetadata { get; }

        public ResolveInstanceResult(CommandResponse error)
        {
            Error = error;
        }

        public ResolveInstanceResult(InstanceMetadata instanceMetadata, string instanceLabel)
        {
            InstanceMetadata = instanceMetadata;
            InstanceLabel = instanceLabel;
        }
    }

    /// <summary>
    /// Precedence is explicit URI, then label of an already configured instance, then configured
    /// default instance, then the embedded URI. A label given together with a URI names the new
    /// entry instead of looking one up.
    /// </summary>
    private async Task<ResolveInstanceResult> ResolveInstanceAsync(string? instanceUriOption, string? instanceLabelOption, CancellationToken cancellationToken)
    {
        if (instanceUriOption is not null)
        {
            return await ResolveInstanceWithExplicitUriAsync(instanceUriOption, instanceLabelOption, cancellationToken);
        }

        if (instanceLabelOption is not null)
        {
            // New cli experience - a specific instance is requested.
            var instance = _configService.FindInstance(instanceLabelOption);
            if (instance is not null)
            {
                return new ResolveInstanceResult(instance.Metadata, instance.InstanceLabel);
            }

            // The $$ raw string keeps single braces literal, so {0} reaches BadParameters
            // unchanged, together with the selector for the InstanceUri option.
            var error = CommandResponse.BadParameters<Parameters>($$"""Instance '{{instanceLabelOption}}' not configured. Specify parameter '{0}' to configure it.""", p => p.InstanceUri);
            return new ResolveInstanceResult(error);
        }

        // Previous experience - expects a default service instance is configured.
        if (_configService.FindDefaultInstance() is { } defaultInstance)
        {
            // Default instance found.
            return new ResolveInstanceResult(defaultInstance.Metadata, defaultInstance.InstanceLabel);
        }

        // Reached only when no URI or label option was given and no default instance is
        // configured.
        var embeddedInstanceUri = _instanceMetadataService.GetEmbeddedInstanceUri();
        if (embeddedInstanceUri is null)
        {
            // The distribution is unassigned (i.e. embedded instance URI is not available) and no default instance was found.
            var error = CommandResponse.BadParameters<Parameters>($$"""No instance configured. Specify parameter '{0}' to configure one.""", p => p.InstanceUri);
            return new ResolveInstanceResult(error);
        }

        // The distribution is assigned (i.e. embedded instance URI is available).
        return await ResolveInstanceWithEmbeddedUriAsync(embeddedInstanceUri, cancellationToken);
    }

    /// <summary>
    /// The label is derived from the host, so a host of 'api.example.com' is stored under
    /// 'example.com'. The label is computed before the fetch but used only on success.
    /// </summary>
    private async Task<ResolveInstanceResult> ResolveInstanceWithEmbeddedUriAsync(Uri uri, CancellationToken cancellationToken)
    {
        var label = GenerateInstanceLabel(uri);
        if (await _instanceMetadataService.FetchMetadataAsync(uri, cancellationToken) is not { } instanceMetadata)
        {
            // The instance with the embedded URI metadata are unavailable. The distribution is unassigned.
            var error = CommandResponse.BadParameters<Parameters>(
                $"""The instance with the URI '{uri}' is currently unavailable or could not be found. """ +
                $$"""Please ensure that the value of the {0} parameter is correct. """ +
                $"""For more information, you can use the '--debug' option to view additional details.""",
                p => p.InstanceUri);
            return new ResolveInstanceResult(error);
        }

        // Logged so the user sees which instance and label were chosen without having passed any
        // option.
        _logger.LogInformation("Using default instance '{InstanceLabel}' with URI '{InstanceUri}'.", label, uri);
        return new ResolveInstanceResult(instanceMetadata, label);
    }

    /// <summary>
    /// A user-supplied label takes precedence; otherwise one is generated from the normalized URI's
    /// host.
    /// </summary>
    private async Task<ResolveInstanceResult> ResolveInstanceWithExplicitUriAsync(string instanceUriOption, string? instanceLabelOption, CancellationToken cancellationToken)
    {
        // Normalizing first means the duplicate check and the label use the same URI whether the
        // user typed a bare host or a full URL.
        var instanceMetadataUri = ResolveInstanceMetadataUri(instanceUriOption);
        instanceLabelOption ??= GenerateInstanceLabel(instanceMetadataUri);

        if (await _instanceMetadataService.FetchMetadataAsync(instanceMetadataUri, cancellationToken) is not { } instanceMetadata)
        {
            // The instance with the explicit URI metadata are unavailable
            var error = CommandResponse.BadParameters<Parameters>(
                $"""The instance with the URI '{instanceMetadataUri}' is currently unavailable or could not be found. """ +
                $$"""Please ensure that the value of the {0} parameter is correct. """ +
                $"""For more information, you can use the '--debug' option to view additional details.""",
                p => p.InstanceUri);
            return new ResolveInstanceResult(error);
        }

        return new ResolveInstanceResult(instanceMetadata, instanceLabelOption);
    }

    private readonly partial record struct ResolveWorkspaceResult
    {
        /// <summary>
        /// Neither constructor called, as in the default value, means no error and no workspace to
        /// set, so the existing current workspace is left unchanged.
        /// </summary>
        public CommandResponse? Error { get; }
        public Guid? WorkspaceId { get; }

        public ResolveWorkspaceResult(CommandResponse error)
        {
            Error = error;
        }

        public ResolveWorkspaceResult(Guid workspaceId)
        {
            WorkspaceId = workspaceId;
        }
    }

    /// <summary>
    /// An explicit workspace option is resolved by ID or name through the context service.
    /// Otherwise the user's default workspace is fetched, but only when the instance has no current
    /// workspace yet.
    /// </summary>
    private async Task<ResolveWorkspaceResult> ResolveCurrentWorkspaceAsync(CommandContext context, WorkspaceManagementClient wmsClient, Instance instance, string? workspaceOption, CancellationToken cancellationToken)
    {
        if (workspaceOption is not null)
        {
            // Explicit workspace is attempted to be resolved.
            var workspaceIdResult = await _contextService.ResolveWorkspaceIdAsync(context, workspaceOption, cancellationToken);
            // The success value is the workspace GUID; a failure becomes a bad-parameters response
            // carrying the service's error text.
            return workspaceIdResult.IsSuccess
                ? new ResolveWorkspaceResult(workspaceIdResult.Value)
                : new ResolveWorkspaceResult(CommandResponse.BadParameters<Parameters>(workspaceIdResult.Error));
        }

        // If a current workspace is already configured, it is kept by returning the empty result
        // below.
        if (instance.CurrentWorkspace is null)
        {
            // Current workspace not configured, we will fetch user default workspace (which should be subset of readable user workspaces).
            try
            {
                var defaultWorkspaceResponse = await wmsClient.GetUserDefaultWorkspaceAsync(cancellationToken);

                // A response with a status other than OK and no exception also falls through to
                // the empty result.
                if (defaultWorkspaceResponse.StatusCode == HttpStatusCode.OK)
                {
                    return new ResolveWorkspaceResult(defaultWorkspaceResponse.Value.WorkspaceId);
                }
            }
            catch (PlatformProblemDetailsException e) when (e.ProblemType == "/problems/workspaceManagement/userDefaultWorkspaceNotFound")
            {
                // Pass this exception and coninue to return null at the end of the method.
            }
        }

        // No default is user user default workspace known.
        return default;
    }

    /// <summary>
    /// Only warns about other labels that point at the same URI; login continues and the new label
    /// is still added.
    /// </summary>
    private void CheckInstanceUriDuplicity(ConfigTransaction operation, Uri instanceMetadataUri, string instanceLabel)
    {
        // The current label is passed so that re-logging into the same label does not count as a
        // duplicate.
        var duplicitLabels = operation.ListInstanceLabelsWithSameUri(instanceMetadataUri, instanceLabel);

        if (duplicitLabels.Count > 0)
        {
            _logger.LogWarning(
                "Instance URI '{InstanceUri}' is already configured with label(s) '{InstanceLabels}'.",
                instanceMetadataUri, string.Join(", ", duplicitLabels));
        }
    }

    private static Uri ResolveInstanceMetadataUri(string instanceUri)
    {
        // If schema is 'http(s)' use instance URI literally (this should be more intuitive for advanced users)
        if (instanceUri.StartsWith("https://") || instanceUri.StartsWith("http://"))
        {
            // The Uri constructor throws on text that is not a valid absolute URI.
            return new Uri(instanceUri);
        }

        // If schema is not 'http' or 'https', assume this is a host name with schema omitted
        var instanceUriBuilder = new UriBuilder()
        {
            Scheme = Uri.UriSchemeHttps,
            Host = instanceUri
        };

        return instanceUriBuilder.Uri;
    }

    /// <summary>
    /// Drops everything up to and including the first dot of the host: 'api.example.com' gives
    /// 'example.com'. A host with no dot, such as 'localhost', makes IndexOf return -1, so the
    /// slice starts at 0 and the whole host is kept.
    /// </summary>
    private static string GenerateInstanceLabel(Uri instanceUri)
    {
        ArgumentNullException.ThrowIfNull(instanceUri);

        var host = instanceUri.Host;
        return host[(host.IndexOf('.') + 1)..];
    }

    /// <summary>
    /// Command-line options for login. Any combination may be omitted except the service principal
    /// pair, which Validate ties together.
    /// </summary>
    [CommandParameters]
    public class Parameters : IValidatableParameters<Parameters>
    {
        /// <summary>
        /// Without InstanceUri, this label selects an existing configured instance; with it, the
        /// label names the new entry.
        /// </summary>
        [Option(
            "instance-label",
            Alias = "-i",
            Description = "An arbitrary ID label for the IoT Platform instance. The label serves as an internal configuration variable within the CLI."
        )]
        public string? InstanceLabel { get; init; }

        /// <summary>
        /// Accepts either a full http(s) URL or a bare host, which ResolveInstanceMetadataUri turns
        /// into an https URL.
        /// </summary>
        [Option(
            "instance-uri",
            Alias = "u",
            Description = "The URI/hostname of the IoT Platform instance. If you are already logged into an instance, the login command without options will connect you to the last instance you were logged into. (Examples of accepted values: 'https://api.example.com', 'api.example.com')"
        )]
        public string? InstanceUri { get; init; }

        /// <summary>
        /// Resolved by the context service as an ID or a name, after login, against the chosen
        /// instance.
        /// </summary>
        [Option(
            "workspace",
            Alias = "-w",
            Description = "Workspace ID / Name"
        )]
        public string? Workspace { get; init; }

        /// <summary>
        /// Has no long option name, only the alias; used together with ServiceAccountSecret.
        /// </summary>
        [Option(
            null,
            Alias = "sa-id",
            Description = "Application ID of the service principal"
        )]
        public string? ServiceAccountId { get; init; }

        [Option(
            null,
            Alias = "sa-secret",
            Description = "Client secret value of the service principal"
        )]
        public string? ServiceAccountSecret { get; init; }

        public void Validate(Validator<Parameters> validator)
        {
            // Rejects input where only one of the service principal ID and secret is given.
            validator.AllOrNone(null, p => p.ServiceAccountId, p => p.ServiceAccountSecret);
        }
    }
}
