/*
 * Wraps the workspace-scoped calls of the device-provisioning service: creating and revoking
 * registration tokens, managing provisioning tokens, and listing, looking up, approving and
 * cancelling provisioning operations. Each public method opens a logging scope keyed by the
 * workspace and its main argument, then forwards to the HTTP service client with WorkspaceId as
 * the first argument. It converts the raw result into a Response or Response<T> before returning.
 * The service client, logger factory and workspace ID are set once by a constructor and never
 * change, so the methods can be called in any order.
 */
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;
using Zenbedex.DataPlatform.Sdk.Core;
using Zenbedex.DataPlatform.Sdk.Core.Internals;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Internals;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning;

public class DeviceProvisioningClientForWorkspace
{
    /// <summary>
    /// Created from LoggerFactory in every constructor, so log categories match whichever factory
    /// the instance uses.
    /// </summary>
    private readonly ILogger<DeviceProvisioningClientForWorkspace> _logger;

    /// <summary>
    /// Standalone form: builds its own service client and logger factory from the base URI, token
    /// provider and optional options, which are all passed straight to the factory.
    /// </summary>
    public DeviceProvisioningClientForWorkspace(Uri baseUri, ITokenProvider tokenProvider, Guid workspaceId, PlatformClientOptions? options = null)
    {
        (Service, LoggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);

        WorkspaceId = workspaceId;
        _logger = LoggerFactory.CreateLogger<DeviceProvisioningClientForWorkspace>();
    }

    /// <summary>
    /// Child form: reuses the parent's service client and logger factory instead of creating new
    /// ones, so requests from both share one HTTP client configuration and one logging setup.
    /// </summary>
    internal DeviceProvisioningClientForWorkspace(DeviceProvisioningClient parentClient, Guid workspaceId)
    {
        Service = parentClient.Service;
        LoggerFactory = parentClient.LoggerFactory;
        WorkspaceId = workspaceId;
        _logger = LoggerFactory.CreateLogger<DeviceProvisioningClientForWorkspace>();
    }

    /// <summary>
    /// Leaves Service as null, suppressed with the null-forgiving operator, and logs through
    /// NullLoggerFactory, so nothing is written. Only WorkspaceId carries a caller-supplied value.
    /// </summary>
    protected DeviceProvisioningClientForWorkspace(Guid workspaceId)
    {
        Service = null!;
        LoggerFactory = NullLoggerFactory.Instance;
        WorkspaceId = workspaceId;
        _logger = LoggerFactory.CreateLogger<DeviceProvisioningClientForWorkspace>();
    }

    /// <summary>
    /// Every request method below dereferences this, so it must be set for any of them to run.
    /// </summary>
    internal IHttpServiceClient Service { get; }
    internal ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// Sent as the first argument of every service call and included in every logging scope, which
    /// ties all requests from this instance to one workspace.
    /// </summary>
    public Guid WorkspaceId { get; }

    /// <summary>
    /// Creates new registration token.
    /// </summary>
    public async Task<Response<RegistrationTokenCreateResult>> CreateRegistrationTokenAsync(
        RegistrationTokenCreateCommand command,
        CancellationToken cancellationToken = default)
    {
        // Disposed when the method returns, so it also covers the awaited call and ends after the
        // result is converted.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, command);
        var result = await Service.CreateRegistrationTokenAsync(WorkspaceId, command, cancellationToken);
        // An explicit conversion, not a plain reference cast. It relies on a conversion defined
        // for the service's result type and does not check the object's runtime type.
        return (Response<RegistrationTokenCreateResult>)result;
    }


