using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
public class ChangeScript : BaseScript
{
	int _state=0;
	public const int PHONE = 1;
	public const int EMAIL = 2;
	public GameObject PhonePanel;
	public GameObject EmailPanel;
	public Text PhoneButtonText;
	public Text EmailButtonText;
    public Button PhoneButton;
    public Button EmailButton;
    public Dropdown countryCode;
	public InputField phone;
	public InputField code;
	public Text codeBtnText;
	public Text codeBtnText_email;
	int codeLeftTime = 0;
	int codeLeftTime_email = 0;
    float codeGetTime = -1;
    float codeGetTime_email = -1;
	public InputField code_email;
	public InputField emailText;
	public InputField password;

	void Start()
	{
		ToState (PHONE);
		countryCode.ClearOptions ();
		countryCode.AddOptions (PhoneCode.GetOptionDatas());
		countryCode.value = PhoneCode.GetIndex (Lorvoto.Instance.countryCode);
	}

	void Update () 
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

		if (codeGetTime_email != -1) 
		{
			if (Time.time - codeGetTime_email < 60) 
			{
				var leftTime = (int)Mathf.Ceil (60 - Time.time + codeGetTime_email);
				if (leftTime != codeLeftTime_email) 
				{
					codeBtnText_email.text = LorvotoLang.Lang ("@code_lefttime",leftTime);
					codeLeftTime_email = leftTime;
				}
			} 
			else 
			{
				codeGetTime_email = -1;
				codeBtnText_email.text = LorvotoLang.Lang ("@get_code");
			}
		}
	}

	public void ToState(int state)
	{
		if (_state != state) 
		{
			_state = state;
			switch (state) 
			{
			case PHONE:
				PhonePanel.SetActive (true);
				EmailPanel.SetActive (false);
                SelectButton(PhoneButton);
                UnSelectButton(EmailButton);
                PhoneButtonText.text = "<color=#FF6400FF>" + LorvotoLang.Lang ("@change_phone_btn")+"</color>";
				EmailButtonText.text = LorvotoLang.Lang ("@change_email_btn");
				break;
			case EMAIL:
				PhonePanel.SetActive (false);
				EmailPanel.SetActive (true);
                SelectButton(EmailButton);
                UnSelectButton(PhoneButton);
                EmailButtonText.text = "<color=#FF6400FF>" + LorvotoLang.Lang ("@change_email_btn")+"</color>";
                PhoneButtonText.text = LorvotoLang.Lang ("@change_phone_btn");
				break;
			}
		}
	}

	public void OnGetCode()
	{
		if (codeGetTime == -1) 
		{
			string code = PhoneCode.GetPhoneCode (countryCode.value);
			string phoneNumber = phone.text;
			string key = this.code.text;
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetPcodeUrl (phoneNumber, code), CallbackPcode);
		}
	}

	public void CallbackPcode(JObject result)
	{
		if(result!=null)
		{
			var status = result["status"].ToObject<int>(); ;
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				codeGetTime = Time.time;
			}
		}
	}

	public void OnGetEmailCode()
	{
		if (codeGetTime_email == -1) 
		{
			string email = emailText.text;
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetEcodeUrl (email), CallbackEcode);
		}
	}

	public void CallbackEcode(JObject result)
	{
		if(result!=null)
		{
			var status = result["status"].ToObject<int>(); ;
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				codeGetTime_email = Time.time;
			}
		}
	}

	public void OnBack()
	{
		LorvotoCanvas.instance.ToState (1);
	}

	public void OnChange()
	{
		string newPwd = password.text;
		if (_state == EMAIL) 
		{
			string email = emailText.text;
			string key = this.code_email.text;
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetChangePwdEmailUrl (newPwd, email, key), CallbackChange);
		} else 
		{
			string code = PhoneCode.GetPhoneCode (countryCode.value);
			string phoneNumber = phone.text;
			string key = this.code.text;
			LorvotoHttp.HttpAsync (this, Lorvoto.Instance.GetChangePwdPhoneUrl (newPwd, phoneNumber, code, key), CallbackChange);
		}
	}

	public void CallbackChange(JObject result)
	{
		if(result != null)
		{
			var status = result["status"].ToObject<int>();
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				var account_result = result["account"].ToObject<string>();
				var pwdResult = result["pwd"].ToObject<string>();
				Lorvoto.Instance.Account = account_result;
				Lorvoto.Instance.Password = pwdResult;
				LorvotoCanvas.instance.ToState (1);
			}
		}
	}


	public void OnEmailButton()
	{
		ToState (EMAIL);
	}

	public void OnPhoneButton()
	{
		ToState (PHONE);
	}
}
}
