namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

public record AzureServicePrincipalnfo(string ClientId, Guid ObjectId, ClientSecret ClientSecret)
    : SubjectInfo(ObjectId)
{
    /// <summary>
    /// The display id is only the object id, so neither the client id nor the secret appears in it.
    /// </summary>
    public override string GetDisplayId() => ObjectId.ToString();
}
