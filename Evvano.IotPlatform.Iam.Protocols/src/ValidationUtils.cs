/*
 * Shared display-name rule and error message for the command validators.
 */
using System.Text.RegularExpressions;

namespace Evvano.IotPlatform.Iam.Protocols;

internal static class ValidationUtils
{
    private const string _displayNameCharset = "a-zA-Z0-9-_:.@#()|";

    internal const string DisplayNameError = "Display Name must be between 2 and 128 characters long and may only contain letters, numbers, spaces, or the following symbols: '-_:.@#()|'. It cannot start or end with a space.";

    /// <summary>
    /// The first and last characters come from the charset, and up to 126 between them may also be
    /// spaces, giving 2 to 128 characters; "a b" passes, while "a" and " ab" fail.
    /// </summary>
    internal static readonly Regex DisplayNameRegex = new Regex($"^[{_displayNameCharset}]{{1}}[ {_displayNameCharset}]{{0,126}}[{_displayNameCharset}]{{1}}$");
}
