/*
 * Holds the per-level and per-difficulty settings for the pong game: asset paths, player counts,
 * paddle start positions, vertical limits, lanes, sides and colours, ball limits, and spark
 * ranges. Most per-level tables are parallel arrays indexed by file_index, and the per-player
 * tables are jagged arrays whose inner index is the player slot. Difficulty-dependent values (ball
 * speed, damage, heal) are indexed by difficulty instead. Ball limits are chosen from
 * Game1.cheat_ball when an instance is built, and loadOvers creates and then loads the
 * level-specific Overs object over two calls.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    /// <summary>
    /// Every flat per-level array below has level_count entries, and each inner per-player array
    /// has exactly maxPlayer entries for its level, so a valid player_index runs from 0 to
    /// maxPlayer - 1.
    /// </summary>
    public class LevelData
    {
        /// <summary>
        /// Sizes the outer jagged arrays in the constructor; the inline per-level tables are
        /// written with the same count of entries, so adding a level means extending every one of
        /// them.
        /// </summary>
        public const int level_count = 7;
        private int file_index;
        /// <summary>
        /// Per-level scale factor; ballSpeed multiplies by it, so on level 3 (2/3) a base speed of
        /// 600 becomes 400.
        /// </summary>
        float[] scale_value = { 1, 1, 1,2f/3f, 2f / 3f, .50f,.50f};
        /// <summary>
        /// max_player and min_player bound the player count per level; level 6 has both at 12, so
        /// it needs exactly twelve players, while level 4 accepts 9 to 16.
        /// </summary>
        int[] max_player = { 2, 4, 8,8,16,24,12};
        int[] min_player = { 2,2,2,2,9,18,12};
        /// <summary>
        /// Filled by both constructors with the same per-level values and read back unchanged
        /// through currentPaddle.
        /// </summary>
        int[] current_paddle;
        int[] loading_times = { 50, 49, 53, 61, 53, 73,126};

        /// <summary>
        /// Indices 0 and 2 point at the same small-level assets, so those two levels share a floor,
        /// center, background and logo but differ in player layout.
        /// </summary>
        string[] file_name =        {"Level/Small/level_small",             "Level/Diamond/level_diamond",      "Level/Small/level_small",              "Level/Offset/level_offset",            "Level/Medium/level_medium",        "Level/Large/level_large",          "Level/Pinball/level_pinball"};
        string[] center_name =      {"Level/Small/level_small_center",      "Level/Diamond/level_diamond_center","Level/Small/level_small_center",      "Level/Offset/level_offset_center",      "Level/Medium/level_medium_center",  "Level/Large/level_large_center",   "Level/Pinball/level_pinball_center"};
        string[] background_name =  {"Level/Small/level_small_background",  "Level/Diamond/level_diamond_background","Level/Small/level_small_background" ,  "Level/Offset/level_offset_background",  "Level/Medium/level_medium_background", "Level/Large/level_large_background" ,"Level/Pinball/level_pinball_background"};
        string[] logo_name =        {"Level/Small/level_small_logo",        "Level/Diamond/level_diamond_logos",    "Level/Small/level_small_logo",        "Level/Offset/level_offset_logo",         "Level/Medium/level_medium_logo",    "Level/Large/level_large_logo",     "Level/Pinball/level_pinball_logo"};

        /// <summary>
        /// Display names and size labels, parallel to the asset paths above.
        /// </summary>
        string[] level_name =        {"One On One","Diamond"   ,"Casino"    ,"Lanes"    , "Open Field Medium","Open Field Large","Pinball"};
        string[] level_size =        {"Small",     "Small"     ,"Small",      "Medium"   , "Medium",        "Large",        "Large"};
        /// <summary>
        /// Lane numbers stored in player_lane run from 1 up to this count, e.g. level 6 uses lanes
        /// 1 to 4.
        /// </summary>
        int[] lane_count =           {1,           1,          1,             2,         1,               1,              4      };

        /// <summary>
        /// start_locations[level][player]; only the two-argument constructor fills it, as it does
        /// all the other jagged tables.
        /// </summary>
        Vector2[][] start_locations;
        /// <summary>
        /// The ball starts at the screen centre on every level.
        /// </summary>
        Vector2[] ball_start_location = { new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 2f, Game1.screen_height / 2f) };
        float[] ball_max_angle = { 0.5f, 1f, 0.5f, 1f, 1f, 4f, 6f };

        /// <summary>
        /// max_paddle_height holds the smaller y bound and min_paddle_height the larger one, since
        /// screen y grows downward; on level 0 they are 20 and screen_height - 20, a 20-pixel
        /// margin at top and bottom.
        /// </summary>
        float[][] max_paddle_height;
        float[][] min_paddle_height;

        int[][] player_lane;
        int[] max_balls;
        SIDE[][] player_side;
        Color[][] paddle_color;

        /// <summary>
        /// max_spark_scale is per level, while min_spark and max_spark are indexed by ball count
        /// rather than by level.
        /// </summary>
        float[] max_spark_scale;
        int[] min_spark;
        int[] max_spark;

        int ball_count;
        public int score_count;
        public float duration;

        public Overs cur_overs;

        /// <summary>
        /// These four tables are indexed by difficulty (0, 1, 2) and must stay the same length as
        /// difficulty_words, which the Difficulty setter uses to wrap.
        /// </summary>
        int[] per_pixel_speed = { 400, 450, 600 };
        byte[] ball_damage = { 56, 65, 80 };
        float[] score_heal = { .6f,.3f,.1f };
        string[] difficulty_words = { "Easy", "Medium", "Hard" };
        int difficulty;
        int number_cpus;
        int number_local_users;
        int number_network_users;
        int number_total_players;

        /// <summary>
        /// Unlike setFileIndex, this setter stores the value without clamping, so an out-of-range
        /// value makes the per-level getters throw.
        /// </summary>
        public int levelIndex { get { return file_index;} set { file_index = value;} }
        public float scale{get {return scale_value[file_index];}}
        public int currentPaddle { get { return current_paddle[file_index]; } }
        public int maxPlayer { get { return max_player[file_index]; } }
        public int minPlayer { get { return min_player[file_index]; } }
        public int loadingBar { get { return loading_times[file_index]; } }
        public string centerFileName { get { return center_name[file_index]; } }
        public string backgroundFileName { get { return background_name[file_index]; } }
        public string logoFileName { get { return logo_name[file_index]; } }
        
        /// <summary>
        /// levelCount and floorFileNames expose the whole floor list regardless of the current
        /// level.
        /// </summary>
        public int levelCount { get { return file_name.Length; } }
        public string[] floorFileNames { get { return file_name; } }
        public string floorFileName { get { return file_name[file_index]; } }
        public string levelName { get { return level_name[file_index]; } }
        public string levelSize { get { return level_size[file_index]; } }
        /// <summary>
        /// Reads start_locations[file_index][player_index], so player_index must be below maxPlayer
        /// for the current level or an index exception follows.
        /// </summary>
        public Vector2 playerLocation(int player_index) { return start_locations[file_index][player_index]; }
        public float maxPaddleHeight(int player_index) { return max_paddle_height[file_index][player_index]; }
        public float minPaddleHeight(int player_index) { return min_paddle_height[file_index][player_index]; }
        public int laneCount { get { return lane_count[file_index]; } }
        public int playerLane(int player_index) { return player_lane[file_index][player_index]; }

        public Vector2 ballStart{get {return ball_start_location[file_index];}}
        public float ballMaxAngle{get {return ball_max_angle[file_index];}}
        public int maxBalls { get { return max_balls[file_index]; } }
        public float sparkScale { get { return max_spark_scale[file_index]; } }
        /// <summary>
        /// minSpark and maxSpark index by ball_count - 1, so ballCount must be at least 1 and at
        /// most 20 (the spark table length); with one ball the range is 10 to 15, with sixteen it
        /// is 2 to 4.
        /// </summary>
        public int minSpark { get { return min_spark[ball_count-1]; } }
        public int maxSpark { get { return max_spark[ball_count-1]; } }
        /// <summary>
        /// Clamps only from above against maxBalls of the level current at set time; a later level
        /// change does not re-clamp, and zero or negative values are kept as given.
        /// </summary>
        public int ballCount { get { return ball_count; } set { ball_count = value; if (ball_count > maxBalls) { ball_count = maxBalls; } } }
        /// <summary>
        /// The setter stores value times 60, so setting 3 makes the getter return 180; writing the
        /// public duration field directly skips that multiplication.
        /// </summary>
        public float gameDuration { get { return duration; } set { duration = value * 60; } }
        /// <summary>
        /// Clamps the index into 0 to levelCount - 1, e.g. 9 becomes 6 and -2 becomes 0.
        /// </summary>
        public int setFileIndex { set 
        { 
            if (value >= file_name.Length) 
            { 
                value = file_name.Length - 1; 
            }
            if (value < 0)
            {
                value = 0;
            }
            file_index = value;} }
        public Color paddleColor(int player_index) { return paddle_color[file_index][player_index]; }

        /// <summary>
        /// Base speed for the difficulty scaled by the level and truncated to int, e.g. Medium 450
        /// on level 5 (scale 0.5) gives 225; GOD_LIKE multiplies by ten, so Hard on level 0 gives
        /// 6000, while MATRIX and any other cheat give the unmultiplied value.
        /// </summary>
        public int ballSpeed { get { 
            switch(pongxbox.Game1.cheat_ball)
            {
                case CHEAT_CODE_OTHER.MATRIX:   return (int)(per_pixel_speed[difficulty] * scale);
                case CHEAT_CODE_OTHER.GOD_LIKE: return (int)(per_pixel_speed[difficulty] * scale * 10);
                case CHEAT_CODE_OTHER.NONE:
                default:                        return (int)(per_pixel_speed[difficulty] * scale);

            }
        } }
        public int ballDamage { get { return ball_damage[difficulty]; } }
        public float scoreHeal { get { return score_heal[difficulty]; } }
        public string difficultyText { get { return difficulty_words[difficulty]; } }
        /// <summary>
        /// Wraps rather than clamps, so stepping past Hard (3) returns to Easy (0) and stepping
        /// below Easy (-1) goes to Hard (2).
        /// </summary>
        public int Difficulty { 
            get { return difficulty; } 
            set { 
                if (value >= difficulty_words.Length) 
                { 
                    value = 0; 
                }
                if (value < 0)
                {
                    value = difficulty_words.Length - 1;
                }
                difficulty = value;
            } 
        }
        public int numberCpus { get { return number_cpus; } }
        public int numberLocalUsers { get { return number_local_users; } }
        public int numberNetworkUsers { get { return number_network_users; } }
        public int numberTotalPlayers { get { return number_total_players; } }

        public SIDE playerSide(int player_index) { return player_side[file_index][player_index]; }

        /// <summary>
        /// Fills only file_index, current_paddle and max_balls; the per-player, spark and other
        /// jagged tables stay unset, so only the getters backed by inline tables, currentPaddle and
        /// maxBalls work on an instance built this way.
        /// </summary>
        public LevelData()
        {
            file_index = 0;
            current_paddle = new int[]{ 1, 1,  1,  2,  2,  3,  3};
            setBallCount();
        }

        /// <summary>
        /// The first call with cur_overs null only creates the Overs object and does not load it; a
        /// second call passes Game1.content_level to its loadOvers, so callers need two calls
        /// before the overlays are loaded.
        /// </summary>
        public void loadOvers()
        {
            if (cur_overs == null)
            {
                // Picks the Overs subclass from file_index; once created it is kept, so changing
                // the level afterward does not replace it unless cur_overs is reset to null, and
                // an index outside 0 to 6 leaves it null.
                switch (file_index)
                {
                    case 0: cur_overs = new LevelSmallOvers(); break;
                    case 1: cur_overs = new LevelDiamondOvers(); break;
                    case 2: cur_overs = new LevelSmallOvers(); break;
                    case 3: cur_overs = new LevelOffsetOvers(); break;
                    case 4: cur_overs = new LevelMediumOvers(); break;
                    case 5: cur_overs = new LevelLargeOvers(); break;
                    case 6: cur_overs = new LevelPinballOvers(); break;
                }
                
            }
            else
            {
                // Reloads content on every call after creation, not just the first.
                cur_overs.loadOvers(pongxbox.Game1.content_level);
            }
        }

        /// <summary>
        /// Reads Game1.cheat_ball only when called from a constructor, so changing the cheat later
        /// does not alter max_balls on an existing instance.
        /// </summary>
        private void setBallCount()
        {
            // The default table is assigned first so cheats that have no case of their own still
            // get per-level limits.
            max_balls = new int[] { 6, 6, 6, 12, 12, 16, 16 };

            switch (pongxbox.Game1.cheat_ball)
            {
                
                // GOD_LIKE lowers the limits while ballSpeed multiplies speed by ten for the same
                // cheat; BALL_FEST sets 16 everywhere and MATRIX raises them up to 20.
                case CHEAT_CODE_OTHER.GOD_LIKE:  max_balls = new int[] { 1, 1, 1, 2, 2, 3, 3 }; break;
                case CHEAT_CODE_OTHER.BALL_FEST: max_balls = new int[] { 16, 16, 16, 16, 16, 16, 16 }; break;
                case CHEAT_CODE_OTHER.NONE:      max_balls = new int[] { 6, 6, 6, 12, 12, 16, 16 }; break;
                case CHEAT_CODE_OTHER.MATRIX:    max_balls = new int[] { 12, 12, 12, 16, 16, 20, 18 }; break;
                // DOUBLE_TIME, SUPER_AI and any unlisted cheat fall through and keep the default
                // table assigned above.
                case CHEAT_CODE_OTHER.DOUBLE_TIME: 
                case CHEAT_CODE_OTHER.SUPER_AI:
                default:
                                                 break;
            }
        }


        /// <summary>
        /// Builds every table for all seven levels, not just the chosen one, so the level can be
        /// switched later through setFileIndex without rebuilding.
        /// </summary>
        public LevelData(int file_index, DIFFICULTY difficulty)
        {
            setBallCount();
            
            // Both spark tables have 20 entries and mostly shrink as the ball count rises, fewer
            // sparks per hit when more balls are in play; their length caps the usable ballCount
            // for minSpark and maxSpark.
            min_spark = new int[] { 10,6, 5, 4, 4, 4, 4, 4, 4, 4, 4, 3, 3, 3, 3, 2, 2, 1, 1, 1 };
            max_spark = new int[] { 15, 13, 10, 10, 10, 10, 9, 8, 8, 7, 7, 7, 6, 6, 5, 4, 3, 2, 2, 1, };

            max_spark_scale = new float[] { 1.5f, 1.5f, 1.5f, 1, 1, .75f, .75f };
            current_paddle =  new int[] { 1, 1,  1,  2, 2,  3,  3};
            // file_index and difficulty are stored without the clamping or wrapping their setters
            // apply, so callers must pass values already in range.
            this.file_index = file_index;
            this.difficulty = (int)difficulty;
            // The outer arrays get level_count slots; the slots below are filled in the order 0,
            // 2, 3, 1, 4, 5, 6, which does not matter since each is independent.
            start_locations = new Vector2[level_count][];
            max_paddle_height = new float[level_count][];
            min_paddle_height = new float[level_count][];
            paddle_color = new Color[level_count][];
            player_side = new SIDE[level_count][];
            player_lane = new int[level_count][];
            // Columns are placed on twentieths of the screen width; here at 1/20 and 19/20, e.g. x
            // 64 and 1216 on a 1280-wide screen.
            start_locations[0] = new Vector2[2] { new Vector2(Game1.screen_width / 20f * 1, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 19, Game1.screen_height / 2f) };
            max_paddle_height[0] = new float[2] { 20, 20 };
            min_paddle_height[0] = new float[2] { Game1.screen_height - 20, Game1.screen_height - 20 };
            player_lane[0] = new int[2] { 1, 1 };
            player_side[0] = new SIDE[2]         {  SIDE.ORANGE,   SIDE.BLUE };
            paddle_color[0] = new Color[2] { 
                new Color(253,171,089),new Color(089,212,253)};
           

            // Orange slots 0 to 3 sit at odd twentieths 1 to 7 on the left half and blue slots 4
            // to 7 at 13 to 19 on the right, all at mid-height.
            start_locations[2] = new Vector2[8] { new Vector2(Game1.screen_width / 20f * 1, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 3, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 5, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f *  7, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 13, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 15, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 17, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 19, Game1.screen_height / 2f) };
            max_paddle_height[2] = new float[8]  { 20, 20, 20, 20, 20, 20, 20, 20 };
            min_paddle_height[2] = new float[8]  { Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20 };
            player_lane[2] = new int[8] { 1, 1, 1, 1, 1, 1, 1, 1};
            player_side[2] = new SIDE[8]         { SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[2] = new Color[8] { 
                new Color(253, 89, 89), new Color(253, 130,  89), new Color(253, 171,  89),new Color(253, 212, 89), 
                new Color( 89,253, 253),new Color( 89, 212, 253),new Color( 89, 171, 253),new Color( 89, 130, 253)};

            start_locations[3] = new Vector2[8] { new Vector2(Game1.screen_width / 20f * 1, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 3, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 5, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f *  7, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 13, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 15, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 17, Game1.screen_height / 2f), new Vector2(Game1.screen_width / 20f * 19, Game1.screen_height / 2f) };
            // Two lanes with separate vertical limits: entries in lane 2 use y bounds 147 to 611
            // on the orange side, while blue entries use 107 and 573 or the full-height limit of
            // the last slot; changing player_lane requires matching bounds here.
            max_paddle_height[3] = new float[8]  { 20, 147, 147, 147, 107, 107, 107, 107 };
            min_paddle_height[3] = new float[8]  { 611, 611, 611, 611, 573, 573, 573, Game1.screen_height-20};
            player_lane[3] = new int[8] { 1, 2, 2, 2, 1, 1, 1, 2 };
            player_side[3] = new SIDE[8]         { SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[3] = new Color[8] { 
                new Color(253, 89, 89), new Color(253, 130, 89), new Color(253, 171, 89),new Color(253, 212, 89), 
                new Color( 89,253,253),new Color( 89, 212, 253),new Color( 89, 171, 253),new Color( 89, 130, 253)};

            // Four paddles at twentieths 1, 7, 13 and 19, two per side.
            start_locations[1] = new Vector2[4] { 
                new Vector2(Game1.screen_width / 20f * 1, Game1.screen_height / 2f), 
                new Vector2(Game1.screen_width / 20f * 7, Game1.screen_height / 2f),
                new Vector2(Game1.screen_width / 20f * 13, Game1.screen_height / 2f),
                new Vector2(Game1.screen_width / 20f * 19, Game1.screen_height / 2f) };
            max_paddle_height[1] = new float[4] { 20, 20, 20, 20 };
            min_paddle_height[1] = new float[4] { Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20, Game1.screen_height - 20 };
            player_lane[1] = new int[4] { 1, 1, 1, 1 };
            player_side[1] = new SIDE[4]         { SIDE.ORANGE, SIDE.ORANGE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[1] = new Color[4] { 
                new Color(253, 130,  89), new Color(253, 171,  89),
                new Color( 089,212,253),new Color( 089, 171, 253)
                };

            // Two rows at 2/6 and 4/6 of screen height; slots 0 to 7 are orange on the left half
            // and 8 to 15 blue on the right, with the lower row shifted one twentieth inward.
            start_locations[4] = new Vector2[16] { 
                new Vector2(Game1.screen_width / 20f * 1, Game1.screen_height * 2f/6), new Vector2(Game1.screen_width / 20f * 3, Game1.screen_height * 2f/6), new Vector2(Game1.screen_width / 20f * 5, Game1.screen_height * 2f/6), new Vector2(Game1.screen_width / 20f *  7, Game1.screen_height * 2f/6),
                new Vector2(Game1.screen_width / 20f * 2, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f * 4, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f * 6, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f *  8, Game1.screen_height * 4f/6),
                new Vector2(Game1.screen_width / 20f * 12, Game1.screen_height  * 2f/6), new Vector2(Game1.screen_width / 20f * 14, Game1.screen_height  * 2f/6), new Vector2(Game1.screen_width / 20f * 16, Game1.screen_height  * 2f/6), new Vector2(Game1.screen_width / 20f * 18, Game1.screen_height  * 2f/6),
                new Vector2(Game1.screen_width / 20f * 13, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f * 15, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f * 17, Game1.screen_height * 4f/6), new Vector2(Game1.screen_width / 20f * 19, Game1.screen_height * 4f/6) };
            // 19-6 evaluates to 13, matching the screen_height - 13 lower bound so every paddle
            // keeps a 13-pixel margin.
            max_paddle_height[4] = new float[16]  { 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6, 19-6};
            min_paddle_height[4] = new float[16]  { Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13, Game1.screen_height -13 };
            player_lane[4] = new int[16] { 1,1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            player_side[4] = new SIDE[16]         { SIDE.ORANGE,SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[4] = new Color[16] { 
                new Color(253, 89, 253), new Color(253, 89, 89), new Color(253, 171, 89),new Color(253, 253, 89), 
                new Color(253, 89, 130), new Color(253, 130, 89), new Color(253, 212, 89),new Color(212, 253, 89), 
                new Color( 89, 253, 253),new Color( 89, 171, 253),new Color( 89, 89, 253),new Color( 171, 89, 253), 
                new Color( 89, 253, 212),new Color( 89, 212, 253),new Color( 89, 130, 253),new Color( 130, 89, 253)};

            // Positions use thirty-seconds of the width, three rows at 1/4, 2/4 and 3/4 height,
            // twelve orange slots on the left and twelve blue on the right.
            start_locations[5] = new Vector2[24] { 
                new Vector2(Game1.screen_width / 32f * 2, (Game1.screen_height * 1f /4)),    new Vector2(Game1.screen_width / 32f * 5, (Game1.screen_height * 1f /4)),    new Vector2(Game1.screen_width / 32f *  8, (Game1.screen_height * 1f/4)),    new Vector2(Game1.screen_width / 32f * 11, (Game1.screen_height *1f/4)),
                new Vector2(Game1.screen_width / 32f * 4, (Game1.screen_height * 2f /4)),    new Vector2(Game1.screen_width / 32f * 7, (Game1.screen_height * 2f /4)),    new Vector2(Game1.screen_width / 32f * 10, (Game1.screen_height * 2f/4)),    new Vector2(Game1.screen_width / 32f * 13, (Game1.screen_height * 2f/4)),
                new Vector2(Game1.screen_width / 32f * 3, (Game1.screen_height * 3f /4)),    new Vector2(Game1.screen_width / 32f * 6, (Game1.screen_height * 3f /4)),    new Vector2(Game1.screen_width / 32f *  9, (Game1.screen_height * 3f/4)),    new Vector2(Game1.screen_width / 32f * 12, (Game1.screen_height *3f/4)),

                new Vector2(Game1.screen_width / 32f *21, (Game1.screen_height * 1f/4)),     new Vector2(Game1.screen_width / 32f *24, (Game1.screen_height * 1f/4)),     new Vector2(Game1.screen_width / 32f * 27, (Game1.screen_height * 1f/4)),     new Vector2(Game1.screen_width / 32f * 30, (Game1.screen_height *1f/4)),
                new Vector2(Game1.screen_width / 32f *19, (Game1.screen_height * 2f/4)),     new Vector2(Game1.screen_width / 32f *22, (Game1.screen_height * 2f/4)),     new Vector2(Game1.screen_width / 32f * 25, (Game1.screen_height * 2f/4)),     new Vector2(Game1.screen_width / 32f * 28, (Game1.screen_height * 2f/4)),
                new Vector2(Game1.screen_width / 32f *20, (Game1.screen_height * 3f/4)),     new Vector2(Game1.screen_width / 32f *23, (Game1.screen_height * 3f/4)),     new Vector2(Game1.screen_width / 32f * 26, (Game1.screen_height * 3f/4)),     new Vector2(Game1.screen_width / 32f * 29, (Game1.screen_height *3f/4)),
            };
            // 19-9 evaluates to 10, pairing with the screen_height - 10 lower bound below.
            max_paddle_height[5] = new float[24]  { 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9, 19-9 };
            min_paddle_height[5] = new float[24]  { Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10, Game1.screen_height -10 };
            player_lane[5] = new int[24] { 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1, 1 };
            player_side[5] = new SIDE[24]         { SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE,
                SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[5] = new Color[24] {
                new Color(171, 253, 89), new Color(253, 89, 253), new Color(253, 89, 89), new Color(253, 171, 89), 
                new Color(212, 253, 89), new Color(253, 89, 212), new Color(253, 89, 130), new Color(253, 212, 89),
                new Color(253, 253, 89), new Color(212, 89, 253), new Color(253, 89, 171), new Color(253, 130, 89), 

                new Color( 89, 171,253), new Color( 89, 253,253), new Color( 89, 253,130), new Color( 171,89,253),
                new Color( 89, 212,253), new Color( 89, 253,171), new Color( 130,253,89), new Color( 89, 89, 253),
                new Color( 89, 130,253), new Color( 89, 253,212), new Color( 89, 253,89), new Color( 130,89,253)
                };

            // Fixed pixel coordinates; blue x values mirror orange ones about the screen width in
            // reverse order, so slot 6 at screen_width - 400 mirrors slot 2 at 400 and slot 8
            // mirrors slot 0 at 60.
            start_locations[6] = new Vector2[12] { 
             new Vector2(          3f*20, 9f*20),  new Vector2(          12f*20, 172),  new Vector2(          20f*20, 144),
             new Vector2(          3f*20, 27f*20), new Vector2(          12f*20, Game1.screen_height-172), new Vector2(         20f*20, 576),
             new Vector2(Game1.screen_width-400, 144),     new Vector2(Game1.screen_width-240, 172),new Vector2(Game1.screen_width-60, 9f*20),
             new Vector2(Game1.screen_width-400, 576),       new Vector2(Game1.screen_width-240,Game1.screen_height-172), new Vector2(Game1.screen_width-60, 27f*20),         
            };
            // Each pinball paddle has its own y range, upper slots bounded above the middle and
            // lower slots below it, following the same mirrored order as the start locations.
            max_paddle_height[6] = new float[12]  { 18, 12, 12, 371, 407, 447, 12, 12, 18, 447, 407, 371 };
            min_paddle_height[6] = new float[12]  { 349, 313, 273, Game1.screen_height-18, Game1.screen_height-12, Game1.screen_height-12, 273, 313, 349, Game1.screen_height-12, Game1.screen_height-12, Game1.screen_height -18};
            // Assigns the twelve pinball slots to lanes 1 to 4, matching lane_count[6].
            player_lane[6] = new int[12] { 1, 1, 2, 3, 3, 4, 1, 2, 2, 3, 4, 4 };
            player_side[6] = new SIDE[12]         { SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE, SIDE.ORANGE,SIDE.ORANGE, SIDE.ORANGE,SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE, SIDE.BLUE };
            paddle_color[6] = new Color[12] { 
                new Color(253, 89, 253), new Color(253, 89, 89), new Color(253, 171, 89), 
                new Color(253, 253, 89), new Color(253, 89, 130), new Color(253, 130, 89), 

                new Color( 89, 89, 253),new Color( 171, 89, 253), 
                new Color( 89, 253,212),new Color( 89, 212, 253),new Color( 89, 130, 253),new Color( 130, 89, 253)};
        }
    }
}
