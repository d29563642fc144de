/*
 * Wraps calls into the Android plugin classes through AndroidJavaClass, giving the rest of the
 * code static methods for purchases, device info, locale, keychain storage and store review. Each
 * public method forwards to a private *SDK method, which creates a fresh AndroidJavaClass on every
 * call. Several public wrappers add a fallback or mapping on top. For example, GetLang turns the
 * native locale into one of the three language-table codes, and GetCountryCode defaults to "US".
 */
using UnityEngine;

namespace Lorvoto
{
    public class LorvotoAPI
    {
        /// <summary>
        /// The argument order must match the plugin's init method. Note that base64publicKey moves
        /// to the front, unlike in the public InitPurchase.
        /// </summary>
        private static void InitPurchaseSDK(string base64publicKey, string callbackGameObject, string callbackSuccFunc, string callbackRestoreFunc, string callbackFailFunc, string verifyUrl)
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.IABPurchase");
            api.CallStatic("init", new object[] { base64publicKey, callbackGameObject, callbackSuccFunc, callbackRestoreFunc, callbackFailFunc, verifyUrl, true });
        }

        /// <summary>
        /// count is not forwarded; only productId and attach reach the plugin.
        /// </summary>
        private static void PurchaseProductSDK(string productId, int count, string attach)
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.IABPurchase");
            api.CallStatic("purchase", new object[] { productId, attach });
        }

        private static void RestoreSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.IABPurchase");
            api.CallStatic("restore", new object[] { });
        }

        private static string GetLangSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getLang", new object[] { });
        }

        private static string GetCountryCodeSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getCountryCode", new object[] { });
        }

        private static string GetDeviceIdSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getPesudoUniqueID", new object[] { });
        }

        private static string GetModelSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getModel", new object[] { });
        }

        private static string GetSystemVersionSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getSystemVersion", new object[] { });
        }

        private static string GetStoreUrlSDK()
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getStoreUrl", new object[] { });
        }

        private static void PickImageFromAlbumSDK(string callbackGameObject, string callbackSuccFunc, string callbackFailFunc)
        {

        }

        private static void SaveToGallerySDK(string path)
        {

        }

        private static void SetKeychainValueSDK(string key, string value)
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            api.CallStatic("setKeychainValue", new object[] { key, value });
        }

        /// <summary>
        /// May return null; the public GetKeychainValue replaces null with the caller's default.
        /// </summary>
        private static string GetKeychainValueSDK(string key)
        {
            AndroidJavaClass api = new AndroidJavaClass("com.lorvoto.iabplugin.NativeInterface");
            return api.CallStatic<string>("getKeychainValue", new object[] { key });
        }

        /// <summary>
        /// Opens whatever store URL the plugin reports.
        /// </summary>
        private static void ReviewSDK()
        {
            Application.OpenURL(GetStoreUrlSDK());
        }

        public static void InitPurchase(string callbackGameObject, string callbackSuccFunc, string callbackRestoreFunc, string callbackFailFunc, string verifyUrl, string base64publicKey = null)
        {
            InitPurchaseSDK(base64publicKey, callbackGameObject, callbackSuccFunc, callbackRestoreFunc, callbackFailFunc, verifyUrl);
        }



        public static void Purchase(string productId, int count, string attach)
        {
            PurchaseProductSDK(productId, count, attach);
        }

        public static void PickImageFromAlbum(string callbackGameObject, string callbackSuccFunc, string callbackFailFunc)
        {
            PickImageFromAlbumSDK(callbackGameObject, callbackSuccFunc, callbackFailFunc);
        }

        public static void SaveToGallery(string path)
        {
            SaveToGallerySDK(path);
        }

        public static void SetKeychainValue(string key,string value)
        {
            SetKeychainValueSDK(key, value);
        }

        /// <summary>
        /// Only null is replaced by defaultValue; an empty string passes through. This is why
        /// Account passes string.Empty as the default and then tests for it.
        /// </summary>
        public static string GetKeychainValue(string key, string defaultValue = null)
        {
            string value = null;

            value = GetKeychainValueSDK(key);

            if (value == null)
            {
                value = defaultValue;
            }
            return value;
        }

        public static void Restore()
        {
            RestoreSDK();
        }

        /// <summary>
        /// The "zh" initial value is always overwritten. The raw plugin tag is returned, and it is
        /// what the lang= URL parameter carries.
        /// </summary>
        public static string GetNativeLang()
        {
            string lang = "zh";

            lang = GetLangSDK();

            return lang;
        }

        /// <summary>
        /// Matches exact strings only. For example, "zh-Hant-TW" gives "tw", "zh-Hans-SG" gives
        /// "zh", and anything unlisted, such as "fr-FR", gives "en". The result selects the
        /// lang_zh, lang_tw or lang_en table.
        /// </summary>
        public static string GetLang()
        {
            string lang = "zh";

            string nativeLang = GetLangSDK();
            if (nativeLang == "zh-Hans-US") { lang = "tw"; }
            else if (nativeLang == "zh-Hant-US") { lang = "tw"; }
            else if (nativeLang == "zh-HK") { lang = "tw"; }
            else if (nativeLang == "zh-HK") { lang = "tw"; }
            else if (nativeLang == "zh-CN") { lang = "zh"; }
            else if (nativeLang == "zh-Hant-CN") { lang = "tw"; }
            else if (nativeLang == "zh-Hant-TW") { lang = "tw"; }
            else if (nativeLang == "zh-Hant-HK") { lang = "tw"; }
            else if (nativeLang == "zh-Hant-MO") { lang = "tw"; }
            else if (nativeLang == "zh-Hant") { lang = "tw"; }
            else if (nativeLang == "zh-Hans") { lang = "zh"; }
            else if (nativeLang == "zh-Hans-CN") { lang = "zh"; }
            else if (nativeLang == "zh-Hans-SG") { lang = "zh"; }
            else if (nativeLang == "zh-Hans-HK") { lang = "zh"; }
            else if (nativeLang == "zh-Hans-MO") { lang = "zh"; }
            else if (nativeLang == "zh-Hans-TW") { lang = "zh"; }
            else { lang = "en"; }

            Debug.Log(nativeLang + "->" + lang);

            return lang;
        }

        /// <summary>
        /// Null or empty falls back to "US", and the result is upper-cased, so "cn" becomes "CN".
        /// </summary>
        public static string GetCountryCode()
        {
            string countryCode = "US";

            countryCode = GetCountryCodeSDK();

            if (string.IsNullOrEmpty(countryCode))
            {
                countryCode = "US";
            }

            return countryCode.ToUpper();
        }

        public static string GetModel()
        {
            string model = "None";

            model = GetModelSDK();

            return model;
        }

        public static string GetSystemVersion()
        {
            string systemVersion = "0.0";

            systemVersion = GetSystemVersionSDK();

            return systemVersion;
        }

        public static string GetStoreUrl()
        {
            string storeUrl = null;

            storeUrl = GetStoreUrlSDK();

            return storeUrl;
        }

        /// <summary>
        /// The placeholder is always overwritten, so whatever the plugin returns is passed on
        /// unchanged.
        /// </summary>
        public static string GetDeviceId()
        {
            string deviceId = "0000-0000-0000-0000";

            deviceId = GetDeviceIdSDK();
            return deviceId;
        }


        public static void RequestReview()
        {

        }

        public static void Review()
        {
            ReviewSDK();
        }
    }
}
