/*
 * Keeps a chat entry button in sync with ChatData: clicking it plays a sound and pushes a UIChat
 * panel, and each EVT_Chat_New event re-reads the unread total and the latest message to refresh
 * the red badge and the preview text.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace Tornevex
{
	// 聊天界面  聊天组件
	public class ChatCompUtil : MonoBehaviour 
	{
		/// <summary>
		/// Panel that receives the pushed UIChat; when it is left null, GlobalVar.LayerUI is used
		/// instead.
		/// </summary>
		public UIPanel pushParent;
		public void Start()
		{
			// 打开聊天界面
			GameObject btnOpenChat = UIPanel.FindObject(gameObject, "Button_chat").gameObject;
			UIPanel.BindListener(btnOpenChat, OnOpenChat, EventTriggerType.PointerClick);

			Singleton<EventManager>.Instance.AddListener(gameObject, EM_Event.EVT_Chat_New, (object value) =>
			{
				SetChat();
			});
			
			// Fills the badge and preview once on start, since the listener above only reacts to
			// messages that arrive later.
			InitChat();
		}
		
		private void OnOpenChat(BaseEventData eventData)
		{
			SoundManager.Instance.PlayOneShot("ui_common_click");
			if(pushParent != null)
			{
				pushParent.PushPanel<UIChat>();
			}
			else
			{
				GlobalVar.LayerUI.PushPanel<UIChat>();
			}
		}

		// 刷新聊天信息
		void SetChat()
		{
			InitChat();
		}

		// 初始化聊天栏
		void InitChat()
		{
			int count = Singleton<ChatData>.Instance.GetUnReadCountAll();
			// 小红点提示未读信息
			if (count > 0)
			{
				UIPanel.FindObject(gameObject, "Button_chat/Image").gameObject.SetActive(true);
				UIPanel.SetTextValue(gameObject, "Button_chat/Image/Text_num", count);
			}
			else
			{
				UIPanel.FindObject(gameObject, "Button_chat/Image").gameObject.SetActive(false);
			}
			
			cs.ChatUnitInfo lastInfo = Singleton<ChatData>.Instance.GetLastChatInfo();
			if (lastInfo != null)
			{
				UIPanel.SetTextValue(gameObject, "Text_chat", Singleton<ChatData>.Instance.GetChatText(lastInfo));
			}
			else
			{
				UIPanel.SetTextValue(gameObject, "Text_chat", string.Empty);
			}
		}
	}
}
