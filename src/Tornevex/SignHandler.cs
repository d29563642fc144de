/*
 * On a successful sign-in, marks today as signed, then reads the signed day count and type. It
 * uses them to find the matching Sign_info row and appends that row's item to the player.
 */
namespace Tornevex
{
	using System;
	using System.Security.Cryptography;
	using UnityEngine;
	using Object = UnityEngine.Object;

	public class SignHandler : HandlerBase
	{
		public SignHandler()
		{
		}

		public void on_S2C_Sign(cs.S2C_Sign data)
		{
			if (data.ret == 0)
			{
				Singleton<SignData>.Instance.SetTodaySigned();
				int signedDays = Singleton<SignData>.Instance.GetSignedDays();
				int signedType = Singleton<SignData>.Instance.GetSignedType();
				Sign_info sign_info = Sign_info.Get(signedType, signedDays);
				cs.ItemInfo itemInfo = ItemUtils.GetItemInfo(sign_info.item_info);
				ItemUtils.AppendItemInfo(itemInfo);
			}
		}
	}
}
