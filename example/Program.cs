// The start: `dotnet run --project example -- [FILE]` plays the commands of FILE, else of standard input.
using System;
using System.IO;

namespace Example
{
    static class Program
    {
        static void Main(string[] args)
        {
            var runner = new Runner(Console.Out);
            using var input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            runner.RunAll(input);
        }
    }
}
