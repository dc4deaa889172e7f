using Evvano.IotPlatform.Iam.SdkRefitInternalGenerated;
using System;
using System.Threading.Tasks;

#pragma warning disable
namespace Refit.Implementation
{
    /// <inheritdoc />
    [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    [global::System.Diagnostics.DebuggerNonUserCode]
    [global::Evvano.IotPlatform.Iam.SdkRefitInternalGenerated.Preserve]
    [global::System.Reflection.Obfuscation(Exclude=true)]
    [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
    internal static class Generated
    {
        /// <inheritdoc />
        [global::System.Runtime.CompilerServices.ModuleInitializer]
        [global::System.Diagnostics.CodeAnalysis.DynamicDependency(global::System.Diagnostics.CodeAnalysis.DynamicallyAccessedMemberTypes.All, typeof(global::Refit.Implementation.Generated))]
        public static void Initialize()
        {
        }

        /// <inheritdoc />
        [global::System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        [global::System.Diagnostics.DebuggerNonUserCode]
        [global::Evvano.IotPlatform.Iam.SdkRefitInternalGenerated.Preserve]
        [global::System.Reflection.Obfuscation(Exclude=true)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Never)]
        class EvvanoIotPlatformIamSdkIHttpServiceClient : global::Evvano.IotPlatform.Iam.Sdk.IHttpServiceClient
        {
            /// <inheritdoc />
            public global::System.Net.Http.HttpClient Client { get; }
            readonly global::Refit.IRequestBuilder requestBuilder;

            /// <inheritdoc />
            public EvvanoIotPlatformIamSdkIHttpServiceClient(global::System.Net.Http.HttpClient client, global::Refit.IRequestBuilder requestBuilder)
            {
                this.Client = client;
                this.requestBuilder = requestBuilder;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.Iam.Protocols.Subjects.Subject>> GetSubjectAsync(global::System.Guid subjectId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { subjectId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod(nameof(GetSubjectAsync), new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) });
                var __result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.Iam.Protocols.Subjects.Subject>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return __result;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.Iam.Protocols.Subjects.SubjectBatchResponse>> GetSubjectsAsync(global::Evvano.IotPlatform.Iam.Protocols.Subjects.SubjectBatchRequest batchRequest, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { batchRequest, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod(nameof(GetSubjectsAsync), new global::System.Type[] { typeof(global::Evvano.IotPlatform.Iam.Protocols.Subjects.SubjectBatchRequest), typeof(global::System.Threading.CancellationToken) });
                var __result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::Evvano.IotPlatform.Iam.Protocols.Subjects.SubjectBatchResponse>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return __result;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> AssignRoleAsync(global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignment roleAssignment, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { roleAssignment, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod(nameof(AssignRoleAsync), new global::System.Type[] { typeof(global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignment), typeof(global::System.Threading.CancellationToken) });
                var __result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return __result;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.IApiResponse> RevokeRoleAsync(global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignment roleAssignment, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { roleAssignment, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod(nameof(RevokeRoleAsync), new global::System.Type[] { typeof(global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignment), typeof(global::System.Threading.CancellationToken) });
                var __result = await ((global::System.Threading.Tasks.Task<global::Refit.IApiResponse>)______func(Client, ______arguments)).ConfigureAwait(false);
                return __result;
            }

            /// <inheritdoc />
            public async global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignmentWithSubjectInfo>>> ListRoleAssignmentsForWorkspace(global::System.Guid workspaceId, global::System.Threading.CancellationToken cancellationToken)
            {
                var ______arguments = new object[] { workspaceId, cancellationToken };
                var ______func = requestBuilder.BuildRestResultFuncForMethod(nameof(ListRoleAssignmentsForWorkspace), new global::System.Type[] { typeof(global::System.Guid), typeof(global::System.Threading.CancellationToken) });
                var __result = await ((global::System.Threading.Tasks.Task<global::Refit.ApiResponse<global::System.Collections.Generic.IReadOnlyList<global::Evvano.IotPlatform.Iam.Protocols.RoleAssignments.RoleAssignmentWithSubjectInfo>>>)______func(Client, ______arguments)).ConfigureAwait(false);
                return __result;
            }

            void global::System.IDisposable.Dispose()
            {
                Client?.Dispose();
            }
        }
    }
}
#pragma warning restore
