using System.Text.Json;
using Evvano.Platform.Stub;
using Microsoft.AspNetCore.Builder;

namespace Belbezo.Tests.Stubs;

/// <summary>
/// Starts the platform stand-in in the test process on a free loopback port, for tests that
/// reach the platform through the SDK clients or the program.
/// </summary>
public sealed class PlatformFixture : IAsyncLifetime
{
    private WebApplication? _app;

    /// <summary>
    /// The instance URI (what `belbezo login -u` takes).
    /// </summary>
    public Uri BaseUri { get; private set; } = null!;

    public async Task InitializeAsync()
    {
        _app = PlatformStub.Build(["--urls", "http://127.0.0.1:0"]);
        await _app.StartAsync();
        BaseUri = new Uri(_app.Urls.Single());
    }

    public async Task DisposeAsync()
    {
        if (_app is not null)
        {
            await _app.DisposeAsync();
        }
    }

    /// <summary>
    /// A bearer token naming the subject in its "oid" claim, as the stand-in reads it.
    /// </summary>
    public static string Token(Guid subjectId, string name = "Test User")
    {
        static string Part(object value) => Convert.ToBase64String(JsonSerializer.SerializeToUtf8Bytes(value)).TrimEnd('=').Replace('+', '-').Replace('/', '_');
        return $"{Part(new { alg = "none", typ = "JWT" })}.{Part(new { oid = subjectId, name, preferred_username = $"{subjectId:N}@example.com" })}.";
    }
}
