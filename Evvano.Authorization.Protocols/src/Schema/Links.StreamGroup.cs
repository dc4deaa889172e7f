/*
 * Builds the link from a stream group to a stream. The stream's asset id is formatted from the
 * workspace, group and stream ids, so the group id appears at both ends.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;
public static partial class Links
{
    public static class StreamGroup
    {
        public static Link ContainsStream(Guid workspaceId, Guid streamGroupId, Guid streamId)
            => new(LinkTypes.StreamGroup.ContainsStream, AssetIds.StreamGroup.Format(workspaceId, streamGroupId), AssetIds.Stream.Format(workspaceId, streamGroupId, streamId));
    }
}
