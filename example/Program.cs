using System;

/// <summary>
/// Starts the game and plays it from standard input, one command a line.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Host.Boot();
        Host.PrintScreen(Console.Out);
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            if (Host.Execute(line))
                Host.PrintScreen(Console.Out);
        }
    }
}
