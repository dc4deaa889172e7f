/*
 * Binds a role name to one asset; Role drops the id, and ForSubject assigns it to a subject.
 */
namespace Evvano.Authorization.Protocols.Models;

public readonly record struct AssetRole(
    Asset Asset,
    RoleName Name)
{
    public Role Role => new(Asset.Type, Name);

    public RoleAssignment ForSubject(SubjectId subjectId, bool isHidden = false, bool inheritable = false)
        => new(this, subjectId, isHidden, inheritable);
}
