/*
 * Runs ConfigManager's commit cycle against a fresh temporary directory with the JSON format. An
 * update committed through one manager is visible to that same manager at once and is written as
 * config.json in the directory. An update taken before another manager commits to the same
 * location must throw InvalidOperationException on commit. The other manager's value stays, as a
 * third, fresh manager reads it.
 */
using Zenbedex.System.CommandLine.Configuration;
using Zenbedex.System.CommandLine.Configuration.Json;

namespace Belbezo.Tests.Framework;

public class ConfigManagerTests
{
    public record AppModel(string Name);

    [Fact]
    public void Commit_IsReadBackInSameRun_AndIsRefusedWhenFileChangedUnderIt()
    {
        var directory = Directory.CreateTempSubdirectory();
        try
        {
            var location = ConfigLocation.FromDirectoryPath(directory.FullName);
            var options = new ConfigurationOptions();
            options.UseJsonFormat();
            var manager = new ConfigManager(location, options.Format);

            (manager.Update() with { AppModel = new AppModel("first") }).Commit();
            Assert.Equal("first", manager.GetAppModel<AppModel>()?.Name);
            Assert.True(File.Exists(Path.Combine(directory.FullName, "config.json")));

            (manager.Update() with { AppModel = new AppModel("second") }).Commit();
            Assert.Equal("second", manager.GetAppModel<AppModel>()?.Name);

            // This update is taken before the other manager commits, so it rests on the state that
            // commit then replaces.
            var staleUpdate = manager.Update() with { AppModel = new AppModel("stale") };
            var other = new ConfigManager(location, new JsonConfigFormat());
            (other.Update() with { AppModel = new AppModel("other") }).Commit();

            Assert.Throws<InvalidOperationException>(staleUpdate.Commit);
            Assert.Equal("other", new ConfigManager(location, new JsonConfigFormat()).GetAppModel<AppModel>()?.Name);
        }
        finally
        {
            directory.Delete(recursive: true);
        }
    }
}
