/*
 * Keeps configuration key/value data that can change at runtime and exposes it to
 * Microsoft.Extensions.Configuration through a nested provider. The data is an immutable,
 * case-insensitive dictionary, so readers get a stable snapshot. UpdateKey swaps in a new
 * dictionary and a new reload token under a lock, then fires the old token. The provider
 * subscribes through ChangeToken.OnChange. Each fired token makes it copy the current data and
 * raise its own reload, so consumers of the built configuration see the new values.
 */
using System.Collections.Immutable;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.Primitives;

namespace Zenbedex.System.CommandLine.Configuration.Internals;

internal class UpdatableConfigurationSource : IConfigurationSource, IUpdatableAppSettings
{
	private ConfigurationReloadToken _changeToken;
	private ImmutableDictionary<string, string?> _data;
	private readonly object _lock = new();

	public UpdatableConfigurationSource(IReadOnlyDictionary<string, string?>? data)
	{
		_data = CreateData(data);
		_changeToken = new ConfigurationReloadToken();
	}

	private static ImmutableDictionary<string, string?> CreateData(IReadOnlyDictionary<string, string?>? data)
	{
		// Keys ignore case, so updating "Db" replaces the value stored under "db".
		var builder = ImmutableDictionary.CreateBuilder<string, string?>(StringComparer.OrdinalIgnoreCase);
		if (data != null)
		{
			builder.AddRange(data);
		}

		return builder.ToImmutable();
	}

	public IConfigurationProvider Build(IConfigurationBuilder builder)
		=> new CliConfigurationProvider(this);

	public void UpdateKey(string key, string? value)
		=> UpdateKey((key, value));

	public void UpdateKey(params (string key, string? value)[] keyValues)
	{
		ConfigurationReloadToken oldToken;
		lock (_lock)
		{
			var builder = _data.ToBuilder();
			foreach (var (key, value) in keyValues)
			{
				// The indexer adds or overwrites. A null value is stored under the key rather than
				// removing it.
				builder[key] = value;
			}
			_data = builder.ToImmutable();

			oldToken = _changeToken;
			_changeToken = new ConfigurationReloadToken();
		}

		// Fired after the new token is in place, so the provider's OnChange loop reloads the data
		// and re-subscribes to the fresh token for the next update.
		oldToken.OnReload();
	}

	public IReadOnlyDictionary<string, string?> GetData()
	{
		lock (_lock)
		{
			// The dictionary is immutable, so callers can read it after the lock is released.
			return _data;
		}
	}

	private IChangeToken GetChangeToken()
	{
		lock (_lock)
		{
			return _changeToken;
		}
	}

	private class CliConfigurationProvider : ConfigurationProvider
	{
		public CliConfigurationProvider(UpdatableConfigurationSource source)
		{
			Source = source ?? throw new ArgumentNullException(nameof(source));

			Load();

			// Reload after the data have been modified.
			ChangeToken.OnChange(
				() => Source.GetChangeToken(),
				() => Reload());
		}

		public UpdatableConfigurationSource Source { get; }

		public override void Load()
		{
			// The data is copied into a new mutable dictionary because the base provider's Data is
			// replaced on each load.
			var data = Source.GetData().ToDictionary(a => a.Key, a => a.Value, StringComparer.OrdinalIgnoreCase);
			Data = data!;
		}

		private void Reload()
		{
			Load();
			OnReload();
		}
	}
}
