/*
 * Keeps a catalogue of paddles in three texture sets and returns the entry that matches a level's
 * currentPaddle value (1, 2 or 3). loadPaddles must run first. It loads every set-1 texture
 * together with its name, SPEED and SPIN, builds the paddles array, sizes the two other arrays to
 * match, and then calls collectData to turn the raw stats into display ratios from 5 to 75. Set-2
 * and set-3 entries are filled in one of two ways: one at a time on demand by loadPaddle, or all
 * at once by gatherOtherPaddles2 and gatherOtherPaddles3. Both ways build each entry from a set-1
 * entry in paddles. Each bulk loader checks Game1.exiting before every texture and returns early,
 * which leaves the array it would have written unchanged.
 */
using System;
using System.Collections.Generic;

using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    /// <summary>
    /// Instance state is the content manager plus three arrays that share one paddle index: paddles
    /// for set 1, paddles_for_16 for set 2 and paddles_for_24 for set 3, chosen by
    /// LevelData.currentPaddle. All three arrays are null after construction. The loaders must
    /// therefore run before getPaddle, loadPaddle or getPaddleTexture is used, or those calls throw
    /// NullReferenceException.
    /// </summary>
    public class PaddleList
    {
        /// <summary>
        /// Static, so one value is shared by every PaddleList instance. loadPaddles sets it to
        /// paddles.Length and collectData uses it as its loop bound. It must match the paddles
        /// array that collectData walks, which holds as long as only one instance loads.
        /// </summary>
        public static int paddle_count;
        /// <summary>
        /// Holds the set-1 entries in the order loadPaddles adds them, 107 after a complete run. It
        /// stays null if that run stops early on Game1.exiting. Every set-2 and set-3 entry is
        /// constructed from the element at the same index here, so this array must exist before
        /// either of those sets is built.
        /// </summary>
        public PaddleData[] paddles;
        /// <summary>
        /// Supplied once by the constructor and used for every texture request in this class,
        /// whether bulk or on demand.
        /// </summary>
        public ContentManager content;

        /// <summary>
        /// Set-2 entries, loaded with the "Paddle/2_" asset prefix. loadPaddles creates this array
        /// with one null slot per set-1 paddle, and loadPaddle fills those slots one at a time.
        /// gatherOtherPaddles2 replaces the whole array with its own.
        /// </summary>
        public PaddleData[] paddles_for_16;
        /// <summary>
        /// Set-3 entries, loaded with the "Paddle/3_" prefix. It follows the same lifecycle as
        /// paddles_for_16, except that the bulk replacement comes from gatherOtherPaddles3.
        /// </summary>
        public PaddleData[] paddles_for_24;

        /// <summary>
        /// Indexed by currentPaddle - 1, so set 1 maps to 32, set 2 to 22 and set 3 to 16. Set 3 is
        /// exactly half the set-1 width and set 2 is about 0.69 of it.
        /// </summary>
        private static int[] paddle_width = { 32, 22, 16 };
        /// <summary>
        /// Paired with paddle_width through the same index, giving 196, 131 and 98. Set 3 is half
        /// the set-1 height and set 2 about two thirds, so for currentPaddle 2 a paddle is 22 by
        /// 131.
        /// </summary>
        private static int[] paddle_height = { 196, 131, 98 };

        /// <summary>
        /// Returns the width for the level's current set. data is passed by ref but only read here.
        /// currentPaddle must be 1 to 3: a value of 0 gives index -1 and 4 gives index 3, and both
        /// throw IndexOutOfRangeException. getPaddle differs here, since it returns null for an
        /// unknown set.
        /// </summary>
        public int paddleWidth(ref LevelData data)
        {
            // Subtracting 1 turns the 1-based set number into a table index, so set 3 reads
            // paddle_width[2], which is 16.
            return paddle_width[data.currentPaddle - 1];
        }
        /// <summary>
        /// Same lookup as paddleWidth but on the height table, with the same 1-to-3 range rule; set
        /// 3 reads paddle_height[2], which is 98.
        /// </summary>
        public int paddleHeight(ref LevelData data)
        {
            return paddle_height[data.currentPaddle - 1];
        }

        /// <summary>
        /// Loads one set-2 or set-3 entry on demand and caches it in that set's array, so a
        /// repeated call for the same index does no further work. It reads paddles[paddle_index],
        /// which means loadPaddles must have completed and paddle_index must be in range for both
        /// paddles and the target cache. Each actual load adds one to Game1.loading_counter. A
        /// cache hit, set 1 or an unknown set adds nothing.
        /// </summary>
        public void loadPaddle(ref LevelData data, int paddle_index)
        {
            // currentPaddle picks the target cache. Any value other than 1, 2 or 3 matches no
            // case, so nothing is loaded and no error is raised.
            switch (data.currentPaddle)
            {
                // loadPaddles has already loaded every set-1 texture, so there is nothing to
                // fetch.
                case 1: break;

                case 2:
                    // A null slot means the entry is not loaded yet. A filled slot is kept as it
                    // is, whether loadPaddle or gatherOtherPaddles2 filled it. After
                    // gatherOtherPaddles2 the array has 100 slots, so an index of 100 or more
                    // throws IndexOutOfRangeException at this check.
                    if (paddles_for_16[paddle_index] == null)
                    {
                        // The set-1 entry at the same index supplies both the display name and the
                        // object passed to the new entry's constructor.
                        PaddleData raw_paddle = paddles[paddle_index];
                        // The name comes from the set-1 entry, so set-2 asset paths built here
                        // follow the set-1 names and not the names listed in gatherOtherPaddles2.
                        String raw_name = raw_paddle.txt_name;
                        // The asset name is the display name with its spaces removed and then
                        // lowercased; every other character, apostrophes included, is kept.
                        // "Crystal Zero" becomes "crystalzero", so the request is
                        // "Paddle/2_crystalzero". Swapping the order of Replace and ToLower would
                        // give the same result.
                        raw_name = raw_name.Replace(" ", "");
                        raw_name = raw_name.ToLower();
                        // The new entry keeps the unmodified display name, and only the asset path
                        // uses the stripped form. If the asset is missing, Load throws before the
                        // assignment, so the slot stays null and the counter is not raised.
                        paddles_for_16[paddle_index] =
                            new PaddleData(content.Load<Texture2D>("Paddle/2_" + raw_name), raw_paddle.txt_name, ref raw_paddle);
                        // Reached only after a texture has actually loaded, so the counter tracks
                        // real loads and not calls.
                        Game1.loading_counter++;
                    }
                break;

                // Same steps as case 2, but with the "Paddle/3_" prefix and the paddles_for_24
                // cache; "Self destruct" here requests "Paddle/3_selfdestruct".
                case 3:
                    // After gatherOtherPaddles3 this array has 100 slots, so the same range limit
                    // as set 2 applies to paddle_index.
                    if (paddles_for_24[paddle_index] == null)
                    {
                        // Mirrors case 2 step for step. A change to the name-to-asset rule has to
                        // be made in both cases to keep set-2 and set-3 paths consistent.
                        PaddleData raw_paddle = paddles[paddle_index];
                        String raw_name = raw_paddle.txt_name;
                        raw_name = raw_name.Replace(" ", "");
                        raw_name = raw_name.ToLower();
                        paddles_for_24[paddle_index] =
                            new PaddleData(content.Load<Texture2D>("Paddle/3_" + raw_name), raw_paddle.txt_name, ref raw_paddle);
                        Game1.loading_counter++;
                    }
                break;
            }
        }

        /// <summary>
        /// Returns the cached entry for the current set without loading anything. For sets 2 and 3
        /// the result is null until loadPaddle or the matching gatherOtherPaddles method has filled
        /// that index. Callers that dereference the result, getPaddleTexture among them, need that
        /// load first.
        /// </summary>
        public PaddleData getPaddle(ref LevelData data, int paddle_index)
        {
            switch (data.currentPaddle)
            {
                // loadPaddles fills set 1 completely, so this case fails only when paddles is
                // still null or the index is out of range.
                case 1: return paddles[paddle_index];
                // Both cache cases return the slot as it is, so an unloaded index comes back as
                // null rather than triggering a load.
                case 2: return paddles_for_16[paddle_index];
                case 3: return paddles_for_24[paddle_index];
                // An unknown set returns null instead of throwing, unlike paddleWidth and
                // paddleHeight, which throw for the same input.
                default: return null;
            }
        }
        /// <summary>
        /// Stores only the content manager. No textures are loaded, and all three arrays and the
        /// ratios stay unset until loadPaddles runs.
        /// </summary>
        public PaddleList(ContentManager content)
        {
            this.content = content;
        }
        /// <summary>
        /// Loads every set-1 texture in a fixed order, then builds the paddles array and the empty
        /// set-2 and set-3 caches, records paddle_count and computes the display ratios. Each block
        /// adds one item to each of four parallel lists, and index i in every list describes the
        /// same paddle. If Game1.exiting is true at any check, the method returns at once. The
        /// local lists are dropped, and paddles, paddle_count and the caches keep their previous
        /// values.
        /// </summary>
        public void loadPaddles()
        {
            // The four lists must end up the same length for the build loop below, which is why
            // every block adds to all of them. The capacity of 100 is only a starting size, and
            // the lists grow past it to hold all 107 entries.
            List<String> names = new List<String>(100);
            List<Texture2D> textures = new List<Texture2D>(100);
            List<SPEED> speeds = new List<SPEED>(100);
            List<SPIN> spins = new List<SPIN>(100);

            // Block order fixes each paddle's index, and that order is not strictly alphabetical.
            // Inserting, removing or moving a block shifts every later index in paddles, which
            // changes which paddle loadPaddle and getPaddle reach for a given number.
            names.Add("3D Shapes");
            // The check runs before each load, so a request to quit waits at most for the texture
            // currently loading. names has already grown by one when this returns, but the lists
            // are discarded, so the length mismatch has no effect.
            if (Game1.exiting) { return; }
            // Set-1 asset names follow the pattern loadPaddle uses for the other sets: "Paddle/1_"
            // plus the name with spaces removed, lowercased. "3D Shapes" therefore maps to
            // "1_3dshapes".
            textures.Add(content.Load<Texture2D>("Paddle/1_3dshapes"));
            // Most entries pair NORMAL speed with WEAK spin. The exceptions are the entries that
            // widen the ranges collectData scales against.
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("A Wing 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_awing1"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("A Wing 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_awing2"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("A Wing 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_awing3"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("A Wing 4");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_awing4"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("A Wing Ultra");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_awingultra"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Angle Down");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_angledown"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Angle Up");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_angleup"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Anvil");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_anvil"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Arrow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_arrow"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Back Support");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_backsupport"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Banjo");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_banjo"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Barbed Wire");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_barbedwire"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Belt");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_belt"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Bow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_bow"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Tamsin's");
            if (Game1.exiting) { return; }
            // The apostrophe stays in the asset name, matching loadPaddle, which strips only
            // spaces. The content item must carry the same character for both paths to find it.
            textures.Add(content.Load<Texture2D>("Paddle/1_tamsin's"));
            // Index 15 is one of five EXTRA_FAST entries in this list; the others are at indices
            // 45, 48, 66 and 74.
            speeds.Add(SPEED.EXTRA_FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Bubbles");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_bubbles"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Bumpy");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_bumpy"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Button");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_button"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Chainsaw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_chainsaw"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Crest Fallen");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_crestfallen"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Crystal i");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_crystali"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Crystal V");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_crystalv"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Crystal X");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_crystalx"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Crystal Zero");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_crystalzero"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Cupcake");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_cupcake"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Dart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_dart"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Diamond");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_diamond"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Dolphin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_dolphin"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Duel Axes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_duelaxes"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Duel Swords");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_duelswords"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Excavator");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_excavator"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Explosion");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_explosion"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Flower");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_flower"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Football");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_football"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Gear");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_gear"));
            // Index 35 is FAST and has the list's only STRONG spin. Every other entry is WEAK
            // except the two AVERAGE ones at indices 61 and 74.
            speeds.Add(SPEED.FAST);
            spins.Add(SPIN.STRONG);
            
            names.Add("Gears");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_gears"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Gems");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_gems"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Great Sword");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_greatsword"));
            // Index 38 is FAST with WEAK spin; the other FAST entries are at indices 35 and 90.
            speeds.Add(SPEED.FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Guitar");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_guitar"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Hearts");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_hearts"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Hexagon");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_hexagon"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Hourglass");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_hourglass"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Ice Cream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_icecream"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Jolly Rogers");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_jollyrogers"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Orrin's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_orrin's"));
            speeds.Add(SPEED.EXTRA_FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Jewel Punch");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_jewelpunch"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("K Wing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_kwing"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Wrenna's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_wrenna's"));
            speeds.Add(SPEED.EXTRA_FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Lightning");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_lightning"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Lunar Phase");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_lunarphase"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Metal");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_metal"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Calder's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_calder's"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Necklace");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_necklace"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Owl Eyes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_owleyes"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Paddle Big");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_paddlebig"));
            // Index 55 is the only EXTRA_SLOW entry and index 94 the only SLOW one, so between
            // them they mark the low end of the speed range.
            speeds.Add(SPEED.EXTRA_SLOW);
            spins.Add(SPIN.WEAK);
            
            names.Add("Paddle Med");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_paddlemed"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Paddle Norm");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_paddlenorm"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Paddle Small");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_paddlesmall"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Paddlewan");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_paddlewan"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Palm Tree");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_palmtree"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Ping Pong");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_pingpong"));
            speeds.Add(SPEED.NORMAL);
            // Index 61 is the only entry where spin alone departs from the common NORMAL/WEAK
            // pair: it keeps NORMAL speed with AVERAGE spin.
            spins.Add(SPIN.AVERAGE);
            
            names.Add("Propeller");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_propeller"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Rainbow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_rainbow"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Ribbon Heart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_ribbonheart"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Robobow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_robobow"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Robofighter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_robofighter"));
            speeds.Add(SPEED.EXTRA_FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Robofin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_robofin"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Robowing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_robowing"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Rocket Boost");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_rocketboost"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Satilite");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_satilite"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Scepter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_scepter"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Scoops");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_scoops"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Self destruct");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_selfdestruct"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Serious Skill");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_seriousskill"));
            // Index 74 combines EXTRA_FAST speed with AVERAGE spin. Besides index 35, it is the
            // only entry that departs from the common pair on both speed and spin.
            speeds.Add(SPEED.EXTRA_FAST);
            spins.Add(SPIN.AVERAGE);
            
            names.Add("Shapes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shapes"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Shapes 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shapes2"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Shard 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shard1"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Shard 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shard2"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Shard 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shard3"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Shard 4");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_shard4"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Sharptooth");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_sharptooth"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Sickle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_sickle"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Simple Sides");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_simplesides"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Skateboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_skateboard"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Space Ship");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spaceship"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Spider");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spider"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Spike 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spike1"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Spike 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spike2"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Spikey");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spikey"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Spiral");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_spiral"));
            // Index 90 is FAST but keeps WEAK spin, the same mix as index 38.
            speeds.Add(SPEED.FAST);
            spins.Add(SPIN.WEAK);
            
            names.Add("Springboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_springboard"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Starlight");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_starlight"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Star Stream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_starstream"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Stick");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_stick"));
            speeds.Add(SPEED.SLOW);
            spins.Add(SPIN.WEAK);
            
            names.Add("Sun Rise");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_sunrise"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Surfboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_surfboard"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Thrusters");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_thrusters"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Tiger Paw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_tigerpaw"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Tri Spike");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_trispike"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Two Tone");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_twotone"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("UFO");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_ufo"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Unicorn");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_unicorn"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Vector");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_vector"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Weights");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_weights"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            names.Add("Woven Stars");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_wovenstars"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);
            
            // The last block is index 106, so a complete run yields 107 entries.
            names.Add("Z Curve");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/1_zcurve"));
            speeds.Add(SPEED.NORMAL);
            spins.Add(SPIN.WEAK);

            // Reached only when no exiting check fired, so all four lists hold 107 items here.
            List<PaddleData> templist = new List<PaddleData>(100);
            for (int i = 0; i < names.Count; i++)
            {
                // The four-argument constructor takes the raw SPEED and SPIN. The set-2 and set-3
                // loaders use a different constructor that takes a set-1 entry instead. The ratio
                // fields are filled later by collectData.
                PaddleData s = new PaddleData(textures[i], names[i], speeds[i], spins[i]);
                templist.Add(s);
            }
            // The array is assigned only after every texture has loaded, so this method never
            // leaves a partly built set-1 array in paddles.
            paddles = templist.ToArray();
            // Both caches start with one null slot per set-1 paddle, and loadPaddle fills those
            // slots lazily. Calling loadPaddles again replaces the caches with empty arrays, which
            // drops any set-2 or set-3 entries loaded before.
            paddles_for_16 = new PaddleData[paddles.Length];
            paddles_for_24 = new PaddleData[paddles.Length];

            // Must be set before collectData runs, because collectData loops to paddle_count
            // rather than paddles.Length.
            paddle_count = paddles.Length;
            // Fills ratio_speed, ratio_armor and ratio_spin on every set-1 entry; entries in the
            // other two sets get no ratios from this call.
            collectData();
       }

        /// <summary>
        /// Bulk alternative to loadPaddle for set 3. It loads the "Paddle/3_" textures in this
        /// method's own order and builds paddles_for_24 from them. Unlike loadPaddles, each loaded
        /// texture adds one to Game1.loading_counter, 100 in a complete run. An early return on
        /// Game1.exiting leaves paddles_for_24 as it was. The method indexes paddles, so
        /// loadPaddles must have completed first.
        /// </summary>
        public void gatherOtherPaddles3()
        {
            List<String> names = new List<String>(100);
            List<Texture2D> textures = new List<Texture2D>(100);
            List<SPEED> speeds = new List<SPEED>(100);
            List<SPIN> spins = new List<SPIN>(100);

            // This list's order differs from loadPaddles. The build loop pairs entries only by
            // position, so index i here is combined with paddles[i] whatever the two names are.
            names.Add("Big Paddle");
            // If this first check fires, nothing is loaded, loading_counter is unchanged and
            // paddles_for_24 keeps its current array.
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_bigpaddle"));
            speeds.Add(SPEED.EXTRA_SLOW);
            // Incremented once per successful load, between the load and the spin add. If Load
            // throws, the counter is not raised for that texture and the exception leaves the
            // method.
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Med Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_medpaddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_paddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Small Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_smallpaddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            // Changing this list does not affect loadPaddle, which builds set-3 asset paths from
            // the set-1 names in paddles instead.
            names.Add("Serious Skill");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_seriousskill"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.AVERAGE);

            names.Add("Gear");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_gear"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.STRONG);

            names.Add("Spiral");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spiral"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ping Pong");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_pingpong"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.AVERAGE);

            names.Add("Diamond");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_diamond"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Paddlewan");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_paddlewan"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Anvil");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_anvil"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Unicorn");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_unicorn"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("UFO");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_ufo"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Football");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_football"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_awing1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_awing2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_awing3"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 4");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_awing4"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ultra A Wing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_ultraawing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Palm Tree");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_palmtree"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Cupcake");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_cupcake"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Arrow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_arrow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Flower");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_flower"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal i");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_crystali"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Tiger Paw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_tigerpaw"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robofighter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_robofighter"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Space Ship");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spaceship"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_shard1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_shard2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_shard3"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shapes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_shapes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shapes 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_shapes2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Dolphin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_dolphin"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hearts");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_hearts"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Banjo");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_banjo"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Jolly Rogers");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_jollyrogers"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Jewel Punch");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_jewelpunch"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Metal");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_metal"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Dart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_dart"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robowing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_robowing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Belt");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_belt"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sickle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_sickle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("K Wing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_kwing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Necklace");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_necklace"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Rocket Boost");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_rocketboost"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ice Cream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_icecream"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sharptooth");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_sharptooth"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Explosion");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_explosion"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Chainsaw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_chainsaw"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Button");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_button"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sun Rise");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_sunrise"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Satilite");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_satilite"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Woven Stars");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_wovenstars"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Scoops");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_scoops"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Propeller");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_propeller"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Simple Sides");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_simplesides"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("3D Shapes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_3dshapes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bumpy 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_bumpy2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Guitar");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_guitar"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal Zero");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_crystalzero"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robofin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_robofin"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Gears");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_gears"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hexagon");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_hexagon"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robobow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_robobow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Lightning");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_lightning"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ribbon Heart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_ribbonheart"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bubbles");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_bubbles"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Owl Eyes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_owleyes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_bow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bumpy");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_bumpy"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crest Fallen");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_crestfallen"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spike 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spike1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spike 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spike2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Excavator");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_excavator"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal V");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_crystalv"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Duel Axes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_duelaxes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Tri Spike");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_trispike"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spider");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spider"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sword");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_sword"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Weights");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_weights"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Gems");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_gems"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Surfboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_surfboard"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Barbed Wire");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_barbedwire"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Lunar Phase");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_lunarphase"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Wrenna's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_wrenna's"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spikey");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_spikey"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Angle Up");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_angleup"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Angle Down");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_angledown"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Back Support");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_backsupport"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Rainbow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_rainbow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Thrusters");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_thrusters"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Self destruct");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_selfdestruct"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Two Tone");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_twotone"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal X");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_crystalx"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Scepter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_scepter"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Stick");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_stick"));
            speeds.Add(SPEED.SLOW);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hourglass");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_hourglass"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Calder's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_calder's"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Star Stream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_starstream"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            // This is the hundredth and last block, so a complete run has raised loading_counter
            // by 100 and names.Count is 100.
            names.Add("Springboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/3_springboard"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            List<PaddleData> templist = new List<PaddleData>(100);

            templist = new List<PaddleData>(100);
            // Reached only after all 100 loads succeed. paddles must hold at least names.Count
            // entries, which a complete loadPaddles run with 107 provides. If paddles is null,
            // this loop throws NullReferenceException.
            for (int i = 0; i < names.Count; i++)
            {
                // The texture and name come from this method's lists at i, and the set-1 entry at
                // the same position is passed in. paddles[i] is passed by ref as an array element,
                // so any assignment the constructor makes to that parameter lands in paddles
                // itself.
                PaddleData s = new PaddleData(textures[i], names[i], ref paddles[i]);
                templist.Add(s);
            }
            // Replaces the cache array as a whole. Its length becomes names.Count (100) instead of
            // paddles.Length, and any entries loadPaddle had already cached are dropped in favour
            // of these.
            paddles_for_24 = templist.ToArray();
       }
        
        /// <summary>
        /// Set-2 counterpart of gatherOtherPaddles3. It uses the "Paddle/2_" prefix and writes
        /// paddles_for_16. Its names appear in the same order as in gatherOtherPaddles3, so a given
        /// index holds the same name in sets 2 and 3. It has the same requirement that loadPaddles
        /// has already completed.
        /// </summary>
        public void gatherOtherPaddles2()
        {
            List<String> names = new List<String>(100);
            List<Texture2D> textures = new List<Texture2D>(100);
            List<SPEED> speeds = new List<SPEED>(100);
            List<SPIN> spins = new List<SPIN>(100);

            // Index 0 here, as in gatherOtherPaddles3. A change to the order in one list must be
            // mirrored in the other to keep set-2 and set-3 entries on the same indices.
            names.Add("Big Paddle");
            // An early return at any check leaves paddles_for_16 as loadPaddles or loadPaddle last
            // left it. Counter increments already made in this call are not undone.
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_bigpaddle"));
            speeds.Add(SPEED.EXTRA_SLOW);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Med Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_medpaddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_paddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Small Paddle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_smallpaddle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Serious Skill");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_seriousskill"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.AVERAGE);

            names.Add("Gear");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_gear"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.STRONG);

            names.Add("Spiral");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spiral"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ping Pong");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_pingpong"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.AVERAGE);

            names.Add("Diamond");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_diamond"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Paddlewan");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_paddlewan"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Anvil");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_anvil"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Unicorn");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_unicorn"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("UFO");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_ufo"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Football");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_football"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_awing1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_awing2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_awing3"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("A Wing 4");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_awing4"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ultra A Wing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_ultraawing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Palm Tree");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_palmtree"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Cupcake");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_cupcake"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Arrow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_arrow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Flower");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_flower"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal i");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_crystali"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Tiger Paw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_tigerpaw"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robofighter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_robofighter"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Space Ship");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spaceship"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_shard1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_shard2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shard 3");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_shard3"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shapes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_shapes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Shapes 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_shapes2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Dolphin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_dolphin"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hearts");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_hearts"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Banjo");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_banjo"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Jolly Rogers");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_jollyrogers"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Jewel Punch");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_jewelpunch"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Metal");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_metal"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Dart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_dart"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robowing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_robowing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Belt");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_belt"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sickle");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_sickle"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("K Wing");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_kwing"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Necklace");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_necklace"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Rocket Boost");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_rocketboost"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ice Cream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_icecream"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sharptooth");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_sharptooth"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Explosion");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_explosion"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Chainsaw");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_chainsaw"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Button");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_button"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sun Rise");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_sunrise"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Satilite");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_satilite"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Woven Stars");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_wovenstars"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Scoops");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_scoops"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Propeller");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_propeller"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Simple Sides");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_simplesides"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("3D Shapes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_3dshapes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bumpy 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_bumpy2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Guitar");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_guitar"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal Zero");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_crystalzero"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robofin");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_robofin"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Gears");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_gears"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hexagon");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_hexagon"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Robobow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_robobow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Lightning");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_lightning"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Ribbon Heart");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_ribbonheart"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bubbles");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_bubbles"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Owl Eyes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_owleyes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_bow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Bumpy");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_bumpy"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crest Fallen");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_crestfallen"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spike 1");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spike1"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spike 2");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spike2"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Excavator");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_excavator"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal V");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_crystalv"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Duel Axes");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_duelaxes"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Tri Spike");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_trispike"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spider");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spider"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Sword");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_sword"));
            speeds.Add(SPEED.FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Weights");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_weights"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Gems");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_gems"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Surfboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_surfboard"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Barbed Wire");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_barbedwire"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Lunar Phase");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_lunarphase"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Wrenna's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_wrenna's"));
            speeds.Add(SPEED.EXTRA_FAST);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Spikey");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_spikey"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Angle Up");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_angleup"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Angle Down");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_angledown"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Back Support");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_backsupport"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Rainbow");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_rainbow"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Thrusters");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_thrusters"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Self destruct");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_selfdestruct"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Two Tone");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_twotone"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Crystal X");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_crystalx"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Scepter");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_scepter"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Stick");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_stick"));
            speeds.Add(SPEED.SLOW);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Hourglass");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_hourglass"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Calder's");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_calder's"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            names.Add("Star Stream");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_starstream"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            // Last of the 100 blocks, matching the final block of gatherOtherPaddles3.
            names.Add("Springboard");
            if (Game1.exiting) { return; }
            textures.Add(content.Load<Texture2D>("Paddle/2_springboard"));
            speeds.Add(SPEED.NORMAL);
            Game1.loading_counter++;
            spins.Add(SPIN.WEAK);

            List<PaddleData> templist = new List<PaddleData>(100);
            // Same position-based build as in gatherOtherPaddles3: names[i] and textures[i] from
            // this method are joined with paddles[i].
            for (int i = 0; i < names.Count; i++)
            {
                PaddleData s = new PaddleData(textures[i], names[i], ref paddles[i]);
                templist.Add(s);
            }
            // As with paddles_for_24 in the set-3 loader, the new array's length is names.Count,
            // and set-2 entries cached earlier by loadPaddle are replaced.
            paddles_for_16 = templist.ToArray();

            // Clearing the local lists does not touch paddles_for_16, which already holds the
            // built entries. The lists go out of scope on return either way.
            names.Clear();
            textures.Clear();
            speeds.Clear();
            spins.Clear();
       }

        /// <summary>
        /// Scales each set-1 paddle's speed, spin and armor into display ratios from 5 to 75. A
        /// first pass finds the lowest and highest value of each stat over the first paddle_count
        /// entries, with armor taken as cost divided by total_pixel_count. A second pass maps each
        /// value linearly, so the lowest value gets 5 and the highest 75. Only paddles is updated,
        /// and it must be fully built before this runs.
        /// </summary>
        private void collectData()
        {
            // Maxima start at 0 and minima at 1000, so the scan assumes every stat lies between 0
            // and 1000. If a stat were above 1000 for every paddle, its minimum would stay at the
            // seed 1000; if it were below 0 for every paddle, its maximum would stay at 0.
            float max_speed = 0;
            float max_spin = 0;
            float max_armor = 0;
            // next_armor is reused for two purposes: in the first pass it holds the current
            // paddle's armor, and in the second it holds the value being scaled.
            float next_armor = 0;
            float lowest_speed = 1000;
            float lowest_spin = 1000;
            float lowest_armor = 1000;
            float lowest_next_armor = 1000;

            // paddle_count was set to paddles.Length just before loadPaddles called this method,
            // so the loop covers every set-1 entry.
            for (int p = 0; p < paddle_count; p++)
            {
                if (paddles[p].speed > max_speed)
                    max_speed = paddles[p].speed;

                if (paddles[p].spin > max_spin)
                    max_spin = paddles[p].spin;

                // The casts make this a floating-point division, so a cost smaller than the pixel
                // count still gives a fraction instead of 0. A total_pixel_count of 0 gives an
                // infinity for a nonzero cost, or NaN when the cost is also 0.
                next_armor = ((float)paddles[p].cost / (float)paddles[p].total_pixel_count);
                if (next_armor > max_armor)
                    max_armor = next_armor;

                // The minimum checks are separate ifs rather than else-ifs, so one paddle can set
                // both a maximum and a minimum in the same pass. With a single paddle, lowest and
                // max are equal and every ratio becomes 0 divided by 0.
                if (paddles[p].speed < lowest_speed)
                    lowest_speed = paddles[p].speed;

                if (paddles[p].spin < lowest_spin)
                    lowest_spin = paddles[p].spin;

                // lowest_next_armor is computed from the same paddle as next_armor and holds the
                // same value, so assigning next_armor below stores this paddle's own armor as the
                // new minimum.
                lowest_next_armor = ((float)paddles[p].cost / (float)paddles[p].total_pixel_count);
                if (lowest_next_armor < lowest_armor)
                    lowest_armor = next_armor;
            }

            // The second pass has to follow the first, because every ratio depends on the finished
            // minima and maxima.
            for (int p = 0; p < paddle_count; p++)
            {
                // Linear map onto 5..75. For speeds ranging from 2 to 10, a speed of 6 gives (6 -
                // 2) / (10 - 2) * 70 + 5 = 40. If every paddle has the same speed, max_speed -
                // lowest_speed is 0 and the float division yields NaN rather than throwing.
                paddles[p].ratio_speed = (((paddles[p].speed - lowest_speed) / (max_speed - lowest_speed)) * (70.0f)) + 5.0f;
                // Recomputed with the same cost / total_pixel_count formula as the first pass, so
                // the value always lies inside the range found there.
                next_armor = (float)paddles[p].cost / (float)paddles[p].total_pixel_count;
                // Armor uses the same mapping. With armor from 0.5 to 2.5, a paddle at 1.0 gets
                // (0.5 / 2.0) * 70 + 5 = 22.5.
                paddles[p].ratio_armor = (((next_armor - lowest_armor) / (max_armor - lowest_armor)) * (70.0f)) + 5.0f;
                // Spin is scaled the same way: the paddle with the lowest spin gets exactly 5, the
                // one with the highest gets exactly 75, and equal spins everywhere give NaN.
                paddles[p].ratio_spin = (((paddles[p].spin - lowest_spin) / (max_spin - lowest_spin)) * (70.0f)) + 5.0f;
            }
        }

        /// <summary>
        /// Shortcut for getPaddle(...).paddle.texture. It throws NullReferenceException whenever
        /// getPaddle returns null, which happens for an unknown set or for a set-2 or set-3 slot
        /// not yet loaded. Call loadPaddle for that index first when the bulk loaders have not run.
        /// </summary>
        public Texture2D getPaddleTexture(ref LevelData data, int index)
        {
            return getPaddle(ref data, index).paddle.texture;
        }
    }
}
