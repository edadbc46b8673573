using System;

// The example that does the host's part: starts the first scene, runs frames and takes typed commands.
public static class Program
{
    public static int Main(string[] args)
    {
        Console.WriteLine("host: nothing to start yet");
        return 0;
    }
}
