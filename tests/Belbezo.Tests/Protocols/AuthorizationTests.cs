/*
 * Checks the authorization protocol's asset ID helpers and role assignment factories. Each ID test
 * formats a path from fixed GUIDs or a device ID and parses it back. It also confirms that parsers
 * reject paths of another asset kind, wrong casing or bad escaping. The last test pins down which
 * grant scope is inheritable.
 */
using Evvano.Authorization.Protocols.Models;
using Evvano.Authorization.Protocols.Schema;

namespace Belbezo.Tests.Protocols;

public class AuthorizationTests
{
    /// <summary>
    /// Fixed IDs, shared by every test, so expected paths can be written out with interpolation.
    /// </summary>
    private static readonly Guid Workspace = Guid.Parse("3f2b6c4e-5d1a-4b8c-9e0f-2a7d8c5b1e6f");
    private static readonly Guid Group = Guid.Parse("2d4e8c1f-4b5a-6c7d-8e9f-2a1b3c4d5e6f");
    private static readonly Guid Stream = Guid.Parse("1a2b3c4d-5e6f-7a8b-9c0d-1e2f3a4b5c6d");

    [Fact]
    public void StreamId_FormatsAsPathAndParsesBack()
    {
        var id = AssetIds.Stream.Format(Workspace, Group, Stream).Value;

        Assert.Equal($"/workspaces/{Workspace}/stream-groups/{Group}/streams/{Stream}", id);
        Assert.True(AssetIds.Stream.TryParse(id, out var w, out var g, out var s));
        Assert.Equal((Workspace, Group, Stream), (w, g, s));
        // The stream path begins with the full stream-group path, so this rejection shows the
        // parser needs the whole path to match, not just a prefix.
        Assert.False(AssetIds.StreamGroup.TryParse(id, out _, out _));
        // Segment names are case-sensitive: "Workspaces" with a capital W is refused.
        Assert.False(AssetIds.Workspace.TryParse($"/Workspaces/{Workspace}", out _));
    }

    [Theory]
    [InlineData("sensor/7 ü")]
    [InlineData("a")]
    public void DeviceId_IsEncodedWithoutSlashAndParsesBack(string deviceId)
    {
        var id = AssetIds.Device.Format(Workspace, deviceId).Value;

        // The slice keeps only what follows the fixed devices prefix, which is the encoded device
        // segment.
        Assert.DoesNotContain('/', id[$"/workspaces/{Workspace}/devices/".Length..]);
        Assert.True(AssetIds.Device.TryParse(id, out var w, out var parsed));
        Assert.Equal((Workspace, deviceId), (w, parsed));
    }

    [Fact]
    public void DeviceId_RejectsQualifiedIdAndBadEncoding()
    {
        // A colon-qualified device ID fails when formatting and throws, whereas bad input to
        // TryParse only returns false.
        Assert.Throws<ArgumentException>(() => AssetIds.Device.Format(Workspace, "hub:device"));
        Assert.False(AssetIds.Device.TryParse($"/workspaces/{Workspace}/devices/%%", out _, out _));
    }

    [Fact]
    public void RoleAssignments_OnlyPlatformGrantsAreInheritable()
    {
        var subject = new SubjectId(Guid.NewGuid());

        var platform = RoleAssignments.Platform.Owner(subject);
        var workspace = RoleAssignments.Workspace.Reader(Workspace, subject);

        // The platform Owner grant is inheritable and the workspace Reader grant is not.
        Assert.True(platform.Inheritable);
        Assert.False(workspace.Inheritable);
    }
}
