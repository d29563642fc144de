/*
 * A popup panel, loaded from UI/pvefight/UIBuySkill, that confirms clearing skill cooldowns.
 * OnInit stores a callback and shows a cost of 10. OK closes the panel, clears SkillData
 * cooldowns, sends a clear request, then runs the callback. Cancel only closes the panel.
 */
using UnityEngine;
using cs;
using UnityEngine.EventSystems;

namespace Tornevex
{
	public class UIBuySkill : UIPanel
	{
		/// <summary>
		/// XLua's CSharpCallLua attribute lets a Lua function be passed as this delegate.
		/// </summary>
		[XLua.CSharpCallLua]
		public delegate void CallBack();
		GameObject _btnOk;                        //花钻确认
		GameObject _btnOkMid;                     
		GameObject _btnCancel;                    //花钻取消
		CallBack _callback;
		protected override void InitPrefabPath()
		{
			prefab_path = "UI/pvefight/";
			prefab_name = "UIBuySkill";
		}

		protected override void BindListeners()
		{
			this.BindListener("panel/btnOk", OnBtnOk, EventTriggerType.PointerClick);
			this.BindListener("panel/btnCancel", OnBtnCancel, EventTriggerType.PointerClick);
		}

		protected override void OnStart()
		{
			Debuger.Log("[UIBuySkill] OnStart");
		}
		public virtual void OnInit(CallBack callback)
		{
			Debuger.Log("[UIBuySkill OnInit]");
			_callback = callback;
			SetTextValue("panel/txtCost", 10);
		}
		void OnBtnOk(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			CloseSelf();
			// Cooldowns clear locally before the request is sent; no money is spent in this
			// handler.
			Singleton<SkillData>.Instance.ClearCD();		//施放技能立即去除CD
			C2S_FightClearSkill req = new C2S_FightClearSkill
			{
				oseq = Singleton<NetManager>.Instance.oseq,
				tm = Singleton<NetManager>.Instance.time,
			};
			Singleton<NetManager>.Instance.Send(req);
			if (_callback != null)
			{
				_callback();
			}
		}
		void OnBtnCancel(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_view_close");
			CloseSelf();
		}
	}
}
