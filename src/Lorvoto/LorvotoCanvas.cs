/*
 * MonoBehaviour on the login canvas prefab that shows one panel at a time under container, chosen
 * by a state number, along with error tips and a waiting indicator. On Start it registers itself
 * as the static instance used by LorvotoHttp and Lorvoto.Destroy. It then opens auto-login when an
 * account is stored, and registration otherwise. Server error codes become language keys of the
 * form @ErrorCode_<n>.
 */
using UnityEngine.UI;
using UnityEngine;

namespace Lorvoto
{
    public class LorvotoCanvas : MonoBehaviour
    {
        public const int SUCCESS = 0;
        public const int ERROR = 1;
        public const int ACCOUNT_ERR = 1001;
        public const int ACCOUNT_EXISTS = 1002;
        public const int ACCOUNT_PHONE_EXISTS = 1003;
        public const int ACCOUNT_PHONE_REBINDING = 1004;
        public const int ACCOUNT_EMAIL_REBINDING = 1005;
        public const int ACCOUNT_PHONE_CODE_MISMATCH = 1006;
        public const int ACCOUNT_EMAIL_CODE_MISMATCH = 1007;
        public const int CODE_TIME_LIMIT = 2001;


        /// <summary>
        /// 0 matches no STATE constant, so the first ToState call always builds a panel.
        /// </summary>
        private int _state = 0;

        public const int STATE_USER_LOGIN = 1;
        public const int STATE_USER_REG = 2;
        public const int STATE_PHONE_LOGIN = 3;
        public const int STATE_FORGET_PASSWORD = 4;
        public const int STATE_AUTO_LOGIN = 5;
        public const int STATE_BINDING = 6;

        public Transform container;
        public GameObject waitingGameObject;//loading动画

        /// <summary>
        /// waitingGameObject must be assigned on the prefab, because both accessors use it
        /// directly.
        /// </summary>
        public bool Waiting{
            get{
                return waitingGameObject.activeSelf;
            }
            set{
                waitingGameObject.SetActive(value);
            }
        }

        //单例
        public static LorvotoCanvas instance;
        private Transform current = null;

        private void Start()
        {
            // Set in Start, so instance stays null (or refers to an earlier canvas) until this
            // object's first frame.
            instance = this;
            string account = Lorvoto.Instance.Account;

            if(account != string.Empty)
            {
                ToState(STATE_AUTO_LOGIN);
            }
            else
            {
                this.ToState(STATE_USER_REG);
            }
        }

        public void ErrorCode(int errorCode)
        {
            if(errorCode != SUCCESS)
            {
                this.Tip(LorvotoLang.Lang("@ErrorCode_" + errorCode));
            }
        }
        

        /// <summary>
        /// The tip is parented to the canvas itself rather than to container, so ToState's panel
        /// swap does not remove it.
        /// </summary>
        public void Tip(string t)
        {
            GameObject ins = Lorvoto.Instantiate("lorvoto/prefabs/", "TipInfo");
            ins.transform.SetParent(this.transform, false);
            ins.transform.localPosition = new Vector3(0, 0, 0);
            TipScript ts = ins.transform.GetComponent<TipScript>();
            ts.text = t;
        }

        public Transform AddChild(string path, string name)
        {
            GameObject go = Lorvoto.Instantiate(path, name);
            go.transform.SetParent(this.container,false);
            go.transform.localPosition = new Vector3(0, 0, 0);
            return go.transform;
        }

        /// <summary>
        /// Asking for the current state does nothing. Otherwise the current panel is destroyed
        /// before the new one is built. An unknown number still destroys the panel but leaves
        /// _state unchanged.
        /// </summary>
        public void ToState(int state)
        {
            if(_state != state)
            {
                if(current != null)
                {
                    Destroy(current.gameObject);
                    current = null;
                }
                switch(state)
                {
                    case STATE_USER_LOGIN:
                        _state = state;
                        
                        current = this.AddChild("lorvoto/prefabs/", "LoginPanel");
                        break;
                    case STATE_USER_REG:
                        _state = state;
                        
                        current = this.AddChild("lorvoto/prefabs/", "RegPanel");
                        break;
                    case STATE_PHONE_LOGIN:
                        _state = state;
                        current = this.AddChild("lorvoto/prefabs/", "PhoneLoginPanel");
                        break;
                    case STATE_FORGET_PASSWORD:
                        _state = state;
                        current = this.AddChild("lorvoto/prefabs/", "ChangePasswordPanel");
                        break;
                    case STATE_AUTO_LOGIN:
                        _state = state;
                        current = this.AddChild("lorvoto/prefabs/", "AutoLoginPanel");
                        break;
                    case STATE_BINDING:
                        _state = state;
                        current = this.AddChild("lorvoto/prefabs/", "BindingPanel");
                        break;
                }
            }
        }

        // Update is called once per frame
        void Update()
        {

        }
    }
}
