// The game's start: does the engine's part on the Unity stand-in in stubs/, nothing more. It loads the scenes of
// Scenes.cs for the channel given (OPPO when none is) and plays them from the commands typed on standard input.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

Scenes.Register(args.Length > 0 ? Enum.Parse<Constant.QuDaoType>(args[0]) : Constant.QuDaoType.OPPO);
Engine.Start(0);
for (string line; !Engine.Quit && (line = Console.ReadLine()) != null;)
{
    string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    float Number(int i) => float.Parse(word[i], CultureInfo.InvariantCulture);
    switch (word.Length > 0 ? word[0] : "")
    {
        case "wait" when word.Length == 2:
            Engine.Run(Number(1));
            break;
        case "hold" when word.Length == 3:
            Engine.Run(Number(1), true, Number(2));
            break;
        case "click" when word.Length == 3:
            GameObject target = GameObject.Find(word[1]);
            if (target == null)
            {
                Console.WriteLine("no active object " + word[1]);
                continue;
            }
            target.SendMessage(word[2]);
            // The frame of the tap, and the next, in which a scene that the tap loaded starts.
            Engine.Frame();
            Engine.Frame();
            break;
        default:
            Console.WriteLine("commands: wait S | hold S DX | click NAME METHOD");
            continue;
    }
    Console.WriteLine($"[scene {SceneManager.GetActiveScene().name}, state {Constant.instance.state}] {Engine.Seen()}");
}
