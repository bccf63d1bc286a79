/*
 * Builds the coloured overlay pieces for the offset level: four at each goal, eight around the
 * centre circle and four along each side edge. The parameterless constructor points the asset path
 * at the offset folder, makes an empty list and loads every piece from Game1.content_level. The
 * other two constructors hand an existing list, and optionally two alpha levels, to the base Overs
 * class without loading anything. Each piece gets a fixed screen position, one of the two team
 * colours with its alpha replaced by dim_alpha, its texture, and a copy of that texture's pixels
 * in color_data. Game1.loading_counter rises as pieces finish, and base.loadOvers runs once all
 * twenty-four are in the list.
 */
#region Using Statements
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
#endregion

namespace pongxbox
{
    /// <summary>
    /// path, ball_overs, temp_o and dim_alpha are not declared in this class, so they are inherited
    /// from Overs; this class adds only the table of pieces in loadOvers.
    /// </summary>
    class LevelOffsetOvers : Overs
    {
        /// <summary>
        /// The order here matters: path must be set before loadOvers because every asset name is
        /// built by prefixing it, and ball_overs must exist before loadOvers because each piece is
        /// appended to it.
        /// </summary>
        public LevelOffsetOvers()
        {
            path = "Level/Offset/";
            ball_overs = new List<DrawableObject>();
            loadOvers(Game1.content_level);
        }
        /// <summary>
        /// Takes a list of pieces supplied by the caller and loads nothing here, so path stays
        /// unset by this class and loading_counter is not touched.
        /// </summary>
        public LevelOffsetOvers(List<DrawableObject> overs) : base(overs)
        { }
        /// <summary>
        /// Same as the list constructor, with both alpha levels also passed to the base
        /// constructor.
        /// </summary>
        public LevelOffsetOvers(List<DrawableObject> overs, byte dim_alpha, byte bright_alpha) : base(overs, dim_alpha, bright_alpha)
        { }

        /// <summary>
        /// Every piece repeats the same steps, so list order is fixed: indices 0-3 are the left
        /// goal, 4-7 the right goal, 8-11 the left/bottom circle set, 12-15 the right/top circle
        /// set, 16-19 the left side row and 20-23 the right side row. Any code that finds a piece
        /// by index depends on this order.
        /// </summary>
        public override void loadOvers(ContentManager content)
        {
            // Goal Offset Left Bot
            temp_o = new DrawableObject();
            // The first three left-goal pieces share x 9 and step up the screen from y 102 to 74
            // to 52; the fourth moves right to x 23 at the same y 52.
            temp_o.position = new Vector2(9, 102);
            // Left-goal pieces take COLOR_RIGHT, while the right-goal pieces below take
            // COLOR_LEFT.
            temp_o.color = Game1.COLOR_RIGHT;
            // With the path set by the parameterless constructor, the asset name here is
            // "Level/Offset/GoalL1".
            temp_o.texture = content.Load<Texture2D>(path + "GoalL1");
                    temp_o.setDisplayRect();
            // The alpha must be written after the colour: assigning a whole Color on the line
            // above replaces A as well, so swapping the two lines would drop dim_alpha.
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            // Sized to one Color per texel, Width times Height; a 20 by 30 texture gives 600
            // entries. That is the length GetData needs to read the whole texture. The texture
            // must already be loaded here.
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            // Copies every texel's colour out of the texture into color_data, so this piece's
            // pixels can be read without going back to the texture.
            temp_o.texture.GetData(temp_o.color_data);
            // Shared static counter, raised once for each finished piece.
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(9, 74);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL2");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(9, 52);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(23, 52);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            // Goal Offset Right Top
            temp_o = new DrawableObject();
            // The right goal mirrors the left one: it starts near the right edge at (1248, 202)
            // and steps left and up, to (1220, 174), then (1184, 152), then (1152, 152).
            temp_o.position = new Vector2(1248, 202);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR1");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1220, 174);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR2");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1184, 152);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1152, 152);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            // Middle Offset Left Bot
            temp_o = new DrawableObject();
            // The circle pieces are placed around the point (640, 360). Pieces numbered 1 and 3
            // start left of x 640 and pieces 2 and 4 start at x 640. Pieces 1 and 2 start above y
            // 360 and pieces 3 and 4 start at y 360. Within each number, the In piece starts 35
            // pixels closer to that point than the Out piece; for example, Out1 is at (569, 289)
            // and In1 at (604, 324).
            temp_o.position = new Vector2(569, 289);
            // This set, numbered 1 and 3, uses COLOR_RIGHT; the set numbered 2 and 4 below uses
            // COLOR_LEFT.
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut1");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(604, 324);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn1");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(569, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(604, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            // Middle Offset Right Top
            temp_o = new DrawableObject();
            // Pieces 2 and 4 share x 640, so they start exactly on the centre column; pieces 1 and
            // 3 use 569 and 604.
            temp_o.position = new Vector2(640, 289);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 324);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            // CircleIn4 has the same position as CircleOut4, (640, 360), because both start at the
            // centre point itself.
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            // Side Offsets Left Top
            temp_o = new DrawableObject();
            // The left side row runs along y 13 in COLOR_LEFT, stepping right by 80 pixels per
            // piece: x 123, 203, 283, 363.
            temp_o.position = new Vector2(123, 13);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OversL1");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(203, 13);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OversL2");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(283, 13);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OversL3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(363,13);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OversL4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            // Side Offsets Right Bot
            temp_o = new DrawableObject();
            // The right side row runs along y 587 in COLOR_RIGHT and steps left by 80 pixels: x
            // 1011, 931, 851, 771. OversR1 is therefore the rightmost piece, mirroring OversL1 as
            // the leftmost.
            temp_o.position = new Vector2(1011, 587);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OversR1");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(931, 587);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OversR2");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(851, 587);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OversR3");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2(771, 587);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OversR4");
                    temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData(temp_o.color_data);
            Game1.loading_counter++;
            Game1.loading_counter++;

            // Called only after all twenty-four pieces are in ball_overs, so anything the base
            // method does with the list sees the full set. The counter is raised once more after
            // it returns.
            base.loadOvers(content);
            Game1.loading_counter++;
        }
    }
}
