// Settings of the stand-in for Microsoft Entra ID and Microsoft Graph (section "SignIn"): the directory's
// users and service principals, the key that signs the tokens it issues, and the proxy port.
namespace Belbezo.Stubs.SignIn;

public sealed class SignInSettings
{
    /// <summary>HMAC-SHA256 key of every token issued; the platform stand-in checks access tokens with it.</summary>
    public string SigningKey { get; set; } = "";

    /// <summary>Port of the CONNECT proxy on 127.0.0.1; 0 takes a free one.</summary>
    public int ProxyPort { get; set; }

    public List<DirectoryUser> Users { get; set; } = [];

    public List<DirectoryServicePrincipal> ServicePrincipals { get; set; } = [];
}

public sealed class DirectoryUser
{
    public string Email { get; set; } = "";
    public string Name { get; set; } = "";
    public Guid ObjectId { get; set; }
}

public sealed class DirectoryServicePrincipal
{
    public string ClientId { get; set; } = "";
    public string ClientSecret { get; set; } = "";
    public Guid ObjectId { get; set; }
    public string? Name { get; set; }
}
