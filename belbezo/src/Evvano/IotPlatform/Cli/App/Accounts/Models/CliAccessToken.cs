namespace Evvano.IotPlatform.Cli.App.Accounts.Models;

/// <summary>
/// Wraps the raw token string. As a readonly record struct, two tokens compare equal when their
/// strings are equal.
/// </summary>
public readonly record struct CliAccessToken(string Token);
