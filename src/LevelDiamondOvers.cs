/*
 * Builds the diamond level's tinted overlay sprites. The parameterless constructor sets an asset
 * path prefix and an empty list, then loadOvers loads 24 overlay textures into ball_overs, plus
 * one led sprite and its per-led arrays. Each overlay is a fresh DrawableObject with a fixed
 * position, a tint from Game1.COLOR_LEFT or COLOR_RIGHT whose alpha is replaced by dim_alpha, a
 * full-texture display_rect, and a pixel copy in color_data. Game1.loading_counter is bumped after
 * each step, and base.loadOvers runs last.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace pongxbox
{
    class LevelDiamondOvers : Overs
    {
        /// <summary>
        /// path and the list must exist before loadOvers, since every Load call prefixes path and
        /// every overlay is added to ball_overs; the first asset requested is
        /// "Level/Diamond/GoalL1".
        /// </summary>
        public LevelDiamondOvers()
        {
            path = "Level/Diamond/";
            ball_overs = new List<DrawableObject>();
            loadOvers (Game1.content_level);
        }

        /// <summary>
        /// These two forward an already built list (and alpha values) to the base constructor and
        /// load nothing here.
        /// </summary>
        public LevelDiamondOvers(List<DrawableObject> overs) : base(overs) { }
        public LevelDiamondOvers(List<DrawableObject> overs, byte dim_alpha, byte bright_alpha) : base(overs, dim_alpha, bright_alpha) { }

        /// <summary>
        /// Entries are appended in a fixed order, giving these ball_overs indices: 0-3 left goal,
        /// 4-7 right goal, 8-15 middle circle (Out1, In1, Out3, In3, Out2, In2, Out4, In4), 16-19
        /// left diamond, 20-23 right diamond. Any code that reads ball_overs by index depends on
        /// this order.
        /// </summary>
        public override void loadOvers(ContentManager content)
        {
            #region left goal ball_overs

            // A new object per overlay is needed because the list stores references; changing
            // temp_o without replacing it would alter earlier entries too. Origin stays zero, so
            // position is the texture's top-left corner when drawn.
            temp_o = new DrawableObject();
            // The left goal pieces sit at x 11 to 14 and y 134 or 152, and all are tinted
            // COLOR_RIGHT.
            temp_o.position = new Vector2(14, 152);
            // Color is a struct, so this copies the shared color, and the alpha change below
            // touches only this overlay's copy.
            temp_o.color = Game1.COLOR_RIGHT;
            // Assigning the field rather than the Texture property leaves display_rect empty,
            // hence the setDisplayRect call that follows.
            temp_o.texture = content.Load<Texture2D>(path + "GoalL1");
            temp_o.setDisplayRect();
            // Must come after the color assignment, which would otherwise replace this alpha with
            // the shared color's own.
            temp_o.color.A = this.dim_alpha;
            // Adding before color_data is filled works because the list holds this same object,
            // which the next lines finish.
            ball_overs.Add(temp_o);

            // One Color per pixel in row-major order, the layout flipHorizontal indexes; a 20x40
            // texture gives 800 entries.
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            // Raised once per overlay; over the whole method it rises by 26: 24 overlays, one for
            // the led setup and one after the base call.
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(14, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(13, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            #endregion

            #region right goal ball_overs

            temp_o = new DrawableObject();
            // The right goal pieces use COLOR_LEFT; after the first at x 1211, their x steps down
            // by 25: 1186, 1161, 1136.
            temp_o.position = new Vector2(1211, 152);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR1");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1186, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1161, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1136, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            #endregion

            #region middle circle ball_overs

            // Middle circle pieces left of x 640 (at 569 and 604) take COLOR_RIGHT, and those at x
            // 640 take COLOR_LEFT.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(569, 289);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut1");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(604, 324);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn1");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(569, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(604, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 289);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 324);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            // CircleIn4 shares position (640, 360) with CircleOut4, so both overlays start at the
            // same top-left corner.
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            #endregion

            #region left diamond ball_overs

            // The left diamond pieces form a 2x2 grid 100 pixels apart, at x 220 or 320 and y 260
            // or 360, all COLOR_RIGHT.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(220, 260);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondL1");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(320, 260);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondL2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(220, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondL3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(320, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondL4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            #endregion

            #region right diamond ball_overs

            temp_o = new DrawableObject();
            // The right diamond repeats that grid at x 860 or 960 with COLOR_LEFT.
            temp_o.position = new Vector2(860, 260);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondR1");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(960, 260);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondR2");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(860, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondR3");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(960, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "DiamondR4");
            temp_o.setDisplayRect();
            temp_o.color.A = this.dim_alpha;
            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);

            Game1.loading_counter++;

            #endregion

            #region borders again
            // With setCenterTopOrigin, this led's position marks the middle of its top edge: a
            // 10-pixel-wide led drawn at (100, 0) spans x 95 to 105.
            border_led = new DrawableObject();
            border_led.texture = content.Load<Texture2D>(path + "led");
            border_led.setDisplayRect();
            border_led.setCenterTopOrigin();
            led_spacing = 40;
            // Starts as 33 zero bytes.
            led_alpha = new byte[33];
            // 33 flags, the same length as led_alpha. Entries 0, 14 to 18 and 32 are false and the
            // rest true; the source rows hold 10, 4, 5, 8 and 6 entries.
            draw_led = new bool[] { false, true, true, true, true, true, true, true, true, true, 
                                                     true, true, true, true, 
                                                     false, false, false, false, false,
                                                     true, true, true, true, true, true, true, true, 
                                                     true, true, true, true, true, false };
            #endregion
            Game1.loading_counter++;

 
            // Runs only after ball_overs, border_led and the led arrays are set, so the base
            // version sees them filled; the counter then records its completion.
            base.loadOvers(content);
            Game1.loading_counter++;
        }
    }
}
