using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
public class BindingScript : BaseScript
{
	int _state=0;
	public const int PHONE_BINDING = 1;
	public const int EMAIL_BINDING = 2;
	public GameObject PhoneBindingPanel;
	public GameObject EmailBindingPanel;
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

	void Start()
	{
		ToState (PHONE_BINDING);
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
			case PHONE_BINDING:
				PhoneBindingPanel.SetActive (true);
				EmailBindingPanel.SetActive (false);
                SelectButton(PhoneButton);
                UnSelectButton(EmailButton);
				PhoneButtonText.text = "<color=#FF6400FF>" + LorvotoLang.Lang ("@binding_phone_btn")+"</color>";
				EmailButtonText.text = LorvotoLang.Lang ("@binding_email_btn");
				break;
			case EMAIL_BINDING:
				PhoneBindingPanel.SetActive (false);
				EmailBindingPanel.SetActive (true);
                SelectButton(EmailButton);
                UnSelectButton(PhoneButton);
                EmailButtonText.text ="<color=#FF6400FF>" + LorvotoLang.Lang ("@binding_email_btn")+"</color>";
                PhoneButtonText.text = LorvotoLang.Lang ("@binding_phone_btn");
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
            if (!string.IsNullOrEmpty(email))
            {
                var url = Lorvoto.Instance.GetEcodeUrl(email);
                LorvotoHttp.HttpAsync(this, url, CallbackEcode);
            }

            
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

	public void OnBinding()
	{
		if (_state == EMAIL_BINDING) 
		{
			LorvotoHttp.HttpAsync(this,Lorvoto.Instance.GetBemailUrl(Lorvoto.Instance.Account,Lorvoto.Instance.Password,emailText.text,code_email.text),CallbackBinding);
		}else
		{
			string code = PhoneCode.GetPhoneCode(countryCode.value);
			LorvotoHttp.HttpAsync(this,Lorvoto.Instance.GetBphoneUrl(Lorvoto.Instance.Account,Lorvoto.Instance.Password,phone.text,code,this.code.text),CallbackBinding);
		}
	}

	public void CallbackBinding(JObject result)
	{
		if(result!=null)
		{
			var status = result["status"].ToObject<int>(); ;
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				Lorvoto.Instance.Destroy();
			}
		}
	}

	public void OnEmailBindingButton()
	{
		ToState (EMAIL_BINDING);
	}

	public void OnPhoneBindingButton()
	{
		ToState (PHONE_BINDING);
	}

	public void OnCancel()
	{
		Lorvoto.Instance.Destroy ();
    }
}

}
