/*
 * Implements a TCP game client: it connects asynchronously, frames outgoing protobuf messages
 * behind a 12-byte header, and turns incoming bytes into packets that callers poll. ConnectTo
 * resolves the host, picks IPv4 or IPv6 and starts BeginConnect. OnConnect then stores the socket,
 * resets all buffers and starts a receive loop (CallReceive, OnReceive, DecodeData, then
 * CallReceive again). Send queues a framed buffer, and CallSend and OnSend move queued frames
 * through one outstanding BeginSend at a time. The lock on this guards the socket, queues and send
 * state shared between the caller and thread-pool callbacks, and connect results are queued on
 * ThreadEventDispatcher rather than invoked directly.
 */
using System;
using System.IO;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Net.Sockets;

using UnityEngine;
using ProtoBuf;

namespace Tornevex
{
    public class GameSocket
    {
        [XLua.CSharpCallLua]
        public delegate void ConnectCallback(ConnectResult result);
        public enum ConnectResult
        {
            Success,
            Failed,
            Timeout
        }

        /// <summary>
        /// Assigned only when a connect succeeds and cleared by either close method; while it is
        /// null, Send returns NET_ERRORCODE.SOCKET and the receive and send paths do nothing.
        /// </summary>
        Socket mSocket = null;
        /// <summary>
        /// Holds the socket of the latest timed connect attempt, so a timeout callback left over
        /// from an earlier attempt is ignored.
        /// </summary>
        object mHandleState = null;

        byte[] mRecvBuffer = new byte[16384];
        /// <summary>
        /// Collects received bytes that are not yet parsed; the first mDecodeSize bytes are valid
        /// and the buffer grows when a chunk would overflow it.
        /// </summary>
        byte[] mDecodeBuffer = new byte[128 * 1024];
        int mDecodeSize = 0;
        NetDecoder mDecoder = null;
        Queue<NetPacket> mRecvQueue = new Queue<NetPacket>();

        byte[] mSendBuffer = new byte[16384];
        /// <summary>
        /// Count of bytes in mSendBuffer handed to BeginSend; while it is nonzero a send is in
        /// flight and CallSend returns at once, so sends never overlap.
        /// </summary>
        int mSendSize = 0;
        Queue<byte[]> mSendQueue = new Queue<byte[]>();

        /// <summary>
        /// When true, any connect result other than Success starts another connect attempt instead
        /// of reaching the caller.
        /// </summary>
        private bool alwaysIpv6 = false;

        int packetTotal = 0;

        string ip = string.Empty;
        int port = 0;
        int msTimeout = 0;
        ConnectCallback mOnConnect = null;

        public GameSocket()
        {
            // The decoder calls OnNewPacket once for each complete packet it parses out of
            // mDecodeBuffer.
            mDecoder = new NetDecoder(packet => { OnNewPacket(packet); });
        }

        public bool Connected
        {
            get
            {
                lock (this)
                {
                    if (mSocket != null)
                        return mSocket.Connected;
                    return false;
                }
            }
        }

        public static bool IsSocketConnected(Socket s)
        {
            if (s == null)
            {
                return false;
            }

            // Poll waits up to 1000 microseconds; a socket that is readable but has no bytes
            // available means the peer closed, so that case, or Connected being false, gives
            // false.
            return !((s.Poll(1000, SelectMode.SelectRead) && (s.Available == 0)) || !s.Connected);
        }

        public IPAddress[] CheckNetWorkVersion(String nHostString, out bool isIpv4)
        {
            isIpv4 = true;
            IPAddress[] nIpAddrs = System.Net.Dns.GetHostAddresses(nHostString);
            // The family is judged only from the first resolved address.
            if (nIpAddrs[0].AddressFamily == System.Net.Sockets.AddressFamily.InterNetworkV6)
            {
                isIpv4 = false;
            }

            return nIpAddrs;
        }

