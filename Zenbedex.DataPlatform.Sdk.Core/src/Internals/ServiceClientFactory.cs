/*
 * Builds Refit service clients over an HttpClient whose handler chain runs logging, then retry and
 * timeout, then authorization, then a primary handler that is either the caller's or one
 * process-wide SocketsHttpHandler. Options are resolved to defaults first, and a non-https base
 * address is rejected unless the AllowNoTls option or an environment variable allows it. The
 * payload serializer is System.Text.Json or Newtonsoft.Json, both using camelCase names and string
 * enums. A Refit exception factory turns unsuccessful or unexpected responses into a
 * PlatformApiException that carries the platform exception, and the client is returned together
 * with the logger factory it used.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Net.Http.Json;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Threading.Tasks;
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;
using Refit;

namespace Zenbedex.DataPlatform.Sdk.Core.Internals
{
    /// <summary>
    /// Pairs the generated client with the logger factory chosen during option resolution,
    /// NullLoggerFactory when none was given.
    /// </summary>
    internal readonly record struct ServiceClientBundle<TServiceClient>(TServiceClient Client, ILoggerFactory LoggerFactory);

    /// <summary>
    /// Creates service clients. The underlying HTTP handler is shared and long-lived.
    /// </summary>
    internal static class ServiceClientFactory
    {
        /// <summary>
        /// Wraps the token provider in service-token auth and delegates to the main overload.
        /// </summary>
        public static ServiceClientBundle<TServiceClient> CreateServiceClient<TServiceClient>(
            Uri baseUri,
            ITokenProvider tokenProvider,
            PlatformClientOptions? options)
        {
            var auth = new ClientAuth.ServiceToken(tokenProvider);
            return CreateServiceClient<TServiceClient>(baseUri, auth, options);
        }

        public static ServiceClientBundle<TServiceClient> CreateServiceClient<TServiceClient>(
            Uri baseUri,
            ClientAuth auth,
            PlatformClientOptions? options)
        {
            (RetryPolicyOptions retryPolicyOptions, bool useDebugDiagnostics, ILoggerFactory loggerFactory, var allowNoTls) = ResolveOptions(options);

            // Runs before any handler or HttpClient is built, so a rejected address allocates
            // nothing.
            CheckUri(baseUri, allowNoTls);

            var logger = loggerFactory.CreateLogger<TServiceClient>();
            var handler = ResolveHttpHandler(auth, logger, retryPolicyOptions, options?.HttpMessageHandler);
            // disposeHandler is false, so disposing the client leaves the handler chain, including
            // the shared primary handler, alive. Timeout is TotalTimeout and bounds the whole
            // call, retries and waits included.
            var httpClient = new HttpClient(handler, false)
            {
                BaseAddress = baseUri,
                Timeout = retryPolicyOptions.TotalTimeout,
            };

            // Newtonsoft is used only when the option is exactly true; null or false selects
            // System.Text.Json.
            IHttpContentSerializer serializer = options?.UseNewtonsoftJsonSerialization == true
                ? JsonContentSerializerWithDiagnostics.CreateNewtonsoftJsonSerializer(_newtonsoftJsonOptions, logger, useDebugDiagnostics)
                : JsonContentSerializerWithDiagnostics.CreateSystemTextJsonSerializer(_systemTextJsonOptions, logger, useDebugDiagnostics);

            var refitSettings = CreateRefitSettings(serializer);
            var serviceClient = RestService.For<TServiceClient>(httpClient, refitSettings);

            // Throws when the generated client is not IDisposable.
            if (serviceClient is not IDisposable)
            {
                throw new InvalidOperationException("Service clients must implement IDisposable interface.");
            }

            return new ServiceClientBundle<TServiceClient>(serviceClient, loggerFactory);
        }

        /// <summary>
        /// Read only when AllowNoTls is not set in the options.
        /// </summary>
        private const string _allowNoTlsEnvVarName = "EVVANO_SDK_ALLOW_NO_TLS";

        private static void CheckUri(Uri baseUri, bool allowNoTls)
        {
            if (allowNoTls)
            {
                return;
            }

            // All other requests must use https
            if (baseUri.Scheme != Uri.UriSchemeHttps)
            {
                throw new InvalidOperationException("Requests without TLS are not supported unless explicitly allowed via 'AllowNoTls' option or 'EVVANO_SDK_ALLOW_NO_TLS' environment variable.");
            }
        }

        /// <summary>
        /// Also used to read problem details in HandleExceptionAsync.
        /// </summary>
        private static readonly JsonSerializerOptions _systemTextJsonOptions = new()
        {
            PropertyNamingPolicy = JsonNamingPolicy.CamelCase,
            Converters = { new JsonStringEnumConverter() }
        };

        private static readonly JsonSerializerSettings _newtonsoftJsonOptions = new()
        {
            ContractResolver = new DefaultContractResolver()
            {
                NamingStrategy = new CamelCaseNamingStrategy(),
            },
            Converters = new List<Newtonsoft.Json.JsonConverter>()
            {
                new StringEnumConverter()
            }
        };

        /// <summary>
        /// Created once per process and shared by every client that does not supply its own
        /// handler.
        /// </summary>
        private static readonly SocketsHttpHandler _socketsHttpHandler = CreateDefaultHttpHandler();

        /// <summary>
        /// An explicit AllowNoTls option always wins. For example, AllowNoTls = false with the
        /// variable set to "1" still gives false; only a null option consults the variable.
        /// </summary>
        private static (RetryPolicyOptions RetryPolicyOptions, bool UseDebugDiagnostics, ILoggerFactory LoggerFactory, bool AllowNoTls) ResolveOptions(PlatformClientOptions? options)
        {
            var logger = options?.LoggerFactory ?? NullLoggerFactory.Instance;
            var retryPolicyOptions = options?.RetryPolicyOptions ?? RetryPolicyOptions.Default;

            var allowNoTls = false;
            if (options?.AllowNoTls is not null)
            {
                allowNoTls = options.AllowNoTls.Value;
            }
            else if (ReadEnvironmentFlag(_allowNoTlsEnvVarName))
            {
                allowNoTls = true;
            }

            return (retryPolicyOptions, options?.UseDebugDiagnostics ?? false, logger, allowNoTls);
        }

        /// <summary>
        /// Only "true" (in any case) or "1" count as set; "yes", "0", blank or missing give false.
        /// </summary>
        private static bool ReadEnvironmentFlag(string name)
        {
            var val = Environment.GetEnvironmentVariable(name);
            StringComparison comparison = StringComparison.OrdinalIgnoreCase;
            if (string.IsNullOrWhiteSpace(val))
            {
                return false;
            }
            else if (val.Equals("true", comparison) || val.Equals("1", comparison))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        private static HttpMessageHandler ResolveHttpHandler<TServiceClient>(ClientAuth auth, ILogger<TServiceClient> logger, RetryPolicyOptions retryPolicyOptions, HttpMessageHandler? handler)
        {
            // When the caller passes a handler, it takes the place of the shared socket handler
            // under the authorization handler. The retry and logging handlers always wrap the result.
            var primaryHandler = handler ?? _socketsHttpHandler;
            // Anonymous clients send straight through the primary handler; an unknown ClientAuth
            // subtype throws.
            var sdkHandler = auth switch
            {
                ClientAuth.ServiceToken it => CreateHttpHandlerForTokenAuth(it, primaryHandler),
                ClientAuth.DeviceToken it => CreateHttpHandlerForDeviceTokenAuth(it, primaryHandler),
                ClientAuth.Anonymous _ => primaryHandler,
                _ => throw new InvalidOperationException($"Unexpected client auth type: {auth}."),
            };

            // The auth handler sits below retry, so each attempt passes through it again.
            var innerHandler = new RetryPolicyHandler(retryPolicyOptions, sdkHandler, logger);
            // Logging is outermost, so retries happen beneath it within one client call.
            return new LoggingHandler(innerHandler, logger);
        }

        private static HttpMessageHandler CreateHttpHandlerForTokenAuth(ClientAuth.ServiceToken token, HttpMessageHandler primaryHandler)
            => new BearerAuthorizationHeaderHandler(token.TokenProvider, primaryHandler);

        private static HttpMessageHandler CreateHttpHandlerForDeviceTokenAuth(ClientAuth.DeviceToken deviceToken, HttpMessageHandler primaryHandler)
            => new DeviceTokenAuthorizationHeaderHandler(deviceToken.Token, primaryHandler);

        /// <summary>
        /// ExceptionFactory is assigned after construction because the lambda captures the settings
        /// object it is stored in.
        /// </summary>
        private static RefitSettings CreateRefitSettings(IHttpContentSerializer serializer)
        {
            var settings = new RefitSettings
            {
                ContentSerializer = serializer,
            };
            settings.ExceptionFactory = response => HandleExceptionAsync(response, settings);
            return settings;
        }

        public static SocketsHttpHandler CreateDefaultHttpHandler() => new()
        {
            // Allow for more parallel connections to the same server.
            MaxConnectionsPerServer = 50,

            // Recycle connections every 5 minutes
            PooledConnectionLifetime = TimeSpan.FromSeconds(300),
        };

        /// <summary>
        /// Refit treats a null result as success. Success statuses pass with a JSON body or a
        /// missing or zero Content-Length; otherwise a 2xx with a body, such as 200 with text/html,
        /// becomes an error. Failures with problem+json become problem-details exceptions, and any
        /// other failure keeps the raw body text.
        /// </summary>
        private static async ValueTask<Exception?> HandleExceptionAsync(HttpResponseMessage response, RefitSettings refitSettings)
        {
            // The request is required to build every platform exception below.
            var request = response.RequestMessage ?? throw new InvalidOperationException("Request is null unexpectedly.");
            // MediaType excludes parameters, so "application/json; charset=utf-8" matches
            // "application/json".
            var mediaType = response.Content.Headers.ContentType?.MediaType;

            if (response.IsSuccessStatusCode)
            {
                if (mediaType == "application/json")
                {
                    // 200 OK with JSON is a success.
                    return null;
                }

                if (response.Content.Headers.ContentLength is null or 0)
                {
                    // 200 OK with empty content is a success.
                    return null;
                }

                var content = await response.Content.ReadAsStringAsync();
                return await CreateApiExceptionAsync(new PlatformRequestFailedException($"Unexpected content type of the response non-empty response.", request, response, content), refitSettings);
            }

            if (mediaType == "application/problem+json")
            {
                // Null deserialization throws instead of producing an exception without details.
                var details = await response.Content.ReadFromJsonAsync<JsonProblemDetails>(_systemTextJsonOptions) ?? throw new InvalidOperationException("ProblemDetails deserialized to null.");
                return await CreateApiExceptionAsync(PlatformProblemDetailsException.FromJson(details, request, response), refitSettings);
            }

            var errorContent = await response.Content.ReadAsStringAsync();
            return await CreateApiExceptionAsync(new PlatformRequestFailedException("Request failed unexpectedly.", request, response, errorContent), refitSettings);
        }

        /// <summary>
        /// Wraps the platform exception so Refit callers receive it as an ApiException whose inner
        /// exception is the platform one.
        /// </summary>
        private static Task<ApiException> CreateApiExceptionAsync(PlatformRequestFailedException platformException, RefitSettings refitSettings)
            => Task.FromResult<ApiException>(new PlatformApiException(platformException, refitSettings));

        /// <summary>
        /// Refit's error that carries the platform exception as its inner exception. (ApiException.Create
        /// turns a problem+json response into a ValidationApiException, which drops the inner exception.)
        /// </summary>
        private sealed class PlatformApiException(PlatformRequestFailedException e, RefitSettings refitSettings)
            : ApiException(e.Message, e.Request, e.Request.Method, e.Content, e.StatusCode, e.Response.ReasonPhrase, e.Response.Headers, refitSettings, e);
    }
}
