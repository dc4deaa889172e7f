/*
 * Registers the "entra-id" command group, which exposes the assign command for managing Microsoft
 * Entra ID application role assignments as its only nested subcommand.
 */
using System.Text.Json;
using System.Net.Http;
using System.Net.Http.Json;
using Zenbedex.System.CommandLine.Commands;
using Evvano.IotPlatform.Cli.App.Accounts;
using Evvano.IotPlatform.Cli.App.Context;
using Evvano.IotPlatform.Cli.App.Utils;
using Zenbedex.System.CommandLine.Commands.Parameters;
using Zenbedex.System.CommandLine.Output;

namespace Evvano.IotPlatform.Cli.App.Commands.Rbac;

[Name("entra-id"), Desc("Manage Microsoft Entra ID application role assignments.")]
[NestedCommand<RbacEntraIdAssignCommand>]
public class RbacEntraIdCommandGroup : ICommandGroup;
