/*
 * Static helpers used across game and UI code: random numbers, loading and instantiating assets,
 * destroying objects, changing material, alpha and layer over whole hierarchies, binding UI
 * events, and formatting durations, timestamps, percentages and Roman numerals. Loading runs from
 * LoadObject (the asset bundle first, then Resources) through Instantiate into AddChild and
 * AddEffectOnce. The two Instantiate overloads that take a UnityEngine.Object also run
 * LangData.ApplyLang on each new hierarchy. Shared state sits in static fields: one System.Random,
 * the cached language string, the gray UI material, and scale factors read from the screen width
 * once, when the class is first used. The formatting methods take their unit words and templates
 * from the LangData singleton, and language and keychain calls go to the Lorvoto singleton.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Net.NetworkInformation;
using System.Collections.Generic;
using UnityEngine.EventSystems;
using System.Reflection;
using zfDebug = Tornevex.Debuger;

namespace Tornevex
{
    /// <summary>
    /// 功能函数
    /// </summary>
    public class GameUtils
    {
        //普通灰色材质
        public static Material grayMaterial = new Material(Shader.Find("UI/Default-Gray"));

        /// <summary>
        /// 用于没有System.Enum的类
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static string Get_cs_ID_string(System.Enum value)
        {
            string s = value.ToString();
            // Drops the first three characters of the enum member's name and keeps the rest. The
            // name must be at least three characters long, or Substring throws.
            s = s.Substring(3);
            return s;
        }

        /// <summary>
        /// Returns the Value of the first StringValue attribute on the enum member, or null when
        /// the member has none. The member is found by its ToString name, so value must be a single
        /// named member of its enum type.
        /// </summary>
        public static string GetStringValue(System.Enum value)
        {
		    string output = null;
		    System.Type type = value.GetType();

		    FieldInfo fi = type.GetField(value.ToString());
		    StringValue[] attrs = fi.GetCustomAttributes(typeof(StringValue), false) as StringValue[];
		    if (attrs.Length > 0) output = attrs[0].Value;

            return output;
        }

        /// <summary>
        /// 在为怪物与角色相机优化的游戏系统中，设置对象可见性。
        /// Role/Monster/Pet对象专用
        /// 之所以需要进行如此处理，
        /// 是因为该游戏系统的摄像机并非一直处于激活状态
        /// 使用Instantiate/Active无法正确设置位置与旋转
        /// </summary>
        /// <param name="vGameObject"></param>
        public static void SetGameObjectActive(GameObject vGameObject, bool blActive, Transform vDst)
        {
            // Objects are never deactivated here. To show one, it is moved onto vDst's position
            // and rotation. To hide one, it is moved to m_Far. vDst is only read when blActive is
            // true.
            if (blActive)
            {
                vGameObject.transform.position = vDst.position;
                vGameObject.transform.rotation = vDst.rotation;
            }
            else
            {
                // Only the position changes, so a hidden object keeps its last rotation until it
                // is shown again.
                vGameObject.transform.position = m_Far;
            }
        }

        /// <summary>
        /// Hiding spot used by SetGameObjectActive, far outside the normal play area.
        /// </summary>
        public static Vector3 m_Far = new Vector3(-1000, -1000, -1000);
        /// <summary>
        /// Monsters face 270 degrees around Y and roles face 90 degrees, so the two face opposite
        /// ways. Fire and pet rotations copy the role value when the class is initialized.
        /// </summary>
        public static Quaternion MONSTER_ROTATION = Quaternion.Euler(new Vector3(0, 270f, 0));
        public static Quaternion ROLE_ROTATION = Quaternion.Euler(new Vector3(0, 90, 0));
        public static Quaternion FIRE_ROTATION = ROLE_ROTATION;
        public static Quaternion PET_ROTATION = ROLE_ROTATION;
        public static Quaternion m_Zero_Rotation = Quaternion.Euler(new Vector3(0, 0, 0));

        /// <summary>
        /// A single generator shared by all the Rand helpers, so each call moves the same sequence
        /// forward.
        /// </summary>
        public static System.Random rand = new System.Random();

        /// <summary>
        /// 获取一个，0到value间的随机数
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        public static int RandInt(int value) {
            // Result is in [0, value). A value of 0 returns 0, and a negative value makes
            // Random.Next throw.
            return rand.Next(value);
        }

        //返回从minValue开始到maxValue-1的随机数。
        public static int RandInt(int minVaue, int maxValue) {
            // maxValue is exclusive: RandInt(3, 6) yields 3, 4 or 5. Equal bounds return minVaue,
            // and minVaue greater than maxValue throws.
            return rand.Next(minVaue, maxValue);
        }

        /// <summary>
        /// 返回 >= start 但小于 end 的随机数。
        /// </summary>
        public static float RandFloat(float start, float end) {
            // NextDouble is in [0, 1), so the result is scaled into [start, end). Example: start
            // 2, end 5 and a draw of 0.5 give 2 + 3 * 0.5 = 3.5.
            return (float)(start + ((end - start) * rand.NextDouble()));
        }

        //判断对象是否在摄像机可见范围内
        public static bool InView(Vector3 worldPos)
        {
            Transform t = Camera.main.transform;
            // The viewport z is dropped by assigning to a Vector2, so depth is judged only by the
            // dot test below.
            Vector2 viewPos = Camera.main.WorldToViewportPoint(worldPos);
            Vector3 dir = (worldPos - t.position).normalized;
            float dot = Vector3.Dot(t.forward, dir);    //判断物体是否在相机前面
            // A point behind the camera can still project inside the 0..1 viewport square.
            // Requiring dot > 0 keeps only points in front of the camera. Both edges of the
            // viewport count as visible.
            if (dot > 0 && viewPos.x >= 0 && viewPos.x <= 1 && viewPos.y >= 0 && viewPos.y <= 1)
                return true;
            return false;
        }

        //从Bundle加载或者Resources中加载
        public static UnityEngine.Object LoadObject(AssetBundle bundle, string path, string name)
        {
            // Inside the bundle the asset is looked up by name alone. The Resources fallback uses
            // path + name. Both routes are tried in turn, so a bundle miss is logged and still
            // falls through to Resources.
            if (bundle != null && !string.IsNullOrEmpty(name))
            {
                UnityEngine.Object obj = bundle.LoadAsset(name);
                if (obj != null)
                    return obj;
                Debuger.Log("load from Bundle error:" + path + name);
            }

            // Reached when there is no bundle, the name is empty, or the bundle lookup failed.
            // Returns null after logging a warning if Resources has no asset either.
            UnityEngine.Object res = Resources.Load(path + name);
            if (res == null)
            {
                Debuger.LogWarning("load from Resources error:" + path + name);
            }

            return res;
        }

        //加载完整路径中的资源
        public static UnityEngine.Object LoadObject(string path, string name)
        {
            // The bundle is fetched from AssetManager under the key path + name and handed on,
            // whether or not it was found, to the loader above.
            return LoadObject(Singleton<AssetManager>.Instance.GetAssetBundle(path + name), path, name);
        }

        /// <summary>
        /// 克隆实例
        /// </summary>
        public static GameObject Instantiate(string path, string name, Vector3 position, Quaternion rotation)
        {
            // Position and rotation are applied in world space after the clone exists. When
            // loading fails, null is returned and nothing is set.
            GameObject go = Instantiate(path, name);
            if (go != null)
            {
                go.transform.position = position;
                go.transform.rotation = rotation;
            }
            return go;
        }

        /// <summary>
        /// 克隆实例
        /// </summary>
        public static GameObject Instantiate(string path, string name)
        {
            // Unlike the UnityEngine.Object overloads further down, this calls
            // GameObject.Instantiate directly, so LangData.ApplyLang is not run on the clone.
            UnityEngine.Object res = LoadObject(path, name);
            if (res != null)
            {
                // The as-cast gives null when the loaded asset is not a GameObject.
                GameObject go = GameObject.Instantiate(res) as GameObject;
                return go;
            }
            return null;
        }

        /// <summary>
        /// 移除对象
        /// </summary>
        public static void Destroy(UnityEngine.Object obj)
        {
            if (obj != null)
            {
                // While playing, Destroy is deferred to the end of the frame. Outside play mode
                // Unity only allows DestroyImmediate, so that is used there.
                if (Application.isPlaying)
                {
                    UnityEngine.Object.Destroy(obj);
                }
                else
                    UnityEngine.Object.DestroyImmediate(obj);
                obj = null;
            }
        }

        /// <summary>
        /// 立即删除对象
        /// </summary>
        public static void DestroyImmediate(UnityEngine.Object obj)
        {
            if (obj != null)
            { 
                // While playing, a GameObject is detached from its parent first, and only then
                // destroyed.
                if (Application.isPlaying && obj is GameObject)
                {
                    ((GameObject)obj).transform.parent = null;
                }
                UnityEngine.Object.DestroyImmediate(obj);
                obj = null;
            }
        }

        /// <summary>
        /// 摧毁parent下面的所有子物体
        /// </summary>
        /// <param name="parent"></param>
        public static void DestroyChildren(Transform parent, string methodName)
        {
            GameObject child;
            if ((UnityEngine.Object)null != (UnityEngine.Object)parent)
            {
                // Children are walked from the last index down to 0. Each child is removed through
                // Destroy, which in play mode takes effect at the end of the frame.
                for (int i = parent.childCount - 1; i > -1; --i)
                {
                    child = parent.GetChild(i).gameObject;
                    // Each child is sent methodName just before it is destroyed.
                    // DontRequireReceiver means children without that method are destroyed without
                    // an error. The message reaches only the child's own components, not its
                    // descendants.
                    child.SendMessage(methodName, SendMessageOptions.DontRequireReceiver);
                    Destroy(child);
                }
            }
        }

        /// <summary>
        /// Same as the overload above but sends no message first. A null parent does nothing.
        /// </summary>
        public static void DestroyChildren(Transform parent)
        {
            if ((UnityEngine.Object)null != (UnityEngine.Object)parent)
            {
                for (int i = parent.childCount - 1; i > -1; --i)
                {
                    Destroy(parent.GetChild(i).gameObject);
                }
            }
        }

        //暂时用来清除GameObject下挂建的子节点。（目前主UI框使用）
        public static void DestroyChildren(GameObject go)
        {
            GameObject child;
            if ((UnityEngine.Object)null != (UnityEngine.Object)go)
            {
                for (int i = go.transform.childCount - 1; i > -1; --i)
                {
                    child = go.transform.GetChild(i).gameObject;
                    // Children that have children of their own are cleared depth-first, before the
                    // child itself is destroyed.
                    if (child.transform.childCount > 0)
                    {
                        DestroyChildren(child);
                    }
                    Destroy(child);
                }
            }
        }

        /// <summary>
        /// 渐变
        /// </summary>
        /// <param name="transform"></param>
        /// <param name="val"></param>
        /// <param name="useRecursion"></param>
        public static void AlphaRecursive(Transform transform, float val, bool useRecursion = true)
        {
            // Only the Renderer on this object is changed here. Children are reached through the
            // recursion further down.
            Renderer renderer = transform.gameObject.GetComponent<Renderer>();
            if (renderer != null)
            {
                // Renderer.materials gives this renderer its own material instances, so other
                // renderers that share the material are not faded.
                foreach (Material m in renderer.materials)
                {
                    // _Color is preferred. _TintColor is used only when _Color is missing, and a
                    // material with neither keeps its alpha. Only alpha changes; RGB is kept.
                    if (m.HasProperty("_Color"))
                        m.color = new Color(m.color.r, m.color.g, m.color.b, val);
                    else if (m.HasProperty("_TintColor"))
                    {
                        Color color = m.GetColor("_TintColor");
                        m.SetColor("_TintColor", new Color(color.r, color.g, color.b, val));
                    }
                        

                }
            }

            // With useRecursion false, only the root object is faded. Otherwise every descendant
            // at any depth is faded.
            if (useRecursion && transform.childCount > 0)
            {
                foreach (Transform t in transform)
                {
                    AlphaRecursive(t, val, true);
                }
            }
        }

        //递归设置子对象的Layer。
        public static void ChangeLayersRecursively(Transform transform, int layer)
        {
            // The whole subtree is set: the root first, then each child's subtree in turn.
            transform.gameObject.layer = layer;
            foreach (Transform child in transform)
                ChangeLayersRecursively(child, layer);
        }

        /// <summary>
        /// Adds one EventTrigger entry that calls handler for triggerType. An existing EventTrigger
        /// is reused. Each call adds another entry, so binding twice runs the handler twice. A null
        /// gameObject is ignored.
        /// </summary>
        public static void BindListener(GameObject gameObject, Action<BaseEventData> handler, EventTriggerType triggerType)
        {
            if (gameObject != null)
            {
                EventTrigger trigger = gameObject.GetComponent<EventTrigger>();
                if (trigger == null)
                {
                    trigger = gameObject.AddComponent<EventTrigger>();
                    // A freshly added EventTrigger is given an empty triggers list before the
                    // entry is added.
                    trigger.triggers = new List<EventTrigger.Entry>();
                }
                EventTrigger.Entry entry = new EventTrigger.Entry();
                entry.eventID = triggerType;
                entry.callback = new EventTrigger.TriggerEvent();
                UnityEngine.Events.UnityAction<BaseEventData> delegateMethod = new UnityEngine.Events.UnityAction<BaseEventData>(handler);
                entry.callback.AddListener(delegateMethod);
                trigger.triggers.Add(entry);
            }
        }

        public static string GetMac()
        {
            string tMacAddress = "00:00:00:00:00:00";

            // Every interface is scanned. The last Ethernet interface found wins, and when there
            // is none the default string from the line above is returned.
            NetworkInterface[] nis = NetworkInterface.GetAllNetworkInterfaces();
            foreach (NetworkInterface ni in nis)
            {
                if (ni.NetworkInterfaceType == NetworkInterfaceType.Ethernet)
                    tMacAddress = ni.GetPhysicalAddress().ToString();
            }

            return tMacAddress;
        }

        //绿色为颜色取值的中间结果，根据value的值的不同，插值计算出这三部分的颜色颜色数据
        public static Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };
        // value :[0,1]
        // return: color
        public static Color GetHpBarColor(float value)
        {
            // Stays red when value is negative, since indexMin is then below 0.
            Color color = colors[0];
            float realValue = value;
            realValue *= (colors.Length - 1);
            // Example: value 0.75 gives realValue 1.5 and indexMin 1, so the result is halfway
            // from yellow to green. Value 1 gives indexMin 2, which has no upper neighbour and
            // takes the middle branch: pure green.
            int indexMin = Mathf.FloorToInt(realValue);
            if (indexMin >= 0)
            {
                if (indexMin + 1 < colors.Length)
                {
                    float newValue = realValue - indexMin;
                    color = Color.Lerp(colors[indexMin], colors[indexMin + 1], newValue);
                }
                else if (indexMin < colors.Length)
                {
                    color = colors[indexMin];
                }
                else
                {
                    // Values above 1.5, such as 2, push indexMin past the array, so the result is
                    // clamped to the last color.
                    color = colors[colors.Length - 1];
                }
            }
            return color;
        }

        //获取时间戳
        public static long GetTimeStamp(bool bflag = true)
        {
            // Unix epoch time. Convert.ToInt64 rounds the fractional seconds or milliseconds to
            // the nearest whole number instead of truncating.
            TimeSpan ts = DateTime.UtcNow - new DateTime(1970, 1, 1, 0, 0, 0, 0);
            long ret;
            // bflag true returns seconds; false returns milliseconds.
            if (bflag)
                ret = Convert.ToInt64(ts.TotalSeconds);
            else
                ret = Convert.ToInt64(ts.TotalMilliseconds);
            return ret;
        }

        public static string GetVersion()
        {
            return Application.version;
        }

        //罗马数字
        public static string GetLoumaNumber(int number)
        {
            // Greedy conversion over pairs ordered from largest to smallest, subtractive pairs
            // included. Example: 1994 uses M, CM, XC, IV to give "MCMXCIV". Zero or a negative
            // number returns an empty string.
            int[] numArray = new int[13];
            string[] romanArray = new string[13];
            int i = 0;
            string sRoman = string.Empty;
            numArray[0] = 1000;
            numArray[1] = 900;
            numArray[2] = 500;
            numArray[3] = 400;
            numArray[4] = 100;
            numArray[5] = 90;
            numArray[6] = 50;
            numArray[7] = 40;
            numArray[8] = 10;
            numArray[9] = 9;
            numArray[10] = 5;
            numArray[11] = 4;
            numArray[12] = 1;
            romanArray[0] = "M";
            romanArray[1] = "CM";
            romanArray[2] = "D";
            romanArray[3] = "CD";
            romanArray[4] = "C";
            romanArray[5] = "XC";
            romanArray[6] = "L";
            romanArray[7] = "XL";
            romanArray[8] = "X";
            romanArray[9] = "IX";
            romanArray[10] = "V";
            romanArray[11] = "IV";
            romanArray[12] = "I";
            while (number > 0)
            {
                // The inner loop takes the current symbol as often as it fits before moving to the
                // next one. Index 12 is worth 1, so number reaches 0 before i can run past the
                // arrays.
                while(number >= numArray[i])
                {
                    number -= numArray[i];
                    sRoman += romanArray[i];
                }
                i++;
            }
            
            return sRoman;
        }

        public static string GetValue<T>(T o, string name)
        {
            // GetField(name) finds only public fields, looked up on the runtime type of o. The
            // field must exist and hold a non-null value, because both the FieldInfo and the value
            // are dereferenced.
            FieldInfo info = o.GetType().GetField(name);
            return info.GetValue(o).ToString();
        }
        
        /// <summary>
        /// Same lookup as the generic overload, taking the object directly.
        /// </summary>
        public static string GetValue(object o, string name)
        {
            FieldInfo info = o.GetType().GetField(name);
            return info.GetValue(o).ToString();
        }

        public static string Sec2DHMS(long sec)
        {
            // Takes the absolute value first, so the sign of the input is lost.
            sec = (sec >= 0) ? sec : -sec;
            string result = string.Empty;
            // Example: 90061 seconds gives 1 day and 3661 left, then 01 hour, 01 minute, 01
            // second. Each number is followed by its localized unit word. Hours, minutes and
            // seconds are padded to two digits; days are not.
            uint day = (uint)sec / (24 * 3600);
            result += day + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Day");
            sec -= day * 3600 * 24;
            uint hour = (uint)sec / 3600;
            result += hour.ToString().PadLeft(2, '0') + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Hour");
            sec -= hour * 3600;
            uint min = (uint)sec / 60;
            result += min.ToString().PadLeft(2, '0') + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Min");
            sec -= min * 60;
            result += sec.ToString().PadLeft(2, '0') + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec");
            return result;
        }

        /// <summary>
        /// Like Sec2DHMS but leaves out zero parts and does no padding. Example: 3605 gives "1"
        /// plus the hour word, then "5" plus the second word. An input of 0 returns an empty
        /// string. The hour word here uses a different LangData key.
        /// </summary>
        public static string Sec2DHMSShort(long sec)
        {
            sec = (sec >= 0) ? sec : -sec;
            string result = string.Empty;
            uint day = (uint)sec / (24 * 3600);
            if (day > 0)
                result += day + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Day");
            sec -= day * 3600 * 24;
            uint hour = (uint)sec / 3600;
            if (hour > 0)
                result += hour + Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Hour");
            sec -= hour * 3600;
            uint min = (uint)sec / 60;
            if (min > 0)
                result += min + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Min");
            sec -= min * 60;
            if (sec > 0)
                result += sec + Singleton<LangData>.Instance.Get("client_lang_info_name_Time_Sec");
            return result;
        }

        /// <summary>
        /// Clock-style "HH:MM:SS" with no day part, so hours go past 24: 90061 gives "25:01:01".
        /// Hours of three or more digits are shown in full.
        /// </summary>
        public static string Sec2HMS(long sec)
        {
            sec = (sec >= 0) ? sec : -sec;
            string result = string.Empty;
            uint hour = (uint)sec / 3600;
            result += hour.ToString().PadLeft(2, '0') + ":";
            sec -= hour * 3600;
            uint min = (uint)sec / 60;
            result += min.ToString().PadLeft(2, '0') + ":";
            sec -= min * 60;
            result += sec.ToString().PadLeft(2, '0');
            return result;
        }

        /// <summary>
        /// Shows only the largest non-zero unit, rounded down: 5400 gives "1h", 125 gives "2m", and
        /// 0 gives an empty string. The unit suffixes are fixed letters, not localized.
        /// </summary>
        public static string Sec2One(long sec)
        {
            sec = (sec >= 0) ? sec : -sec;
            string result = string.Empty;
            uint hour = (uint)sec / 3600;
            if (hour > 0)
            {
                result = (hour + "h");
                return result;
            }
            uint min = (uint)sec / 60;
            if (min > 0)
            {
                result = (min + "m");
                return result;
            }
            uint s = (uint)sec;
            if (s > 0)
            {
                result = (s + "s");
                return result;
            }
            return result;
        }

        public static void screenDebug(string value)
        {
            // Shows value only if the main camera carries a DebugLabel; otherwise the call does
            // nothing.
            DebugLabel label = Camera.main.GetComponent<DebugLabel>();
            if (label != null)
            {
                label.debug(value);
            }
        }

        /// <summary>
        /// Minutes and seconds only, with no hour wrap: 3725 gives "62:05".
        /// </summary>
        public static string Sec2MS(long sec)
        {
            string result = string.Empty;
            uint hour = 0;
            sec -= hour * 3600;
            uint min = (uint)sec / 60;
            result += min.ToString().PadLeft(2, '0') + ":";
            sec -= min * 60;
            result += sec.ToString().PadLeft(2, '0');
            return result;
        }

        public static string ConvertTimeStampToDateTimeString(int timeStampSec)
        {
            // The epoch is first moved into the local time zone, so the formatted result is local
            // time, printed in 24-hour form.
            System.DateTime startTime = TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
            // The seconds are widened to long before being multiplied by 1000, so large timestamps
            // do not overflow int.
            long lTime = (long)timeStampSec * 1000;
            DateTime targetDt = startTime.AddMilliseconds(lTime);
            return targetDt.ToString("yyyy-MM-dd HH:mm:ss");
        }
        #region UGUI中的置灰UI函数：GrayObject和UnGrayObject

        /// <summary>
        /// 给控件置灰：置灰目标对象下所有的Image组件为灰度材质。
        /// </summary>
        /// <param name="target"></param>
        public static void GrayObject(GameObject target)
        {
            // Applies the shared gray material to every Image that SetMaterial touches.
            SetMaterial(target, grayMaterial);
        }

        /// <summary>
        /// 给目标对象解除灰：把目标对象下的Image组件的材质全部设为空。
        /// </summary>
        /// <param name="target"></param>
        public static void UnGrayObject(GameObject target)
        {
            // Passing null lets each Image fall back to its default UI material.
            SetMaterial(target, null);
        }

        /// <summary>
        /// 把控件下的Material设为传入的材质,传入null为默认着色
        /// </summary>
        /// <param name="target"></param>
        /// <param name="material"></param>
        public static void SetMaterial(GameObject target, Material material)
        {
            // GetComponentsInChildren includes the target's own Image and, by default, skips
            // inactive children, so Images that are inactive at call time keep their material.
            List<Image> imageList = new List<Image>(target.GetComponentsInChildren<Image>());
            if (imageList.Count > 0)
            {
                for (int i = 0; i < imageList.Count; i++)
                {
                    Image image = imageList[i];
                    // Images whose object name contains "e_Main2", and Images with a
                    // MaterialUVAnimation, are never touched, so their own materials survive
                    // graying and ungraying.
                    if (!image.gameObject.name.Contains("e_Main2") && image.gameObject.GetComponent<MaterialUVAnimation>() == null)
                    {
                        image.material = material;
                    }
                }
            }
            else
            {
                return;
            }
        }

        #endregion

        /// <summary>
        /// 加载图片，spriteName为全名：types/2 或者Sprite/healthui/Button_Lobby
        /// </summary>
        public static Sprite LoadSprite(string spriteName)
        {
            // Splits a full name at its last slash: "Sprite/healthui/Button_Lobby" gives path
            // "Sprite/healthui/" and name "Button_Lobby". A name with no slash gives an empty
            // path, and a ".png" suffix is removed first.
            spriteName = spriteName.Replace(".png", string.Empty);
            string path = spriteName.Substring(0, spriteName.LastIndexOf('/') + 1);
            string name = spriteName.Substring(spriteName.LastIndexOf('/') + 1);
            return LoadSprite(path, name);
        }

        public static Sprite LoadSprite(string path, string name)
        {
            // The asset is loaded as a GameObject and its sprite is read from its SpriteRenderer.
            // A loaded asset that is not a GameObject returns null; the SpriteRenderer itself is
            // not null-checked.
            GameObject go = LoadObject(path, name) as GameObject;
            if (go != null)
            {
                return go.GetComponent<SpriteRenderer>().sprite;
            }
            return null;
        }


        //数字规格化
        //number最大到百兆级别 对应科学计数法e6  后加的格式化处理由于数据类型限制暂时预留处理

        /// <summary>
        /// int型数字转换成百分比
        /// </summary>
        /// <param name="number """>数字</param>
        /// <param name="maxPercent """>大于这个数时从百分比转为个十百千表示法 超过1000时会显示为金币格式</param>
        /// <returns></returns>
        public static string Number2Percent(double number, int maxPercent = 1000)
        {
            // number is a ratio. 0.5 gives "50%", and 2.5 gives 250, which is under the default
            // 1000, so "250%". At 15 (1500 percent) and up to 10000, the plain number goes into
            // the localized percent template. From 10000 on it is first shortened with
            // BigInteger.FormatNumStr.
            if (number == 0)
                return "0%";
            else if (number * 100 < maxPercent)
                return (number * 100).ToString("0.##") + "%";
            else if (number < 10000)
                return string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Percent"), number.ToString("0.##"));
            else
            {
                return string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Percent"), BigInteger.FormatNumStr((BigInteger)number));
            }
        }

        /// <summary>
        /// BigInteger型数字转换成百分比
        /// </summary>
        /// <param name="number """>数字</param>
        /// <param name="maxPercent """>大于这个数时从百分比转为个十百千表示法 超过1000时会显示为金币格式</param>
        /// <returns></returns>
        public static string Number2Percent(BigInteger number, int maxPercent = 1000)
        {
            // The integer version: 5 gives "500%". At 10 and up (1000 percent with the default
            // maxPercent), "en" gets the bare FormatNumStr text, and other languages get it inside
            // the localized template.
            if (number == 0)
                return "0%";
            else if (number * 100 < maxPercent)
                return (number * 100) + "%";
            else if (GetLang() == "en")
                return BigInteger.FormatNumStr(number);
            else
            {
                return string.Format(Singleton<LangData>.Instance.Get("client_lang_info_name_Common_Percent"), BigInteger.FormatNumStr(number));
            }
        }

        /// <summary>
        /// Cache for GetLang. It is filled on the first call and never refreshed, so later language
        /// changes in Lorvoto are not seen here.
        /// </summary>
        private static string lang = null;
        public static string GetKeychainValue(string key, string defaultValue = null)
        {
            // Thin pass-through to the Lorvoto singleton's keychain store. defaultValue is
            // forwarded to Lorvoto unchanged.
            return Lorvoto.Lorvoto.Instance.GetKeychainValue(key, defaultValue);
        }

        public static void SetKeychainValue(string key, string value)
        {
            Lorvoto.Lorvoto.Instance.SetKeychainValue(key, value);
        }

        //获取语言
		public static string GetLang()
		{
			// Only the first call goes to Lorvoto; later calls return the cached string.
			if (lang == null)
			{
				lang = Lorvoto.Lorvoto.Instance.GetLang();
			}

			return lang;
		}

        /// <summary>
        /// The country code is fetched from Lorvoto on every call. The lang cache has no effect on
        /// the result.
        /// </summary>
        public static string GetCountry()
        {
            if (lang == null)
            {
                return Lorvoto.Lorvoto.Instance.GetCountryCode();
            }

            return Lorvoto.Lorvoto.Instance.GetCountryCode();
        }

        /// <summary>
        /// Computed once, when the class is initialized, from the screen width against a 640-pixel
        /// base. Width 1280 gives 2.0 high, 1.6 low, and RENDERTEXTURE_SCALE starts at the low
        /// value.
        /// </summary>
        public static float RENDERTEXTURE_SCALE_HIGH_QUALITY = Screen.width / 640.0f;
        public static float RENDERTEXTURE_SCALE_LOW_QUALITY = RENDERTEXTURE_SCALE_HIGH_QUALITY * 0.8f;
        public static float RENDERTEXTURE_SCALE = RENDERTEXTURE_SCALE_LOW_QUALITY;
        /// <summary>
        /// Never below 1. Width 480 would give 0.75 and is raised to 1; width 1280 gives 2.
        /// </summary>
        public static float FONT_SCALE = Mathf.Max(Screen.width / 640.0f,1f);

        public static Vector2 CalcMidDis(RectTransform rectTrans1, RectTransform rectTrans2)
        {
            // Combines the x of one UIUtils.CalcDistance mode with the y of another. CalcMaxDis
            // and CalcMinDis below do the same with their own mode pairs.
            float x = UIUtils.CalcDistance(E_UI_DIS.Horizontal, rectTrans1, rectTrans2).x;
            float y = UIUtils.CalcDistance(E_UI_DIS.Vertical, rectTrans1, rectTrans2).y;
            return new Vector2(x, y);
        }
        public static Vector2 CalcMaxDis(RectTransform rectTrans1, RectTransform rectTrans2)
        {
            float x = UIUtils.CalcDistance(E_UI_DIS.RIGHT_RIGHT, rectTrans1, rectTrans2).x;
            float y = UIUtils.CalcDistance(E_UI_DIS.TOP_TOP, rectTrans1, rectTrans2).y;
            return new Vector2(x, y);
        }
        public static Vector2 CalcMinDis(RectTransform rectTrans1, RectTransform rectTrans2)
        {
            float x = UIUtils.CalcDistance(E_UI_DIS.LEFT_LEFT, rectTrans1, rectTrans2).x;
            float y = UIUtils.CalcDistance(E_UI_DIS.BOTTOM_BOTTOM, rectTrans1, rectTrans2).y;
            return new Vector2(x, y);
        }

        public static void TextNumAni(GameObject t_gameObject, BigInteger start, BigInteger end, bool isToNumStr = true)
        {
            BigInteger dif = end - start;
            // LeanTween drives val from 0 to 1 over 2.5 seconds with an ease-out-circ curve. Each
            // update writes start + dif * val into the Text component on t_gameObject.
            LeanTween.value(t_gameObject, 0, 1, 2.5f).setOnUpdate((float val) =>
            {
                BigInteger diff = start + dif * (BigInteger)val;
                string diffStr = string.Empty;
                if (isToNumStr)
                {
                    diffStr = diff.ToNumStr();
                }
                else
                {
                    diffStr = diff.ToString();
                }

                t_gameObject.GetComponent<Text>().text = diffStr;
            }).setEaseOutCirc().setOnComplete(() =>
            {
                string diffStr = string.Empty;
                if (isToNumStr)
                {
                    diffStr = end.ToNumStr();
                }
                else
                {
                    diffStr = end.ToString();
                }
                t_gameObject.GetComponent<Text>().text = diffStr;
            });
        }


        public static GameObject AddEffectOnce(GameObject target, string effectPath, string effectName, string animatorObj = null)
        {
            // The effect is created as a child of target by AddChild, so it is null when loading
            // fails.
            GameObject obj = AddChild(target, effectPath, effectName);

            if (obj != null)
            {
                AnimationComp mAnimation = null;

                // The AnimationComp is read from the effect root, or from the descendant at the
                // animatorObj path. When that path is not found, Find returns null and
                // GetComponent is then called on it.
                if (animatorObj == null)
                    mAnimation = obj.GetComponent<AnimationComp>();
                else
                    mAnimation = obj.transform.Find(animatorObj).GetComponent<AnimationComp>();

                if (mAnimation != null)
                    mAnimation.EndCallBack = () =>
                    {
                        Destroy(obj);
                    };
            }

            return obj;
        }

        public static void AddEffect(GameObject target, string effectPath, string effectName)
        {
            // Same creation as AddEffectOnce but with no automatic removal; the instance is not
            // returned.
            GameObject obj = AddChild(target, effectPath, effectName);
        }

        public static GameObject AddChild(GameObject target, string effectPath, string effectName)
        {
            UnityEngine.Object res = LoadObject( effectPath, effectName);
            if (res != null)
            {
                // This goes through the UnityEngine.Object overload, so LangData.ApplyLang runs on
                // the new effect.
                GameObject go = Instantiate(res);

                // worldPositionStays false keeps the prefab's local rotation and scale under the
                // new parent. Only localPosition is then reset to the parent's origin.
                go.transform.SetParent(target.transform,false);
                go.transform.localPosition = new Vector3(0, 0, 0);
                return go;
            }
            return null;
        }

        public static GameObject Instantiate(UnityEngine.Object original, Transform parent)
        {
            GameObject obj = GameObject.Instantiate(original, parent) as GameObject;
            // Localized text is applied to the whole new hierarchy before the caller sees it.
            Singleton<LangData>.Instance.ApplyLang(obj.transform);

            return obj;
        }

        public static void UnloadUnusedAssets()
        {
            // Resources.UnloadUnusedAssets returns an AsyncOperation that is dropped here, so
            // unloading may finish after this call returns.
            Resources.UnloadUnusedAssets();
        }

        public static GameObject Instantiate(UnityEngine.Object original)
        {
            GameObject obj = GameObject.Instantiate(original) as GameObject;
            Singleton<LangData>.Instance.ApplyLang(obj.transform);

            return obj;
        }

        public static void AddRaycastTarget(GameObject obj)
        {
            // Only an Image on obj itself is enabled for raycasts; children are not changed.
            Image image = obj.GetComponent<Image>();

            if (image != null)
            {
                image.raycastTarget = true;
            }
        }

        // get string length
        public static int GetStringLength(string str)
        {
            // Counts width units: chars from U+4E00 to U+9FA5 (the core CJK Unified Ideographs
            // block) count 2, and every other UTF-16 char counts 1. "ab" plus two such ideographs
            // gives 6.
            int count = 0;
            char[] chArray = str.ToCharArray();

            for (int i = 0; i < chArray.Length; i++)
            {
                if (chArray[i] >= 0x4e00 && chArray[i] <= 0x9fa5)
                {
                    count += 2;
                }
                else
                {
                    count++;
                }
            }
            return count;
        }

        private void ThorwException(string exp)
        {
            // Wraps the message in a plain System.Exception and throws it.
            throw new Exception(exp);
        }
    }
}
