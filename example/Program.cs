using System;
using UnityEngine;

/// <summary>
/// Starts the scene named on the command line (Tamago by default) and plays it from the commands
/// typed on standard input; after each command it prints the texts that appeared or changed.
/// </summary>
public static class Program
{
    const string Help = "commands: screen | tap NAME | type NAME TEXT | wait SECONDS | hold SECONDS | touch NAME | load SCENE | quit";

    public static void Main(string[] args)
    {
        Scenes.Register();
        Host.Load(args.Length > 0 ? args[0] : "Tamago");
        Host.Frame();
        Console.WriteLine(Help);
        Console.Write(Host.Changes());
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
            {
                continue;
            }
            string arg = words.Length > 1 ? words[1] : string.Empty;
            string error = null;
            switch (words[0])
            {
                case "quit":
                    return;
                case "screen":
                    Console.Write(Host.Screen());
                    continue;
                case "tap":
                    error = Host.Tap(arg);
                    break;
                case "type":
                    string[] field = arg.Split(' ', 2);
                    error = Host.TypeInto(field[0], field.Length > 1 ? field[1] : string.Empty);
                    break;
                case "wait":
                    Host.Run(Seconds(arg));
                    break;
                case "hold":
                    Host.Hold(Seconds(arg));
                    break;
                case "touch":
                    error = Host.Touch(arg);
                    break;
                case "load":
                    Host.Load(arg);
                    Host.Frame();
                    break;
                default:
                    error = Help;
                    break;
            }
            Console.Write(error == null ? Host.Changes() : error + "\n");
        }
    }

    static float Seconds(string text)
    {
        return float.TryParse(text, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds) ? seconds : 1f;
    }
}
