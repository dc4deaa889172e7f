using System.Net;

namespace Evvano.IotPlatform.Iam.Protocols;

/// <summary>
/// Problem type identifiers for error responses; each value is _base plus a suffix, e.g.
/// "/problems/iam/apiKeyNotFound". Clients may match on these strings, so existing values stay
/// fixed.
/// </summary>
public static class IamProblems
{
    /// <summary>
    /// Public const, so its value is compiled into referencing assemblies; changing it needs those
    /// assemblies rebuilt as well.
    /// </summary>
    public const string _base = "/problems/iam";
    
    /// <summary>
    /// Serialization type: The service account associated with the API key was not found. 
    /// Happens when trying to manage or create API keys for an service which does not exist.
    /// HTTP status code: <see cref="HttpStatusCode.NotFound" />.
    /// </summary>
    public const string ServiceAccountNotFound = _base + "/serviceAccountNotFound";
    
     /// <summary>
    /// Serialization type: The service account belongs to an external identity provider. 
    /// Happens when trying to edit a service account of another identity provider.
    /// HTTP status code: <see cref="HttpStatusCode.BadRequest" />.
    /// </summary>
    public const string CannotModifyServiceAccountOfProvider = _base + "/cannotModifyServiceAccountOfProvider";

    /// <summary>
    /// Serialization type: The service account belongs to an external identity provider. 
    /// Happens when trying to delete a service account of another identity provider.
    /// HTTP status code: <see cref="HttpStatusCode.BadRequest" />.
    /// </summary>
    public const string CannotDeleteServiceAccountOfProvider = _base + "/cannotDeleteServiceAccountOfProvider";

    /// <summary>
    /// Serialization type: The service account belongs to an external identity provider. 
    /// API keys can't be created for service accounts of other identity providers.
    /// HTTP status code: <see cref="HttpStatusCode.BadRequest" />.
    /// </summary>
    public const string CannotAddApiKeyForServiceAccountOfProvider = _base + "/cannotAddApiKeyForServiceAccountOfProvider";

    /// <summary>
    /// Serialization type: The API key was not found.
    /// Happens when trying to update or delete an API key which does not exist.
    /// HTTP status code: <see cref="HttpStatusCode.NotFound" />.
    /// </summary>
    public const string ApiKeyNotFound = _base + "/apiKeyNotFound";

    /// <summary>
    /// Serialization type: Internal server error.
    /// HTTP status code: <see cref="HttpStatusCode.InternalServerError" />.
    /// </summary>
    public const string InternalError = _base + "/internalError";

    /// <summary>
    /// Serialization type: User with the same email already registered.
    /// HTTP status code: <see cref="HttpStatusCode.InternalServerError" />.
    /// </summary>
    public const string UserWithSameEmailAlreadyRegistered = _base + "/userWithSameEmailAlreadyRegistered";

    /// <summary>
    /// Serialization type: Required subject was not found.
    /// Happens when trying to transfer ownership to a subject that does not exist.
    /// HTTP status code: <see cref="HttpStatusCode.NotFound" />.
    /// </summary>
    public const string SubjectNotFound = _base + "/subjectNotFound";
    
    /// <summary>
    /// Serialization type: Some users could not be resolved.
    /// HTTP status code: <see cref="HttpStatusCode.InternalServerError" />.
    /// </summary>
    public const string SubjectUnresolved = _base + "/subjectUnresolved"; 
    
    /// <summary>
    /// Serialization type: Invalid role assignment.
    /// Provided role is not valid for provided endpoint.
    /// HTTP status code: <see cref="HttpStatusCode.BadRequest" />.
    /// </summary>
    public const string InvalidRoleAssignment = _base + "/invalidRoleAssignment";
    
    /// <summary>
    /// Serialization type: The authorization failed.
    /// HTTP status code: <see cref="HttpStatusCode.Forbidden" />.
    /// </summary>
    public const string AuthorizationError = _base + "/authorizationError";
    
    /// <summary>
    /// Serialization type: The provided asset ID is not supported by the endpoint (supported asset types could not be resolved from the endpoint).
    /// HTTP status code: <see cref="HttpStatusCode.BadRequest" />.
    /// </summary>
    public const string UnsupportedAssetId = _base + "/unsupportedAssetId";
}
