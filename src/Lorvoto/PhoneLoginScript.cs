using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
public class PhoneLoginScript : BaseScript
{
	public Dropdown countryCode;
	public InputField phone;
	public InputField code;
	public Text codeBtnText;
	int codeLeftTime = 0;
	float codeGetTime = -1;

	void Start()
	{
		countryCode.ClearOptions ();
		countryCode.AddOptions (PhoneCode.GetOptionDatas());
		countryCode.value = PhoneCode.GetIndex (Lorvoto.Instance.countryCode);
	}

	void Update()
	{
		if (codeGetTime != -1) 
		{
			if (Time.time - codeGetTime < 60) 
			{
				var leftTime = (int)Mathf.Ceil (60 - Time.time + codeGetTime);
				if (leftTime != codeLeftTime) 
				{
					codeBtnText.text = LorvotoLang.Lang ("@code_lefttime",leftTime);
					codeLeftTime = leftTime;
				}
			} 
			else 
			{
				codeGetTime = -1;
				codeBtnText.text = LorvotoLang.Lang ("@get_code");
			}
		}
	}

	public void OnGetCode()
	{
		if (codeGetTime == -1) 
		{
			string code = PhoneCode.GetPhoneCode (countryCode.value);
			string phoneNumber = phone.text;
			if(!string.IsNullOrEmpty(phoneNumber))
			{
				var url = Lorvoto.Instance.GetPcodeUrl(phoneNumber, code);
				LorvotoHttp.HttpAsync(this, url, CallbackPcode);
			}
		}
	}

	public void CallbackPcode(JObject result)
	{
		if(result!=null)
		{
			var status = result["status"].ToObject<int>();
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				codeGetTime = Time.time;
			}
		}
	}

	public void OnLogin()
	{
		if (!string.IsNullOrEmpty (phone.text) && !string.IsNullOrEmpty (this.code.text))
		{
			string code = PhoneCode.GetPhoneCode (countryCode.value);
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetPLoginUrl (phone.text, code, this.code.text), TokenCallback);
		}
	}

	public void OnBack()
	{
		LorvotoCanvas.instance.ToState (LorvotoCanvas.STATE_USER_LOGIN);
	}
}

}
