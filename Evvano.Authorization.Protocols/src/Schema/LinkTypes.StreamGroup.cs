/*
 * Defines the link type from a stream group to a stream, with relation names "child" and
 * "stream_group", created once and then shared.
 */
using Evvano.Authorization.Protocols.Models;

namespace Evvano.Authorization.Protocols.Schema;

public static partial class LinkTypes
{
    public static class StreamGroup
    {
        public static LinkType ContainsStream { get; } = new(AssetTypes.StreamGroup, new RelationName("child"), AssetTypes.Stream, new RelationName("stream_group"));
    }
}
