using System.Security.Cryptography;

namespace Evvano.IotPlatform.Cli.App.Accounts;

internal class SecretsProtector
{
    /// <summary>
    /// This is read once, when the class is first used, so changing the variable later has no
    /// effect in the same process.
    /// </summary>
    public static bool DisableProtection { get; } = ReadEnvironmentFlag("BELBEZO_DISABLE_PROTECTION");

    public static IProtector GetProtector()
    {
        if (DisableProtection)
        {
            return DisabledProtector.Instance;
        }

        if (OperatingSystem.IsWindows())
        {
            return DPAPIProtector.Instance;
        }

        // On platforms other than Windows, secrets are returned unchanged even when protection is
        // not disabled.
        return DisabledProtector.Instance;
    }

    private static bool ReadEnvironmentFlag(string name)
    {
        var value = Environment.GetEnvironmentVariable(name);
        var comparer = StringComparison.OrdinalIgnoreCase;

        if (string.IsNullOrWhiteSpace(value))
        {
            return false;
        }

        // Only "true" or "1" turn the flag on, ignoring case. Any other value, such as "yes",
        // counts as false.
        return value.Equals("true", comparer) || value.Equals("1", comparer);
    }

    public interface IProtector
    {
        byte[] Protect(byte[] bytes);
        byte[] Unprotect(byte[] bytes);
    }

    // Not safe at all, but better than nothing.
    private class DPAPIProtector : IProtector
    {
        public static DPAPIProtector Instance { get; } = new();

        /// <summary>
        /// The CurrentUser scope means only the same Windows user can unprotect the data.
        /// </summary>
        private const DataProtectionScope _scope = DataProtectionScope.CurrentUser;

        public byte[] Protect(byte[] bytes)
        {
            return ProtectedData.Protect(bytes, null, _scope);
        }

        public byte[] Unprotect(byte[] bytes)
        {
            return ProtectedData.Unprotect(bytes, null, _scope);
        }
    }

    private class DisabledProtector : IProtector
    {
        public static DisabledProtector Instance { get; } = new();

        /// <summary>
        /// Data written with this protector is plain bytes, so DPAPI cannot read it back if
        /// protection is turned on again later.
        /// </summary>
        public byte[] Protect(byte[] bytes)
        {
            return bytes;
        }

        public byte[] Unprotect(byte[] bytes)
        {
            return bytes;
        }
    }
}
