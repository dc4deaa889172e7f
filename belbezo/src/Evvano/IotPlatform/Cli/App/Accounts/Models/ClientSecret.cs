/*
 * Keeps a client secret only as protected bytes and converts plain text in and out through the
 * protector from SecretsProtector.
 */
using System.Text;

namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

public record ClientSecret(
    byte[] ProtectedValueBytes)
{
    /// <summary>
    /// Undoes FromDecryptedValue: unprotects the stored bytes, then decodes them as UTF-8.
    /// </summary>
    public string GetDecryptedValue()
    {
        var protector = SecretsProtector.GetProtector();
        var decryptedValueBytes = protector.Unprotect(ProtectedValueBytes);
        var decryptedValue = Encoding.UTF8.GetString(decryptedValueBytes);
        return decryptedValue;
    }

    /// <summary>
    /// Encodes the text as UTF-8 before protecting it, which is the encoding GetDecryptedValue
    /// assumes when it decodes.
    /// </summary>
    public static ClientSecret FromDecryptedValue(string value)
    {
        var decryptedValueBytes = Encoding.UTF8.GetBytes(value);

        var protector = SecretsProtector.GetProtector();
        
        var protectedValueBytes = protector.Protect(decryptedValueBytes);
        
        return new ClientSecret(protectedValueBytes);
    }
}
