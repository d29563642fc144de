/*
 * Keeps one object alive across scenes that, on Start, instantiates a SoundConfig prefab for
 * SoundManager, and each frame hands every received packet to HandlersManager, then runs
 * thread-dispatched events and the NetManager and TimeUtils updates; OnDestroy closes the socket.
 */
namespace Tornevex
{
    using UnityEngine;
    public class GameUpdate : MonoBehaviour
    {       
        void Awake()
        {
            
        }

        void Start()
        {
            DontDestroyOnLoad(this.gameObject);

            //初始化载入SoundManager
            string path = "UGUI/Audio/";
            string id = "SoundConfig";
            Object obj = GameUtils.LoadObject(path, id);
            GameObject soundObj = Instantiate(obj) as GameObject;
            SoundConfig soundConfig = soundObj.GetComponent<SoundConfig>();
            SoundManager.Instance.soundConfig = soundConfig;
        }


        void Update()
        {
            if (GlobalVar.G_Socket != null)
            {
                NetPacket packet = GlobalVar.G_Socket.Recv();
                // Drains the queue: Recv is called until it returns null, so all waiting packets
                // are handled this frame.
                while (packet != null)
                {
                    Singleton<HandlersManager>.Instance.OnReceive(packet);
                    packet = GlobalVar.G_Socket.Recv();
                }
            }

            // 由异步线程触发的事件派发到主线程处理
            Singleton<ThreadEventDispatcher>.Instance.DispatchAll();
            Singleton<NetManager>.Instance.Update();
            Singleton<TimeUtils>.Instance.Update();
        }

        void OnDestroy()
        {
            if (GlobalVar.G_Socket != null)
                GlobalVar.G_Socket.Close();
        }
    }
}
