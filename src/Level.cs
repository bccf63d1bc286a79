/*
 * Runs one match: it loads the level's textures, paddles and menus on a background thread, then
 * drives a START countdown, the GAME loop, a PAUSE menu and an END screen, switching between them
 * through the static cur_phase. Game1.LOAD_LEVEL is the handshake between the loader and the frame
 * loop: update and draw return at once while it is true, and loadLevel clears it as its last step.
 * Players, balls, scores, the particle system and the floor hit grid are static, so other classes
 * reach them through Level. update returns 1 when control should go back to the menu and 0
 * otherwise.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Net;

using System.Threading;

namespace pongxbox
{
    public class Level
    {
        //difficulties as LevelData.Difficulty holds them
        public const int EASY = (int)DIFFICULTY.EASY;
        public const int MEDIUM = (int)DIFFICULTY.MEDIUM;
        public const int HARD = (int)DIFFICULTY.HARD;

        /// <summary>
        /// Static default of Local; it is not read by the constructors or update shown here.
        /// </summary>
        public static NetworkSessionType network_type = NetworkSessionType.Local;

        /// <summary>
        /// Stays null on the loading path (loadFirst clears it) and is only set by the seeded
        /// constructor.
        /// </summary>
        private NetworkSession session;

        /// <summary>
        /// Indexed by controller slot; a null entry is an empty slot, and every loop over players
        /// skips nulls.
        /// </summary>
        public static Player[] players;
        /// <summary>
        /// A null entry is an empty ball slot; scoring and out-of-bounds handling null the slot and
        /// ask ball_que to refill that same index through addBall.
        /// </summary>
        public static Ball[] balls;
        public static BallQue ball_que;
        /// <summary>
        /// Static so that the pause menu's ball-fest branch can swap in a rebuilt LevelData that
        /// everything else then reads.
        /// </summary>
        public static LevelData level;

        /// <summary>
        /// Replaced by an unseeded Random in loadFirst, or by a Random built from a given seed in
        /// the seeded constructor, which gives the same sequence for the same seed.
        /// </summary>
        public static Random ran;

        /// <summary>
        /// The state machine that update and draw switch on: START, then GAME, to and from PAUSE,
        /// and finally END.
        /// </summary>
        public static PHASE cur_phase;

        private ContentManager content;

        /// <summary>
        /// Besides being drawn, its color_data pixel copy feeds setHitFloor, and changeColor
        /// retints it to the side that is ahead.
        /// </summary>
        public static DrawableObject floor;
        public static DrawableObject center_orange;
        public static DrawableObject center_blue;
        public static DrawableObject logo;
        public static DrawableObject background;

        public static DrawableObject orange_score_loc;
        public static DrawableObject blue_score_loc;

        /// <summary>
        /// Stepped once per frame in update; the updateParticles loop also runs for as long as this
        /// is non-null.
        /// </summary>
        public static ParticleSystem ps;
        public ShockWave shock_wave;

        /// <summary>
        /// Holds the PlayerIndex of the pad that opened the pause menu, cast to int.
        /// </summary>
        public static int pause_screen_player = 0;

        public static int blue_score = 0;
        public static int orange_score = 0;

        /// <summary>
        /// Only the branch where blue reaches score_count sets this; the other ways of ending a
        /// match set only cur_phase.
        /// </summary>
        public static bool game_over = false;
        /// <summary>
        /// Polled at the top of update, which clears it, unhooks the music handler and returns 1.
        /// </summary>
        public static bool quit_game = false;

        public DrawableObject win_blue;
        public DrawableObject win_orange;
        public DrawableObject win_tie;

        public DrawableObject pause_screen;

        public DrawableString time_value;
        public DrawableString time_value2;

        public DrawableString[] pause_screen_text;
        public int pause_screen_index = 0;

        /// <summary>
        /// Points at one of win_blue, win_orange or win_tie once gameOver picks the result; END
        /// drawing assumes it is set.
        /// </summary>
        public static DrawableObject winner;
        /// <summary>
        /// Drives the countdown: gameStart fades the scene in by its timePassedPercent and moves to
        /// GAME when it finishes.
        /// </summary>
        public static Timer start_timer;
        private Timer game_timer;
        /// <summary>
        /// A 10 second timer created in loadFirst; endPhase fades the music volume with its
        /// remaining fraction.
        /// </summary>
        private Timer end_timer;
        /// <summary>
        /// Paces the end explosions: each ball pops when this 0.25 second timer finishes, one ball
        /// per cycle.
        /// </summary>
        private Timer ball_boom_timer;

        /// <summary>
        /// One short cooldown per ball slot so that a ball's hit spark and sound fire at most once
        /// every 0.05 seconds.
        /// </summary>
        public static Timer[] ball_timer;

        /// <summary>
        /// Alpha levels: the scenery starts at dim_color and gameStart fades it toward the bright
        /// values; pause drops it to 55 and resume restores the bright values.
        /// </summary>
        static public byte dim_color = 15;
        static public byte bright_color = 125;
        static public byte bg_bright_color = 225;
        static public byte logo_bright_color = 80;

        private Color start_color = Color.White;
        /// <summary>
        /// The countdown text drawn in START; gameStart rewrites it every frame.
        /// </summary>
        static public String start_words = "3";

        /// <summary>
        /// Per-score heal rate used by healPlayers, computed in loadLevel from player and ball
        /// counts.
        /// </summary>
        static public float score_heal = 0;
        /// <summary>
        /// One twelfth of a second, about 83 ms; the worker loops use it as their target period.
        /// </summary>
        TimeSpan one_frame = TimeSpan.FromSeconds(1.0 / 12.0);

        /// <summary>
        /// Replaced by setHitFloor with a 128 by 72 grid in which each cell stands for a 10 by 10
        /// pixel block of the floor texture.
        /// </summary>
        static public bool[,] check_floor = new bool[16, 9];

        private ThreadStart load_level;
        private Thread loading;

        /// <summary>
        /// Counts how many times "Continue Pausing" is chosen in a row; reaching 16 and then
        /// choosing Resume starts the 16-ball mode.
        /// </summary>
        int ball_fest_counter = 0;
        
        public static InputHandler pause_input;
        bool temps;

        ThreadStart ts_overs;
        Thread thread_overs;
        ThreadStart ts_particle;
        Thread thread_particle;
        /// <summary>
        /// Each array holds the hardware thread index passed to Thread.SetProcessorAffinity; the
        /// worker methods null them after use so the pinning happens once per thread.
        /// </summary>
        private int[] thread_over = new int[1] { 3 };
        private int[] thread_part = new int[1] { 4 };

        /// <summary>
        /// Starts the match load on a new thread running loadLevel and returns at once; update and
        /// draw stay idle until that thread clears Game1.LOAD_LEVEL.
        /// </summary>
        public Level(ContentManager content, LevelData level, Player[] players)
        {
            Level.level = level;
            this.content = content;
            Level.players = players;

            // loadFirst and loadLevel bump loading_counter after each asset group, and the menu's
            // progress bar measures it against level.loadingBar.
            Game1.loading_counter = 0;
            Game1.max_load_counter = level.loadingBar;
            Game1.LOAD_LEVEL = true;

            // Fresh arrays re-arm the one-time affinity pinning in loadLevel and the worker loops
            // for this match.
            thread_part = new int[1] { 4 };
            thread_over = new int[1] { 3 };

            load_level = new ThreadStart(loadLevel);
            

            loading = new Thread(load_level);
            Game1.LOAD_LEVEL = true;
            // The thread shares static state with the game loop; nothing here waits for it, so the
            // LOAD_LEVEL flag is the only guard.
            loading.Start();
        }

        /// <summary>
        /// Hooked to MediaPlayer.MediaStateChanged when the countdown ends; each state change turns
        /// on repeat and starts song_game if another song is active. Because the event is static,
        /// every exit path (quit, restart, menu) unhooks it so it does not stay hooked once the
        /// match is gone.
        /// </summary>
        public static void MediaPlayer_MediaStateChanged(object sender, EventArgs e)
        {
            MediaPlayer.IsRepeating = true;
            if (MediaPlayer.Queue.ActiveSong != Game1.song_game)
                MediaPlayer.Play(Game1.song_game);
        }


        /// <summary>
        /// First loading stage, run on the loader thread: it resets scores, timers and ball arrays,
        /// sets up paddles, and loads the floor, centre lines and logo. It runs before the rest of
        /// loadLevel, which relies on ball_timer being sized here.
        /// </summary>
        public void loadFirst()
        {
            // One entry per PlayerIndex (four pads), shared by moveCursorY for both the pause menu
            // and the end menu.
            holding_dir_y = new int[4];
            change_dir_y = new bool[4];

            ran = new Random();

            // Random channel values fall in 1 to 254 and steps in 1 to 5, because Random.Next
            // excludes its upper bound.
            if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.CRAZY_COLOR)
            {
                Game1.cc_b = (byte)ran.Next(1, 255);
                Game1.cc_g = (byte)ran.Next(1, 255);
                Game1.cc_r = (byte)ran.Next(1, 255);

                Game1.cc_b_plus = (byte)ran.Next(1, 6);
                Game1.cc_g_plus = (byte)ran.Next(1, 6);
                Game1.cc_r_plus = (byte)ran.Next(1, 6);
            }

            // Scores are static, so they are cleared here or a rematch would keep the last match's
            // totals.
            blue_score = 0;
            orange_score = 0;

            session = null;

            cur_phase = PHASE.START;

            // The 4.5 second countdown; with start_words rounding timeLeft, the screen shows 4, 3,
            // 2, 1 and then START.
            start_timer = new Timer(4.50f);
            Ball.ball_timer = new Timer(.25f);
            game_timer = new Timer(level.gameDuration);
            end_timer = new Timer(10.0f);
            ball_boom_timer = new Timer(.25f);

            // Both arrays are sized from ballCount so that slot i in balls always has timer i in
            // ball_timer.
            balls = new Ball[level.ballCount];
            ball_que = new BallQue(this, level);

            ball_timer = new Timer[level.ballCount];

            // Paddles are loaded for every present player before any player picks one, then
            // matched in a separate pass; slots that are null are skipped in all three passes.
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null)
                    Game1.paddle_list.loadPaddle(ref level, players[i].paddle_index);
            }
            Game1.loading_counter++;

            

            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null)
                    players[i].choosePaddle(players[i].paddle_index, Game1.graphics.GraphicsDevice, level);
            }

            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null)
                {
                    // Passes the slot index i, so a player's place in the array is the identity
                    // the match uses for it.
                    players[i].startMatch(NetworkSessionType.Local, Level.level, i);
                    Game1.loading_counter++;
                }
            }

            floor = new DrawableObject();
            // The pixel data is copied into color_data before setHitFloor runs, because the hit
            // grid is built from that copy rather than from the texture.
            floor.texture = content.Load<Texture2D>(level.floorFileName);
            floor.color = Color.White;
            // Alpha 160 is the neutral floor level; changeColor keeps the same alpha whenever it
            // retints.
            floor.color.A = 160;
            floor.color_data = new Color[floor.texture.Height * floor.texture.Width];
            floor.texture.GetData(floor.color_data);
            floor.display_rect = new Rectangle(0, 0, Game1.screen_width, Game1.screen_height);

            setHitFloor();

            Game1.loading_counter++;

            center_orange = new DrawableObject();
            center_orange.texture = content.Load<Texture2D>(level.centerFileName);
            center_orange.display_rect = new Rectangle(0, 0, center_orange.texture.Width, center_orange.texture.Height);
            // Origin at the left middle of the texture and position at the left middle of the
            // screen, so this half starts at the left edge and is centred vertically.
            center_orange.origin = new Vector2(0, center_orange.texture.Height / 2f);
            center_orange.color = Game1.COLOR_LEFT;
            center_orange.color.A = dim_color;
            center_orange.position = new Vector2(0, Game1.screen_height / 2f);
            center_orange.scale = 1.0f;
            center_orange.rotation = 0.0f;
            center_orange.sprite_effect = SpriteEffects.None;
            Game1.loading_counter++;

            center_blue = new DrawableObject();
            center_blue.texture = content.Load<Texture2D>(level.centerFileName);
            center_blue.display_rect = new Rectangle(0, 0, center_orange.texture.Width, center_orange.texture.Height);
            // Unlike center_orange, this copy is centred on its own midpoint, placed at the screen
            // centre and turned 180 degrees; its sizes are read from center_orange's texture,
            // which is the same file.
            center_blue.origin = new Vector2(center_orange.texture.Width / 2f, center_orange.texture.Height / 2f);
            center_blue.color = Game1.COLOR_RIGHT;
            center_blue.color.A = dim_color;
            center_blue.position = new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f);
            center_blue.scale = 1.0f;
            center_blue.rotation = MathHelper.ToRadians(180);
            Game1.loading_counter++;

            logo = new DrawableObject();
            logo.Texture = content.Load<Texture2D>(level.logoFileName);
            logo.color.A = dim_color;
            Game1.loading_counter++;

            // The obstacle set is cleared here and rebuilt by level.loadOvers later in loadLevel,
            // which update cannot reach while LOAD_LEVEL is still true.
            level.cur_overs = null;
        }

        /// <summary>
        /// Body of the loader thread: pins itself to thread_part, runs loadFirst, then builds the
        /// result banners, pause and end menus, score labels, timer text and particle system. It
        /// sets Game1.LOAD_LEVEL to false as the very last step, which hands the match to update
        /// and draw. If the storage device goes away, it sends the game back to the menu and
        /// unloads content.
        /// </summary>
        public void loadLevel()
        {
            Game1.setLoadWords();
            Game1.LOAD_LEVEL = true;
            try
            {
                loading.SetProcessorAffinity(thread_part);
                loadFirst();

                win_blue = new DrawableObject();
                win_blue.texture = content.Load<Texture2D>("txt_blue");
                win_blue.rotation = 0.0f;
                win_blue.position = Game1.screen_center;
                win_blue.origin = new Vector2(win_blue.texture.Width / 2f, win_blue.texture.Height / 2f);
                win_blue.scale = 1.0f;
                win_blue.display_rect = new Rectangle(0, 0, win_blue.texture.Width, win_blue.texture.Height);
                win_blue.color = Game1.COLOR_RIGHT;
                Game1.loading_counter++;

                win_orange = new DrawableObject();
                win_orange.texture = content.Load<Texture2D>("txt_orange");
                win_orange.rotation = 0.0f;
                win_orange.position = Game1.screen_center;
                win_orange.origin = new Vector2(win_orange.texture.Width / 2f, win_orange.texture.Height / 2f);
                win_orange.scale = 1.0f;
                win_orange.display_rect = new Rectangle(0, 0, win_orange.texture.Width, win_orange.texture.Height);
                win_orange.color = Game1.COLOR_LEFT;
                Game1.loading_counter++;

                win_tie = new DrawableObject();
                win_tie.texture = content.Load<Texture2D>("txt_tie");
                win_tie.rotation = 0.0f;
                win_tie.position = Game1.screen_center;
                win_tie.origin = new Vector2(win_tie.texture.Width / 2f, win_tie.texture.Height / 2f);
                win_tie.scale = 1.0f;
                win_tie.display_rect = new Rectangle(0, 0, win_tie.texture.Width, win_tie.texture.Height);
                win_tie.color = Color.WhiteSmoke;
                Game1.loading_counter++;

                pause_screen = new DrawableObject();
                pause_screen.texture = content.Load<Texture2D>("pause_screen");
                pause_screen.origin = Vector2.Zero;
                pause_screen.position = Vector2.Zero;
                pause_screen.setDisplayRect();
                Game1.loading_counter++;

                
                // Four pause entries; update's PAUSE case acts on their positions 0 to 3, so the
                // order here must match that switch.
                pause_screen_text = new DrawableString[4];
                for (int i = 0; i < pause_screen_text.Length; i++)
                    pause_screen_text[i] = new DrawableString(Game1.score_font);
                Game1.loading_counter++;

                pause_screen_text[0].text = "Resume";
                pause_screen_text[1].text = "Restart Match";
                pause_screen_text[2].text = "Exit to Main Menu";
                pause_screen_text[3].text = "Continue Pausing";

                end_screen_options = new DrawableString[2];

                end_screen_options[0] = new DrawableString(Game1.score_font, "Rematch");
                end_screen_options[1] = new DrawableString(Game1.score_font, "Main Menu");

                for (int i = 0; i < end_screen_options.Length; i++)
                {
                    // Entries sit at 70% and 80% of the screen height, centred on their own
                    // measured size.
                    end_screen_options[i].position = new Vector2(Game1.screen_center.X, Game1.screen_height * (7f + i) / 10f);

                    end_screen_options[i].origin = end_screen_options[i].stringSize() / 2;

                    end_screen_options[i].color.A = Menus.but_dim;
                }

                // Entry 0, "Rematch", starts highlighted, matching cur_end_screen_index starting
                // at 0.
                end_screen_options[0].color.A = Menus.but_highlight;



                // The background is only loaded when no colour cheat is on, and every later use of
                // background checks the same condition, so it is null only when it is never drawn.
                if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                {
                    background = new DrawableObject();
                    background.texture = content.Load<Texture2D>(level.backgroundFileName);
                    background.setDisplayRect();
                    background.color.A = bg_bright_color;

                    background.color_data = new Color[background.texture.Width * background.texture.Height];
                    background.texture.GetData(background.color_data);
                }

                Game1.loading_counter++;

                for (int i = 0; i < pause_screen_text.Length; i++)
                {
                    // Pause entries sit at 30%, 40%, 50% and 60% of the screen height.
                    pause_screen_text[i].position = new Vector2(Game1.screen_center.X, Game1.screen_height * (3f + i) / 10f);

                    pause_screen_text[i].origin = pause_screen_text[i].stringSize() / 2;

                    pause_screen_text[i].color.A = Menus.but_dim;
                }

                pause_screen_text[pause_screen_index].color.A = Menus.but_highlight;

                level.loadOvers();

                // Kept as a float so the division below is not integer division.
                float num_players = 0;

                for (int i = 0; i < players.Length; i++)
                    if (players[i] != null)
                        num_players++;

                // Example: 2 players, 4 balls and a scoreHeal of 1 give 2 / 4 * 1 = 0.5, so more
                // balls per player means slower healing per goal.
                score_heal = num_players / level.ballCount * level.scoreHeal;

                blue_score_loc = new DrawableObject();
                blue_score_loc.color = Game1.COLOR_RIGHT;
                // The blue score sits 20 px above the bottom edge and the orange score 20 px below
                // the top, both centred on their measured text.
                blue_score_loc.position = new Vector2(Game1.screen_width / 2f, Game1.screen_height - 20);
                blue_score_loc.origin = Game1.score_font.MeasureString(blue_score + "") / 2;
                blue_score_loc.scale = 1.0f;

                orange_score_loc = new DrawableObject();
                orange_score_loc.color = Game1.COLOR_LEFT;
                orange_score_loc.position = new Vector2(Game1.screen_width / 2f, 20);
                orange_score_loc.origin = Game1.score_font.MeasureString(orange_score + "") / 2;
                orange_score_loc.scale = 1.0f;

                // Every ball slot gets a 0.05 second spark and sound cooldown, indexed like balls.
                for (int i = 0; i < ball_timer.Length; i++)
                    ball_timer[i] = new Timer(.05f);

                time_value = new DrawableString(Game1.score_font);
                time_value.color = Color.White;
                time_value.color.A = 80;

                time_value2 = new DrawableString(Game1.score_font);
                time_value2.color = Color.White;
                time_value2.color.A = 80;

                // Level 6 shows the clock twice, 240 px in from each side; draw copies time_value
                // into time_value2 each frame, so only time_value is maintained.
                if (level.levelIndex == 6)
                {
                    time_value2.position = new Vector2(Game1.screen_width - 240, Game1.screen_height / 2f);
                    time_value.position = new Vector2(240, Game1.screen_height / 2f);
                }
                else
                    time_value.position = new Vector2(Game1.screen_width / 2f, Game1.screen_height - 180);

                time_value.scale = 1.0f;
                time_value.text = "";

                start_color = Color.White;
                start_color.A = 125;

                // The old system is dropped first; once ps is non-null again, update starts
                // stepping it.
                ps = null;
                ps = new ParticleSystem();
                ps.Initialize(level);
                ps.LoadContent(content);

                // Either blood cheat swaps the level's spark settings for 1 to 3 particles grown
                // to level.scale.
                if (Game1.cheat_sound == CHEAT_CODE_SOUND.BLOOD || Game1.cheat_color == CHEAT_CODE_BALL_COLORS.BLOOD)
                {
                    ParticleSystem.spark2.min_particles = 1;
                    ParticleSystem.spark2.max_particles = 3;
                    ParticleSystem.spark2.end_scale = level.scale;
                }
                else
                {
                    ParticleSystem.spark2.min_particles = level.minSpark;
                    ParticleSystem.spark2.max_particles = level.maxSpark;
                    ParticleSystem.spark2.end_scale = level.sparkScale;
                }

                // The bridge song plays once without repeat; song_game is started later by
                // MediaPlayer_MediaStateChanged once the countdown has hooked it.
                MediaPlayer.Play(Game1.song_bridge);
                MediaPlayer.Volume = .75f;
                MediaPlayer.IsRepeating = false;

                // Must stay last: clearing this lets update and draw read the objects built above.
                Game1.LOAD_LEVEL = false;
            }
            catch (StorageDeviceNotConnectedException)
            {
                Game1.in_menu = true;
                Game1.create_menu = true;
                if (content != null)
                    content.Unload();
                return;
            }
        }

        /// <summary>
        /// Builds the collision grid from the floor pixels: each cell (x, y) covers columns x*10 to
        /// x*10+9 and rows y*10 to y*10+9, so the loops read columns 0 to 1279 and rows 0 to 719 of
        /// color_data, indexed as column + row * width. A cell is marked if any pixel in its block
        /// has non-zero alpha, and its four direct neighbours are marked too, which widens the
        /// solid area by one cell. Example: an opaque pixel at (35, 27) marks cell (3, 2) and cells
        /// (2, 2), (4, 2), (3, 1) and (3, 3).
        /// </summary>
        private void setHitFloor()
        {
            check_floor = new bool[16 * 8, 9 * 8];
            for (int x = 0; x < 16 * 8; x++)
            {
                for (int y = 0; y < 9 * 8; y++)
                {
                    for (int j = x * 10; j < ((x + 1) * 10); j++)
                    {
                        for (int i = y * 10; i < ((y + 1) * 10); i++)
                        {
                            Color c = floor.color_data[j + i * floor.texture.Width];

                            if (c.A != 0)
                            {
                                check_floor[x, y] = true;
                                // Pushing both loop counters past their block's end stops scanning
                                // the block after the first opaque pixel, because one hit already
                                // decides the cell.
                                j = ((x + 1) * 10);
                                i = ((y + 1) * 10);
                                if (y > 0) check_floor[x, y - 1] = true;
                                if (y + 1 < (9*8)) check_floor[x, y + 1] = true;
                                if (x > 0) check_floor[x - 1, y] = true;
                                if (x + 1 < (16*8)) check_floor[x + 1, y] = true;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lighter setup that takes a session and a seed: it seeds ran, places the score labels 30
        /// px from the edges and loads only the floor texture for level_index, without the loader
        /// thread or Game1.LOAD_LEVEL. Callers pass the player array by ref, and that same array
        /// becomes the static players.
        /// </summary>
        public Level(ContentManager content_manager, int level_index, NetworkSession session, ref Player[] player, int seed)
        {
            ran = new Random(seed);

            blue_score_loc = new DrawableObject();
            blue_score_loc.color = Game1.COLOR_RIGHT;
            blue_score_loc.position = new Vector2(Game1.screen_width / 2f, Game1.screen_height - 30);
            blue_score_loc.origin = Game1.score_font.MeasureString(blue_score + "") / 2;
            blue_score_loc.scale = 1.0f;

            orange_score_loc = new DrawableObject();
            orange_score_loc.color = Game1.COLOR_LEFT;
            orange_score_loc.position = new Vector2(Game1.screen_width / 2f, 30);
            orange_score_loc.origin = Game1.score_font.MeasureString(orange_score + "") / 2;
            orange_score_loc.scale = 1.0f;

            players = player;

            this.session = session;
            this.content = content_manager;
            // A single empty ball slot, so loops over balls run once and skip it.
            balls = new Ball[1];

            loadLevel(level_index);
        }

        /// <summary>
        /// Loads the texture named "Level" plus the index (index 3 gives "Level3") and copies its
        /// pixels into floor.color_data; it does not rebuild check_floor.
        /// </summary>
        public void loadLevel(int index)
        {
            floor = new DrawableObject(content.Load<Texture2D>("Level" + index), Vector2.Zero, new Rectangle(0, 0, Game1.screen_width, Game1.screen_height), Color.White, 0.0f, Vector2.Zero, 1.0f, 0, null, this);
            floor.color_data = new Color[floor.texture.Width * floor.texture.Height];
            floor.texture.GetData(floor.color_data);
        }

        /// <summary>
        /// Worker loop that steps the obstacles and their ball checks about twelve times a second
        /// until the match reaches END. The first call pins the thread to the hardware thread in
        /// thread_over and then nulls the array, so the pinning runs once. Each pass sleeps for
        /// whatever is left of one_frame: a 20 ms pass sleeps about 63 ms, and a pass that overruns
        /// the frame sleeps a full frame. Any exception is swallowed and costs one frame of sleep.
        /// </summary>
        public void updateOvers()
        {
            if (thread_over != null)
            {
                 thread_overs.SetProcessorAffinity(thread_over);
                 thread_over = null;
            }
            // cur_phase is static and written by the game loop, so this loop ends once update
            // moves the match to END.
            while (cur_phase != PHASE.END)
            {
                TimeSpan start_frame = DateTime.Now.TimeOfDay;
                try
                {
                    level.cur_overs.updateOvers();
                    for (int i = 0; i < balls.Length; i++)
                    {
                        if (balls[i] != null)
                        {
                            level.cur_overs.ballOver(balls[i]);
                        }
                    }

                    TimeSpan end_frame = DateTime.Now.TimeOfDay;
                    TimeSpan time_past = end_frame - start_frame;
                    // Time is taken from the wall clock's TimeOfDay, so a pass that crosses
                    // midnight gives a negative elapsed time and a sleep longer than one frame.
                    TimeSpan sleep = one_frame - time_past;
                    if (sleep < TimeSpan.Zero)
                        System.Threading.Thread.Sleep((int)one_frame.TotalMilliseconds);
                    else
                        System.Threading.Thread.Sleep((int)sleep.TotalMilliseconds);

                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep((int)one_frame.TotalMilliseconds);
                }
            }

        }
        /// <summary>
        /// Worker loop for the particle system, with the same pacing, pinning and exception rules
        /// as updateOvers, but it runs until ps is set to null rather than until END.
        /// </summary>
        public void updateParticles()
        {
            if (thread_part != null)
            {
                    thread_particle.SetProcessorAffinity(thread_part);
                    thread_part = null;
            }
            while (ps != null)
            {
                try
                {

                    TimeSpan start_frame = DateTime.Now.TimeOfDay;
                    ps.update();

                    TimeSpan end_frame = DateTime.Now.TimeOfDay;
                    TimeSpan time_past = end_frame - start_frame;
                    TimeSpan sleep = one_frame - time_past;
                    if (sleep < TimeSpan.Zero)
                        System.Threading.Thread.Sleep((int)one_frame.TotalMilliseconds);
                    else
                        System.Threading.Thread.Sleep((int)sleep.TotalMilliseconds);
                }
                catch (Exception)
                {
                    System.Threading.Thread.Sleep((int)one_frame.TotalMilliseconds);
                }
            }
        }
        
        /// <summary>
        /// Per-frame driver. It does nothing while loading, honours quit_game, steps particles and
        /// obstacles, then runs the phase. Returns 1 to send control to the menu and 0 otherwise,
        /// including for restart, which is handed off to Game1.restartLevel.
        /// </summary>
        public int update(GameTime game_time)
        {
            if (Game1.LOAD_LEVEL)
                return 0;

            // By now loading has finished, so the reference to the loader thread is released.
            loading = null;
            if (quit_game)
            {
                MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                quit_game = false;
                Game1.in_menu = true;
                ball_fest_counter = 0;
                return 1;
            }

            ps.update();

            if (level.cur_overs != null)
            {
                level.cur_overs.updateOvers();

            }

            switch (cur_phase)
            {
                case PHASE.START:
                    gameStart();
                    break;
                case PHASE.GAME:
                    // gameOver can switch the phase to END, so the rest of this frame runs only if
                    // the match is still going.
                    gameOver(Game1.seconds_passed);
                    if (cur_phase == PHASE.GAME)
                    {
                        ball_que.update();
                        // Cleared every frame before the balls move, so it only reflects this
                        // frame's collisions.
                        Ball.ball_hit_floor = false;
                        // Every pad is polled; if several press Start in the same frame, the
                        // highest index is the one kept in pause_input and pause_screen_player.
                        for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
                        {
                            GamePadState state = GamePad.GetState(index);
                            if (state.Buttons.Start == ButtonState.Pressed)
                            {
                                pause_input = new InputHandler(index);
                                // Reading the pad once here records Start as held, so the first
                                // PAUSE frame does not see a fresh press from the same input.
                                pause_input.updateGamePad();
                                cur_phase = PHASE.PAUSE;
                                MediaPlayer.Volume = .35f;
                                pause_screen_player = (int)index;

                                center_orange.color.A = 55;
                                center_blue.color.A = 55;
                                logo.color.A = 55;
                            }
                        }

                        for (int i = 0; i < players.Length; i++)
                            if (players[i] != null)
                                players[i].update(game_time);

                        // Each ball first works out how many sub-steps it needs this frame, stored
                        // in num_updates.
                        for (int i = 0; i < balls.Length; i++)
                            if (balls[i] != null)
                                balls[i].number_of_updates();

                        int max_number_of_updates = 0;

                        for (int i = 0; i < balls.Length; i++)
                        {
                            if (balls[i] != null)
                            {
                                balls[i].ball_hit = false;
                                if (balls[i].num_updates > max_number_of_updates)
                                    max_number_of_updates = balls[i].num_updates;
                            }
                        }

                        // Sub-stepping: the loop runs as many times as the busiest ball needs, and
                        // every live ball's update and checkCollision are called on each pass. All
                        // moves in a pass happen before any collision check in that pass.
                        for (int o = 0; o < max_number_of_updates; o++)
                        {
                            for (int i = 0; i < balls.Length; i++)
                            {
                                if (balls[i] != null)
                                    balls[i].update();
                            }

                            for (int i = 0; i < balls.Length; i++)
                            {
                                if (balls[i] != null)
                                    balls[i].checkCollision();
                            }
                        }
                        // Only the first damaged player is refreshed each frame because of the
                        // break; another damaged player keeps its flag and is handled on a later
                        // frame.
                        for (int i = 0; i < players.Length; i++)
                        {
                            if (players[i] != null && players[i].been_hit_by_ball)
                            {
                                players[i].been_hit_by_ball = false;
                                // Pushes the edited pixel copy back into the paddle texture, then
                                // recomputes the paddle's bounds from it and clamps them to the
                                // level's size limits for slot i.
                                players[i].current_paddle.paddle.texture.SetData(players[i].current_paddle.paddle.color_data);
                                players[i].calcBounds();
                                players[i].setBounds(level.maxPaddleHeight(i), level.minPaddleHeight(i));
                                break;
                            }

                        }
                        for (int i = 0; i < balls.Length; i++)
                        {
                            if (balls[i] != null)
                            {
                                level.cur_overs.ballOver(balls[i]);
                                ball_timer[i].updateTimer();
                                // The spark and sound fire only when the ball hit something this
                                // frame and its 0.05 second cooldown has run out; the cooldown
                                // restarts after each fire.
                                if (balls[i].ball_hit && ball_timer[i].timerFinished)
                                {
                                    
                                    // Left-coloured balls spark in COLOR_LEFT; every other colour
                                    // sparks in COLOR_RIGHT.
                                    if(balls[i].ball.color == Game1.COLOR_LEFT)
                                        ps.addEffect(balls[i].direction, balls[i].ball.position, Game1.COLOR_LEFT, Game1.COLOR_LEFT, ParticleSystem.SPARK1);
                                    else
                                        ps.addEffect(balls[i].direction, balls[i].ball.position, Game1.COLOR_RIGHT, Game1.COLOR_RIGHT, ParticleSystem.SPARK1);

                                    // Stereo pan from horizontal position, clamped to -1..1: on a
                                    // 1280 px screen a ball at X = 960 gives (960 - 640) / 640 =
                                    // 0.5, a bit right of centre.
                                    float balance = (balls[i].ball.position.X - (Game1.screen_width / 2.0f)) / (Game1.screen_width / 2.0f);
                                    if (balance < -1)
                                        balance = -1;
                                    if (balance > 1)
                                        balance = 1;
                                    if(Game1.cheat_sound == CHEAT_CODE_SOUND.BOUNCE)
                                        Game1.Pong.Play(1f, 0.0f, balance);
                                    else
                                        Game1.Pong.Play(.5f, 0.0f, balance);

                                    ball_timer[i].resetTimer();
                                }
                                // Going more than 20 px past the right edge scores for orange and
                                // passing 20 px beyond the left edge scores for blue; the slot is
                                // nulled and re-queued, the score text is re-centred, the floor is
                                // retinted and the scoring side is healed.
                                if (balls[i].ball.position.X > Game1.screen_width + 20)
                                {
                                    Game1.Win.Play(1f, 0.0f, 1f);
                                    orange_score++;
                                    ps.addEffect(Vector2.Zero, balls[i].ball.position, balls[i].ball.color, balls[i].ball.color, ParticleSystem.RING1);
                                    balls[i] = null;
                                    ball_que.addBall(i, SIDE.ORANGE);
                                    orange_score_loc.origin = Game1.score_font.MeasureString(orange_score + "") / 2;
                                    changeColor();
                                    healPlayers(SIDE.ORANGE);
                                
                                }
                                else if (balls[i].ball.position.X < -20)
                                {
                                    Game1.Win.Play(1f, 0.0f, -1f);
                                    blue_score++;
                                    ps.addEffect(Vector2.Zero, balls[i].ball.position, balls[i].ball.color, balls[i].ball.color, ParticleSystem.RING1);
                                    balls[i] = null;
                                    ball_que.addBall(i, SIDE.BLUE);
                                    blue_score_loc.origin = Game1.score_font.MeasureString(blue_score + "") / 2;
                                    changeColor();
                                    healPlayers(SIDE.BLUE);
                                    
                                }
                                else if (balls[i].ball.position.Y >= Game1.screen_height || balls[i].ball.position.Y < 0)
                                {
                                    if (balls[i].ball.color.R == 245)
                                    {
                                        balls[i] = null;
                                        ball_que.addBall(i, SIDE.BLUE);
                                    }
                                    else
                                    {
                                        balls[i] = null;
                                        ball_que.addBall(i, SIDE.ORANGE);
                                    }
                                }
                                
                            }
                        }
                    }
                    break;
                case PHASE.END:
                    return endGame();
                case PHASE.PAUSE:
                    // pause_input keeps reading only the pad that opened the menu; B resumes at
                    // once, the same as choosing Resume with A.
                    pause_input.updateGamePad();
                    if (pause_input.b_state == BUTTON_STATE.PRESSED)
                    {
                        center_orange.color.A = bright_color;
                        center_blue.color.A = bright_color;
                        logo.color.A = logo_bright_color;
                        if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                        {
                            background.color.A = bg_bright_color;
                        }
                        cur_phase = PHASE.GAME;
                        MediaPlayer.Volume = .75f;
                    }
                    else if (pause_input.a_state == BUTTON_STATE.PRESSED)
                    {
                        switch (pause_screen_index)
                        {
                            case 0:
                                center_orange.color.A = bright_color;
                                center_blue.color.A = bright_color;
                                logo.color.A = logo_bright_color;
                                if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                                {
                                    background.color.A = bg_bright_color;
                                }
                                cur_phase = PHASE.GAME;
                                MediaPlayer.Volume = .75f;

                                // After 16 straight "Continue Pausing" picks, Resume switches to
                                // 16-ball mode if no ball cheat is active: a fresh LevelData for
                                // the same level and difficulty is built with 16 balls, keeping
                                // the old score target and duration. Timers, player immunity
                                // arrays, particles, obstacles and the ball queue are rebuilt to
                                // match, and any balls in play are discarded.
                                if (ball_fest_counter == 16 && Game1.cheat_ball == CHEAT_CODE_OTHER.NONE)
                                {
                                    balls = new Ball[16];
                                    Game1.cheat_ball = CHEAT_CODE_OTHER.BALL_FEST;
                                    int o_c = level.score_count;
                                    float o_t = level.duration;
                                    level = new LevelData(level.levelIndex, (DIFFICULTY)level.Difficulty);
                                    level.ballCount = 16;
                                    level.score_count = o_c;
                                    level.duration = o_t;
                                    ball_timer = new Timer[16];
                                    Ball.ball_timer = new Timer(.25f);
                                    for (int i = 0; i < ball_timer.Length; i++)
                                        ball_timer[i] = new Timer(.05f);
                                    for (int i = 0; i < players.Length; i++)
                                    {
                                        if (players[i] == null)
                                            continue;

                                        // Sized from the new level's maxBalls so per-ball player
                                        // state covers every slot of the new ball set.
                                        players[i].immune = new bool[level.maxBalls];
                                        players[i].been_hit = new Timer[level.maxBalls];

                                        for (int j = 0; j < players[i].been_hit.Length; j++)
                                            players[i].been_hit[j] = new Timer(.05f);
                                    }

                                    ps.Initialize(level);

                                    level.loadOvers();

                                    ball_que = new BallQue(this, level);
                                }

                                ball_fest_counter = 0;
                            return 0;
                            case 1:
                                MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                                Game1.restartLevel(level, players);
                                ball_fest_counter = 0;
                                return 0;
                            case 2:
                                MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                                Game1.in_menu = true;
                                ball_fest_counter = 0;
                                return 1;
                            // Returns the highlight to Resume and counts toward the 16-ball mode;
                            // it breaks rather than returns, so cursor movement is still read this
                            // frame.
                            case 3:
                                pause_screen_text[pause_screen_index].color.A = Menus.but_dim;
                                pause_screen_index = 0;
                                pause_screen_text[pause_screen_index].color.A = Menus.but_highlight;
                                ball_fest_counter++;
                                break;
                        }
                    }
                    int num_dir_y = 0;
                    // moveCursorY returns -1 when up is first pressed; negating it makes a
                    // positive value mean move up.
                    num_dir_y = -moveCursorY(ref holding_dir_y, ref change_dir_y, pause_input.index);

                    // Moving up from entry 0 wraps to the last entry and moving down from the last
                    // wraps to 0; with four entries, (3 + 1) % 4 = 0.
                    if (num_dir_y > 0)
                    {
                        pause_screen_text[pause_screen_index].color.A = Menus.but_dim;
                        pause_screen_index--;
                        if (pause_screen_index < 0)
                            pause_screen_index = pause_screen_text.Length - 1;
                        pause_screen_text[pause_screen_index].color.A = Menus.but_highlight;
                    }
                    else if (num_dir_y < 0)
                    {
                        pause_screen_text[pause_screen_index].color.A = Menus.but_dim;
                        pause_screen_index = (pause_screen_index + 1) % pause_screen_text.Length;
                        pause_screen_text[pause_screen_index].color.A = Menus.but_highlight;
                    }

                    break;
            }
            return 0;
        }
        /// <summary>
        /// Fades the scenery in while the countdown runs: alpha = dim + fraction * (target - dim).
        /// At half time that gives 15 + 0.5 * 110 = 70 for the centre lines, 47 for the logo and
        /// 120 for the background. When start_timer finishes it hooks the music handler, snaps to
        /// the bright values and enters GAME.
        /// </summary>
        public void gameStart()
        {
            center_orange.color.A = (byte)(dim_color + start_timer.timePassedPercent * (bright_color - dim_color));
            center_blue.color.A = (byte)(dim_color + start_timer.timePassedPercent * (bright_color - dim_color));
            logo.color.A = (byte)(dim_color + start_timer.timePassedPercent * (logo_bright_color - dim_color));
            if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
            {
                background.color.A = (byte)(dim_color + start_timer.timePassedPercent * (bg_bright_color - dim_color));
            }
            if (start_timer.updateTimer())
            {
                MediaPlayer.MediaStateChanged += MediaPlayer_MediaStateChanged;
                cur_phase = PHASE.GAME;
                center_orange.color.A = bright_color;
                center_blue.color.A = bright_color;
                logo.color.A = logo_bright_color;
                if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                {
                    background.color.A = bg_bright_color;
                }
            }

            // Math.Round rounds halves to even, so 4.5 shows as 4 and the text turns to START once
            // timeLeft is at or below 0.5.
            start_words = Math.Round(start_timer.timeLeft) + "";
            if (start_words == "0")
                start_words = "START";
        }

        /// <summary>
        /// END-phase step: runs the explosion sequence, keeps obstacles moving and advances
        /// end_timer. It then polls all four pads in order and returns the first non-zero menu
        /// result.
        /// </summary>
        public int endGame()
        {
            endPhase();
            level.cur_overs.updateOvers();
            end_timer.updateTimer();
            for (PlayerIndex index = PlayerIndex.One; index <= PlayerIndex.Four; index++)
            {
                // A new InputHandler is made for each pad every frame, so endMenu sees only what
                // that handler reports after one updateGamePad.
                InputHandler end_input = new InputHandler(index);
                end_input.updateGamePad();
                int return_value = endMenu(end_input);
                if (return_value != 0)
                    return return_value;
                
            }
            return 0;
        }

        public int cur_end_screen_index = 0;

        public DrawableString[] end_screen_options;

        /// <summary>
        /// Acts on one pad's input for the end menu: A on "Rematch" restarts through Game1 and
        /// returns 0, and A on "Main Menu" returns 1. Otherwise a fresh up or down press moves the
        /// highlight with wrap-around, and the newly highlighted entry gets the highlight alpha
        /// minus 30.
        /// </summary>
        public int endMenu(InputHandler end_input)
        {
            if (end_input.a_state == BUTTON_STATE.PRESSED)
            {
                switch (cur_end_screen_index)
                {
                    case 0:
                        MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                        Game1.restartLevel(level, players);
                        ball_fest_counter = 0;
                        return 0;
                    case 1:
                        MediaPlayer.MediaStateChanged -= MediaPlayer_MediaStateChanged;
                        Game1.in_menu = true;
                        ball_fest_counter = 0;
                        return 1;
                }
            }
            int num_dir_y = 0;
            // holding_dir_y is shared by all four pads and keyed by pad index, so each pad's press
            // is detected separately.
            num_dir_y = -moveCursorY(ref holding_dir_y, ref change_dir_y, end_input.index);

            if (num_dir_y > 0)
            {
                end_screen_options[cur_end_screen_index].color.A = Menus.but_dim;
                cur_end_screen_index--;
                if (cur_end_screen_index < 0)
                    cur_end_screen_index = end_screen_options.Length - 1;
                end_screen_options[cur_end_screen_index].color.A = (byte)(Menus.but_highlight - 30);
            }
            else if (num_dir_y < 0)
            {
                end_screen_options[cur_end_screen_index].color.A = Menus.but_dim;
                cur_end_screen_index = (cur_end_screen_index + 1) % end_screen_options.Length;
                end_screen_options[cur_end_screen_index].color.A = (byte)(Menus.but_highlight - 30);
            }

            return 0;
        }

        /// <summary>
        /// Explodes the remaining balls one at a time. Only the first live ball is handled each
        /// frame: after 60% of ball_boom_timer (0.15 of its 0.25 seconds) it plays the explosion
        /// sound once and emits implosion rings every frame, and when the timer finishes it bursts
        /// and the slot is cleared. A tie uses each ball's own colour, while a win paints every
        /// burst in the winner's colour. Music volume is a quarter of end_timer's remaining
        /// fraction.
        /// </summary>
        public void endPhase()
        {
            if (blue_score == orange_score)
            {
                MediaPlayer.Volume = end_timer.timeLeftPerecnt / 4;
                for (int i = 0; i < balls.Length; i++)
                {
                    if (balls[i] != null)
                    {
                        if (ball_boom_timer.updateTimer())
                        {
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, balls[i].ball.color, balls[i].ball.color, ParticleSystem.RING2);
                            balls[i] = null;
                            ball_boom_timer.resetTimer();
                        }
                        else if (ball_boom_timer.timePassedPercent > .6f)
                        {
                            if (!balls[i].exploded_sound)
                            {
                                Game1.explod_sound.Play();
                                balls[i].exploded_sound = true;
                            }
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, balls[i].ball.color, balls[i].ball.color, ParticleSystem.IMP_RING1);
                        }
                        // Returning after the first live ball is what makes the balls go off one
                        // after another instead of all at once.
                        return;
                    }
                }
            }
            else if (blue_score > orange_score)
            {
                MediaPlayer.Volume = end_timer.timeLeftPerecnt / 4;
                for (int i = 0; i < balls.Length; i++)
                {
                    if (balls[i] != null)
                    {
                        if (ball_boom_timer.updateTimer())
                        {
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, Game1.COLOR_RIGHT, Game1.COLOR_RIGHT, ParticleSystem.RING2);
                            balls[i] = null;
                            ball_boom_timer.resetTimer();
                        }
                        else if (ball_boom_timer.timePassedPercent > .6f)
                        {
                            if (!balls[i].exploded_sound)
                            {
                                Game1.explod_sound.Play();
                                balls[i].exploded_sound = true;
                            }
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, Game1.COLOR_RIGHT, Game1.COLOR_RIGHT, ParticleSystem.IMP_RING1);
                        }
                        return;
                    }
                }
            }
            else
            {
                MediaPlayer.Volume = end_timer.timeLeftPerecnt / 4;
                for (int i = 0; i < balls.Length; i++)
                {
                    if (balls[i] != null)
                    {
                        if (ball_boom_timer.updateTimer())
                        {
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, Game1.COLOR_LEFT, Game1.COLOR_LEFT, ParticleSystem.RING2);
                            balls[i] = null;
                            ball_boom_timer.resetTimer();
                        }
                        else if (ball_boom_timer.timePassedPercent > .6f)
                        {
                            if (!balls[i].exploded_sound)
                            {
                                Game1.explod_sound.Play();
                                balls[i].exploded_sound = true;
                            }
                            ps.addEffect(Vector2.Zero, balls[i].ball.position, Game1.COLOR_LEFT, Game1.COLOR_LEFT, ParticleSystem.IMP_RING1);
                        }
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Tints the floor toward the leading side, or white on a tie, always at alpha 160; it is
        /// called after every goal.
        /// </summary>
        static public void changeColor()
        {
            if (orange_score == blue_score)
            {
                floor.color = Color.White;
                floor.color.A = 160;
            }
            else if (orange_score < blue_score)
            {
                floor.color = Game1.COLOR_RIGHT;
                floor.color.A = 160;
            }
            else
            {
                floor.color = Game1.COLOR_LEFT;
                floor.color.A = 160;
            }
        }

        /// <summary>
        /// Regrows paddle pixels for every player on the scoring side. Each pixel that is opaque in
        /// the player's max_color_data gains (int)(a * score_heal + score_heal * 10), capped at 255
        /// and at its max alpha, so a fully eroded pixel can return. Example with score_heal 0.5:
        /// alpha 100 becomes 100 + (int)(50 + 5) = 155, and alpha 0 becomes 5. The edited copy is
        /// then written back to the paddle texture.
        /// </summary>
        static public void healPlayers(SIDE heal)
        {
            for (int i = 0; i < players.Length; i++)
            {
                if (players[i] != null && players[i].cur_side == heal)
                {
                    for (int j = 0; j < players[i].current_paddle.paddle.color_data.Length; j++)
                    {
                        if (players[i].max_color_data[j].A != 0)
                        {
                            int new_alpha = players[i].current_paddle.paddle.color_data[j].A;
                            new_alpha += (int)(new_alpha * score_heal + score_heal * 10);
                            if (new_alpha > 255)
                                new_alpha = 255;
                            if (new_alpha > players[i].max_color_data[j].A)
                                new_alpha = players[i].max_color_data[j].A;
                            players[i].current_paddle.paddle.color_data[j].A = (byte)new_alpha;
                        }
                    }
                    players[i].current_paddle.paddle.texture.SetData(players[i].current_paddle.paddle.color_data);
                }
            }
        }

        /// <summary>
        /// Decides whether the match is over and formats the clock. When game_timer runs out, the
        /// higher score wins or it is a tie; otherwise reaching score_count ends it. If both sides
        /// reach the target in the same frame, the blue check runs second and blue is the winner.
        /// </summary>
        public void gameOver(float time_passed)
        {
            if (cur_phase == PHASE.END)
            {
                
                return;
            }
            if (game_timer.updateTimer(time_passed))
            {
                cur_phase = PHASE.END;
                if (orange_score > blue_score)
                    winner = win_orange;
                else if (orange_score < blue_score)
                    winner = win_blue;
                else
                    winner = win_tie;
            }
            else
            {
                if (level.score_count - orange_score <= 0)
                {
                    winner = win_orange;
                    cur_phase = PHASE.END;
                }
                if (level.score_count - blue_score <= 0)
                {
                    winner = win_blue;
                    game_over = true;
                    cur_phase = PHASE.END;
                }
            }

            if (time_value != null)
            {
                // Example: timeLeft 125.7 floors to 125, giving 2 minutes and 5 seconds, shown as
                // "2:05" because seconds under 10 get a leading zero.
                int minutes = (int)(Math.Floor(game_timer.timeLeft) / 60);
                int seconds = (int)(Math.Floor(game_timer.timeLeft) - minutes * 60);
                time_value.text = "";
                if (minutes != 0)
                {
                    time_value.text = minutes + ":";
                    if (seconds < 10)
                        time_value.text += "0" + seconds;
                    else
                        time_value.text += seconds;
                }
                else if (seconds > 0)
                {
                    // In the last ten seconds each new second plays a tick once: prev_sec flips
                    // between even and odd seconds so the sound fires only on the change. Volume
                    // is (10 - s) / 10 * 0.65, so 0 at 10 and 0.585 at 1, and scale is (11 - s) /
                    // 10 + 1, so 1.1 at 10 and 2.0 at 1.
                    if (seconds <= 10)
                    {
                        if (seconds % 2 == 0)
                        {
                            if (prev_sec)
                            {
                                Game1.count_down_sound.Play(((10 - seconds) / 10.0f) * .65f, 0.0f, 0.0f);
                                prev_sec = false;
                            }
                            time_value.color.A = 150;

                            time_value.scale = ((11 - seconds) / 10.0f) * 1 + 1;
                        }
                        else
                        {
                            if (!prev_sec)
                            {
                                Game1.count_down_sound.Play(((10 - seconds) / 10.0f) * .65f, 0.0f, 0.0f);
                                prev_sec = true;
                            }
                            time_value.color.A = 150;

                            time_value.scale = ((11 - seconds) / 10.0f) * 1 + 1;
                        }
                    }
                    else
                    {
                        // From 59 down to 11 seconds the clock fades in: 59 gives (1 / 50) * 70 +
                        // 80 = 81 and 11 gives 148.
                        time_value.color.A = (byte)(((60 - seconds) / 50.0f) * 70 + 80);
                    }
                    time_value.text = seconds + "";
                }
                else
                {
                    // At zero the clock text is cleared and the final sound plays once; last_sec
                    // is an instance field, so it only re-arms on a new Level.
                    if (seconds == 0)
                        time_value.text = "";
                    else
                        time_value.text = seconds + "";
                    if (last_sec)
                    {
                        last_sec = false;
                        Game1.count_down_end_sound.Play(.5f, 0.0f, 0.0f);
                    }
                }

                // Re-centred after every change because the text width changes as the digits
                // change.
                time_value.origin = time_value.stringSize() / 2;
            }
        }

        private bool prev_sec = true;
        private bool last_sec = true;

        int[] holding_dir_y;
        bool[] change_dir_y;



        /// <summary>
        /// Edge-detects vertical input for one pad: the stick past 0.5 or the D-pad counts as up
        /// (-1) or down (+1). The result is non-zero only on the frame that direction first
        /// appears, so holding the stick moves the cursor once; releasing changes the state to 0
        /// and also returns 0. Both arrays are indexed by pad number and must have four entries.
        /// </summary>
        public int moveCursorY(ref int[] holding_dir, ref bool[] change_dir, PlayerIndex index)
        {
            int player = (int)index;
            int num_pressed = holding_dir[player];
            
            if (GamePad.GetState(index).ThumbSticks.Left.Y > .5f || GamePad.GetState(index).DPad.Up == ButtonState.Pressed)
            {
                holding_dir[player] = -1;
            }
            else if (GamePad.GetState(index).ThumbSticks.Left.Y < -.5f || GamePad.GetState(index).DPad.Down == ButtonState.Pressed)
            {
                holding_dir[player] = 1;
            }
            else
            {
                holding_dir[player] = 0;
            }

            if (num_pressed != holding_dir[player])
            {
                change_dir[player] = true;
            }
            else
            {
                change_dir[player] = false;
            }

            int num_press = 0;

            if (change_dir[player])
                num_press = num_press + holding_dir[player];

            return num_press;
        }
        /// <summary>
        /// Draws the current phase; it draws nothing while loading. Each phase leaves a batch open,
        /// and the score lines and the final End after the switch close it. Background draws are
        /// guarded by the same colour-cheat check used when it was loaded.
        /// </summary>
        public void draw(SpriteBatch sprite_batch)
        {
            if (Game1.LOAD_LEVEL)
                return;

            sprite_batch.Begin();
            switch (cur_phase)
            {
                case PHASE.START:

                    if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                    {
                        background.draw(sprite_batch);
                    }
                    floor.draw(sprite_batch);
                    center_blue.draw(sprite_batch);
                    center_orange.draw(sprite_batch);
                    logo.draw(sprite_batch);
                    // The countdown text is centred on the screen by half its measured size in
                    // start_font.
                    sprite_batch.DrawString(Game1.start_font, start_words, Game1.screen_center, start_color, 0.0f, Game1.start_font.MeasureString(Level.start_words) / 2, 1.0f, SpriteEffects.None, 0.0f);
                    for (int i = 0; i < players.Length; i++)
                        if (players[i] != null)
                            players[i].draw(sprite_batch);

                    break;
                case PHASE.GAME:
                    if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                    {
                        background.draw(sprite_batch);
                    }
                    floor.draw(sprite_batch);
                    center_blue.draw(sprite_batch);
                    center_orange.draw(sprite_batch);
                    logo.draw(sprite_batch);
                    if (level.cur_overs != null)
                    {
                        level.cur_overs.draw(sprite_batch);
                    }
                    // The batch is closed before ps.draw, which is called with no batch open, and
                    // then reopened with additive blending so the ball rings brighten what lies
                    // under them.
                    sprite_batch.End();
                    ps.draw(sprite_batch);
                    sprite_batch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None);
                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                        {
                            balls[i].drawRing(sprite_batch);
                        }
                    sprite_batch.End();
                    // Back to a default batch: dark ball layers, then the balls, then paddles, so
                    // paddles draw over the balls.
                    sprite_batch.Begin();

                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].drawBlack(sprite_batch);

                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].draw(sprite_batch);

                    for (int i = 0; i < players.Length; i++)
                        if (players[i] != null)
                            players[i].draw(sprite_batch);


                    time_value.drawText(sprite_batch);
                    // Level 6's second clock copies the first clock's text, origin, colour and
                    // scale here, so gameOver only needs to update time_value.
                    if (level.levelIndex == 6)
                    {
                        time_value2.text = time_value.text;
                        time_value2.origin = time_value.origin;
                        time_value2.color = time_value.color;
                        time_value2.scale = time_value.scale;
                        time_value2.drawText(sprite_batch);
                    }

                    break;
                case PHASE.END:
                    // The END screen skips the background, centre lines and logo, and draws the
                    // winner banner and end menu over the remaining balls and paddles.
                    floor.draw(sprite_batch);
                    sprite_batch.End();
                    ps.draw(sprite_batch);
                    sprite_batch.Begin();
                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].draw(sprite_batch);

                    for (int i = 0; i < players.Length; i++)
                        if (players[i] != null)
                            players[i].draw(sprite_batch);

                    winner.draw(sprite_batch);

                    for (int i = 0; i < end_screen_options.Length; i++)
                    {
                        end_screen_options[i].drawText(sprite_batch);
                    }

                    break;
                // In PAUSE the rings are drawn in the default batch rather than an additive one,
                // and particles are not drawn; the overlay and menu text go on top.
                case PHASE.PAUSE:
                    if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                    {
                        background.draw(sprite_batch);
                    }
                    floor.draw(sprite_batch);
                    center_blue.draw(sprite_batch);
                    center_orange.draw(sprite_batch);
                    logo.draw(sprite_batch);

                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].drawRing(sprite_batch);

                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].drawBlack(sprite_batch);

                    for (int i = 0; i < balls.Length; i++)
                        if (balls[i] != null)
                            balls[i].draw(sprite_batch);

                    for (int i = 0; i < players.Length; i++)
                        if (players[i] != null)
                            players[i].draw(sprite_batch);

                    pause_screen.draw(sprite_batch);
                    for (int i = 0; i < pause_screen_text.Length; i++)
                        pause_screen_text[i].drawText(sprite_batch);

                    break;
            }

            // The score labels are drawn in every phase once created, after the phase's own
            // drawing, so they appear on top of the pause overlay and the end screen.
            if (blue_score_loc != null)
            {
                sprite_batch.DrawString(Game1.score_font, blue_score + "", blue_score_loc.position, blue_score_loc.color, 0.0f, blue_score_loc.origin, 1.0f, SpriteEffects.None, 0.0f);
                sprite_batch.DrawString(Game1.score_font, orange_score + "", orange_score_loc.position, orange_score_loc.color, 0.0f, orange_score_loc.origin, 1.0f, SpriteEffects.None, 0.0f);
            }
            sprite_batch.End();
        }
    }
}
