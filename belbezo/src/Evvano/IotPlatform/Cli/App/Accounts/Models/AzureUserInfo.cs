namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

public record AzureUserInfo(string Email, string Name, Guid ObjectId) : SubjectInfo(ObjectId)
{
    /// <summary>
    /// SubjectId is the ObjectId passed to the base record, so the GUID shown matches ObjectId.
    /// </summary>
    public override string GetDisplayId() => $"{Email} ({SubjectId})";
}
