/*
 * Declares the Refit contract for the device provisioning HTTP service: Refit generates the
 * implementation, filling each {placeholder} in a route from the parameter of the same name,
 * sending [Body] arguments as the request body and [Query] arguments as the query string. Every
 * method returns ApiResponse or IApiResponse, so an unsuccessful status comes back as a response
 * object to inspect instead of only a deserialized value. All routes except the signing-key
 * listing are scoped to a workspace id.
 */
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.ProvisioningTokens;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens.Commands;
using Zenbedex.DataPlatform.DeviceProvisioning.Protocols.RegistrationTokens;
using Refit;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningOperations;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Protocols.ProvisioningTokens;
using System.Net.Http;

namespace Zenbedex.DataPlatform.Sdk.DeviceProvisioning.Internals;

internal interface IHttpServiceClient : IDisposable
{
    /// <summary>
    /// The caller picks the key model type, and the response list is deserialized into it.
    /// </summary>
    [Get("/signing-keys")]
    Task<ApiResponse<IReadOnlyList<TKeyModel>>> ListSigningKeysAsync<TKeyModel>(CancellationToken cancellationToken);

    [Post("/workspaces/{workspaceId}/devices/registration-tokens/create")]
    Task<ApiResponse<RegistrationTokenCreateResult>> CreateRegistrationTokenAsync(Guid workspaceId, [Body] RegistrationTokenCreateCommand command, CancellationToken cancellationToken);

    /// <summary>
    /// Only the status matters here, so the response carries no typed content.
    /// </summary>
    [Put("/workspaces/{workspaceId}/devices/registration-tokens/revoke")]
    Task<IApiResponse> RevokeRegistrationTokenAsync(Guid workspaceId, [Body] RegistrationTokenRevokeCommand command, CancellationToken cancellationToken);

    [Post("/workspaces/{workspaceId}/provisioning-tokens/create")]
    Task<ApiResponse<ProvisioningTokenCreateResult>> CreateProvisioningTokenAsync(Guid workspaceId, [Body] ProvisioningTokenCreateCommand command, CancellationToken cancellationToken);

    [Get("/workspaces/{workspaceId}/provisioning-tokens/{provisioningTokenId}")]
    Task<ApiResponse<ProvisioningToken>> GetProvisioningTokenAsync(Guid workspaceId, Guid provisioningTokenId, CancellationToken cancellationToken);

    /// <summary>
    /// Both ids travel in the route; no request body is sent.
    /// </summary>
    [Post("/workspaces/{workspaceId}/provisioning-tokens/{provisioningTokenId}/regenerate")]
    Task<ApiResponse<ProvisioningTokenRegenerateResult>> RegenerateProvisioningTokenAsync(Guid workspaceId, Guid provisioningTokenId, CancellationToken cancellationToken);

    /// <summary>
    /// A null state leaves the query parameter out of the request URL.
    /// </summary>
    [Get("/workspaces/{workspaceId}/provisioning-tokens")]
    Task<ApiResponse<IReadOnlyList<ProvisioningToken>>> ListProvisioningTokensAsync(Guid workspaceId, [Query] ProvisioningTokenState? state, CancellationToken cancellationToken);
    
    [Get("/workspaces/{workspaceId}/provisioning-operations")]
    Task<ApiResponse<IReadOnlyList<ProvisioningOperation>>> ListProvisioningOperationsAsync(Guid workspaceId, [Query] ProvisioningOperationState? state, CancellationToken cancellationToken);

    /// <summary>
    /// The content is nullable, so a successful response can still hold no operation.
    /// </summary>
    [Get("/workspaces/{workspaceId}/provisioning-operations/verification-code/{verificationCode}")]
    Task<ApiResponse<ProvisioningOperation?>> GetProvisioningOperationByVerificationCodeAsync(Guid workspaceId, string verificationCode, CancellationToken cancellationToken);
    
    [Get("/workspaces/{workspaceId}/provisioning-operations/operation-id/{operationId}")]
    Task<ApiResponse<ProvisioningOperation?>> GetProvisioningOperationByIdAsync(Guid workspaceId, Guid operationId, CancellationToken cancellationToken);
        
    /// <summary>
    /// Approval, like cancellation below, is a PUT whose command body names the target and whose
    /// result is status only.
    /// </summary>
    [Put("/workspaces/{workspaceId}/provisioning-operations/approve")]
    Task<IApiResponse> ApproveProvisioningOperationAsync(Guid workspaceId, [Body] ProvisioningOperationApproveCommand command, CancellationToken cancellationToken);
    
    [Put("/workspaces/{workspaceId}/provisioning-operations/cancel")]
    Task<IApiResponse> CancelProvisioningOperationAsync(Guid workspaceId, [Body] ProvisioningOperationCancelCommand command, CancellationToken cancellationToken);
}
