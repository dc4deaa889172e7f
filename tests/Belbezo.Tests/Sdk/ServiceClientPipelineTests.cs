/*
 * Puts SDK clients over a scripted in-memory HttpMessageHandler and checks their request pipeline.
 * The tests cover how responses become values or typed exceptions, how server errors are retried,
 * where the bearer token is added, how plain HTTP is refused and how transport faults pass
 * through. Clients are built through Options and Client, so the stub is always the bottom handler
 * and retries wait only a millisecond. Two SDK families are covered: the Evvano.ServiceSdk
 * clients, and the device provisioning client with its own options, token provider and exception
 * types aliased above.
 */
using System.Net;
using System.Text;
using Evvano.IotPlatform.IngressManagement.Protocols.Streams;
using Evvano.IotPlatform.IngressManagement.Sdk;
using Evvano.IotPlatform.InstanceMetadata.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces;
using Evvano.IotPlatform.WorkspaceManagement.Sdk;
using Evvano.IotPlatform.WorkspaceManagement.Sdk.Models;
using Evvano.ServiceSdk;
using Evvano.ServiceSdk.Auth;
using Zenbedex.DataPlatform.Sdk.DeviceProvisioning;
using CoreOptions = Zenbedex.DataPlatform.Sdk.Core.PlatformClientOptions;
using CoreTokenProvider = Zenbedex.DataPlatform.Sdk.Core.TokenProviders.ConstantTokenProvider;

namespace Belbezo.Tests.Sdk;

// Not run in parallel with other tests: one test sets EVVANO_SDK_ALLOW_NO_TLS.
[CollectionDefinition(nameof(ServiceClientPipelineTests), DisableParallelization = true)]
[Collection(nameof(ServiceClientPipelineTests))]
public class ServiceClientPipelineTests
{
    private static readonly Uri BaseUri = new("https://iot.example.test/");
    private static readonly WorkspaceStorageSecureUriOptions UriOptions = new(WorkspaceStorageContainer.Messages, TimeSpan.FromHours(1));

    /// <summary>
    /// Call n is answered by replies[n], and once the list is used up the last reply repeats, so a
    /// single reply serves every retry. Calls counts requests, and Authorization keeps the header
    /// of the most recent one.
    /// </summary>
    private sealed class StubHandler(params Func<HttpResponseMessage>[] replies) : HttpMessageHandler
    {
        public int Calls { get; private set; }

        public string? Authorization { get; private set; }

        protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancellationToken)
        {
            Authorization = request.Headers.Authorization?.ToString();
            var response = replies[Math.Min(Calls++, replies.Length - 1)]();
            // Links the response to the request just sent, as a real transport does, so pipeline
            // code that reads response.RequestMessage finds it.
            response.RequestMessage = request;
            return Task.FromResult(response);
        }
    }

    /// <summary>
    /// The with-expression keeps the default retry policy and only shortens the median first delay
    /// to 1 ms, so the retry tests do not wait.
    /// </summary>
    private static PlatformClientOptions Options(HttpMessageHandler handler) => new()
    {
        HttpMessageHandler = handler,
        RetryPolicyOptions = RetryPolicyOptions.Default with { MedianFirstRetryDelay = TimeSpan.FromMilliseconds(1) },
    };

    private static WorkspaceManagementClient Client(HttpMessageHandler handler, Uri? baseUri = null, PlatformClientOptions? options = null)
        => new(baseUri ?? BaseUri, new ConstantTokenProvider("token"), options ?? Options(handler));

    /// <summary>
    /// Builds the parent provisioning client on the core SDK's options and token provider, then
    /// derives a workspace client for a random workspace id. The stub handler and the short retry
    /// delay are the same as for the other clients.
    /// </summary>
    private static DeviceProvisioningClientForWorkspace Provisioning(HttpMessageHandler handler)
        => new DeviceProvisioningClient(BaseUri, new CoreTokenProvider("token"), new CoreOptions
        {
            HttpMessageHandler = handler,
            RetryPolicyOptions = Zenbedex.DataPlatform.Sdk.Core.RetryPolicyOptions.Default with { MedianFirstRetryDelay = TimeSpan.FromMilliseconds(1) },
        }).GetWorkspaceClient(Guid.NewGuid());

    private static HttpResponseMessage Reply(HttpStatusCode status, string body = "", string mediaType = "application/json")
        => new(status) { Content = new StringContent(body, Encoding.UTF8, mediaType) };

    /// <summary>
    /// The ETag header is set so that the success test can check it is carried onto the typed
    /// response.
    /// </summary>
    private static HttpResponseMessage SecureUriReply()
    {
        var response = Reply(HttpStatusCode.OK, """{"secureUri":"https://store.example.test/c?sig=s"}""");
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
        // When type and title are absent, ProblemType falls back to "about:blank" and Title to the
        // status reason phrase "Conflict". Status and detail are taken from the body.
        Assert.Equal(("about:blank", "Conflict", 409, "Name taken"), (e.ProblemType, e.Title, e.Status, e.Detail));
    }

    [Fact]
    public async Task OtherErrorBecomesPlatformRequestFailedExceptionWithBody()
    {
        // A text/plain body is not a problem report, so the failure comes back as
        // PlatformRequestFailedException with the raw body text in Content.
        var handler = new StubHandler(() => Reply(HttpStatusCode.Forbidden, "no access", "text/plain"));

        var e = await Assert.ThrowsAsync<PlatformRequestFailedException>(() => Client(handler).GetWorkspaceAsync(Guid.NewGuid()));

        Assert.Equal((HttpStatusCode.Forbidden, "no access"), (e.StatusCode, e.Content));

        // The device provisioning client's own pipeline unwraps it too.
        var html = new StubHandler(() => Reply(HttpStatusCode.NotFound, "<html></html>", "text/html"));
        var coreError = await Assert.ThrowsAsync<Zenbedex.DataPlatform.Sdk.Core.PlatformRequestFailedException>(() => Provisioning(html).ListProvisioningTokensAsync());
        Assert.Equal(HttpStatusCode.NotFound, coreError.StatusCode);
    }

    [Fact]
    public async Task JsonSuccessBecomesResponseWithValueAndETag()
    {
        var handler = new StubHandler(SecureUriReply);
        var response = await Client(handler).GetWorkspaceStorageSecureUriAsync(Guid.NewGuid(), UriOptions);

        Assert.Equal(new Uri("https://store.example.test/c?sig=s"), response.Value.SecureUri);
        Assert.Equal("\"v1\"", response.ETag?.Tag);
        // The caller's handler sits under the bearer-token handler.
        Assert.Equal("Bearer token", handler.Authorization);
    }

    [Fact]
    public async Task ServerErrorIsRetriedAndLaterSuccessReturned()
    {
        // The first call answers 503 and every later call succeeds. Exactly two calls shows that
        // one retry happened.
        var handler = new StubHandler(() => Reply(HttpStatusCode.ServiceUnavailable), SecureUriReply);

        var response = await Client(handler).GetWorkspaceStorageSecureUriAsync(Guid.NewGuid(), UriOptions);

        Assert.Equal((HttpStatusCode.OK, 2), (response.StatusCode, handler.Calls));

        // A workspace client made by the parent keeps the parent's stream create/update retries.
        var unavailable = new StubHandler(() => Reply(HttpStatusCode.ServiceUnavailable));
        // RetryCount = 1 is passed as the client's extra constructor argument. Against a handler
        // that always answers 503, one attempt plus one retry gives two calls, and then the
        // exception is thrown.
        var retryOnce = RetryPolicyOptions.Default with { RetryCount = 1, MedianFirstRetryDelay = TimeSpan.FromMilliseconds(1) };
        var ingress = new IngressManagementClient(BaseUri, new ConstantTokenProvider("token"), Options(unavailable), retryOnce).GetWorkspaceClient(Guid.NewGuid());
        await Assert.ThrowsAsync<PlatformRequestFailedException>(() => ingress.CreateOrUpdateStreamAsync("sg", "s", new StreamCommand()));
        Assert.Equal(2, unavailable.Calls);
    }

    [Fact]
    public void PlainHttpIsRefusedUnlessAllowed()
    {
        var http = new Uri("http://127.0.0.1:8080/");
        var handler = new StubHandler(SecureUriReply);
        Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", null);

        Assert.Throws<InvalidOperationException>(() => Client(handler, http));
        Client(handler, http, Options(handler) with { AllowNoTls = true });
        Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", "1");
        try
        {
            Client(handler, http);
        }
        finally
        {
            // Clearing in finally leaves the variable unset even when construction throws, so
            // later tests see the default again.
            Environment.SetEnvironmentVariable("EVVANO_SDK_ALLOW_NO_TLS", null);
        }
    }

    [Fact]
    public async Task TransportFailureSurfacesAsHttpRequestException()
    {
        // As the program builds it (no token provider), with the failing transport as handler.
        var handler = new StubHandler(() => throw new HttpRequestException("connection refused"));
        var client = new InstanceMetadataClient(BaseUri, tokenProvider: null, Options(handler));

        // The handler's exception is not turned into a platform exception. It reaches the caller
        // as HttpRequestException in both SDK families.
        await Assert.ThrowsAsync<HttpRequestException>(() => client.GetInstanceMetadataPublicAsync());
        await Assert.ThrowsAsync<HttpRequestException>(() => Provisioning(handler).ListProvisioningTokensAsync());
    }
}