        /// <summary>
        /// The arguments are stored in fields so CallConnectCallback can repeat the attempt.
        /// </summary>
        public void ConnectTo(string ip, int port, int msTimeout, ConnectCallback callback,bool alwaysIpv6 = false)
        {
            this.alwaysIpv6 = alwaysIpv6;
            this.ip = ip;
            this.port = port;
            this.msTimeout = msTimeout;
            mOnConnect = callback;
            try
            {
                Socket socket = null;
                IPAddress[] tAddress = null;
                if (alwaysIpv6)
                {

                    socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                    tAddress = Dns.GetHostAddresses(ip);
                }
                else
                {
                    // 获取ip类型
                    bool IsIpv4 = false;
                    tAddress = CheckNetWorkVersion(ip, out IsIpv4);
                    if (IsIpv4)
                        socket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                    else
                        socket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                }
                
                socket.NoDelay = true;

                // All resolved addresses are passed, and the socket is sent as the state object so
                // OnConnect can finish the attempt and keep it.
                IAsyncResult asyncResult = socket.BeginConnect(tAddress, port, OnConnect, socket);

                // With a positive timeout, a one-shot thread-pool wait calls OnConnectTimeout with
                // timedOut true if the connect has not completed within msTimeout milliseconds;
                // zero or less means no timeout.
                if (msTimeout > 0)
                {
                    mHandleState = socket;
                    RegisteredWaitHandle handle = ThreadPool.RegisterWaitForSingleObject(asyncResult.AsyncWaitHandle, OnConnectTimeout, mHandleState, msTimeout, true);
                }
            }
            catch (System.Net.Sockets.SocketException socketException)
            {
                Debuger.Log("GameSocket Start mStatus = Statuses.ConnectFailed, exception = " + socketException.Message);
                // DNS resolution failures also surface here as SocketException and are reported as
                // Failed.
                CallConnectCallback(ConnectResult.Failed);
            }
        }

        public void Close()
        {
            lock (this)
            {
                if (mSocket == null)
                    return;
                if (mSocket.Connected)
                {
                    try
                    {
                        mSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception exception)
                    {
                        Debuger.Log("GameSocket::CloseSocket has exception, shutdown failed, error:" + exception.Message);
                    }
                }
                mSocket.Close();
                mSocket = null;
                // Cleared before the callback so CallConnectCallback reports Failed instead of
                // reconnecting.
                alwaysIpv6 = false;

                CallConnectCallback(ConnectResult.Failed);
            }
        }

        /// <summary>
        /// Used by the retry path to drop the socket without reporting a result and without
        /// clearing alwaysIpv6.
        /// </summary>
        public void CloseWithoutCallback()
        {
            lock (this)
            {
                if (mSocket == null)
                    return;

                if (mSocket.Connected)
                {
                    try
                    {
                        mSocket.Shutdown(SocketShutdown.Both);
                    }
                    catch (Exception exception)
                    {
                        Debuger.Log("GameSocket::CloseSocket has exception, shutdown failed, error:" + exception.Message);
                    }
                }
                mSocket.Close();
                mSocket = null;
            }
        }

        /// <summary>
        /// Does not block; returns null when no decoded packet is waiting.
        /// </summary>
        public NetPacket Recv()
        {
            lock (this)
            {
                if (mRecvQueue.Count > 0)
                    return mRecvQueue.Dequeue();
                return null;
            }
        }

        /// <summary>
        /// Serializes with protobuf-net and copies the stream into an exact-size array; returns
        /// null if serialization throws.
        /// </summary>
        public static byte[] Serialize<T>(T o)
        {
            try
            {
                using (MemoryStream ms = new MemoryStream())
                {
                    Serializer.Serialize<T>(ms, o);

                    byte[] data = new byte[ms.Length];
                    ms.Position = 0;
                    ms.Read(data, 0, data.Length);
                    return data;
                }
            }
            catch (Exception e)
            {
                Debuger.Log("序列化失败: " + e);
                return null;
            }
        }

        public NET_ERRORCODE Send<T>(T o)
        {
            // The message ID comes from the runtime type name with its first three characters
            // removed. For example, a type whose name prints as "cs.Login" becomes "ID_Login" and
            // is parsed into cs.ID; Enum.Parse throws if no such member exists.
            return Send(((cs.ID)Enum.Parse(typeof(cs.ID), "ID_" + o.GetType().ToString().Substring(3))), Serialize(o));  
        }

        public NET_ERRORCODE Send<T>(cs.ID mType,T o)
        { 
            return Send(mType, Serialize(o));  
        }

