using Microsoft.Extensions.Logging;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using Evvano.ServiceSdk;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Threading;
using Evvano.ServiceSdk.Auth;
using Microsoft.Extensions.Logging.Abstractions;
using Evvano.ServiceSdk.ServiceClients;

namespace Evvano.IotPlatform.WorkspaceManagement.Sdk;

/// <summary>
/// Thin wrapper over the HTTP service: each call opens a logging scope, maps options to a command
/// where needed, sends it and converts the raw result to a Response type. Members are virtual so
/// tests can substitute behaviour.
/// </summary>
public class WorkspaceManagementClient
{
    private readonly ILogger<WorkspaceManagementClient> _logger;

    public WorkspaceManagementClient(Uri baseUri, ITokenProvider tokenProvider, PlatformClientOptions? options = null)
    {
        (Service, LoggerFactory) = ServiceClientFactory.CreateServiceClient<IHttpServiceClient>(baseUri, tokenProvider, options);
        // The logger comes from the same factory the service client was built with, so SDK logs
        // and HTTP logs share one configuration.
        _logger = LoggerFactory.CreateLogger<WorkspaceManagementClient>();
    }

    /// <summary>
    /// For mocking frameworks only: Service is left null, so any non-overridden call on an instance
    /// built this way throws a NullReferenceException.
    /// </summary>
    protected WorkspaceManagementClient()
    {
        Service = null!;
        // The null factory lets the logging scopes still open without a real logging pipeline, so
        // overridden members need not handle a missing logger.
        LoggerFactory = NullLoggerFactory.Instance;
        _logger = LoggerFactory.CreateLogger<WorkspaceManagementClient>();
    }

    internal IHttpServiceClient Service { get; }

    internal ILoggerFactory LoggerFactory { get; }

    /// <summary>
    /// Creates a new workspace with specified <paramref name="options"/>.
    /// </summary>
    /// <param name="options">Options for creating a new resource.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The created workspace.</returns>
    public virtual async Task<Response<Workspace>> CreateWorkspaceAsync(CreateWorkspaceOptions options, CancellationToken cancellationToken = default)
    {

        // The scope must stay open until the awaited call and cast finish; the using declaration
        // disposes it only when the method returns, so log entries from the request carry the
        // options and method name.
        using var scope = _logger.BeginServiceRequest1(options, nameof(options), nameof(CreateWorkspaceAsync));
        {
            // Options are converted before the request so the wire contract stays separate from
            // the public model; a null options argument fails here, before anything is sent.
            CreateWorkspaceCommand command = options.ToCommand();

            var response = await Service.CreateWorkspaceAsync(command, cancellationToken);

            // The explicit conversion turns the service result into the public response shape.
            return (Response<Workspace>) response;
        }
    }

    /// <summary>
    /// Updates a workspace with specified <paramref name="options"/>.
    /// </summary>
    /// <param name="workspaceId">Unique identifier of the resource.</param>
    /// <param name="options">Options for updating the resource.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The updated workspace.</returns>
    public virtual async Task<Response<Workspace>> UpdateWorkspaceAsync(Guid workspaceId, UpdateWorkspaceOptions options, CancellationToken cancellationToken = default)
    {

        // Both the id and the options are attached to the scope, so a failing update can be traced
        // to a specific workspace.
        using var scope = _logger.BeginServiceRequest2(workspaceId, options, nameof(workspaceId), nameof(options), nameof(UpdateWorkspaceAsync));
        {
            UpdateWorkspaceCommand command = options.ToCommand();

            var response = await Service.UpdateWorkspaceAsync(workspaceId, command, cancellationToken);

            return (Response<Workspace>) response;
        }
    }

