/*
 * Updates app settings by key, one pair or several pairs in one call.
 */
namespace Zenbedex.System.CommandLine.Configuration;

public interface IUpdatableAppSettings
{
    void UpdateKey(string key, string value);

    void UpdateKey(params (string key, string value)[] keyValues);
}
