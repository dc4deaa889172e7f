using System.ComponentModel.DataAnnotations;
using System.Globalization;

namespace Zenbedex.DataPlatform.DeviceProvisioning.Protocols.Common;

/// <summary>
/// This attribute is a workaround for .NET 9 due to TimeSpan.TryParse(value) issue.<br/>
/// The issue: <see href="https://github.com/dotnet/runtime/issues/108903"/>
/// </summary>
public class TimeSpanAttribute : ValidationAttribute
{
	/// <summary>
	/// Accepts null, blank strings and invariant-culture TimeSpan strings; anything else fails.
	/// </summary>
	protected override ValidationResult? IsValid(object? value, ValidationContext validationContext)
	{
		if (value is null)
		{
			return null;
		}

		if (value is string stringValue)
		{
			// Invariant culture keeps parsing independent of the server locale.
			var parsed = TimeSpan.TryParse(stringValue, CultureInfo.InvariantCulture, out var _);
			if (parsed)
			{
				return ValidationResult.Success;
			}

			// Checked only after parsing fails, so an empty or whitespace string is accepted as no
			// value.
			if (string.IsNullOrWhiteSpace(stringValue))
			{
				return null;
			}
		}

		// Also reached for non-string values, which are reported and never thrown.
		return new ValidationResult("TimeSpan must be string in format ddd.hh:mm:ss");
	}
}
