/*
 * Immutable view of one configured instance and its accounts, with lookup of an account by subject
 * id.
 */
using Evvano.IotPlatform.Cli.App.Accounts.Models;

namespace Evvano.IotPlatform.Cli.App.Instances.Models;

public record Instance(
    string InstanceLabel,
    bool IsDefault,
    InstanceMetadata Metadata,
    Account? DefaultAccount,
    string? CurrentWorkspace,
    IReadOnlyCollection<Account> Accounts
)
{
    /// <summary>
    /// Returns null when no account matches. SingleOrDefault throws InvalidOperationException if
    /// two accounts share the subject id.
    /// </summary>
    public Account? FindAccount(Guid subjectId)
        => Accounts.SingleOrDefault(a => a.SubjectId == subjectId);

    public Account GetAccount(Guid subjectId)
        => FindAccount(subjectId) ?? throw new InvalidOperationException($"Account '{subjectId}' not found.");
}
