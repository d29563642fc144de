/*
 * Turns the server's byte stream into NetPacket objects and manages outgoing protobuf messages
 * with timeout tracking. NetDecoder splits a receive buffer into frames, each a 4-byte big-endian
 * length followed by sequence, message ID and body. It undoes the byte swap on the body,
 * deserializes it into the class registered for the ID and passes the packet to the OnPacket
 * callback. NetManager, a singleton, serializes a message, derives its cs.ID from the class name,
 * sends it through GlobalVar.G_Socket and keeps it in MsgStack under "seq_ID" unless it is on the
 * ignore list. Receive drops that entry when a reply carries the same oseq, and Update drives
 * CheckTimeout, which resends or disconnects when entries grow too old.
 */
using System;
using System.Net;
using ProtoBuf;
using UnityEngine;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Collections.Generic;

namespace Tornevex
{
    public delegate void OnPacket(NetPacket packet); // 设置一个接受成功协议数据 NetPacket的 委托方法
	
    public class NetDecoder
    {
		/// <summary>
		/// Maps each cs.ID to the class named "cs." plus the ID's string, and is filled once by
		/// RegistAll.
		/// </summary>
		private Dictionary<cs.ID, System.Type> protos;
    
        public NetDecoder(OnPacket onPack)     // 设计包头 ，包体 并通过OnPacket回调
        {
            protos = new Dictionary<cs.ID, System.Type>();
            // Filled before any Decode call so that CreateNetPacket can look up every defined ID.
            RegistAll();
            m_OnPack = onPack;
        }

        /// <summary>
        /// Swaps bytes i and i+1 for i = start, start+3, start+6 and so on, while both indexes stay
        /// below end and the array length, so every third byte stays in place. For [A,B,C,D,E] with
        /// start 0 and end 5 the result is [B,A,C,E,D]. The array is changed in place and returned.
        /// </summary>
        public byte[] Encrypt(byte[] buf, int start, int end)
        {
            int len = buf.Length;
            for (var i = start; i + 1 < end && i + 1 < len; i += 3)
            {
                byte temp = buf[i];
                buf[i] = buf[i + 1];
                buf[i + 1] = temp;
            }
            return buf;
        }

        /// <summary>
        /// Performs the same swap as Encrypt, and because a second swap restores each pair, one
        /// method reverses the other.
        /// </summary>
        public byte[] Decrypt(byte[] buf, int start, int end)
        {
            int len = buf.Length;
            for (var i = start; i + 1 < end && i + 1 < len; i += 3)
            {
                byte temp = buf[i];
                buf[i] = buf[i + 1];
                buf[i + 1] = temp;
            }
            return buf;
        }
        
        public NET_ERRORCODE Decode(byte[] receiveBuff, int size, out int remainSize)// size本次收到数据的大小
        {
            // Offset of the next unread frame in receiveBuff.
            int index = 0;
            while (size - index >= 4)// 数据长度超过传输的包头值，包头是4个字节(head[4])
            {
                // netLen counts the sequence, ID and body, but not the 4 length bytes themselves.
                int netLen = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveBuff, index));
                // Only a complete frame is parsed. For example, netLen 20 needs 24 bytes, and the
                // body is the last 12 of them, starting at index+12. With fewer bytes the loop
                // stops and the partial frame waits for the next call.
                if (size - index >= 4 + netLen)// 判断实际包的大小是否接受完成 head[4]文件头自身长度+包体长度netLen
                {
                    // 协议解析开始
                    int seq = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveBuff, index + 4));
                    int protoID = IPAddress.NetworkToHostOrder(BitConverter.ToInt32(receiveBuff, index + 8));

                    // 包体
                    byte[] data = new byte[netLen - 8];//包+length-protoID-seq
                    // netLen must be at least 8, the size of the sequence and ID fields that
                    // precede the body.
                    Array.Copy(receiveBuff, index + 12, data, 0, netLen - 8);
                    Decrypt(data, 0, data.Length);

                    // An unknown ID yields null, but the frame is still stepped over below so
                    // decoding continues.
                    NetPacket packet = CreateNetPacket(seq, protoID, data);
                    if (null != packet)
                    {
                        m_OnPack(packet);// 设置完成的协议数据回调到OnPacket代理方法中，通知给相关UI或逻辑处理
                    }


