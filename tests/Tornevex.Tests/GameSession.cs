using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using StandIn;
using TornevexPlayer;
using UnityEngine;
using Xunit;

namespace Tornevex.Tests
{
    // The game as a player runs it, for the tests of the features: the server stand-in and its gateway
    // in-process on free loopback ports, the player's scenes and commands, a guest logged in and on
    // the main screen. The tests of the collection "Game" share one session.
    public class GameSession : IDisposable
    {
        public const string GuestLogin = "LorvotoCanvas(Clone)/container/RegPanel(Clone)/btnGuest";
        public const string EnterGame = "UIRoot/btnEnterGame";
        public const string MainScreen = "UIRoot/u_top/box_money_top1/Text_gold_num";
        public const string EquipMenu = "UIRoot/LayerMenu/UIEquip";

        public readonly GameServer Server;
        public readonly Gateway Gateway;
        public readonly Commands Player;
        readonly StringWriter screen = new StringWriter();
        readonly string shipped = Resources.Folder;
        readonly string resources;

        public GameSession() : this(true) { }

        // A session on another data folder (the input of its run) than the shipped one.
        internal GameSession(bool enter, string data = null)
        {
            Server = new GameServer(data ?? Path.Combine(AppContext.BaseDirectory, "data"), FreePort(), null);
            Gateway = new Gateway(Server, FreePort());
            resources = Path.Combine(Path.GetTempPath(), "tornevex-game-" + Gateway.Port);
            CopyResources(shipped, resources, Gateway.Port);
            Server.Start();
            Gateway.Start();
            Resources.Folder = resources;
            PlayerLoop.Reset();
            // a new device: no account saved by the SDK of an earlier session
            PlayerPrefs.SetString("lorvoto_account", string.Empty);
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
            Player = new Commands(screen);
            WaitFor(GuestLogin, null);
            Run("click " + GuestLogin);
            WaitFor(EnterGame, null);
            if (!enter) return;
            Run("click " + EnterGame);
            WaitFor(MainScreen, null);
            // the main screen adds its equip menu a moment later, closing any menu opened before it
            WaitFor(EquipMenu, null);
            // the settings' boss reminder off: a boss the idle fight can't beat gives up with no tip
            // in the middle of another test
            Singleton<SettingData>.Instance.SetBossLoseWarning(2);
        }

        // What a typed command prints.
        public string Run(string command)
        {
            screen.GetStringBuilder().Clear();
            Player.Run(command);
            return screen.ToString();
        }

        // The C2S messages the server has had, in order.
        public string[] Received()
        {
            lock (Server.Received) return Server.Received.ToArray();
        }

        // Runs frames until the path is on the screen (or the text is), and gives the screen's dump.
        public string WaitFor(string path, string text)
        {
            string dump = "";
            for (int i = 0; i < 150; i++)
            {
                Run("wait 0.2");
                dump = Run("dump");
                if (text != null && dump.Contains(text)) return dump;
                if (path != null && !Run("dump " + path).StartsWith("error:")) return dump;
            }
            throw new Xunit.Sdk.XunitException("never on screen: " + (path ?? text) + "\n" + dump);
        }

        // The server answers that request from the given text until the returned object is disposed.
        public IDisposable Serve(string name, string json) { return new Served(Path.Combine(Server.DataFolder, name + ".json"), json); }

        sealed class Served : IDisposable
        {
            readonly string file, old;

            public Served(string file, string json)
            {
                this.file = file;
                old = File.ReadAllText(file);
                File.WriteAllText(file, json);
            }

            public void Dispose() { File.WriteAllText(file, old); }
        }

        public void Dispose()
        {
            Resources.Folder = shipped;
            // the session ends as a dropped connection: the next one waits for none of its requests
            Singleton<NetManager>.Instance.OnMessageTimeout();
            Gateway.Dispose();
            Server.Dispose();
            PlayerLoop.Reset();
            Directory.Delete(resources, true);
        }

        // The shipped data files, with the remote config's address moved to the gateway's port.
        static void CopyResources(string from, string to, int port)
        {
            foreach (string file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(to, Path.GetRelativePath(from, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target, true);
            }
            string config = Path.Combine(to, "LoadingConfig.json");
            File.WriteAllText(config, File.ReadAllText(config).Replace("127.0.0.1:18080", "127.0.0.1:" + port));
        }

        static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameSession> { }
}
