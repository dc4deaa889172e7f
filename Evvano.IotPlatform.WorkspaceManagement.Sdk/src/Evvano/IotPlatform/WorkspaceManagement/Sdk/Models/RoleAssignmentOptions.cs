namespace Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;

/// <summary>
/// Holder of options, used when listing user's role assignments.
/// </summary>
/// <param name="Scope">
/// Defines the scope by which the role assignmments are filtered (see remarks for details and format).
/// </param>
/// <param name="Role">
/// ID of the role that is used to filter the role assignments.
/// </param>
/// <remarks>
/// A valid <paramref name="Scope"/> can take following forms:
///   <list type="bullet">
///     <item>
///       <description><c>/</c> - assignments without any restriction on resource;</description>
///     </item>
///     <item>
///       <description><c>/</c>[ResourceType] - assignments targeted to a resource kind - e.g. <c>/Workspace</c>;</description>
///     </item>
///     <item>
///       <description><c>/</c>[ResourceType]<c>/</c>[ResourceId] - assignments targeted to a certain resource item - e.g. <c>/Workspace/DEFAULT</c>.</description>
///     </item>
///   </list>
/// </remarks>
public record RoleAssignmentOptions(string Scope, string Role);
