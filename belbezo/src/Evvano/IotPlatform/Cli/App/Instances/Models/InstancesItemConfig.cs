using Evvano.IotPlatform.Cli.App.Accounts.Models;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Evvano.IotPlatform.Cli.App.Instances.Models;

internal class InstancesItemConfig
{
    public required string InstanceLabel { get; init; }
    public required InstancesItemMetadataConfig Metadata { get; set; }
    public List<JsonElement>? Accounts { get; set; }
    public Guid? DefaultAccountId { get; set; }
    public string? CurrentWorkspaceId { get; set; }

    /// <summary>
    /// Each stored element becomes an Account whose IsDefault compares its subject id with
    /// DefaultAccountId; SingleOrDefault then gives null when nothing matches and throws if two
    /// entries share the default id.
    /// </summary>
    public Instance ToDomainModel(bool isDefault)
    {
        var metadata = Metadata.ToDomainModel();

        var accounts = Accounts != null
            ? Accounts.Select(AccountToDomainModel).ToList()
            : [];

        var defaultAccount = accounts.SingleOrDefault(a => a.IsDefault);

        return new(InstanceLabel, isDefault, metadata, defaultAccount, CurrentWorkspaceId, accounts);
    }

    /// <summary>
    /// Adds or replaces by subject id: an existing entry with the same id is overwritten at its
    /// index, so adding one subject twice leaves a single entry.
    /// </summary>
    public void AddAccount(SubjectInfo subject)
    {
        Accounts ??= [];

        var accountElement = AccountConfig.FromSubject(subject);
        var existingAccount = FindAccount(subject.SubjectId);

        if (existingAccount is null)
        {
            Accounts.Add(accountElement);
        }
        else
        {
            Accounts[existingAccount.Value.Index] = accountElement;
        }
    }

    private Account AccountToDomainModel(JsonElement accountJson)
    {
        var subject = AccountConfig.ToSubject(accountJson);
        return new(subject, IsDefault: subject.SubjectId == DefaultAccountId);
    }

    /// <summary>
    /// A fresh instance starts with no accounts, no default account and no current workspace; the
    /// metadata conversion throws if there is no Entra ID data.
    /// </summary>
    public static InstancesItemConfig FromDomainModel(string instanceLabel, InstanceMetadata metadata)
    {
        return new InstancesItemConfig
        {
            InstanceLabel = instanceLabel,
            Metadata = InstancesItemMetadataConfig.FromDomainModel(metadata),
            Accounts = null,
        };
    }

    /// <summary>
    /// Linear scan that deserializes each element and returns the first whose subject id matches,
    /// with its list index; null when Accounts is null or nothing matches.
    /// </summary>
    private (SubjectInfo Account, int Index)? FindAccount(Guid accountId)
    {
        if (Accounts is null)
        {
            return null;
        }

        for (int i = 0; i < Accounts.Count; i++)
        {
            var account = Accounts[i];
            var accountSubject = AccountConfig.ToSubject(account);

            if (accountSubject.SubjectId == accountId)
            {
                return (accountSubject, i);
            };
        }

        return null;
    }

    /// <summary>
    /// Throws InvalidOperationException for an unknown id, so the default can only be set to a
    /// stored account.
    /// </summary>
    public void SetDefaultAccount(Guid subjectId)
    {
        var account = FindAccount(subjectId) ?? throw new InvalidOperationException($"Account '{subjectId}' not found.");

        DefaultAccountId = account.Account.SubjectId;
    }

    public void SetCurrentWorkspace(string? workspaceId)
    {
        CurrentWorkspaceId = workspaceId;
    }

    public void ForgetCurrentWorkspace()
    {
        SetCurrentWorkspace(null);
    }

    public void DeleteAccount(Guid subjectId)
    {
        var account = FindAccount(subjectId) ?? throw new InvalidOperationException($"Account '{subjectId}' not found.");

        Accounts?.RemoveAt(account.Index);

        if (DefaultAccountId == subjectId)
        {
            DefaultAccountId = null;
        }
    }

    /// <summary>
    /// The workspace id is kept as a string; Guid.Parse throws FormatException if it is not a GUID,
    /// and null gives null.
    /// </summary>
    public Guid? FindCurrentWorkspaceId()
    {
        return this.CurrentWorkspaceId is { } cid
            ? Guid.Parse(cid)
            : null;
    }

