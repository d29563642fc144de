using Lorvoto;
using TornevexPlayer;
using UnityEngine;
using Xunit;

namespace Tornevex.Tests
{
    // The account SDK's own panels, each in a session of its own (after its first guest login), the
    // game started again as a player reopens it: auto-login of the saved account, the login panel
    // it falls back to and the phone login reached from there, binding a phone, a new password by
    // email, and the gateway stand-in refusing each.
    public class LorvotoTests
    {
        const string Panels = "LorvotoCanvas(Clone)/container/";

        static void Restart(GameSession game, string account)
        {
            if (account != null) PlayerPrefs.SetString("lorvoto_account", account);
            PlayerLoop.Reset();
            Scenes.Register();
            UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        }

        static void WaitGone(GameSession game, string path)
        {
            for (int i = 0; i < 100 && !game.Run("dump " + path).StartsWith("error:"); i++) game.Run("wait 0.2");
            Assert.StartsWith("error:", game.Run("dump " + path));
        }

        [Fact]
        public void ASavedAccountWithAWrongPasswordFallsBackToTheLoginPanelWhereItLogsInAgain()
        {
            using (GameSession game = new GameSession(false))
            {
                string account = Lorvoto.Lorvoto.Instance.Account;
                string password = Lorvoto.Lorvoto.Instance.Password;
                Assert.StartsWith("guest_", account);

                Lorvoto.Lorvoto.Instance.Password = "wrong";
                Restart(game, null);
                game.WaitFor(Panels + "AutoLoginPanel(Clone)", null);
                game.WaitFor(null, LorvotoLang.Lang("@ErrorCode_1001"));
                string panel = Panels + "LoginPanel(Clone)/";
                game.WaitFor(panel + "btnLogin", null);

                // no password: nothing is sent (the gateway would take a guest with none)
                game.Run("type " + panel + "account " + account);
                game.Run("click " + panel + "btnLogin");
                game.Run("wait 1");
                Assert.False(game.Run("dump " + panel + "btnLogin").StartsWith("error:"));
                Assert.Equal("wrong", Lorvoto.Lorvoto.Instance.Password);

                game.Run("type " + panel + "password " + password);
                game.Run("click " + panel + "btnLogin");
                WaitGone(game, "LorvotoCanvas(Clone)");
                Assert.Contains("serverName \"Tornevex 1\"", game.WaitFor(GameSession.EnterGame, null));
                Assert.Equal(password, Lorvoto.Lorvoto.Instance.Password);
            }
        }

        [Fact]
        public void ChangingTheSavedAccountLeadsToAPhoneLoginThatWaitsForItsCode()
        {
            using (GameSession game = new GameSession(false))
            {
                Restart(game, null);
                game.WaitFor(Panels + "AutoLoginPanel(Clone)", null);
                game.Run("click " + Panels + "AutoLoginPanel(Clone)/btnChange");
                game.WaitFor(Panels + "LoginPanel(Clone)", null);
                game.Run("click " + Panels + "LoginPanel(Clone)/btnPhoneLogin");
                string panel = Panels + "PhoneLoginPanel(Clone)/";
                game.WaitFor(panel + "btnLogin", null);

                game.Run("type " + panel + "phone 13800000000");
                game.Run("click " + panel + "btnPhoneCode");
                game.WaitFor(null, "\"60s\"");
                // no code: nothing is sent (the gateway would take any)
                game.Run("click " + panel + "btnLogin");
                game.Run("wait 1");
                Assert.False(game.Run("dump " + panel + "btnLogin").StartsWith("error:"));

                game.Run("type " + panel + "code 4821");
                game.Run("click " + panel + "btnLogin");
                WaitGone(game, "LorvotoCanvas(Clone)");
                Assert.Contains("serverName \"Tornevex 1\"", game.WaitFor(GameSession.EnterGame, null));
                Assert.Equal("13800000000", Lorvoto.Lorvoto.Instance.Account);
            }
        }

        [Fact]
        public void ASavedAccountLogsInByItself()
        {
            using (GameSession game = new GameSession(false))
            {
                string account = Lorvoto.Lorvoto.Instance.Account;
                Restart(game, null);
                Assert.Contains(LorvotoLang.Lang("@auto_logining", account), game.WaitFor(Panels + "AutoLoginPanel(Clone)", null));
                game.WaitFor(GameSession.EnterGame, null);
                WaitGone(game, "LorvotoCanvas(Clone)");
            }
        }

        [Fact]
        public void ARegisteredNameIsAskedToBindAPhoneAndABindWithoutCodeIsRefused()
        {
            using (GameSession game = new GameSession(false))
            {
                Restart(game, string.Empty);
                game.WaitFor(Panels + "RegPanel(Clone)", null);
                game.Run("type " + Panels + "RegPanel(Clone)/account aldric");
                game.Run("type " + Panels + "RegPanel(Clone)/password secret");
                game.Run("click " + Panels + "RegPanel(Clone)/btnReg");
                string panel = Panels + "BindingPanel(Clone)/";
                game.WaitFor(panel + "btnBinding", null);
                Assert.Equal("aldric", Lorvoto.Lorvoto.Instance.Account);

                game.Run("type " + panel + "phone 13800000000");
                game.Run("click " + panel + "btnPhoneCode");
                game.WaitFor(null, "\"60s\"");
                game.Run("click " + panel + "btnBinding");
                game.WaitFor(null, LorvotoLang.Lang("@ErrorCode_1006"));
                Assert.False(game.Run("dump " + panel + "btnBinding").StartsWith("error:"));

                game.Run("type " + panel + "code 4821");
                game.Run("click " + panel + "btnBinding");
                WaitGone(game, "LorvotoCanvas(Clone)");
                game.WaitFor(GameSession.EnterGame, null);
            }
        }

        [Fact]
        public void ANewPasswordByEmailIsSavedAndAChangeWithoutCodeIsRefused()
        {
            using (GameSession game = new GameSession(false))
            {
                // from the login panel that a refused saved account falls back to
                string account = Lorvoto.Lorvoto.Instance.Account;
                Lorvoto.Lorvoto.Instance.Password = "wrong";
                Restart(game, null);
                game.WaitFor(Panels + "LoginPanel(Clone)/btnForget", null);
                game.Run("click " + Panels + "LoginPanel(Clone)/btnForget");
                string panel = Panels + "ChangePasswordPanel(Clone)/";
                game.WaitFor(panel + "btnChange", null);
                game.Run("click " + panel + "btnEmail");
                game.Run("type " + panel + "emailText aldric@mail.test");
                game.Run("type " + panel + "password newsecret");
                game.Run("click " + panel + "btnEmailCode");
                game.WaitFor(null, "\"60s\"");
                game.Run("click " + panel + "btnChange");
                game.WaitFor(null, LorvotoLang.Lang("@ErrorCode_1007"));
                Assert.Equal(account, Lorvoto.Lorvoto.Instance.Account);

                game.Run("type " + panel + "code_email 5093");
                game.Run("click " + panel + "btnChange");
                game.WaitFor(Panels + "LoginPanel(Clone)", null);
                Assert.Equal("aldric@mail.test", Lorvoto.Lorvoto.Instance.Account);
                Assert.Equal("newsecret", Lorvoto.Lorvoto.Instance.Password);
            }
        }
    }
}
