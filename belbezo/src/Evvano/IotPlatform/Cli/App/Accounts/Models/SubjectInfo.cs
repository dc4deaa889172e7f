/*
 * Base record for a logged-in subject, identified by a Guid, with subclass-defined display ID.
 */
namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

public abstract record SubjectInfo(
    Guid SubjectId)
{
    public abstract string GetDisplayId();
}