    /// <summary>
    /// Configuration record for account persistence.
    /// </summary>
    private record AccountConfig(AccountKind Kind)
    {
        /// <summary>
        /// Shared JSON serialization options for account configurations.
        /// Uses camelCase naming and string enum converter.
        /// </summary>
        public static readonly JsonSerializerOptions JsonOptions = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            Converters = { new JsonStringEnumConverter() }
        };

        /// <summary>
        /// Converts subject to its JSON account configuration.
        /// </summary>
        internal static JsonElement FromSubject(SubjectInfo subject)
        {
            // The runtime subject type picks the config record; any other SubjectInfo type throws.
            return subject switch
            {
                AzureUserInfo user => AzureUserConfig.FromSubject(user),
                AzureServicePrincipalnfo servicePrincipal => AzureServicePrincipalConfig.FromSubject(servicePrincipal),
                _ => throw new InvalidOperationException($"Unrecognized account type: {subject.GetType()}.")
            };
        }

        /// <summary>
        /// Converts AccountConfig back to domain model.
        /// </summary>
        public static SubjectInfo ToSubject(JsonElement json)
        {
            // Deserializing into AccountConfig reads only the kind property written by the Kind
            // getters below; the matching record then reads the full element again.
            var config = JsonSerializer.Deserialize<AccountConfig>(json, JsonOptions) ?? throw new InvalidOperationException("Invalid account config.");
            return config.Kind switch
            {
                AccountKind.AzureUser => AzureUserConfig.ToDomainModel(json),
                AccountKind.AzureServicePrincipal => AzureServicePrincipalConfig.ToSubject(json),
            };
        }
    }

    /// <summary>
    /// Configuration record for Azure user account persistence.
    /// </summary>
    private record AzureUserConfig(string Email, string Name, Guid ObjectId)
    {
        /// <summary>
        /// Serialized alongside the record's fields as the string AzureUser, which ToSubject uses
        /// to choose this record on reading.
        /// </summary>
        public AccountKind Kind => AccountKind.AzureUser;

        public static AzureUserInfo ToDomainModel(JsonElement json)
        {
            var config = JsonSerializer.Deserialize<AzureUserConfig>(json, AccountConfig.JsonOptions) ?? throw new InvalidOperationException("Invalid account config.");
            return new AzureUserInfo(config.Email, config.Name, config.ObjectId);
        }

        public static JsonElement FromSubject(AzureUserInfo user)
        {
            var config = new AzureUserConfig(user.Email, user.Name, user.ObjectId);
            return JsonSerializer.SerializeToElement(config, AccountConfig.JsonOptions);
        }
    }

    /// <summary>
    /// Configuration record for Azure service principal persistence.
    /// </summary>
    private record AzureServicePrincipalConfig(string ClientId, Guid ObjectId, string EncryptedClientSecret)
    {
        public AccountKind Kind => AccountKind.AzureServicePrincipal;

        public static AzureServicePrincipalnfo ToSubject(JsonElement json)
        {
            var config = JsonSerializer.Deserialize<AzureServicePrincipalConfig>(json, AccountConfig.JsonOptions) ?? throw new InvalidOperationException("Invalid account config.");
            // The stored string is base64 of the secret's protected bytes, as written by
            // FromSubject below; invalid base64 throws FormatException.
            var clientSecret = new ClientSecret(Convert.FromBase64String(config.EncryptedClientSecret));
            return new AzureServicePrincipalnfo(config.ClientId, config.ObjectId, clientSecret);
        }

        public static JsonElement FromSubject(AzureServicePrincipalnfo servicePrincipal)
        {
            var encryptedClientSecret = Convert.ToBase64String(servicePrincipal.ClientSecret.ProtectedValueBytes);
            var config = new AzureServicePrincipalConfig(servicePrincipal.ClientId, servicePrincipal.ObjectId, encryptedClientSecret);
            return JsonSerializer.SerializeToElement(config, AccountConfig.JsonOptions);
        }
    }

    /// <summary>
    /// Written by name through the string enum converter, so renaming a member stops stored
    /// accounts of that kind from reading back.
    /// </summary>
    private enum AccountKind
    {
        AzureUser,
        AzureServicePrincipal,
    }
}
