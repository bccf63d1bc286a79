/*
 * Runs the pong game's multiplayer side over an XNA NetworkSession: it creates, finds and joins
 * sessions, keeps one Player per joined gamer in the static players list, and exchanges
 * hand-packed byte messages. updateNetwork is the per-frame entry point. In the lobby, the host
 * drains seat and paddle requests with srClient and rebroadcasts the seat and paddle tables every
 * 30 calls, while other gamers apply those broadcasts with crLobby; once everyone is ready and the
 * countdown ends, the host starts the game. During play it updates local players, sends their
 * paddle heights to one chosen gamer per remote machine, steps the balls and sends bounce packets
 * for local hits, then calls session.Update and applies incoming packets. Every message goes
 * through the one shared packet_writer and packet_reader, so each must be fully written and sent
 * before the next is started.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using System.IO;
using System.IO.Compression;

namespace pongxbox {
    /// <summary>
    /// Holds one session at a time in session; the static players, host, error_message and
    /// available_sessions are shared by every instance and by the static findSession.
    /// </summary>
    public class Network {

        public const int NETWORK_NOT_FOUND = 12329;
        public const int SESSION_NOT_FOUND = 12094;
        public const int FOUND_SESSION = 0;

        /// <summary>
        /// Slot indexes into NetworkSessionProperties: createSession stores the level settings
        /// under them, and a caller of findSession can fill the same slots to filter matches.
        /// </summary>
        public const int PROP_LEVEL = 0;
        public const int PROP_BALL_COUNT = 1;
        public const int PROP_DIFFICULTY = 2;
        public const int PROP_DURATION = 3;
        public const int PROP_SCORE_LIMIT = 4;
        public const int PROP_PLAYER_COUNT = 5;

        private const int MAX_LOCAL_GAMERS = 4;

        /// <summary>
        /// Ceiling in kilobytes per second for the upload estimate in session_GameStarted; the send
        /// interval is raised until the estimate is at or below it.
        /// </summary>
        public const int max_kb_allowed = 40;

        /// <summary>
        /// Set in GamerJoinEvent from the host gamer's IsLocal, so it is true only on the machine
        /// that hosts the session.
        /// </summary>
        public bool is_host= false;
        /// <summary>
        /// Text of the most recent failure: an exception message from a catch block or the end
        /// reason from SessionEndEvent. Callers read it after a method returns null or an error
        /// string.
        /// </summary>
        public static String error_message;

        /// <summary>
        /// Paddle heights travel as ushort(Y * 40) and are divided by 40 on receipt, so Y = 300.5
        /// is sent as 12020 and comes back exactly; precision is 1/40 pixel, and Y must stay below
        /// 65535 / 40, about 1638, to fit.
        /// </summary>
        public static float multiplyer = 40;
        public static float angle_mult = 180;
        /// <summary>
        /// Number of frames between paddle-height sends during play; session_GameStarted recomputes
        /// it from the gamer and machine counts, and Player.updateRemote is given it each frame.
        /// </summary>
        public static int network_update_counter_max = 5;

        public NetworkSession session;
        public static NetworkGamer host;
        /// <summary>
        /// Lobby countdown that updateNetwork ticks only while every gamer is ready and all slots
        /// are filled, and resets otherwise.
        /// </summary>
        public Timer match_start_timer;
        public LevelData level_data;
        /// <summary>
        /// One Player per joined gamer, added in GamerJoinEvent and removed in session_GamerLeft;
        /// set to null when the session ends and replaced when a session is created or joined.
        /// </summary>
        public static List<Player> players;

        public static int[] dbs_speeds;
        public static int[] ubs_speeds;

        /// <summary>
        /// Result of the last findSession call; joinSession indexes into it, so it has to stay
        /// alive between the two calls.
        /// </summary>
        public static AvailableNetworkSessionCollection available_sessions;
        private GamerCollection<NetworkGamer> network_gamers;


        //player enum stuff

        private const byte neg_pos = 32;

        /// <summary>
        /// Lobby opcodes live in the top two bits of the first byte: 128 sets a location, 64
        /// changes a paddle, and 192 (both bits) leaves a location. The low six bits carry a gamer
        /// count or a requested seat.
        /// </summary>
        public const byte op_set_location = 1 << 7;
        public const byte op_paddle_change = 1 << 6;
        public const byte op_leave_location = op_set_location | op_paddle_change;
        public const byte op_leave_game = 0;

        /// <summary>
        /// 63 sets all six low bits, the largest value that fits beside a lobby opcode; it marks a
        /// player with no seat.
        /// </summary>
        public const byte in_no_location = 63;

        //game opc
        private const byte op_spl = (1 << 7) | (1 << 6) | (1 << 5) | (1 << 4);//240
        private const byte op_sbs = 0;
        /// <summary>
        /// In-game opcodes use only the top bit: 128 means a batch of paddle heights with the count
        /// in the low seven bits, and 0 means a ball bounce whose remaining bits carry data.
        /// </summary>
        private const byte op_player_location = 1 << 7;
            //stuff
        private const byte op_ball_bounce = 0;
        private const byte op_mask_game = (1 << 7);
        /// <summary>
        /// 0x7F: clears the game opcode bit and leaves the seven-bit count.
        /// </summary>
        private const byte op_remove_game = (unchecked((byte)~op_mask_game));
        private const byte op_mask_lobby = (1 << 7) | (1 << 6);
        /// <summary>
        /// 0x3F: clears the two lobby opcode bits and leaves the six data bits.
        /// </summary>
        private const byte op_remove_lobby = (unchecked((byte)~op_mask_lobby));
        /// <summary>
        /// Shared by every read and write in the class. A message is built in packet_writer and
        /// must be sent or cleared before another begins, or its bytes go out with the next one.
        /// </summary>
        public PacketWriter packet_writer = new PacketWriter();
        public PacketReader packet_reader = new PacketReader();



        /// <summary>
        /// Scales a direction in radians to an integer. Any angle in [0, 2π) times this stays below
        /// about 1980, so the result fits in the 11 bits that writeBallPacket spreads over three
        /// bytes. Dividing by it on receipt restores the angle to within one step of about 0.0032
        /// radians.
        /// </summary>
        public float ball_angle_multipler = 315.07693f;
        /// <summary>
        /// Selects bit 8 of the scaled angle, which writeBallPacket places in the first byte of a
        /// bounce packet.
        /// </summary>
        private ushort angle_dir_mask = 256;

        public Network() {
            network_update_counter = 0;
            match_start_timer = new Timer(10);
        }

        /// <summary>
        /// Turns each joined gamer into a Player with no seat and adds it to players, creating the
        /// list if it is null.
        /// </summary>
        void GamerJoinEvent(Object sender, GamerJoinedEventArgs e)
        {
            byte player_id = e.Gamer.Id;
            NetworkMachine machine = e.Gamer.Machine;
            // A non-host gamer keeps is_local_host only if no other gamer of its machine is
            // already in AllGamers, so at most one gamer per machine holds it; the host gamer
            // never does. Flagged players are the per-machine receivers of lobby broadcasts and
            // in-game packets.
            bool is_local_host = true;
            if (!e.Gamer.IsHost)
            {
                foreach (NetworkGamer n in session.AllGamers)
                {
                    if (n.Machine == machine && n != e.Gamer)
                    {
                        is_local_host = false;
                        break;
                    }
                }
            } else {
                // The host gamer's IsLocal tells this machine whether it is the host;
                // Game1.is_server mirrors it.
                is_host = e.Gamer.IsLocal;
                is_local_host = false;
                Game1.is_server = e.Gamer.IsLocal;
            }
            // The list is null after SessionEndEvent, so it is recreated here.
            if (players == null)
            {
                players = new List<Player>();
            }
            {
                // New players start at in_no_location; on_local_machine follows the gamer's
                // IsLocal.
                Player temp = new Player(player_id, in_no_location, is_local_host);
                temp.player_ng = e.Gamer;
                temp.gamertag = e.Gamer.Gamertag;
                if(e.Gamer.IsLocal){
                    temp.on_local_machine = true;
                }
                players.Add(temp);
            }
            
        }

        /// <summary>
        /// Runs when the session ends for any reason. It records the reason and drops both the
        /// session and the player list, so updateNetwork returns early on its next call.
        /// </summary>
        void SessionEndEvent(Object sender, NetworkSessionEndedEventArgs e)
        {
            error_message = e.EndReason.ToString();
            session.Dispose();
            session = null;
            players = null;
        }

        /// <summary>
        /// Must run right after session is created or joined, before session.Update can raise any
        /// of these events.
        /// </summary>
        private void addSessionEvents()
        {
            session.GamerJoined += GamerJoinEvent;
            session.SessionEnded += SessionEndEvent;
            session.GameEnded += session_GameEnded;
            session.GamerLeft += session_GamerLeft;
            session.GameStarted += session_GameStarted;

            
        }

        /// <summary>
        /// Chooses network_update_counter_max, the number of frames between paddle sends, from an
        /// estimated upload rate, then builds the level from the seats chosen in the lobby.
        /// </summary>
        void session_GameStarted(object sender, GameStartedEventArgs e)
        {
            //find out how many "different" network machines there are
            //calculate network update time wise
            //set update time to what it should be.
            List<NetworkMachine> nmachines = new List<NetworkMachine>();
            // Counts distinct machines by comparing each gamer's Machine with those already
            // collected.
            bool unique;
            foreach (NetworkGamer n in session.AllGamers)
            {
                unique = true;
                foreach (NetworkMachine m in nmachines)
                {
                    if (m == n.Machine)
                        unique = false;
                }
                if (unique)
                {
                    nmachines.Add(n.Machine);
                }
            }
            int num_gamer = session.AllGamers.Count;
            // Estimated bytes per message: 60 plus 24 per gamer on an average machine. The
            // division is integer and happens first, so 5 gamers on 2 machines count as 2 per
            // machine, giving 108.
            int bytes_write = 60 + num_gamer / nmachines.Count * 4 * 6;
            int num_machines = nmachines.Count; 
            float kb_sec = float.MaxValue;
            network_update_counter_max = 0;
            // Raises the interval from 1 until the estimate is at most max_kb_allowed or the
            // interval passes 20, so it ends at 21 at most. With 4 gamers on 4 machines,
            // bytes_write is 84; interval 1 gives 3*84*60*3/1024 ≈ 44.3 KB/s, which is over 40, so
            // it tries 2 and gets about 22.1, and stops there. With one machine the estimate is 0
            // and the interval stays 1.
            while (kb_sec > max_kb_allowed && network_update_counter_max <= 60 / 3)
            {
                network_update_counter_max++;
                kb_sec = (num_machines - 1) * (bytes_write);
                float times_send = 0;
                times_send = 60 / (float)network_update_counter_max;
                kb_sec *= times_send;
                kb_sec = (num_machines - 1) * kb_sec;
                kb_sec /= 1024f;
            }
            createLevel();



        }

        /// <summary>
        /// If the leaving gamer is local, any local gamer in fact, this machine drops out: the list
        /// is emptied and the session disposed. For a remote gamer, only the first Player with that
        /// id is removed.
        /// </summary>
        void session_GamerLeft(object sender, GamerLeftEventArgs e)
        {
            if (e.Gamer.IsLocal)
            {
                players = new List<Player>();
                // Disposal is skipped when the session is already null or disposed.
                if (session != null && !session.IsDisposed)
                {
                    session.Dispose();
                    session = null;
                }
            } else if(players != null ){
                for(int i=0; i<players.Count; i++){
                    if(players[i].network_id == e.Gamer.Id){
                        players.RemoveAt(i);
                        return;
                    }
                }
            }
        }

        void session_GameEnded(object sender, GameEndedEventArgs e)
        {
        }

        /// <summary>
        /// Stores the level settings in the session properties so joiners can read and filter on
        /// them. maxPlayer is both the gamer limit and the list capacity, and no private slots are
        /// reserved. If Create throws, session is left as it was and error_message holds the
        /// reason.
        /// </summary>
        public void createSession(NetworkSessionType type, LevelData data, IEnumerable<SignedInGamer> gamers)
        {
            level_data = data;
            try
            {
                NetworkSessionProperties prop = new NetworkSessionProperties();
                prop[PROP_LEVEL] = data.levelIndex;
                prop[PROP_BALL_COUNT] = data.ballCount;
                prop[PROP_DIFFICULTY] = data.Difficulty;
                prop[PROP_DURATION] = (int)data.duration;
                prop[PROP_SCORE_LIMIT] = data.score_count;
                prop[PROP_PLAYER_COUNT] = data.maxPlayer;
                session = NetworkSession.Create(type, gamers, level_data.maxPlayer,  0, prop);
                players = new List<Player>(level_data.maxPlayer);
                addSessionEvents();
            }
            catch (Exception e)
            {
                error_message = e.Message;
            }
        }

        /// <summary>
        /// Disposes any earlier search result and replaces it. Returns one MenuSessionBox per found
        /// session, or an empty array if none are found, or null with error_message set if the
        /// search fails.
        /// </summary>
        public static MenuSessionBox[] findSession(NetworkSessionType type, NetworkSessionProperties prop, int player_count)
        {
            try
            {
                
                if (available_sessions != null)
                {
                    available_sessions.Dispose();
                    available_sessions = null;
                }
                available_sessions = NetworkSession.Find(type, player_count, prop);
                MenuSessionBox[] temp = new MenuSessionBox[available_sessions.Count];
                for(int i=0; i < available_sessions.Count; i++){
                    // The box carries its position i, which is the session_index that joinSession
                    // expects.
                    temp[i] = new MenuSessionBox(available_sessions[i], i);
                }
                return temp;
            }
            catch (Exception e)
            {
                error_message = e.Message;
                return null;
            }
        }

        /// <summary>
        /// Joins the session at session_index in the last findSession result. Returns an empty
        /// string on success or the exception message on failure. After a failure, both the session
        /// and the search result are disposed, so findSession must run again before another join.
        /// </summary>
        public string joinSession(int session_index, LevelData data)
        {
            try
            {
                session = NetworkSession.Join(available_sessions[session_index]);
                // Starts with an empty list, which GamerJoinEvent fills as the session reports its
                // gamers.
                players = new List<Player>();
                level_data = data;
                addSessionEvents();
                
            }
            catch (Exception e)
            {
                if (session != null && !session.IsDisposed)
                {
                    session.Dispose();
                }
                if (session != null)
                {
                    session = null;
                }

                if (available_sessions != null)
                {
                    available_sessions.Dispose();
                    available_sessions = null;
                }
                
  
                error_message = e.Message;
                return e.Message;
            }
            return "";
        }

        /// <summary>
        /// Sorts a copy of players by player_index, lowest first, with an adjacent-swap bubble
        /// sort, then hands the copy to Game1.createGame. For example, indexes [2, 0, 1] become [0,
        /// 2, 1] after the first pass and [0, 1, 2] after the second. Players still at
        /// in_no_location (63) end up last.
        /// </summary>
        private void createLevel()
        {
            Player[] ordered_teams = players.ToArray();
            for (int i = 0; i <= ordered_teams.Length-1; i++)
            {
                for (int j = ordered_teams.Length-1; j > i; j--)
                {
                    if (ordered_teams[j - 1].player_index > ordered_teams[j].player_index)
                    {
                        Player temp = ordered_teams[j - 1];
                        ordered_teams[j - 1] = ordered_teams[j];
                        ordered_teams[j] = temp;
                    }
                }
            }
            level_data.loadOvers();
            Game1.createGame(ordered_teams, level_data);
            Game1.in_menu = false;
        }

        /// <summary>
        /// Frame counter: in the lobby it counts up to 30; during play it is compared with
        /// network_update_counter_max, and each send resets it.
        /// </summary>
        public int network_update_counter = 0;

        /// <summary>
        /// Called once per frame, and does nothing when there is no session. Any exception that
        /// escapes the inner handlers reaches the outer catch, which shows the exception in a Guide
        /// message box unless the Guide is already open.
        /// </summary>
        public void updateNetwork()
        {
            try
            {
                bool send_now;
                if (session == null)
                {
                    return;
                }
                switch (session.SessionState)
                {
                    //network update for whens in lobby
                    case NetworkSessionState.Lobby:
                        // The host reads requests on every call but rebroadcasts the seat and
                        // paddle tables only when the counter reaches 30, then restarts the count.
                        network_update_counter++;
                        foreach (LocalNetworkGamer lngamer in session.LocalGamers)
                        {
                            //is this gamer the host?
                            if (lngamer.IsHost)
                            {
                                srClient(lngamer);
                                if (network_update_counter >= 30)
                                {
                                    swClientPaddleLocation(lngamer);
                                    swClientPlayerLocation(lngamer);
                                    network_update_counter = 0;
                                }
                            }
                            else
                            {
                                crLobby(lngamer);
                            }
                        }
                        // The countdown runs only while all gamers are ready and the player list
                        // has as many entries as the session's gamer limit. Any break in that
                        // resets it, so the full delay starts again. Only the host's machine calls
                        // StartGame once the countdown finishes.
                        if (session.IsEveryoneReady && players.Count == session.MaxGamers)
                        {
                            match_start_timer.updateTimer();
                            //start the match after a delay time
                            if (match_start_timer.timerFinished)
                            {
                                //before we start check to see if this guy is the session host
                                host = session.Host;
                                if (host.IsLocal)
                                {
                                    //there is no going back after match starts
                                    session.StartGame();
                                }
                            }
                        }
                        else
                        {
                            match_start_timer.resetTimer();
                        }
                        //session update is always last
                        try
                        {
                            // Update is skipped if the session is disposed. A failure in it is
                            // recorded in error_message and drops the session rather than reaching
                            // the outer catch.
                            if (!session.IsDisposed)
                            {
                                session.Update();
                            }
                        }catch(Exception e){
                            error_message = e.Message;
                            session.Dispose();
                            session = null;
                        }
                        break;
                    //network update for when match is started
                    case NetworkSessionState.Playing:
                        // Only the GAME phase does network work. START and any other phase leave
                        // the session untouched for the frame, including session.Update.
                        switch(Level.cur_phase){
                            case PHASE.START:
                                break;
                            case PHASE.GAME:
                                if(Level.cur_phase == PHASE.GAME){
                                    send_now = false;
                                    // send_now is decided before local players update, by
                                    // comparing network_update_counter with
                                    // network_update_counter_max.
                                    if (network_update_counter > network_update_counter_max)
                                    {
                                        send_now = true;
                                        network_update_counter = 0;
                                    }
                                    //write all data
                                    foreach (LocalNetworkGamer lngamer in session.LocalGamers)
                                    {
                                        updateLocalGamer(lngamer, Game1.game_time);
                                    }
                                    if (send_now)
                                    {
                                        // Stops at the first player flagged is_local_host. If that
                                        // player belongs to one of this machine's gamers, that
                                        // gamer is the only sender; either way, the break ends the
                                        // search.
                                        for (int i = 0; i < players.Count; i++)
                                        {
                                            Player temp = players[i];
                                            if (temp != null && temp.is_local_host)
                                            {
                                                foreach (LocalNetworkGamer g in session.LocalGamers)
                                                {
                                                    if (temp.network_id == g.Id)
                                                    {
                                                        foreach (Player p in players)
                                                        {
                                                            // Each remote machine's representative receives one
                                                            // message: a float timestamp, a byte holding the 128
                                                            // opcode and the local gamer count, then one id and
                                                            // scaled height per player on this machine.
                                                            // readIncomingPackets decodes the same layout.
                                                            if (p.is_local_host && !p.on_local_machine)
                                                            {
                                                                packet_writer.Write((float)Game1.game_time.TotalGameTime.TotalSeconds);
                                                                byte temp_data = (byte)(op_set_location | session.LocalGamers.Count);
                                                                packet_writer.Write(temp_data);
                                                                for (int j = 0; j < players.Count; j++)
                                                                {
                                                                    if( players[j].on_local_machine ){
                                                                        localGamerWriteData(players[j]);
                                                                    }
                                                                }
                                                                NetworkGamer receiver = session.FindGamerById(p.network_id);
                                                                if (receiver != null)
                                                                {
                                                                    g.SendData(packet_writer, SendDataOptions.InOrder, receiver);
                                                                }        
                                                            }
                                                        }
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                    }

                                    // Balls are stepped after local players move and before
                                    // session.Update and incoming packets, so a bounce received
                                    // this frame overwrites the ball state computed just before.
                                    Level.ball_que.update();
                                    updateBalls();
                                    //session update
                                    try
                                    {
                                        session.Update();
                                    }
                                    catch (Exception e)
                                    {
                                        error_message = e.Message;
                                        session.Dispose();
                                        session = null;
                                    }
                                    // A failed Update has set session to null, so the frame ends
                                    // before any packets are read.
                                    if (session == null)
                                        return; 
                                    foreach (LocalNetworkGamer lngamer in session.LocalGamers)
                                    {
                                        readIncomingPackets(lngamer, Game1.game_time);
                                    }
                                    // Each remote gamer's Player is advanced with the current send
                                    // interval.
                                    foreach (NetworkGamer ng in session.RemoteGamers)
                                    {
                                        foreach (Player p in players)
                                        {
                                            if (p.network_id == ng.Id)
                                            {
                                                p.updateRemote(network_update_counter_max);
                                            }
                                        }
                                    }
                                }
                                break;
                        }
                        
                        break;
                    case NetworkSessionState.Ended:
                        break;
                }
            } catch(Exception e){
                if (!Guide.IsVisible)
                {
                    AsyncCallback callback = new AsyncCallback(callBackMethod);
                    Guide.BeginShowMessageBox("Error Update Network", e.Message + "\n" + e.ToString(), new string[] { "Ok" }, 0, MessageBoxIcon.Error, callback, new object());
                }
            }
        }
        /// <summary>
        /// Class-level loop index shared by the loops in updateBalls; each loop resets it before
        /// use.
        /// </summary>
        int i = 0;
        /// <summary>
        /// Steps every ball for one frame and applies the results: sub-steps, paddle refresh after
        /// hits, bounce packets, spark and sound effects, scoring and respawns.
        /// </summary>
        private void updateBalls(){
            for (i = 0; i < Level.balls.Length; i++)
            {
                if (Level.balls[i] != null)
                {
                    Level.balls[i].number_of_updates();
                }
            }
            // Each ball reports how many sub-steps it needs, and the frame runs the largest count.
            // In each sub-step all balls move first and then all check collisions, so every
            // collision sees the new positions of all balls.
            int total_updates = 0;
            for (i = 0; i < Level.balls.Length; i++)
            {
                if (Level.balls[i] != null)
                {
                    // ball_hit is cleared before the sub-steps, so afterwards it shows whether the
                    // ball was hit during this frame.
                    Level.balls[i].ball_hit = false;
                    if (Level.balls[i].num_updates > total_updates)
                    {
                        total_updates = Level.balls[i].num_updates;
                    }
                }
            }
            for (int cur_update = 0; cur_update < total_updates; cur_update++)
            {
                for (i = 0; i < Level.balls.Length; i++)
                {
                    if (Level.balls[i] != null)
                    {
                        Level.balls[i].update();
                    }
                }
                for (i = 0; i < Level.balls.Length; i++)
                {
                    if (Level.balls[i] != null)
                    {
                        Level.balls[i].checkCollision();
                    }
                }
            }
            // A player hit by a ball has its paddle texture reloaded from color_data and its
            // bounds and height limits recalculated. The flag is cleared so this happens once per
            // hit.
            for (i = 0; i < Level.players.Length; i++)
            {
                if (players[i] != null && players[i].been_hit_by_ball)
                {
                    players[i].been_hit_by_ball = false;
                    players[i].current_paddle.paddle.texture.SetData(players[i].current_paddle.paddle.color_data);
                    players[i].calcBounds();
                    players[i].setBounds(level_data.maxPaddleHeight(i), level_data.minPaddleHeight(i));
                }
            }
            for (i = 0; i < Level.balls.Length; i++)
            {
                if (Level.balls[i] != null)
                {
                    // ball_hit_location.player is 50 when no hit is pending; otherwise it indexes
                    // players. Only the machine that owns the hitting player sends the bounce, and
                    // then the marker goes back to 50.
                    if (Level.balls[i].ball_hit_location.player != 50 && players[Level.balls[i].ball_hit_location.player].on_local_machine)
                    {
                        writeBallPacket(players[Level.balls[i].ball_hit_location.player], Game1.game_time, Level.balls[i]);
                    }
                    Level.balls[i].ball_hit_location.player = 50;
                    level_data.cur_overs.ballOver(Level.balls[i]);
                    // On a hit, the spark and Pong sound play only if the ball's timer has
                    // finished, and then the timer restarts, so hits in quick succession share one
                    // effect.
                    Level.ball_timer[i].updateTimer();
                    if (Level.balls[i].ball_hit && Level.ball_timer[i].timerFinished)
                    {
                        Level.balls[i].velocity.Normalize();
                        Level.ps.addSpark2(Level.balls[i].velocity, Level.balls[i].ball.position, Level.balls[i].ball.color, Level.balls[i].ball.color);
                        // Stereo pan from the ball's horizontal offset against screen center,
                        // clamped to [-1, 1]: -1 at X = 0, 0 at the center, and 1 at twice the
                        // center X or beyond.
                        float sound_pan = (Level.balls[i].ball.position.X - Game1.screen_center.X) / Game1.screen_center.X;
                        if (sound_pan < -1) sound_pan = -1;
                        if (sound_pan > 1) sound_pan = 1;
                        Game1.Pong.Play(0.5f, 0, sound_pan);
                        Level.ball_timer[i].resetTimer();
                    }
                    // A ball more than 20 pixels past the right edge scores for orange, and one
                    // more than 20 pixels past the left edge scores for blue. The slot is emptied
                    // and queued for respawn on the scoring side, the score text is re-centered,
                    // colors change, and that side's players are healed.
                    if (Level.balls[i].ball.position.X > Game1.screen_width + 20)
                    {
                        Game1.Win.Play(1, 0, 1);
                        Level.orange_score++;
                        Level.ps.addRing(Level.balls[i].ball.position, Level.balls[i].ball.color);
                        Level.balls[i] = null;
                        Level.ball_que.addBall(i, SIDE.ORANGE);
                        Level.orange_score_loc.origin = Game1.score_font.MeasureString("" + Level.orange_score) / 2f;
                        Level.changeColor();
                        Level.healPlayers(SIDE.ORANGE);
                    }
                    else if (Level.balls[i].ball.position.X < -20f)
                    {
                        Game1.Win.Play(1, 0, -1);
                        Level.blue_score++;
                        Level.ps.addRing(Level.balls[i].ball.position, Level.balls[i].ball.color);
                        Level.balls[i] = null;
                        Level.ball_que.addBall(i, SIDE.BLUE);
                        Level.blue_score_loc.origin = Game1.score_font.MeasureString("" + Level.blue_score) / 2f;
                        Level.changeColor();
                        Level.healPlayers(SIDE.BLUE);
                    }
                    else if (Level.balls[i].ball.position.Y >= Game1.screen_height || Level.balls[i].ball.position.Y < 0)
                    {
                        // A ball leaving through the top or bottom respawns without a score. A red
                        // channel of exactly 245 queues it on the BLUE side, and any other color
                        // on the ORANGE side.
                        if (Level.balls[i].ball.color.R == 245)
                        {
                            Level.balls[i] = null;
                            Level.ball_que.addBall(i, SIDE.BLUE);
                        }
                        else
                        {
                            Level.balls[i] = null;
                            Level.ball_que.addBall(i, SIDE.ORANGE);
                        }
                    }

                }
            }
        }

        /// <summary>
        /// updates left, right and dbs of player.
        /// </summary>
        /// <param name="gamer"></param>
        private void updateLocalGamer(LocalNetworkGamer gamer, GameTime gameTime)
        {
            // Updates the first Player whose network id matches the local gamer; a gamer with no
            // matching Player is skipped.
            foreach(Player player in players){
                if(player.network_id == gamer.Id){
                    player.update(gameTime);
                    break;
                }
            }
        }

        /// <summary>
        /// Drains all packets queued for this local gamer, skipping those from local senders
        /// without reading them. Every other packet starts with a float timestamp and an opcode
        /// byte whose top bit picks the decoder. For a ball bounce the opcode byte is passed on,
        /// because it also carries data.
        /// </summary>
        private void readIncomingPackets(LocalNetworkGamer gamer, GameTime game_time)
        {
            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                gamer.ReceiveData(packet_reader, out sender);
                if (!sender.IsLocal)
                {
                    float time_stamp = packet_reader.ReadSingle();
                    byte op = packet_reader.ReadByte();
                    byte code = (byte)(op & op_mask_game);
                    switch (code)
                    {
                        case op_player_location:
                            byte num_gamers = (byte)(op & op_remove_game); 
                            for (int i = 0; i < num_gamers; i++)
                            {
                                byte id = packet_reader.ReadByte();
                                ushort location = packet_reader.ReadUInt16();
                                localGamerReadPlayerLocation(sender, id, location, game_time, time_stamp);
                            }
                            

                            break;
                        case op_ball_bounce:
                            readBallPacket(op, game_time, time_stamp, sender);

                            break;
                    }
                }
            }
        }

        //write a ball packet
        private void writeBallPacket(Player player, GameTime game_time, Ball ball)
        {
            foreach (LocalNetworkGamer lngamer in session.LocalGamers){
                if(player.network_id == lngamer.Id){
                    Vector2 dir = ball.velocity;
                    dir.Normalize();
                    // For example, a direction of π/2 scales to 494 (0x1EE), so the low byte is
                    // 0xEE, bit 8 is set, and bits 9-10 are clear.
                    ushort angle = (ushort)(((MathHelp.vector2DAngle(dir) + MathHelper.TwoPi) % MathHelper.TwoPi) * ball_angle_multipler);
                    byte b_angle = (byte)angle;
                    byte b_angle_dir = (byte)(MathHelp.shiftBitIn(3,(angle & 0x600)));
                    // The height splits into Y/16 and Y%16: Y = 200.7 gives 12 and 8, which the
                    // reader rebuilds as 12*16 + 8 = 200, dropping the fraction. Y/16 has to stay
                    // below 64, so Y below 1024, to survive the six-bit field the reader uses.
                    byte locy = (byte)(player.current_paddle.paddle.position.Y/16);
                    ushort locy_rem = (byte)(player.current_paddle.paddle.position.Y % 16);
                    locy_rem = (ushort)MathHelp.shiftBitOut(8,locy_rem);
                    // Horizontal offset of the hit from the paddle's X. Bit 5 set means zero or
                    // positive, and only the low five bits of the size are kept, so offsets of 32
                    // or more wrap.
                    int x_offset = (int)(ball.ball_hit_location.loc.X - player.current_paddle.paddle.position.X);
                    byte loc_x_dir = (1<<5);
                    if(x_offset < 0){
                        loc_x_dir = 0;
                        x_offset = Math.Abs(x_offset);
                    }
                    byte loc_x = (byte)(x_offset & 0x1F);

                    ushort ball_index_bits = (ushort)MathHelp.shiftBitOut(12, ball.ball_index);

                    byte b1 = (byte)(locy | MathHelp.shiftBitIn(2, angle & angle_dir_mask));
                    ushort b23 = (ushort)(ball_index_bits | locy_rem | b_angle);
                    float time = (float)Game1.game_time.TotalGameTime.TotalSeconds;
                    try
                    {
                        // The same bytes are written and sent to every remote machine's
                        // representative; exceptions during sending are swallowed.
                        foreach (Player p in players)
                        {
                            if (p.is_local_host && !p.on_local_machine)
                            {
                                packet_writer.Write(time);
                                packet_writer.Write(b1);
                                packet_writer.Write(b23);
                                packet_writer.Write((byte)(b_angle_dir | loc_x_dir | loc_x));
                                NetworkGamer receiver = session.FindGamerById(p.network_id);
                                if (receiver != null)
                                {
                                    lngamer.SendData(packet_writer, SendDataOptions.InOrder, receiver);
                                }
                                else
                                {
                                    packet_writer.Flush();
                                }
                            }
                        }
                    } catch(Exception ){ }

                
                }

            }
        }

        //read a ball packet
        private void readBallPacket(byte op, GameTime game_time, float time, NetworkGamer sender)
        {
            foreach(Player p in players){
                if(p.network_id == sender.Id){
                    ushort b23 = packet_reader.ReadUInt16();
                    byte b4 = packet_reader.ReadByte();
                    int angle_high_bits = MathHelp.shiftBitOut(3,b4 & (3 << 6));
                    int b_angle = b23 & 0xFF;
                    int angle_bits = b_angle | angle_high_bits | MathHelp.shiftBitOut(2, op & (1 << 6));
                    // The low six bits of the opcode byte hold Y/16.
                    byte locy = (byte)(op & op_remove_lobby);
                    int locy_rem = MathHelp.shiftBitIn(8,b23 & (15 << 8));
                    int x_dir = b4 & (31);
                    int comp_val = b4 & (1 << 5);
                    if(comp_val == 0){
                        x_dir = x_dir*(-1);
                    }
                    Vector2 locxy = new Vector2(p.current_paddle.paddle.position.X + x_dir, locy * 16 + locy_rem);
                    int ball_index = MathHelp.shiftBitIn(12,b23 & (15 << 12));
                    if (ball_index < 0 || ball_index >= Level.balls.Length || Level.balls[ball_index] == null)
                    {
                        continue;
                    }
                    // Turns the scaled angle back into radians; 494 gives about 1.568.
                    float angle = ((float)angle_bits)/ball_angle_multipler;
                    // The delay is the session's simulated latency plus half the round trip. After
                    // the ball is placed and given ballSpeed along the angle, it is stepped once
                    // for each whole time_update contained in that delay, and any remainder is
                    // dropped.
                    TimeSpan latency = session.SimulatedLatency + TimeSpan.FromTicks(sender.RoundtripTime.Ticks / 2);
                    TimeSpan time_update = TimeSpan.FromSeconds(1.0 / 60.0); 
                    Level.balls[ball_index].ball.position = locxy;
                    Level.balls[ball_index].checkCollision();
                    Level.balls[ball_index].velocity = new Vector2((float)Math.Cos(angle),(float)Math.Sin(angle))*(float)level_data.ballSpeed;

                    for (; latency >= time_update; latency -= time_update)
                    {
                        Level.balls[ball_index].update();
                        Level.balls[ball_index].collision();
                    }
                }
            }
        }

        /// <summary>
        /// Completion callback for the error message box; it does nothing with the result.
        /// </summary>
        void callBackMethod(IAsyncResult result)
        {
        }


        //to be differented into client write and server write
        //sender write
        public void cwSelectLocation(LocalNetworkGamer gamer, byte player_index)
        {
            // A gamer on the host's machine applies its seat choice directly through
            // setPlayerLocation. Any other gamer sends one reliable byte, 128 plus the seat, which
            // srClient queues. The seat must fit in the six low bits, and in_no_location asks to
            // give the seat up.
            if (gamer.Machine == session.Host.Machine)
            {
                List<byte> desired_index = new List<byte>();
                List<byte> id = new List<byte>();
                id.Add(gamer.Id);
                desired_index.Add(player_index);
                setPlayerLocation(desired_index, null, id);
            }
            else //for client to server
            {
                byte data = (byte)(op_set_location | player_index);
                packet_writer.Write(data);
                gamer.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.Host);
            }
        }

        //sender write
        public void cwPaddleChange(LocalNetworkGamer gamer, int paddle_index)
        {
            // On the host's machine the choice is stored on the matching Player. Elsewhere an
            // op_paddle_change message carrying paddle_index is sent reliably to the host.
            if (gamer.Machine == session.Host.Machine)
            {
                foreach (Player p in players)
                {
                    if (p.network_id == gamer.Id)
                    {
                        p.paddle_index = paddle_index;
                        break;
                    }
                }
            }
            else
            {
                byte data = op_paddle_change;
                packet_writer.Write(data);
                packet_writer.Write(paddle_index);
                gamer.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.Host);
            }
        }

        //ONLY SENDER WRITE
        //if sender is being removed from game
        public void cwLeaveLocation(LocalNetworkGamer gamer)
        {
            // Sends the 192 opcode and the gamer's id to the host, which resets that player and
            // relays the message to each machine's representative.
            packet_writer.Write(op_leave_location);
            packet_writer.Write(gamer.Id);
            gamer.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.Host);
        }

        //ONLY SENDER WRITE
        public void cwLeaveGame(LocalNetworkGamer gamer)
        {
            // Sends the single byte in_no_location to the host.
            packet_writer.Write(in_no_location);
            gamer.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.Host);
        }

        //SENDER R
        public void crLobby(LocalNetworkGamer gamer)
        {
            // Applies the host's lobby broadcasts on a client. The top two bits of the first byte
            // pick the action, and the low six give the number of (id, value) byte pairs that
            // follow; a leave message has no count and carries a single id.
            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                gamer.ReceiveData(packet_reader, out sender);

                byte op = packet_reader.ReadByte();
                byte control = (byte)(op & op_mask_lobby);

                int num_of_gamers = (op & op_remove_lobby);
                switch(control){
                    
                    //owner & host
                    case op_set_location:
                        for(int p = 0; p < num_of_gamers; p++){
                            byte p_id = packet_reader.ReadByte();
                            byte p_loc = packet_reader.ReadByte();
                            for (int i = 0; i < players.Count; i++)
                            {
                                if (players[i].network_id == p_id)
                                {
                                    // This machine's own players accept a broadcast seat only
                                    // while their gamer is not ready, and a no-seat entry leaves
                                    // their state unchanged.
                                    if (players[i].on_local_machine)
                                    {
                                        if (p_loc != in_no_location && !session.FindGamerById(p_id).IsReady)
                                        {
                                            players[i].player_state = PLAYER_STATE.SELECT_PADDLE;
                                            players[i].player_index = p_loc;
                                        }
                                    }
                                    else
                                    {
                                        // Remote players mirror the host: no seat means JOIN, a
                                        // ready gamer becomes READY, and anyone else is in
                                        // SELECT_PADDLE.
                                        if (p_loc == in_no_location)
                                        {
                                            players[i].player_state = PLAYER_STATE.JOIN;
                                            players[i].player_index = in_no_location;
                                        }
                                        else if (session.FindGamerById(p_id).IsReady)
                                        {
                                            players[i].player_state = PLAYER_STATE.READY;
                                            players[i].player_index = p_loc;
                                        }
                                        else
                                        {
                                            players[i].player_state = PLAYER_STATE.SELECT_PADDLE;
                                            players[i].player_index = p_loc;
                                        }

                                    }
                                }
                            }
                        }
                        break;
                    case op_paddle_change:
                        for (int p = 0; p < num_of_gamers; p++)
                        {
                            byte p_id = packet_reader.ReadByte();
                            byte p_paddle = packet_reader.ReadByte();
                            for (int i = 0; i < players.Count; i++)
                            {
                                // Broadcast paddle choices are applied only to remote gamers, so
                                // choices made on this machine are kept.
                                if (players[i].network_id == p_id && !session.FindGamerById(players[i].network_id).IsLocal)
                                {
                                    players[i].paddle_index = p_paddle;
                                }
                            }

                        }
                        break;
                    // A local player that leaves returns to choosing a seat; a remote one returns
                    // to JOIN with no seat.
                    case op_leave_location:
                        byte p_id2 = packet_reader.ReadByte();
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (players[i].network_id == p_id2)
                            {
                                if (players[i].on_local_machine)
                                {
                                    players[i].player_state = PLAYER_STATE.SELECT_LOCATION;
                                }
                                else
                                {
                                    players[i].player_state = PLAYER_STATE.JOIN;
                                    players[i].player_index = in_no_location;
                                }
                            }
                        }
                        break;
                    default:
                        break;
                
                }
            }
        }

        /// <summary>
        /// Handles client requests on the host for one frame. Seat requests are collected in
        /// arrival order and resolved together by setPlayerLocation after the queue is drained, so
        /// an earlier request in the same frame wins a contested seat. Leave requests are applied
        /// and relayed at once, and paddle changes are stored on the sender's Player.
        /// </summary>
        public void srClient(LocalNetworkGamer host)
        {
            List<byte> player_desired_index = new List<byte>();
            List<TimeSpan> time_taken_to_recieve = new List<TimeSpan>();
            List<byte> gamer_id = new List<byte>();
            List<int> desired_paddle_index = new List<int>();
            List<byte> send_ids = new List<byte>();
            List<byte> send_index = new List<byte>();
            List<byte> send_paddles = new List<byte>();
            while (host.IsDataAvailable)
            {
                NetworkGamer sender;
                host.ReceiveData(packet_reader, out sender);
                byte op = packet_reader.ReadByte();
                byte control = (byte)(op & op_mask_lobby); 
                byte p_data = (byte)(op & op_remove_lobby);
                switch (control)
                {
                    //owner, client
                    case op_set_location:
                        player_desired_index.Add(p_data);
                        // Half the sender's round trip is recorded beside each seat request.
                        time_taken_to_recieve.Add(TimeSpan.FromTicks(sender.RoundtripTime.Ticks / 2));
                        gamer_id.Add(sender.Id);
                        break;
                    case op_leave_location:
                        // The leave message is rebuilt in packet_writer with the leaving gamer's
                        // id, applied locally, then sent to each machine's representative.
                        packet_writer.Write(op_leave_location);
                        byte leaving_gamer = packet_reader.ReadByte();
                        packet_writer.Write(leaving_gamer);

                        //change the leaving gamer to join no location;
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (players[i].network_id == leaving_gamer)
                            {
                                if (players[i].on_local_machine)
                                {
                                    players[i].player_state = PLAYER_STATE.SELECT_LOCATION;
                                }
                                else
                                {
                                    players[i].player_state = PLAYER_STATE.JOIN;
                                    players[i].player_index = in_no_location;
                                }
                            }
                        }
                        
                        for (int i = 0; i < players.Count; i++)
                        {
                            if (players[i].is_local_host)
                            {
                                //send to anyone
                                if (session != null && !session.IsDisposed)
                                {
                                    host.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.FindGamerById(players[i].network_id));
                                }
                                
                            }
                        }
                        break;
                    //owner, client
                    case op_paddle_change:
                        byte paddle_index = packet_reader.ReadByte();
                        for(int i=0; i<players.Count; i++){
                            if(players[i].network_id == sender.Id){
                                players[i].paddle_index = paddle_index;
                            }
                        }
                        break;
                    default:
                        break;
                }
                
            }
            if (player_desired_index.Count > 0)
            {
                setPlayerLocation(player_desired_index, time_taken_to_recieve, gamer_id);
            }
        }

        /// <summary>
        /// Builds one broadcast of every player's paddle: the 64 opcode with the player count in
        /// the low six bits, then an id and a paddle byte per player. Local players still in JOIN
        /// or SELECT_LOCATION report in_no_location instead. players.Count must stay below 64 to
        /// fit.
        /// </summary>
        public void swClientPaddleLocation(LocalNetworkGamer host)
        {
            //paddles.
            byte control = (byte)(op_paddle_change | players.Count);
            packet_writer.Write(control);
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].on_local_machine)
                {
                    //is on the network, use join location of join
                    if (players[i].player_state == PLAYER_STATE.JOIN || players[i].player_state == PLAYER_STATE.SELECT_LOCATION)
                    {
                        packet_writer.Write(players[i].network_id);
                        packet_writer.Write(in_no_location);
                    }
                    else
                    {
                        packet_writer.Write(players[i].network_id);
                        packet_writer.Write((byte)players[i].paddle_index);
                    }
                }
                else
                {
                    packet_writer.Write(players[i].network_id);
                    packet_writer.Write((byte)players[i].paddle_index);
                }
            }
            // The finished bytes are copied out and the writer's stream is emptied, so the same
            // message can be written again for each receiver, since SendData resets the writer
            // after every send.
            byte[] data = ((MemoryStream)packet_writer.BaseStream).ToArray();
            packet_writer.BaseStream.SetLength(0);
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].is_local_host)
                {
                    //send to anyone
                    if (session != null && !session.IsDisposed)
                    {
                        packet_writer.Write(data);
                        host.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.FindGamerById(players[i].network_id));
                    }

                }
            }
        }

        /// <summary>
        /// Same layout as swClientPaddleLocation, but with the 128 opcode and each player's seat;
        /// crLobby applies it on clients.
        /// </summary>
        public void swClientPlayerLocation(LocalNetworkGamer host)
        {
            //players
            byte control = (byte)(op_set_location | players.Count);
            packet_writer.Write(control);
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].on_local_machine)
                {
                    //is on the network, use join location of join
                    if (players[i].player_state == PLAYER_STATE.JOIN || players[i].player_state == PLAYER_STATE.SELECT_LOCATION)
                    {
                        packet_writer.Write(players[i].network_id);
                        packet_writer.Write(in_no_location);
                    }
                    else
                    {
                        packet_writer.Write(players[i].network_id);
                        packet_writer.Write((byte)players[i].player_index);
                    }
                }
                else
                {
                    packet_writer.Write(players[i].network_id);
                    packet_writer.Write((byte)players[i].player_index);
                }
            }
            byte[] data = ((MemoryStream)packet_writer.BaseStream).ToArray();
            packet_writer.BaseStream.SetLength(0);
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i].is_local_host)
                {
                    //send to anyone
                    if (session != null && !session.IsDisposed)
                    {
                        packet_writer.Write(data);
                        host.SendData(packet_writer, SendDataOptions.ReliableInOrder, session.FindGamerById(players[i].network_id));
                    }

                }

            }
        }

        /// <summary>
        /// Grants seat requests in list order. A requested seat is refused when some player already
        /// holds it and that player either belongs to a remote non-host gamer or is in
        /// SELECT_PADDLE or READY, because &amp;&amp; binds before ||. A seat held by the host or a
        /// local gamer still choosing is given away. A successful requester gets the seat and
        /// SELECT_PADDLE. For example, when two remote gamers ask for seat 1 in one batch, the
        /// first gets it and the second finds it held.
        /// </summary>
        public void setPlayerLocation(List<byte> desired_index, List<TimeSpan> time_in, List<byte> player_id)
        {
            int temp = 0;
            for (int c = 0; c < desired_index.Count; c++)
            {
                if (desired_index[c] != in_no_location)
                {
                    bool free = true;
                    for (int i = 0; i < players.Count; i++)
                    {
                        if (players[i].player_index == desired_index[c])
                        {
                            if (!session.FindGamerById(players[i].network_id).IsHost &&
                                !session.FindGamerById(players[i].network_id).IsLocal ||
                                (players[i].player_state == PLAYER_STATE.SELECT_PADDLE ||
                                players[i].player_state == PLAYER_STATE.READY))
                            {
                                free = false;
                                break;
                            }
                        }
                    }
                    if (free)
                    {
                        temp++;
                        NetworkGamer possible = session.FindGamerById(player_id[c]);
                        for (int j = 0; j < players.Count; j++)
                        {
                            if (possible.Id == players[j].network_id)
                            {
                                players[j].player_index = desired_index[c];
                                players[j].player_state = PLAYER_STATE.SELECT_PADDLE;
                                
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // A request for in_no_location gives the seat up: a local player returns to
                    // SELECT_LOCATION and keeps its index, while a remote one returns to JOIN with
                    // no seat.
                    for (int j = 0; j < players.Count; j++)
                    {
                        if (players[j].network_id == player_id[c])
                        {
                            if (players[j].on_local_machine)
                            {
                                players[j].player_state = PLAYER_STATE.SELECT_LOCATION;
                                
                                break;
                            }
                            else
                            {
                                players[j].player_state = PLAYER_STATE.JOIN;
                                players[j].player_index = in_no_location;
                                
                                break;
                            }
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Appends one (id, height) entry of the in-play paddle batch, using simulate_position.Y
        /// scaled by multiplyer.
        /// </summary>
        public void localGamerWriteData(Player player)
        {
            byte data1 = player.network_id;
            packet_writer.Write(data1);
            ushort data2 = (ushort)(player.simulate_position.Y*multiplyer);
            packet_writer.Write(data2);
        }
        /// <summary>
        /// Applies one received height to the Player with that id; if ids repeat the last match is
        /// used, and unknown ids are dropped. It passes on the one-way delay (simulated latency
        /// plus half the round trip) and the sender's timestamp.
        /// </summary>
        public void localGamerReadPlayerLocation(NetworkGamer sender, byte id, ushort loc, GameTime game_time, float packet_send_time)
        {
            Player player = null;
            int n;
            for (n = 0; n < players.Count; n++)
            {
                if (players[n].network_id == id)
                {
                    player = players[n];
                }
            }
            if (player == null) return;
            TimeSpan extra_latency = session.SimulatedLatency + TimeSpan.FromTicks(sender.RoundtripTime.Ticks / 2);
            player.readNetworkPacket(loc, game_time,extra_latency,packet_send_time); 
        }

        /// <summary>
        /// Drains this gamer's packets and dispatches on the top two bits of the first byte: 128
        /// goes to opClientPlayerLocationRead and 0 to opServerBallLocationRead.
        /// </summary>
        public void read(LocalNetworkGamer gamer)
        {
            while (gamer.IsDataAvailable)
            {
                NetworkGamer sender;
                gamer.ReceiveData(packet_reader, out sender);
                byte op = packet_reader.ReadByte();
                byte code = (byte)(op & (op_mask_lobby));

                switch (code)
                {
                    case op_set_location:
                        opClientPlayerLocationRead(op);

                        break;
                    case op_sbs:
                        opServerBallLocationRead(op);

                        break;
                    case op_spl:
                        opServerPlayerLocationsRead(op); 

                        break;
                }
            }
        }

        
        /// <summary>
        /// Reads the count from the low six bits, then for each entry an id and a height scaled
        /// back by multiplyer, queueing the height on the matching remote Player's network_pos.
        /// </summary>
        private void opClientPlayerLocationRead(byte code)
        {
            int num_player = (code & op_remove_lobby);
            for (int i = 0; i < num_player; i++)
            {
                int id = packet_reader.ReadByte();
                float loc = ((float)packet_reader.ReadUInt16()) / multiplyer;
                playerNetworkData pnd = new playerNetworkData(loc);
                for (int j = 0; j < players.Count; j++)
                {
                    if (players[j].network_id == id && !players[j].on_local_machine)
                    {
                        players[j].network_pos.Add(pnd);
                    }
                }
            }
        }

        /// <summary>
        /// Reads, for each ball, an id byte, two ushort coordinates and a float angle.
        /// </summary>
        private void opServerBallLocationRead(byte code)
        {
            int num_balls = (code & op_remove_lobby);
            for (int i = 0; i < num_balls; i++)
            {
                byte ball_id = packet_reader.ReadByte();
                ushort x = packet_reader.ReadUInt16();
                ushort y = packet_reader.ReadUInt16();
                float ang = packet_reader.ReadSingle();
            }
        }

        private void opServerPlayerLocationsRead(byte code)
        {

        }

        private void opBallScoresRead(byte code)
        {

        }

        /// <summary>
        /// Appends the int to packet_writer without sending it; it goes out with the next SendData
        /// from that writer.
        /// </summary>
        public void write(LocalNetworkGamer gamer, int data)
        {
            packet_writer.Write(data);
        }
        //player location write
        private void ClientWritePlayerLocation(Player player)
        {
            //size of position is 2 bytes, but data from the user is floats anyway
            //id
            byte data1 = player.network_id;
            // Same entry layout as localGamerWriteData, but the height is taken from the current
            // paddle's position rather than simulate_position.
            packet_writer.Write(data1);
            ushort data2 = (ushort)(player.current_paddle.paddle.position.Y*multiplyer);
            packet_writer.Write(data2);

        }
        private void opServerBallLocationWrite(LocalNetworkGamer gamer, ballPosition[] data)
        {
            byte size = (byte)(data.Length);
            size |= op_sbs;
            packet_writer.Write(size);
            for (int i = 0; i < data.Length; i++)
            {
                
            }

            byte ball_id = packet_reader.ReadByte();
            ushort x = packet_reader.ReadUInt16();
            ushort y = packet_reader.ReadUInt16();
            float ang= packet_reader.ReadSingle();
        }

        private void opServerPlayerLocationsWrite(byte code)
        {

        }

        private void opBallScoresWrite(byte code)
        {

        }

    }
}
