/*
 * Holds the shared client state for an account and telemetry service. Init stores the app
 * credentials and gateway, loads the language table, sends a first-run activation request, and
 * hooks Unity's log stream so that errors open a report dialog. Login spawns the login canvas,
 * whose panels end in LoginSuccess, which stores the credentials, invokes the login callback and
 * starts a two-step ping that reports round-trip time. Every request URL starts from GetUrl, which
 * puts the app id and key first in the query, so Init must set the gateway before any URL is
 * built. The activation, report and ping requests each keep one AsyncHttp handle, destroyed before
 * a replacement is made or when its callback fires.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Newtonsoft.Json.Linq;

namespace Lorvoto
{
    /// <summary>
    /// Reached through Instance. Per-session fields live for the whole run, while the activation
    /// flag, account and password persist across runs in PlayerPrefs and the native keychain.
    /// </summary>
    public class Lorvoto
    {

        public delegate void LorvotoCallBack(string token);
        public delegate void OnActiveCallback();
        /// <summary>
        /// Init replaces this with GetLang's mapping of the device locale to "zh", "tw" or "en",
        /// which also picks the language file.
        /// </summary>
        public string lang = "zh";
        /// <summary>
        /// Init replaces this with GetCountryCode, which falls back to "US" and upper-cases the
        /// result.
        /// </summary>
        public string countryCode = "CN";

        private static Lorvoto instance;

        /// <summary>
        /// Init overwrites this, and it is only read back through SlientReport.
        /// </summary>
        private bool slient_report = true;
        public bool logined = false;

        private string appid;

        private string appkey;
        private string gateway;
        private string appVersion;

        private LorvotoCallBack callback;
        private OnActiveCallback active_callback;

        /// <summary>
        /// Init stores this, and it is only read back through ExceptionEuit.
        /// </summary>
        private bool exception_quit = false;
        private bool ad = false;
        /// <summary>
        /// Becomes true in either of two ways: at once when an earlier run already recorded
        /// activation, or when the activation response arrives, whatever that response holds.
        /// </summary>
        private bool active_done = false;

        /// <summary>
        /// Callback for the most recent SubmitReport; each new submission replaces it.
        /// </summary>
        private System.Action<string> reportAction;

        private AsyncHttp activeHttp;
        private AsyncHttp reportHttp;
        private AsyncHttp pingHttp;
        /// <summary>
        /// Local-clock milliseconds since 1970-1-1 at the start of the first ping step; only its
        /// difference from the reply time is used.
        /// </summary>
        private double pingStartTime;

        public bool isActive_done
        {
            get { return this.active_done; }
        }

        public bool isAd
        {
            get { return this.ad; }
        }

        public bool SlientReport
        {
            get { return this.slient_report; }
        }
        public bool ExceptionEuit
        {
            get { return this.exception_quit; }
        }

        /// <summary>
        /// The callback fires from ActiveCallback only, so it must be set before the activation
        /// reply arrives. It never fires when Active finds activation already recorded.
        /// </summary>
        public void SetOnActiveCallback(OnActiveCallback cb)
        {
            this.active_callback = cb;
        }

        /// <summary>
        /// Order matters here. GetLang must run before SetLang builds the file name, for example
        /// "lorvoto/lang/lang_tw". LorvotoHttp.gateway must be set before Active builds its URL.
        /// </summary>
        public void Init(string appid, string appkey, string gateway, string appVersion, bool exception_quit = true,bool slient_report = true)
        {
            this.exception_quit = exception_quit;
            this.slient_report = slient_report;
            this.appVersion = appVersion;
            this.gateway = gateway;
            this.appid = appid;
            this.appkey = appkey;
            this.lang = GetLang();
            this.countryCode = GetCountryCode();
            // GetUrl prefixes request paths with this static copy of the gateway.
            LorvotoHttp.gateway = gateway;
            LorvotoLang.SetLang("lorvoto/lang/lang_" + lang);

            this.Active();
            Application.logMessageReceived += new Application.LogCallback(ReportHandler);
        }

        /// <summary>
        /// Reacts only to Exception, Assert and Error entries. It shows at most one DebugReport
        /// dialog: if one is already found in the scene, the new error is dropped rather than
        /// written into it.
        /// </summary>
        public void ReportHandler(string condition, string stackTrace, LogType type)
        {
            if( type == LogType.Exception || type == LogType.Assert || type == LogType.Error)
            {
                // Messages containing "cheating" never produce a report dialog.
                if(condition.Contains("cheating"))
                {
                    return;
                }

                // Account is empty when no login has ever been stored.
                string desc = "[account]:" + this.Account +"\r\n";
                desc += "[version]:" + this.appVersion + "\r\n";
                desc += "[type]:" + type.ToString() + "\r\n";
                desc += "[exception message]:" + condition + "\r\n";
                desc += "[stack trace]:" + stackTrace + "\r\n";


                // GameObject.Find sees only active objects, so a hidden dialog does not stop a new
                // one from being created.
                GameObject ins = GameObject.Find("DebugReport");
                if(ins == null)
                {
                    // Renaming matters because Instantiate appends "(Clone)", and later Find calls
                    // look for the exact name "DebugReport". Instantiate returns null when the
                    // prefab is missing.
                    ins = Lorvoto.Instantiate("lorvoto/prefabs/", "DebugReport");
                    if(ins != null) ins.name = "DebugReport";
                }
                else
                {
                    return;
                }

                if(ins == null) return;

                // The prefab must contain this child path holding a Text component; the error
                // description goes there.
                Transform text = ins.transform.Find("Panel/Content/Panel/Text");
                text.GetComponent<Text>().text = desc;

                // ClickMask and SuccessTip are optional children; when present, they start hidden.
                Transform clickMask = ins.transform.Find("ClickMask");    
                if(clickMask != null)
                {
                    clickMask.gameObject.SetActive(false);
                }
                Transform SuccessTip = ins.transform.Find("SuccessTip");    
                if(SuccessTip != null)
                {
                    SuccessTip.gameObject.SetActive(false);
                }
            }
        }

        /// <summary>
        /// Any report still in flight is abandoned by destroying its handle, and the new callback
        /// replaces the old one. The text goes to AsyncHttp prefixed with "text=".
        /// </summary>
        public void SubmitReport(string text,System.Action<string> callback = null)
        {
            if(this.reportHttp != null)
            {
                this.reportHttp.Destroy();

                this.reportHttp = null;
            }

            this.reportAction = callback;

            this.reportHttp = AsyncHttp.Create(this.GetReportUrl(), "text=" + text, this.ReportCallback);
            this.reportHttp.Request();
        }

        /// <summary>
        /// The handle is cleared before the action runs, so the action may call SubmitReport again
        /// without its new request being destroyed here.
        /// </summary>
        public void ReportCallback(string result)
        {
            if (this.reportHttp != null)
            {
                this.reportHttp.Destroy();

                this.reportHttp = null;
            }
            if(this.reportAction != null)
            {
                this.reportAction.Invoke(result);
            }
        }

        /// <summary>
        /// An Actived value of 0 means no earlier run got a successful activation reply.
        /// </summary>
        public void Active()
        {
            if(this.Actived == 0)
            { //首次激活
                this.activeHttp = AsyncHttp.Create(GetActiveUrl(),string.Empty, ActiveCallback);
                this.activeHttp.Request();
            }
            else
            {
                this.active_done = true;
            }
        }

        /// <summary>
        /// active_done is set first and active_callback always runs, so code waiting on activation
        /// proceeds even when the request fails or the reply is malformed. Actived becomes 1 only
        /// for a reply with status 0, so a failed activation is retried on the next Init. For
        /// example, {"status":0,"ad":true} sets Actived to 1 and ad to true. The reply is parsed
        /// only while activeHttp is still held.
        /// </summary>
        public void ActiveCallback(string result)
        {
            this.active_done = true;
            
            if(this.activeHttp != null)
            {
                this.activeHttp.Destroy();

                this.activeHttp = null;

                if(result != null)
                {
                    try
                    {
                        JObject resultJson = JObject.Parse(result);
                        // A missing or non-integer "status" throws here; the catch below swallows
                        // it, and the device stays unactivated.
                        int status = resultJson["status"].ToObject<int>();

                        if(status == 0)
                        {
                            this.Actived = 1;
                            // Without an "ad" field, ad keeps its previous value, which is false
                            // unless an earlier reply set it.
                            if(resultJson["ad"] != null)
                            {
                                bool ad = resultJson["ad"].ToObject<bool>();
                                this.ad = ad;
                            }
                        }
                    }
                    catch(Exception)
                    {
                    }
                }
            }
            
            
            if(this.active_callback != null)
            {
                this.active_callback.Invoke();
            }
        }
        
        /// <summary>
        /// First step of a two-step measurement: a bare ping request is timed, and PingCallback
        /// sends the elapsed time in a second request. Calling Ping again destroys the pending
        /// handle and restarts the measurement.
        /// </summary>
        public void Ping()
        {
            if(this.pingHttp != null)
            {
                this.pingHttp.Destroy();
            }
            this.pingHttp = AsyncHttp.Create(GetPingUrl(),string.Empty, PingCallback);
            
            this.pingStartTime = (System.DateTime.Now- System.DateTime.Parse("1970-1-1")).TotalMilliseconds;

            this.pingHttp.Request();
        }

        public void PingCallback(string result)
        {
            if(this.pingHttp != null)
            {
                this.pingHttp.Destroy();
                this.pingHttp = null;
                if(result != null)
                {
                    // For example, a start at 1000 ms and a reply at 1250 ms give ping=250 in the
                    // second request.
                    double now_time = (System.DateTime.Now- System.DateTime.Parse("1970-1-1")).TotalMilliseconds;
                    
                    // The second step reuses pingHttp, so a new Ping call also cancels it. The
                    // elapsed milliseconds are truncated to int.
                    this.pingHttp = AsyncHttp.Create(GetPingUrl((int)(now_time - this.pingStartTime)),string.Empty, PingFinishCallback);
                    
                    this.pingHttp.Request();
                }                
            }
        }

        /// <summary>
        /// The reply of the second step is ignored; only the handle is released.
        /// </summary>
        public void PingFinishCallback(string result)
        {
            if(this.pingHttp != null)
            {
                this.pingHttp.Destroy();
                this.pingHttp = null;
            }
        }

        /// <summary>
        /// Persisted in PlayerPrefs, so activation is requested only until one reply succeeds on
        /// this device.
        /// </summary>
        private int Actived
        {
            get { return PlayerPrefs.GetInt("lorvoto_actived", 0); }
            set { PlayerPrefs.SetInt("lorvoto_actived", value); }
        }

        /// <summary>
        /// The token callback fires later from LoginSuccess. The canvas's own Start picks
        /// auto-login or registration.
        /// </summary>
        public void Login(LorvotoCallBack callback)
        {
            this.callback = callback;

            Lorvoto.Instantiate("lorvoto/prefabs/", "LorvotoCanvas");
        }

        /// <summary>
        /// Uses the static instance set in LorvotoCanvas.Start, so this works only once the canvas
        /// has started.
        /// </summary>
        public void Destroy()
        {
            GameObject.Destroy(LorvotoCanvas.instance.gameObject);
        }

        public string GetKeychainValue(string key, string defaultValue = null)
        {
            return LorvotoAPI.GetKeychainValue(key, defaultValue);
        }

        public void SetKeychainValue(string key, string value)
        {
            LorvotoAPI.SetKeychainValue(key, value);
        }

        /// <summary>
        /// The keychain is read first, and PlayerPrefs is used only when the keychain yields an
        /// empty string. The setter writes both stores.
        /// </summary>
        public string Account
        {
            get
            {
                string account = this.GetKeychainValue("lorvoto_account", string.Empty);

                if(account == string.Empty)
                {
                    account = PlayerPrefs.GetString("lorvoto_account", string.Empty);
                }
                return account;
            }
            set { this.SetKeychainValue("lorvoto_account", value); PlayerPrefs.SetString("lorvoto_account", value); }
        }

        /// <summary>
        /// Same two-store lookup and write as Account, under the "lorvoto_password" key.
        /// </summary>
        public string Password
        {
            get
            {
                string password = this.GetKeychainValue("lorvoto_password", string.Empty);
                if(password == string.Empty)
                {
                    password = PlayerPrefs.GetString("lorvoto_password", string.Empty);
                }
                return password;
            }
            set { this.SetKeychainValue("lorvoto_password", value); PlayerPrefs.SetString("lorvoto_password", value); }
        }
        /// <summary>
        /// Token and OpenId live only in memory. OpenId feeds the verify and ping URLs, so those
        /// carry an empty value until LoginSuccess runs.
        /// </summary>
        public string Token { get; set; }

        public string OpenId { get; set; }

        /// <summary>
        /// Credentials are stored before the callback, so the callback can already read them. Ping
        /// runs last, after OpenId is set, so its second step carries the id.
        /// </summary>
        public void LoginSuccess(string account, string pwd,string token,string openId)
        {
            logined = true;

            Account = account;
            Password = pwd;
            Token = token;
            OpenId = openId;


            if (this.callback != null)
            {
                this.callback(token);
            }

            this.Ping();
        }

        public void InitPurchase(string callbackGameObject, string callbackSuccFunc, string callbackRestoreFunc, string callbackFailFunc, string base64publicKey = null)
        {
            // The verify URL is built now with the current OpenId, so call this after LoginSuccess
            // for the purchase plugin to get the logged-in id.
            LorvotoAPI.InitPurchase(callbackGameObject, callbackSuccFunc, callbackRestoreFunc, callbackFailFunc, this.GetVerifyUrl(),base64publicKey);
        }

        public void Purchase(string productId, string attach)
        {
            // The purchase count is fixed at 1.
            LorvotoAPI.Purchase(productId, 1, attach);
        }

        public void Share(string body, string filePath = null, string url = null, string subject = "", string mimeType = "text/html", bool chooser = false, string chooserText = "Select sharing app")
        {
            NativeShare.Share(body, filePath, url, subject, mimeType, chooser, chooserText);
        }

        public void Restore()
        {
            LorvotoAPI.Restore();
        }


        public void RequestReview()
        {
            LorvotoAPI.RequestReview();
        }


        public void Review()
        {
            LorvotoAPI.Review();
        }

        public string GetLang()
        {
            return LorvotoAPI.GetLang();
        }

        public string GetNativeLang()
        {
            return LorvotoAPI.GetNativeLang();
        }

        public string GetCountryCode()
        {
            return LorvotoAPI.GetCountryCode();
        }

        public string GetDeviceId()
        {
            return LorvotoAPI.GetDeviceId();
        }

        public string GetModel()
        {
            return LorvotoAPI.GetModel();
        }

        public string GetSystemVersion()
        {
            return LorvotoAPI.GetSystemVersion();
        }

        public string GetStoreUrl()
        {
            return LorvotoAPI.GetStoreUrl();
        }

        public void PickImageFromAlbum(string callbackGameObject, string callbackSuccFunc, string callbackFailFunc)
        {
            LorvotoAPI.PickImageFromAlbum(callbackGameObject, callbackSuccFunc, callbackFailFunc);
        }

        /// <summary>
        /// The gateway is joined to the path with no separator, so it must end with one. For
        /// example, gateway "G" and path "ping" give
        /// "Gping?game=&lt;appid&gt;&amp;gamekey=&lt;appkey&gt;". Every other builder appends
        /// "&amp;" parameters to this.
        /// </summary>
        public string GetUrl(string path)
        {
            string url = LorvotoHttp.GetUrl(path);
            url = url + "?";
            url = url + "game=" + this.appid;
            url = url + "&gamekey=" + this.appkey;
            return url;

        }

        public string GetActiveUrl()
        {
            string url = this.GetUrl("active");
            url = url + "&device=" + this.GetDeviceId();
            url = url + "&lang=" + this.GetNativeLang();
            url = url + "&country=" + this.GetCountryCode();
            url = url + "&model=" + this.GetModel();
            url = url + "&sv=" + this.GetSystemVersion();
            // The device rand is created once and then read back from the keychain, so it stays
            // the same across runs.
            url = url + "&rand=" + this.GetDeviceRand();
            url = url + "&version=" + this.appVersion;
            return url;
        }

        public string GetReportUrl()
        {
            string url = this.GetUrl("report");
            return url;
        }

        public string GetDayActiveUrl(string device)
        {
            string url = this.GetUrl("dayactive");
            url = url + "&device=" + device;
            url = url + "&rand=" + this.GetDeviceRand();
            return url;
        }

        /// <summary>
        /// Always returns the verifyiab variant.
        /// </summary>
        public string GetVerifyUrl()
        {
            return GetVerifyUrlAndroid();
        }

        public string GetVerifyUrlIOS()
        {
            string url = this.GetUrl("verifyiap");
            url = url + "&openId=" + this.OpenId;
            return url;
        }

        public string GetVerifyUrlAndroid()
        {
            string url = this.GetUrl("verifyiab");
            url = url + "&openId=" + this.OpenId;
            return url;
        }

        /// <summary>
        /// account and pwd go through Uri.EscapeDataString, so characters such as "&amp;" or spaces
        /// in them do not split the query.
        /// </summary>
        public string GetCreateUrl(string account, string pwd)
        {
            string url = this.GetUrl("create");
            url = url + "&account=" + Uri.EscapeDataString(account);
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            url = url + "&device=" + this.GetDeviceId();
            url = url + "&lang=" + this.GetNativeLang();
            url = url + "&country=" + this.GetCountryCode();
            url = url + "&model=" + this.GetModel();
            url = url + "&sv=" + this.GetSystemVersion();
            url = url + "&rand=" + this.GetDeviceRand();
            url = url + "&version=" + this.appVersion;
            return url;
        }

        public string GetPCreateUrl(string telphone, string countryCode, string code)
        {
            string url = this.GetUrl("pcreate");
            url = url + "&telphone=" + telphone;
            url = url + "&countryCode=" + countryCode;
            url = url + "&code=" + code;
            url = url + "&device=" + this.GetDeviceId();
            url = url + "&lang=" + this.GetNativeLang();
            url = url + "&country=" + this.GetCountryCode();
            url = url + "&model=" + this.GetModel();
            url = url + "&sv=" + this.GetSystemVersion();
            url = url + "&rand=" + this.GetDeviceRand();
            url = url + "&version=" + this.appVersion;
            return url;
        }


        public string GetPcodeUrl(string telphone, string countryCode)
        {
            string url = this.GetUrl("pcode");
            url = url + "&telphone=" + telphone;
            url = url + "&countryCode=" + countryCode;
            return url;
        }

        public string GetEcodeUrl(string email)
        {
            string url = this.GetUrl("ecode");
            url = url + "&email=" + email;
            return url;
        }

        public string GetLoginUrl(string account, string pwd)
        {
            string url = this.GetUrl("login");
            url = url + "&account=" + Uri.EscapeDataString(account);
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            url = url + "&version=" + this.appVersion;
            url = url + "&device=" + this.GetDeviceId();
            url = url + "&lang=" + this.GetNativeLang();
            url = url + "&country=" + this.GetCountryCode();
            url = url + "&model=" + this.GetModel();
            url = url + "&sv=" + this.GetSystemVersion();
            url = url + "&rand=" + this.GetDeviceRand();
            return url;
        }

        public string GetPLoginUrl(string telphone, string countryCode, string code)
        {
            string url = GetUrl("plogin");
            url = url + "&telphone=" + telphone;
            url = url + "&countryCode=" + countryCode;
            url = url + "&code=" + code;
            return url;
        }

        /// <summary>
        /// The default of -1 marks the first ping step. For example, GetPingUrl(250) adds
        /// "&amp;ping=250&amp;openid=" plus OpenId.
        /// </summary>
        public string GetPingUrl(int pingTime = -1)
        {
            string url = GetUrl("ping");
            if(pingTime != -1)
            {
                url = url + "&ping=" + pingTime;
                url = url + "&openid=" + OpenId;
            }
            return url;
        }

        public string GetBphoneUrl(string account, string pwd, string telphone, string countryCode, string code)
        {
            string url = this.GetUrl("bphone");
            url = url + "&telphone=" + telphone;
            url = url + "&countryCode=" + countryCode;
            url = url + "&code=" + code;
            url = url + "&account=" + Uri.EscapeDataString(account);
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            return url;
        }

        public string GetBemailUrl(string account, string pwd, string email, string code)
        {
            string url = this.GetUrl("bemail");
            url = url + "&email=" + email;
            url = url + "&code=" + code;
            url = url + "&account=" + Uri.EscapeDataString(account);
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            return url;
        }

        public string GetChangePwdEmailUrl(string pwd, string email, string code)
        {
            string url = this.GetUrl("cpwde");
            url = url + "&email=" + email;
            url = url + "&code=" + code;
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            return url;
        }

        public string GetChangePwdPhoneUrl(string pwd, string telphone, string countryCode, string code)
        {
            string url = GetUrl("cpwdp");
            url = url + "&telphone=" + telphone;
            url = url + "&countryCode=" + countryCode;
            url = url + "&code=" + code;
            url = url + "&pwd=" + Uri.EscapeDataString(pwd);
            return url;
        }

        /// <summary>
        /// On first use, this generates a GUID in "N" format (32 hex digits, upper-cased here) and
        /// stores it in the keychain. Later calls return the stored value.
        /// </summary>
        public string GetDeviceRand()
        {
            string rand = LorvotoAPI.GetKeychainValue("device_rand", null);
            if (rand == null)
            {
                rand = System.Guid.NewGuid().ToString("N").ToUpper();
                LorvotoAPI.SetKeychainValue("device_rand", rand);
            }
            return rand;
        }

        /// <summary>
        /// Created on first access; Init must still be called separately before the URL builders or
        /// activation can work.
        /// </summary>
        public static Lorvoto Instance
        {
            get
            {
                if (instance == null)
                {
                    if (instance == null)
                    {
                        instance = new Lorvoto();
                    }
                }
                return instance;
            }
        }

        /// <summary>
        /// With a bundle, the asset is looked up by name alone and path is ignored. Otherwise
        /// Resources.Load uses path + name, for example "lorvoto/prefabs/" + "TipInfo".
        /// </summary>
        public static UnityEngine.Object LoadObject(AssetBundle bundle, string path, string name)
        {
            if (bundle != null)
            {
                UnityEngine.Object obj = bundle.LoadAsset(name);
                return obj;
            }
            return Resources.Load(path + name);
        }

        public static UnityEngine.Object LoadObject(string path, string name)
        {
            return LoadObject(null, path, name);
        }

        /// <summary>
        /// Position and rotation are applied after the language pass; a null result is returned
        /// untouched.
        /// </summary>
        public static GameObject Instantiate(string path, string name, Vector3 position, Quaternion rotation)
        {
            GameObject go = Instantiate(path, name);
            if (go != null)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return go;
        }
        public static GameObject Instantiate(string path, string name)
        {
            UnityEngine.Object obj = LoadObject(path, name);
            if (obj != null)
            {
                GameObject ins = UnityEngine.Object.Instantiate(obj) as GameObject;
                if (ins != null)
                {
                    LorvotoLang.ApplyLang(ins.transform);
                }
                return ins;
            }
            return null;
        }
    }
}
