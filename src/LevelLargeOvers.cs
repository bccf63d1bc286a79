/*
 * Builds the overlay sprites for one level layout: sixteen goal pieces in four corner groups,
 * twelve circle quadrant pieces arranged around the point (640, 360), and an LED sprite with its
 * tables. The parameterless constructor sets the asset folder and an empty ball_overs list, then
 * calls loadOvers with Game1.content_level. The other two constructors hand an existing list to
 * the base class and load nothing themselves. loadOvers adds each piece to ball_overs in a fixed
 * order, dims it to dim_alpha, copies its texels into color_data and bumps Game1.loading_counter,
 * then finishes with the base class's loadOvers.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;


namespace pongxbox
{
    class LevelLargeOvers : Overs
    {
        /// <summary>
        /// path must be set before loadOvers because every asset name is appended to it, and the
        /// list is created here because loadOvers only adds to it.
        /// </summary>
        public LevelLargeOvers()
        {
            path = @"Level/Large/";
            ball_overs = new List<DrawableObject>();
            loadOvers(Game1.content_level);
        }

        /// <summary>
        /// This constructor body loads nothing itself; the given list goes straight to the base
        /// constructor.
        /// </summary>
        public LevelLargeOvers(List<DrawableObject> overs)
            : base(overs)
        {

        }

        /// <summary>
        /// Same as the list-only constructor, but it also passes the dim and bright alpha bytes to
        /// the base.
        /// </summary>
        public LevelLargeOvers(List<DrawableObject> overs, byte dim_alpha, byte bright_alpha ) : base(overs, dim_alpha, bright_alpha)
        {

        }

        /// <summary>
        /// When ball_overs starts empty, the pieces take indices 0 to 27 in the order below:
        /// top-left goal pieces 0 to 3, bottom-left 4 to 7, top-right 8 to 11, bottom-right 12 to
        /// 15, then the outer, mid and center circle quadrants from 16, 20 and 24. Reordering the
        /// blocks changes which index names which piece.
        /// </summary>
        public override void loadOvers(ContentManager content)
        {
            // temp_o gets a fresh DrawableObject for every piece. DrawableObject is a class, so
            // the list holds a reference and fields set after Add still reach the stored piece.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 74);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTL1");
            temp_o.setDisplayRect();
            // The alpha is written after color is assigned, because assigning the whole Color
            // replaces it.
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            // The array holds one Color per texel, Width times Height, which GetData then fills
            // from the texture.
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            // The counter goes up once per piece; this method adds 30 in all: 28 pieces, one for
            // the LED sprite and one after the base call.
            Game1.loading_counter++;
            

            // GoalTL2 sits 15 pixels above GoalTL1, at y 59 against 74, on the same x of 11.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 59);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTL2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalTL3 moves up a further 7, to y 52.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 52);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTL3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalTL4 shares GoalTL3's y of 52 but starts 5 pixels to the right, at x 16.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(16, 52);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTL4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;


            // The bottom-left group repeats the top-left one 360 pixels lower with x unchanged, so
            // 74 becomes 434 here.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 434);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBL1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalBL2 is GoalTL2 shifted down 360, from 59 to 419, keeping the 15-pixel step from
            // the first bottom piece.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 419);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBL2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // 52 plus 360 gives 412, and GoalBL3 stays in the x 11 column.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(11, 412);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBL3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // Like GoalTL4, this piece sits 5 to the right of its neighbour, at (16, 412).
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(16, 412);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBL4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            

            // The right-hand goals take COLOR_LEFT where the left-hand ones took COLOR_RIGHT;
            // GoalTR1 shares GoalTL1's y of 74 at x 1257.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1257, 74);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTR1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // The right-hand pieces step left along x by 15 each, from 1257 to 1242, and up by the
            // same y steps as on the left, from 74 to 59.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1242, 59);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTR2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalTR3 is another 15 left and 7 up, at (1227, 52).
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1227, 52);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTR3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalTR4 keeps y 52 and steps 15 left to x 1212, where the left side's fourth piece
            // stepped only 5 right.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1212, 52);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalTR4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;


            // The bottom-right pieces repeat the top-right x values with y increased by 360, so 74
            // becomes 434.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1257, 434);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBR1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalBR2 is GoalTR2 moved down 360, at (1242, 419).
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1242, 419);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBR2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalBR3 is GoalTR3 moved down 360, at (1227, 412).
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1227, 412);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBR3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // GoalBR4 completes the group at (1212, 412), 360 below GoalTR4.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(1212, 412);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalBR4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // Each circle set has four quadrants around (640, 360): the right and bottom pieces
            // start at x 640 or y 360, and the left and top pieces start an offset back, which is
            // 100 for the outer set, giving x 540 and y 260. As with the goals, the left pieces
            // take COLOR_RIGHT and the right pieces take COLOR_LEFT.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(540, 260);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OuterCircleTL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // OuterCircleTR starts at x 640 with the same y of 260 as the top-left quadrant.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 260);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OuterCircleTR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // OuterCircleBL starts at y 360, 100 below the top pieces, back at x 540.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(540, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "OuterCircleBL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // OuterCircleBR starts exactly at (640, 360), the corner shared by every circle set.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "OuterCIrcleBR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // The mid set uses an offset of 66: 640 minus 66 is 574, and 360 minus 66 is 294.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(574, 294);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "MidCircleTL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // MidCircleTR at (640, 294) keeps the top offset and moves to the centre x.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 294);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "MidCircleTR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // MidCircleBL at (574, 360) keeps the left offset at the centre y.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(574, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "MidCircleBL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // MidCircleBR shares (640, 360) with OuterCircleBR.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "MidCircleBR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // The center set uses an offset of 34: 640 minus 34 is 606, and 360 minus 34 is 326.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(606, 326);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CenterCircleTL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // CenterCircleTR at (640, 326) takes the centre x and the top offset.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 326);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CenterCircleTR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // CenterCircleBL at (606, 360) takes the left offset and the centre y.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(606, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CenterCircleBL");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            // This is the last piece, at index 27 when the list starts empty, and it also sits at
            // (640, 360).
            temp_o = new DrawableObject();
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CenterCircleBR");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add(temp_o);
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;


            // The LED sprite is kept out of ball_overs and gets no colour, alpha or color_data
            // here; its centre-top origin is set after its display rectangle.
            border_led = new DrawableObject();
            border_led.texture = content.Load<Texture2D>(path + "led");
            border_led.setDisplayRect();
            border_led.setCenterTopOrigin();
            led_spacing = 20;

            // led_alpha is 65 bytes, all zero at first, while draw_led is written out by hand, so
            // its length comes only from its literal; keep the two in step when editing either.
            led_alpha = new byte[65];
            draw_led = new bool[]{ false, false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false, false, false, false, false, false, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, true, false, false};
            Game1.loading_counter++;

            // The base loadOvers runs last, after ball_overs, border_led, led_spacing and both LED
            // tables are set.
            base.loadOvers(content);
            Game1.loading_counter++;
        }
    }
}
