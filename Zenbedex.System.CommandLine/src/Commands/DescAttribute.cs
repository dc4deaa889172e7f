/*
 * Attaches a description text to a class, at most one per class and not inherited by subclasses.
 * The constructor rejects null, empty or whitespace-only text with ArgumentException.
 */
using System;

namespace Zenbedex.System.CommandLine.Commands;

[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
public class DescAttribute : Attribute
{
    public DescAttribute(string description)
    {
        if (string.IsNullOrWhiteSpace(description)) {
            throw new ArgumentException($"'{nameof(description)}' cannot be null or whitespace.", nameof(description));
        }

        Description = description;
    }

    public string Description { get; }
}
