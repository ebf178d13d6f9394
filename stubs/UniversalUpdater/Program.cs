// Plain stand-in for UniversalUpdater.exe, the updater that the messenger starts from its own folder
// to check for a new version. There is no update server here: it prints the arguments it got and exits.
using System;

static class Program
{
    static void Main(string[] args)
    {
        Console.WriteLine("UniversalUpdater " + string.Join(" ", args));
    }
}
