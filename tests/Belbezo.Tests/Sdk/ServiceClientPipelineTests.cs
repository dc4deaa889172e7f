using System.Net;
using System.Text;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;

namespace Belbezo.Tests.Sdk;

// Not run in parallel with other tests: one test sets EVVANO_SDK_ALLOW_NO_TLS.
[CollectionDefinition(nameof(ServiceClientPipelineTests), DisableParallelization = true)]
[Collection(nameof(ServiceClientPipelineTests))]
public class ServiceClientPipelineTests
{
    private static readonly Uri BaseUri = new("https://iot.example.test/");
    private static readonly WorkspaceStorageSecureUriOptions UriOptions = new(WorkspaceStorageContainer.Messages, TimeSpan.FromHours(1));

    /// <summary>
    /// Replies are used in order and the last one is repeated once they run out: with two replies,
    /// the third call gets the second.
    /// </summary>
    private sealed class StubHandler(params Func<HttpResponseMessage>[] replies) : HttpMessageHandler
    {
        public int Calls { get; private set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            var response = replies[Math.Min(Calls++, replies.Length - 1)]();
            // Links the response to its request as a real transport does.
            response.RequestMessage = request;
            return Task.FromResult(response);
        }
    }

    /// <summary>
    /// A 1 ms first retry delay keeps the retry test from waiting on real backoff.
    /// </summary>
    private static PlatformClientOptions Options(HttpMessageHandler handler) => new()
    {
        HttpMessageHandler = handler,
        RetryPolicyOptions = RetryPolicyOptions.Default with { MedianFirstRetryDelay = TimeSpan.FromMilliseconds(1) },
    };

    private static WorkspaceManagementClient Client(HttpMessageHandler handler, Uri? baseUri = null, PlatformClientOptions? options = null)
        => new(baseUri ?? BaseUri, new ConstantTokenProvider("token"), options ?? Options(handler));

    private static HttpResponseMessage Reply(HttpStatusCode status, string body = "", string mediaType = "application/json")
        => new(status) { Content = new StringContent(body, Encoding.UTF8, mediaType) };

    private static HttpResponseMessage SecureUriReply()
    {
        var response = Reply(HttpStatusCode.OK, """{"secureUri":"https://store.example.test/c?sig=s"}""");
        // An entity tag must be quoted; the test expects the quotes kept in ETag.Tag.
        response.Headers.ETag = new("\"v1\"");
        return response;
    }

    [Fact]
    public async Task ProblemJsonErrorBecomesPlatformProblemDetailsException()
    {
        var handler = new StubHandler(() => Reply(HttpStatusCode.NotFound,
            """{"type":"/problems/workspaceManagement/workspaceNotFound","title":"Workspace not found","status":404}""", "application/problem+json"));

        var e = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => Client(handler).GetWorkspaceAsync(Guid.NewGuid()));

        Assert.Equal(("/problems/workspaceManagement/workspaceNotFound", "Workspace not found", 404), (e.ProblemType, e.Title, e.Status));

        // A report may leave out type and title; the service's status and detail still come through.
        var bare = new StubHandler(() => Reply(HttpStatusCode.Conflict, """{"status":409,"detail":"Name taken"}""", "application/problem+json"));
        e = await Assert.ThrowsAsync<PlatformProblemDetailsException>(() => Client(bare).GetWorkspaceAsync(Guid.NewGuid()));
        // When type and title are missing, the type falls back to "about:blank" and the title to
        // the status's reason phrase.
        Assert.Equal(("about:blank", "Conflict", 409, "Name taken"), (e.ProblemType, e.Title, e.Status, e.Detail));
    }

    [Fact]
    public async Task OtherErrorBecomesPlatformRequestFailedExceptionWithBody()
    {
        var handler = new StubHandler(() => Reply(HttpStatusCode.Forbidden, "no access", "text/plain"));

        var e = await Assert.ThrowsAsync<PlatformRequestFailedException>(() => Client(handler).GetWorkspaceAsync(Guid.NewGuid()));

        Assert.Equal((HttpStatusCode.Forbidden, "no access"), (e.StatusCode, e.Content));
    }

    [Fact]
    public async Task JsonSuccessBecomesResponseWithValueAndETag()
    {
        var response = await Client(new StubHandler(SecureUriReply)).GetWorkspaceStorageSecureUriAsync(Guid.NewGuid(), UriOptions);

        Assert.Equal(new Uri("https://store.example.test/c?sig=s"), response.Value.SecureUri);
        Assert.Equal("\"v1\"", response.ETag?.Tag);
    }

    [Fact]
    public async Task ServerErrorIsRetriedAndLaterSuccessReturned()
    {
        var handler = new StubHandler(() => Reply(HttpStatusCode.ServiceUnavailable), SecureUriReply);

        var response = await Client(handler).GetWorkspaceStorageSecureUriAsync(Guid.NewGuid(), UriOptions);

        // Two calls: the 503 is retried once and the second reply succeeds.
        Assert.Equal((HttpStatusCode.OK, 2), (response.StatusCode, handler.Calls));
    }

    [Fact]
    public void PlainHttpIsRefusedUnlessAllowed()
    {
        var http = new Uri("http://127.0.0.1:8080/");
        var handler = new StubHandler(SecureUriReply);
        // Clears any leftover value first, or the refusal below would not happen; the variable is
        // process-wide, hence this serial collection.
        Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", null);

        Assert.Throws<InvalidOperationException>(() => Client(handler, http));
        // The option alone is enough to allow plain HTTP.
        Client(handler, http, Options(handler) with { AllowNoTls = true });
        Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", "1");
        try
        {
            Client(handler, http);
        }
        finally
        {
            // Cleared in finally so a failed construction doesn't leave plain HTTP allowed for
            // later tests.
            Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", null);
        }
    }

    [Fact]
    public async Task TransportFailureSurfacesAsHttpRequestException()
    {
        // As the program builds it (no token provider), with the failing transport as handler.
        var handler = new StubHandler(() => throw new HttpRequestException("connection refused"));
        var client = new InstanceMetadataClient(BaseUri, tokenProvider: null, Options(handler));

        await Assert.ThrowsAsync<HttpRequestException>(() => client.GetInstanceMetadataPublicAsync());
    }
}
