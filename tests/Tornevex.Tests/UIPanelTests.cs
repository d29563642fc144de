using Tornevex;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tornevex.Tests
{
    // A screen runs on the engine stand-in without its art: pushed on a root as UIMain pushes it,
    // a click on one of its buttons changes what it shows, and CloseSelf takes it away.
    public class UIPanelTests
    {
        class TestRoot : UIRoot
        {
            protected override void InitPrefabPath()
            {
                prefab_path = "UI/Main/";
                prefab_name = "UIMain";
            }

            protected override void BindListeners() { }

            protected override void OnStart() { }
        }

        [Fact]
        public void MailScreenShowsTheUnreadCountOfTheTabClickedAndCloses()
        {
            PlayerLoop.Reset();
            GlobalVar.Me = new cs.PlayerInfo();
            GlobalVar.Me.msgCountData = new cs.MsgCountInfo { system_unread_count = 3, social_unread_count = 5 };
            TestRoot root = new GameObject("Main").AddComponent<TestRoot>();
            PlayerLoop.Frame();

            UIMail mail = root.PushPanel<UIMail>();
            Assert.Equal(1, root.stack.Size());
            Text unread = mail.FindComponent<Text>("txtUnread");
            Assert.Equal("3", unread.text);

            mail.FindComponent<Button>("btnSocial").Press();
            Assert.Equal("5", unread.text);
            Assert.True(mail.FindObject("btnSocial/imgSelect").activeSelf);
            Assert.False(mail.FindObject("btnSystem/imgSelect").activeSelf);

            GameObject screen = mail.gameObject;
            mail.CloseSelf();
            PlayerLoop.Run(0.6f);
            Assert.Equal(0, root.stack.Size());
            Assert.True(screen == null);
        }
    }
}
