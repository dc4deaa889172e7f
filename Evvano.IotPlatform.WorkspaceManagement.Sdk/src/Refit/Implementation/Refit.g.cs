namespace Refit.Implementation
{
    using Refit;
using System.Threading.Tasks;
using System.Collections.Generic;
using System;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text.Json;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]

    [Evvano.IotPlatform.WorkspaceManagement.SdkRefitInternalGenerated.Preserve]
    static class Generated
    {
        [global::System.Runtime.CompilerServices.ModuleInitializer]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(Generated))]
        public static void Initialize()
        {
        }
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]

        [Evvano.IotPlatform.WorkspaceManagement.SdkRefitInternalGenerated.Preserve]
        private class EvvanoIotPlatformWorkspaceManagementSdkIHttpServiceClient : Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient, global::System.IDisposable
        {
            
            private static readonly global::System.Type[] ______typeParameters = new global::System.Type[] { typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.CreateWorkspaceCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters0 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.UpdateWorkspaceCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters1 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.SetWorkspaceStateCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters2 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters3 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters4 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters5 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.GetStorageSecureUriCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters6 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters7 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters8 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters9 = new global::System.Type[] { typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.CreateWorkspaceCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters10 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.UpdateWorkspaceCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters11 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.SetWorkspaceStateCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters12 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters13 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters14 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters15 = new global::System.Type[] { typeof(global::System.Guid), typeof(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.GetStorageSecureUriCommand), typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters16 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters17 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            private static readonly global::System.Type[] ______typeParameters18 = new global::System.Type[] { typeof(global::System.Threading.CancellationToken) };
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            readonly IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public EvvanoIotPlatformWorkspaceManagementSdkIHttpServiceClient(global::System.Net.Http.HttpClient client, IRequestBuilder requestBuilder)
            {
                Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> CreateWorkspaceAsync(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.CreateWorkspaceCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateWorkspaceAsync", ______typeParameters);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> UpdateWorkspaceAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.UpdateWorkspaceCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateWorkspaceAsync", ______typeParameters0);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> SetWorkspaceStateAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.SetWorkspaceStateCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetWorkspaceStateAsync", ______typeParameters1);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> DeleteWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteWorkspaceAsync", ______typeParameters2);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> HardDeleteWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("HardDeleteWorkspaceAsync", ______typeParameters3);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> GetWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceAsync", ______typeParameters4);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageSecureUri>> GetWorkspaceStorageSecureUriAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.GetStorageSecureUriCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceStorageSecureUriAsync", ______typeParameters5);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageSecureUri>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> GetUserDefaultWorkspaceAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUserDefaultWorkspaceAsync", ______typeParameters6);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>> ListMyWorkspacesAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListMyWorkspacesAsync", ______typeParameters7);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>> ListAllWorkspacesAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListAllWorkspacesAsync", ______typeParameters8);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.CreateWorkspaceAsync(global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.CreateWorkspaceCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("CreateWorkspaceAsync", ______typeParameters9);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.UpdateWorkspaceAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.UpdateWorkspaceCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("UpdateWorkspaceAsync", ______typeParameters10);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.SetWorkspaceStateAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.SetWorkspaceStateCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("SetWorkspaceStateAsync", ______typeParameters11);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.DeleteWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("DeleteWorkspaceAsync", ______typeParameters12);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.HardDeleteWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("HardDeleteWorkspaceAsync", ______typeParameters13);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.GetWorkspaceAsync(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceAsync", ______typeParameters14);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageSecureUri>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.GetWorkspaceStorageSecureUriAsync(global::System.Guid workspaceId, global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Commands.GetStorageSecureUriCommand command, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, command, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetWorkspaceStorageSecureUriAsync", ______typeParameters15);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.WorkspaceStorageSecureUri>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.GetUserDefaultWorkspaceAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("GetUserDefaultWorkspaceAsync", ______typeParameters16);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.ListMyWorkspacesAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListMyWorkspacesAsync", ______typeParameters17);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>> global::Evvano.IotPlatform.WorkspaceManagement.Sdk.IHttpServiceClient.ListAllWorkspacesAsync(global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod("ListAllWorkspacesAsync", ______typeParameters18);
                var ______result = (global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.WorkspaceManagement.Protocols.Workspaces.Workspace>>>)______func(Client, ______arguments);
                return await ______result.ConfigureAwait(false);
            }

            /// <inheritdoc />
            void global::System.IDisposable.Dispose() { Client?.Dispose(); }
        }
    }
}
namespace Evvano.IotPlatform.WorkspaceManagement.SdkRefitInternalGenerated
{
    using global::System;

    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverageAttribute()]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    [global::System.AttributeUsage(
        global::System.AttributeTargets.Class | AttributeTargets.Struct | AttributeTargets.Enum | AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Event | AttributeTargets.Interface | AttributeTargets.Delegate)]
    sealed class PreserveAttribute : global::System.Attribute
    {
        public bool AllMembers;
        public bool Conditional;
    }
}
