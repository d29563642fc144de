// Stand-in of the admob plug-in (an ad service: not rebuilt). It names the events and the
// handler type that the game's AdmobBehaviourScript wrapper and its callers use; no ad is shown.
namespace admob
{
    public class Admob
    {
        public delegate void AdmobEventHandler(string eventName, string msg);
    }

    public class AdmobEvent
    {
        public const string onRewarded = "onRewarded";
        public const string onAdFailedToLoad = "onAdFailedToLoad";
    }
}
