namespace Evvano.ServiceSdk.Auth;

/// <summary>
/// How a service client authenticates; selects the authorization handler of the HTTP pipeline.
/// </summary>
public abstract record ClientAuth
{
    /// <summary>Bearer token from the provider on every request.</summary>
    public sealed record ServiceToken(ITokenProvider TokenProvider) : ClientAuth;

    /// <summary>No authorization header.</summary>
    public sealed record Anonymous : ClientAuth
    {
        public static Anonymous Instance { get; } = new();
    }

    /// <summary>A fixed device token; a case of the shared pipeline (Zenbedex.DataPlatform.Sdk.Core), not used by this library's clients.</summary>
    internal sealed record DeviceToken(string? Token) : ClientAuth;
}
