/*
 * Request listing the subject ids to look up in one call.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Subjects;

public record SubjectBatchRequest
{
    public required IReadOnlyList<Guid> SubjectIds { get; init; }
}
