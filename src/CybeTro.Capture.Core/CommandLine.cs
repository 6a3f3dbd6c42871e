/*
 * Turns a command line into flags and plain arguments. A single string is first cut into tokens by
 * Split, honouring double quotes. The token constructor then sorts each token into Flags or
 * Arguments, keeping the original order within each.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace CybeTro.Capture.Core
{
    /// <summary>
    /// Splits a program's command line into flags (<c>-flag:argument</c>) and plain arguments.
    /// </summary>
    public class CommandLine
    {
        public CommandLine(string commandLine)
            : this(Split(commandLine))
        {
        }

        public CommandLine(string[] commands)
        {
            Flags = new List<CommandLineFlag>();
            var arguments = new List<string>();
            // A null array is treated as empty, leaving both collections empty.
            foreach (string command in commands ?? new string[0])
            {
                // A lone "-" has length 1 and falls through to the argument branch. Only the first
                // colon splits name from argument: "-out:c:\x" gives flag "out" with argument
                // "c:\x", and "-v" gives flag "v" with an empty argument. Repeated flags are all
                // kept.
                if (command.StartsWith("-") && command.Length > 1)
                {
                    int separator = command.IndexOf(':');
                    Flags.Add(separator < 0
                        ? new CommandLineFlag(command.Substring(1), string.Empty)
                        : new CommandLineFlag(command.Substring(1, separator - 1), command.Substring(separator + 1)));
                }
                else if (command.Length > 0)
                {
                    arguments.Add(command);
                }
            }
            Arguments = arguments;
        }

        public List<CommandLineFlag> Flags { get; private set; }

        public IEnumerable<string> Arguments { get; private set; }

        private static string[] Split(string commandLine)
        {
            var commands = new List<string>();
            var current = new StringBuilder();
            bool quoted = false;
            foreach (char c in commandLine ?? string.Empty)
            {
                // Quote characters toggle quoting and are dropped, so a b "c d" -x:"e f" becomes
                // a, b, c d and -x:e f. An unclosed quote runs to the end, and "" alone yields no
                // token.
                if (c == '"')
                    quoted = !quoted;
                else if (char.IsWhiteSpace(c) && !quoted)
                {
                    // Runs of whitespace only close a non-empty token, so no empty strings are
                    // produced.
                    if (current.Length > 0) commands.Add(current.ToString());
                    current.Clear();
                }
                else
                    current.Append(c);
            }
            if (current.Length > 0) commands.Add(current.ToString());
            return commands.ToArray();
        }
    }

    public class CommandLineFlag
    {
        public CommandLineFlag(string flag, string argument)
        {
            Flag = flag;
            Argument = argument;
        }

        public string Flag { get; private set; }

        public string Argument { get; private set; }
    }
}
