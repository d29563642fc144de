using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using StandIn;
using TornevexPlayer;
using UnityEngine;
using Xunit;

namespace Tornevex.Tests
{
    // The README's session through the player's own commands, against an in-process server stand-in
    // on free loopback ports: guest login, server list, a refused entry while the server is down, then
    // the main screen with the player of the example data folder.
    public class LoginTests
    {
        const string GuestLogin = "LorvotoCanvas(Clone)/container/RegPanel(Clone)/btnGuest";
        const string EnterGame = "UIRoot/btnEnterGame";

        [Fact]
        public void GuestLoginReachesTheMainScreenWithThePlayersTexts()
        {
            GameServer server = new GameServer(Path.Combine(AppContext.BaseDirectory, "data"), FreePort(), null);
            Gateway gateway = new Gateway(server, FreePort());
            string shipped = Resources.Folder;
            string resources = Path.Combine(Path.GetTempPath(), "tornevex-login-" + gateway.Port);
            CopyResources(shipped, resources, gateway.Port);
            try
            {
                server.Start();
                gateway.Start();
                Resources.Folder = resources;
                PlayerLoop.Reset();
                Scenes.Register();
                UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
                StringWriter screen = new StringWriter();
                Commands player = new Commands(screen);

                WaitFor(player, screen, GuestLogin, null);
                player.Run("click " + GuestLogin);
                WaitFor(player, screen, EnterGame, null);

                server.Stop();
                screen.GetStringBuilder().Clear();
                player.Run("click " + EnterGame);
                Assert.Equal("", screen.ToString());
                WaitFor(player, screen, null, Singleton<LangData>.Instance.Get("client_lang_info_name_Connect_Fail_Tip"));

                server.Start();
                player.Run("click " + EnterGame);
                string main = WaitFor(player, screen, "UIRoot/u_top/box_money_top1/Text_gold_num", null);
                string[] received;
                lock (server.Received) received = server.Received.ToArray();
                Assert.Equal(new[] { "C2S_Login", "C2S_GetPlayerData", "C2S_SyncTime" }, received.Take(3));
                Assert.Contains("Text_gold_num \"" + BigInteger.FormatNumStr("125000") + "\"", main);
                Assert.Contains("Text_diamonds_num \"520\"", main);
                Assert.Contains("Text_grade \"12\"", main);

                player.Run("click UIRoot/u_top/Panel_rank/Button_setup");
                WaitFor(player, screen, null, "\"Aldric\"");
            }
            finally
            {
                Resources.Folder = shipped;
                gateway.Dispose();
                server.Dispose();
                PlayerLoop.Reset();
                Directory.Delete(resources, true);
            }
        }

        // Runs frames until the path is on the screen (or the text is), and gives the screen's dump.
        static string WaitFor(Commands player, StringWriter screen, string path, string text)
        {
            string dump = "";
            for (int i = 0; i < 150; i++)
            {
                player.Run("wait 0.2");
                screen.GetStringBuilder().Clear();
                player.Run("dump");
                dump = screen.ToString();
                if (text != null && dump.Contains(text)) return dump;
                if (path == null) continue;
                screen.GetStringBuilder().Clear();
                player.Run("dump " + path);
                if (!screen.ToString().StartsWith("error:")) return dump;
            }
            throw new Xunit.Sdk.XunitException("never on screen: " + (path ?? text) + "\n" + dump);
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
}
