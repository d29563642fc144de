/*
 * A singleton that opens pop-up panels: waiting overlays, message tips, item lists, floating tips,
 * notices and open screens. Most of them go onto GlobalVar.LayerPop, while notices go onto
 * GlobalVar.LayerSys. The waiting panel and the notice panel are kept in fields, so repeated show
 * calls reuse one instance until the matching close call clears the field.
 */
using cs;
using System;
using System.Collections.Generic;
using UnityEngine;
using XLua;

namespace Tornevex
{
    public class PopManager : Singleton<PopManager>
    {
        #region 短暂等待框
        /// <summary>
        /// This XLua attribute lets a Lua function be converted to this delegate, so Lua code can
        /// pass its own tip callbacks.
        /// </summary>
        [CSharpCallLua]
        public delegate void PopCallBack(string result);
        /// <summary>
        /// This field is non-null while a waiting panel is open; ShowWaiting and CloseWaiting both
        /// key off it.
        /// </summary>
        UIWaiting _waiting = null;
        public void ShowWaiting()
        {
            // A second ShowWaiting while one is open does nothing, so overlapping requests share
            // one overlay and a single CloseWaiting removes it.
            if (_waiting != null)
            {
                return;
            }
            // Without a pop layer no panel is pushed and _waiting stays null, so a later
            // CloseWaiting returns early.
            if(GlobalVar.LayerPop != null)
            _waiting = GlobalVar.LayerPop.PushPanel<UIWaiting>();
        }
        public void CloseWaiting()
        {
            if (_waiting == null)
            {  return; }
            if ( _waiting.gameObject == null)
            { return; }
            _waiting.gameObject.SetActive(false);
            _waiting.CloseSelfOnly();
            _waiting = null;
        }
        #endregion
       
        public PopCallBack DefaultCb;

        public PopManager()
        {
            // The constructor sets DefaultCb to a no-op, which is the fallback for a missing
            // cancel callback.
            DefaultCb = DoNothing;
        }

        #region 对话提示框
        static void DoNothing(string result)
        {
        }
        UITip _tip = null;
        public UITip ShowTip(string title, string msg, PopCallBack okCallBack, PopCallBack cancelCallBack)
        {
            // A null cancel callback is replaced by DefaultCb before the panel is pushed.
            if (cancelCallBack == null)//调用canceCallBack为空，nochange
                cancelCallBack = DefaultCb;

            _tip = GlobalVar.LayerPop.PushPanel<UITip>(title, msg, okCallBack, cancelCallBack);
            return _tip;
        }
        /// <summary>
        /// Unlike the four-argument overload, this one passes null as the cancel callback instead
        /// of DefaultCb.
        /// </summary>
        public UITip ShowTip(string title, string msg, PopCallBack okCallBack = null)
        {
            _tip = GlobalVar.LayerPop.PushPanel<UITip>(title, msg, okCallBack, null);
            return _tip;
        }
        public UITip ShowTip(string msg) {
            _tip = GlobalVar.LayerPop.PushPanel<UITip>(Singleton<LangData>.Instance.Get("client_lang_info_name_Tip_Title"), msg, null, null);
            return _tip ;
        }


        UITipWithTitle _tipWithTitle = null;
        public UITipWithTitle ShowTipWithTitle(string title, string msg)
        {
            _tipWithTitle = GlobalVar.LayerPop.PushPanel<UITipWithTitle>(title, msg, null);
            return _tipWithTitle;
        }

        /// <summary>
        /// no Title
        /// </summary>
        /// <param name="okCallBack"></param>
        /// <param name="cancelCallBack"></param>
        /// <param name="msg"></param>
        /// <returns></returns>
        public UITip ShowTip(string msg ,PopCallBack okCallBack, PopCallBack cancelCallBack = null)
        {
            // In this message-first overload, a missing cancel callback falls back to DefaultCb,
            // and the title is the localized tip title.
            if (cancelCallBack == null)
            {
                cancelCallBack = DefaultCb;
            }
            _tip = GlobalVar.LayerPop.PushPanel<UITip>(Singleton<LangData>.Instance.Get("client_lang_info_name_Tip_Title"),msg, okCallBack, cancelCallBack);
            return _tip;
        }
        public UIItemsTip ShowItemsTip(List<ItemInfo> itemInfos, PopCallBack callBack = null)
        {
            List<ItemDetailInfo> itemsDetailInfo = ItemUtils.GetItemDetailInfos(itemInfos);
            return ShowItemsTip(itemsDetailInfo, callBack);
        }
        public UIItemsGet ShowItemGetWindow(List<ItemDetailInfo> itemDetailInfos, string msg, PopCallBack okCallBack = null)
        {
            return GlobalVar.LayerPop.PushPanel<UIItemsGet>(itemDetailInfos, msg,okCallBack);
        }
        public UIItemsTip ShowItemsTip(List<ItemDetailInfo> itemDetailInfos, PopCallBack callBack = null)
        {
            return GlobalVar.LayerPop.PushPanel<UIItemsTip>(itemDetailInfos, callBack);
        }

        /// <summary>
        /// 有默认弹窗消息
        /// </summary>
        /// <param name="ret"></param>
        /// <param name="okCallBack"></param>
        /// <returns></returns>
        public UITip ShowRetTip(int ret, PopCallBack okCallBack = null)
        {
            // The return code selects the localized text by suffix, e.g. ret 5 reads key
            // retcode_lang_info_lang_5; the tip's title is empty.
            string msg = Singleton<LangData>.Instance.Get("retcode_lang_info_lang_" + ret);
            msg = string.Format("{0}", msg);
            _tip = GlobalVar.LayerPop.PushPanel<UITip>(string.Empty, msg, okCallBack, null);
            return _tip;
        }
        #endregion

        #region 广播提示框

        public void ShowFloatTip(string tip)
        {
            // Index 0 gives the floating tip no start delay.
            GlobalVar.LayerPop.PushPanel<UIFloatItemTip>(tip,0);
        }
        #endregion
        public void ShowFloatItemsTip(List<ItemInfo> items)
        {
            // Each item gets its own floating panel with its position i as its index, so the tips
            // start 0.3 s apart.
            for(int i = 0 ; i < items.Count ; i++)
            {
                ItemDetailInfo info = ItemUtils.GetItemDetailInfo(items[i]);
                // The first item with no details or an empty name ends the loop, so the items
                // after it get no tip.
                if (info == null || info.name.Equals(String.Empty))
                {
                    return;
                }
                // For example, name Gold with count 10 reads "Gold + 10".
                string content = info.name + " + " + info.count;
                GlobalVar.LayerPop.PushPanel<UIFloatItemTip>(content, i);
            }
            
        }

        #region 公告
        UINotice _notice = null;
        public void ShowNotice(string notice)
        {
            // Only the first ShowNotice pushes a panel; later notices are appended to that same
            // panel until CloseNotice is called.
            if (_notice == null)
            {
                _notice = GlobalVar.LayerSys.PushPanel<UINotice>();
            }
            _notice.AddNotice(notice);
        }
        public void CloseNotice()
        {
            if (_notice == null)
            {
                return;
            }
            _notice.CloseSelfOnly();
            // Clearing the field makes the next ShowNotice create a new panel.
            _notice = null;
        }
        #endregion

        #region 开启界面
        public void ShowOpen(string icon,string desc, PopCallBack callBack)
        {
            GlobalVar.LayerPop.PushPanel<UIOpen>(icon,desc,callBack);
        }
        #endregion
    }
}
