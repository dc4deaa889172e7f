/*
 * Chainable collection of System.CommandLine ArgumentParser delegates; AddParser returns the
 * builder itself.
 */
using System.CommandLine;
using System.CommandLine.Parsing;

namespace Zenbedex.System.CommandLine.Commands.Parameters;

public interface IArgumentParsersBuilder
{
    IArgumentParsersBuilder AddParser<T>(
        ArgumentParser<T> parser
    );
}
