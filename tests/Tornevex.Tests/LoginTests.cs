using System.IO;
using System.Linq;
using Xunit;

namespace Tornevex.Tests
{
    // The README's session through the player's own commands, against an in-process server stand-in
    // on free loopback ports: guest login, server list, a refused entry while the server is down, then
    // the main screen with the player of the example data folder.
    public class LoginTests
    {
        [Fact]
        public void GuestLoginReachesTheMainScreenWithThePlayersTexts()
        {
            using (GameSession game = new GameSession(false))
            {
                game.Server.Stop();
                Assert.Equal("", game.Run("click " + GameSession.EnterGame));
                game.WaitFor(null, Singleton<LangData>.Instance.Get("client_lang_info_name_Connect_Fail_Tip"));

                game.Server.Start();
                game.Run("click " + GameSession.EnterGame);
                string main = game.WaitFor(GameSession.MainScreen, null);
                Assert.Equal(new[] { "C2S_Login", "C2S_GetPlayerData", "C2S_SyncTime" }, game.Received().Take(3));
                Assert.Contains("Text_gold_num \"" + BigInteger.FormatNumStr("125000") + "\"", main);
                Assert.Contains("Text_diamonds_num \"520\"", main);
                Assert.Contains("Text_grade \"12\"", main);

                game.Run("click UIRoot/u_top/Panel_rank/Button_setup");
                game.WaitFor(null, "\"Aldric\"");
            }
        }

        [Fact]
        public void RefusedGameLoginShowsTheErrorAndClosesTheWaiting()
        {
            using (GameSession game = new GameSession(false))
            {
                using (game.Serve("S2C_Login", "{\"ret\": 1}"))
                {
                    game.Run("click " + GameSession.EnterGame);
                    game.WaitFor(null, "txtMsg \"Login Failed Error Code is1\"");
                    // the tips closed, the waiting overlay under them is gone too
                    for (int i = 0; i < 5 && !game.Run("dump UIRoot/LayerPop/UITip").StartsWith("error:"); i++)
                    {
                        game.Run("click UIRoot/LayerPop/UITip/panel/btnOkMid");
                        game.Run("wait 0.6");
                    }
                    Assert.DoesNotContain("UIWaiting", game.Run("dump UIRoot/LayerPop"));
                }
            }
        }
    }
}
