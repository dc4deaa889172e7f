/*
 * Wraps a Guid as a subject identifier, shown unquoted when debugging.
 */
using System.Diagnostics;

namespace Evvano.Authorization.Protocols.Models;

[DebuggerDisplay("{" + nameof(Value) + ",nq}")]
public readonly record struct SubjectId(Guid Value);
