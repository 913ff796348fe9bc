// Stand-in for the SmartFox client API (Sfs2X) and a game server that knows no game rules. Not the project's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using Sfs2X.Core;
using Sfs2X.Entities;
using Sfs2X.Entities.Data;
using Sfs2X.Requests;
using Sfs2X.Util;

namespace Sfs2X.Core
{
    public delegate void EventListenerDelegate(BaseEvent evt);

    public class BaseEvent
    {
        public BaseEvent(string type, IDictionary args) { Type = type; Params = args ?? new Hashtable(); }
        public string Type { get; }
        public IDictionary Params { get; set; }
    }

    public class SFSEvent : BaseEvent
    {
        public const string CONNECTION = "connection";
        public const string CONNECTION_LOST = "connectionLost";
        public const string CONNECTION_RETRY = "connectionRetry";
        public const string CONNECTION_RESUME = "connectionResume";
        public const string SOCKET_ERROR = "socketError";
        public const string ROOM_JOIN = "roomJoin";
        public const string USER_ENTER_ROOM = "userEnterRoom";
        public const string USER_EXIT_ROOM = "userExitRoom";
        public const string EXTENSION_RESPONSE = "extensionResponse";
        public const string PING_PONG = "pingPong";
        public const string LOGOUT = "logout";

        public SFSEvent(string type, Hashtable args) : base(type, args) { }
        public SFSEvent(string type) : base(type, new Hashtable()) { }
    }
}

namespace Sfs2X.Entities
{
    public class Room
    {
        public Room(int id, string name, string groupId = "default") { Id = id; Name = name; GroupId = groupId; }
        public int Id { get; }
        public string Name { get; set; }
        public string GroupId { get; set; }
        public int UserCount { get; set; }
    }

    public class User
    {
        /// <summary>
        /// Never assigned in this stub, so it is always null, unlike the real User, which holds the
        /// user's name.
        /// </summary>
        public string Name { get; }
    }
}

namespace Sfs2X.Util
{
    public class ByteArray
    {
        public ByteArray(byte[] bytes) { Bytes = bytes ?? new byte[0]; }
        public byte[] Bytes { get; set; }
        public int Length => Bytes.Length;
    }
}

namespace Sfs2X.Entities.Data
{
    public interface ISFSObject
    {
        bool ContainsKey(string key);
        string[] GetKeys();
        object GetData(string key);
        byte GetByte(string key); void PutByte(string key, byte v);
        void PutShort(string key, short v);
        int GetInt(string key); void PutInt(string key, int v);
        long GetLong(string key); void PutLong(string key, long v);
        void PutFloat(string key, float v);
        void PutDouble(string key, double v);
        void PutBool(string key, bool v);
        string GetUtfString(string key); void PutUtfString(string key, string v);
        ByteArray GetByteArray(string key); void PutByteArray(string key, ByteArray v);
        void PutSFSObject(string key, ISFSObject v);
        void PutSFSArray(string key, ISFSArray v);
        void PutIntArray(string key, int[] v);
        void PutLongArray(string key, long[] v);
        void PutUtfStringArray(string key, string[] v);
    }

    public interface ISFSArray
    {
        int Size();
        object GetElementAt(int index);
    }

    internal static class SfsConv
    {
        static readonly CultureInfo Inv = CultureInfo.InvariantCulture;
        public static T Num<T>(object v) => v == null ? default : (T)Convert.ChangeType(v, typeof(T), Inv);
        public static string Str(object v) => v == null ? null : v as string ?? Convert.ToString(v, Inv);
    }

    public class SFSObject : ISFSObject
    {
        readonly List<string> keys = new List<string>();
        readonly Dictionary<string, object> data = new Dictionary<string, object>();

        public static SFSObject NewInstance() => new SFSObject();

        void Put(string key, object v) { if (!data.ContainsKey(key)) keys.Add(key); data[key] = v; }
        object Get(string key) => key != null && data.TryGetValue(key, out var v) ? v : null;

        public bool ContainsKey(string key) => key != null && data.ContainsKey(key);
        public string[] GetKeys() => keys.ToArray();
        public object GetData(string key) => Get(key);

        public byte GetByte(string key) => SfsConv.Num<byte>(Get(key));
        public int GetInt(string key) => SfsConv.Num<int>(Get(key));
        public long GetLong(string key) => SfsConv.Num<long>(Get(key));
        public string GetUtfString(string key) => SfsConv.Str(Get(key));
        public ByteArray GetByteArray(string key) { var v = Get(key); return v is byte[] b ? new ByteArray(b) : (ByteArray)v; }

        public void PutByte(string key, byte v) => Put(key, v);
        public void PutShort(string key, short v) => Put(key, v);
        public void PutInt(string key, int v) => Put(key, v);
        public void PutLong(string key, long v) => Put(key, v);
        public void PutFloat(string key, float v) => Put(key, v);
        public void PutDouble(string key, double v) => Put(key, v);
        public void PutBool(string key, bool v) => Put(key, v);
        public void PutUtfString(string key, string v) => Put(key, v);
        public void PutByteArray(string key, ByteArray v) => Put(key, v);
        public void PutSFSObject(string key, ISFSObject v) => Put(key, v);
        public void PutSFSArray(string key, ISFSArray v) => Put(key, v);
        public void PutIntArray(string key, int[] v) => Put(key, v);
        public void PutLongArray(string key, long[] v) => Put(key, v);
        public void PutUtfStringArray(string key, string[] v) => Put(key, v);
    }

