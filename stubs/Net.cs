// Stand-in for Xbox LIVE / System Link networking (Microsoft.Xna.Framework.Net), which
// MonoGame lacks and no registry serves. No job of the game goes online (nothing
// constructs Network); this lets that code compile and run on this machine only:
// a session holds this machine's gamers, Find finds none, Join fails, and packets
// sent by a local gamer reach the local gamer they are sent to.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using Microsoft.Xna.Framework.GamerServices;

namespace Microsoft.Xna.Framework.Net
{
    public enum NetworkSessionType { Local, SystemLink, PlayerMatch, Ranked }
    public enum NetworkSessionState { Lobby, Playing, Ended }
    public enum NetworkSessionEndReason { ClientSignedOut, HostEndedSession, RemovedByHost, Disconnected }
    public enum SendDataOptions { None, Reliable, InOrder, ReliableInOrder, Chat }

    public class NetworkMachine
    {
    }

    public class NetworkGamer : Gamer
    {
        internal NetworkGamer(byte id, string gamertag)
        {
            Id = id;
            Gamertag = gamertag;
        }

        public byte Id { get; private set; }
        public NetworkMachine Machine { get; internal set; }
        public bool IsHost { get { return Id == 0; } }
        public bool IsLocal { get { return this is LocalNetworkGamer; } }
        public bool IsReady { get; set; }
        public TimeSpan RoundtripTime { get { return TimeSpan.Zero; } }
    }

    public class LocalNetworkGamer : NetworkGamer
    {
        private readonly Queue<KeyValuePair<NetworkGamer, byte[]>> inbox = new Queue<KeyValuePair<NetworkGamer, byte[]>>();

        internal LocalNetworkGamer(byte id, string gamertag) : base(id, gamertag) { }

        public bool IsDataAvailable { get { return inbox.Count > 0; } }

        public void SendData(PacketWriter data, SendDataOptions options, NetworkGamer recipient)
        {
            LocalNetworkGamer local = recipient as LocalNetworkGamer;
            if (local != null)
                local.inbox.Enqueue(new KeyValuePair<NetworkGamer, byte[]>(this, data.Take()));
        }

        public int ReceiveData(PacketReader data, out NetworkGamer sender)
        {
            KeyValuePair<NetworkGamer, byte[]> packet = inbox.Dequeue();
            sender = packet.Key;
            data.Load(packet.Value);
            return packet.Value.Length;
        }
    }

    public class GamerCollection<T> : ReadOnlyCollection<T> where T : Gamer
    {
        public GamerCollection(IList<T> gamers) : base(gamers) { }
    }

    public class PacketWriter : BinaryWriter
    {
        public PacketWriter() : base(new MemoryStream()) { }

        internal byte[] Take()
        {
            MemoryStream stream = (MemoryStream)OutStream;
            byte[] bytes = stream.ToArray();
            stream.SetLength(0);
            return bytes;
        }
    }

    public class PacketReader : BinaryReader
    {
        public PacketReader() : base(new MemoryStream()) { }

        internal void Load(byte[] bytes)
        {
            MemoryStream stream = (MemoryStream)BaseStream;
            stream.SetLength(0);
            stream.Write(bytes, 0, bytes.Length);
            stream.Position = 0;
        }
    }

    public class NetworkSessionProperties : List<int?>
    {
        public NetworkSessionProperties() : base(new int?[8]) { }
    }

    public class AvailableNetworkSession
    {
    }

    public class AvailableNetworkSessionCollection : ReadOnlyCollection<AvailableNetworkSession>, IDisposable
    {
        public AvailableNetworkSessionCollection() : base(new List<AvailableNetworkSession>()) { }

        public void Dispose() { }
    }

    public class GamerJoinedEventArgs : EventArgs
    {
        public GamerJoinedEventArgs(NetworkGamer gamer) { Gamer = gamer; }
        public NetworkGamer Gamer { get; private set; }
    }

