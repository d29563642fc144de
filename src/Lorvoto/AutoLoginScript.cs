using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
public class AutoLoginScript : BaseScript
{
    bool requested = false;
    public Text tip_text;
    string account;
    string pwd;
    float delay= 2f;
    void Start()
    {
        account = Lorvoto.Instance.Account;
        pwd = Lorvoto.Instance.Password;
        tip_text.text = LorvotoLang.Lang("@auto_logining",account);
    }

    void Update()
    {
        if(!requested)
        {
            delay -= Time.deltaTime;
            if(delay<0)
            {
                requested = true;
                AutoLogin();
            }
        }
    }
    
	public void AutoLogin()
    {
        LorvotoHttp.HttpAsync(this, Lorvoto.Instance.GetLoginUrl(account, pwd), CallbackAutoLogin);
    }

    public void CallbackAutoLogin(JObject result)
    {
        if(result!=null)
        {
            var status = result["status"].ToObject<int>(); ;
            LorvotoCanvas.instance.ErrorCode(status);
            if (status == 0)
            {
               TokenCallback(result);
            }
            else
            {
                LorvotoCanvas.instance.ToState(1);
            }
        }
        else
        {
            LorvotoCanvas.instance.ToState(1);
        }
        
    }

    public void OnChangeAccount()
    {
        if (!requested)
        {
            requested = true;
            LorvotoCanvas.instance.ToState(1);
        }
            
    }
}

}
