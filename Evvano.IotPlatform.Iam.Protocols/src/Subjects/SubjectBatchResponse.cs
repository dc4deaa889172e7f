/*
 * Response carrying the subjects returned for a batch lookup.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Subjects;

public record SubjectBatchResponse
{
    public required IReadOnlyList<Subject> Subjects { get; init; }
}
