// Stands in for the public certificates of login.microsoftonline.com and graph.microsoft.com: a test CA made
// fresh at each start and a server certificate it issues for both names. The program trusts them only
// through the CA bundle that SSL_CERT_FILE names.
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;

namespace Belbezo.Stubs.SignIn;

internal static class TestCertificates
{
    public static (X509Certificate2 Ca, X509Certificate2 Server) Create(string[] hosts)
    {
        var now = DateTimeOffset.UtcNow;
        var caRequest = new CertificateRequest("CN=Sign-in stand-in test CA", ECDsa.Create(ECCurve.NamedCurves.nistP256), HashAlgorithmName.SHA256);
        caRequest.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        caRequest.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.KeyCertSign | X509KeyUsageFlags.CrlSign, true));
        caRequest.CertificateExtensions.Add(new X509SubjectKeyIdentifierExtension(caRequest.PublicKey, false));
        var ca = caRequest.CreateSelfSigned(now.AddDays(-1), now.AddDays(30));

        var key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
        var request = new CertificateRequest("CN=" + hosts[0], key, HashAlgorithmName.SHA256);
        var names = new SubjectAlternativeNameBuilder();
        foreach (var host in hosts)
        {
            names.AddDnsName(host);
        }

        request.CertificateExtensions.Add(names.Build());
        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(false, false, 0, false));
        request.CertificateExtensions.Add(new X509KeyUsageExtension(X509KeyUsageFlags.DigitalSignature, true));
        request.CertificateExtensions.Add(new X509EnhancedKeyUsageExtension([new Oid("1.3.6.1.5.5.7.3.1")], false));
        request.CertificateExtensions.Add(X509AuthorityKeyIdentifierExtension.CreateFromCertificate(ca, true, false));
        using var server = request.Create(ca, now.AddHours(-1), now.AddDays(29), RandomNumberGenerator.GetBytes(16));
        return (ca, server.CopyWithPrivateKey(key));
    }
}
