/*
 * Starts the main scene, then reads standard input a line at a time until it ends. Each command
 * line is echoed, split into a command word and the rest, and handed to Execute, which calls Host.
 * A failed or unknown command prints an error and the loop goes on.
 */
using System;

/// <summary>
/// The start: loads MainScene, then reads the player's commands, one a line, from standard input:
/// click NAME, tap X Y, type NAME TEXT, wait SECONDS, show.
/// </summary>
public static class Program
{
    public static int Main()
    {
        Host.Start();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            // Blank lines and lines starting with # are skipped and not echoed.
            if (line == "" || line.StartsWith("#")) continue;

            Console.WriteLine("> " + line);
            // At most two parts, so "type Name hello world" keeps "hello world" whole as the
            // argument.
            var parts = line.Split(new[] { ' ' }, 2);
            var argument = parts.Length > 1 ? parts[1] : "";
            if (!Execute(parts[0], argument))
                Console.WriteLine(string.Format("error: cannot do '{0}'", line));
        }
        // The exit code is 0 even when commands failed.
        return 0;
    }

    private static bool Execute(string command, string argument)
    {
        float number;
        switch (command)
        {
            case "click":
                return Host.Click(argument);
            case "tap":
                // The coordinates must be split by a single space: "tap 10  20" gives three parts
                // and fails.
                var point = argument.Split(' ');
                float x, y;
                if (point.Length != 2 || !float.TryParse(point[0], out x) || !float.TryParse(point[1], out y)) return false;
                Host.Tap(x, y);
                return true;
            case "type":
                var field = argument.Split(new[] { ' ' }, 2);
                // "type Name" with no text sets the field to the empty string.
                return Host.Type(field[0], field.Length > 1 ? field[1] : "");
            case "wait":
                if (!float.TryParse(argument, out number)) return false;
                Host.Wait(number);
                return true;
            case "show":
                Console.Write(Host.Screen());
                return true;
            default:
                return false;
        }
    }
}
