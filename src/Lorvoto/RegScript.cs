using UnityEngine;
using UnityEngine.UI;

namespace Lorvoto
{
public class RegScript : BaseScript
{
	public InputField account;
	public InputField password;

	public void OnGuest()
	{
		LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetCreateUrl (string.Empty, string.Empty), TokenCallback);
	}

	public void OnReg()
	{
		if (!string.IsNullOrEmpty (account.text) && !string.IsNullOrEmpty (password.text))
		{
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetCreateUrl (account.text, password.text), TokenCallback);
		}
	}
}

}
