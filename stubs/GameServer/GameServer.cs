// Stand-in of the Tornevex game server (not its code): TCP on 127.0.0.1 in the game's wire format
// (big-endian int32 length, seq, cs.ID, protobuf body with the game's byte swap), read and written
// with the game's own NetDecoder and NetManager.Serialize. Each C2S_X is answered with S2C_X, filled
// from S2C_X.json in the data folder, else empty; oseq and the request's other fields that the reply has
// too (an id, a level) are copied, unless the file gives them. It holds no game rules.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Tornevex;

namespace StandIn
{
    public class GameServer : IDisposable
    {
        TcpListener listener;
        readonly List<Connection> connections = new List<Connection>();
        internal readonly TextWriter log;
        public readonly string DataFolder;
        // The C2S messages received, in order.
        public readonly List<string> Received = new List<string>();

        public GameServer(string dataFolder, int port, TextWriter log)
        {
            DataFolder = dataFolder;
            this.log = log ?? TextWriter.Null;
            Port = port;
        }

        public int Port { get; private set; }

        // Starts listening (again, after Stop, on the same port).
        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            TcpListener current = listener;
            new Thread(() => Accept(current)) { IsBackground = true }.Start();
        }

        void Accept(TcpListener listener)
        {
            while (true)
            {
                TcpClient tcp;
                try { tcp = listener.AcceptTcpClient(); }
                catch (Exception) { return; }
                Connection c = new Connection(this, tcp);
                lock (connections) connections.Add(c);
                new Thread(c.Run) { IsBackground = true }.Start();
            }
        }

        internal void Closed(Connection c)
        {
            lock (connections) connections.Remove(c);
        }

        // Sends S2C_X, from the file given or S2C_X.json of the data folder, to every client.
        public void Push(string name, string file = null)
        {
            object msg = Make(name, file);
            if (msg == null) throw new ArgumentException("no message " + name);
            Connection[] all;
            lock (connections) all = connections.ToArray();
            foreach (Connection c in all) c.Send(msg, 0);
            log.WriteLine("push " + name + " to " + all.Length + " client(s)");
        }

        // The S2C message of that name, from its JSON file if there is one, else empty.
        internal object Make(string name, string file)
        {
            Type type = typeof(cs.ID).Assembly.GetType("cs." + name);
            if (type == null) return null;
            file = file ?? Path.Combine(DataFolder, name + ".json");
            object msg = File.Exists(file) ? JsonConvert.DeserializeObject(File.ReadAllText(file), type) : Activator.CreateInstance(type);
            PropertyInfo time = type.GetProperty("server_time");
            if (time != null && time.PropertyType == typeof(int) && (int)time.GetValue(msg) == 0)
                time.SetValue(msg, (int)DateTimeOffset.UtcNow.ToUnixTimeSeconds());
            return msg;
        }

        public void Dispose() { Stop(); }

        // Stops listening and drops every client, as a server that goes down.
        public void Stop()
        {
            if (listener != null) listener.Stop();
            Connection[] all;
            lock (connections) all = connections.ToArray();
            foreach (Connection c in all) c.Close();
        }
    }

    class Connection
    {
        readonly GameServer server;
        readonly TcpClient tcp;
        readonly NetworkStream stream;
        readonly NetDecoder decoder;
        byte[] buffer = new byte[128 * 1024];
        int size;

        public Connection(GameServer server, TcpClient tcp)
        {
            this.server = server;
            this.tcp = tcp;
            stream = tcp.GetStream();
            decoder = new NetDecoder(OnPacket);
        }

        public void Run()
        {
            server.log.WriteLine("client connected");
            try
            {
                while (true)
                {
                    if (size == buffer.Length) Array.Resize(ref buffer, buffer.Length * 2);
                    int n = stream.Read(buffer, size, buffer.Length - size);
                    if (n <= 0) break;
                    size += n;
                    int remain;
                    decoder.Decode(buffer, size, out remain);
                    Array.Copy(buffer, size - remain, buffer, 0, remain);
                    size = remain;
                }
            }
            catch (Exception e) when (!(e is IOException || e is ObjectDisposedException))
            {
                server.log.WriteLine("bad packet: " + e.Message);
            }
            catch (Exception) { }
            server.log.WriteLine("client gone");
            Close();
        }

        void OnPacket(NetPacket packet)
        {
            string name = packet.Data.GetType().Name;
            lock (server.Received) server.Received.Add(name);
            if (!name.StartsWith("C2S_")) return;
            string reply = "S2C_" + name.Substring(4);
            try
            {
                object msg = server.Make(reply, null);
                if (msg == null)
                {
                    server.log.WriteLine(name + " (no " + reply + ")");
                    return;
                }
                // the request's fields that the reply has too (oseq, an id, a level) come back, unless its file gives them at its top
                string file = Path.Combine(server.DataFolder, reply + ".json");
                JObject given = File.Exists(file) ? JObject.Parse(File.ReadAllText(file)) : new JObject();
                foreach (PropertyInfo p in msg.GetType().GetProperties())
                {
                    PropertyInfo q = packet.Data.GetType().GetProperty(p.Name);
                    if (q != null && p.CanWrite && q.PropertyType == p.PropertyType && (p.Name == "oseq" || given.Property(p.Name) == null))
                        p.SetValue(msg, q.GetValue(packet.Data));
                }
                Send(msg, packet.Seq);
                server.log.WriteLine(name + " -> " + reply);
            }
            catch (Exception e)
            {
                server.log.WriteLine(name + ": " + e.Message);
            }
        }

        public void Send(object msg, int seq)
        {
            cs.ID id = (cs.ID)Enum.Parse(typeof(cs.ID), "ID_" + msg.GetType().Name);
            byte[] body = NetManager.Serialize(msg);
            byte[] frame = new byte[12 + body.Length];
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(0), 8 + body.Length);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(4), seq);
            BinaryPrimitives.WriteInt32BigEndian(frame.AsSpan(8), (int)id);
            Array.Copy(body, 0, frame, 12, body.Length);
            decoder.Encrypt(frame, 12, frame.Length);
            lock (this) stream.Write(frame, 0, frame.Length);
        }

        public void Close()
        {
            server.Closed(this);
            tcp.Close();
        }
    }
}
