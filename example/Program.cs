// The start: loads the scene given as the argument (default 0), then plays the commands read from
// standard input until they end, "quit", or Application.Quit().
using System;

public static class Program
{
    public static void Main(string[] args)
    {
        Host.Start(args.Length > 0 ? int.Parse(args[0]) : 0);
        string line;
        while ((line = Console.ReadLine()) != null && Host.Run(line))
        {
        }
    }
}