    /// <summary>
    /// Revokes a registration token.
    /// </summary>
    public async Task<Response> RevokeRegistrationTokenAsync(
        Guid registrationTokenId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, registrationTokenId);
        // Builds the revoke command from the bare ID. Callers pass only the registration token ID
        // and never build the command type themselves.
        var result = await Service.RevokeRegistrationTokenAsync(WorkspaceId, new RegistrationTokenRevokeCommand { RegistrationTokenId = registrationTokenId }, cancellationToken);
        // Returns the untyped Response because revoking yields no payload; only the outcome of the
        // API call is converted.
        return Response.FromApiResponse(result);
    }

    /// <summary>
    /// Creates new provisioning token.
    /// </summary>
    public async Task<Response<ProvisioningTokenCreateResult>> CreateProvisioningTokenAsync(
        ProvisioningTokenCreateCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, command);
        var result = await Service.CreateProvisioningTokenAsync(WorkspaceId, command, cancellationToken);
        return (Response<ProvisioningTokenCreateResult>)result;
    }

    /// <summary>
    /// Gets a provisioning token by ID.
    /// </summary>
    public async Task<Response<ProvisioningToken>> GetProvisioningTokenAsync(
        Guid provisioningTokenId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, provisioningTokenId);
        var result = await Service.GetProvisioningTokenAsync(WorkspaceId, provisioningTokenId, cancellationToken);
        return (Response<ProvisioningToken>)result;
    }

    /// <summary>
    /// Regenerates a provisioning token secret.
    /// </summary>
    public async Task<Response<ProvisioningTokenRegenerateResult>> RegenerateProvisioningTokenAsync(
        Guid provisioningTokenId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, provisioningTokenId);
        var result = await Service.RegenerateProvisioningTokenAsync(WorkspaceId, provisioningTokenId, cancellationToken);
        return (Response<ProvisioningTokenRegenerateResult>)result;
    }

    /// <summary>
    /// A null state is passed on unchanged to the service. The filter's meaning comes from the
    /// service call, not from this method.
    /// </summary>
    public async Task<Response<IReadOnlyList<ProvisioningToken>>> ListProvisioningTokensAsync(
        ProvisioningTokenState? state = null,
        CancellationToken cancellationToken = default)
    {
        // The scope gets the nullable state value, which may be null when no filter was given.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, state);
        var result = await Service.ListProvisioningTokensAsync(WorkspaceId, state, cancellationToken);
        return (Response<IReadOnlyList<ProvisioningToken>>)result;
    }

    /// <summary>
    /// Works like ListProvisioningTokensAsync: the optional operation-state filter is forwarded as
    /// given, and the list result is converted to
    /// Response&lt;IReadOnlyList&lt;ProvisioningOperation&gt;&gt;.
    /// </summary>
    public async Task<Response<IReadOnlyList<ProvisioningOperation>>> ListProvisioningOperationsAsync(ProvisioningOperationState? state = null, CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, state);
        var result = await Service.ListProvisioningOperationsAsync(WorkspaceId, state, cancellationToken);
        return (Response<IReadOnlyList<ProvisioningOperation>>)result;
    }

    /// <summary>
    /// Gets a provisioning operation by verification code.
    /// </summary>
    public async Task<Response<ProvisioningOperation>> GetProvisioningOperationByVerificationCodeAsync(
        string verificationCode,
        CancellationToken cancellationToken = default)
    {
        // The verification code is passed as given to both the logging scope and the service. No
        // format or null check is made here.
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, verificationCode);
        var result = await Service.GetProvisioningOperationByVerificationCodeAsync(WorkspaceId, verificationCode, cancellationToken);
        return (Response<ProvisioningOperation>)result;
    }

    /// <summary>
    /// Gets a provisioning operation by ID.
    /// </summary>
    public async Task<Response<ProvisioningOperation>> GetProvisioningOperationByIdAsync(
        Guid operationId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, operationId);
        var result = await Service.GetProvisioningOperationByIdAsync(WorkspaceId, operationId, cancellationToken);
        return (Response<ProvisioningOperation>)result;
    }

    /// <summary>
    /// Approves a provisioning operation.
    /// </summary>
    public async Task<Response> ApproveProvisioningOperationAsync(
        ProvisioningOperationApproveCommand command,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, command);
        var result = await Service.ApproveProvisioningOperationAsync(WorkspaceId, command, cancellationToken);
        // Approval returns no payload, so the result becomes an untyped Response, as with revoke
        // and cancel.
        return Response.FromApiResponse(result);
    }

    /// <summary>
    /// Cancels a provisioning operation.
    /// </summary>
    public async Task<Response> CancelProvisioningOperationAsync(
        Guid provisioningOperationId,
        CancellationToken cancellationToken = default)
    {
        using var _ = _logger.BeginServiceRequest2(WorkspaceId, provisioningOperationId);
        // Like revoke, the command is built here from the ID, so the public signature takes only a
        // Guid. The command is created inside the logging scope, before the request is sent.
        var command = new ProvisioningOperationCancelCommand() { ProvisioningOperationId = provisioningOperationId };
        var result = await Service.CancelProvisioningOperationAsync(WorkspaceId, command, cancellationToken);
        return Response.FromApiResponse(result);
    }
}
