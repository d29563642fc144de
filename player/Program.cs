// The Unity player's part: it registers the scenes, loads the first one and runs frames, and takes
// typed commands on stdin (click, type, wait, dump, quit) in place of a touch screen.
using System;
using System.Collections.Concurrent;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace TornevexPlayer
{
    static class Program
    {
        static void Main()
        {
            Scenes.Register();
            SceneManager.LoadScene(Scenes.First);
            Commands commands = new Commands(Console.Out);
            BlockingCollection<string> lines = new BlockingCollection<string>();
            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null) lines.Add(line);
                lines.CompleteAdding();
            }) { IsBackground = true }.Start();
            while (!commands.Quit && !Application.quitRequested && !lines.IsCompleted)
            {
                string line;
                while (!commands.Quit && lines.TryTake(out line)) commands.Run(line);
                PlayerLoop.Frame();
                Thread.Sleep(15);
            }
        }
    }
}
