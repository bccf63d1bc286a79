/*
 * Draws a SpriteFont string using the position, colour, rotation, origin, scale and depth fields
 * inherited from DrawableObject. The option overload can dim the string for a single draw. The
 * boolean overload fits it to display_rect's width, either by shrinking it or by splitting it over
 * two lines.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace pongxbox
{
    public class DrawableString : DrawableObject
    {
        public SpriteFont font;
        public string text;
        public SpriteEffects sprite_effect;

        //scale of the drawn box to its original.
        float box_scale = 1;

        public DrawableString(SpriteFont sprite_font)
        {
            font = sprite_font;
        }

        public DrawableString(SpriteFont sprite_font, string text)
        {
            font = sprite_font;
            this.text = text;
        }

        public void drawText(SpriteBatch sprite_batch)
        {
            sprite_batch.DrawString(font, text, position, color, rotation, origin, scale, sprite_effect, z_Index); 
        }

        public void drawText(SpriteBatch sprite_batch, DRAW_OPTIONS option)
        {
            switch (option)
            {
                case DRAW_OPTIONS.NONE:
                    drawText(sprite_batch);
                    break;
                case DRAW_OPTIONS.DIM:
                    // Alpha is dim_a only for this draw and is then set to normal_a, whatever it
                    // was before.
                    color.A = dim_a;
                    drawText(sprite_batch);
                    color.A = normal_a;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// draws string in the box of this photo
        /// </summary>
        /// <param name="sprite_batch"></param>
        /// <param name="in_box"></param>
        public void drawText(SpriteBatch sprite_batch, bool in_box)
        {
            if (in_box)
            {
                // An int width divided by a float gives float division, so a 100-wide box and a
                // 250-wide string give 0.4. Empty text measures 0 wide, so the division yields
                // infinity or NaN; neither is below 1, so the scale stays 1.
                float width_scale = display_rect.Width / stringSize().X;

                if (width_scale < 1)
                {
                    box_scale = width_scale;
                }
                else
                {
                    box_scale = 1;
                }
                sprite_batch.DrawString(font, text, position, color, rotation, origin, box_scale, SpriteEffects.None, z_Index);
            }
            else
            {

                float width_scale = (display_rect.Width) / stringSize().X;
                if (width_scale < 1)
                {
                    box_scale = width_scale;
                    // The split point is proportional to the fitting fraction: 20 characters at
                    // 0.4 give cutoff 8, so characters 0 to 7 form the first line and 8 to 19 form
                    // the second, drawn one first-line height lower.
                    int cutoff = (int)((float)text.Length * width_scale);
                    string text_1 = text.Substring(0, cutoff);
                    string text_2 = text.Substring(cutoff, text.Length - cutoff);

                    Vector2 pos = position;
                    Vector2 origin_1 = font.MeasureString(text_1);
                    // Each line is centred on position's x through an origin at half its width,
                    // and both lines use rotation 0, scale 1 and depth 0 rather than the inherited
                    // fields.
                    origin_1.X = origin_1.X / 2;
                    origin_1.Y = 0;
                    sprite_batch.DrawString(font, text_1, position, color, 0, origin_1, 1, SpriteEffects.None, 0);


                    pos.Y += font.MeasureString(text_1).Y;
                    origin_1 = font.MeasureString(text_2);
                    origin_1.X = origin_1.X / 2;
                    origin_1.Y = 0;
                    sprite_batch.DrawString(font, text_2, pos, color, 0, origin_1, 1, SpriteEffects.None, 0);

                }
                else
                {
                    //if it fills the whole box, do not put part of the string on a new line.
                    drawText(sprite_batch);
                }
            }
        }
        
        /// <summary>
        /// Draws the text argument, not the text field.
        /// </summary>
        public void draw(SpriteBatch sprite_batch, string text)
        {
            sprite_batch.DrawString(font, text, position, color, rotation, origin, scale, sprite_effect, z_Index);
        }

        public Vector2 stringSize()
        {
            return font.MeasureString(text);
        }

    }
}
