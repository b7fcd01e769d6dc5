using System;

static class Program
{
    /// <summary>
    /// With no arguments the game starts at level 0, the splash; with the names of scripts that no
    /// level holds, one object each. Commands come one a line on stdin; its end is a quit.
    /// </summary>
    static int Main(string[] args)
    {
        Host host = new Host(Console.Out);
        if (args.Length == 0) host.LoadLevel(0);
        else if (!host.LoadScripts(args))
        {
            Console.Error.WriteLine("usage: Player [" + string.Join("|", Host.Alone) + "]...");
            return 1;
        }
        string line;
        while (!host.Ended && (line = Console.ReadLine()) != null) host.Command(line);
        if (!host.Ended) host.Quit();
        return 0;
    }
}