    /// <summary>
    /// Sets the state of a workspace to the specified <paramref name="options"/>.
    /// </summary>
    /// <param name="workspaceId">Unique identifier of the resource.</param>
    /// <param name="options">Options for the operation.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The updated workspace.</returns>
    public virtual async Task<Response<Workspace>> SetWorkspaceStateAsync(Guid workspaceId, SetWorkspaceStateOptions options, CancellationToken cancellationToken = default)
    {

        using var scope = _logger.BeginServiceRequest2(workspaceId, options, nameof(workspaceId), nameof(options), nameof(SetWorkspaceStateAsync));
        {
            SetWorkspaceStateCommand command = options.ToCommand();

            var response = await Service.SetWorkspaceStateAsync(workspaceId, command, cancellationToken);

            return (Response<Workspace>) response;
        }
    }

    /// <summary>
    /// Deletes a workspace with specified <paramref name="workspaceId"/> and all metadata and data associated with the workspace.
    /// </summary>
    /// <param name="workspaceId">Unique identifier of the resource.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    public virtual async Task<Response> DeleteWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken = default)
    {
        // Delete has no payload to return, so it yields the non-generic Response rather than a
        // cast.
        using var scope = _logger.BeginServiceRequest1(workspaceId, nameof(workspaceId), nameof(DeleteWorkspaceAsync));

        var response = await Service.DeleteWorkspaceAsync(workspaceId, cancellationToken);

        // Only status and transport details are carried over from the raw response; there is no
        // body to map.
        return Response.FromApiResponse(response);
    }

    /// <summary>
    /// Gets a workspace by its <paramref name="workspaceId"/>.
    /// </summary>
    /// <param name="workspaceId">Unique identifier of the resource.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>The workspace.</returns>
    public virtual async Task<Response<Workspace>> GetWorkspaceAsync(Guid workspaceId, CancellationToken cancellationToken = default)
    {
        using var scope = _logger.BeginServiceRequest1(workspaceId, nameof(workspaceId), nameof(GetWorkspaceAsync));

        var response = await Service.GetWorkspaceAsync(workspaceId, cancellationToken);

        return (Response<Workspace>) response;
    }

    /// <summary>
    /// Creates secure URI to workspace's storage with specified <paramref name="options"/>.
    /// </summary>
    /// <param name="workspaceId">Unique identifier of the workspace.</param>
    /// <param name="options">Options for getting a secure URI.</param>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>Secure URI limited with options provided.</returns>
    public virtual async Task<Response<WorkspaceStorageSecureUri>> GetWorkspaceStorageSecureUriAsync(Guid workspaceId, WorkspaceStorageSecureUriOptions options, CancellationToken cancellationToken = default)
    {
        // The options argument limits the returned link, so it is logged together with the
        // workspace id to show what access was requested.
        using var scope = _logger.BeginServiceRequest2(workspaceId, options, nameof(workspaceId), nameof(options), nameof(GetWorkspaceStorageSecureUriAsync));

        GetStorageSecureUriCommand command = options.ToCommand();

        var response = await Service.GetWorkspaceStorageSecureUriAsync(workspaceId, command, cancellationToken);

        return (Response<WorkspaceStorageSecureUri>) response;
    }

    /// <summary>
    /// Gets the user's default workspace.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    public virtual async Task<Response<Workspace>> GetUserDefaultWorkspaceAsync(CancellationToken cancellationToken = default)
    {
        // No arguments exist here, so only the method name identifies the request in the scope;
        // the user is resolved on the service side from the token.
        using var scope = _logger.BeginServiceRequest0(nameof(GetUserDefaultWorkspaceAsync));

        var response = await Service.GetUserDefaultWorkspaceAsync(cancellationToken);

        return (Response<Workspace>) response;
    }

    /// <summary>
    /// Lists all workspaces.
    /// </summary>
    /// <param name="cancellationToken">The cancellation token.</param>
    /// <returns>List of workspaces.</returns>
    public virtual async Task<Response<IReadOnlyList<Workspace>>> ListMyWorkspacesAsync(CancellationToken cancellationToken = default)
    {
        // Only the caller's workspaces are listed, as defined by the token given to the
        // constructor, not every workspace on the platform.
        using var scope = _logger.BeginServiceRequest0(nameof(ListMyWorkspacesAsync));

        var response = await Service.ListMyWorkspacesAsync(cancellationToken);

        return (Response<IReadOnlyList<Workspace>>) response;
    }
}
