namespace Evvano.Authorization.Protocols.Models;
