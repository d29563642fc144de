using System;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography;

namespace Lorvoto
{
public class BaseScript : MonoBehaviour
{
	public void SelectButton(Button btn)
	{
		var t = btn.transform.Find ("Image");
		if (t != null) 
		{
			t.gameObject.SetActive (true);
		}
	}

	public void UnSelectButton(Button btn)
	{
		var t = btn.transform.Find ("Image");
		if (t != null) 
		{
			t.gameObject.SetActive (false);
		}
	}

	public void NetworkError()
	{
		LorvotoCanvas.instance.ErrorCode (10000);
	}

	public void TokenCallback(JObject result)
	{
		if(result != null)
		{
			var status = result["status"].ToObject<int>();
			LorvotoCanvas.instance.ErrorCode(status);
			if(status==0)
			{
				var openId = result["openId"].ToObject<string>();
				var binding = result["binding"].ToObject<bool>();
				var token = result["token"].ToObject<string>();
				var account = result["account"].ToObject<string>();
				var pwd = result["pwd"].ToObject<string>();
				Lorvoto.Instance.LoginSuccess(account, pwd, token, openId);
                if (binding)
                {
                    //已经绑定过,登录成功
                    Lorvoto.Instance.Destroy();
                }
                else
                {
                    //没有绑定过,暂时先登录
                    var key = "lorvoto_binding_opentime_" + GetMD5(account);
                    var lastBindingTime = PlayerPrefs.GetInt(key, 0);
                    var now = (int)DateTime.Now.Subtract(DateTime.Parse("1970-1-1")).TotalMinutes;
                    if (now- lastBindingTime > 60*24)
                    {
                        //1天提醒一次
                        PlayerPrefs.SetInt(key, now);
                        LorvotoCanvas.instance.ToState(6);
                    }else
                    {
                        Lorvoto.Instance.Destroy();
                    }
                }
			}
		}
	}

    public string GetMD5(string msg)
    {
        MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
        byte[] s = md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(msg), 0, System.Text.Encoding.UTF8.GetBytes(msg).Length);
        md5.Clear();
        string ret = string.Empty;
        for (int i = 0; i < s.Length; i++)
        {
            ret += System.Convert.ToString(s[i], 16).PadLeft(2, '0');
        }
        ret = ret.PadLeft(32, '0');
        return ret;
    }
}

}
