/*
 * Runs the game's top-level loop. It sets up the graphics device and a fixed 60-step timer, then
 * plays a splash video while background threads load sounds, textures, fonts and the paddle list.
 * After that it hands each frame to either the menus or the current level. Most shared state lives
 * in public static fields (fonts, textures, sounds, players, the level, menu flags and cheat
 * selections), which other classes read and set through the static game handle. Update runs a
 * state machine checked in the order guide-visible, load error, splash, menu, level. Draw mirrors
 * it, rendering into the back buffer and then copying that image into an inset rectangle, and
 * static properties turn the cheat selections into team colors and bounce sounds.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using System.Xml.Serialization;
using System.IO;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Media;
using System.Threading;


namespace pongxbox
{
    /// <summary>
    /// This is the main type for your game
    /// </summary>
    public class Game1 : Microsoft.Xna.Framework.Game
    {

        /// <summary>
        /// Back-buffer size requested in the constructor; screen_center, the resolve texture and
        /// the inset draw rectangles are all derived from these two values.
        /// </summary>
        public static int screen_width = 1280;
        public static int screen_height = 720;
        public static bool is_server = false;

        /// <summary>
        /// Target frames per second; the constructor turns it into TargetElapsedTime as 10,000,000
        /// ticks (one second at 100 ns per tick) divided by this, so 60 gives 166,666 ticks, about
        /// 16.7 ms per Update.
        /// </summary>
        public long frames_per_second = 60;
        private TimeSpan elapsedTime = TimeSpan.Zero;
        public static GraphicsDeviceManager graphics;
        SpriteBatch spriteBatch;
        int frameRate = 0;
        int frameCounter = 0;
        
        

        /// <summary>
        /// Created in the constructor but added to Components only by addService once the splash
        /// video has stopped, so the bloom pass does not run during the splash.
        /// </summary>
        private BloomComponent bloom;

        
        
        int bump_fps_up = 5;
        /// <summary>
        /// Seconds elapsed in the last Update, set at the top of each Update for other classes to
        /// read.
        /// </summary>
        public static float seconds_passed = 0;
        /// <summary>
        /// Chooses between the menu branch and the level branch in both Update and Draw.
        /// </summary>
        public static bool in_menu = true;

        int max_players;
        int min_players = 1;
        int private_players;
        /// <summary>
        /// True while the splash video plays and the background loads run; Update clears it when
        /// the video stops and builds the menus at that point.
        /// </summary>
        bool show_splash_and_load = true;
        /// <summary>
        /// Consumed on the first splash Update so the loader threads and the video start exactly
        /// once; Draw also waits for it to clear before drawing video frames.
        /// </summary>
        public bool load_at_start = true;

        public static SpriteFont debug_font;
        public static SpriteFont score_font;
        public static SpriteFont start_font;
        public static SpriteFont small_font;
        /// <summary>
        /// Progress counter bumped as each group of assets finishes loading; Draw divides it by
        /// max_load_counter for the percentage text and the logo fade.
        /// </summary>
        public static int loading_counter = 0;
        NetworkSessionType network_type;
        /// <summary>
        /// Session created by createSession; it stays unset until a create call succeeds.
        /// </summary>
        NetworkSession session;
        

        public static Player[] players;
        /// <summary>
        /// Current level, created by createGame and set to null when the menus are rebuilt at the
        /// main menu.
        /// </summary>
        public static Level level;

        public static Texture2D red_pixel;
        public static Texture2D ball_texture;
        public static Texture2D ball_ring;
        public static Texture2D ball_black;
        public static Texture2D ball_fuzzy_texture;
        public static Effect streak_effect;

        public static DrawableString LOADING;
        public static DrawableObject LORVOZA_LOADING;
        /// <summary>
        /// Index into LOAD_WORDS for the tip shown under the loading text; setLoadWords picks a new
        /// random one.
        /// </summary>
        private static int cur_load_words = 0;
        public static string[] LOAD_WORDS  = {"Find out cheat codes at our website: www.LanlaTixGames.example.",
                                              "Certain codes are unlocked during various holidays.",
                                              "Just set CPU players to make screen saver mode.",
                                              "When a ball hits a paddle it causes it to break.",
                                              "When a team scores a point their paddles get healed.",
                                              "Watch for back hits from balls.",
                                              "What is Pope Finger?",
                                              "There are more than 100 paddles.",
                                              "The color of the ball is determined by who last scored.",
                                              "The team who scores the most points at the end of a match wins.",
                                              "Make sure to block all balls, the ball color does not matter.",
                                              "You must restart the game to remove cheats.",
                                              "The paddles are sorted in alphabetical order."};
        public static bool exiting = false;
        /// <summary>
        /// Reset to zero and then incremented by loadPaddles1 on its loader thread.
        /// </summary>
        public static int loading_paddles_done = 0;

        public static PaddleList paddle_list;
        
        /// <summary>
        /// Built when the splash ends and rebuilt on each return to the main menu; Update and Draw
        /// use it only in the menu state.
        /// </summary>
        public Menus menus;
        
        GamerServicesComponent gamer_service;
        public bool show_guide = false;


        public static Song song_menu;
        public static Song song_bridge;
        public static Song song_game;
        
        /// <summary>
        /// Normal bounce sounds, filled by loadContent with five clips; Pong draws from it when no
        /// sound cheat is set or the cheat value has no case.
        /// </summary>
        private static SoundEffect[] pong;
        public static SoundEffect[] blood_sound;
        public static SoundEffect[] bounce_sound;
        public static SoundEffect[] animal_sound;
        
        


        //cheat codes
        public static string[] cheat_color_words = {"None",
                                                    "Maroon and White",
                                                    "Lumber Jack",
                                                    "Blood",
                                                    "Christmas",
                                                    "Halloween",
                                                    "4th Of July",
                                                    "Saint Patrick's Day",
                                                    "Lights Out",
                                                    "Crazy Colors"};
        /// <summary>
        /// Selects which pair of team colors COLOR_LEFT and COLOR_RIGHT return; Initialize can set
        /// it when today matches one of the holiday fields.
        /// </summary>
        public static CHEAT_CODE_BALL_COLORS cheat_color = CHEAT_CODE_BALL_COLORS.NONE;
        private static Color ORANGE = new Color(245,122,32);
        private static Color BLUE = new Color(10,133,223);

        private static Color MAROONE = new Color(96,0,0);
        private static Color WHITE = new Color(200,200,200);

        private static Color BLOOD_DARK = new Color(120,0,1);
        private static Color BLOOD_BRIGHT = new Color(229,0,1);

        private static Color JULY_BLUE = new Color(60,59,110);
        private static Color JULY_RED = new Color(178,34,52);

        private static Color SFA_PURPLE = new Color(96,44,112,204);
        private static Color SFA_RED = new Color(227,4,38,200);

        private static Color SAINT_PATTY_GREEN = new Color(0,170,0);
        private static Color SAINT_PATTY_GOLD = new Color(192,164,75);

        private static Color XMAS_RED = new Color(153,51,51);
        private static Color XMAS_GREEN = new Color(8,95,0);

        private static Color HALLOWEEN_ORANGE = new Color(241,88,02,200);
        private static Color HALLOWEEN_BLACK = new Color(35,35,35);

        public static Color BLACK = new Color(20,20,20);

        /// <summary>
        /// Shared RGB counters for the crazy color cheat; both color properties advance the same
        /// three bytes, so every read from either side moves the color on.
        /// </summary>
        public static byte cc_b = 0; //start
        public static byte cc_r = 0;
        public static byte cc_g = 0;

        /// <summary>
        /// Per-read steps for the crazy color counters; blue and green go down and red goes up,
        /// each wrapping around within the byte range.
        /// </summary>
        public static byte cc_b_plus = 1;
        public static byte cc_r_plus = 3;
        public static byte cc_g_plus = 5;

        //for 1280 x720
        public static float screen_scale = .9f;

        /// <summary>
        /// Left team color for the current cheat_color. Most cases return a fixed color, but the
        /// July 4th case is random per read and the crazy color case changes shared state on every
        /// read, so callers can get a different value each time.
        /// </summary>
        public static Color COLOR_LEFT
        {
            get
            {
                switch(cheat_color)
                {
                    case CHEAT_CODE_BALL_COLORS.NONE:
                        return ORANGE;
                    case CHEAT_CODE_BALL_COLORS.AGGIE:
                        return MAROONE;
                    case CHEAT_CODE_BALL_COLORS.SFA:
                        return SFA_PURPLE;
                    case CHEAT_CODE_BALL_COLORS.BLOOD:
                        return BLOOD_DARK;
                    case CHEAT_CODE_BALL_COLORS.HALLOWEEN:
                        return HALLOWEEN_ORANGE;
                    case CHEAT_CODE_BALL_COLORS.JULY4Th:
                        // Random.Next(0, 100) yields 0 to 99, so values below 80 give red on about
                        // 80 of every 100 reads and white otherwise.
                        if (sound_ran.Next(0, 100) < 80)
                        {
                            return JULY_RED;
                        }
                        return WHITE;
                    case CHEAT_CODE_BALL_COLORS.XMAS:
                        return XMAS_RED;
                    case CHEAT_CODE_BALL_COLORS.SAINT_PATTY:
                        return SAINT_PATTY_GREEN;
                        
                    case CHEAT_CODE_BALL_COLORS.INVIS0_BALL:
                        return BLACK;

                    case CHEAT_CODE_BALL_COLORS.CRAZY_COLOR:
                        // Byte compound assignment wraps: from the starting zeros the first read
                        // gives blue 0-1=255, green 0-5=251 and red 0+3=3, so the color is (3,
                        // 251, 255), and a following COLOR_RIGHT read continues from those values.
                        cc_b -= cc_b_plus;
                        cc_g -= cc_g_plus;
                        cc_r += cc_r_plus;
                        return new Color(cc_r, cc_g, cc_b);


                }
                // Reached only for enum values without a case, which fall back to orange.
                return ORANGE;
            }
        }

        /// <summary>
        /// Right team color, matching COLOR_LEFT case by case with the second color of each pair;
        /// it shares sound_ran and the crazy color counters with COLOR_LEFT.
        /// </summary>
        public static Color COLOR_RIGHT 
        {
            get
            {
                switch(cheat_color)
                {
                    case CHEAT_CODE_BALL_COLORS.NONE:
                        return BLUE;
                    case CHEAT_CODE_BALL_COLORS.AGGIE:
                        return WHITE;
                    case CHEAT_CODE_BALL_COLORS.SFA:
                        return SFA_RED;
                    case CHEAT_CODE_BALL_COLORS.BLOOD:
                        return BLOOD_BRIGHT;
                    case CHEAT_CODE_BALL_COLORS.HALLOWEEN:
                        return HALLOWEEN_BLACK;
                    case CHEAT_CODE_BALL_COLORS.JULY4Th:
                        if (sound_ran.Next(0, 100) < 80)
                        {
                            return JULY_BLUE;
                        }
                        return WHITE;
                    case CHEAT_CODE_BALL_COLORS.XMAS:
                        return XMAS_GREEN;
                    case CHEAT_CODE_BALL_COLORS.SAINT_PATTY:
                        return SAINT_PATTY_GOLD;
                        
                    case CHEAT_CODE_BALL_COLORS.INVIS0_BALL:
                        return BLACK;
                    case CHEAT_CODE_BALL_COLORS.CRAZY_COLOR:
                        cc_b -= cc_b_plus;
                        cc_g -= cc_g_plus;
                        cc_r += cc_r_plus;
                        return new Color(cc_r, cc_g, cc_b);

                }
                // Default blue for enum values without a case.
                return BLUE;
            }
        }
        public static string[] cheat_sound_words = { "None", 
                                                     "Bounce", 
                                                     "Animal", 
                                                     "Blood"};
        /// <summary>
        /// Chooses which bounce sound set Pong draws from; cheat_sound_words holds the display
        /// names.
        /// </summary>
        public static CHEAT_CODE_SOUND cheat_sound = CHEAT_CODE_SOUND.NONE;
        /// <summary>
        /// Shared generator behind the random sound picks and the July 4th color flicker.
        /// </summary>
        private static Random sound_ran = new Random();
        /// <summary>
        /// Picks a random bounce sound from the set chosen by cheat_sound, so repeated hits vary.
        /// Random.Next(0, Length) never returns Length, but the chosen array must be loaded and
        /// non-empty or the index throws.
        /// </summary>
        public static SoundEffect Pong
        {
            get
            {
                switch(cheat_sound)
                {
                    case CHEAT_CODE_SOUND.NONE:
                        return pong[sound_ran.Next(0, pong.Length)];
                    case CHEAT_CODE_SOUND.BLOOD:
                        return blood_sound[sound_ran.Next(0, blood_sound.Length)];
                    case CHEAT_CODE_SOUND.WEIRD:
                        return animal_sound[sound_ran.Next(0, animal_sound.Length)];
                    case CHEAT_CODE_SOUND.BOUNCE:
                        return bounce_sound[sound_ran.Next(0, bounce_sound.Length)];
                }
                return pong[sound_ran.Next(0, pong.Length)];
            }
        }
        private static SoundEffect[] win_sound;
        /// <summary>
        /// Returns one of the two score sounds loaded by loadContent, chosen at random on each
        /// read.
        /// </summary>
        public static SoundEffect Win
        {
            get
            {
                return win_sound[sound_ran.Next(0, win_sound.Length)];
            }
        }
        public static SoundEffect explod_sound;
        public static SoundEffect button_sound;

        public static SoundEffect count_down_sound;
        public static SoundEffect count_down_end_sound;
        public static Texture2D[] level_icons;
        public static RenderTarget2D renderTarget;


        /// <summary>
        /// Both are set to the middle of the screen in the constructor; 1280x720 gives (640, 360).
        /// </summary>
        public static Vector2 screen_origin;
        public static Vector2 screen_center;
        /// <summary>
        /// Selected ball cheat; cheat_ball_words holds the display names.
        /// </summary>
        public static CHEAT_CODE_OTHER cheat_ball = CHEAT_CODE_OTHER.NONE;
        public static string[] cheat_ball_words = {"None",  
                                                   "Ball Fest",
                                                   "Double Time",
                                                   "Matrix",
                                                   "Super AI",
                                                   "GOD LIKE"};


        /// <summary>
        /// Inset rectangle that Draw copies the resolved back buffer into: 7.5% margins and 85%
        /// size, so at 1280x720 it is (96, 54, 1088, 612).
        /// </summary>
        public static Rectangle screen_location;
        public static Rectangle screen_location2;
        float aspect_ratio;
        /// <summary>
        /// Latest GameTime passed to Update, kept for other classes to read.
        /// </summary>
        public static GameTime game_time;



        /// <summary>
        /// Assigned the game's Content in LoadContent; holds assets for the whole run and is handed
        /// to Menus and PaddleList.
        /// </summary>
        private ContentManager content_base;
        /// <summary>
        /// Separate manager so level assets can be dropped with Unload when the menus are rebuilt,
        /// without touching base content.
        /// </summary>
        public static ContentManager content_level;
        /// <summary>
        /// Separate manager that holds the five normal bounce sounds.
        /// </summary>
        public static ContentManager content_sound;

        public Video splash_screen;
        public static VideoPlayer video_player;
        /// <summary>
        /// Built from the video length converted from milliseconds to seconds.
        /// </summary>
        public Timer t_splash;
        public bool first_loading = false;

        /// <summary>
        /// True while loadPaddles1 runs; Draw skips the menu pass while it is set because the
        /// paddle list is being filled on another thread.
        /// </summary>
        public bool paddle_loading = false;

        /// <summary>
        /// Background loader that runs loadContent; Update starts it once during the splash.
        /// </summary>
        public Thread loading;
        public ThreadStart loading_start;
        
        
        
        public Thread loading_paddles1;
        public ThreadStart loading_start_paddles1;

        public Thread loading_paddles3;
        public ThreadStart loading_start_paddles3;

        public Thread loading_paddles2;
        public ThreadStart loading_start_paddles2;
        
        /// <summary>
        /// Set by either loader when the storage device is missing; Update then shows a message box
        /// whose callback exits the game.
        /// </summary>
        public static bool ERROR_ON_LOADING = false;

        public static bool is_running_slow = false;

        gamePurchased date_purchased;
        DateTime CHRISTMAS;
        DateTime HALLOWEEN;
        DateTime SAINT_PATTY;
        DateTime JULY4TH;
        /// <summary>
        /// Time of day read at the start of Update and of Draw.
        /// </summary>
        public static TimeSpan start_frame;
        public static TimeSpan end_frame;

        /// <summary>
        /// Static handle to the running instance, set in Initialize and used by static callbacks
        /// such as goBack.
        /// </summary>
        public static Game1 game;

        /// <summary>
        /// One flag per PlayerIndex (One to Four map to 0 to 3), set by getPlayer when that
        /// controller's gamer is bound to a player and read by the sign-out handler.
        /// </summary>
        public static bool[] index_in_use;

        


        /// <summary>
        /// Set by the sign-out handler while in the menus; the next menu Update rebuilds the menus
        /// and drops the level.
        /// </summary>
        public static bool create_menu = false;
        /// <summary>
        /// When set, Draw lays the loading screen over whatever else it drew that frame.
        /// </summary>
        public static bool LOAD_LEVEL = false;
        
        /// <summary>
        /// Full-screen back-buffer copy created in loadContent; Draw resolves into it and redraws
        /// it into screen_location.
        /// </summary>
        ResolveTexture2D tex;

        /// <summary>
        /// Draw counter that advances cur_dots by one every 100 loading-screen frames, cycling
        /// through 0 to 3.
        /// </summary>
        public int dot_maker = 0;
        public int cur_dots = 0;
        public static int max_load_counter = 0;

        /// <summary>
        /// Sets the back-buffer size, vsync and a fixed time step, and creates the extra content
        /// managers and components. Only the gamer services component is added to Components here;
        /// bloom waits for addService.
        /// </summary>
        public Game1()
        {
            show_splash_and_load = true;
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferHeight = Game1.screen_height;
            graphics.PreferredBackBufferWidth = Game1.screen_width;
            graphics.MinimumPixelShaderProfile = Microsoft.Xna.Framework.Graphics.ShaderProfile.PS_2_0;
            graphics.SynchronizeWithVerticalRetrace = true;

            Game1.screen_center = new Vector2((float)screen_width / 2, (float)screen_height / 2);
            Game1.screen_origin = new Vector2((float)screen_width / 2, (float)screen_height / 2);
            
            IsFixedTimeStep = true;
            // TimeSpan(long) takes 100 ns ticks, so this is 10,000,000 / 60 = 166,666 ticks per
            // step.
            TargetElapsedTime = new System.TimeSpan(10000000 / frames_per_second);

            Content.RootDirectory = "Content";
            
            // Built on the game's service provider so they reach the same graphics device; both
            // use Content as their root like the default manager.
            content_level = new ContentManager(base.Services);
            content_level.RootDirectory = "Content";
            content_sound = new ContentManager(base.Services);
            content_sound.RootDirectory = "Content";
            
            
            bloom = new BloomComponent(this);
            
            gamer_service = new GamerServicesComponent(this);

            Components.Add(gamer_service);

            // Full volume here; loadContent later lowers music to 0.75 and effects to 0.5 once the
            // songs are in place.
            MediaPlayer.Volume = 1.0f;
            SoundEffect.MasterVolume = 1.0f;
            

        }
        /// <summary>
        /// Adds the bloom component; Update calls this once, when the splash video stops.
        /// </summary>
        public void addService()
        {
            Components.Add(bloom);
        }
        /// <summary>
        /// Allows the game to perform any initialization it needs to before starting to run.
        /// This is where it can query for any required services and load any non-graphic
        /// related content.  Calling base.Initialize will enumerate through any components
        /// and initialize them as well.
        /// </summary>
        protected override void Initialize()
        {
            //static dates
            CHRISTMAS = new DateTime(1, 12, 25);
            // Year 1 is enough because only Day and Month are compared below.
            HALLOWEEN = new DateTime(1,10,31);
            SAINT_PATTY = new DateTime(1, 3, 17);
            JULY4TH = new DateTime(1, 7, 4);
            
            
            //check to see if we need to turn on a cheat for a holiday
            DateTime now = DateTime.Today;

            // The four checks run in order and each overwrites cheat_color; the dates differ, so
            // at most one can match a given day.
            if (now.Day == CHRISTMAS.Day && now.Month == CHRISTMAS.Month)
            {
                cheat_color = CHEAT_CODE_BALL_COLORS.XMAS;

            }
            if (now.Day == HALLOWEEN.Day && now.Month == HALLOWEEN.Month)
            {
                cheat_color = CHEAT_CODE_BALL_COLORS.HALLOWEEN;
            }
            if (now.Day == SAINT_PATTY.Day && now.Month == SAINT_PATTY.Month)
            {
                cheat_color = CHEAT_CODE_BALL_COLORS.SAINT_PATTY;
            }
            if (now.Day == JULY4TH.Day && now.Month == JULY4TH.Month)
            {
                cheat_color = CHEAT_CODE_BALL_COLORS.JULY4Th;
            }
            // Stores the instance before base.Initialize, which goes on to call LoadContent.
            game = this;
            base.Initialize();
        }
        /// <summary>
        /// Entry point of the paddle loader thread. It fills paddle_list and marks progress, while
        /// paddle_loading tells Draw to hold off the menu pass. LoadContent creates paddle_list
        /// before Update can start this thread.
        /// </summary>
        private void loadPaddles1()
        {
            paddle_loading = true;
            loading_paddles_done = 0;
            paddle_list.loadPaddles();
            loading_paddles_done++;
            paddle_loading = false;
        }
        /// <summary>
        /// Entry point of the main loader thread. It loads sounds, songs, textures and fonts in
        /// groups, bumping loading_counter five times in all. It then sets up the player array, the
        /// controller flags, the resolve texture and the inset rectangles. A missing storage device
        /// sets ERROR_ON_LOADING instead of letting the exception end the thread.
        /// </summary>
        private void loadContent()
        {
            first_loading = false;
            try
            {
                // These come from content_base, which LoadContent assigns before this thread is
                // started.
                explod_sound = content_base.Load<SoundEffect>("Sound/explode");
                button_sound = content_base.Load<SoundEffect>("Sound/button2");
                loading_counter++;


                win_sound = new SoundEffect[2];
                win_sound[0] = content_base.Load<SoundEffect>("Sound/score1");
                win_sound[1] = content_base.Load<SoundEffect>("Sound/score2");
                loading_counter++;


                song_menu = content_base.Load<Song>("Sound/menu2");
                song_bridge = content_base.Load<Song>("Sound/bridgegame2");
                song_game = content_base.Load<Song>("Sound/game2");
                loading_counter++;

                // Normal bounce sounds load through content_sound, kept apart from base content;
                // Pong picks among these five.
                pong = new SoundEffect[5];
                pong[0] = content_sound.Load<SoundEffect>("Sound/bounce1");
                pong[1] = content_sound.Load<SoundEffect>("Sound/bounce2");
                pong[2] = content_sound.Load<SoundEffect>("Sound/bounce3");
                pong[3] = content_sound.Load<SoundEffect>("Sound/bounce4");
                pong[4] = content_sound.Load<SoundEffect>("Sound/bounce5");

                ball_texture = content_base.Load<Texture2D>("ball_top");
                ball_fuzzy_texture = content_base.Load<Texture2D>("ball_fuzzy");
                ball_ring = content_base.Load<Texture2D>("ball_ring");
                ball_black = content_base.Load<Texture2D>("ball_black");
                red_pixel = content_base.Load<Texture2D>("red_pixel");

                debug_font = content_base.Load<SpriteFont>("debug_font");
                start_font = content_base.Load<SpriteFont>("start_font");
                small_font = content_base.Load<SpriteFont>("smalltext");

                count_down_sound = content_base.Load<SoundEffect>("Sound/countdown2");
                count_down_end_sound = content_base.Load<SoundEffect>("Sound/countdownend");

                loading_counter++;

                // Songs loop, and overall volumes drop now that the audio is loaded.
                MediaPlayer.IsRepeating = true;
                MediaPlayer.Volume = 0.75f;
                SoundEffect.MasterVolume = 0.5f;

                // Eight player slots, while index_in_use has one entry per controller.
                players = new Player[8];

                Random ran = new Random();

                index_in_use = new bool[4];

                PresentationParameters pp = GraphicsDevice.PresentationParameters;
                SurfaceFormat format = pp.BackBufferFormat;
                // Sized to the full screen in the back buffer's own format so ResolveBackBuffer
                // can copy into it each frame.
                tex = new ResolveTexture2D(GraphicsDevice, Game1.screen_width, Game1.screen_height, 1, format);

                int w = screen_width;
                int h = screen_height;
                int safe_width = GraphicsDevice.DisplayMode.TitleSafeArea.Width;
                int display_height = GraphicsDevice.DisplayMode.Height;
                float safe_scale = (float)safe_width / w;

                // Draw uses screen_location, which at 1280x720 is (96, 54, 1088, 612).
                screen_location = new Rectangle((int)(w * .075f), (int)(h * .075f), (int)(w * .85f), (int)(h * .85f));
                screen_location2 = new Rectangle((int)(w * .05f), (int)(h * .05f), (int)(w * .9f), (int)(h * .9f));

                aspect_ratio = (float)w / h;

                loading_counter++;
            }
            
            catch (StorageDeviceNotConnectedException)
            {
                Game1.ERROR_ON_LOADING = true;
            }
            

        }
        /// <summary>
        /// LoadContent will be called once per game and is the place to load
        /// all of your content.
        /// </summary>
        protected override void LoadContent()
        {
            // Create a new SpriteBatch, which can be used to draw textures.
            try
            {
                // Runs on the main thread. It creates the sprite batch, the splash video and its
                // timer, and the two loader threads without starting them, plus the logo and
                // LOADING text that must exist before the background loads finish. Update starts
                // the threads on its first splash frame.
                spriteBatch = new SpriteBatch(GraphicsDevice);

                content_base = Content;
                splash_screen = content_base.Load<Video>("splash_video");

                t_splash = new Timer((float)splash_screen.Duration.TotalMilliseconds / 1000.0f);
                video_player = new VideoPlayer();

                loading_start = new ThreadStart(loadContent);
                loading = new Thread(loading_start);

                loading_start_paddles1 = new ThreadStart(loadPaddles1);
                loading_paddles1 = new Thread(loading_start_paddles1);

                // Created here, before loadPaddles1 can run, so the loader thread has a list to
                // fill.
                paddle_list = new PaddleList(content_base);



                
                
                score_font = content_base.Load<SpriteFont>("scoreFont");

                LORVOZA_LOADING = new DrawableObject();
                LORVOZA_LOADING.texture = content_base.Load<Texture2D>("LORVOZA Logo");
                LORVOZA_LOADING.scale = 1.0f;
                // The logo starts fully transparent; Draw raises its alpha as loading progresses.
                LORVOZA_LOADING.color.A = 0;
                LORVOZA_LOADING.position = Game1.screen_center;
                LORVOZA_LOADING.position.Y = 100.0f;
                LORVOZA_LOADING.setDisplayRect();
                LORVOZA_LOADING.setCenterTopOrigin();
                // Counts the logo toward loading progress alongside the five steps in loadContent.
                loading_counter++;

                LOADING = new DrawableString(score_font, "LOADING 10%");
                LOADING.position = Game1.screen_center;
                // Puts the text at 11/16 of the screen height, 495 px at 720.
                LOADING.position.Y = 11*((float)screen_height )/16.0f;

                LOADING.scale = 1.5f;
                LOADING.color.A = 110;
                // Centers the text on its position using its measured size.
                LOADING.origin = LOADING.stringSize() / 2;
            }
            catch (StorageDeviceNotConnectedException)
            {
                Game1.ERROR_ON_LOADING = true;
            }

            

        }
        /// <summary>
        /// UnloadContent will be called once per game and is the place to unload
        /// all content.
        /// </summary>
        protected override void UnloadContent()
        {
            // Each manager is unloaded before it is disposed; content_base is the game's own
            // Content.
            content_base.Unload();
            content_base.Dispose();

            content_level.Unload();
            content_level.Dispose();

            content_sound.Unload();
            content_sound.Dispose();
            
        }
        /// <summary>
        /// Callback for the load-error message box; it exits the game once the box is dismissed.
        /// </summary>
        public static void goBack(IAsyncResult result)
        {
            game.Exit();
        }
        /// <summary>
        /// Allows the game to run logic such as updating the world,
        /// checking for collisions, gathering input, and playing audio.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Update(GameTime gameTime)
        {
            
            // The first matching branch wins: an open Guide pauses the splash, a load error shows
            // the message box, and otherwise the splash, the menus or the level runs.
            try
            {
                game_time = gameTime;
                
                start_frame = DateTime.Now.TimeOfDay;
                // TimeSpan.Milliseconds is the whole-millisecond part, so a 166,666-tick step
                // gives 16 and seconds_passed becomes 0.016.
                seconds_passed = (float)gameTime.ElapsedGameTime.Milliseconds / 1000;
                
                if (Guide.IsVisible)
                {
                    // Only the splash has a video to pause here.
                    if (show_splash_and_load)
                    {
                        video_player.Pause();
                    }
                }
                else if (ERROR_ON_LOADING)
                {
                    //produce message box regarding a problem reading the hard drive
                    if (!Guide.IsVisible)
                    {
                        // Dismissing the box runs goBack, which exits the game.
                        AsyncCallback callback = new AsyncCallback(goBack);

                        Guide.BeginShowMessageBox(

                         "Sorry for the Inconvenience.",
                         "The storage device cannot be located during the inital loading. Please reinsert the storage device that contains this copy of Blur Ball, and restart the game.",
                         new string[] { "Ok" }, 0,
                         MessageBoxIcon.Error,
                         callback, new object());


                    }
                }
                
                else if (show_splash_and_load)
                {
                    if (load_at_start)
                    {
                        // On the first splash frame both loaders start in the background while the
                        // video plays, and load_at_start is cleared so this runs only once.
                        loading.Start();
                        loading_paddles1.Start();
                        video_player.IsLooped = false;
                        video_player.Play(splash_screen);
                        load_at_start = false;
                    }
                    else
                    {
                        if (video_player.State == MediaState.Paused)
                        {
                            // Resumes the video that the Guide branch paused.
                            video_player.Resume();
                        }
                        // The splash ends when the video stops, not when loading finishes; the
                        // menus are then built and bloom is added.
                        if (video_player.State == MediaState.Stopped)
                        {
                            //start updating the game objects
                            show_splash_and_load = false;
                            addService();
                            menus = new Menus(content_base, this, true);
                            first_loading = true;
                        }
                    }
                    
                    

                }
                else if(in_menu)
                {
                    // Rebuilds the menus after a sign-out, returns to the main menu, drops the
                    // level and unloads level content.
                    if(create_menu)
                    {
                        menus = null;
                        menus = new Menus(content_base, this, false);
                        Menus.cur_menu = MENU.MAIN;
                        level = null;
                        content_level.Unload();
                        create_menu = false;
                    }
                    // While exiting, the menus stop updating and the game exits once the timer
                    // finishes.
                    if (exiting)
                    {
                        exiting_timer.updateTimer();
                        exitGame();
                    }
                    else
                    {
                        menus.update();
                    }
                    
                    
                }
                else
                {
                    // The return value decides what happens next: 0 drops the menus, 1 rebuilds
                    // them at the main menu and drops the level, and 2 leaves everything as it is.
                    switch (level.update(gameTime))
                    {
                        case 0:
                            menus = null;
                            break;
                        case 1:
                            menus = null;
                            menus = new Menus(content_base, this, false);
                            Menus.cur_menu = MENU.MAIN;
                            level = null;
                            break;
                        case 2:
                            break;
                    }
                }
            }
            catch(Exception e)
            {
                String eh = e.Message;
                throw;
            }
            

            


            base.Update(gameTime);
        }

        static void DoOpen(StorageContainer device)
        {
            
        }
        /// <summary>
        /// Loads or creates the gamePurchased record stored as XML in "gameData" under the title
        /// location. Outside trial mode an existing file is read back, and a missing one is written
        /// with the current time. In trial mode a fixed date is used and nothing is read or
        /// written.
        /// </summary>
        public void loadDate()
        {

            string filename = System.IO.Path.Combine(StorageContainer.TitleLocation, "gameData");
            
            // Whether the file exists decides between reading the stored record and creating a new
            // one.
            if (File.Exists(filename))
            {
                if (!Guide.IsTrialMode)
                {
                    FileStream stream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Read);
                    try
                    {
                        XmlSerializer serial = new XmlSerializer(typeof(gamePurchased));
                        date_purchased = (gamePurchased)serial.Deserialize(stream);

                    }
                    finally
                    {
                        stream.Close();
                    }
                }
                else
                {
                    DateTime tmp = new DateTime(2020, 1, 1, 1, 1, 1, 1);
                    date_purchased = new gamePurchased(tmp);
                    return;
                }
                
            }
            else
            {
                if (!Guide.IsTrialMode)
                {
                    DateTime tmp = DateTime.Now;

                    date_purchased = new gamePurchased(tmp);

                    FileStream stream = File.Open(filename, FileMode.OpenOrCreate, FileAccess.Write);

                    try
                    {
                        XmlSerializer serial = new XmlSerializer(typeof(gamePurchased));
                        serial.Serialize(stream, date_purchased);
                    }
                    finally
                    {
                        stream.Close();
                    }
                }
                else
                {
                    DateTime tmp = new DateTime(2020, 1, 1, 1, 1, 1, 1);
                    date_purchased = new gamePurchased(tmp);
                    date_purchased.within_date();
                }
            }
        }
        /// <summary>
        /// Countdown that exitGame waits on; the menu branch of Update advances it each frame while
        /// exiting is set.
        /// </summary>
        Timer exiting_timer = new Timer(2.0f);
        public void exitGame()
        {
            if(exiting_timer.timerFinished)
                Exit();
        }
        /// <summary>
        /// Reports whether a controller is bound to a player; loadContent must already have
        /// allocated index_in_use.
        /// </summary>
        public static bool indexInUse(PlayerIndex index)
        {
            return Game1.index_in_use[(int)index];
        }
        /// <summary>
        /// Replaces the current level with a new one whose assets load through content_level.
        /// </summary>
        public static void createGame(Player[] player, LevelData data)
        {
            level = new Level(content_level, data, player);
            
        }
        /// <summary>
        /// Binds the gamer signed in on the given controller to player. With nobody signed in it
        /// opens the sign-in Guide for up to four panes and returns. If others are signed in but
        /// not on this controller, it opens a local sign-in instead.
        /// </summary>
        public static void getPlayer(Player player, PlayerIndex index, bool online)
        {
            if (Gamer.SignedInGamers.Count == 0 && !Guide.IsVisible)
            {
                Guide.ShowSignIn(4, online);
                return;
            }
            Boolean signed_in = false;

            for (int i = 0; i < Gamer.SignedInGamers.Count; i++)
            {
                SignedInGamer sign_in = Gamer.SignedInGamers[i];
                if (sign_in.PlayerIndex == index)
                {
                    Game1.index_in_use[(int)index] = true;
                    signed_in = true;
                    player.player = sign_in;
                    player.profile = sign_in.GetProfile();
                    // Removing before adding keeps a single subscription however many times
                    // getPlayer runs.
                    SignedInGamer.SignedOut -= new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);
                    SignedInGamer.SignedOut += new EventHandler<SignedOutEventArgs>(SignedInGamer_SignedOut);

                }
            }
            if(!signed_in && !Guide.IsVisible)
            {
                Guide.ShowSignIn(4, false);
            }
            
        }

        /// <summary>
        /// When a bound controller signs out, it flags a menu rebuild if in the menus, or ends the
        /// running level otherwise; later updates act on these flags.
        /// </summary>
        static void SignedInGamer_SignedOut(object sender, SignedOutEventArgs e)
        {
            PlayerIndex player_index = e.Gamer.PlayerIndex;
            if (index_in_use[(int)player_index])
            {
                if(in_menu)
                {
                    create_menu = true;

                }
                else
                {
                    Level.quit_game = true;
                }
            }
        }
        /// <summary>
        /// Creates the network session, returning false instead of throwing if creation fails for
        /// any reason.
        /// </summary>
        public bool createSession(NetworkSessionType network_type, int max_players, int min_players, int private_players)
        {
            try
            {
                session = NetworkSession.Create(network_type, max_players, min_players);
                return true;
            }
            catch(Exception)
            {
                return false;
            }
        }
        /// <summary>
        /// Stops the music, then rebuilds the level from the same LevelData and players.
        /// </summary>
        public static void restartLevel(LevelData level, Player[] players)
        {
            MediaPlayer.Stop();
            level.loadOvers();
            createGame(players, level);
            
        }

        private byte color = 48;

        /// <summary>
        /// This is called when the game should draw itself.
        /// </summary>
        /// <param name="gameTime">Provides a snapshot of timing values.</param>
        protected override void Draw(GameTime gameTime)
        {
            
            // Mirrors Update: draws the splash video, the menus or the level, then an optional
            // loading overlay on top.
            try
            {
                GraphicsDevice.Clear(Color.Black);

                end_frame = DateTime.Now.TimeOfDay;
                frameCounter++;

                if (in_menu)
                {
                    // Video frames are drawn only after Update has started playback.
                    if (show_splash_and_load && !load_at_start)
                    {
                        spriteBatch.Begin();
                        // The destination rectangle sits at screen center and spans the full
                        // screen size, with origin (400, 225) measured in the video texture's
                        // pixels.
                        spriteBatch.Draw(video_player.GetTexture(), new Rectangle((int)Game1.screen_center.X, (int)Game1.screen_center.Y, Game1.screen_width , Game1.screen_height), null, Color.White, 0, new Vector2(400, 225), SpriteEffects.None, 0);
                        spriteBatch.End();
                    }
                    else
                    {
                        // Skips the menu while paddles load on another thread or a rebuild is
                        // pending, which leaves a black frame.
                        if (!paddle_loading && !create_menu)
                        {
                            spriteBatch.Begin();

                            menus.draw(spriteBatch);

                            spriteBatch.End();


                            // Copies what was just drawn into tex, clears, and redraws it shrunk
                            // into screen_location, leaving a black border around the picture.
                            GraphicsDevice.ResolveBackBuffer(tex);
                            GraphicsDevice.Clear(Color.Black);
                            spriteBatch.Begin();
                            spriteBatch.Draw(tex, screen_location, Color.White);
                            spriteBatch.End();
                        }
                    }

                }
                else
                {
                    // The level draws with its own calls on the shared sprite batch before the
                    // resolve below.
                    level.draw(spriteBatch);
                    spriteBatch.Begin();
                    spriteBatch.End();


                    GraphicsDevice.ResolveBackBuffer(tex);
                    GraphicsDevice.Clear(Color.Black);
                    spriteBatch.Begin();
                    spriteBatch.Draw(tex, screen_location, Color.White);

                    spriteBatch.Draw(tex, screen_location, Color.White);

                    spriteBatch.Draw(tex, screen_location, Color.White);
                    spriteBatch.End();
                }

                //show a loading screen
                if (LOAD_LEVEL)
                {
                    // With one Draw per frame at 60 fps, cur_dots steps every 100 frames, about
                    // 1.7 seconds.
                    dot_maker++;
                    if (dot_maker >= 100)
                    {
                        dot_maker = 0;
                        cur_dots = (cur_dots + 1) % 4;
                    }

                    spriteBatch.Begin();

                    // Percentage of loading steps done, capped at 100; for example 3 of 8 steps
                    // gives round(37.5) = 38, since Math.Round rounds halves to even.
                    int load_percent = (int)Math.Round(100.0f * loading_counter / (float)max_load_counter, 0);
                    if (load_percent > 100)
                        load_percent = 100;
                    LOADING.text = "LOADING " + load_percent + "%";

                    for (int i = 0; i < cur_dots; i++)
                    {
                    }
                    // Logo alpha follows progress up to 250 and becomes fully opaque only once
                    // progress passes 1; 3 of 8 gives 250 × 0.375 = 93.75, truncated to 93.
                    if ((float)loading_counter / max_load_counter > 1.0f)
                    {
                        LORVOZA_LOADING.color.A = 255;
                    }
                    else
                    {
                        LORVOZA_LOADING.color.A = (byte)(250.0f * ((float)loading_counter / max_load_counter));
                    }
                
                    LORVOZA_LOADING.draw(spriteBatch);
                    LOADING.drawText(spriteBatch);

                    // A new string object is built each frame for the current tip, centered 100 px
                    // above the bottom edge.
                    DrawableString d = new DrawableString(Game1.small_font, LOAD_WORDS[cur_load_words]);
                    d.origin = d.stringSize() / 2.0f;
                    d.position = new Vector2(screen_center.X, Game1.screen_height - 100);
                    d.color.A = 180;
                    d.drawText(spriteBatch);
                    spriteBatch.End();
                }
                else
                {
                    // Resets the dot animation so the next loading screen starts from zero.
                    dot_maker = 0;
                    cur_dots = 0;
                }
                
                base.Draw(gameTime);
            }
            catch(Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Picks a new random tip for the loading screen; Random.Next excludes its upper bound, so
        /// the index stays inside LOAD_WORDS.
        /// </summary>
        public static void setLoadWords()
        {
            Random ran = new Random();
            cur_load_words = ran.Next(0, LOAD_WORDS.Length);
        }
        
    }
}
