using Evvano.IotPlatform.Cli.App.Accounts.Models;

namespace Evvano.IotPlatform.Cli.App.Commands.Instances.Views
{
    /// <summary>
    /// SubjectId carries the subject's ObjectId, so both view kinds share one identifier field next
    /// to their Kind tag. The derived views are named so that output writes each view's own fields.
    /// </summary>
    [System.Text.Json.Serialization.JsonDerivedType(typeof(AzureUserView))]
    [System.Text.Json.Serialization.JsonDerivedType(typeof(AzureServicePrincipalView))]
    internal abstract record AccountView(string Kind, Guid SubjectId)
    {
        public static AccountView FromDomainModel(Evvano.IotPlatform.Cli.App.Accounts.Models.Account account)
        {
            // Only user and service-principal subjects map; any other subject type throws, and the
            // message names the account's type, not the subject's.
            return account.Subject switch
            {
                AzureUserInfo azureUser => new AzureUserView(azureUser.Email, azureUser.Name, azureUser.ObjectId, account.IsDefault),
                AzureServicePrincipalnfo azureServicePrincipal => new AzureServicePrincipalView(azureServicePrincipal.ClientId, azureServicePrincipal.ObjectId, account.IsDefault),
                _ => throw new InvalidOperationException($"Unexpected account type: {account.GetType()}")
            };
        }

        public record AzureUserView(
            string Email, 
            string Name, 
            Guid ObjectId,
            bool IsDefault
        ) : AccountView("AzureUser", ObjectId);

        public record AzureServicePrincipalView(
            string ClientId, 
            Guid ObjectId,
            bool IsDefault
        ) : AccountView("AzureServicePrincipal", ObjectId);
    }
}
