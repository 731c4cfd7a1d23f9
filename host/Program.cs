// The start command: runs the game in real time and reads the player's input, one command a line.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;

namespace Host
{
    /// <summary>
    /// Reads commands on a separate thread and runs the game loop on the main thread. Between
    /// commands it advances frames by measured real time, and after each command it prints the
    /// screen.
    /// </summary>
    public static class Program
    {
        const string Help = "commands: tap | press | release | click <Name> | back | key <KeyCode> | type <text> | background | foreground | wait <seconds> | screen | quit | " + Tools.Help;

        public static int Main(string[] args)
        {
            // Standard input is read on its own thread and handed over through this collection, so
            // a ReadLine that is waiting never stalls the frames.
            var lines = new BlockingCollection<string>();
            // A background thread, so a reader still blocked on ReadLine does not keep the process
            // alive after Main returns.
            var reader = new Thread(() =>
            {
                string line;
                while ((line = Console.In.ReadLine()) != null)
                    lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true };

            // Set before the Game is built, so every URL the game opens from then on is printed.
            UnityEngine.StandIn.Player.OpenURLHandler = url => Console.WriteLine("open url: " + url);
            var game = new Game();
            Console.WriteLine(Help);
            reader.Start();

            var clock = Stopwatch.StartNew();
            double last = 0;
            while (!game.Quit)
            {
                // A taken command replaces this pass's tick, and Execute resets last, so the time
                // the command took is not replayed as one long frame.
                if (lines.TryTake(out var line))
                {
                    if (!Execute(game, line.Trim(), clock, ref last))
                        break;
                    Console.Write(Game.Screen());
                    Console.Out.Flush();
                    continue;
                }
                // IsCompleted only holds once CompleteAdding has run and the queue is empty, so
                // every queued command runs before end of input stops the loop.
                if (lines.IsCompleted)
                    break;
                Tick(game, clock, ref last);
            }
            game.Exit();
            Console.WriteLine("bye");
            return 0;
        }

        /// <summary>Runs one frame of the real time that passed since the last one.</summary>
        static void Tick(Game game, Stopwatch clock, ref double last)
        {
            // Integer division: 1000 / 60 is 16 ms.
            Thread.Sleep(1000 / 60);
            double now = clock.Elapsed.TotalSeconds;
            // The step is capped at 0.1 s. A 2 s stall gives one 0.1 s frame, not a 2 s jump.
            game.Frame((float)Math.Min(now - last, 0.1));
            last = now;
        }

        static bool Execute(Game game, string line, Stopwatch clock, ref double last)
        {
            // The command is the text up to the first space, and the argument is the trimmed rest:
            // "click  Ok" gives "click" and "Ok".
            int space = line.IndexOf(' ');
            string cmd = space < 0 ? line : line.Substring(0, space);
            string arg = space < 0 ? "" : line.Substring(space + 1).Trim();
            switch (cmd)
            {
                // Nothing to run; the caller prints the screen afterwards.
                case "": case "screen": break;
                case "tap": game.Tap(); break;
                case "press": game.Press(); break;
                case "release": game.Release(); break;
                case "back": game.Back(); break;
                case "click":
                    if (!game.Click(arg))
                        Console.WriteLine("no active object named " + arg);
                    break;
                case "key":
                    if (Enum.TryParse(arg, true, out KeyCode key))
                        game.Key(key);
                    else
                        Console.WriteLine("unknown key " + arg);
                    break;
                case "type": game.Type(arg); break;
                case "background": UnityEngine.StandIn.Player.SendApplicationPause(true); break;
                case "foreground": UnityEngine.StandIn.Player.SendApplicationPause(false); break;
                case "wait":
                    // Unreadable text leaves seconds at 0, so the loop below runs no frames.
                    float.TryParse(arg, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds);
                    double end = clock.Elapsed.TotalSeconds + seconds;
                    while (clock.Elapsed.TotalSeconds < end && !game.Quit)
                        Tick(game, clock, ref last);
                    break;
                case "maptool": case "tile": case "prop": case "enemy": case "misc": case "mapsave": case "mapload": case "mapclear": case "simulate":
                    Tools.Execute(game, cmd, arg);
                    break;
                case "quit": return false;
                default: Console.WriteLine(Help); break;
            }
            last = clock.Elapsed.TotalSeconds;
            return true;
        }
    }
}
