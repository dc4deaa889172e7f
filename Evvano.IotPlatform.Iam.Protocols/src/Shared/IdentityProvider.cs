/*
 * Enumerates identity providers and the kinds of subject they define.
 */
namespace Evvano.IotPlatform.Iam.Protocols.Shared;

public enum IdentityProvider
{
    Internal,
    EntraId
}

public enum SubjectType
{
    User,
    Service,
    Group
}
