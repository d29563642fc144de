// Stand-in of the admob plug-in (an ad service: not rebuilt). It names the events and the
// handler type that the game's AdmobBehaviourScript wrapper and its callers use; no ad is ever
// loaded, so a load request reports onAdFailedToLoad to the rewarded-video handler.
namespace admob
{
    public class Admob
    {
        public delegate void AdmobEventHandler(string eventName, string msg);

        static Admob instance;

        public static Admob Instance()
        {
            if (instance == null) instance = new Admob();
            return instance;
        }

        public event AdmobEventHandler rewardedVideoEventHandler;

        public bool isRewardedVideoReady() { return false; }

        public void loadRewardedVideo(string unitId)
        {
            if (rewardedVideoEventHandler != null)
                rewardedVideoEventHandler(AdmobEvent.onAdFailedToLoad, "no ad service: " + unitId);
        }

        public void showRewardedVideo() { }
    }

    public class AdmobEvent
    {
        public const string onRewarded = "onRewarded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
    }
}