                    index = index + 4 + netLen;// 最后读取完成的协议数据总长度
                }
                else
                {
                    break;
                }
            }

            // The unconsumed tail starts at index, yet only its length is returned, and the result
            // is OK in every case.
            remainSize = size - index;// 获得剩余数据的长度，继续寻址，寻找包体

            return NET_ERRORCODE.OK;
        }
        
        NetPacket CreateNetPacket(int seq, int op_code, byte[] buff)
        {
            // Enum.IsDefined on the raw int rejects IDs that have no cs.ID member.
            if (Enum.IsDefined(typeof(cs.ID), op_code))//获得.proto文件生成的enum类型和创建NetPacket的 NetMessageType
            {
                NetPacket result = new NetPacket();
                result.Seq = seq;// Seq文件头部的seq;字段赋值
                result.MessageType = (cs.ID)op_code;// 将.proto文件生成的enum类型 赋值给NetMessageType

                // This is null when RegistAll found no class for this ID's name.
                System.Type type = protos[result.MessageType];

                result.Data = ProtoBuf.Serializer.Deserialize(type, new MemoryStream(buff));//解包
				
                return result;
            }
            else
            {
                Debuger.Log("NetMessageType Error: message type " + op_code + " not found");
                return null;
            }

        }
        
        /// <summary>
        /// 初始化proto
        /// </summary>
        private void RegistAll()
        {
            // Type.GetType with a name that has no assembly searches only the calling assembly and
            // the core library, so a message class elsewhere is registered as null.
            foreach (cs.ID aType in Enum.GetValues(typeof(cs.ID)))
            {
                string value = GameUtils.Get_cs_ID_string(aType);
                System.Type type = System.Type.GetType("cs."+value);
                protos.Add(aType, type);
            }
        }
		
        /// <summary>
        /// Receives every decoded packet and is set in the constructor.
        /// </summary>
        OnPacket m_OnPack;
    }


    public class NetManager : Singleton<NetManager> {

        /// <summary>
        /// 收发消息数超时时间
        /// </summary>
        static int TIMEOUT_CHECK_INTERVAL = 3;

        /// <summary>
        /// Records start with sendTimes 1, so with a limit of 1 the first timeout of a normal send
        /// disconnects rather than resending.
        /// </summary>
        static int MAX_SEND_TIMES = 1;

        /// <summary>
        /// Age, in the units of time, after which a pending message counts as timed out.
        /// </summary>
        static int MSG_TIMEOUT_TIME = 30;

        /// <summary>
        /// socket重连次数
        /// </summary>
        private static int _socketRetryTimes = 0;

        /// <summary>
        /// 报错标记
        /// </summary>
        public bool IsCheating = false;

        /// <summary>
        /// 用一个栈来收发消息
        /// </summary>
        private MsgStack _msgStack = null;

        /// <summary>
        /// Reads the list of message ID names that are sent without waiting for a reply, once per
        /// instance.
        /// </summary>
        public NetManager() {
            _msgStack = new MsgStack();
            _ignoreList = GameConst_info.GetString("MESSAGE_CHECK_IGNORE_LIST");
        }

        /// <summary>
        /// Zero means no check has run yet, and Update sets it on its first connected call.
        /// </summary>
        private float _lastCheckTime = 0f;

        private string _ignoreList = string.Empty;

        public bool reportDataError = true;


        /// <summary>
        /// Next sequence number. Send takes it and then increments it, so the first message gets 1.
        /// </summary>
        private int _oseq = 1;
        public int oseq {
            get
            {
                return _oseq;
            }
            set
            {
                _oseq = value;
            }
        }

        /// <summary>
        /// Current GameUtils timestamp truncated to int, used for every send time and timeout
        /// comparison.
        /// </summary>
        public int time {
            get {
                return (int)GameUtils.GetTimeStamp(true);
            }
        }

        /// <summary>
        /// Returns null for a null message or when protobuf-net throws; the error is logged, not
        /// rethrown.
        /// </summary>
        static public byte[] Serialize<T>(T o) {
            if (null == o) {
                return null;
            }
            try {
                using (var ms = new MemoryStream()) {
                    ProtoBuf.Serializer.Serialize<T>(ms, o);
                    byte[] buffer = new byte[ms.Length];
                    // The stream is rewound after writing so that Read copies the whole message
                    // from the start.
                    ms.Position = 0;
                    ms.Read(buffer, 0, buffer.Length);
                    return buffer;
                }
            } catch (Exception e) {
                Debuger.Log("序列化失败: " + e);
            }
            return null;
        }

        /// <summary>
        /// Works like the generic version, but serializes through the object type parameter.
        /// </summary>
        static public byte[] Serialize(object o) {
            if (null == o) {
                return null;
            }
            try {
                using (var ms = new MemoryStream()) {
                    ProtoBuf.Serializer.Serialize<object>(ms, o);
                    byte[] buffer = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(buffer, 0, buffer.Length);
                    return buffer;
                }
            } catch (Exception e) {
                Debuger.Log("序列化失败: " + e);
            }
            return null;
        }

        public NET_ERRORCODE Send<T>(T o)
        {
            // Builds the enum name from the class name: "cs.C2S_SyncTime" loses its first three
            // characters and becomes "ID_C2S_SyncTime". The full name must start with a
            // three-character prefix such as "cs.", and Enum.Parse throws when no such ID exists.
            string fullName = "ID_" + o.GetType().ToString().Substring(3);
            cs.ID mType = (cs.ID)Enum.Parse(typeof(cs.ID), fullName);
            byte[] data = Serialize(o);

            // The sequence number is used up even when DoSend refuses to send.
            int seq = oseq++;
            return DoSend(seq, mType, data);
        }

        /// <summary>
        /// Works like Send&lt;T&gt;, taking the ID from o's runtime type.
        /// </summary>
        public NET_ERRORCODE Send(Type t, object o)
        {
            string fullName = "ID_" + o.GetType().ToString().Substring(3);
            cs.ID mType = (cs.ID)Enum.Parse(typeof(cs.ID), fullName);
            byte[] data = Serialize(o);

            int seq = oseq++;
            return DoSend(seq, mType, data);
        }

        private NET_ERRORCODE DoSend(int seq, cs.ID mType, byte[] data)
        {
            // Sends only while connected and not flagged; otherwise it returns SOCKET and records
            // nothing.
            if (Singleton<ConnectManager>.Instance.ConnState == E_CONNECT_STATE.CONNECTED
                && !IsCheating)
            {
                Debuger.LogFormat("[C2S][{0}]{1}", seq , mType);

                if (IsNeedWait(mType))
                {
                    // The key joins sequence and ID, for example "5_ID_C2S_SyncTime", so a resend
                    // with the same pair refreshes the existing entry rather than adding one.
                    string key = seq + "_" + mType;
                    _msgStack.Add(key, new MsgRecord {
                        seq = seq,
                        time = Singleton<NetManager>.Instance.time,
                        mType = mType,
                        data = data,
                        sendTimes = 1
                    });
                }

                return GlobalVar.G_Socket.Send(mType, data);
            }
            return NET_ERRORCODE.SOCKET;
        }

        /// <summary>
        /// Matching a reply to its request depends on the reply class having an int oseq property;
        /// replies without one are only logged.
        /// </summary>
        public void Receive(NetPacket packet)
        {
            // 收到消息 删除计时器
            RetCheck(packet);
            System.Reflection.MethodInfo mf = packet.Data.GetType().GetMethod("get_oseq");
            if (null != mf)
            {
                int seq = (int)mf.Invoke(packet.Data, null);
                Debuger.LogFormat("[S2C][{0}]{1}", seq, packet.MessageType);
                // Maps the reply ID to its request ID, so "5_ID_S2C_SyncTime" becomes
                // "5_ID_C2S_SyncTime", the key DoSend stored.
                string key = (seq + "_" + packet.MessageType).Replace("_S2C_", "_C2S_"); 
                _msgStack.Remove(key);
            }
            else {
                Debuger.LogFormat("[S2C][{0}]{1}", "", packet.MessageType);
            }
        }

        bool IsNeedWait(cs.ID mType)
        {
            // Tests for a substring of the whole config string, so any ID name found anywhere in
            // it is skipped, not only exact entries.
            if (_ignoreList.Contains(mType.ToString()))
            {
                return false;
            }
            return true;
        }

        // 管理器的Update
        public void Update()
        {
            // Returns while not connected, but _lastCheckTime keeps its value, so checking resumes
            // on the old schedule after reconnecting.
            if (Singleton<ConnectManager>.Instance.ConnState == E_CONNECT_STATE.NOT_CONNECTED) {
                return;
            }
            

            if (_lastCheckTime == 0f) {
                _lastCheckTime = Singleton<NetManager>.Instance.time;
                return;
            }

            // Checks at most once per interval. After a check at time 100, the next runs on the
            // first Update at 104 or later.
            if (Singleton<NetManager>.Instance.time - _lastCheckTime > TIMEOUT_CHECK_INTERVAL)
            {
                _lastCheckTime = Singleton<NetManager>.Instance.time;
                _msgStack.CheckTimeout();
            }
        }

        public void OnMessageTimeout()
        {
            // Pending entries are cleared before the disconnect so that no stale messages remain.
            _msgStack.Clear();
            Singleton<ConnectManager>.Instance.DisConnect();
        }

        /// <summary>
        /// Returns false when the reply has an int ret property greater than zero. A missing
        /// property, or a ret of zero or less, counts as success.
        /// </summary>
        public bool RetCheck(NetPacket packet) {

            MethodInfo  mf = packet.Data.GetType().GetMethod("get_ret");

            if (null != mf)
            {
                int ret = (int)mf.Invoke(packet.Data, null);

                if (ret > 0)
                {
                    ReportDataError(ret, packet);
                    // The tip text is looked up by key, so ret 12 reads
                    // "retcode_lang_info_lang_12".
                    string tip = Singleton<LangData>.Instance.Get("retcode_lang_info_lang_" + ret);
                    Singleton<PopManager>.Instance.ShowTip(string.Empty, tip, result => {
                        Singleton<ConnectManager>.Instance.isWaitingRelogin = false;
                        // Codes 9900 and above trigger a relogin once the tip closes, and 9999 has
                        // already been reported by ReportDataError.
                        if (ret >= 9900)
                        {
                            Singleton<ConnectManager>.Instance.ReLogin(string.Empty);
                        }
                    });
                    return false;
                }
            }
            return true;
        }

        void ReportDataError(int ret, NetPacket packet) {
            // Turning reportDataError off stops only the report; the tip and relogin still happen.
            if (!reportDataError)
            {
                return;
            }

            if (ret == 9999)
            {
                cs.ID type = packet.MessageType;
                string typeName = type.ToString();
                Singleton<PlayerData>.Instance.ReportDataError(typeName);
            }
        }

        /// <summary>
        /// Holds pending messages in a dictionary keyed by sequence and ID, with no ordering.
        /// </summary>
        private class MsgStack
        {
            public MsgStack()
            {
                _msgs = new Dictionary<string, MsgRecord>();
            }

            public void Add(string key, MsgRecord msg)
            {
                // An existing key means a resend, so the time is refreshed and the count raised
                // while the stored data is kept.
                if (_msgs.ContainsKey(key))
                {
                    _msgs[key].time = Singleton<NetManager>.Instance.time;
                    _msgs[key].sendTimes++;
                }
                else
                {
                    _msgs.Add(key, msg);
                }
            }

            public void Remove(string key) {
                if (_msgs.ContainsKey(key))
                {
                    _msgs.Remove(key);
                }
            }

            public void Clear()
            {
                _msgs.Clear();
            }

            public void CheckTimeout() {
                // Iterates over a copy because OnMessageTimeout clears _msgs, which would break
                // enumeration of the live dictionary.
                var tmp = new Dictionary<string, MsgRecord>(_msgs);
                foreach (var msg in tmp.Values)
                {
                    int currTime = Singleton<NetManager>.Instance.time;

                    // A message sent at 100 counts as timed out from time 131 onward.
                    if (currTime - msg.time > NetManager.MSG_TIMEOUT_TIME)
                    {
                        Debuger.Log("现在时间" + currTime);
                        Debuger.Log("msg时间" + msg.time);

                        if (msg.sendTimes >= NetManager.MAX_SEND_TIMES)
                        {
                            Debuger.LogFormat("[超时断开][C2S][{0}]{1}", msg.seq, msg.mType);
                            Singleton<NetManager>.Instance.OnMessageTimeout();
                            // Stops after the first disconnect, since the dictionary has just been
                            // emptied.
                            break;
                        }
                        else {
                            msg.sendTimes++;
                            Singleton<PopManager>.Instance.ShowWaiting();
                            Debuger.LogFormat("[超时重发][C2S][{0}]{1}", msg.seq, msg.mType);
                            // Resends with the same sequence and ID, so DoSend's Add refreshes
                            // this record's time and raises sendTimes again.
                            Singleton<NetManager>.Instance.DoSend(msg.seq, msg.mType, msg.data);
                        }
                    }
                }
            }

            public void SendAll()
            {
                // DoSend only updates the existing record under the same key, so the dictionary
                // itself does not change during the loop.
                foreach (var msg in _msgs.Values)
                {
                    Singleton<NetManager>.Instance.DoSend(msg.seq, msg.mType, msg.data);
                }
            }

            /// <summary>
            /// Resetting sendTimes to 0 lets each record be resent once by CheckTimeout, since 0 is
            /// below the limit of 1, before a later timeout disconnects.
            /// </summary>
            public void ResetAllMsgState()
            {
                foreach (var msg in _msgs.Values)
                {
                    msg.sendTimes = 0;
                    msg.time = Singleton<NetManager>.Instance.time;
                }
            }

            private Dictionary<string, MsgRecord> _msgs;
        }

        private class MsgRecord
        {
            public MsgRecord()
            {
            }

            /// <summary>
            /// seq and mType form the key, time holds the last send time, and data is the
            /// serialized body reused on a resend.
            /// </summary>
            public int seq;
            public int time;
            public cs.ID mType;
            public byte[] data;
            public int sendTimes;
        }
    }
}
