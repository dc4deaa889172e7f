/*
 * Problem type identifiers for workspace management errors, each built as a path under one shared
 * prefix.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols;

public static class WorkspaceManagementProblems
{
    /// <summary>
    /// The values are joined at compile time, so each stays a true constant, for example
    /// "/problems/workspaceManagement/workspaceNotFound".
    /// </summary>
    const string _base = "/problems/workspaceManagement";
    
    public const string WorkspaceNotFound = _base + "/workspaceNotFound";
    
    public const string WorkspaceDisabled = _base + "/workspaceDisabled";

    public const string UserDefaultWorkspaceNotFound = _base + "/userDefaultWorkspaceNotFound";

    public const string ValidationError = _base + "/validationError";

    public const string InternalError = _base + "/internalError";

    public const string AuthorizationError = _base + "/authorizationError";

    public const string ConcurrencyConflict = _base + "/concurrencyConflict";
}