    /// <summary>
    /// This stub can only be filled with SFSObjects through AddSFSObject; the real SFSArray also
    /// adds and reads numbers, strings and other element types.
    /// </summary>
    public class SFSArray : ISFSArray
    {
        readonly List<object> items = new List<object>();
        public static SFSArray NewInstance() => new SFSArray();

        public int Size() => items.Count;
        public object GetElementAt(int index) => items[index];
        public void AddSFSObject(ISFSObject v) => items.Add(v);
    }
}

namespace Sfs2X.Requests
{
    public interface IRequest { }

    public class LeaveRoomRequest : IRequest
    {
        public LeaveRoomRequest(Room room) { Room = room; }
        public Room Room { get; }
    }

    public class ExtensionRequest : IRequest
    {
        public ExtensionRequest(string extCmd, ISFSObject parameters, Room room = null) { ExtCmd = extCmd; Parameters = parameters; Room = room; }
        public string ExtCmd { get; }
        public ISFSObject Parameters { get; }
        public Room Room { get; }
    }
}

namespace Sfs2X
{
    /// <summary>The client: no socket; it talks to the in-process SfsServer.</summary>
    public class SmartFox
    {
        readonly Dictionary<string, List<EventListenerDelegate>> listeners = new Dictionary<string, List<EventListenerDelegate>>();
        internal readonly Queue<BaseEvent> Pending = new Queue<BaseEvent>();

        public bool IsConnected { get; private set; }

        /// <summary>
        /// Ignores host and port and queues a successful CONNECTION event at once; the real client
        /// opens a socket and reports the outcome only after the server answers.
        /// </summary>
        public void Connect(string host, int port)
        {
            IsConnected = true;
            SfsServer.Attach(this);
            lock (Pending) Pending.Enqueue(new SFSEvent(SFSEvent.CONNECTION, new Hashtable { { "success", true } }));
        }

        // A client's own disconnect is reported as a connection lost for the reason "manual".
        public void Disconnect()
        {
            if (IsConnected) lock (Pending) Pending.Enqueue(new SFSEvent(SFSEvent.CONNECTION_LOST, new Hashtable { { "reason", "manual" } }));
            IsConnected = false;
        }

        /// <summary>
        /// A request is only added to SfsServer.Received, and nothing comes back unless the host
        /// delivers an event; the real client sends it to the server over the connection.
        /// </summary>
        public void Send(IRequest request)
        {
            if (request == null) throw new ArgumentNullException(nameof(request));
            if (IsConnected) SfsServer.Receive(request);
        }

        public void AddEventListener(string type, EventListenerDelegate listener)
        {
            lock (listeners)
            {
                if (!listeners.TryGetValue(type, out var l)) listeners[type] = l = new List<EventListenerDelegate>();
                l.Add(listener);
            }
        }

        public void ProcessEvents()
        {
            BaseEvent[] batch;
            lock (Pending) { batch = Pending.ToArray(); Pending.Clear(); }
            foreach (var evt in batch)
            {
                if (evt.Type == SFSEvent.CONNECTION_LOST) IsConnected = false;
                EventListenerDelegate[] targets;
                lock (listeners) targets = listeners.TryGetValue(evt.Type, out var l) ? l.ToArray() : new EventListenerDelegate[0];
                foreach (var t in targets) t(evt);
            }
        }
    }

    /// <summary>The game server, played by the host (a test or an example). Knows no game rules.</summary>
    public static class SfsServer
    {
        static readonly List<SmartFox> clients = new List<SmartFox>();
        public static readonly List<IRequest> Received = new List<IRequest>();

        internal static void Attach(SmartFox c) { lock (clients) if (!clients.Contains(c)) clients.Add(c); }
        internal static void Receive(IRequest r) { lock (Received) Received.Add(r); }

        public static void Deliver(BaseEvent evt)
        {
            lock (clients)
                foreach (var c in clients)
                    if (c.IsConnected) lock (c.Pending) c.Pending.Enqueue(evt);
        }

        public static void ExtensionResponse(string cmd, ISFSObject data) =>
            Deliver(new SFSEvent(SFSEvent.EXTENSION_RESPONSE, new Hashtable { { "cmd", cmd }, { "params", data } }));
        public static void JoinRoom(Room room) =>
            Deliver(new SFSEvent(SFSEvent.ROOM_JOIN, new Hashtable { { "room", room } }));
        public static void ConnectionLost(string reason) =>
            Deliver(new SFSEvent(SFSEvent.CONNECTION_LOST, new Hashtable { { "reason", reason } }));
        public static void Ping(int lag) =>
            Deliver(new SFSEvent(SFSEvent.PING_PONG, new Hashtable { { "lagValue", lag } }));

        public static void Reset()
        {
            lock (clients) { foreach (var c in clients) lock (c.Pending) c.Pending.Clear(); clients.Clear(); }
            lock (Received) Received.Clear();
        }
    }
}
