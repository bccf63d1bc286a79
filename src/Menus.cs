/*
 * Runs the game's front-end screens for up to four controllers: a splash wait, the main menu,
 * cheat-code entry, scrolling credits, and a three-step local match setup (pick a level, set match
 * options, seat humans and CPUs) that ends in a music fade and a call to Game1.createGame. update
 * dispatches each frame on the static cur_menu and, for local setup, on ls_state, while draw
 * renders the matching screen. Any move between screens sets cur_state to CHANGE, and draw then
 * cross-fades the old and new art over timer_between before returning to STAY. The seating step
 * keeps per-slot state in temp_players and cpu_players, which setLocationNames must allocate
 * before any seating update or draw code runs. loadData builds every drawable up front and runs
 * again after each accepted cheat.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace pongxbox
{
    public class Menus
    {
        /// <summary>
        /// Slot display codes. The two seating draw methods first write one of these into
        /// sl_position_is for each slot, from that slot's player or CPU state, and then switch on
        /// the stored code to choose how the seat is drawn, so the two passes must agree on these
        /// values.
        /// </summary>
        public const int SL_JOIN = 0;
        public const int SL_SEL_LOC = 1;
        public const int SL_SEL_PAD = 2;
        public const int SL_RDY = 3;
        public const int SL_CPU = 4;

        /// <summary>
        /// Indices into cheat_codes. uCheatCode stores the matched index in just_set_cheat and
        /// switches on these same values to set Game1's cheat flags, and loadCheatCode switches on
        /// them again to choose a sound set. setUpCheatCodes allocates 11 lists, so a new constant
        /// must stay below that size or the array must grow with it.
        /// </summary>
        const int ch_blood = 0;
        const int ch_sfa = 1;
        const int ch_aggie = 2;
        const int ch_crazy_colors = 3;
        const int ch_ligths_out = 4;
        const int ch_animal = 5;
        const int ch_bounce = 6;
        const int ch_double_time = 7;
        const int ch_god_like = 8;
        const int ch_maxtrix = 9;
        const int ch_super_ai = 10;

        /// <summary>
        /// Current screen. It is public and static, so code outside this instance can read or set
        /// it, and both update and draw dispatch on it every frame. The constructor resets it to
        /// SPLASH, and reset overwrites it directly.
        /// </summary>
        public static MENU cur_menu = MENU.SPLASH;
        /// <summary>
        /// When true, the constructor does not start the menu song; uSplash starts it once paddle
        /// loading has ended.
        /// </summary>
        public bool first_load;
        /// <summary>
        /// Screen being left during a CHANGE transition. drawChange fades this screen's art out
        /// while the cur_menu art fades in, so every switch sets it alongside cur_menu.
        /// </summary>
        MENU prev_menu;
        DrawableObject bg_start;
        DrawableObject bg_main;
        DrawableObject bg_local;
        DrawableObject bg_multi;
        DrawableObject bg_credit;

        // ContentManager 
        ContentManager content;

        // STATE
        STATE cur_state = STATE.STAY;
        /// <summary>
        /// Length of the two-second cross-fade. It is ticked only in draw, and only while cur_state
        /// (declared just above, starting at STAY) is CHANGE. drawChange turns its elapsed and
        /// remaining time into alpha values, and draw resets it when the fade ends.
        /// </summary>
        Timer timer_between = new Timer(2.0f);
        Timer t_start;
        Timer t_main;
        Timer t_splash = new Timer(5.0f);
        /// <summary>
        /// Quarter-second input delay, reset on every change of local-setup step. Each LS_STATE
        /// branch of uLocal does nothing until updateTimer returns true. buttonPressed reads held
        /// buttons, so without this pause the A or B press that changed the step would act on the
        /// new step in the same moment.
        /// </summary>
        Timer t_local = new Timer(.25f);
        Timer t_multi;
        Timer t_credit;
        /// <summary>
        /// Two-second fade that update runs while cur_menu is IN_GAME. The music volume and the
        /// seat overlay alpha both follow timeLeftPerecnt, and when the timer finishes the match is
        /// created.
        /// </summary>
        Timer t_in_game = new Timer(2.0f);

        // Change Direction Timers
        int[] holding_dir_y;
        /// <summary>
        /// Per-pad vertical input memory indexed by PlayerIndex, declared with holding_dir_y just
        /// above. holding_dir_y keeps last frame's direction (-1 up, 1 down, 0 none), and
        /// change_dir_y marks pads whose direction changed this frame, which is how moveCursorY
        /// reports a single step per push. The level carousel in uLocal also passes these two
        /// arrays to moveCursorX, so there they carry horizontal state.
        /// </summary>
        bool[] change_dir_y;

        /// <summary>
        /// Horizontal counterpart: holding_dir_x keeps -1 for right and 1 for left, in the way
        /// moveCursorX stores them, and change_dir_x marks the frame a pad's horizontal direction
        /// changed.
        /// </summary>
        int[] holding_dir_x;
        bool[] change_dir_x;

        /// <summary>
        /// Signed count of frames each pad has held left (counting up) or right (counting down).
        /// moveCursorX uses it to emit repeat steps. Every moveCursorX call shares this one array,
        /// whatever direction arrays it is given.
        /// </summary>
        int[] holding_dir_length_x;

        //Main Menu
        DrawableObject man_logo;
        /// <summary>
        /// Main menu entries, built from man_options in loadData. drawNormal gives the entry at
        /// man_cursor but_highlight alpha and the others but_dim. man_logo, declared just above, is
        /// the logo drawn over them.
        /// </summary>
        DrawableString[] man_buttons;
        string[] man_options = { "Play", "Enter Cheat Code", "Credits", "Dashboard" };
        /// <summary>
        /// Target screen for each man_options entry, in the same index order. uMain casts the value
        /// to MENU when A is pressed, so each number must match the MENU member meant for that
        /// entry.
        /// </summary>
        int[] man_next_location = { 2, 9, 6, 5 };
        /// <summary>
        /// Index of the highlighted main-menu entry. The wrap in uMain keeps it between 0 and
        /// man_buttons.Length - 1.
        /// </summary>
        int man_cursor;

        //LIVE
        DrawableObject bg_live;
        MenuSessionBox[] cur_games;
        int cur_game_index;
        NetworkSessionType game_type;
        System.Collections.Generic.IEnumerable<SignedInGamer> gamers;
        public static LIVE_STATE host_game_state;

        //Local select Location
        public DrawableObject position_place_holder;
        /// <summary>
        /// Level settings shared by every local-setup step. setFileIndex switches which level it
        /// describes while loadData builds per-level art, and levelIndex fixes the level the player
        /// picks. The option setters copy ball, score and time values into it before createGame
        /// receives it. loadData replaces the instance made here.
        /// </summary>
        LevelData level_data = new LevelData(2, DIFFICULTY.EASY);
        /// <summary>
        /// One thumbnail per level for the carousel. uLocal slides them horizontally so that the
        /// selected one sits at X 480.
        /// </summary>
        DrawableObject[] ls_level_select;
        int ls_cur_level;
        /// <summary>
        /// Level the carousel is sliding away from. Together with ls_cur_level it sets the start
        /// and end point of each thumbnail's lerp.
        /// </summary>
        int ls_prev_level;
        /// <summary>
        /// Horizontal spacing between thumbnails: level 0's scaled width plus 160 px.
        /// </summary>
        float ls_level_dis;
        /// <summary>
        /// Four text lines per level (name, size, player count, max balls), indexed [level][line].
        /// </summary>
        DrawableString[][] ls_level_stats;
        /// <summary>
        /// Highlighted row in the options step. It is compared with LS_OPTION values and wrapped
        /// into 0..ls_options.Length - 1.
        /// </summary>
        int ls_cur_option_index;
        /// <summary>
        /// Duration of one carousel slide, 0.15 s. timePassedPercent of this timer drives the lerp
        /// in uLocal.
        /// </summary>
        Timer ls_change_level = new Timer(.15f);
        /// <summary>
        /// Value text shown to the right of each option label. The array has 4 entries because OK
        /// has no value, so the four non-OK LS_OPTION values must be 0 to 3.
        /// </summary>
        DrawableString[] ls_option_amount;
        DrawableString[][] ls_description;
        /// <summary>
        /// Half the width of a wide sample value for each option. loadData fixes these once, so
        /// each value stays centred on the same X even as its digits change.
        /// </summary>
        int[] ls_option_distance;

        /// <summary>
        /// Field initializers run before the constructor body, so Game1.score_font is read as soon
        /// as the object is created. loadData then replaces this array, and setLevelText overwrites
        /// every label from ls_option_words.
        /// </summary>
        DrawableString[] ls_options = {new DrawableString(Game1.score_font, "Ball Count"),
                                      new DrawableString(Game1.score_font, "Score Limit"),
                                      new DrawableString(Game1.score_font, "Time Limit"),
                                      new DrawableString(Game1.score_font, "Difficulty"),
                                      new DrawableString(Game1.score_font, "OK"),};
        /// <summary>
        /// Labels written by setLevelText and indexed by LS_OPTION, so their order must follow that
        /// enum. The trailing spaces are part of the measured label width that sets where each
        /// value is placed.
        /// </summary>
        string[] ls_option_words = { "Ball Count  ", "Score Limit  ", "Time Limit  ", "Difficulty  ", "OK"};

        /// <summary>
        /// False while a carousel slide is running. On the first PIC_LEVEL frame after the slide
        /// timer finishes, uLocal places the thumbnails once more and sets this to true.
        /// </summary>
        bool finished;

        int ball_count = 1;
        /// <summary>
        /// Match time limit in minutes. The timeLimit setter keeps it within tl_min..tl_max
        /// (1..60).
        /// </summary>
        int time_limit = 2;
        int tl_min = 1;
        int tl_max = 60;

        /// <summary>
        /// Goal score. The scoreLimit setter keeps it within sl_min..sl_max (5..500), and uLocal
        /// changes it in steps of 5.
        /// </summary>
        int score_limit = 5;
        int sl_min = 5;
        int sl_max = 500;

        /// <summary>
        /// Index into sl_name_position for the name offset used while a player moves. loadData
        /// fills this entry first and derives the sl_sel_position entry from it, so both indices
        /// must be 0 or 1.
        /// </summary>
        public int sl_move_position = 1;

        /// <summary>
        /// Assigning adds the value to ball_count rather than replacing it, so uLocal passes a step
        /// of -1, 0 or +1, and a step of 0 leaves the count unchanged. Values wrap within
        /// 1..level_data.maxBalls: with maxBalls 4, 4 plus 1 gives 5, which becomes 1, and 1 minus
        /// 1 gives 0, which becomes 4. A step larger than one lands on an end value, not on a
        /// wrapped remainder.
        /// </summary>
        public int ballCount
        {
            get { return ball_count; }
            set
            {
                ball_count += value;
                if (ball_count > level_data.maxBalls)
                    ball_count = 1;
                if (ball_count < 1)
                    ball_count = level_data.maxBalls;
            }
        }
        /// <summary>
        /// Same add-and-wrap rule over tl_min..tl_max: 60 plus 1 becomes 1, and 1 minus 1 becomes
        /// 60.
        /// </summary>
        public int timeLimit
        {
            get { return time_limit; }
            set
            {
                time_limit += value;
                if (time_limit > tl_max)
                    time_limit = tl_min;
                if (time_limit < tl_min)
                    time_limit = tl_max;
            }
        }
        /// <summary>
        /// Same add-and-wrap rule over sl_min..sl_max. With the 5-point steps from uLocal, 500 plus
        /// 5 gives 505, which wraps to 5, and 5 minus 5 gives 0, which wraps to 500.
        /// </summary>
        public int scoreLimit
        {
            get { return score_limit; }
            set
            {
                score_limit += value;
                if (score_limit > sl_max)
                    score_limit = sl_min;
                if (score_limit < sl_min)
                    score_limit = sl_max;
            }
        }

        /// <summary>
        /// Alpha for selected (220) and unselected (80) entries in the main menu, the carousel and
        /// the option list.
        /// </summary>
        public static byte but_highlight = 220;
        public static byte but_dim = 80;

        /// <summary>
        /// Current step of the local setup. It matters only while cur_menu is LOCAL_SETTING;
        /// drawChange also reads it when that screen is entering or leaving.
        /// </summary>
        LS_STATE ls_state;

        //Select_Location State
        DrawableObject sl_choosen_floor;
        /// <summary>
        /// Seat marker per level and per player slot, placed at level_data.playerLocation and
        /// tinted by side; the seat drawers index it with ls_cur_level. sl_choosen_floor, just
        /// above, is the full-screen backdrop whose texture becomes the chosen level's thumbnail
        /// when the options step is confirmed.
        /// </summary>
        DrawableObject[][] sl_place_holders;
        /// <summary>
        /// One shared text object reused for every seat's name or CPU label. Each use sets its own
        /// text, position and origin before drawing.
        /// </summary>
        DrawableString sl_gamer_tag_place_holders;
        DrawableString sl_paddle_name;
        /// <summary>
        /// Paddle-choice arrow per level. Its origin is pushed down by half the level's paddle
        /// height so that it sits around the paddle.
        /// </summary>
        DrawableObject[] sl_arrows;
        DrawableObject sl_stat_text;
        /// <summary>
        /// Paddle preview sprite per level. One object serves every seat, so its texture, position,
        /// flip and colour are set again for each seat it draws.
        /// </summary>
        DrawableObject[] sl_paddle;
        /// <summary>
        /// Speed, armour and spin bars all use one stretched pixel texture through display_rect.
        /// The seat drawers replace the width with the paddle's ratio values on every draw.
        /// </summary>
        DrawableObject sl_stat_speed;
        DrawableObject sl_stat_armor;
        DrawableObject sl_stat_spin;

        //Multiplayer Select_Location State
        DrawableObject sl_controller_buttons;
        DrawableObject sl_controller_buttons2;
        /// <summary>
        /// Bottom prompt whose text changes with the seating state. It is drawn at a pulsing alpha,
        /// and for a second line its position is shifted down and then restored.
        /// </summary>
        DrawableString press_a_to_join;
        DrawableObject sl_level_arrow_left;
        DrawableObject sl_level_arrow_right;
        DrawableObject sl_option_arrow_left;
        DrawableObject sl_option_arrow_right;

        /// <summary>
        /// Offsets below a seat for the stat bars: 27 + 37 × (i + 1) gives Y 64, 101 and 138.
        /// </summary>
        Vector2[] sl_stat_positions;

        /// <summary>
        /// Each slot's index within its half of the level, filled by setLocationNames.
        /// </summary>
        int[] sl_player_position;
        /// <summary>
        /// Name drawn under each seat. The seating drawers refresh it from player state on every
        /// draw.
        /// </summary>
        string[] sl_player_name;
        int[] sl_position_is; // 0 -> none, 1-> On platform, still selecting, 2 -> moved and selecting skill, 3 -> choosen.
        /// <summary>
        /// Phase in degrees (0..359) of the alpha pulse produced by updatePulse.
        /// </summary>
        int press_a_counter;
        DrawableObject sl_high_light;
        DrawableObject bg_select_location;
        DrawableObject sl_press_a_select_level;
        /// <summary>
        /// Two name offsets, indexed by sl_move_position and sl_sel_position.
        /// </summary>
        Vector2[] sl_name_position;
        public int sl_sel_position;

        /// <summary>
        /// Returns a copy of the stored offset, since Vector2 is a struct. The array has two
        /// entries, so position must be 0 or 1.
        /// </summary>
        public Vector2 namePosition(int position)
        {
            return sl_name_position[position];
        }

        /// <summary>
        /// Seat array of human players, indexed by slot and sized to the level's maxPlayer by
        /// setLocationNames. When the match starts, players who are not READY are cleared, ready
        /// CPUs are copied in, and this array is passed to createGame.
        /// </summary>
        Player[] temp_players;
        /// <summary>
        /// CPU per slot, filled only during CPU setup. addCpu never places a CPU in a slot whose
        /// human player is READY.
        /// </summary>
        CPU[] cpu_players;

        Texture2D[] video;
        int video_index;

        bool play_song;

        /// <summary>
        /// Game instance; uSplash reads its paddle_loading flag.
        /// </summary>
        Game1 game;

        // Cheat Stuff
        List<Buttons>[] cheat_codes;
        int cred_max;
        int cred_min;

        /// <summary>
        /// One InputHandler per pad, indexed by PlayerIndex. The main menu, cheat entry and credits
        /// poll these handlers for their edge-style states such as a_state. cheat_codes, just
        /// above, holds the button sequences built by setUpCheatCodes.
        /// </summary>
        InputHandler[] input_all;
        /// <summary>
        /// Buttons entered on the cheat screen so far, from all pads in one shared sequence. It is
        /// replaced after each Start check, or when it grows past 50 entries.
        /// </summary>
        List<Buttons> buttons_pressed;

        /// <summary>
        /// Index of the last matched cheat. It is written before the loader thread starts, and
        /// loadCheatCode reads it.
        /// </summary>
        int just_set_cheat;

        /// <summary>
        /// Worker thread that runs loadCheatCode. A new one is made for each accepted cheat.
        /// </summary>
        Thread load_cheat;
        ThreadStart load_cheat_start;

        /// <summary>
        /// Flags counted by playerCount.
        /// </summary>
        bool[] cur_indexs;
        /// <summary>
        /// Set when uLocal opens the match-start error box; goBack clears it when the box
        /// completes.
        /// </summary>
        bool OK;

        //menu info
        public Timer from_game_timer;

        //Credits
        int credit_speed = 1;
        /// <summary>
        /// Three parallel columns of credit text, all the same length. loadCredits indexes them
        /// together and uCredit scrolls them in step. Headers are centred, titles end 8 px left of
        /// centre and names start 8 px right of it. credit_speed, just above, is the scroll in
        /// pixels per frame when no stick is pushed.
        /// </summary>
        DrawableString[] credit_titles;
        DrawableString[] credit_headers;
        DrawableString[] credit_names;
        /// <summary>
        /// Copy of the main logo that scrolls up ahead of the credits.
        /// </summary>
        DrawableObject credit_logo;

        // CPU selection
        public bool setCPU;
        /// <summary>
        /// Set when Start is pressed but no slot is left for a CPU. uLocal then skips addCpu and
        /// goes straight to the start checks.
        /// </summary>
        bool skip_addCPU;
        InputHandler chosen_input;
        /// <summary>
        /// Slot of the player who pressed Start and controls CPU setup; it is -1 until then.
        /// revmoveCPUs and drawSelectLocationCPU index temp_players with it, so they require it to
        /// have been set.
        /// </summary>
        int chosen_player_index = -1;
        /// <summary>
        /// Banner time (1.25 s) on entering seating or CPU setup. Seating input is ignored until it
        /// finishes; finishTimer ends it at once when no CPU slot exists.
        /// </summary>
        Timer show_screen_overlay = new Timer(1.25f);

        /// <summary>
        /// Creates one input handler per pad and the cheat lists, stores content and game, and
        /// builds every screen through loadData. content is assigned before loadData because
        /// loadData loads all textures through it. On a first load the song is left for uSplash to
        /// start; otherwise it starts here, looping at 0.75 volume.
        /// </summary>
        public Menus(ContentManager content, Game1 game, bool first_load)
        {

            // Initialize input and cheat codes
            input_all = new InputHandler[4];
            // Each handler is stored at its own pad's index, so input_all[(int)PlayerIndex.Two]
            // always refers to the second pad.
            input_all[(int)PlayerIndex.One] = new InputHandler(PlayerIndex.One);
            input_all[(int)PlayerIndex.Two] = new InputHandler(PlayerIndex.Two);
            input_all[(int)PlayerIndex.Three] = new InputHandler(PlayerIndex.Three);
            input_all[(int)PlayerIndex.Four] = new InputHandler(PlayerIndex.Four);
            setUpCheatCodes();

            this.content = content;
            cur_menu = MENU.SPLASH;
            this.first_load = first_load;
            


            // Play music
            if (!first_load)
            {
                MediaPlayer.Play(Game1.song_menu);
                MediaPlayer.Volume = .75f;
                MediaPlayer.IsRepeating = true;
            }
            // Quarter-second guard that uMain checks before accepting A. update ticks it on every
            // frame, whatever the screen.
            from_game_timer = new Timer(.25f);

            this.game = game;
            loadData();
        }

        /// <summary>
        /// Rebuilds every credit row and places it back below the screen, so calling it resets the
        /// scroll; uCredit calls it when leaving the credits. It reads man_logo's texture, so the
        /// main-menu part of loadData must run first. Row a sits at screen_height + 1.25 × logo
        /// height + 40a: with a 200 px logo on a 720 px screen, row 0 starts at 970 and the last
        /// row, 66, at 3610.
        /// </summary>
        public void loadCredits()
        {
            credit_logo = new DrawableObject();
            credit_logo.texture = man_logo.texture;
            credit_logo.color.A = 150;
            credit_logo.setDisplayRect();
            // The logo leads the list, starting 10 px below the bottom edge with its top-centre as
            // origin.
            credit_logo.setCenterTopOrigin();
            credit_logo.position = new Vector2(Game1.screen_center.X, Game1.screen_height + 10);
            #region headers

            // Each column has exactly 67 entries, one per row. Blank strings keep the rows aligned
            // wherever a column has nothing to show.
            credit_headers = new DrawableString[67];
            credit_headers[0] = new DrawableString(Game1.score_font, "Game Designer / Programmer");
            credit_headers[1] = new DrawableString(Game1.score_font, "Adam Corwell");
            credit_headers[2] = new DrawableString(Game1.score_font, "");
            credit_headers[3] = new DrawableString(Game1.score_font, "");
            credit_headers[4] = new DrawableString(Game1.score_font, "Design");
            credit_headers[5] = new DrawableString(Game1.score_font, "");
            credit_headers[6] = new DrawableString(Game1.score_font, "");
            credit_headers[7] = new DrawableString(Game1.score_font, "");
            credit_headers[8] = new DrawableString(Game1.score_font, "");
            credit_headers[9] = new DrawableString(Game1.score_font, "");
            credit_headers[10] = new DrawableString(Game1.score_font, "");
            credit_headers[11] = new DrawableString(Game1.score_font, "");
            credit_headers[12] = new DrawableString(Game1.score_font, "");
            credit_headers[13] = new DrawableString(Game1.score_font, "");
            credit_headers[14] = new DrawableString(Game1.score_font, "Visual Art");
            credit_headers[15] = new DrawableString(Game1.score_font, "");
            credit_headers[16] = new DrawableString(Game1.score_font, "");
            credit_headers[17] = new DrawableString(Game1.score_font, "");
            credit_headers[18] = new DrawableString(Game1.score_font, "");
            credit_headers[19] = new DrawableString(Game1.score_font, "");
            credit_headers[20] = new DrawableString(Game1.score_font, "Audio");
            credit_headers[21] = new DrawableString(Game1.score_font, "");
            credit_headers[22] = new DrawableString(Game1.score_font, "");
            credit_headers[23] = new DrawableString(Game1.score_font, "");
            credit_headers[24] = new DrawableString(Game1.score_font, "");
            credit_headers[25] = new DrawableString(Game1.score_font, "");
            credit_headers[26] = new DrawableString(Game1.score_font, "");
            credit_headers[27] = new DrawableString(Game1.score_font, "");
            credit_headers[28] = new DrawableString(Game1.score_font, "");
            credit_headers[29] = new DrawableString(Game1.score_font, "");
            credit_headers[30] = new DrawableString(Game1.score_font, "");
            credit_headers[31] = new DrawableString(Game1.score_font, "");
            credit_headers[32] = new DrawableString(Game1.score_font, "Production");
            credit_headers[33] = new DrawableString(Game1.score_font, "");
            credit_headers[34] = new DrawableString(Game1.score_font, "");
            credit_headers[35] = new DrawableString(Game1.score_font, "");
            credit_headers[36] = new DrawableString(Game1.score_font, "");
            credit_headers[37] = new DrawableString(Game1.score_font, "");
            credit_headers[38] = new DrawableString(Game1.score_font, "Quality Assurance/Testing");
            credit_headers[39] = new DrawableString(Game1.score_font, "");
            credit_headers[40] = new DrawableString(Game1.score_font, "");
            credit_headers[41] = new DrawableString(Game1.score_font, "");
            credit_headers[42] = new DrawableString(Game1.score_font, "");
            credit_headers[43] = new DrawableString(Game1.score_font, "");
            credit_headers[44] = new DrawableString(Game1.score_font, "");
            credit_headers[45] = new DrawableString(Game1.score_font, "");
            credit_headers[46] = new DrawableString(Game1.score_font, "");
            credit_headers[47] = new DrawableString(Game1.score_font, "");
            credit_headers[48] = new DrawableString(Game1.score_font, "");
            credit_headers[49] = new DrawableString(Game1.score_font, "");
            credit_headers[50] = new DrawableString(Game1.score_font, "");
            credit_headers[51] = new DrawableString(Game1.score_font, "");
            credit_headers[52] = new DrawableString(Game1.score_font, "");
            credit_headers[53] = new DrawableString(Game1.score_font, "Special Thanks");
            credit_headers[54] = new DrawableString(Game1.score_font, "");
            credit_headers[55] = new DrawableString(Game1.score_font, "");
            credit_headers[56] = new DrawableString(Game1.score_font, "Liam Corwell");
            credit_headers[57] = new DrawableString(Game1.score_font, "Dana Corwell");
            credit_headers[58] = new DrawableString(Game1.score_font, "Rita Holm");
            credit_headers[59] = new DrawableString(Game1.score_font, "Paula Corwell");
            credit_headers[60] = new DrawableString(Game1.score_font, "Sam Orton");
            credit_headers[61] = new DrawableString(Game1.score_font, "Luis Verano");
            credit_headers[62] = new DrawableString(Game1.score_font, "Cole Barrick");
            credit_headers[63] = new DrawableString(Game1.score_font, "Grant Mills");
            credit_headers[64] = new DrawableString(Game1.score_font, "Nora Kessel");
            credit_headers[65] = new DrawableString(Game1.score_font, "Tom Kessel");
            credit_headers[66] = new DrawableString(Game1.score_font, "Hal Brenner");
            #endregion
            #region titles
            credit_titles = new DrawableString[67];
            credit_titles[0] = new DrawableString(Game1.score_font, "");
            credit_titles[1] = new DrawableString(Game1.score_font, "");
            credit_titles[2] = new DrawableString(Game1.score_font, "");
            credit_titles[3] = new DrawableString(Game1.score_font, "");
            credit_titles[4] = new DrawableString(Game1.score_font, "");
            credit_titles[5] = new DrawableString(Game1.score_font, "");
            credit_titles[6] = new DrawableString(Game1.score_font, "");
            credit_titles[7] = new DrawableString(Game1.score_font, "Paddle Designer");
            credit_titles[8] = new DrawableString(Game1.score_font, "");
            credit_titles[9] = new DrawableString(Game1.score_font, "");
            credit_titles[10] = new DrawableString(Game1.score_font, "Level Designer");
            credit_titles[11] = new DrawableString(Game1.score_font, "");
            credit_titles[12] = new DrawableString(Game1.score_font, "");
            credit_titles[13] = new DrawableString(Game1.score_font, "");
            credit_titles[14] = new DrawableString(Game1.score_font, "");
            credit_titles[15] = new DrawableString(Game1.score_font, "");
            credit_titles[16] = new DrawableString(Game1.score_font, "");
            credit_titles[17] = new DrawableString(Game1.score_font, "Lead Artist");
            credit_titles[18] = new DrawableString(Game1.score_font, "");
            credit_titles[19] = new DrawableString(Game1.score_font, "");
            credit_titles[20] = new DrawableString(Game1.score_font, "");
            credit_titles[21] = new DrawableString(Game1.score_font, "");
            credit_titles[22] = new DrawableString(Game1.score_font, "");
            credit_titles[23] = new DrawableString(Game1.score_font, "Musicians/Composer");
            credit_titles[24] = new DrawableString(Game1.score_font, "");
            credit_titles[25] = new DrawableString(Game1.score_font, "Sound Effects");
            credit_titles[26] = new DrawableString(Game1.score_font, "");
            credit_titles[27] = new DrawableString(Game1.score_font, "Voice Talent");
            credit_titles[28] = new DrawableString(Game1.score_font, "");
            credit_titles[29] = new DrawableString(Game1.score_font, "");
            credit_titles[30] = new DrawableString(Game1.score_font, "");
            credit_titles[31] = new DrawableString(Game1.score_font, "");
            credit_titles[32] = new DrawableString(Game1.score_font, "");
            credit_titles[33] = new DrawableString(Game1.score_font, "");
            credit_titles[34] = new DrawableString(Game1.score_font, "");
            credit_titles[35] = new DrawableString(Game1.score_font, "Marketing");
            credit_titles[36] = new DrawableString(Game1.score_font, "");
            credit_titles[37] = new DrawableString(Game1.score_font, "");
            credit_titles[38] = new DrawableString(Game1.score_font, "");
            credit_titles[39] = new DrawableString(Game1.score_font, "");
            credit_titles[40] = new DrawableString(Game1.score_font, "");
            credit_titles[41] = new DrawableString(Game1.score_font, "Tester");
            credit_titles[42] = new DrawableString(Game1.score_font, "");
            credit_titles[43] = new DrawableString(Game1.score_font, "");
            credit_titles[44] = new DrawableString(Game1.score_font, "");
            credit_titles[45] = new DrawableString(Game1.score_font, "");
            credit_titles[46] = new DrawableString(Game1.score_font, "");
            credit_titles[47] = new DrawableString(Game1.score_font, "");
            credit_titles[48] = new DrawableString(Game1.score_font, "");
            credit_titles[49] = new DrawableString(Game1.score_font, "");
            credit_titles[50] = new DrawableString(Game1.score_font, "Balance Tester");
            credit_titles[51] = new DrawableString(Game1.score_font, "");
            credit_titles[52] = new DrawableString(Game1.score_font, "");
            credit_titles[53] = new DrawableString(Game1.score_font, "");
            credit_titles[54] = new DrawableString(Game1.score_font, "");
            credit_titles[55] = new DrawableString(Game1.score_font, "");
            credit_titles[56] = new DrawableString(Game1.score_font, "");
            credit_titles[57] = new DrawableString(Game1.score_font, "");
            credit_titles[58] = new DrawableString(Game1.score_font, "");
            credit_titles[59] = new DrawableString(Game1.score_font, "");
            credit_titles[60] = new DrawableString(Game1.score_font, "");
            credit_titles[61] = new DrawableString(Game1.score_font, "");
            credit_titles[62] = new DrawableString(Game1.score_font, "");
            credit_titles[63] = new DrawableString(Game1.score_font, "");
            credit_titles[64] = new DrawableString(Game1.score_font, "");
            credit_titles[65] = new DrawableString(Game1.score_font, "");
            credit_titles[66] = new DrawableString(Game1.score_font, "");
            #endregion
            #region names
            credit_names = new DrawableString[67];
            credit_names[0] = new DrawableString(Game1.score_font, "");
            credit_names[1] = new DrawableString(Game1.score_font, "");
            credit_names[2] = new DrawableString(Game1.score_font, "");
            credit_names[3] = new DrawableString(Game1.score_font, "");
            credit_names[4] = new DrawableString(Game1.score_font, "");
            credit_names[5] = new DrawableString(Game1.score_font, "");
            credit_names[6] = new DrawableString(Game1.score_font, "");
            credit_names[7] = new DrawableString(Game1.score_font, "Dana Corwell");
            credit_names[8] = new DrawableString(Game1.score_font, "Adam Corwell");
            credit_names[9] = new DrawableString(Game1.score_font, "");
            credit_names[10] = new DrawableString(Game1.score_font, "Adam Corwell");
            credit_names[11] = new DrawableString(Game1.score_font, "Owen Tally");
            credit_names[12] = new DrawableString(Game1.score_font, "");
            credit_names[13] = new DrawableString(Game1.score_font, "");
            credit_names[14] = new DrawableString(Game1.score_font, "");
            credit_names[15] = new DrawableString(Game1.score_font, "");
            credit_names[16] = new DrawableString(Game1.score_font, "");
            credit_names[17] = new DrawableString(Game1.score_font, "Owen Tally");
            credit_names[18] = new DrawableString(Game1.score_font, "");
            credit_names[19] = new DrawableString(Game1.score_font, "");
            credit_names[20] = new DrawableString(Game1.score_font, "");
            credit_names[21] = new DrawableString(Game1.score_font, "");
            credit_names[22] = new DrawableString(Game1.score_font, "");
            credit_names[23] = new DrawableString(Game1.score_font, "Reed Calloway");
            credit_names[24] = new DrawableString(Game1.score_font, "");
            credit_names[25] = new DrawableString(Game1.score_font, "Reed Calloway");
            credit_names[26] = new DrawableString(Game1.score_font, "");
            credit_names[27] = new DrawableString(Game1.score_font, "Owen Tally");
            credit_names[28] = new DrawableString(Game1.score_font, "Reed Calloway");
            credit_names[29] = new DrawableString(Game1.score_font, "Adam Corwell");
            credit_names[30] = new DrawableString(Game1.score_font, "");
            credit_names[31] = new DrawableString(Game1.score_font, "");
            credit_names[32] = new DrawableString(Game1.score_font, "");
            credit_names[33] = new DrawableString(Game1.score_font, "");
            credit_names[34] = new DrawableString(Game1.score_font, "");
            credit_names[35] = new DrawableString(Game1.score_font, "Reed Calloway");
            credit_names[36] = new DrawableString(Game1.score_font, "");
            credit_names[37] = new DrawableString(Game1.score_font, "");
            credit_names[38] = new DrawableString(Game1.score_font, "");
            credit_names[39] = new DrawableString(Game1.score_font, "");
            credit_names[40] = new DrawableString(Game1.score_font, "");
            credit_names[41] = new DrawableString(Game1.score_font, "Mara Lind");
            credit_names[42] = new DrawableString(Game1.score_font, "Victor Lind");
            credit_names[43] = new DrawableString(Game1.score_font, "Pete Harlan");
            credit_names[44] = new DrawableString(Game1.score_font, "Ben Ostrow");
            credit_names[45] = new DrawableString(Game1.score_font, "Kyle Denner");
            credit_names[46] = new DrawableString(Game1.score_font, "Wade Fenwick");
            credit_names[47] = new DrawableString(Game1.score_font, "Carl Ashby");
            credit_names[48] = new DrawableString(Game1.score_font, "");
            credit_names[49] = new DrawableString(Game1.score_font, "");
            credit_names[50] = new DrawableString(Game1.score_font, "Neil Strand");
            credit_names[51] = new DrawableString(Game1.score_font, "");
            credit_names[52] = new DrawableString(Game1.score_font, "");
            credit_names[53] = new DrawableString(Game1.score_font, "");
            credit_names[54] = new DrawableString(Game1.score_font, "");
            credit_names[55] = new DrawableString(Game1.score_font, "");
            credit_names[56] = new DrawableString(Game1.score_font, "");
            credit_names[57] = new DrawableString(Game1.score_font, "");
            credit_names[58] = new DrawableString(Game1.score_font, "");
            credit_names[59] = new DrawableString(Game1.score_font, "");
            credit_names[60] = new DrawableString(Game1.score_font, "");
            credit_names[61] = new DrawableString(Game1.score_font, "");
            credit_names[62] = new DrawableString(Game1.score_font, "");
            credit_names[63] = new DrawableString(Game1.score_font, "");
            credit_names[64] = new DrawableString(Game1.score_font, "");
            credit_names[65] = new DrawableString(Game1.score_font, "");
            credit_names[66] = new DrawableString(Game1.score_font, "");
            #endregion

            // Set Credit Stuff
            for (int a = 0; a < credit_headers.Length; a++)
            {
                // An origin at half the width centres each header on screen_center.X.
                credit_headers[a].origin = new Vector2(credit_headers[a].stringSize().X / 2, 0);
                credit_headers[a].position = new Vector2(Game1.screen_center.X, Game1.screen_height + man_logo.texture.Height * 1.25f + a * 40);
                credit_headers[a].color.A = 180;
                
                // Names use the right team colour and a zero origin, so they start 8 px right of
                // centre.
                credit_names[a].color = Game1.COLOR_RIGHT;
                credit_names[a].position = new Vector2(Game1.screen_center.X + 8, Game1.screen_height + man_logo.texture.Height * 1.25f + a * 40);
                credit_names[a].origin = Vector2.Zero;

                // Titles use the left team colour with the origin at their full width, so they end
                // 8 px left of centre, facing the names.
                credit_titles[a].color = Game1.COLOR_LEFT;
                credit_titles[a].position = new Vector2(Game1.screen_center.X - 8, Game1.screen_height + man_logo.texture.Height * 1.25f + a * 40);
                credit_titles[a].origin = new Vector2(credit_titles[a].stringSize().X, 0);
            }
            cred_max = -980;
                
            cred_min = Game1.screen_height + (int)(man_logo.texture.Height * 2.0f);


        }

        /// <summary>
        /// Builds every drawable for the main menu, level carousel, option list, seating screen and
        /// credits from content and LevelData, and always returns true. The constructor runs it,
        /// and so does every accepted cheat, so it must tolerate repeat calls. content.Load returns
        /// the already-loaded asset for a repeated name, and all positions, alphas and the carousel
        /// index are rebuilt from scratch. It leaves level_data on the last level's file index and
        /// ls_cur_level at 0.
        /// </summary>
        private bool loadData()
        {
            Game1.setLoadWords();

            #region Main Menu

            man_logo = new DrawableObject();
            man_logo.texture = content.Load<Texture2D>("logoTest4");
            man_logo.color.A = 150;
            // The logo's origin is its centre, and it is placed horizontally centred at one fifth
            // of the screen height.
            man_logo.origin = new Vector2(man_logo.texture.Width / 2f, man_logo.texture.Height / 2f);
            man_logo.position = new Vector2(Game1.screen_width / 2f, Game1.screen_height * 2f / 10f);
            man_logo.display_rect = new Rectangle(0, 0, man_logo.texture.Width, man_logo.texture.Height);
            
            // Init buttons
            man_buttons = new DrawableString[man_options.Length];
            // Y of the first button: the logo centre, plus a quarter of the logo height (origin.Y
            // is half the height), plus 100 px. Each later button sits one text height plus 10 px
            // lower, so 40 px tall text gives rows 50 px apart.
            float start = man_logo.position.Y + man_logo.origin.Y / 2 + 100;
            for (int a = 0; a < man_buttons.Length; a++)
            {
                man_buttons[a] = new DrawableString(Game1.score_font);
                man_buttons[a].text = man_options[a];
                man_buttons[a].display_rect = new Rectangle( 0, 0, (int)man_buttons[a].stringSize().X, (int)man_buttons[a].stringSize().Y);
                man_buttons[a].origin = new Vector2(man_buttons[a].stringSize().X / 2, man_buttons[a].stringSize().Y / 2);
                man_buttons[a].position = new Vector2(Game1.screen_width / 2f, start + a * (10 + man_buttons[a].display_rect.Height));
                man_buttons[a].color.A = but_dim;
            }
            // The current entry starts bright; drawNormal recomputes every entry's alpha each
            // frame anyway.
            man_buttons[man_cursor].color.A = 240;

            // Change Dir for Xbox Pad
            holding_dir_y = new int[4];
            // Four entries in each array, one per PlayerIndex, because moveCursorX and moveCursorY
            // index them by pad number.
            change_dir_y = new bool[4];
            holding_dir_x = new int[4];
            change_dir_x = new bool[4];
            holding_dir_length_x = new int[4];


            #endregion

            #region Local Millplayer
            // Clears the loading flag and counter that update and draw check before anything else.
            Game1.LOAD_LEVEL = false;
            Game1.loading_counter = 0;

            // One thumbnail per level. setFileIndex switches level_data to level i so that its
            // floor file name and stats can be read.
            ls_level_select = new DrawableObject[LevelData.level_count];
            ls_level_stats = new DrawableString[ls_level_select.Length][];
            level_data = new LevelData(0, DIFFICULTY.EASY);





            Vector2 pos_string = new Vector2(480, 108);

            for (int i = 0; i < ls_level_select.Length; i++)
            {
                level_data.setFileIndex = i;
                ls_level_select[i] = new DrawableObject();
                ls_level_select[i].texture = content.Load<Texture2D>(level_data.floorFileName);
                ls_level_select[i].color.A = but_dim;
                // Scaled so that every thumbnail is 180 px tall, whatever its texture size.
                ls_level_select[i].scale = (180) / (float)ls_level_select[i].texture.Height;
                // Laid out side by side with a 160 px gap, offset by (480, 108). While the
                // carousel runs, uLocal recomputes X for every thumbnail from ls_level_dis, so
                // only Y keeps the value set here.
                ls_level_select[i].position = new Vector2(i * (ls_level_select[i].texture.Width * ls_level_select[i].scale + 160), 0);
                ls_level_select[i].position += pos_string;
                ls_level_select[i].display_rect = new Rectangle(0, 0, ls_level_select[i].texture.Width, ls_level_select[i].texture.Height);


                string stat_name = "Size: " + level_data.levelSize + "\n";
                stat_name += "Max Players: " + level_data.maxPlayer + "\n";
                stat_name += "Max Balls: " + level_data.maxBalls;

                // Four lines per level, centred on screen_center.X starting at Y 290, each one
                // text height below the last.
                ls_level_stats[i] = new DrawableString[4];

                ls_level_stats[i][0] = new DrawableString(Game1.score_font, level_data.levelName);
                ls_level_stats[i][1] = new DrawableString(Game1.score_font, "Size: " + level_data.levelSize);
                ls_level_stats[i][2] = new DrawableString(Game1.score_font, "Players: " + level_data.maxPlayer);
                ls_level_stats[i][3] = new DrawableString(Game1.score_font, "Max Balls: " + level_data.maxBalls);

                for (int a = 0; a < ls_level_stats[i].Length; a++)
                {
                    Vector2 size = ls_level_stats[i][a].stringSize();
                    ls_level_stats[i][a].origin = new Vector2(size.X / 2, 0);
                    ls_level_stats[i][a].position = new Vector2(Game1.screen_center.X, 290 + size.Y * a);
                    ls_level_stats[i][a].color.A = 200;
                }

            }
            sl_press_a_select_level = new DrawableObject();
            sl_press_a_select_level.texture = content.Load<Texture2D>("PressA");
            sl_press_a_select_level.position = new Vector2(480, 460);
            sl_press_a_select_level.setDisplayRect();
            // Carousel arrows at fixed pixel positions on either side of the selected thumbnail.
            sl_level_arrow_left = new DrawableObject();
            sl_level_arrow_left.texture = content.Load<Texture2D>("ArrowL");
            sl_level_arrow_left.setDisplayRect();
            sl_level_arrow_left.position = new Vector2(400, 150);
            sl_level_arrow_right = new DrawableObject();
            sl_level_arrow_right.texture = content.Load<Texture2D>("ArrowR");
            sl_level_arrow_right.setDisplayRect();
            sl_level_arrow_right.position = new Vector2(810, 150);
            
            // Slide distance per level step, taken from level 0 only. uLocal positions every
            // thumbnail with this one spacing.
            ls_level_dis = ls_level_select[0].texture.Width * ls_level_select[0].scale + 160;
            ls_level_select[ls_cur_level].color.A = but_highlight;

            // The labels set here are placeholders; the setLevelText call at the end of this
            // section replaces every label from ls_option_words.
            ls_options = new DrawableString[5];
            ls_options[(int)LS_OPTION.DIFFICULTY] = new DrawableString(Game1.score_font, "Difficulty");
            ls_options[(int)LS_OPTION.BALL_COUNT] = new DrawableString(Game1.score_font, "Ball Count");
            ls_options[(int)LS_OPTION.SCORE_LIMIT] = new DrawableString(Game1.score_font, "Time Limit");
            ls_options[(int)LS_OPTION.TIME_LIMIT] = new DrawableString(Game1.score_font, "Score Limit");
            ls_options[(int)LS_OPTION.OK] = new DrawableString(Game1.score_font, "OK");
            // Rows start at (190, 350) and step down by one text height plus 9 px, in LS_OPTION
            // order. The OK row is moved afterwards.
            for (int i = 0; i < ls_options.Length; i++)
            {
                ls_options[i].position = new Vector2(190, 350);
                ls_options[i].position.Y += i * (ls_options[i].stringSize().Y + 9);
                ls_options[i].normal_a = 200;
                ls_options[i].color.A = 200;
            }

            // These sample values serve only to measure widths for ls_option_distance;
            // setLevelText writes the real values.
            ls_option_amount = new DrawableString[4];
            ls_option_amount[(int)LS_OPTION.SCORE_LIMIT] = new DrawableString(Game1.score_font, "500");
            ls_option_amount[(int)LS_OPTION.TIME_LIMIT] = new DrawableString(Game1.score_font, "60 min");

            ls_option_amount[(int)LS_OPTION.BALL_COUNT] = new DrawableString(Game1.score_font, "16");
            ls_option_amount[(int)LS_OPTION.DIFFICULTY] = new DrawableString(Game1.score_font, "Medium");
            ls_option_distance = new int[4];
            // Half of each sample's width, so a centred value has room for its widest expected
            // text.
            for (int a = 0; a < ls_option_amount.Length; a++)
            {
                ls_option_distance[a] = (int)ls_option_amount[a].stringSize().X / 2;
            }

            // Value X = label X + label width + half the sample width + 20 px, with the origin at
            // the value's own centre. For a 150 px label at X 190 and a 60 px sample, the value is
            // centred at 190 + 150 + 30 + 20 = 390. setLevelText repeats this whenever the labels
            // change.
            for (int a = 0; a < ls_option_amount.Length; a++)
            {
                ls_option_amount[a].position = ls_options[a].position;
                ls_option_amount[a].position.X += ls_options[a].stringSize().X + ls_option_distance[a] +14+6;
                ls_option_amount[a].origin = new Vector2(ls_option_amount[a].stringSize().X / 2, 0);
                
            }
            // The small arrows are positioned for each option at draw time.
            sl_option_arrow_left = new DrawableObject();
            sl_option_arrow_left.texture = content.Load<Texture2D>("ArrowSmallL");
            sl_option_arrow_left.setDisplayRect();
            sl_option_arrow_right = new DrawableObject();
            sl_option_arrow_right.texture = content.Load<Texture2D>("ArrowSmallR");
            sl_option_arrow_right.setDisplayRect();
            
            // OK is centred horizontally at Y 632, below the other rows.
            ls_options[(int)LS_OPTION.OK].origin = ls_options[(int)LS_OPTION.OK].stringSize() / 2;
            ls_options[(int)LS_OPTION.OK].position = new Vector2(Game1.screen_width / 2f, 632);

            // Help text per option. Difficulty has one entry per DIFFICULTY value, picked in
            // drawNormal by level_data.Difficulty; every other option has one entry.
            ls_description = new DrawableString[5][];
            ls_description[(int)LS_OPTION.DIFFICULTY] = new DrawableString[3];
            ls_description[(int)LS_OPTION.DIFFICULTY][(int)DIFFICULTY.EASY] = new DrawableString(Game1.small_font, "On EASY, the ball(s)\nmove at a slower\nspeed while the\npaddles heal more\nfor each point\nscored.\n\nThe CPU also has a\nslower reaction time\nand movement\noverall.");
            ls_description[(int)LS_OPTION.DIFFICULTY][(int)DIFFICULTY.MEDIUM] = new DrawableString(Game1.small_font, "On MEDUIM, the\nball(s) move at a\nnormal speed while\nthe paddles heal the\ndefault amount for\neach point scored.\n\nThe CPU also has a\nnormal reaction time\nand movement\noverall.");
            ls_description[(int)LS_OPTION.DIFFICULTY][(int)DIFFICULTY.HARD] = new DrawableString(Game1.small_font, "On HARD, the ball(s)\nmove at a fast speed\nwhile the paddles\nheal very little\nfor each point scored.\n\nThe CPU also has a\nvery fast reaction\ntime and increased\nspeed overal.");
            ls_description[(int)LS_OPTION.TIME_LIMIT] = new DrawableString[1];
            ls_description[(int)LS_OPTION.TIME_LIMIT][0] = new DrawableString(Game1.small_font, "The match will end\nwhen either the\nTIME LIMIT runs out\nor the SCORE LIMIT\nis reached.");
            ls_description[(int)LS_OPTION.SCORE_LIMIT] = new DrawableString[1];
            ls_description[(int)LS_OPTION.SCORE_LIMIT][0] = new DrawableString(Game1.small_font, "The match will end\nwhen either the\nTIME LIMIT runs out\nor the SCORE LIMIT\nis reached.");

            ls_description[(int)LS_OPTION.BALL_COUNT] = new DrawableString[1];
            ls_description[(int)LS_OPTION.BALL_COUNT][0] = new DrawableString(Game1.small_font, "The max number\nof balls on the\nscreen at any \ngiven time.");

            ls_description[(int)LS_OPTION.OK] = new DrawableString[1];
            ls_description[(int)LS_OPTION.OK][0] = new DrawableString(Game1.small_font, "Press OK to continue.");

            // All descriptions share one spot to the right of the list, at (830, 310), scaled by
            // 1.22.
            for (int a = 0; a < ls_description.Length; a++)
            {

                for (int i = 0; i < ls_description[a].Length; i++)
                {
                    ls_description[a][i].position = new Vector2(830, 310);
                    ls_description[a][i].color.A = 175;
                    ls_description[a][i].scale = 1.22f;
                }
            }
            // Fill in the labels and values now, so that the first frame shows real text.
            setLevelText();

            // Overlay drawn over the carousel and the options; drawChange also fades it in and
            // out.
            bg_local = new DrawableObject();
            bg_local.texture = content.Load<Texture2D>("bg_levelSelect");
            bg_local.color.A = 120;
            bg_local.display_rect = new Rectangle(0, 0, bg_local.texture.Width, bg_local.texture.Height);

            // Full-screen backdrop. Its texture is set when the options step is confirmed.
            sl_choosen_floor = new DrawableObject();
            sl_choosen_floor.display_rect = new Rectangle(0, 0, Game1.screen_width, Game1.screen_height);

            
            // Seat markers for every level. Like the thumbnail loop, this moves level_data through
            // each level's file; it also reuses ls_cur_level as the loop's level and resets it to
            // 0 afterwards.
            sl_place_holders = new DrawableObject[level_data.levelCount][];
            sl_gamer_tag_place_holders = new DrawableString(Game1.debug_font);
            sl_gamer_tag_place_holders.display_rect = new Rectangle(0, 0, Game1.screen_width / 10, 0);

            Texture2D place_holder_pic = content.Load<Texture2D>("place holder");

            for (int i = 0; i < level_data.levelCount; i++)
            {
                ls_cur_level = i;
                level_data.setFileIndex = ls_cur_level;
                sl_place_holders[i] = new DrawableObject[level_data.maxPlayer];

                for (int a = 0; a < level_data.maxPlayer; a++)
                {
                    sl_place_holders[i][a] = new DrawableObject();
                    sl_place_holders[i][a].position = level_data.playerLocation(a);
                    sl_place_holders[i][a].texture = place_holder_pic;
                    sl_place_holders[i][a].origin = new Vector2(place_holder_pic.Width / 2f, place_holder_pic.Height / 2f);


                    // SIDE.BLUE seats get COLOR_RIGHT, and every other seat gets COLOR_LEFT.
                    if (level_data.playerSide(a) == SIDE.BLUE)
                    {
                        sl_place_holders[i][a].color = Game1.COLOR_RIGHT;
                    }
                    else
                    {
                        sl_place_holders[i][a].color = Game1.COLOR_LEFT;
                    }
                    sl_place_holders[i][a].display_rect = new Rectangle(0, 0, place_holder_pic.Width, place_holder_pic.Height);
                }
            }
            ls_cur_level = 0;

            // Measures a short sample string to get the score font's line height. The moving-name
            // offset is that height plus 40 px, and the selecting-name offset is the stat_text
            // height plus 15 px further down.
            sl_name_position = new Vector2[2];
            DrawableString temp = new DrawableString(Game1.score_font, "Tgl");
            sl_name_position[sl_move_position] = new Vector2(0, temp.stringSize().Y + 40);

            sl_stat_text = new DrawableObject();
            sl_stat_text.texture = content.Load<Texture2D>("stat_text");
            sl_stat_text.display_rect = new Rectangle(0, 0, sl_stat_text.texture.Width, sl_stat_text.texture.Height);
            sl_stat_text.origin = new Vector2(sl_stat_text.texture.Width / 2f, 0);

            // Vector2 is a struct, so this copies the entry before the extra Y offset is added to
            // the copy.
            sl_name_position[sl_sel_position] = sl_name_position[sl_move_position];
            sl_name_position[sl_sel_position].Y += sl_stat_text.display_rect.Height + 15;


            // Per-level paddle preview and arrow. temp_data steps through the levels so that
            // paddle_list can report each level's paddle width and height.
            sl_paddle = new DrawableObject[LevelData.level_count];
            sl_arrows = new DrawableObject[LevelData.level_count];
            
            LevelData temp_data = new LevelData();
            Texture2D choose_arrow = content.Load<Texture2D>("choose_arrow");
            for (int a = 0; a < sl_paddle.Length; a++)
            {
                temp_data.setFileIndex = a;
                sl_paddle[a] = new DrawableObject();
                sl_paddle[a].display_rect = new Rectangle(0, 0, Game1.paddle_list.paddleWidth(ref temp_data), Game1.paddle_list.paddleHeight(ref temp_data));
                // A bottom-centre origin, so the paddle's lower edge sits on its position.
                sl_paddle[a].origin = new Vector2(sl_paddle[a].display_rect.Width / 2f, sl_paddle[a].display_rect.Height);

                sl_arrows[a] = new DrawableObject();
                sl_arrows[a].texture = choose_arrow;
                sl_arrows[a].display_rect = new Rectangle(0, 0, sl_arrows[a].texture.Width, sl_arrows[a].texture.Height);
                // The arrow's origin is its centre moved down by half the paddle height times the
                // sprite's scale. That scale is still the default here, because sl_paddle[a] has
                // just been created.
                sl_arrows[a].origin = new Vector2(sl_arrows[a].texture.Width / 2f, sl_arrows[a].texture.Height / 2f + (Game1.paddle_list.paddleHeight(ref temp_data) / 2f) * sl_paddle[a].scale);
            }
            
            

            // Bars are a single-pixel texture stretched to 120 by 4 and tinted: yellow for speed,
            // red for armour, blue for spin.
            sl_stat_speed = new DrawableObject();
            sl_stat_speed.color = Color.Yellow;
            sl_stat_speed.texture = Game1.red_pixel;
            sl_stat_speed.display_rect = new Rectangle(0, 0, 120, 4);

            sl_stat_armor = new DrawableObject();
            sl_stat_armor.color = Color.Red;
            sl_stat_armor.texture = Game1.red_pixel;
            sl_stat_armor.display_rect = new Rectangle(0, 0, 120, 4);

            sl_stat_spin = new DrawableObject();
            sl_stat_spin.color = Color.Blue;
            sl_stat_spin.texture = Game1.red_pixel;
            sl_stat_spin.display_rect = new Rectangle(0, 0, 120, 4);

            // Controller help backgrounds for seating and for CPU setup. The CPU one takes its
            // draw rectangle from the seating texture's size.
            sl_controller_buttons = new DrawableObject();
            sl_controller_buttons.texture = content.Load<Texture2D>("bg_playerselect");
            sl_controller_buttons.display_rect = new Rectangle(0, 0, sl_controller_buttons.texture.Width, sl_controller_buttons.texture.Height);
            sl_controller_buttons2 = new DrawableObject();
            sl_controller_buttons2.texture = content.Load<Texture2D>("bg_cpuselect");
            sl_controller_buttons2.display_rect = new Rectangle(0, 0, sl_controller_buttons.texture.Width, sl_controller_buttons.texture.Height);

            sl_paddle_name = new DrawableString(Game1.small_font);
            sl_paddle_name.display_rect = new Rectangle(0, 0, (int)(Game1.screen_width / 10f), 0);

            sl_stat_positions = new Vector2[3];
            for (int i = 0; i < sl_stat_positions.Length; i++)
            {
                sl_stat_positions[i] = new Vector2(0, 27 + 37 * (i + 1));
            }

            // The prompt is centred at three quarters of the screen height; its text is replaced
            // at draw time.
            press_a_to_join = new DrawableString(Game1.score_font, "Press A to Join");
            press_a_to_join.origin = press_a_to_join.stringSize() / 2;
            press_a_to_join.position = new Vector2(Game1.screen_center.X, Game1.screen_height * 3f / 4f);
            #endregion

            #region Credits
            
            // Credits are built last because loadCredits reads man_logo.
            loadCredits();

            #endregion
            
            return true;
        }

        /// <summary>
        /// Fills cheat_codes with one exact button sequence per ch_ index. uCheatCode accepts an
        /// entered sequence only when its length matches and every button matches in order, so a
        /// short code that begins a longer one can still be matched on its own. Adding a cheat
        /// needs a new ch_ constant, a larger array and a case in uCheatCode.
        /// </summary>
        void setUpCheatCodes()
        {
            cheat_codes = new List<Buttons>[11];

            // Cheat 0: Blood
            cheat_codes[ch_blood] = new List<Buttons>();
            cheat_codes[ch_blood].Add(Buttons.A);
            cheat_codes[ch_blood].Add(Buttons.B);
            cheat_codes[ch_blood].Add(Buttons.A);
            cheat_codes[ch_blood].Add(Buttons.X);
            cheat_codes[ch_blood].Add(Buttons.A);
            cheat_codes[ch_blood].Add(Buttons.B);
            cheat_codes[ch_blood].Add(Buttons.B);


            // Cheat 1: SFA
            cheat_codes[ch_sfa] = new List<Buttons>();
            cheat_codes[ch_sfa].Add(Buttons.DPadDown);
            cheat_codes[ch_sfa].Add(Buttons.DPadRight);
            cheat_codes[ch_sfa].Add(Buttons.A);
            cheat_codes[ch_sfa].Add(Buttons.DPadDown);
            cheat_codes[ch_sfa].Add(Buttons.DPadRight);
            cheat_codes[ch_sfa].Add(Buttons.A);
            cheat_codes[ch_sfa].Add(Buttons.DPadDown);
            cheat_codes[ch_sfa].Add(Buttons.DPadRight);
            cheat_codes[ch_sfa].Add(Buttons.A);

            // Cheat 2: Aggie
            cheat_codes[ch_aggie] = new List<Buttons>();
            cheat_codes[ch_aggie].Add(Buttons.DPadLeft);
            cheat_codes[ch_aggie].Add(Buttons.DPadLeft);
            cheat_codes[ch_aggie].Add(Buttons.DPadRight);
            cheat_codes[ch_aggie].Add(Buttons.DPadRight);
            cheat_codes[ch_aggie].Add(Buttons.DPadLeft);
            cheat_codes[ch_aggie].Add(Buttons.DPadLeft);
            cheat_codes[ch_aggie].Add(Buttons.DPadRight);
            cheat_codes[ch_aggie].Add(Buttons.DPadRight);
            cheat_codes[ch_aggie].Add(Buttons.B);
            cheat_codes[ch_aggie].Add(Buttons.A);

            // Cheat 3: Crazy Colors
            cheat_codes[ch_crazy_colors] = new List<Buttons>();
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadLeft);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadRight);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadLeft);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadUp);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadLeft);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadDown);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadLeft);
            cheat_codes[ch_crazy_colors].Add(Buttons.DPadLeft);

            // Cheat 4: Lights Out!
            cheat_codes[ch_ligths_out] = new List<Buttons>();
            cheat_codes[ch_ligths_out].Add(Buttons.DPadDown);
            cheat_codes[ch_ligths_out].Add(Buttons.DPadUp);
            cheat_codes[ch_ligths_out].Add(Buttons.DPadLeft);
            cheat_codes[ch_ligths_out].Add(Buttons.DPadRight);

            // Cheat 5: Animal
            cheat_codes[ch_animal] = new List<Buttons>();
            cheat_codes[ch_animal].Add(Buttons.DPadRight);
            cheat_codes[ch_animal].Add(Buttons.X);
            cheat_codes[ch_animal].Add(Buttons.A);
            cheat_codes[ch_animal].Add(Buttons.DPadRight);

            // Cheat 6: Bounce Sounds!
            cheat_codes[ch_bounce] = new List<Buttons>();
            cheat_codes[ch_bounce].Add(Buttons.B);
            cheat_codes[ch_bounce].Add(Buttons.Y);
            cheat_codes[ch_bounce].Add(Buttons.A);
            cheat_codes[ch_bounce].Add(Buttons.X);
            cheat_codes[ch_bounce].Add(Buttons.A);
            cheat_codes[ch_bounce].Add(Buttons.Y);
            cheat_codes[ch_bounce].Add(Buttons.Y);
            
            // Cheat 7: Double Time
            cheat_codes[ch_double_time] = new List<Buttons>();
            cheat_codes[ch_double_time].Add(Buttons.A);
            cheat_codes[ch_double_time].Add(Buttons.A);
            cheat_codes[ch_double_time].Add(Buttons.B);
            cheat_codes[ch_double_time].Add(Buttons.B);

            // Cheat 8: God Like
            cheat_codes[ch_god_like] = new List<Buttons>();
            cheat_codes[ch_god_like].Add(Buttons.A);
            cheat_codes[ch_god_like].Add(Buttons.Y);
            cheat_codes[ch_god_like].Add(Buttons.X);
            cheat_codes[ch_god_like].Add(Buttons.B);

            // Cheat 9: Matrix
            cheat_codes[ch_maxtrix] = new List<Buttons>();
            cheat_codes[ch_maxtrix].Add(Buttons.A);
            cheat_codes[ch_maxtrix].Add(Buttons.A);
            cheat_codes[ch_maxtrix].Add(Buttons.DPadLeft);
            cheat_codes[ch_maxtrix].Add(Buttons.DPadRight);
            cheat_codes[ch_maxtrix].Add(Buttons.DPadDown);
            cheat_codes[ch_maxtrix].Add(Buttons.B);

            // Cheat 10: Super_AI
            cheat_codes[ch_super_ai] = new List<Buttons>();
            cheat_codes[ch_super_ai].Add(Buttons.A);
            cheat_codes[ch_super_ai].Add(Buttons.A);
            cheat_codes[ch_super_ai].Add(Buttons.X);
            cheat_codes[ch_super_ai].Add(Buttons.Y);
            cheat_codes[ch_super_ai].Add(Buttons.B);
            cheat_codes[ch_super_ai].Add(Buttons.B);
        }

        /// <summary>
        /// Jumps straight to a screen. MAIN puts the cursor on the first entry and sets STAY, so no
        /// cross-fade runs. LOCAL rewinds the local-setup step, timers and option row to the level
        /// carousel. Any other value only changes cur_menu.
        /// </summary>
        public void reset(MENU pos)
        {
            cur_menu = pos;
            switch (pos)
            {
                case MENU.MAIN:
                    man_cursor = 0;
                    prev_menu = MENU.MAIN;
                    cur_menu = pos;
                    cur_state = STATE.STAY;
                    break;
                case MENU.LOCAL:
                    ls_state = LS_STATE.PIC_LEVEL;
                    t_local.resetTimer();
                    ls_change_level.resetTimer();
                    finished = false;
                    ls_cur_option_index = 0;
                    break;
                case MENU.EXIT:
                    break;
            }
        }

        /// <summary>
        /// Per-frame input and logic for the current screen. It returns at once while a cheat
        /// loader has Game1.LOAD_LEVEL set. from_game_timer ticks on every frame, whatever the
        /// screen, and IN_GAME is handled inline below.
        /// </summary>
        public void update()
        {
            if (Game1.LOAD_LEVEL)
                return;

            from_game_timer.updateTimer();
            switch (cur_menu)
            {
                case MENU.SPLASH:
                    uSplash();
                    break;
                case MENU.MAIN:
                    uMain();
                    break;
                case MENU.EXIT:
                    Game1.exiting = true;
                    break;
                case MENU.LOCAL_SETTING:
                    uLocal();
                    break;
                case MENU.CREDIT:
                    uCredit();
                    break;
                case MENU.CHEAT_CODE:
                    uCheatCode();
                    break;
                case MENU.IN_GAME:
                    // Volume follows the remaining fraction of t_in_game: with 0.5 s left of 2 s
                    // it is 0.25 × 0.75, about 0.19.
                    MediaPlayer.Volume = t_in_game.timeLeftPerecnt * .75f;
                    t_in_game.updateTimer();
                    if (t_in_game.timerFinished)
                    {
                        MediaPlayer.Pause();
                        MediaPlayer.Volume = 0;
                        // Copies the option values into level_data just before the match is built.
                        // createGame receives temp_players, which the seating step has already
                        // filled with ready humans and CPUs.
                        level_data.ballCount = ball_count;
                        level_data.score_count = score_limit;
                        level_data.gameDuration = time_limit;
                        Game1.in_menu = false;
                        Game1.createGame(temp_players, level_data);
                    }
                    break;
            }

        }

        /// <summary>
        /// Waits for game.paddle_loading to clear, then switches to MAIN with a CHANGE fade and
        /// starts the menu song, looping at 0.75 volume.
        /// </summary>
        public void uSplash()
        {
            if (!game.paddle_loading)
            {
                Game1.loading_counter = 0;
                prev_menu = MENU.SPLASH;
                cur_menu = MENU.MAIN;
                cur_state = STATE.CHANGE;
                
                MediaPlayer.Play(Game1.song_menu);
                MediaPlayer.Volume = .75f;
                MediaPlayer.IsRepeating = true;
            }
        }

        public void uMain()
        {
            // moveCursorY adds one step from each pad whose direction changed this frame, with up
            // as -1, so two pads pushing down together move two rows.
            int change_dir = moveCursorY(ref holding_dir_y, ref change_dir_y);
            if (change_dir != 0)
                Game1.button_sound.Play(.5f, 0, 0);
            man_cursor += change_dir;
            // Wraps both ways: from 0, a -1 step gives 4 + (-1) = 3, the last entry; from 3, +1
            // gives 4 % 4 = 0.
            if (man_cursor < 0)
                man_cursor = man_buttons.Length + man_cursor;
            else
                man_cursor = man_cursor % man_buttons.Length;
            for (int a = 0; a < input_all.Length; a++)
            {
                input_all[a].updateGamePad();
                // A is ignored during a fade and until from_game_timer has run out. The first pad
                // to press sets CHANGE, so other pads pressing in the same frame are ignored. The
                // target screen comes from man_next_location.
                if (input_all[a].a_state == BUTTON_STATE.PRESSED && cur_state != STATE.CHANGE && from_game_timer.timerFinished)
                {
                    Game1.button_sound.Play();
                    prev_menu = MENU.MAIN;
                    cur_menu = (MENU)man_next_location[man_cursor];
                    cur_state = STATE.CHANGE;
                }
            }
        }

        /// <summary>
        /// Thread body started by uCheatCode. It sets Game1.LOAD_LEVEL, which makes update and draw
        /// return early, while it loads the sound set for just_set_cheat, and it counts each loaded
        /// effect in Game1.loading_counter up to max_load_counter. Only the bounce, blood and
        /// animal cheats load anything. LOAD_LEVEL is cleared at the end in every case.
        /// </summary>
        public void loadCheatCode()
        {
            Game1.setLoadWords();
            Game1.loading_counter = 0;
            switch (just_set_cheat)
            {
                case ch_bounce:
                    Game1.LOAD_LEVEL = true;
                    Game1.max_load_counter = 62;
                    Game1.bounce_sound = new SoundEffect[62];
                    // The files are numbered from 1, so loop index i loads bounce (i + 1), from 1
                    // to 62.
                    for (int i = 0; i < 62; i++)
                    {
                        Game1.bounce_sound[i] = Game1.content_sound.Load<SoundEffect>("Sound/Bounce/bounce (" + (i + 1) + ")");
                        Game1.loading_counter++;
                    }
                    break;
                case ch_blood:
                    Game1.LOAD_LEVEL = true;
                    Game1.max_load_counter = 5;
                    Game1.blood_sound = new SoundEffect[5];
                    Game1.blood_sound[0] = Game1.content_sound.Load<SoundEffect>("Sound/Blood/blood (1)");
                    Game1.loading_counter++;
                    Game1.blood_sound[1] = Game1.content_sound.Load<SoundEffect>("Sound/Blood/blood (2)");
                    Game1.loading_counter++;
                    Game1.blood_sound[2] = Game1.content_sound.Load<SoundEffect>("Sound/Blood/blood (3)");
                    Game1.loading_counter++;
                    Game1.blood_sound[3] = Game1.content_sound.Load<SoundEffect>("Sound/Blood/blood (4)");
                    Game1.loading_counter++;
                    Game1.blood_sound[4] = Game1.content_sound.Load<SoundEffect>("Sound/Blood/blood (5)");
                    Game1.loading_counter++;
                    break;
                case ch_animal:
                    Game1.LOAD_LEVEL = true;
                    Game1.max_load_counter = 17;
                    Game1.animal_sound = new SoundEffect[17];
                    // Same pattern for 17 files, loaded into animal_sound.
                    for (int i = 0; i < 17; i++)
                    {
                        Game1.animal_sound[i] = Game1.content_sound.Load<SoundEffect>("Sound/Wierd/weird (" + (i + 1) + ")");
                        Game1.loading_counter++;
                    }
                    break;
                case ch_double_time:
                    break;
                case ch_god_like:
                    break;
                case ch_maxtrix:
                    break;
                case ch_super_ai:
                    break;
            }
            Game1.LOAD_LEVEL = false;
        }

        /// <summary>
        /// Collects button presses from all four pads into one sequence and, when any pad presses
        /// Start, compares that sequence with every cheat code. Nothing runs while the screen is
        /// fading.
        /// </summary>
        public void uCheatCode()
        {
            if (cur_state == STATE.CHANGE)
            {
                return;
            }

            // Reset List
            if (buttons_pressed == null || buttons_pressed.Count > 50)
            {
                // Starts a fresh list on first use, and whenever more than 50 presses have built
                // up, which is longer than any code.
                buttons_pressed = new List<Buttons>(50);
            }

            // Check if any buttons pressed
            bool start = false;
            // Pads are polled in index order. Back on any pad leaves at once. Start ends the loop,
            // so pads after it are not polled this frame. Otherwise each pad adds at most one
            // button per frame, the first one pressed in the order A, B, X, Y, left, down, right,
            // up.
            for (int i = 0; i < input_all.Length; i++)
            {
                input_all[i].updateGamePad();
                if (input_all[i].back_state == BUTTON_STATE.PRESSED)
                {
                    prev_menu = MENU.CHEAT_CODE;
                    cur_menu = MENU.MAIN;
                    cur_state = STATE.CHANGE;
                    return;
                }
                else if (input_all[i].start_state == BUTTON_STATE.PRESSED)
                {
                    start = true;
                    break;
                }
                else if (input_all[i].a_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.A);
                else if (input_all[i].b_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.B);
                else if (input_all[i].x_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.X);
                else if (input_all[i].y_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.Y);
                else if (input_all[i].dpad_left_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.DPadLeft);
                else if (input_all[i].dpad_down_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.DPadDown);
                else if (input_all[i].dpad_right_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.DPadRight);
                else if (input_all[i].dpad_up_state == BUTTON_STATE.PRESSED)
                    buttons_pressed.Add(Buttons.DPadUp);
            }

            if (start)
            {
                // Check cheats
                bool flag = true;
                // A code matches only when its length equals the entered count and every position
                // holds the same button. The first matching index wins and ends the search. In
                // trial mode no match is accepted.
                for (int a = 0; a < cheat_codes.Length; a++)
                {
                    bool correct = true;
                    //check if lists are the same
                    if (cheat_codes[a].Count != buttons_pressed.Count)
                        correct = false;
                    // The loop stops at the shorter list, so unequal lengths never index past
                    // either end; the count check above has already marked them as wrong.
                    for (int i = 0; i < cheat_codes[a].Count && i < buttons_pressed.Count; i++)
                    {
                        if (cheat_codes[a][i] != buttons_pressed[i])
                        {
                            correct = false;
                            break;
                        }
                    }
                    if (correct && !Guide.IsTrialMode)
                    {
                        just_set_cheat = a;
                        flag = false;
                        Game1.Win.Play(1, 0, 1f);

                        // The loader thread is created before the switch but started after it, so
                        // the cheat flags are set and loadData has rebuilt the menu before any
                        // loading begins.
                        load_cheat_start = new ThreadStart(loadCheatCode);
                        load_cheat = new Thread(load_cheat_start);

                        // Each case sets one Game1 cheat slot, replacing any earlier cheat of the
                        // same kind: cheat_ball for Super AI, Matrix, God Like and Double Time;
                        // cheat_color for SFA, Lights Out, Crazy Colors and Aggie; cheat_sound for
                        // Bounce and Animal. Blood sets both the sound and colour slots. Every
                        // case then rebuilds the menu with loadData.
                        switch (a)
                        {
                            case ch_super_ai:        // Super_AI
                                Game1.cheat_ball = CHEAT_CODE_OTHER.SUPER_AI;
                                loadData();
                                break;
                            case ch_sfa:     // SFA
                                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.SFA;
                                loadData();
                                break;
                            case ch_maxtrix:     // Matrix
                                Game1.cheat_ball = CHEAT_CODE_OTHER.MATRIX;
                                loadData();
                                break;
                            case ch_ligths_out:     // Lights out
                                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.INVIS0_BALL;
                                loadData();
                                break;
                            case ch_god_like:     // God Like
                                Game1.cheat_ball = CHEAT_CODE_OTHER.GOD_LIKE;
                                loadData();
                                break;
                            case ch_double_time:     // Double Time
                                Game1.cheat_ball = CHEAT_CODE_OTHER.DOUBLE_TIME;
                                loadData();
                                break;
                            case ch_crazy_colors:     // Crazy Colors
                                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.CRAZY_COLOR;
                                loadData();
                                break;
                            case ch_bounce:     // Bounce Sounds 
                                Game1.cheat_sound = CHEAT_CODE_SOUND.BOUNCE;
                                loadData();
                                break;
                            case ch_blood:     // Blood
                                Game1.cheat_sound = CHEAT_CODE_SOUND.BLOOD;
                                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.BLOOD;
                                loadData();
                                break;
                            case ch_animal:     // Animal
                                Game1.cheat_sound = CHEAT_CODE_SOUND.WEIRD;
                                loadData();
                                break;
                            case ch_aggie:     // Aggie
                                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.AGGIE;
                                loadData();
                                break;
                        }
                        load_cheat.Start();
                        break;
                    }
                }


                // No match, or trial mode, plays the Pong sound instead. Either way the entered
                // list starts over.
                if (flag)
                    Game1.Pong.Play();

                // Reset List
                buttons_pressed = new List<Buttons>();
            }
        }

        /// <summary>
        /// Checks that both sides have at least one READY human or CPU, reading each slot's side
        /// from level_data.playerSide, and returns an empty string when they do. Otherwise it
        /// returns the message for what is missing: the both-sides text when nobody is ready, the
        /// blue request when only non-blue slots are ready, and the orange request when only blue
        /// is. uLocal treats the empty string as permission to start.
        /// </summary>
        public string errorStart()
        {
            bool RED_PLAYER = false;
            bool BLUE_PLAYER = false;

            for (int a = 0; a < level_data.maxPlayer; a++)
            {
                if (temp_players[a] != null && temp_players[a].player_state == PLAYER_STATE.READY)
                {
                    if (level_data.playerSide(a) == SIDE.BLUE)
                        BLUE_PLAYER = true;
                    else
                        RED_PLAYER = true;
                }

                if (cpu_players[a] != null && cpu_players[a].player_state == PLAYER_STATE.READY)
                {
                    if (level_data.playerSide(a) == SIDE.BLUE)
                        BLUE_PLAYER = true;
                    else
                        RED_PLAYER = true;
                }
            }
            if (!BLUE_PLAYER && !RED_PLAYER)
                return "There are no CPU or human players on either side.\n\nPlease add them to both sides before the match can start.";
            else if (!BLUE_PLAYER)
            {
                if (RED_PLAYER)
                    return "Please add at least one CPU or human player to the BLUE team (right side).";
            }
            else if (BLUE_PLAYER && !RED_PLAYER)
                return "Please add at least one CPU or human player to the ORANGE team (left side).";
            return "";
        }

        /// <summary>
        /// Runs the active local-setup step and returns 4 on every path. Each step waits for
        /// t_local after being entered, and B or Back in a step leads to the step or screen before
        /// it.
        /// </summary>
        public int uLocal()
        {
            
            // Nothing runs while the screen is cross-fading.
            if (cur_state == STATE.CHANGE)
            {
                return 4;
            }
            int change_dir = 0;
            int change_y = 0;
            switch (ls_state)
            {
                case LS_STATE.PIC_LEVEL:
                    // Carousel step. ls_change_level times each slide; while it runs, the else
                    // branch moves every thumbnail, and new input is read only once it has
                    // finished.
                    if (!t_local.updateTimer())
                        break;
                    if (ls_change_level.updateTimer())
                    {
                        // First frame after a slide: the thumbnails are placed once more at the
                        // timer's final percentage, and animation then stops until the next move.
                        if (!finished)
                        {
                            for (int i = 0; i < ls_level_select.Length; i++)
                            {
                                // Thumbnail i moves from (i - ls_prev_level) × spacing to (i -
                                // ls_cur_level) × spacing, plus 480. With a spacing of 400 and a
                                // move from level 0 to 1, thumbnail 1 slides from X 880 to 480 and
                                // thumbnail 0 from 480 to 80.
                                float start = (i - ls_prev_level) * ls_level_dis;
                                float end = (i - ls_cur_level) * ls_level_dis;
                                ls_level_select[i].position.X = MathHelper.Lerp(start, end, ls_change_level.timePassedPercent) + 480;
                                if (ls_change_level.timePassedPercent >= .8f)
                                    start = 1;
                            }
                            finished = true;
                        }  
                        ls_prev_level = ls_cur_level;
                        // moveCursorX returns -1 for right, so the sign is flipped to make right
                        // +1; the vertical tracking arrays are the ones passed here. A larger sum
                        // from several pads is cut to a single step.
                        change_y = -moveCursorX(ref holding_dir_y, ref change_dir_y);
                        if (change_y != 0)
                        {
                            Game1.button_sound.Play(.5f, 0, 0);
                            if (change_y > 0)
                                change_y = 1;
                            else
                                change_y = -1;
                        }
                        ls_cur_level += change_y;
                        
                        // The carousel clamps at both ends instead of wrapping.
                        if (ls_cur_level < 0)
                            ls_cur_level = 0;
                        else if (ls_cur_level >= ls_level_select.Length)
                            ls_cur_level = ls_level_select.Length - 1;
                        // A move restarts the slide, and A and B are not checked until the
                        // carousel stops.
                        if (ls_cur_level != ls_prev_level)
                        {
                            ls_change_level.resetTimer();
                            finished = false;
                        }
                        else
                        {
                            // A opens the options step for this level with defaults: half the
                            // level's max balls, at least 1 (1 ball gives 1, 6 give 3), and the
                            // minimum time and score. In trial mode only levels 0, 1, 4 and 5 can
                            // be chosen; on the others A only resets the option row.
                            if (buttonPressed(Buttons.A))
                            {
                                if (!Guide.IsTrialMode)
                                {
                                    Game1.button_sound.Play();
                                    t_local.resetTimer();
                                    ls_state = LS_STATE.SET_VARIABLES;
                                    level_data.levelIndex = ls_cur_level;
                                    ball_count = level_data.maxBalls / 2;
                                    if (ball_count == 0)
                                        ball_count = 1;
                                    time_limit = tl_min;
                                    score_limit = sl_min;
                                }
                                else if (ls_cur_level == 0 || ls_cur_level == 1 || ls_cur_level == 5 || ls_cur_level == 4)
                                {
                                    Game1.button_sound.Play();
                                    t_local.resetTimer();
                                    ls_state = LS_STATE.SET_VARIABLES;
                                    level_data.levelIndex = ls_cur_level;
                                    ball_count = level_data.maxBalls / 2;
                                    if (ball_count == 0)
                                        ball_count = 1;
                                    time_limit = tl_min;
                                    score_limit = sl_min;
                                }
                                ls_cur_option_index = 0;
                            }
                            // B returns to the main menu with a cross-fade.
                            if (buttonPressed(Buttons.B))
                            {
                                Game1.button_sound.Play();
                                cur_menu = MENU.MAIN;
                                prev_menu = MENU.LOCAL_SETTING;
                                cur_state = STATE.CHANGE;
                                t_local.resetTimer();
                            }

                        }
                    }
                    else
                    {
                        for (int i = 0; i < ls_level_select.Length; i++)
                        {
                            float start = (i - ls_prev_level) * ls_level_dis;
                            float end = (i - ls_cur_level) * ls_level_dis;
                            ls_level_select[i].position.X = MathHelper.Lerp(start, end, ls_change_level.timePassedPercent) + 480;
                            if (ls_change_level.timePassedPercent >= .8f)
                                start = 1;
                        }
                    }
                    break;
                // Options step: up and down pick a row, wrapping over the five rows, and left and
                // right change the selected row's value.
                case LS_STATE.SET_VARIABLES:
                    if (!t_local.updateTimer())
                        break;
                    change_y = moveCursorY(ref holding_dir_y, ref change_dir_y);
                    ls_cur_option_index += change_y;
                    // moveCursorX gives -1 for right, so each case below negates it to make right
                    // raise a value.
                    change_dir = moveCursorX(ref holding_dir_x, ref change_dir_x);
                    if (change_dir != 0 || change_y != 0)
                    {
                        Game1.button_sound.Play(.5f, 0, 0);
                    }
                    // Wraps: from row 0, -1 gives 5 + (-1) = 4; from row 4, +1 gives 0.
                    if (ls_cur_option_index < 0)
                        ls_cur_option_index = ls_options.Length + ls_cur_option_index;
                    else
                        ls_cur_option_index %= ls_options.Length;
                    switch (ls_cur_option_index)
                    {
                        case (int)LS_OPTION.BALL_COUNT:
                            // The property adds its argument, so a zero step keeps the current
                            // value. level_data receives the result on every frame this row is
                            // selected.
                            ballCount = -change_dir;
                            level_data.ballCount = ballCount;
                            break;
                        case (int)LS_OPTION.SCORE_LIMIT:
                            // The score moves in steps of five.
                            scoreLimit = -change_dir * 5;
                            level_data.score_count = scoreLimit;
                            break;
                        case (int)LS_OPTION.TIME_LIMIT:
                            timeLimit = -change_dir;
                            level_data.gameDuration = time_limit;
                            break;
                        case (int)LS_OPTION.DIFFICULTY:  
                            // Difficulty steps through level_data's property, which keeps its own
                            // range. The Matrix cheat forces it back to EASY on every frame.
                            level_data.Difficulty = -change_dir + level_data.Difficulty;
                            
                            if (Game1.cheat_ball == CHEAT_CODE_OTHER.MATRIX)
                            {
                                level_data.Difficulty = (int)DIFFICULTY.EASY;
                            }

                            break;
                        case (int)LS_OPTION.OK:
                            // A on OK starts seating. The banner timer restarts, the chosen
                            // thumbnail becomes the backdrop, CPU mode is turned off, and
                            // setLocationNames allocates fresh seat arrays, dropping any earlier
                            // joins.
                            if (buttonPressed(Buttons.A))
                            {
                                Game1.button_sound.Play();
                                t_local.resetTimer();
                                ls_state = LS_STATE.SELECT_LOCATION;
                                show_screen_overlay.resetTimer();
                                sl_choosen_floor.texture = ls_level_select[ls_cur_level].texture;
                                setCPU = false;
                                setLocationNames();
                            }
                            break;
                    }

                    // Labels and values are refreshed every frame, so the text always matches the
                    // fields.
                    setLevelText();
                    // B goes back to the carousel, which stays on the level already chosen.
                    if (buttonPressed(Buttons.B))
                    {
                        Game1.button_sound.Play();
                        t_local.resetTimer();
                        ls_state = LS_STATE.PIC_LEVEL;
                    }
                    break;

                // Seating step. After the banner, players join and pick seats until someone
                // presses Start; that player then adds CPUs before the match begins.
                case LS_STATE.SELECT_LOCATION:

                    if (!t_local.updateTimer())
                        break;
                    show_screen_overlay.updateTimer();
                    if (show_screen_overlay.timerFinished)
                    {
                        if (!setCPU)
                        {
                            uLocalSelectLocation();

                            // Back from any pad returns to the options step; the seat arrays
                            // remain until OK reallocates them.
                            if (buttonPressed(Buttons.Back))
                            {
                                Game1.button_sound.Play();
                                t_local.resetTimer();
                                ls_state = LS_STATE.SET_VARIABLES;
                            }

                        }
                        else
                        {

                            // skip_addCPU is set when no slot was left for a CPU, so the start
                            // checks run without CPU setup.
                            if (!skip_addCPU)
                                addCpu();  // Add CPU for p1
                            // The match starts on the chooser's Start press, but only while their
                            // CPU cursor is in the pos state rather than choosing a paddle.
                            if (skip_addCPU || (setCPU && temp_players[chosen_player_index] != null &&
                                        temp_players[chosen_player_index].input.start_state == BUTTON_STATE.PRESSED &&
                                        temp_players[chosen_player_index].current_cpu_state == CPU_STATE.pos))
                            {
                                string error_find = errorStart();
                                if (error_find == "")
                                {
                                    if (!skip_addCPU)
                                    {
                                        Game1.button_sound.Play();
                                    }
                                    // Valid start: fade to IN_GAME, where update runs the music
                                    // fade and then creates the match.
                                    prev_menu = MENU.LOCAL_SETTING;
                                    cur_menu = MENU.IN_GAME;
                                    cur_state = STATE.CHANGE;
                                    timer_between.resetTimer();

                                    // Humans who never reached READY are removed, then each READY
                                    // CPU takes its slot in temp_players, the array createGame
                                    // receives.
                                    for (int i = 0; i < temp_players.Length; i++)
                                    {
                                        if (temp_players[i] != null)
                                            if (temp_players[i].player_state != PLAYER_STATE.READY)
                                                temp_players[i] = null;
                                    }
                                    for (int i = 0; i < temp_players.Length; i++)
                                    {
                                        if (cpu_players[i] != null && cpu_players[i].player_state == PLAYER_STATE.READY)
                                        {
                                            temp_players[i] = cpu_players[i];
                                        }
                                    }
                                }
                                else if (!Guide.IsVisible)
                                {
                                    // Invalid start: the returned message is shown in a Guide box,
                                    // opened only when no Guide screen is visible, so later frames
                                    // do not open another. goBack clears OK when the box
                                    // completes.
                                    AsyncCallback start = new AsyncCallback(goBack);
                                    OK = true;
                                    Guide.BeginShowMessageBox("Sorry for the Inconvenience.", error_find, new string[] { "Ok" }, 0, MessageBoxIcon.Error, start, new object());
                                }

                            }
                        }
                    }
                    break;
            }
            return 4;
        }

        /// <summary>
        /// Per-frame seating for human players, one slot at a time in index order. An occupied slot
        /// follows a small state machine: choose a seat, choose a paddle, ready. An empty slot
        /// accepts a new player from any free pad pressing A. A Start press from any seated player
        /// switches to CPU setup and ends the pass for that frame.
        /// </summary>
        public void uLocalSelectLocation()
        {
#region new updating Players
            // Clears every player_has_moved flag before any slot is processed.
            for (int a = 0; a < temp_players.Length; a++)
            {
                if (temp_players[a] != null)
                    temp_players[a].player_has_moved = false;
            }

            for (int a = 0; a < temp_players.Length; a++)
            {
                if (temp_players[a] != null)
                {
                    // A pad that updateGamePad reports as gone frees its controller index and its
                    // slot.
                    if (!temp_players[a].updateGamePad())
                    {
                        Game1.index_in_use[(int)temp_players[a].controller_index] = false;
                        temp_players[a] = null;
                    }
                    else
                    {
                        int change_pad;
                        switch (temp_players[a].player_state)
                        {
                            case PLAYER_STATE.SELECT_LOCATION: // Show all platforms
                                // Choosing a seat: A confirms it and moves on to paddle choice, B
                                // removes the player and frees the pad, and anything else may move
                                // the seat.
                                if (temp_players[a].input.a_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    temp_players[a].player_state = PLAYER_STATE.SELECT_PADDLE;
                                    break;
                                }
                                else if (temp_players[a].input.b_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    Game1.index_in_use[(int)temp_players[a].controller_index] = false;
                                    temp_players[a] = null;   // player can leave game
                                    break;
                                }
                                else if (temp_players[a] == null)
                                    break;
                                updatePosition(a);
                                break;
                            case PLAYER_STATE.SELECT_PADDLE:
                                
                                // Choosing a paddle: A marks the player READY, B goes back to seat
                                // choice, and left or right cycles the paddle.
                                if (temp_players[a].input.a_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    temp_players[a].player_state = PLAYER_STATE.READY; // Player is ready
                                    break;
                                }
                                else if (temp_players[a].input.b_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    temp_players[a].player_state = PLAYER_STATE.SELECT_LOCATION; // Player can go back
                                    break;
                                }
                                // A held direction repeats through moveCursorX's counter. The
                                // index wraps: with 8 paddles, 7 + 1 gives 0 and 0 - 1 gives 7.
                                change_pad = -moveCursorX(ref holding_dir_x, ref change_dir_x, temp_players[a].controller_index, ref holding_dir_length_x);
                                if (change_pad > 0)
                                {
                                    Game1.button_sound.Play(.5f, 0, 0);
                                    temp_players[a].paddle_index = (temp_players[a].paddle_index + 1) % PaddleList.paddle_count;

                                }
                                else if (change_pad < 0)
                                {
                                    Game1.button_sound.Play(.5f, 0, 0);
                                    temp_players[a].paddle_index--;
                                    if (temp_players[a].paddle_index < 0)
                                        temp_players[a].paddle_index = PaddleList.paddle_count - 1;
                                }

                                break;
                            case PLAYER_STATE.READY:
                                // READY reads the raw pad B state, which stays pressed as long as
                                // B is held, then resets the player's pressed_button timer.
                                if (temp_players[a].controller.Buttons.B == ButtonState.Pressed)
                                {
                                    Game1.button_sound.Play();
                                    temp_players[a].player_state = PLAYER_STATE.SELECT_PADDLE;
                                    temp_players[a].pressed_button.resetTimer();
                                }
                                break;
                        }
                    }

                    // The null check is needed because B or updatePosition may have emptied slot a
                    // earlier in this pass.
                    if (temp_players[a] != null && temp_players[a].input.start_state == BUTTON_STATE.PRESSED)
                    {
                        // Start makes this player the CPU chooser. Every seated player not yet
                        // READY is sent back to seat choice, and the CPU cursor starts at the
                        // first slot that is empty or not READY.
                        chosen_player_index = a;
                        temp_players[a].current_cpu_index = -1;
                        Game1.button_sound.Play();
                        show_screen_overlay.resetTimer();
                        setCPU = true;
                        for (int i = 0; i < temp_players.Length; i++)
                        {
                            if (temp_players[i] != null)
                            {
                                if (temp_players[i].player_state != PLAYER_STATE.READY)
                                {
                                    temp_players[i].player_state = PLAYER_STATE.SELECT_LOCATION;
                                    if (temp_players[a].current_cpu_index == -1)
                                        temp_players[a].current_cpu_index = i;
                                }
                            }
                            else
                            {
                                if (temp_players[a].current_cpu_index == -1)
                                    temp_players[a].current_cpu_index = i;
                            }
                        }
                        // With no such slot, the skip is flagged and the banner ends at once, so
                        // uLocal tries to start the match on the next frame.
                        if (temp_players[a].current_cpu_index == -1)
                        {
                            skip_addCPU = true;
                            show_screen_overlay.finishTimer();
                        }
                        else
                            skip_addCPU = false;
                        return;
                    }

                } 
                // Add player
                else
                {
                    // Empty slot: buttonPressed reports the lowest-numbered pad holding A, and a
                    // new Player is made only if that pad is not already in use. A Player whose
                    // player field is null is discarded, and the slot stays empty.
                    PlayerIndex player_temp;
                    if (buttonPressed(Buttons.A, out player_temp) && temp_players[a] == null && !Game1.indexInUse(player_temp))
                    {
                        temp_players[a] = new Player(player_temp);
                        if (temp_players[a].player != null)
                        {
                            temp_players[a].updateGamePad();
                            // New players start on seat choice with the middle paddle, for example
                            // index 4 of 8 by integer division.
                            temp_players[a].player_index = a;
                            temp_players[a].player_state = PLAYER_STATE.SELECT_LOCATION;
                            temp_players[a].paddle_index = PaddleList.paddle_count / 2;
                            Game1.button_sound.Play();
                        }
                        else
                        {
                            temp_players[a] = null;
                        }
                    }
                }
            }
#endregion
        }

        /// <summary>
        /// CPU setup for the chooser in chosen_player_index, run each frame after the banner. Every
        /// seated pad is still polled for disconnects, but only the chooser's input moves the CPU
        /// cursor, places CPUs and picks their paddles.
        /// </summary>
        public void addCpu()
        {
            for (int a = 0; a < temp_players.Length; a++)
            {
                if (temp_players[a] != null)
                {
                    // Updates Gamepad, removes disconnected gamepad if not the player who is mid select.
                    if (!temp_players[a].updateGamePad())
                    {
                        Game1.index_in_use[(int)temp_players[a].controller_index] = false;
                        if (temp_players[a].player_state == PLAYER_STATE.READY || a == chosen_player_index)
                        {
                            revmoveCPUs();
                            setCPU = false;
                            show_screen_overlay.resetTimer();
                            return;
                        }
                        else
                            temp_players[a] = null;             // Client Disconnected
                    }
                    // Only setting player will control this part, skip all else.
                    if (a == chosen_player_index)
                    {
                        int cpu_index = temp_players[a].current_cpu_index;
                        // Back cancels CPU setup in the same way.
                        if (temp_players[a].input.back_state == BUTTON_STATE.PRESSED)
                        {
                            Game1.button_sound.Play();
                            revmoveCPUs();
                            setCPU = false;
                            show_screen_overlay.resetTimer();
                            return;
                        }
                        switch (temp_players[a].current_cpu_state)
                        {
                            case CPU_STATE.pos:
                                // A on a slot with no CPU places one and moves to paddle choice,
                                // unless a READY human holds the slot, in which case the rest of
                                // this iteration is skipped.
                                if (temp_players[a].input.a_state == BUTTON_STATE.PRESSED && cpu_players[cpu_index] == null)
                                {
                                    if (temp_players[cpu_index] != null)
                                    {
                                        if (temp_players[cpu_index].player_state == PLAYER_STATE.READY)
                                        {
                                            continue;
                                        }
                                    }
                                    Game1.button_sound.Play();
                                    cpu_players[cpu_index] = new CPU();
                                    temp_players[a].current_cpu_state = CPU_STATE.paddle;
                                }
                                else if (temp_players[a].input.b_state == BUTTON_STATE.PRESSED && cpu_players[cpu_index] != null)
                                {
                                    // B on a slot that holds a CPU removes it.
                                    Game1.button_sound.Play();
                                    cpu_players[cpu_index] = null;
                                }
                                else
                                {
                                    // Otherwise the cursor may move. Right makes moveCursorX
                                    // return -1, so the target is the current index + 1.
                                    // changePosition uses only the direction and skips slots held
                                    // by READY humans.
                                    temp_players[a].current_cpu_index = changePosition(temp_players[a].current_cpu_index, temp_players[a].current_cpu_index - moveCursorX(ref holding_dir_x, ref change_dir_x, temp_players[a].controller_index, ref holding_dir_length_x));
                                }
                                break;
                            case CPU_STATE.paddle:
                                // Paddle choice for the CPU under the cursor, which exists because
                                // entering this state created it. A marks it READY and returns the
                                // cursor to pos, B deletes it, and left or right cycles its paddle
                                // with wrap.
                                if (temp_players[a].input.a_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    cpu_players[cpu_index].player_state = PLAYER_STATE.READY;
                                    temp_players[a].current_cpu_state = CPU_STATE.pos;
                                }
                                else if (temp_players[a].input.b_state == BUTTON_STATE.PRESSED)
                                {
                                    Game1.button_sound.Play();
                                    temp_players[a].current_cpu_state = CPU_STATE.pos;
                                    cpu_players[cpu_index] = null;
                                }
                                else
                                {
                                    int change_pad;
                                    change_pad = -moveCursorX(ref holding_dir_x, ref change_dir_x, temp_players[a].controller_index, ref holding_dir_length_x);
                                    if (change_pad > 0)
                                    {
                                        Game1.button_sound.Play(.5f, 0, 0);
                                        cpu_players[cpu_index].paddle_index = (cpu_players[cpu_index].paddle_index + 1) % PaddleList.paddle_count;
                                    }
                                    else if (change_pad < 0)
                                    {
                                        Game1.button_sound.Play(.5f, 0, 0);
                                        cpu_players[cpu_index].paddle_index--;
                                        if (cpu_players[cpu_index].paddle_index < 0)
                                            cpu_players[cpu_index].paddle_index = PaddleList.paddle_count - 1;
                                    }
                                }
                                break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Undoes CPU setup: if the chooser is still seated, their cursor returns to pos at index
        /// -1, and every CPU is removed, including those already READY.
        /// </summary>
        public void revmoveCPUs()
        {
            if (temp_players[chosen_player_index] != null)
            {
                temp_players[chosen_player_index].current_cpu_state = CPU_STATE.pos;
                temp_players[chosen_player_index].current_cpu_index = -1;
            }
            for (int a = 0; a < cpu_players.Length; a++)
            {
                cpu_players[a] = null;
            }
        }

        /// <summary>
        /// Moves a CPU cursor one slot from cur_pos toward new_pos, wrapping around temp_players
        /// and skipping slots held by READY humans; only the direction counts. It always stops,
        /// because coming back round to cur_pos is accepted. With four slots, cur_pos 1, slot 2
        /// READY and slot 3 empty, a forward move returns 3. If every other slot is READY, the
        /// result is cur_pos. Equal inputs return cur_pos with no sound.
        /// </summary>
        public int changePosition(int cur_pos, int new_pos)
        {
            
	        int move = cur_pos;
	        int position = (cur_pos - new_pos);
	        bool flag = false;
	        // A negative difference means new_pos is higher, so the cursor steps forward.
	        if(position < 0)
	        {
                Game1.button_sound.Play(.5f, 0, 0);
		        while(!flag)
		        {
			        move = (move+1)%temp_players.Length;
			        flag = true;
			        if(temp_players[move] != null)
			        {
				        if(temp_players[move].player_state == PLAYER_STATE.READY && move != cur_pos)
					        flag = false;
			        }
		        }
	        }
	        else if(position > 0)
	        {
                Game1.button_sound.Play(.5f, 0, 0);
		        while(!flag)
		        {
			        move = (move-1);
			        if(move< 0)
				        move = temp_players.Length-1;
			        flag = true;
			        if(temp_players[move] != null)
			        {
				        if(temp_players[move].player_state == PLAYER_STATE.READY && move != cur_pos)
					        flag = false;
			        }
		        }
	        }
	        return move;
        }

        /// <summary>
        /// Callback passed to Guide.BeginShowMessageBox; it clears OK when the box completes.
        /// </summary>
        public void goBack(IAsyncResult result)
        {
            OK = false;
        }

        /// <summary>
        /// Counts the true entries in cur_indexs.
        /// </summary>
        private int playerCount()
        {
            int a = 0;
            for (int i = 0; i < cur_indexs.Length; i++)
            {
                if (cur_indexs[i])
                    a++;
            }
            return a;
        }

        /// <summary>
        /// Scrolls the credits, and leaves on Back, B, X, Y or Start from any pad, returning 3 in
        /// that case and 6 otherwise. Leaving calls loadCredits, so the next visit starts from the
        /// bottom again.
        /// </summary>
        public int uCredit()
        {

            int change_dir = 0;
            for (int a = 0; a < input_all.Length; a++)
            {
                input_all[a].updateGamePad();
                if (input_all[a].back_state == BUTTON_STATE.PRESSED || input_all[a].b_state == BUTTON_STATE.PRESSED ||
                    input_all[a].x_state == BUTTON_STATE.PRESSED || input_all[a].y_state == BUTTON_STATE.PRESSED ||
                    input_all[a].start_state == BUTTON_STATE.PRESSED)
                {
                    Game1.button_sound.Play();
                    prev_menu = MENU.CREDIT;
                    cur_menu = MENU.MAIN;
                    cur_state = STATE.CHANGE;
                    loadCredits();
                    return 3;
                }
                // Each pad's stick Y is scaled by -5 and truncated on its own, so a full push up
                // adds -5 and a small tilt of 0.1 adds nothing.
                change_dir += (int)(input_all[a].left_stick_direction.Y * -5);
            }

            // Rows move up by speed pixels per frame: 1 with no input, 6 with one stick fully up,
            // and -4, scrolling back down, with one stick fully down.
            int speed = credit_speed - change_dir;
            Color left = Game1.COLOR_LEFT;
            Color right = Game1.COLOR_RIGHT;
            // Colours are reapplied every frame from Game1's team colours.
            for (int a = 0; a < credit_titles.Length; a++)
            {
                credit_titles[a].color = left;
                credit_names[a].color = right;
                credit_titles[a].position.Y -= speed;
                credit_names[a].position.Y -= speed;
                credit_headers[a].position.Y -= speed;
            }
            credit_logo.position.Y -= credit_speed - change_dir;
            return 6;
        }

        /// <summary>
        /// True when the button is held on any of the four pads, read directly from GamePad state.
        /// It reports the held state, not a fresh press, so it stays true on every frame the button
        /// is down.
        /// </summary>
        public bool buttonPressed(Buttons button)
        {
            for (int a = 0; a < 4; a++)
            {
                if (Microsoft.Xna.Framework.Input.GamePad.GetState((PlayerIndex)a).IsButtonDown(button))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Same check, also reporting the lowest pad that holds the button. When it returns false,
        /// index is left one past the last pad, so callers must test the result first.
        /// </summary>
        public bool buttonPressed(Buttons button, out PlayerIndex index)
        {
            for (index = 0; (int)index < 4; index++)
            {
                if (Microsoft.Xna.Framework.Input.GamePad.GetState(index).IsButtonDown(button))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// One-step vertical input from every pad. A pad counts as up when its left stick Y is
        /// above 0.5 or D-pad up is pressed, and as down below -0.5 or with D-pad down; it stores
        /// -1 for up, 1 for down and 0 otherwise. Only pads whose stored value changed this frame
        /// add it to the result, so a push returns ±1 once, while holding and releasing both return
        /// 0. The arrays need at least four entries.
        /// </summary>
        public int moveCursorY(ref int[] holding_dir, ref bool[] change_dir)
        {
            int j = 0;

            for (PlayerIndex i = 0; (int)i < 4; i++)
            {
                int temp = holding_dir[j];
                if (Microsoft.Xna.Framework.Input.GamePad.GetState(i).ThumbSticks.Left.Y > .5f ||
                    Microsoft.Xna.Framework.Input.GamePad.GetState(i).DPad.Up == ButtonState.Pressed)
                {
                    holding_dir[j] = -1;
                }
                else if (Microsoft.Xna.Framework.Input.GamePad.GetState(i).ThumbSticks.Left.Y < -.5f ||
                    Microsoft.Xna.Framework.Input.GamePad.GetState(i).DPad.Down == ButtonState.Pressed)
                {
                    holding_dir[j] = 1;
                }
                else
                {
                    holding_dir[j] = 0;
                }
                if (temp != holding_dir[j])
                    change_dir[j] = true;
                else
                    change_dir[j] = false;
                j++;
            }

            int change_pad = 0;
            j = 0;
            for (; j < change_dir.Length; j++)
            {
                if (change_dir[j])
                {
                    change_pad += holding_dir[j];
                }
            }


            return change_pad;
        }

        /// <summary>
        /// Sum of the per-pad moveCursorX over all four pads. It always passes holding_dir_length_x
        /// as the repeat counter, so repeat timing is shared with every other horizontal caller.
        /// </summary>
        public int moveCursorX(ref int[] holding_dir, ref bool[] change_dir)
        {
            int change_pad;

            change_pad = 0;
            for (PlayerIndex i = 0; (int)i < 4; i++)
            {
                change_pad += moveCursorX(ref holding_dir, ref change_dir, i, ref holding_dir_length_x);
            }
            

            return change_pad;
        }

        /// <summary>
        /// Horizontal input for one pad, with repeat. Right (stick X above 0.5 or D-pad right) is
        /// stored as -1 and left as 1, the opposite of the stick's sign, so callers negate the
        /// result. The first frame of a push returns that value; while the direction is held,
        /// holding_dir_amount grows by one per frame toward the same sign.
        /// </summary>
        public int moveCursorX(ref int[] holding_dir, ref bool[] change_dir, PlayerIndex index, ref int[] holding_dir_amount)
        {
            int change_pad = 0;
            int j = (int)index;

            int temp = holding_dir[j];
            if (Microsoft.Xna.Framework.Input.GamePad.GetState(index).ThumbSticks.Left.X > .5f ||
                Microsoft.Xna.Framework.Input.GamePad.GetState(index).DPad.Right == ButtonState.Pressed)
            {
                holding_dir[j] = -1;
                if (temp == -1)
                    holding_dir_amount[j] = holding_dir_amount[j] - 1;
                else
                    holding_dir_amount[j] = 0;
            }
            else if (Microsoft.Xna.Framework.Input.GamePad.GetState(index).ThumbSticks.Left.X < -.5f ||
                Microsoft.Xna.Framework.Input.GamePad.GetState(index).DPad.Left == ButtonState.Pressed)
            {
                holding_dir[j] = 1;
                if (temp == 1)
                    holding_dir_amount[j] = holding_dir_amount[j] + 1;
                else
                    holding_dir_amount[j] = 0;
            }
            else
            {
                holding_dir[j] = 0;
                holding_dir_amount[j] = 0;
            }
            if (temp != holding_dir[j])
                change_dir[j] = true;
            else
                change_dir[j] = false;

            change_pad = 0;
            if (change_dir[j])
            {
                change_pad += holding_dir[j];
            }
            // Repeat for a held left push: the counter reaches 17 on the 18th frame, which adds
            // one step and halves the counter to 8; it reaches 17 again 9 frames later, so repeats
            // then come every 9 frames. Right mirrors this with negative counts, since C#
            // truncates -17 / 2 to -8.
            if (holding_dir_amount[j] > 16)
            {
                change_pad++;
                holding_dir_amount[j] = holding_dir_amount[j] / 2;
            }
            else if (holding_dir_amount[j] < -16)
            {
                change_pad--;
                holding_dir_amount[j] = holding_dir_amount[j] / 2;
            }
            return change_pad;
        }

        /// <summary>
        /// Single-pad form of moveCursorY: the same rule of up -1 and down 1, reported only on
        /// change, with no repeat, touching only this pad's entries.
        /// </summary>
        public int moveCursorY(ref int[] holding_dir, ref bool[] change_dir, PlayerIndex index)
        {
            int change_pad;
            int j = (int) index;

            int temp = holding_dir[j];
            if (Microsoft.Xna.Framework.Input.GamePad.GetState(index).ThumbSticks.Left.Y > .5f ||
                Microsoft.Xna.Framework.Input.GamePad.GetState(index).DPad.Up == ButtonState.Pressed)
            {
                holding_dir[j] = -1;
            }
            else if (Microsoft.Xna.Framework.Input.GamePad.GetState(index).ThumbSticks.Left.Y < -.5f ||
                Microsoft.Xna.Framework.Input.GamePad.GetState(index).DPad.Down == ButtonState.Pressed)
            {
                holding_dir[j] = 1;
            }
            else
            {
                holding_dir[j] = 0;
            }
            if (temp != holding_dir[j])
                change_dir[j] = true;
            else
                change_dir[j] = false;


            change_pad = 0;
            if (change_dir[j])
            {
                change_pad += holding_dir[j];
            }

            return change_pad;
        }

        /// <summary>
        /// Moves a seated player between slots while they choose a seat. Left or right steps to the
        /// next free slot in that direction, wrapping. The right trigger on a first-half slot and
        /// the left trigger on a second-half slot jump to the other half. The player object moves
        /// to the new index and the old index is cleared, so the caller's slot no longer holds the
        /// player.
        /// </summary>
        public void updatePosition(int index)
        {
            if (temp_players[index] != null )
            {
                int change_y = -moveCursorX(ref holding_dir_x, ref change_dir_x, temp_players[index].controller_index, ref holding_dir_length_x);

                if (change_y > 0)
                {
                    Game1.button_sound.Play();
                    int new_place = index;
                    bool found = false;
                    // Up to maxPlayer steps, accepting the first empty slot or the player's own.
                    // With four slots, the player in slot 1 and slot 2 taken, the move lands on 3.
                    // If every other slot is taken, the last step comes back to the starting slot
                    // and nothing changes.
                    for (int a = level_data.maxPlayer; !found && a > 0; a--)
                    {
                        new_place = (new_place + 1) % level_data.maxPlayer;
                        if (temp_players[new_place] == null || temp_players[index] == temp_players[new_place])
                            found = true;
                    }
                    temp_players[new_place] = temp_players[index];
                    if (new_place != index)
                        temp_players[index] = null;
                }
                else if (change_y < 0)
                {
                    Game1.button_sound.Play();
                    int new_place = index;
                    bool found = false;
                    for (int a = level_data.maxPlayer; !found && a > 0; a--)
                    {
                        new_place--;
                        if (new_place < 0)
                            new_place = level_data.maxPlayer - 1;
                        if (temp_players[new_place] == null || temp_players[index] == temp_players[new_place])
                            found = true;
                    }
                    temp_players[new_place] = temp_players[index];
                    if (new_place != index)
                        temp_players[index] = null;
                }
                else
                {
                    // Right trigger from the first half (index below maxPlayer / 2): the search
                    // starts at slot maxPlayer / 2 and wraps. With four slots it tries 2, 3, 0 and
                    // 1 and takes the first empty one, so when both right slots are full it can
                    // settle on the free left slot; with none free the player stays.
                    if (temp_players[index].controller.Triggers.Right > .5f && index < level_data.maxPlayer / 2f)
                    {
                        int new_place = (level_data.maxPlayer / 2) - 1;
                        bool found = false;
                        for (int a = level_data.maxPlayer - 1; !found && a >= 0; a--)
                        {
                            new_place = (new_place + 1) % level_data.maxPlayer;
                            if (temp_players[new_place] == null)
                                found = true;
                        }
                        if (!found)
                            new_place = index;
                        temp_players[new_place] = temp_players[index];
                        if (new_place != index)
                            temp_players[index] = null;
                    }
                    else if (temp_players[index].controller.Triggers.Left > .5f && index >= level_data.maxPlayer / 2f)
                    {
                        // Left trigger from the second half: searches upward from slot 0 for the
                        // first empty slot and stays put if there is none.
                        int new_place = -1;
                        bool found = false;
                        for (int a = level_data.maxPlayer - 1; !found && a >= 0; a--)
                        {
                            new_place = (new_place + 1) % level_data.maxPlayer;
                            if (temp_players[new_place] == null)
                                found = true;
                        }
                        if (!found)
                            new_place = index;
                        temp_players[new_place] = temp_players[index];
                        if (new_place != index)
                            temp_players[index] = null;
                    }
                }
            }
        }

        /// <summary>
        /// Writes every option label from ls_option_words and every value from the current fields,
        /// with the time followed by min, then places each value again using the same formula as
        /// loadData, because a label's width moves its value.
        /// </summary>
        public void setLevelText()
        {
            ls_options[(int)LS_OPTION.DIFFICULTY].text = ls_option_words[(int)LS_OPTION.DIFFICULTY];
            ls_option_amount[(int)LS_OPTION.DIFFICULTY].text = level_data.difficultyText;
            ls_options[(int)LS_OPTION.BALL_COUNT].text = ls_option_words[(int)LS_OPTION.BALL_COUNT];
            ls_option_amount[(int)LS_OPTION.BALL_COUNT].text = "" + ball_count;
            ls_options[(int)LS_OPTION.TIME_LIMIT].text = ls_option_words[(int)LS_OPTION.TIME_LIMIT];
            ls_option_amount[(int)LS_OPTION.TIME_LIMIT].text = "" + time_limit + " min";
            ls_options[(int)LS_OPTION.SCORE_LIMIT].text = ls_option_words[(int)LS_OPTION.SCORE_LIMIT];
            ls_option_amount[(int)LS_OPTION.SCORE_LIMIT].text = "" + score_limit;

            for (int a = 0; a < ls_option_amount.Length; a++)
            {
                ls_option_amount[a].position = ls_options[a].position;
                ls_option_amount[a].position.X += ls_options[a].stringSize().X + ls_option_distance[a] + 14 + 6;
                ls_option_amount[a].origin = new Vector2(ls_option_amount[a].stringSize().X / 2, 0);
            }
        }

        /// <summary>
        /// Allocates all seat state for the chosen level's maxPlayer, so level_data must already
        /// point at that level. temp_players, cpu_players, Game1.players and the four-pad
        /// Game1.index_in_use are all replaced, which frees every controller and drops earlier
        /// joins. sl_player_position holds each slot's index within its half: with four slots, 0,
        /// 1, 0, 1.
        /// </summary>
        public void setLocationNames()
        {
            sl_player_name = new string[level_data.maxPlayer];
            sl_player_position = new int[level_data.maxPlayer];
            sl_position_is = new int[level_data.maxPlayer];
            temp_players = new Player[level_data.maxPlayer];
            Game1.players  = new Player[level_data.maxPlayer];
            cpu_players = new CPU[level_data.maxPlayer];
            Game1.index_in_use = new bool[4];

            for (int a = 0; a < level_data.maxPlayer; a++)
            {
                sl_player_name[a] = "";
                if (a >= level_data.maxPlayer / 2)
                    sl_player_position[a] = a - level_data.maxPlayer / 2;
                else
                    sl_player_position[a] = a;
            }
        }

        /// <summary>
        /// Draws nothing while a cheat loader runs. During CHANGE it ticks timer_between here, not
        /// in update, and draws the cross-fade until the timer reports done; on that frame it
        /// switches to STAY, resets the timer and draws the new screen normally.
        /// </summary>
        public void draw(SpriteBatch sprite_batch)
        {
            if(Game1.LOAD_LEVEL)
                return;

            if (cur_state == STATE.CHANGE)
            {

                if (timer_between.updateTimer())
                {
                    cur_state = STATE.STAY;
                    timer_between.resetTimer();
                    drawNormal(sprite_batch);
                }
                else
                {
                    drawChange(sprite_batch);
                }
            }
            else
            {
                drawNormal(sprite_batch);
            }
        }

        /// <summary>
        /// Cross-fade frame: the incoming cur_menu art fades in with timePassed / duration, and the
        /// outgoing prev_menu art fades out with timeLeft / duration. Only the main logo (up to
        /// alpha 150) and the local-setup background (up to 255) take part, plus the seats when
        /// seating is left. Halfway through the 2 s fade, an entering logo and a leaving logo are
        /// both at 75.
        /// </summary>
        private void drawChange(SpriteBatch sprite_batch)
        {
            switch (cur_menu)
            {
                case MENU.MAIN:
                    man_logo.color.A = (byte)(timer_between.timePassed / timer_between.duration * 150);
                    man_logo.draw(sprite_batch);
                    break;
                case MENU.LOCAL_SETTING:
                    switch (ls_state)
                    {
                        // Show all levels, wait till player choses
                        case LS_STATE.PIC_LEVEL:
                            bg_local.color.A = (byte)(timer_between.timePassed / timer_between.duration * 255);
                            bg_local.draw(sprite_batch);
                            break;
                            // Allow the player to choose leve varaibles
                        case LS_STATE.SET_VARIABLES:
                            bg_local.color.A = (byte)(timer_between.timePassed / timer_between.duration * 255);
                            bg_local.draw(sprite_batch);
                            break;
                        // Allow player to choose their location and paddle
                        case LS_STATE.SELECT_LOCATION:
                            break;
                    }
                    break;
                case MENU.LOCAL:
                case MENU.EXIT:
                case MENU.CREDIT:
                case MENU.IN_GAME:
                    break;
            }
            switch (prev_menu)
            {
                case MENU.MAIN:
                    man_logo.color.A = (byte)(timer_between.timeLeft / timer_between.duration * 150);
                    man_logo.draw(sprite_batch);
                    break;
                case MENU.LOCAL_SETTING:
                    switch (ls_state)
                    {
                        // Show all levels, wait till player choses
                        case LS_STATE.PIC_LEVEL:
                            bg_local.color.A = (byte)(timer_between.timeLeft / timer_between.duration * 255);
                            bg_local.draw(sprite_batch);
                            break;
                        // Allow the player to choose leve varaibles
                        case LS_STATE.SET_VARIABLES:
                            bg_local.color.A = (byte)(timer_between.timeLeft / timer_between.duration * 255);
                            bg_local.draw(sprite_batch);
                            break;
                        // Allow player to choose their location and paddle
                        case LS_STATE.SELECT_LOCATION:
                            // Leaving seating follows t_in_game, which update runs in IN_GAME,
                            // rather than timer_between.
                            drawSelectLocation(sprite_batch, (byte)(255 * t_in_game.timeLeftPerecnt));
                            break;
                    }
                    break;
            }
        }

        /// <summary>
        /// Draws the current screen at rest, choosing the local-setup view from ls_state.
        /// </summary>
        private void drawNormal(SpriteBatch sprite_batch)
        {
            switch (cur_menu)
            {
                case MENU.CHEAT_CODE:
                    // The cheat screen text is built into a new DrawableString every frame. Labels
                    // have their origin at full width, so they end at screen centre, and the
                    // active cheat names start 10 px right of centre, read from Game1's word
                    // tables indexed by the three cheat enums.
                    DrawableString cheat_code = new DrawableString(Game1.score_font);
                    cheat_code.color.A = 180;
                    cheat_code.position = new Vector2(Game1.screen_center.X, Game1.screen_height * .2f);
                    if (Guide.IsTrialMode)
                    {
                        cheat_code.text = "Full Game Required";
                    }
                    else
                    {
                        cheat_code.text = "Enter Cheat Code";
                    }
                    cheat_code.scale = 1.5f;
                    cheat_code.origin = cheat_code.stringSize() / 2;
                    cheat_code.drawText(sprite_batch);

                    cheat_code.color = Game1.COLOR_LEFT;
                    cheat_code.color.A = 180;
                    // With the Lights Out cheat active, the text is drawn fully opaque.
                    if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.INVIS0_BALL)
                        cheat_code.color.A = 255;
                    cheat_code.scale = 1;
                    cheat_code.position = new Vector2(Game1.screen_center.X, Game1.screen_height * .5f);
                    cheat_code.text = "General Cheat:";
                    cheat_code.origin = new Vector2(cheat_code.stringSize().X, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);
                    cheat_code.position = new Vector2(Game1.screen_center.X, Game1.screen_height * .6f);
                    cheat_code.text = "Sound Cheat:";
                    cheat_code.origin = new Vector2(cheat_code.stringSize().X, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);
                    cheat_code.position = new Vector2(Game1.screen_center.X, Game1.screen_height * .7f);
                    cheat_code.text = "Color Cheat:";
                    cheat_code.origin = new Vector2(cheat_code.stringSize().X, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);

                    cheat_code.color = Game1.COLOR_RIGHT;
                    cheat_code.color.A = 180;
                    if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.INVIS0_BALL)
                        cheat_code.color.A = 255;
                    cheat_code.position = new Vector2(Game1.screen_center.X + 10, Game1.screen_height * .5f);
                    cheat_code.text = Game1.cheat_ball_words[(int)Game1.cheat_ball];
                    cheat_code.origin = new Vector2(0, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);
                    cheat_code.position = new Vector2(Game1.screen_center.X + 10, Game1.screen_height * .6f);
                    cheat_code.text = Game1.cheat_sound_words[(int)Game1.cheat_sound];
                    cheat_code.origin = new Vector2(0, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);
                    cheat_code.position = new Vector2(Game1.screen_center.X + 10, Game1.screen_height * .7f);
                    cheat_code.text = Game1.cheat_color_words[(int)Game1.cheat_color];
                    cheat_code.origin = new Vector2(0, cheat_code.stringSize().Y / 2);
                    cheat_code.drawText(sprite_batch);

                    cheat_code.color = Color.White;
                    cheat_code.color.A = 150;
                    cheat_code.scale = .75f;
                    cheat_code.position = new Vector2(Game1.screen_center.X, Game1.screen_height * .95f);
                    cheat_code.text = "Press Back to Escape";
                    cheat_code.origin = cheat_code.stringSize() / 2;
                    cheat_code.drawText(sprite_batch);
                    break;
                case MENU.MAIN:
                    man_logo.draw(sprite_batch);
                    for (int a = 0; a < man_buttons.Length; a++)
                    {
                        if (a == man_cursor)
                        {
                            man_buttons[a].color.A = but_highlight;
                        }
                        else
                        {
                            man_buttons[a].color.A = but_dim;
                        }
                        man_buttons[a].drawText(sprite_batch);
                    }
                    break;
                case MENU.LOCAL_SETTING:
                    switch (ls_state)
                    {
                        // Show all levels, wait till player choses
                        case LS_STATE.PIC_LEVEL:
                            // One pulse value per frame feeds both arrows and the press-A prompt.
                            byte temp_alpha = updatePulse();
                            sl_level_arrow_left.color.A = temp_alpha;
                            sl_level_arrow_left.draw(sprite_batch);
                            sl_level_arrow_right.color.A = temp_alpha;
                            sl_level_arrow_right.draw(sprite_batch);
                            for (int a = 0; a < ls_level_select.Length; a++)
                            {
                                if (a == ls_cur_level)
                                    ls_level_select[a].color.A = but_highlight;
                                else
                                    ls_level_select[a].color.A = but_dim;
                                ls_level_select[a].draw(sprite_batch);
                            }
                            // bg_local is drawn after the thumbnails, so it lies over them.
                            bg_local.draw(sprite_batch);
                            // Trial mode locks levels 2, 3 and 6, the same levels uLocal refuses.
                            // Their stats are dimmed to alpha 80, and a purchase line pulses where
                            // the press-A image would otherwise be.
                            if (Guide.IsTrialMode && (ls_cur_level == 2 || ls_cur_level == 3 || ls_cur_level == 6))
                            {
                                for (int i = 0; i < ls_level_stats[ls_cur_level].Length; i++)
                                {
                                    ls_level_stats[ls_cur_level][i].color = new Color(Color.White, 80);
                                    ls_level_stats[ls_cur_level][i].drawText(sprite_batch);
                                }
                                string sub_text = "Purchase full version to play level";
                                Vector2 sub_origin = Game1.score_font.MeasureString(sub_text);
                                sub_origin.Y = 0;
                                sub_origin.X /= 2;
                                Vector2 sub_position = new Vector2();
                                sub_position.Y = sl_press_a_select_level.position.Y;
                                sub_position.X = Game1.screen_center.X;
                                Color sub_color = new Color(Color.White, temp_alpha);
                                sprite_batch.DrawString(Game1.score_font, sub_text, sub_position, sub_color, 0, sub_origin, 1, SpriteEffects.None, 0);
                            }
                            else
                            {
                                for (int i = 0; i < ls_level_stats[ls_cur_level].Length; i++)
                                {
                                    ls_level_stats[ls_cur_level][i].color = new Color(Color.White, 200);
                                    ls_level_stats[ls_cur_level][i].drawText(sprite_batch);
                                }
                                // The pulse runs from 50 to 200, so adding 50 gives 100 to 250,
                                // which stays within a byte.
                                sl_press_a_select_level.color.A = (byte)(temp_alpha + 50);
                                sl_press_a_select_level.draw(sprite_batch);
                            }
                            break;

                        // Allow the player to choose leve varaibles
                        case LS_STATE.SET_VARIABLES:
                            ls_level_select[ls_cur_level].color.A = but_dim;
                            ls_level_select[ls_cur_level].draw(sprite_batch);
                            bg_local.draw(sprite_batch);
                            for (int a = 0; a < ls_options.Length; a++)
                            {
                                if (ls_cur_option_index == a)
                                    ls_options[a].color.A = but_highlight;
                                else
                                    ls_options[a].color.A = but_dim;
                                ls_options[a].drawText(sprite_batch);
                            
                                // OK has no value text, so it is skipped; both branches give the
                                // value the dim alpha.
                                if (a != (int)LS_OPTION.OK)
                                {
                                    if (ls_cur_option_index == ls_options.Length-1)
                                        ls_option_amount[a].color.A = but_dim;
                                    else
                                        ls_option_amount[a].color.A = but_dim;
                                    ls_option_amount[a].drawText(sprite_batch);
                                }
                            }
                            for (int a = 0; a < ls_level_stats[ls_cur_level].Length; a++)
                            {
                                ls_level_stats[ls_cur_level][a].drawText(sprite_batch);
                            }
                            switch (ls_cur_option_index)
                            {
                                case (int)LS_OPTION.DIFFICULTY:
                                    // The Matrix cheat pins the difficulty, so its arrows are
                                    // hidden. In each row, the right arrow's X adds a fixed gap
                                    // (80, 45, 53 or 73 px) to the label width and half the sample
                                    // width.
                                    if (Game1.cheat_ball != CHEAT_CODE_OTHER.MATRIX)
                                    {
                                        sl_option_arrow_left.position = ls_options[(int)LS_OPTION.DIFFICULTY].position;
                                        sl_option_arrow_left.position.X += ls_options[(int)LS_OPTION.DIFFICULTY].stringSize().X;
                                        sl_option_arrow_left.position.Y += 5;
                                        sl_option_arrow_left.draw(sprite_batch);

                                        sl_option_arrow_right.position = ls_options[(int)LS_OPTION.DIFFICULTY].position;
                                        sl_option_arrow_right.position.X += 80 + ls_options[(int)LS_OPTION.DIFFICULTY].stringSize().X
                                                                  + ls_option_distance[(int)LS_OPTION.DIFFICULTY] + 3;
                                        sl_option_arrow_right.position.Y += 5;
                                        sl_option_arrow_right.draw(sprite_batch);
                                    }

                                    switch (level_data.Difficulty)
                                    {
                                        case (int)DIFFICULTY.EASY:
                                            ls_description[ls_cur_option_index][(int)DIFFICULTY.EASY].drawText(sprite_batch);
                                            break;
                                        case (int)DIFFICULTY.MEDIUM:
                                            ls_description[ls_cur_option_index][(int)DIFFICULTY.MEDIUM].drawText(sprite_batch);
                                            break;
                                        case (int)DIFFICULTY.HARD:
                                            ls_description[ls_cur_option_index][(int)DIFFICULTY.HARD].drawText(sprite_batch);
                                            break;
                                    }
                                    break;
                                case (int)LS_OPTION.BALL_COUNT:
                                    sl_option_arrow_left.position = ls_options[(int)LS_OPTION.BALL_COUNT].position;
                                    sl_option_arrow_left.position.X += ls_options[(int)LS_OPTION.BALL_COUNT].stringSize().X;
                                    sl_option_arrow_left.position.Y += 5;
                                    sl_option_arrow_left.draw(sprite_batch);

                                    sl_option_arrow_right.position = ls_options[(int)LS_OPTION.BALL_COUNT].position;
                                    sl_option_arrow_right.position.X += 45 + ls_options[(int)LS_OPTION.BALL_COUNT].stringSize().X
                                                              + ls_option_distance[(int)LS_OPTION.BALL_COUNT] + 3;
                                    sl_option_arrow_right.position.Y += 5;
                                    sl_option_arrow_right.draw(sprite_batch);
                                    ls_description[ls_cur_option_index][0].drawText(sprite_batch);
                                    break;
                                case (int)LS_OPTION.SCORE_LIMIT:
                                    sl_option_arrow_left.position = ls_options[(int)LS_OPTION.SCORE_LIMIT].position;
                                    sl_option_arrow_left.position.X += ls_options[(int)LS_OPTION.SCORE_LIMIT].stringSize().X;
                                    sl_option_arrow_left.position.Y += 5;
                                    sl_option_arrow_left.draw(sprite_batch);

                                    sl_option_arrow_right.position = ls_options[(int)LS_OPTION.SCORE_LIMIT].position;
                                    sl_option_arrow_right.position.X += 53 + ls_options[(int)LS_OPTION.SCORE_LIMIT].stringSize().X
                                                              + ls_option_distance[(int)LS_OPTION.SCORE_LIMIT] + 3;
                                    sl_option_arrow_right.position.Y += 5;
                                    sl_option_arrow_right.draw(sprite_batch);
                                    ls_description[ls_cur_option_index][0].drawText(sprite_batch);
                                    break;
                                case (int)LS_OPTION.TIME_LIMIT:
                                    sl_option_arrow_left.position = ls_options[(int)LS_OPTION.TIME_LIMIT].position;
                                    sl_option_arrow_left.position.X += ls_options[(int)LS_OPTION.TIME_LIMIT].stringSize().X;
                                    sl_option_arrow_left.position.Y += 5;
                                    sl_option_arrow_left.draw(sprite_batch);

                                    sl_option_arrow_right.position = ls_options[(int)LS_OPTION.TIME_LIMIT].position;
                                    sl_option_arrow_right.position.X += 73 + ls_options[(int)LS_OPTION.TIME_LIMIT].stringSize().X
                                                              + ls_option_distance[(int)LS_OPTION.TIME_LIMIT] + 3;
                                    sl_option_arrow_right.position.Y += 5;
                                    sl_option_arrow_right.draw(sprite_batch);
                                    ls_description[ls_cur_option_index][0].drawText(sprite_batch);
                                    break;
                                case (int)LS_OPTION.OK:
                                    ls_description[ls_cur_option_index][0].drawText(sprite_batch);
                                    break;
                            }
                            break;
                        // Allow player to choose their location and paddle
                        case LS_STATE.SELECT_LOCATION:
                            // While the banner runs, the seats are drawn at alpha 40 and a
                            // two-line caption is centred on screen: the chooser's gamertag over
                            // Add CPUs in CPU setup, otherwise Choose Your over Position. Each
                            // line is drawn at 0.75 scale with its origin at half its unscaled
                            // size.
                            Color gold = new Color(Color.White, 120);
                            if (!show_screen_overlay.timerFinished)
                            {
                                drawSelectLocation(sprite_batch, 40);
                                
                                    if (setCPU)
                                    {
                                        string text = temp_players[chosen_player_index].player.Gamertag;
                                        Vector2 origin = Game1.start_font.MeasureString(text);
                                        Vector2 position_is = Game1.screen_center;
                                        position_is.Y -= origin.Y / 2;
                                        sprite_batch.DrawString(Game1.start_font, text, position_is, gold, 0, origin / 2, .75f, SpriteEffects.None, 0);

                                        position_is = Game1.screen_center;
                                        text = "Add CPUs";
                                        origin = Game1.start_font.MeasureString(text);
                                        position_is.Y += origin.Y / 2;
                                        sprite_batch.DrawString(Game1.start_font, text, position_is, gold, 0, origin / 2, .75f, SpriteEffects.None, 0);
                                    }
                                    else
                                    {
                                        string text = "Choose Your";
                                        Vector2 origin = Game1.start_font.MeasureString(text);
                                        Vector2 position_is = Game1.screen_center;
                                        position_is.Y -= origin.Y / 2;
                                        sprite_batch.DrawString(Game1.start_font, text, position_is, gold, 0, origin / 2, .75f, SpriteEffects.None, 0);

                                        position_is = Game1.screen_center;
                                        text = "Position";
                                        origin = Game1.start_font.MeasureString(text);
                                        position_is.Y += origin.Y / 2;
                                        sprite_batch.DrawString(Game1.start_font, text, position_is, gold, 0, origin / 2, .75f, SpriteEffects.None, 0);
                                    }
                                break;
                            }
                            else if (setCPU)
                            {
                                // After the banner, CPU setup has its own drawer; otherwise the
                                // seating drawer runs at full alpha.
                                drawSelectLocationCPU(sprite_batch, 255);
                            }
                            else
                            {
                                drawSelectLocation(sprite_batch, 255);
                            }
                            break;
                    }
                    break;
                case MENU.CREDIT:
                    // Every row is drawn on every frame, including rows still off screen.
                    credit_logo.draw(sprite_batch);
                    for (int a = 0; a < credit_headers.Length; a++)
                    {
                        credit_headers[a].drawText(sprite_batch);
                        credit_names[a].drawText(sprite_batch);
                        credit_titles[a].drawText(sprite_batch);
                    }
                    break;
                case MENU.IN_GAME:
                    // The match fade draws the floor at its current alpha, then the seats fading
                    // with t_in_game.
                    sl_choosen_floor.draw(sprite_batch);
                    drawSelectLocation(sprite_batch, (byte)(255 * t_in_game.timeLeftPerecnt));
                    break;

            }

        }

        /// <summary>
        /// Draws the seating screen at a given alpha: backdrop, controller help, each seat by
        /// state, and the bottom prompt. It first turns each slot's player state into an SL_ code
        /// and a name in sl_position_is and sl_player_name, then draws every slot from those.
        /// temp_players and cpu_players must be allocated, which setLocationNames does on entering
        /// seating.
        /// </summary>
        public void drawSelectLocation(SpriteBatch sprite_batch, byte alpha)
        {
            // The backdrop's alpha is scaled to at most 80: alpha 255 gives 80, and 128 gives 40.
            int temp_alpha = (int)(alpha / (float)255 * 80);
            if (temp_alpha < 0)
                temp_alpha = 0;
            sl_choosen_floor.color.A = (byte)temp_alpha;
            sl_choosen_floor.draw(sprite_batch);

            // This second value equals alpha itself (x / 255 × 255); it is used for the controller
            // help and for the markers of seats being chosen.
            temp_alpha = (int)(((float)alpha / 255) * 255);
            if (temp_alpha < 0)
                temp_alpha = 0;
            sl_controller_buttons.color.A = (byte)temp_alpha;
            sl_controller_buttons.draw(sprite_batch);

            for (int a = 0; a < level_data.maxPlayer; a++)
            {
                if (temp_players[a] != null)
                {
                    switch (temp_players[a].player_state)
                    {
                        case PLAYER_STATE.JOIN:
                            sl_position_is[a] = SL_JOIN;
                            sl_player_name[a] = "";
                            break;
                        case PLAYER_STATE.SELECT_LOCATION:
                            sl_position_is[a] = SL_SEL_LOC;
                            sl_player_name[a] = temp_players[a].player.Gamertag;
                            break;
                        case PLAYER_STATE.SELECT_PADDLE:
                            sl_position_is[a] = SL_SEL_PAD;
                            sl_player_name[a] = temp_players[a].player.Gamertag;
                            break;
                        case PLAYER_STATE.READY:
                            sl_position_is[a] = SL_RDY;

                            // A READY slot shows CPU when a CPU exists there; once the match
                            // starts, the ready CPUs are also in temp_players.
                            if (cpu_players[a] == null)
                                sl_player_name[a] = temp_players[a].player.Gamertag;
                            else
                                sl_player_name[a] = "CPU";
                            break;
                    }
                }
                else
                {
                    sl_position_is[a] = SL_JOIN;
                    sl_player_name[a] = "";
                }

            }

            for (int j = 0; j < level_data.maxPlayer; j++)
            {
                switch (sl_position_is[j])
                {
                    case SL_JOIN: // Not choose paddle, place in paddle spot
                        // An empty seat shows a marker in the seat's paddle colour. In IN_GAME its
                        // alpha uses the backdrop's cap of 80, after the banner it is 100, and
                        // during the banner it is the alpha passed in. A seat with a CPU and no
                        // human shows the CPU's paddle and label instead.
                        if (cpu_players[j] == null)
                        {
                            sl_place_holders[ls_cur_level][j].color = level_data.paddleColor(j);

                            if (cur_menu == MENU.IN_GAME)
                            {
                                sl_place_holders[ls_cur_level][j].color = level_data.paddleColor(j);
                                int ab = (int)(alpha / (float)255 * 80);
                                if (ab < 0)
                                    ab = 0;
                                sl_place_holders[ls_cur_level][j].color.A = (byte)ab;
                            }
                            else if (show_screen_overlay.timerFinished)
                            {
                                sl_place_holders[ls_cur_level][j].color.A = 100;
                            }
                            else
                            {
                                sl_place_holders[ls_cur_level][j].color.A = alpha;
                            }
                            sl_place_holders[ls_cur_level][j].draw(sprite_batch);
                        }
                        else
                        {

                            // Seats in the second half of the slot array are drawn mirrored.
                            if (j >= level_data.maxPlayer / 2f)
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                            }
                            sl_paddle[ls_cur_level].position = level_data.playerLocation(j);
                            // The paddle's bottom edge is moved half a paddle height below the
                            // seat position.
                            sl_paddle[ls_cur_level].position.Y += (Game1.paddle_list.paddleHeight(ref level_data) / 2f);
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[cpu_players[j].paddle_index].paddle.texture;
                            sl_paddle[ls_cur_level].color = Color.White;
                            sl_paddle[ls_cur_level].draw(sprite_batch);
                            
                            sl_gamer_tag_place_holders.text = "CPU";
                            sl_gamer_tag_place_holders.color = new Color(Color.White, alpha);

                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += Game1.paddle_list.paddleHeight(ref level_data) / 2f + 25;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;
                            sl_gamer_tag_place_holders.drawText(sprite_batch, false);


                        }
                        break;
                    case SL_SEL_LOC: // Just moved, show player name above the paddle
                        // A seat chosen but not yet confirmed: the marker, with the gamertag below
                        // it.
                        if (cpu_players[j] == null)
                        {
                            sl_place_holders[ls_cur_level][j].color = level_data.paddleColor(j);
                            sl_place_holders[ls_cur_level][j].color.A = (byte)temp_alpha;
                            sl_place_holders[ls_cur_level][j].draw(sprite_batch);
                            
                            sl_gamer_tag_place_holders.text = sl_player_name[j];
                            sl_gamer_tag_place_holders.color = new Color(Color.White, alpha);

                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][j].texture.Height / 2f;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;
                            sl_gamer_tag_place_holders.drawText(sprite_batch, false);
                        }
                        else
                        {
                            sl_place_holders[ls_cur_level][j].color = Color.White;
                            sl_place_holders[ls_cur_level][j].color.A = (byte)temp_alpha;
                            sl_place_holders[ls_cur_level][j].draw(sprite_batch);
                            
                            sl_gamer_tag_place_holders.text = "CPU";
                            sl_gamer_tag_place_holders.color = new Color(Color.White, alpha);

                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][j].texture.Height / 2f;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;
                            sl_gamer_tag_place_holders.drawText(sprite_batch);


                            sl_gamer_tag_place_holders.text = sl_player_name[j];
                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][j].texture.Height / 2f + 30;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;
                            sl_gamer_tag_place_holders.drawText(sprite_batch, false);
                        }
                        break;
                    case SL_SEL_PAD:  // One player has moved, show player name and in stat board, top is paddle sample.
                        // Paddle choice is not drawn while CPU setup is active.
                        if (setCPU)
                            break;
                        if (cpu_players[j] != null)
                        {
                            sl_paddle[ls_cur_level].color = new Color(Color.White, alpha);
                            sl_arrows[ls_cur_level].color = new Color(Color.White, alpha);

                            int temp = cpu_players[j].paddle_index;
                            sl_arrows[ls_cur_level].position = level_data.playerLocation(j);
                            sl_arrows[ls_cur_level].draw(sprite_batch);
                            sl_stat_text.position = level_data.playerLocation(j);
                            sl_stat_text.draw(sprite_batch);
                            sl_paddle_name.position = level_data.playerLocation(j);
                            sl_paddle_name.color = new Color(Color.White, alpha);
                            sl_paddle_name.text = Game1.paddle_list.paddles[temp].txt_name;
                            sl_paddle_name.origin = new Vector2(sl_paddle_name.stringSize().X / 2, 0);
                            sl_paddle_name.drawText(sprite_batch, false);

                            sl_stat_speed.position = level_data.playerLocation(j) + sl_stat_positions[0];
                            // Bar widths are the paddle's speed and armour ratios, taken as
                            // pixels, and each bar is centred under the seat.
                            sl_stat_speed.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_speed);
                            sl_stat_speed.origin = new Vector2(sl_stat_speed.display_rect.Width / 2f, sl_stat_speed.display_rect.Height / 2f);
                            sl_stat_speed.draw(sprite_batch);
                            sl_stat_armor.position = level_data.playerLocation(j) + sl_stat_positions[1];
                            sl_stat_armor.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_armor);
                            sl_stat_armor.origin = new Vector2(sl_stat_armor.display_rect.Width / 2f, sl_stat_armor.display_rect.Height / 2f);
                            sl_stat_armor.draw(sprite_batch);

                            sl_gamer_tag_place_holders.text = sl_player_name[j];
                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][j].texture.Height / 2f + 25;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;

                            sl_paddle[ls_cur_level].position = level_data.playerLocation(j);
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[temp].paddle.texture;
                            sl_paddle[ls_cur_level].setDisplayRect();
                            sl_paddle[ls_cur_level].setCenterBotOrigin();
                            sl_paddle[ls_cur_level].scale = level_data.scale;

                            if (j >= level_data.maxPlayer / 2f)
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                            }
                            sl_paddle[ls_cur_level].draw(sprite_batch);

                        }
                        else
                        {
                            

                            sl_paddle[ls_cur_level].color = new Color(level_data.paddleColor(j), alpha);
                            sl_arrows[ls_cur_level].color = new Color(level_data.paddleColor(j), alpha);
                            int temp = temp_players[j].paddle_index;

                            sl_arrows[ls_cur_level].position = level_data.playerLocation(j);
                            sl_arrows[ls_cur_level].draw(sprite_batch);
                            sl_stat_text.position = level_data.playerLocation(j);
                            sl_stat_text.draw(sprite_batch);
                            sl_paddle_name.position = level_data.playerLocation(j);
                            sl_paddle_name.color = new Color(Color.White, alpha);
                            sl_paddle_name.text = Game1.paddle_list.paddles[temp].txt_name;
                            sl_paddle_name.origin = new Vector2(sl_paddle_name.stringSize().X / 2, 0);
                            sl_paddle_name.drawText(sprite_batch, false);

                            sl_stat_speed.position = level_data.playerLocation(j) + sl_stat_positions[0];
                            sl_stat_speed.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_speed);
                            sl_stat_speed.origin = new Vector2(sl_stat_speed.display_rect.Width / 2f, sl_stat_speed.display_rect.Height / 2f);
                            sl_stat_speed.draw(sprite_batch);
                            sl_stat_armor.position = level_data.playerLocation(j) + sl_stat_positions[1];
                            sl_stat_armor.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_armor);
                            sl_stat_armor.origin = new Vector2(sl_stat_armor.display_rect.Width / 2f, sl_stat_armor.display_rect.Height / 2f);
                            sl_stat_armor.draw(sprite_batch);

                            sl_gamer_tag_place_holders.text = sl_player_name[j];
                            sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                            sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][j].texture.Height / 2f + 25;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;

                            sl_paddle[ls_cur_level].position = level_data.playerLocation(j);
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[temp].paddle.texture;
                            sl_paddle[ls_cur_level].setDisplayRect();
                            sl_paddle[ls_cur_level].setCenterBotOrigin();
                            sl_paddle[ls_cur_level].scale = level_data.scale;

                            if (j >= level_data.maxPlayer / 2f)
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                            }
                            sl_paddle[ls_cur_level].draw(sprite_batch);
                        }
                        break;
                    case SL_RDY: // Player is ready
                        // Ready seat: the chosen paddle in the seat colour at the passed alpha,
                        // with the name half a paddle height plus 10 px below the seat.
                        if (j >= level_data.maxPlayer / 2f)
                        {
                            sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                        }
                        sl_paddle[ls_cur_level].position = level_data.playerLocation(j);
                        sl_paddle[ls_cur_level].position.Y += (Game1.paddle_list.paddleHeight(ref level_data) / 2f);
                        // temp_players[j] is non-null here, because SL_RDY is assigned only to
                        // occupied slots.
                        sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[temp_players[j].paddle_index].paddle.texture;
                        sl_paddle[ls_cur_level].color = level_data.paddleColor(j);
                        sl_paddle[ls_cur_level].color.A = (byte)temp_alpha;
                        sl_paddle[ls_cur_level].draw(sprite_batch);

                        sl_gamer_tag_place_holders.text = sl_player_name[j];

                        sl_gamer_tag_place_holders.position = level_data.playerLocation(j);
                        sl_gamer_tag_place_holders.position.Y += Game1.paddle_list.paddleHeight(ref level_data) / 2f + 10;
                        sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                        sl_gamer_tag_place_holders.origin.Y = 0;
                        sl_gamer_tag_place_holders.color.A = alpha;
                        sl_gamer_tag_place_holders.drawText(sprite_batch, false);

                        break;
                    case SL_CPU:
                        sl_place_holders[ls_cur_level][j].color = Color.Goldenrod;
                        sl_place_holders[ls_cur_level][j].color.A = alpha;
                        sl_place_holders[ls_cur_level][j].draw(sprite_batch);
                        break;
                }
            }

            // Picks the prompt from the lowest player_state among seated players, comparing enum
            // values, so READY must be the highest of these states. Any READY player lifts it to
            // READY, and with nobody seated it is JOIN.
            int player_count = 0;
            PLAYER_STATE lowest_state = PLAYER_STATE.READY;
            bool player_ready = false;
            for (int a = 0; a < level_data.maxPlayer; a++)
            {
                if (temp_players[a] != null)
                {
                    player_count++;
                    PLAYER_STATE cur_player_state = temp_players[a].player_state;
                    if (cur_player_state < lowest_state)
                    {
                        lowest_state = cur_player_state;
                    }

                    if (cur_player_state == PLAYER_STATE.READY)
                        player_ready = true;
                }
            }

            if (player_count == 0)
                lowest_state = PLAYER_STATE.JOIN;
            if (player_ready)
                lowest_state = PLAYER_STATE.READY;

            // The prompt appears only at rest, at full alpha and outside the match fade.
            if (cur_state != STATE.CHANGE && alpha == 255 && cur_menu != MENU.IN_GAME)
            {
                switch (lowest_state)
                {
                    case PLAYER_STATE.JOIN:
                        press_a_to_join.text = "Press A to Join";
                        press_a_to_join.color.A = updatePulse();
                        press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                        press_a_to_join.drawText(sprite_batch);
                        break;
                    case PLAYER_STATE.SELECT_LOCATION:
                        press_a_to_join.text = "Select a Position";
                        press_a_to_join.color.A = updatePulse();
                        press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                        press_a_to_join.drawText(sprite_batch);
                        break;
                    case PLAYER_STATE.SELECT_PADDLE:
                        press_a_to_join.text = "Choose a Paddle";
                        press_a_to_join.color.A = updatePulse();
                        press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                        press_a_to_join.drawText(sprite_batch);
                        break;
                    case PLAYER_STATE.READY:
                        press_a_to_join.text = "Press Start";
                        press_a_to_join.color.A = updatePulse();
                        press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                        press_a_to_join.drawText(sprite_batch);

                        // For the second line, the position moves down one text height for this
                        // draw and is then put back, because press_a_to_join is shared.
                        press_a_to_join.text = "to Continue";
                        press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                        float temp = press_a_to_join.stringSize().Y;
                        press_a_to_join.position.Y += temp;
                        press_a_to_join.drawText(sprite_batch);
                        press_a_to_join.position.Y -= temp;
                        break;
                }
            }
        }


        /// <summary>
        /// Seating drawer for CPU setup. Humans not yet READY are shown as empty seats, READY
        /// humans and every CPU as ready, and the slot under the chooser's cursor is then
        /// overridden to show placement or paddle choice. chosen_player_index must point at a
        /// seated player.
        /// </summary>
        public void drawSelectLocationCPU(SpriteBatch sprite_batch, byte alpha)
        {
            int temp_alpha = (int)(alpha / (float)255 * 80);
            if (temp_alpha < 0)
                temp_alpha = 0;
            sl_choosen_floor.color.A = (byte)temp_alpha;
            sl_choosen_floor.draw(sprite_batch);

            temp_alpha = (int)(((float)alpha / 255) * 255);
            if (temp_alpha < 0)
                temp_alpha = 0;
            sl_controller_buttons2.color.A = (byte)temp_alpha;
            sl_controller_buttons2.draw(sprite_batch);

            for (int a = 0; a < level_data.maxPlayer; a++)
            {
                if (temp_players[a] != null)
                {
                	if(temp_players[a].player_state == PLAYER_STATE.READY)
                    {
                        sl_position_is[a] = SL_RDY;
                        if (cpu_players[a] == null)
                            sl_player_name[a] = temp_players[a].player.Gamertag;
                        else
                            sl_player_name[a] = "CPU";
					} else {
						
						sl_position_is[a] = SL_JOIN;
						sl_player_name[a] = "";
						
					}
                }
                else if(cpu_players[a] != null)
                {
                    sl_position_is[a] = SL_RDY;
                    sl_player_name[a] = "CPU";
                }
                else
                {
                    sl_position_is[a] = SL_JOIN;
                    sl_player_name[a] = "";
                }

            }

            // Cursor override: pos shows a seat being chosen and paddle shows the paddle chooser.
            // The chooser's gamertag is stored as the name, but the label drawn for that seat
            // reads CPU.
            int temp_index = temp_players[chosen_player_index].current_cpu_index;
            if (temp_index != -1)
            {
                switch (temp_players[chosen_player_index].current_cpu_state)
                {
                    case CPU_STATE.pos:
                        sl_position_is[temp_index] = SL_SEL_LOC;
                        sl_player_name[temp_index] = temp_players[chosen_player_index].player.Gamertag;
                        break;
                    case CPU_STATE.paddle:
                        sl_position_is[temp_index] = SL_SEL_PAD;
                        sl_player_name[temp_index] = temp_players[chosen_player_index].player.Gamertag;
                        break;
                    case CPU_STATE.ready:
                        sl_position_is[temp_index] = SL_RDY;
                        sl_player_name[temp_index] = "CPU";
                        break;
                }
            }

            for (int i = 0; i < level_data.maxPlayer; i++)
            {
                switch (sl_position_is[i])
                {
                    case SL_JOIN: // Not choose paddle, place in paddle spot
                        if (cpu_players[i] == null)
                        {
                            sl_place_holders[ls_cur_level][i].scale = 1;
                            sl_place_holders[ls_cur_level][i].color = Color.White;

                            if (cur_menu == MENU.IN_GAME)
                            {
                                sl_place_holders[ls_cur_level][i].color = level_data.paddleColor(i);

                                int ab = (int)(alpha / (float)255 * 80);
                                if (ab < 0)
                                    ab = 0;
                                sl_place_holders[ls_cur_level][i].color.A = (byte)ab;
                            }
                            else if (show_screen_overlay.timerFinished)
                            {
                                sl_place_holders[ls_cur_level][i].color.A = 100;
                            }
                            else
                            {
                                sl_place_holders[ls_cur_level][i].color.A = alpha;
                            }
                            sl_place_holders[ls_cur_level][i].draw(sprite_batch);
                        }
                        else
                        {

                            if (i >= level_data.maxPlayer / 2f)
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                            }
                            sl_paddle[ls_cur_level].position = level_data.playerLocation(i);
                            sl_paddle[ls_cur_level].position.Y += (Game1.paddle_list.paddleHeight(ref level_data) / 2f);
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[cpu_players[i].paddle_index].paddle.texture;
                            sl_paddle[ls_cur_level].scale = level_data.scale;
                            sl_paddle[ls_cur_level].color = Color.White;
                            sl_paddle[ls_cur_level].draw(sprite_batch);

                            sl_gamer_tag_place_holders.text = "CPU";

                            sl_gamer_tag_place_holders.position = level_data.playerLocation(i);
                            sl_gamer_tag_place_holders.position.Y += Game1.paddle_list.paddleHeight(ref level_data) / 2f + 25;
                            sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                            sl_gamer_tag_place_holders.origin.Y = 0;
                            sl_gamer_tag_place_holders.drawText(sprite_batch, false);


                        }
                        break;
                    case SL_SEL_LOC: // Just moved, show player name above the paddle

                        sl_place_holders[ls_cur_level][i].color = Color.White;
                        sl_place_holders[ls_cur_level][i].scale = 1f;
                        sl_place_holders[ls_cur_level][i].color.A = 255;
                        sl_place_holders[ls_cur_level][i].draw(sprite_batch);

                        sl_gamer_tag_place_holders.text = "CPU";
                        sl_gamer_tag_place_holders.position = level_data.playerLocation(i);
                        sl_gamer_tag_place_holders.position.Y += sl_place_holders[ls_cur_level][i].texture.Height / 2f;
                        sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                        sl_gamer_tag_place_holders.origin.Y = 0;
                        sl_gamer_tag_place_holders.color = new Color(Color.White, temp_alpha);
                        sl_gamer_tag_place_holders.scale = 1;
                        sl_gamer_tag_place_holders.drawText(sprite_batch);

                        break;
                    case SL_SEL_PAD:  // One player has moved, show player name and in stat board, top is paddle sample.
                        {
                            int temp = 0;
                            // cpu_players[i] exists here, because the paddle state is entered only
                            // after a CPU has been created under the cursor.
                            sl_paddle[ls_cur_level].color = Color.White;

                            temp = cpu_players[i].paddle_index;

                            sl_arrows[ls_cur_level].position = level_data.playerLocation(i);
                            sl_arrows[ls_cur_level].color = new Color(Color.White, temp_alpha);
                            sl_arrows[ls_cur_level].draw(sprite_batch);
                            sl_stat_text.position = level_data.playerLocation(i);
                            sl_stat_text.color = new Color(Color.White, temp_alpha);
                            sl_stat_text.draw(sprite_batch);
                            sl_paddle_name.position = level_data.playerLocation(i);
                            sl_paddle_name.text = Game1.paddle_list.paddles[temp].txt_name;
                            sl_paddle_name.origin = new Vector2(sl_paddle_name.stringSize().X / 2, 0);
                            sl_paddle_name.color = new Color(Color.White, temp_alpha);
                            sl_paddle_name.drawText(sprite_batch, false);

                            sl_stat_speed.position = level_data.playerLocation(i) + sl_stat_positions[0];
                            sl_stat_speed.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_speed);
                            sl_stat_speed.origin = new Vector2(sl_stat_speed.display_rect.Width / 2f, sl_stat_speed.display_rect.Height / 2f);
                            sl_stat_speed.color = new Color(Color.Yellow, alpha);
                            sl_stat_speed.scale = 1;
                            sl_stat_speed.draw(sprite_batch);
                            sl_stat_armor.position = level_data.playerLocation(i) + sl_stat_positions[1];
                            sl_stat_armor.display_rect.Width = (int)(Game1.paddle_list.paddles[temp].ratio_armor);
                            sl_stat_armor.origin = new Vector2(sl_stat_armor.display_rect.Width / 2f, sl_stat_armor.display_rect.Height / 2f);
                            sl_stat_armor.color = new Color(Color.Red, alpha);
                            sl_stat_armor.scale = 1;
                            sl_stat_armor.draw(sprite_batch);

                            
                            sl_paddle[ls_cur_level].position = level_data.playerLocation(i);
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[temp].paddle.texture;
                            sl_paddle[ls_cur_level].setDisplayRect();
                            sl_paddle[ls_cur_level].setCenterBotOrigin();
                            sl_paddle[ls_cur_level].scale = level_data.scale;
                            
                            if (i >= level_data.maxPlayer / 2f)
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                            }
                            else
                            {
                                sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                            }
                            sl_paddle[ls_cur_level].color = new Color(Color.White, alpha);
                            sl_paddle[ls_cur_level].draw(sprite_batch);
                        }
                        break;
                    case SL_RDY: // Player is ready
                        if (i >= level_data.maxPlayer / 2f)
                        {
                            sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            sl_paddle[ls_cur_level].sprite_effect = SpriteEffects.None;
                        }
                        sl_paddle[ls_cur_level].position = level_data.playerLocation(i);
                        sl_paddle[ls_cur_level].position.Y += (Game1.paddle_list.paddleHeight(ref level_data) / 2f);
                        // A ready seat may hold a human or a CPU; humans are drawn in the seat
                        // colour, CPUs in white.
                        if (temp_players[i] != null)
                        {
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[temp_players[i].paddle_index].paddle.texture;
                            sl_paddle[ls_cur_level].color = level_data.paddleColor(i);
                            sl_paddle[ls_cur_level].color.A = (byte)temp_alpha;
                        }
                        else
                        {
                            sl_paddle[ls_cur_level].texture = Game1.paddle_list.paddles[cpu_players[i].paddle_index].paddle.texture;
                            sl_paddle[ls_cur_level].color = Color.White;
                            sl_paddle[ls_cur_level].color.A = (byte)temp_alpha;
                        }
                        sl_paddle[ls_cur_level].scale = level_data.scale;
                        sl_paddle[ls_cur_level].draw(sprite_batch);

                        sl_gamer_tag_place_holders.text = sl_player_name[i];
                        sl_gamer_tag_place_holders.position = level_data.playerLocation(i);
                        sl_gamer_tag_place_holders.position.Y += Game1.paddle_list.paddleHeight(ref level_data) / 2f + 10;
                        sl_gamer_tag_place_holders.origin.X = sl_gamer_tag_place_holders.stringSize().X / 2;
                        sl_gamer_tag_place_holders.origin.Y = 0;
                        sl_gamer_tag_place_holders.color.A = alpha;
                        sl_gamer_tag_place_holders.drawText(sprite_batch, false);
                        break;
                    case SL_CPU:
                        sl_place_holders[ls_cur_level][i].color = Color.Goldenrod;
                        sl_place_holders[ls_cur_level][i].color.A = alpha;
                        sl_place_holders[ls_cur_level][i].draw(sprite_batch);
                        break;
                }

            }

            // Bottom prompt at full alpha: Start is offered while the cursor is placing a CPU,
            // otherwise the paddle hint is shown.
            if (alpha == 255)
            {
                if (temp_players[chosen_player_index] != null && temp_players[chosen_player_index].current_cpu_state == CPU_STATE.pos)
                {
                    press_a_to_join.text = "When Ready";
                    press_a_to_join.color.A = updatePulse();
                    press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                    press_a_to_join.drawText(sprite_batch);

                    press_a_to_join.text = "Press Start";
                    press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                    float temp = press_a_to_join.stringSize().Y;
                    press_a_to_join.position.Y += temp;
                    press_a_to_join.drawText(sprite_batch);
                    press_a_to_join.position.Y -= temp;
                }
                else
                {
                    press_a_to_join.text = "Choose a Paddle";
                    press_a_to_join.color.A = updatePulse();
                    press_a_to_join.origin = press_a_to_join.stringSize() / 2;
                    press_a_to_join.drawText(sprite_batch);
                }
            }
        }

        /// <summary>
        /// Advances a one-degree phase on each call and returns sin(phase) × 75 + 125 as an alpha
        /// between 50 and 200: 90° gives 200 and 270° gives 50. Every call advances the phase, so
        /// calling it several times in one frame speeds up the pulse.
        /// </summary>
        private byte updatePulse()
        {
            press_a_counter++;
            if (press_a_counter > 359)
            {
                press_a_counter = 0;
            }
            int temp = (int)(Math.Sin(MathHelper.ToRadians(press_a_counter)) * 75 + 125);
            return (byte)temp;
        }

        /// <summary>
        /// CHANGE while draw runs a cross-fade; STAY otherwise.
        /// </summary>
        enum STATE
        {
            CHANGE,
            STAY,
        }

        /// <summary>
        /// Local setup steps, listed in the order uLocal moves through them.
        /// </summary>
        enum LS_STATE
        {
            PIC_LEVEL,
            SET_VARIABLES,
            SELECT_LOCATION,
        }
    }
}
