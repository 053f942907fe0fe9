// Plays the start in-process, as a user types its commands, and keeps what it prints.
using System.IO;
using Example;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
    public class Play
    {
        readonly StringWriter output = new StringWriter();
        readonly Runner runner;

        public Play(params string[] commands)
        {
            runner = new Runner(output);
            Run(commands);
        }

        /// <summary>Runs the commands and returns what they printed.</summary>
        public string Run(params string[] commands)
        {
            int from = output.GetStringBuilder().Length;
            foreach (var c in commands) runner.Run(c);
            return output.ToString().Substring(from);
        }

        /// <summary>The value part of one `show` or `prefs` line.</summary>
        public string Value(string what)
        {
            string line = Run((what.Contains('.') ? "show " : "prefs ") + what).TrimEnd('\r', '\n');
            return line.Substring(line.IndexOf(" = ") + 3);
        }

        public string All => output.ToString();
    }
}
