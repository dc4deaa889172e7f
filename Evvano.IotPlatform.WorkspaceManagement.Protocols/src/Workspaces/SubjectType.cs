/*
 * Kinds of subject a workspace member can be.
 */
namespace Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;

public enum SubjectType
{
    User,

    Service,

    Group
}
