using Evvano.IotPlatform.Iam.Protocols.Shared;

namespace Evvano.IotPlatform.Iam.Protocols.Authentication;

/// <summary>
/// Identity resolved from a successful login; SubjectId and Type are settable and carry no
/// validation here.
/// </summary>
public class AuthenticatedSubject
{
    public Guid SubjectId { get; set; }

    public SubjectType Type { get; set; }

    /// <summary>
    /// Holds service-account details; leaving it null is how non-service subjects are represented.
    /// </summary>
    public ServiceAccountProperties? ServiceAccount { get; set; }

    public class ServiceAccountProperties
    {
        /// <summary>
        /// Optional workspace ID associated with the service account.
        /// When <see langword="null" />, the service account is global to the identity provider.
        /// </summary>
        public Guid? WorkspaceId { get; set; }

        /// <summary>
        /// Optional ID of the subject (user or service account) that created this service account.
        /// </summary>
        public Guid? CreatorSubjectId { get; set; }
    }
}