        public NET_ERRORCODE Send(cs.ID mType, byte[] data)
        {
            if (mSocket == null)
                return NET_ERRORCODE.SOCKET;

            // Frame layout: three big-endian ints (size, datasign, type), then the payload. Size
            // counts datasign, type and payload but not itself, so a 20-byte payload gives size 28
            // in a 32-byte frame.
            byte[] sendBuf = new byte[12 + data.Length];
            int size = 8 + data.Length;
            int type = (int)mType;
            sendBuf[3] = (Byte)(size & 0xff);
            sendBuf[2] = (Byte)((size & 0xff00) >> 8);
            sendBuf[1] = (Byte)((size & 0xff0000) >> 16);
            sendBuf[0] = (Byte)(size >> 24 & 0xff);
            //datasign
            int datasign = 0;
            sendBuf[7] = (Byte)(datasign & 0xff);
            sendBuf[6] = (Byte)((datasign & 0xff00) >> 8);
            sendBuf[5] = (Byte)((datasign & 0xff0000) >> 16);
            sendBuf[4] = (Byte)(datasign >> 24 & 0xff);

            sendBuf[11] = (Byte)(type & 0xff);
            sendBuf[10] = (Byte)((type & 0xff00) >> 8);
            sendBuf[9] = (Byte)((type & 0xff0000) >> 16);
            sendBuf[8] = (Byte)(type >> 24 & 0xff);

            Array.Copy(data, 0, sendBuf, 12, data.Length);
            // Only the enqueue is locked here; CallSend takes the lock again itself.
            lock (this)
            {
                mSendQueue.Enqueue(sendBuf);
            }
            CallSend();
            return NET_ERRORCODE.OK;
        }

