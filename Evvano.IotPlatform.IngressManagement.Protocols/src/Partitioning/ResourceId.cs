/*
 * Value-type key made of two GUIDs; equality and hashing use both.
 */
namespace Evvano.IotPlatform.IngressManagement.Protocols.Partitioning;

public readonly record struct ResourceId(Guid WorkspaceId, Guid InnerId);
