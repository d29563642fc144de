/*
 * A scrolling notice bar that plays queued messages one at a time. AddNotice appends to a list
 * that OnStart creates, so it must not be called before OnStart. A repeating 0.1-second timer
 * calls HandleNotices. While nothing is scrolling, it starts the next queued notice, or it asks
 * PopManager to close the notice bar when the queue is empty. The _isShowing flag is set when a
 * scroll starts and cleared when its tween completes.
 */
using System.Collections.Generic;
using cs;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Tornevex
{
	public class UINotice : UIPanel
	{
		protected override void InitPrefabPath()
		{
			this.prefab_path = "UI/Common/";
			this.prefab_name = "UINotice";
		}

		protected override void BindListeners()
		{
		}

		protected override void OnStart()
		{
			Debuger.Log("[UINotice] OnStart");
			// The scroll speed is a static field shared by every instance and is reset to 100
			// units per second on each start.
			UINotice.MOVE_SPEED = 100f;
			this._mask = base.FindObject("noticeBar/Mask");
			this._text = base.FindObject("noticeBar/Text");
			this._text.transform.localPosition = new Vector3(320f, this._text.transform.localPosition.y, this._text.transform.localPosition.z);
			this._notices = new List<string>();
			Singleton<TimeUtils>.Instance.SetTimer(base.gameObject, 0.1, delegate(int count)
			{
				this.HandleNotices(count);
			}, true);
		}

		public virtual void OnInit()
		{
			Debuger.Log("[UINotice OnInit]");
		}

		private void HandleNotices(int count)
		{
			if (this._isShowing)
			{
				return;
			}
			if (this._notices.Count == 0)
			{
				this.Close();
			}
			else
			{
				// The head of the queue is shown first and then removed, so notices play in the
				// order they were added.
				this.ShowOneNotice(this._notices[0]);
				this._notices.RemoveAt(0);
			}
		}

		private void ShowOneNotice(string notice)
		{
			this._isShowing = true;
			this.SetTextValue("noticeBar/Text", notice);
			// Every notice starts at local x = 320 before its tween is computed.
			this._text.transform.localPosition = new Vector3(320f, this._text.transform.localPosition.y, this._text.transform.localPosition.z);
			float x = this._mask.transform.GetComponent<RectTransform>().rect.position.x;
			float xMin = this._mask.transform.GetComponent<RectTransform>().rect.xMin;
			float x2 = this._text.transform.GetComponent<RectTransform>().rect.position.x;
			float preferredWidth = this._text.GetComponent<Text>().preferredWidth;
			// The tween distance is the mask's left reference minus the text's right reference. If
			// num = -300 and num2 = 200, then num3 = -500. The text then moves to 320 - 500 = -180
			// over |-500| / 100 = 5 seconds.
			float num = x + xMin;
			float num2 = x2 + preferredWidth;
			float num3 = num - num2;
			LeanTween.moveLocalX(this._text, 320f + num3, Mathf.Abs(num3 / UINotice.MOVE_SPEED)).setOnComplete(delegate()
			{
				this._isShowing = false;
			});
		}

		public void AddNotice(string notice)
		{
			this._notices.Add(notice);
		}

		public void Close()
		{
			Singleton<PopManager>.Instance.CloseNotice();
		}

		private static float MOVE_SPEED;

		private GameObject _mask;

		private GameObject _text;

		private List<string> _notices;

		private bool _isShowing;
	}
}
