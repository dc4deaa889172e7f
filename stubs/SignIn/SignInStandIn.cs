// Starts the stand-ins for Microsoft Entra ID sign-in (login.microsoftonline.com) and Microsoft Graph
// (graph.microsoft.com) beside the platform stand-in: a test CA and a server certificate for both hosts, an
// HTTPS endpoint on 127.0.0.1 serving both, the CONNECT proxy in front of it and the CA bundle (system CAs +
// test CA) for SSL_CERT_FILE. The program reaches them unchanged through HTTPS_PROXY and SSL_CERT_FILE.
using System.Collections.Concurrent;
using System.Net;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Logging;

namespace Belbezo.Stubs.SignIn;

public sealed class SignInStandIn(IConfiguration configuration, ILogger<SignInStandIn> logger) : IHostedService, IAsyncDisposable
{
    private static readonly string[] _hosts = ["login.microsoftonline.com", "graph.microsoft.com"];
    private WebApplication? _app;
    private ConnectProxy? _proxy;
    private DirectoryInfo? _folder;

    public SignInSettings Settings { get; } = configuration.GetSection("SignIn").Get<SignInSettings>() ?? new();

    /// <summary>The app role assignments Graph holds.</summary>
    public ConcurrentDictionary<AppRoleAssignment, bool> AppRoleAssignments { get; } = new();

    /// <summary>The value for HTTPS_PROXY.</summary>
    public string ProxyUri => $"http://127.0.0.1:{_proxy!.Port}";

    /// <summary>The value for SSL_CERT_FILE.</summary>
    public string CaBundlePath => Path.Combine(_folder!.FullName, "ca-bundle.pem");

    /// <summary>The folder of the fake browser (xdg-open), to put first on PATH.</summary>
    public static string BrowserDirectory => Path.Combine(AppContext.BaseDirectory, "browser");

    public static void AddTo(IServiceCollection services)
    {
        services.AddSingleton<SignInStandIn>();
        services.AddHostedService(sp => sp.GetRequiredService<SignInStandIn>());
    }

    public async Task StartAsync(CancellationToken cancellationToken)
    {
        var (ca, server) = TestCertificates.Create(_hosts);
        _folder = Directory.CreateTempSubdirectory("signin-stand-in-");
        const string systemCas = "/etc/ssl/certs/ca-certificates.crt";
        await File.WriteAllTextAsync(CaBundlePath, (File.Exists(systemCas) ? File.ReadAllText(systemCas) : "") + ca.ExportCertificatePem() + "\n", cancellationToken);

        var builder = WebApplication.CreateEmptyBuilder(new());
        builder.WebHost.UseKestrelCore().ConfigureKestrel(k => k.Listen(IPAddress.Loopback, 0, l => l.UseHttps(server)));
        builder.Services.AddRoutingCore();
        _app = builder.Build();
        _app.MapLogin(Settings);
        _app.MapGraph(Settings, AppRoleAssignments);
        await _app.StartAsync(cancellationToken);

        _proxy = new ConnectProxy(Settings.ProxyPort, new Uri(_app.Urls.First()).Port, _hosts);
        logger.LogInformation(
            "Sign-in and Graph stand-ins ready. For the program: export HTTPS_PROXY={Proxy} SSL_CERT_FILE={Bundle} NO_PROXY=127.0.0.1,localhost PATH={Browser}:$PATH",
            ProxyUri, CaBundlePath, BrowserDirectory);
    }

    public Task StopAsync(CancellationToken cancellationToken) => DisposeAsync().AsTask();

    // Also run when the host is disposed without being stopped, as the test fixture does.
    public async ValueTask DisposeAsync()
    {
        _proxy?.Dispose();
        if (_app is not null)
        {
            await _app.DisposeAsync();
        }

        _folder?.Delete(true);
        (_proxy, _app, _folder) = (null, null, null);
    }
}
