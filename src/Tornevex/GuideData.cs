/*
 * Runs the tutorial-guide flow: a timer calls CheckGuide, which scans the cached guides the player
 * has not done and queues every one whose conditions all hold. The first queued guide is started.
 * GuideStart prepares items and clears the UI layers, then pushes a UIGuide panel whose callback
 * is GuideEnd. GuideEnd drops the guide from both lists and starts the next queued one. Done state
 * lives in the player's guide id list; SetGuideDone adds to it and notifies the server.
 */
namespace Tornevex{
  using System;
  using System.Reflection;
  using XLua;
  using System.Collections.Generic;
  using UnityEngine;
  using UnityEngine.UI;
  using System.Linq;
  using cs;

    public class GuideData : Singleton<GuideData>
    {
        
        /// <summary>
        /// Built on first use by GetUnfinishedGuides and set back to null by Clear, so the next
        /// call rebuilds it from the player's current done list.
        /// </summary>
        private List<Guide_info> _unfininishedGuides;
        
        /// <summary>
        /// Guides waiting to run, in scan order. CheckGuide adds nothing while it holds entries, so
        /// a new scan happens only after GuideEnd has emptied it.
        /// </summary>
        private List<Guide_info> _guidesTodo;
        
        private bool isNoticeShowed = false;
        
        //ctor
        public GuideData()
        {
            _guidesTodo = new List<Guide_info>();
        }
        
        //初始化
        public  void Init()
        {
            
            // Only the queue is emptied here; the unfinished cache stays until Clear.
            _guidesTodo.Clear();
        }
        
        public  void Start()
        {
            // Registers a timer on the current root object whose callback runs CheckGuide each
            // time it fires.
            Singleton<TimeUtils>.Instance.SetTimer(GlobalVar.CurrentRoot.rootGameObject, 1d, new Timer.CallBack((count) =>
            {
                CheckGuide();
            }), true);
        }
        
        public  List<Guide_info> GetUnfinishedGuides()
        {
            
            if (_unfininishedGuides != null) return _unfininishedGuides;
            
            _unfininishedGuides = new List<Guide_info>();
            
            foreach (var g in Guide_info.GetAll().Values)
            {
                if (!IsGuideDone(g))
                {
                    _unfininishedGuides.Add(g);
                }
            }
            
            return _unfininishedGuides;
        }
        
        public  void CheckGuide()
        {
            
            if (Singleton<AssetManager>.Instance.sh) return;
            // A guide is already running or waiting, so scanning now would queue duplicates.
            if (_guidesTodo.Count > 0) return;
            
            foreach (var g in GetUnfinishedGuides())
            {
                // The cache can hold guides marked done after it was built, so the done list is
                // checked again.
                if (IsGuideDone(g)) continue;
                
                bool allYes = true;
                
                foreach (var cond in g.conditions)
                {
                    // The && short-circuits, so once one condition fails the later ones are not
                    // evaluated. A guide with no conditions always qualifies.
                    allYes = allYes && cond.IsYes();
                }
                
                if (allYes)
                {
                    _guidesTodo.Add(g);
                }
            }
            
            if (_guidesTodo.Count > 0)
            {
                GuideStart(_guidesTodo[0]);
            }
        }
        
        public  bool IsGuideDone(Guide_info guide)
        {
            return IsGuideDone(guide.id);
        }
        
        public  bool IsGuideDone(int id)
        {
            return GlobalVar.Me.guideData.guides.Contains(id);
        }
        
        public  void SetGuideDone(Guide_info guide)
        {
            if (!GlobalVar.Me.guideData.guides.Contains(guide.id))
            {
                GlobalVar.Me.guideData.guides.Add(guide.id);
                //保存新手引导
                var save_req = new C2S_GuideSave { oseq = Singleton<NetManager>.Instance.oseq, tm = Singleton<NetManager>.Instance.time, guide_id = guide.id };
                Singleton<NetManager>.Instance.Send(save_req);
                //请求引导奖励
                if (guide.msgId != 0)
                {
                    var reward_req = new C2S_GuideReqMsg { oseq = Singleton<NetManager>.Instance.oseq, tm = Singleton<NetManager>.Instance.time, guide_id = guide.id, message_id = guide.msgId };
                    Singleton<NetManager>.Instance.Send(reward_req);
                }
            }
        }
        
        /// <summary>
        /// Starts the guide with the given id at once. It skips the condition check and the queue,
        /// but GuideEnd still runs when it finishes.
        /// </summary>
        public  void DebugGuide(int id)
        {
            
            var guide = Guide_info.Get(id);
            if (guide != null)
            {
                GuideStart(guide);
            }
        
        }
        
        private  void GuideStart(Guide_info guide)
        {
            Debuger.LogFormat("[Guide]引导开始<guide_id={0}>:{1}", guide.id, guide.desc);
            
            // With no steps there is nothing to show. GuideEnd runs first and may start the next
            // queued guide before this one is marked done.
            if (guide.steps.Count == 0)
            {
                GuideEnd(guide);
                SetGuideDone(guide);
                return;
            }
            GuideDataPrepare(guide);
            GuideUIPrepare(guide);
            // Shows the guide panel, which calls GuideEnd with this guide when it closes.
            GlobalVar.LayerGuide.PushPanel<UIGuide>(guide, new UIGuide.CallBack(GuideEnd));
            
        }
        
        private  void GuideEnd(Guide_info guide)
        {
            Debuger.LogFormat("[Guide]引导结束<guide_id={0}>:{1}", guide.id, guide.desc);
            
            if (_guidesTodo.Contains(guide))
            {
                _guidesTodo.Remove(guide);
            }
            if (_unfininishedGuides.Contains(guide))
            {
                _unfininishedGuides.Remove(guide);
            }
            
            // Chains the queue. With [A, B], ending A removes it and starts B. Ending B empties
            // the queue, so the next timer tick scans again.
            if (_guidesTodo.Count > 0)
            {
                GuideStart(_guidesTodo[0]);
            }
        }
        
        /// <summary>
        /// Closes every panel on the menu, UI and guide layers so the guide starts on an empty
        /// screen.
        /// </summary>
        public  void GuideUIPrepare(Guide_info guide)
        {
            GlobalVar.LayerMenu.PopAllPanel();
            GlobalVar.LayerUI.PopAllPanel();
            GlobalVar.LayerGuide.PopAllPanel();
        }
        
        public  void GuideDataPrepare(Guide_info guide)
        {
            // The check uses items, but the items added locally come from pre_itemInfo. The server
            // is then asked to grant them for this guide.
            if (guide.items.Count > 0)
            {
                //前置道具
                ItemUtils.AppendItemInfos(ItemUtils.GetItemInfos(guide.pre_itemInfo));
                var pre_req = new C2S_GuideReqPreItem { oseq = Singleton<NetManager>.Instance.oseq, tm = Singleton<NetManager>.Instance.time, guide_id = guide.id };
                Singleton<NetManager>.Instance.Send(pre_req);
            }
          
        }
        
        public  void Clear()
        {
            
            _unfininishedGuides = null;
            _guidesTodo.Clear();
        }
        
        
    }
}