    public class GamerLeftEventArgs : EventArgs
    {
        public NetworkGamer Gamer { get; set; }
    }

    public class GameStartedEventArgs : EventArgs { }

    public class GameEndedEventArgs : EventArgs { }

    public class NetworkSessionEndedEventArgs : EventArgs
    {
        public NetworkSessionEndReason EndReason { get; set; }
    }

    public class NetworkSession : IDisposable
    {
        private readonly List<NetworkGamer> all = new List<NetworkGamer>();
        private readonly List<LocalNetworkGamer> local = new List<LocalNetworkGamer>();
        private int announced;

        public event EventHandler<GamerJoinedEventArgs> GamerJoined;
        public event EventHandler<GamerLeftEventArgs> GamerLeft;
        public event EventHandler<GameStartedEventArgs> GameStarted;
        public event EventHandler<GameEndedEventArgs> GameEnded;
        public event EventHandler<NetworkSessionEndedEventArgs> SessionEnded;

        private NetworkSession(IEnumerable<SignedInGamer> gamers, int maxGamers)
        {
            MaxGamers = maxGamers;
            NetworkMachine machine = new NetworkMachine();
            foreach (SignedInGamer signed_in in gamers)
            {
                LocalNetworkGamer gamer = new LocalNetworkGamer((byte)all.Count, signed_in.Gamertag);
                gamer.Machine = machine;
                all.Add(gamer);
                local.Add(gamer);
            }
        }

        public static NetworkSession Create(NetworkSessionType type, int maxLocalGamers, int maxGamers)
        {
            return new NetworkSession(Gamer.SignedInGamers.GetRange(0, Math.Min(maxLocalGamers, Gamer.SignedInGamers.Count)), maxGamers);
        }

        public static NetworkSession Create(NetworkSessionType type, IEnumerable<SignedInGamer> localGamers,
            int maxGamers, int privateGamerSlots, NetworkSessionProperties properties)
        {
            return new NetworkSession(localGamers, maxGamers);
        }

        // No other machine can be reached from here.
        public static AvailableNetworkSessionCollection Find(NetworkSessionType type, int maxLocalGamers, NetworkSessionProperties properties)
        {
            return new AvailableNetworkSessionCollection();
        }

        public static NetworkSession Join(AvailableNetworkSession session)
        {
            throw new InvalidOperationException("No network session can be joined on this machine.");
        }

        public GamerCollection<NetworkGamer> AllGamers { get { return new GamerCollection<NetworkGamer>(all); } }
        public GamerCollection<LocalNetworkGamer> LocalGamers { get { return new GamerCollection<LocalNetworkGamer>(local); } }
        public GamerCollection<NetworkGamer> RemoteGamers { get { return new GamerCollection<NetworkGamer>(new List<NetworkGamer>()); } }
        public NetworkGamer Host { get { return all.Count > 0 ? all[0] : null; } }
        public int MaxGamers { get; private set; }
        public NetworkSessionState SessionState { get; private set; }
        public bool IsDisposed { get; private set; }
        public TimeSpan SimulatedLatency { get; set; }

        public bool IsEveryoneReady
        {
            get { return all.TrueForAll(g => g.IsReady); }
        }

        public NetworkGamer FindGamerById(byte id)
        {
            return all.Find(g => g.Id == id);
        }

        public void StartGame()
        {
            SessionState = NetworkSessionState.Playing;
            if (GameStarted != null)
                GameStarted(this, new GameStartedEventArgs());
        }

        // Announces the gamers who joined since the last update.
        public void Update()
        {
            for (; announced < all.Count; announced++)
                if (GamerJoined != null)
                    GamerJoined(this, new GamerJoinedEventArgs(all[announced]));
        }

        public void Dispose()
        {
            IsDisposed = true;
            SessionState = NetworkSessionState.Ended;
        }
    }
}