        private void OnConnectTimeout(System.Object state, bool timedOut)
        {
            // Any callback whose state is not the current attempt's socket is stale and is
            // dropped.
            if (state != mHandleState)
                return;
            if (timedOut)
            {
                // Close tears down any stored socket, then Timeout is reported.
                Close();
                CallConnectCallback(ConnectResult.Timeout);
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread when BeginConnect completes, whether it succeeded or
        /// failed.
        /// </summary>
        private void OnConnect(IAsyncResult asyncResult)
        {
            Socket socket = asyncResult.AsyncState as Socket;
            try
            {
                socket.EndConnect(asyncResult);
                mSocket = socket;
                // Clears decode, receive, send and counter state so data from an earlier
                // connection cannot leak into this one.
                mDecodeSize = 0;
                mRecvQueue.Clear();
                mSendSize = 0;
                mSendQueue.Clear();
                packetTotal = 0;
                CallConnectCallback(ConnectResult.Success);
            }
            catch (Exception exception)
            {
                Debuger.Log("GameSocket OnConnect mStatus = Statuses.ConnectFailed, exception = " + exception.Message);
                CallConnectCallback(ConnectResult.Failed);
                return;
            }

            // The receive loop starts only after a successful connect.
            CallReceive();
        }

        private void CallConnectCallback(ConnectResult result)
        {
            if (alwaysIpv6==true  && result!=ConnectResult.Success)
            {
                CloseWithoutCallback();
                // The retry omits alwaysIpv6, so it defaults to false and the second attempt uses
                // the detected address family; a second failure is therefore reported instead of
                // looping.
                ConnectTo(ip, port, msTimeout, mOnConnect);
            }
            else
            {           
                // Copied into a local so the queued event invokes the callback that was set when
                // the event was queued.
                ConnectCallback tmp = mOnConnect;
                if (null != tmp)
                {
                    if (ConnectResult.Success != result)
                        Debug.Log(result);
                    Singleton<ThreadEventDispatcher>.Instance.AddEvent(() =>
                    {
                        tmp(result);
                    });
                }
            }
          
        }

        private void CallReceive()
        {
            try
            {
                lock (this)
                {
                    if (mSocket != null)
                        mSocket.BeginReceive(mRecvBuffer, 0, mRecvBuffer.Length, SocketFlags.None, OnReceive, this);
                }
            }
            catch (Exception exception)
            {
                Debuger.Log("CallReceive mStatus = Statuses.Disconnected, exception = " + exception.Message);
            }
        }

        private void CallSend()
        {
            lock (this)
            {
                // Returns while a send is in flight; OnSend calls back here once the buffer has
                // fully drained.
                if (mSendSize > 0 || mSocket == null)
                    return;
                byte[] buf = null;
                while (mSendQueue.Count > 0)
                {
                    buf = mSendQueue.Peek();
                    if (buf == null)
                        break;
                    // The buffer grows only when it is empty and one frame is larger than it, so a
                    // single oversized frame can still go out.
                    if (mSendSize == 0 && buf.Length > mSendBuffer.Length)
                        mSendBuffer = new byte[buf.Length];
                    // A frame that does not fit after earlier frames stays queued for the next
                    // round.
                    if (buf.Length + mSendSize > mSendBuffer.Length)
                        break;
                    mSendQueue.Dequeue();
                    Array.Copy(buf, 0, mSendBuffer, mSendSize, buf.Length);
                    // Encrypt is called over the frame just copied, starting after its 12-byte
                    // header, so the header stays readable. For a 32-byte frame at offset 0 the
                    // arguments are 12 and 32.
                    mDecoder.Encrypt(mSendBuffer, mSendSize + 12, mSendSize + buf.Length);
					mSendSize += buf.Length;
                }
                if (mSendSize > 0)
                {
                    try
                    {
						mSocket.BeginSend(mSendBuffer, 0, mSendSize, SocketFlags.None, OnSend, this);
                    }
                    catch (Exception exception)
                    {
                        Debuger.Log("CallSend mStatus = Statuses.Disconnected, exception = " + exception.Message);
                    }
                }
            }
        }

        /// <summary>
        /// A read of zero bytes means the peer closed the connection, and Close then reports
        /// Failed.
        /// </summary>
        private void OnReceive(IAsyncResult asyncResult)
        {
            int receiveCount = 0;
            try
            {
                lock (this)
                {
                    if (mSocket == null)
                        return;
                    receiveCount = mSocket.EndReceive(asyncResult);
                    if (receiveCount == 0)
                    {
                        Debuger.Log("OnReceive mStatus = Statuses.Disconnected, receive size = 0");
                        Close();
                        return;
                    }
                    // Example: with a 131072-byte buffer, 130000 bytes pending and 16384 received,
                    // it resizes to Max(262144, 146384) = 262144.
                    if (mDecodeSize + receiveCount > mDecodeBuffer.Length)
                        Array.Resize(ref mDecodeBuffer, Math.Max(mDecodeBuffer.Length * 2, mDecodeSize + receiveCount));
                    Array.Copy(mRecvBuffer, 0, mDecodeBuffer, mDecodeSize, receiveCount);
                    mDecodeSize += receiveCount;
                }
            }
            catch (System.Net.Sockets.SocketException socketException)
            {
                Debuger.Log("OnReceive mStatus = Statuses.Disconnected, exception = " + socketException.Message);
                Close();
                return;
            }

            // Decodes what has accumulated, then posts the next read so the loop continues.
            DecodeData();
            CallReceive();
        }

        private void OnSend(IAsyncResult asyncResult)
        {
            int sendCount = 0;
            try
            {
                lock (this)
                {
                    if (mSocket == null)
                        return;
                    sendCount = mSocket.EndSend(asyncResult);
                    if (sendCount == 0)
                    {
                        Debuger.Log("OnSend mStatus = Statuses.Disconnected, send size = 0");
                        Close();
                        return;
                    }

                    // On a partial send the unsent tail is moved to the front and sent again; with
                    // 1000 bytes pending and 600 sent, 400 bytes are shifted and resent.
                    if (sendCount < mSendSize)
                    {
                        Array.Copy(mSendBuffer, sendCount, mSendBuffer, 0, mSendSize - sendCount);
                        mSendSize -= sendCount;
                        mSocket.BeginSend(mSendBuffer, 0, mSendSize, SocketFlags.None, OnSend, this);
                        return;
                    }
                    else
                    {
                        mSendSize = 0;
                    }
                }
            }
            catch (System.Net.Sockets.SocketException socketException)
            {
                Debuger.Log("OnSend mStatus = Statuses.Disconnected, exception = " + socketException.Message);
                Close();
                return;
            }

            // Reached only after the whole buffer was sent, so CallSend can batch the next queued
            // frames.
            CallSend();
        }

        private void DecodeData()
        {
            int remainCount = 0;
            NET_ERRORCODE error = NET_ERRORCODE.OK;
            do
            {
                // The decoder reports through remainCount how many trailing bytes it left
                // unconsumed; those are moved to the front so the next receive appends after them.
                error = mDecoder.Decode(mDecodeBuffer, mDecodeSize, out remainCount);
                if (remainCount > 0)
                {
                    Array.Copy(mDecodeBuffer, mDecodeSize - remainCount, mDecodeBuffer, 0, remainCount);
                    mDecodeSize = remainCount;
                }
                else
                {
                    mDecodeSize = 0;
                }
            } while (NET_ERRORCODE.OK != error);
        }

        /// <summary>
        /// Called from the decoder on the receive path; packets wait in mRecvQueue until Recv takes
        /// them.
        /// </summary>
        private NET_ERRORCODE OnNewPacket(NetPacket packet)
        {
            ++packetTotal;
            lock (this)
            {
                mRecvQueue.Enqueue(packet);
            }
            return NET_ERRORCODE.OK;
        }

    }
}
