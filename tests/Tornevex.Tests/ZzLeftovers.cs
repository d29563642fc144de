using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit.Sdk;

namespace Tornevex.Tests
{
    // TEMPORARY diagnostic: logs what a test leaves on the shared screen.
    public class LeftoversAttribute : BeforeAfterTestAttribute
    {
        static string Snap()
        {
            string s = "";
            foreach (string layer in new[] { "LayerUI", "LayerPop", "LayerMenu", "LayerGuide", "LayerSys", "LayerBattle" })
            {
                GameObject go = null;
                try { go = TornevexPlayer.Commands.Find("UIRoot/" + layer); } catch { }
                if (go == null) continue;
                foreach (Transform t in go.transform) if (t.gameObject.activeSelf) s += layer + "/" + t.name + " ";
            }
            try { var tip = TornevexPlayer.Commands.Find("UIRoot/LayerPop/UITip/panel/txtMsg"); if (tip != null) s += "[tip: " + tip.GetComponent<UnityEngine.UI.Text>().text + "] "; } catch { }
            try { s += "conn=" + Singleton<ConnectManager>.Instance.ConnState + " "; } catch { }
            try { s += "| money=" + Singleton<MoneyData>.Instance.GetMoney() + " lvl=" + Singleton<LevelData>.Instance.GetCurLevel() + " max=" + Singleton<StatisticsData>.Instance.GetMaxLevel() + " guild=" + Singleton<GuildData>.Instance.GetGuildId() + " pet=" + Singleton<PetData>.Instance.GetCurPartnerId() + " fashion=" + Singleton<FashionData>.Instance.GetCurFashionId(); } catch (Exception e) { s += e.GetType().Name; }
            return s;
        }
        string before;
        static LeftoversAttribute() { Debuger.IsDebug = true; var w = new StreamWriter("/tmp/game-err.log", true) { AutoFlush = true }; Console.SetError(TextWriter.Synchronized(w)); }
        public override void Before(MethodInfo m) { Debuger.IsDebug = true; UnityEngine.Debug.unityLogger.logEnabled = true; before = Snap(); Console.Error.WriteLine("######## BEGIN " + m.DeclaringType.Name + "." + m.Name); }
        public override void After(MethodInfo m)
        {
            string after = Snap();
            Console.Error.WriteLine("######## END " + m.DeclaringType.Name + "." + m.Name);
            File.AppendAllText("/tmp/leftovers.log", DateTime.Now.ToString("HH:mm:ss") + " " + m.DeclaringType.Name + "." + m.Name + "\n  before: " + before + "\n  after:  " + after + (before != after ? "   <<<<< DIFF" : "") + "\n");
        }
    }
}
