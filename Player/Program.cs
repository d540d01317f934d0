// The console Player: boots the game from the command line, then runs one typed command per input line and prints the screen.
using System;

namespace Player
{
    public static class Program
    {
        public static int Main(string[] args)
        {
            Console.OutputEncoding = System.Text.Encoding.UTF8;
            try
            {
                Game.Boot(args);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            Console.WriteLine(Game.Screen());
            string line;
            while ((line = Console.ReadLine()) != null)
            {
                line = line.Trim();
                if (line.Length == 0 || line.StartsWith("#"))
                {
                    continue;
                }
                if (line == "quit" || line.StartsWith("quit "))
                {
                    break;
                }
                Console.WriteLine();
                Console.WriteLine("> " + line);
                Console.WriteLine(Game.Run(line));
            }
            return 0;
        }
    }
}
