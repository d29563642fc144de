using UnityEngine;
using UnityEngine.UI;

namespace Lorvoto
{
public class LoginScript : BaseScript
{
	public InputField account;
	public InputField password;

	public void OnLogin()
	{
		if (!string.IsNullOrEmpty (account.text) && !string.IsNullOrEmpty (password.text))
		{
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetLoginUrl (account.text, password.text), TokenCallback);
		}
	}

	public void OnReg()
	{
		LorvotoCanvas.instance.ToState (LorvotoCanvas.STATE_USER_REG);
	}

	public void OnPhoneLogin()
	{
		LorvotoCanvas.instance.ToState (LorvotoCanvas.STATE_PHONE_LOGIN);
	}

	public void OnForgetPassword()
	{
		LorvotoCanvas.instance.ToState (LorvotoCanvas.STATE_FORGET_PASSWORD);
	}
}

}
