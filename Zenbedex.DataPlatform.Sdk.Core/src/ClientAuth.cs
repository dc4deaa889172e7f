namespace Zenbedex.DataPlatform.Sdk.Core;

/// <summary>
/// How a service client authenticates; selects the authorization handler of the HTTP pipeline.
/// </summary>
internal abstract record ClientAuth
{
    /// <summary>Bearer token from the provider on every request.</summary>
    internal sealed record ServiceToken(ITokenProvider TokenProvider) : ClientAuth;

    /// <summary>A fixed device token on every request.</summary>
    internal sealed record DeviceToken(string? Token) : ClientAuth;

    /// <summary>No authorization header.</summary>
    internal sealed record Anonymous : ClientAuth;
}
