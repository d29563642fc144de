/*
 * Routes each incoming network packet to game-side handler methods by a naming convention. The
 * constructor fills one list of handler objects. OnReceive first passes the packet to the network
 * manager. It then builds a method name from "on_" plus the packet's message-type string and looks
 * that name up by reflection on each handler, in list order. Each handler that has a matching
 * method is called with the packet data. Finally the packet and the name go to the current root
 * object, if one is set.
 */
namespace Tornevex
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class HandlersManager : Singleton<HandlersManager>
	{
		private ArrayList _handlers;

		public HandlersManager()
		{
			this._handlers = new ArrayList();
			this.Init();
		}

		private void Init()
		{
			this._handlers.Add(new PushHandler());
			this._handlers.Add(new LoginHandler());
			this._handlers.Add(new GetPlayerDataHandler());
			this._handlers.Add(new AltarHandler());
			this._handlers.Add(new ArenaHandler());
			this._handlers.Add(new CardHandler());
			this._handlers.Add(new CardFBHandler());
			this._handlers.Add(new DefendHandler());
			this._handlers.Add(new MineHandler());
			this._handlers.Add(new GuildHandler());
			this._handlers.Add(new GuildWarHandler());
			this._handlers.Add(new SyncTimeHandler());
			this._handlers.Add(new MailHandler());
			this._handlers.Add(new ChatHandler());
			this._handlers.Add(new WarPathHandler());
			this._handlers.Add(new RebornHandler());
			this._handlers.Add(new LevelHandler());
			this._handlers.Add(new HolidayHandler());
			this._handlers.Add(new FashionHandler());
			this._handlers.Add(new HorseHandler());
			this._handlers.Add(new AchievementHandler());
			this._handlers.Add(new ShopHandler());
			this._handlers.Add(new TaskHandler());
			this._handlers.Add(new SignHandler());
			this._handlers.Add(new EquipHandler());
			this._handlers.Add(new OfflineGoldHandler());
			this._handlers.Add(new WeaponHandler());
			this._handlers.Add(new WeaponTaskHandler());
			this._handlers.Add(new LocalizationHandler());
		}

		public void OnReceive(NetPacket packet)
		{
			Singleton<NetManager>.Instance.Receive(packet);
			// The handler methods are named on_ plus the message name, such as on_S2C_Sign, so
			// this string must match those names exactly.
			string text = "on_" + GameUtils.Get_cs_ID_string(packet.MessageType);
			IEnumerator enumerator = this._handlers.GetEnumerator();
			{
				while (enumerator.MoveNext())
				{
					object obj = enumerator.Current;
					HandlerBase handlerBase = (HandlerBase)obj;
					global::System.Reflection.MethodInfo method = handlerBase.GetType().GetMethod(text);
					if (method != null)
					{
						// Handlers sharing a name all run. An exception thrown inside one arrives
						// wrapped by reflection and skips the remaining handlers and the root
						// call.
						method.Invoke(handlerBase, new object[]
						{
							packet.Data
						});
					}
				}
			}
			if (GlobalVar.CurrentRoot != null)
			{
				GlobalVar.CurrentRoot.OnReceiveMessage(packet, text);
			}
		}
	}
}
