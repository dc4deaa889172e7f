namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

/// <summary>
/// SubjectId and the display id are forwarded from Subject, so they always match it.
/// </summary>
public record Account(SubjectInfo Subject, bool IsDefault)
{
    public Guid SubjectId => Subject.SubjectId;

    public string GetDisplayId() => Subject.GetDisplayId();
}
