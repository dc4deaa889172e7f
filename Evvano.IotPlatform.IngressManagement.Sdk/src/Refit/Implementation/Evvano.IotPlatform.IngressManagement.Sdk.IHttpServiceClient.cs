/*
 * Turns calls on a typed service interface into HTTP requests by handing each call to Refit's
 * request builder. Each method packs its arguments into an object array and asks the builder for a
 * request function, keyed by the method's name and a fixed array of parameter types. It then runs
 * that function against the shared HttpClient and casts the resulting task to the method's
 * declared response type. The HttpClient and the IRequestBuilder are set once in the constructor
 * and shared by every call, and disposing the object disposes that HttpClient.
 */
namespace Refit.Implementation
{
    /// <summary>
    /// Generated holds only the module initializer and the nested implementation class; being
    /// static and internal, it has no instances and is visible only inside this assembly.
    /// </summary>
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode] // so that exceptions are caught in refit code
    [global::Evvano.IotPlatform.IngressManagement.SdkRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        /// <summary>
        /// ModuleInitializer makes the runtime call Initialize when the module loads, and the body
        /// is empty on purpose: what matters is the DynamicDependency below, which names all
        /// members of Generated, nested types included, so a trimmer keeps the private
        /// implementation class and its constructor even though no code here calls them.
        /// </summary>
        [global::System.Runtime.CompilerServices.ModuleInitializer]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(Generated))]
        public static void Initialize() {
        }

        /// <summary>
        /// Private nested class implementing IHttpServiceClient and IDisposable; every interface
        /// method is a thin forwarder of the same shape, followed by its own static array of
        /// parameter types, so a change to one interface method touches only that method's
        /// forwarder and array.
        /// </summary>
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode] // so that exceptions are caught in refit code
        [global::Evvano.IotPlatform.IngressManagement.SdkRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        private class EvvanoIotPlatformIngressManagementSdkIHttpServiceClient : global::Evvano.IotPlatform.IngressManagement.Sdk.IHttpServiceClient, global::System.IDisposable
        {
            /// <summary>
            /// Client is the HttpClient every request function runs against; it is handed to each
            /// request function and disposed by Dispose, so once constructed this object owns it.
            /// </summary>
            public global::System.Net.Http.HttpClient Client { get; }
            /// <summary>
            /// requestBuilder maps a method name plus a parameter-type list to a callable request
            /// function; being readonly, the same builder serves every call for the object's
            /// lifetime.
            /// </summary>
            readonly global::Refit.IRequestBuilder requestBuilder;

            

            /// <inheritdoc />
            public EvvanoIotPlatformIngressManagementSdkIHttpServiceClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                // Neither argument is checked for null: a null client is passed on to the request
                // functions, and a null requestBuilder surfaces as a NullReferenceException on the
                // first method call, not here.
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupWithStreams>> GetStreamGroupAsync(global::System.Guid workspaceId, string streamGroupName, global::System.Threading.CancellationToken cancellationToken)
            {
                // The element order must match the interface's parameter order and the type array
                // below one for one, because the request function reads arguments by position; the
                // Guid and token are boxed, and a null streamGroupName becomes a null element.
                var ______arguments = new object[] { workspaceId, streamGroupName, cancellationToken };
                // The name literal together with ______typeParameters picks the interface method,
                // so overloads sharing a name stay apart; renaming the interface method without
                // changing this literal compiles fine but makes the lookup fail when the method is
                // first called.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStreamGroupAsync", ______typeParameters);
                // The request function returns object, so it is cast to the exact task type of
                // this method's return, and a task of any other type makes the cast throw
                // InvalidCastException. ConfigureAwait(false) resumes without the caller's
                // synchronization context, so a caller blocking on the task from such a context
                // does not deadlock.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupWithStreams>>)______func(Client, ______arguments)).ConfigureAwait(false);
                // The ApiResponse is returned unchanged; any handling of status codes or content
                // is left to the caller.
                return ______result;
            }
            /// <summary>
            /// Static readonly, so the array is built once for the type and shared by all
            /// instances; static initializers run before first use, so declaring it after the
            /// method is harmless.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupListItem>>> ListStreamGroupsAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Only the workspace Guid and the token are sent, so with no reference-typed
                // parameter no element of this array can be null.
                var ______arguments = new object[] { workspaceId, cancellationToken };
                // ______typeParameters0 holds the same types as ______typeParameters5 and
                // ______typeParameters18, but each method keeps its own array, so changing one
                // signature means editing just its own array.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListStreamGroupsAsync", ______typeParameters0);
                // The cast must name IReadOnlyList exactly: Task<T> is a class and not covariant,
                // so a Task of List<T> could not be cast to a Task of IReadOnlyList<T>.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupListItem>>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupSecrets>> GetStreamGroupsSecretsAsync(global::System.Guid workspaceId, string streamGroupName, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same three values as GetStreamGroupAsync, in the same order; only the name
                // literal, the type array and the cast target differ.
                var ______arguments = new object[] { workspaceId, streamGroupName, cancellationToken };
                // The literal must match the interface member exactly as it is spelled there,
                // since the lookup compares names as strings.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStreamGroupsSecretsAsync", ______typeParameters1);
                // The cast target is StreamGroupSecrets; the request function itself decides how
                // the body becomes that type.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupSecrets>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroup>> CreateOrUpdateStreamGroupAsync(global::System.Guid workspaceId, string streamGroupName, global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                // command sits third, between the name and the token, mirroring the parameter
                // list; a null command is stored as a null element.
                var ______arguments = new object[] { workspaceId, streamGroupName, command, cancellationToken };
                // ______typeParameters2 lists StreamGroupCommand in third place; if the interface
                // parameter's type changes, this entry must change with it or the lookup will not
                // find the method.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateOrUpdateStreamGroupAsync", ______typeParameters2);
                // Create-or-update returns a StreamGroup, not the StreamGroupWithStreams that
                // GetStreamGroupAsync returns, so the two casts are not interchangeable.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroup>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.StreamsGroups.StreamGroupCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteStreamGroupAsync(global::System.Guid workspaceId, string streamGroupName, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same argument shape as the stream group read, but this call returns nothing
                // beyond the response itself.
                var ______arguments = new object[] { workspaceId, streamGroupName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteStreamGroupAsync", ______typeParameters3);
                // The non-generic IApiResponse has no typed content, so the cast names no body
                // type; the caller gets status and headers only.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots.WorkspaceSnapshotInternal>> GetWorkspaceSnapshotAsync(global::System.Guid workspaceId, bool? includeStreamStorageSecrets, bool? includeAzureEventHubEgressSinks, bool? includeAzureEventHubEgressSinksSecrets, bool? includeAzureServiceBusEgressSinks, bool? includeAzureServiceBusEgressSinksSecrets, bool? includePostgreSqlEgressSinks, bool? includePostgreSqlEgressSinksSecrets, bool? includePostgreSqlEgressRouteConfigs, bool? includeOtelEgressSinks, bool? includeOtelEgressSinksSecrets, bool? includeOtelEgressRouteConfigs, bool? includeDeltaEgressSinks, bool? includeDeltaEgressSinksSecrets, bool? includeAllEgressSinks, bool? includePlatformStreamEgressSinks, string? ifNoneMatch, global::System.Threading.CancellationToken cancellationToken)
            {
                // Eighteen elements: the Guid, fifteen bool? flags, ifNoneMatch and the token. A
                // bool? with a value boxes to a bool and one without boxes to null, so
                // includeOtelEgressSinks set to true puts a boxed true at index 9, while a null
                // flag leaves a null element there.
                var ______arguments = new object[] { workspaceId, includeStreamStorageSecrets, includeAzureEventHubEgressSinks, includeAzureEventHubEgressSinksSecrets, includeAzureServiceBusEgressSinks, includeAzureServiceBusEgressSinksSecrets, includePostgreSqlEgressSinks, includePostgreSqlEgressSinksSecrets, includePostgreSqlEgressRouteConfigs, includeOtelEgressSinks, includeOtelEgressSinksSecrets, includeOtelEgressRouteConfigs, includeDeltaEgressSinks, includeDeltaEgressSinksSecrets, includeAllEgressSinks, includePlatformStreamEgressSinks, ifNoneMatch, cancellationToken };
                // With fifteen adjacent bool? entries, the type array cannot tell flags apart:
                // reordering flags in the interface still matches ______typeParameters4 but shifts
                // which value lands in which parameter, so the argument array above must be
                // reordered in step.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceSnapshotAsync", ______typeParameters4);
                // The cast target is WorkspaceSnapshotInternal, unlike GetDataFlowsSnapshotAsync
                // below, which yields WorkspaceSnapshot.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots.WorkspaceSnapshotInternal>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            /// <summary>
            /// There are eighteen entries; string? appears as typeof(string) because nullable
            /// reference annotations do not change the runtime type, whereas bool? is the distinct
            /// type Nullable&lt;bool&gt;.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::System.Guid), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(bool?), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots.WorkspaceSnapshot>> GetDataFlowsSnapshotAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Only the workspace Guid and the token are sent; unlike the workspace snapshot
                // call, there are no flags to choose what the snapshot includes.
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetDataFlowsSnapshotAsync", ______typeParameters5);
                // WorkspaceSnapshot here and WorkspaceSnapshotInternal above are separate types,
                // so a mismatched cast would throw rather than convert.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.AssetSnapshots.WorkspaceSnapshot>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRoute>> GetEgressRouteAsync(global::System.Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, global::System.Threading.CancellationToken cancellationToken)
            {
                // The workspace Guid is followed by three string names, for stream group, stream
                // and egress route in that order; because all three are strings, swapping two of
                // them still compiles and still matches the type array.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, egressRouteName, cancellationToken };
                // ______typeParameters6 cannot check the order of the three names, only that three
                // strings appear between the Guid and the token.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEgressRouteAsync", ______typeParameters6);
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRoute>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRoute>> CreateOrUpdateEgressRouteAsync(global::System.Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                // The EgressRouteCommand comes fifth, after the three names, matching
                // ______typeParameters7.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, egressRouteName, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateOrUpdateEgressRouteAsync", ______typeParameters7);
                // Both the read and the create-or-update of an egress route return EgressRoute, so
                // these two methods differ only in their argument lists.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRoute>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressRouteCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteEgressRouteAsync(global::System.Guid workspaceId, string streamGroupName, string streamName, string egressRouteName, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same five values as GetEgressRouteAsync, in the same order.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, egressRouteName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteEgressRouteAsync", ______typeParameters8);
                // Only the response is returned, as with the other deletes.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkListItem>>> ListEgressSinksAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkKind? kind, global::System.Threading.CancellationToken cancellationToken)
            {
                // kind is a nullable enum: null boxes to a null element, and a value boxes to the
                // enum itself, not to Nullable<T>.
                var ______arguments = new object[] { workspaceId, kind, cancellationToken };
                // The lookup uses ______typeParameters9, whose middle entry must stay
                // EgressSinkKind? for as long as the interface parameter is nullable.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListEgressSinksAsync", ______typeParameters9);
                // The list comes back as IReadOnlyList of EgressSinkListItem, the same read-only
                // shape ListStreamGroupsAsync uses.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkListItem>>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            /// <summary>
            /// typeof(EgressSinkKind?) is Nullable&lt;EgressSinkKind&gt;, a different Type from
            /// EgressSinkKind, so dropping the question mark here alone would break the match.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkKind?), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSink>> GetEgressSinkAsync(global::System.Guid workspaceId, string egressSinkName, global::System.Threading.CancellationToken cancellationToken)
            {
                // An egress sink is addressed by workspace and sink name only, with no stream
                // group or stream.
                var ______arguments = new object[] { workspaceId, egressSinkName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEgressSinkAsync", ______typeParameters10);
                // The result is an EgressSink; its secrets come from the separate call below.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSink>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkSecrets>> GetEgressSinkSecretsAsync(global::System.Guid workspaceId, string egressSinkName, global::System.Threading.CancellationToken cancellationToken)
            {
                // Same arguments as GetEgressSinkAsync; only the method name and the response type
                // differ.
                var ______arguments = new object[] { workspaceId, egressSinkName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetEgressSinkSecretsAsync", ______typeParameters11);
                // The cast target is EgressSinkSecrets.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkSecrets>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSink>> CreateOrUpdateEgressSinkAsync(global::System.Guid workspaceId, string egressSinkName, global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                // EgressSinkCommand comes third, after the sink name.
                var ______arguments = new object[] { workspaceId, egressSinkName, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateOrUpdateEgressSinkAsync", ______typeParameters12);
                // Create-or-update returns the same EgressSink type as the read.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSink>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Egress.EgressSinkCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteEgressSinkAsync(global::System.Guid workspaceId, string egressSinkName, global::System.Threading.CancellationToken cancellationToken)
            {
                // Workspace, sink name, token: the same order as the other sink calls.
                var ______arguments = new object[] { workspaceId, egressSinkName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteEgressSinkAsync", ______typeParameters13);
                // The cast is to the non-generic IApiResponse, so no body type is involved.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters13 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamWithEgressRoutes>> GetStreamAsync(
                    global::System.Guid workspaceId,
                    string streamGroupName,
                    string streamName,
                    global::System.Threading.CancellationToken cancellationToken)
            {
                // The workspace Guid, stream group name and stream name come before the token; the
                // two strings are adjacent, so their order is checked only by reading.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStreamAsync", ______typeParameters14);
                // Reading a stream returns StreamWithEgressRoutes, a different type from the
                // PlatformStream that create-or-update returns.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamWithEgressRoutes>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters14 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.PlatformStream>> CreateOrUpdateStreamAsync(global::System.Guid workspaceId, string streamGroupName, string streamName, global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                // StreamCommand sits fourth, after both names.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateOrUpdateStreamAsync", ______typeParameters15);
                // The cast target is PlatformStream, not StreamWithEgressRoutes.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.PlatformStream>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters15 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteStreamAsync(
                    global::System.Guid workspaceId,
                    string streamGroupName,
                    string streamName,
                    global::System.Threading.CancellationToken cancellationToken)
            {
                // Same four values as GetStreamAsync.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteStreamAsync", ______typeParameters16);
                // Only the response is returned.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters16 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamSecrets>> GetStreamSecretsAsync(
                    global::System.Guid workspaceId,
                    string streamGroupName,
                    string streamName,
                    global::System.Threading.CancellationToken cancellationToken)
            {
                // Same four values as GetStreamAsync, in the same order.
                var ______arguments = new object[] { workspaceId, streamGroupName, streamName, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetStreamSecretsAsync", ______typeParameters17);
                // The cast target is StreamSecrets.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Streams.StreamSecrets>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters17 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Workspaces.Workspace>> GetWorkspaceRegistrationAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                // Only the workspace Guid and the token are sent.
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceRegistrationAsync", ______typeParameters18);
                // The cast target is Workspace.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters18 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<string>>> ListWorkspaceRegistrationsAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                // The token is the only argument, yet it still goes into an object array, since
                // every request function takes an object array.
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListWorkspaceRegistrationsAsync", ______typeParameters19);
                // The result is an IReadOnlyList of plain strings, not of a typed list item as in
                // the other list calls.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<string>>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            /// <summary>
            /// A one-element array; the lookup still needs it to match the interface method's
            /// parameter list.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters19 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Device.DeviceInfo>> GetDeviceInfoAsync(global::System.Guid workspaceId, string deviceId, global::System.Threading.CancellationToken cancellationToken)
            {
                // deviceId is a string here, while the workspace is a Guid.
                var ______arguments = new object[] { workspaceId, deviceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetDeviceInfoAsync", ______typeParameters20);
                // The cast target is DeviceInfo.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Device.DeviceInfo>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters20 = new global::System.Type[] { typeof(global::System.Guid), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PublisherPartitionGroupResourceMapping>> GetResourceMappingForPublisherAsync(string sourcePartitionGroupId, string resourceGroupId, global::System.Threading.CancellationToken cancellationToken)
            {
                // This call has no workspace Guid: its two string identifiers come first, then the
                // token.
                var ______arguments = new object[] { sourcePartitionGroupId, resourceGroupId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetResourceMappingForPublisherAsync", ______typeParameters21);
                // The cast target is PublisherPartitionGroupResourceMapping.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PublisherPartitionGroupResourceMapping>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters21 = new global::System.Type[] { typeof(string), typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ConsumerPartitionGroupResourceMapping>> GetResourceMappingForConsumerAsync(string partitionGroupId, global::System.Threading.CancellationToken cancellationToken)
            {
                // A single partition group string, then the token.
                var ______arguments = new object[] { partitionGroupId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetResourceMappingForConsumerAsync", ______typeParameters22);
                // The cast target is ConsumerPartitionGroupResourceMapping, the consumer
                // counterpart of the publisher mapping above.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ConsumerPartitionGroupResourceMapping>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters22 = new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> ResourceGroupMappingAppliedAsync(string partitionGroupId, string resourceGroupId, global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourceGroupMappingAppliedCommand apiCommand, global::System.Threading.CancellationToken cancellationToken)
            {
                // Two strings, then the ResourceGroupMappingAppliedCommand, then the token; a null
                // apiCommand becomes a null element.
                var ______arguments = new object[] { partitionGroupId, resourceGroupId, apiCommand, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ResourceGroupMappingAppliedAsync", ______typeParameters23);
                // Only the response is returned.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters23 = new global::System.Type[] { typeof(string), typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.ResourceGroupMappingAppliedCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> PartitionDrainedAsync(string partitionGroupId, global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PartitionDrainedCommand apiCommand, global::System.Threading.CancellationToken cancellationToken)
            {
                // The partition group string, the PartitionDrainedCommand, then the token.
                var ______arguments = new object[] { partitionGroupId, apiCommand, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("PartitionDrainedAsync", ______typeParameters24);
                // Only the response is returned.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters24 = new global::System.Type[] { typeof(string), typeof(global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PartitionDrainedCommand), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PartitionInfo>> GetPartitionInfoAsync(string globalPartitionId, global::System.Threading.CancellationToken cancellationToken)
            {
                // globalPartitionId is the only value sent besides the token.
                var ______arguments = new object[] { globalPartitionId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetPartitionInfoAsync", ______typeParameters25);
                // The cast target is PartitionInfo.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.IngressManagement.Protocols.Partitioning.PartitionInfo>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            private static readonly global::System.Type[] ______typeParameters25 = new global::System.Type[] { typeof(string), typeof(global::System.Threading.CancellationToken) };

            
            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Evvano.IotPlatform.IngressManagement.Protocols.FileUpload.FileUploadCredentials>>> GenerateFileUploadCredentials(
                    global::System.Guid workspaceId,
                    int? maxCount,
                    global::System.Threading.CancellationToken cancellationToken)
            {
                // maxCount is int?: null gives a null element, and a value such as 5 is boxed as
                // the int 5.
                var ______arguments = new object[] { workspaceId, maxCount, cancellationToken };
                // This literal has no Async suffix because the method has none; it must match the
                // interface name exactly.
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GenerateFileUploadCredentials", ______typeParameters26);
                // The result type is the concrete List, not IReadOnlyList, so the cast must name
                // List exactly, since Task<T> is not covariant.
                var ______result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.List<global::Evvano.IotPlatform.IngressManagement.Protocols.FileUpload.FileUploadCredentials>>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return ______result;
            }
            /// <summary>
            /// The middle entry is typeof(int?), that is, Nullable&lt;int&gt;, matching the
            /// nullable parameter.
            /// </summary>
            private static readonly global::System.Type[] ______typeParameters26 = new global::System.Type[] { typeof(global::System.Guid), typeof(int?), typeof(global::System.Threading.CancellationToken) };

            /// <inheritdoc />
            void global::System.IDisposable.Dispose()
            {
                // Dispose is an explicit interface implementation, so it is reached only through
                // IDisposable, for example by a using statement. It disposes the HttpClient handed
                // to the constructor, and the null-conditional operator skips a null Client. Any
                // other holder of that same HttpClient loses it too, and later calls on this
                // object go through a disposed HttpClient.
                Client?.Dispose();
            }
        }
    }
}
