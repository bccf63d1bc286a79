/*
 * Builds the medium level's overlay set: sixteen tinted sprites for the two goal areas and the
 * centre circle, plus the border LED strip, all loaded from the Level/Medium/ content folder. The
 * parameterless constructor sets the folder and an empty list, then loads everything at once
 * through Game1.content_level. The other two constructors hand an existing list, and optionally
 * two alpha levels, to the base class without loading anything. loadOvers fills ball_overs in a
 * fixed order (left goal pieces, right goal pieces, then circle pieces) and raises
 * Game1.loading_counter after each asset.
 */
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace pongxbox
{
    class LevelMediumOvers : Overs
    {
        public LevelMediumOvers()
        {
            // path must be set before loadOvers, since every texture name is built as path plus an
            // asset name such as "GoalL1".
            path = "Level/Medium/";

            // loadOvers only appends to ball_overs, so the list has to exist before the call
            // below.
            ball_overs = new List<DrawableObject>();
            // Loading from the constructor means this object can only be created once
            // Game1.content_level is ready.
            loadOvers( Game1.content_level );
        }

        /// <summary>
        /// Wraps an already loaded list; nothing is read from content here.
        /// </summary>
        public LevelMediumOvers( List<DrawableObject> overs )
            : base( overs )
        {
        }

        public LevelMediumOvers( List<DrawableObject> overs, byte dim_alpha, byte bright_alpha )
            : base( overs, dim_alpha, bright_alpha )
        {
        }






        /// <summary>
        /// Each block follows the same steps: new object, screen position in pixels, tint, texture,
        /// display rectangle, alpha lowered to dim_alpha, add to the list, then copy the texture's
        /// pixels into color_data. The list order is fixed (indices 0–3 left goal, 4–7 right goal,
        /// 8–15 circle), so anything reading ball_overs by index depends on it.
        /// Game1.loading_counter rises by 18 in all: one per overlay, one for the LED setup and one
        /// after the base load.
        /// </summary>
        public override void loadOvers( ContentManager content )
        {
            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 15, 107 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalL1");
            temp_o.setDisplayRect();
            // Alpha is set after the colour is assigned, because assigning Game1.COLOR_RIGHT
            // replaces the whole colour including its alpha; swapping the two lines would leave
            // the piece at the tint's own alpha.
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            // One Color per texel, Height times Width long; GetData fills it row by row, so the
            // texel at (x, y) sits at index x + y * Width.
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;

            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 15, 73 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalL2" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 15, 53 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalL3" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            // This fourth left piece sits at x 12 instead of 15 and shares y 53 with the third
            // one.
            temp_o.position = new Vector2( 12, 53 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalL4" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            // The right-side goal pieces sit near the far edge, at x 1132 to 1244, and take
            // Game1.COLOR_LEFT.
            temp_o.position = new Vector2( 1244, 108 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalR1" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 1210, 74 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalR2" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 1169, 54 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalR3" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 1132, 54 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "GoalR4" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;

            // The eight circle pieces meet around (640, 360): those at x 569 and 604 take
            // Game1.COLOR_RIGHT and those at x 640 take Game1.COLOR_LEFT, so each half of the
            // circle carries one tint.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 569, 289 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleOut1" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 604, 324 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleIn1" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 569, 360 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleOut3" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 604, 360 );
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleIn3" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 640, 289 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleOut2" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 640, 324 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleIn2" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 640, 360 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleOut4" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;


            // CircleIn4 shares its position (640, 360) with CircleOut4.
            temp_o = new DrawableObject();
            temp_o.position = new Vector2( 640, 360 );
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>( path + "CircleIn4" );
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;
            ball_overs.Add( temp_o );
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>( temp_o.color_data );
            Game1.loading_counter++;

            // The LED sprite is kept outside ball_overs, so it gets no dim alpha and no color_data
            // copy here.
            border_led = new DrawableObject();
            border_led.texture = content.Load<Texture2D>( path + "led" );
            border_led.setDisplayRect();
            border_led.setCenterTopOrigin();

            led_spacing = 40;
            // led_alpha and draw_led both have 33 entries, one per LED slot. draw_led is false at
            // index 0, indices 14 to 18 and index 32, and true for the runs 1 to 13 and 19 to 31,
            // giving two blocks of 13 drawn LEDs with a five-slot gap between them.
            led_alpha = new byte[33];
            draw_led = new bool[]
            {false,
                true, true, true, true, true, true, true, true, true, true, true, true, true,
                false, false, false, false, false,
                true, true, true, true, true, true, true, true, true, true, true, true, true,
                false};
            Game1.loading_counter++;


            // Called last, so the base version runs with ball_overs, border_led and the LED arrays
            // already filled in for this level.
            base.loadOvers( content );
            Game1.loading_counter++;
        }
    }
}
