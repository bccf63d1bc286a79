/*
 * Holds one sprite's drawing state and passes it to SpriteBatch.Draw, optionally swapping the
 * tint's alpha between a normal and a dim value. Callers set the public fields directly. After a
 * texture is assigned, display_rect must be filled by the Texture setter or by setDisplayRect.
 * flipHorizontal needs color_data already copied from the texture.
 */
using System;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;


namespace pongxbox
{
    public class DrawableObject
    {
        #region Variables
        public Texture2D texture;
        public Vector2 position;        //where it is on the screen
        public Vector2 origin;          //point from which it's drawn/rotates - center
        public Color color;
        public byte dim_a, normal_a;    //given alpha for dim or normal draw options
        public float rotation;          //means rotation
        public float scale;             //means scale
        public float z_Index;           //means layer
        public Rectangle display_rect;  //subsheet of texture (Numpad1, -1 and so on)
        public Effect effect;
        public object objectRef;
        public Color[] color_data;      //... used for collision
        public Rectangle bounding_box;

        public SpriteEffects sprite_effect;

        public Texture2D Texture
        {
            get { return texture; }
            // Only this setter updates display_rect by itself; code that writes the texture field
            // directly must call setDisplayRect afterwards.
            set
            {
                texture = value;
                display_rect = new Rectangle(0, 0, texture.Width, texture.Height);
            }
        }
        #endregion

        #region Constructors
        /// <summary>
        /// Leaves texture, effect and color_data unset, and display_rect stays a default, empty
        /// Rectangle until setDisplayRect or the Texture setter runs.
        /// </summary>
        public DrawableObject()
        {
            scale = 1.0f;
            rotation = 0.0f;
            z_Index = 0.0f;
            color = Color.White;
            // Alpha values out of 255 that draw(sprite_batch, option) writes into color.A; both
            // constructors start with 200 and 80.
            normal_a = 200;
            dim_a = 80;
            origin = Vector2.Zero;
            position = Vector2.Zero;
        }

        public DrawableObject(
            Texture2D texture,
            Vector2 position,
            Rectangle displayRect,
            Color color,
            float rotation,
            Vector2 origin,
            float scale,
            float z_Index,
            Effect effect,
            Object objectRef)
        {
            this.texture = texture;
            this.position = position;
            this.origin = origin;
            this.color = color;
            this.rotation = rotation;
            this.z_Index = z_Index;
            this.scale = scale;
            normal_a = 200;
            dim_a = 80;
            this.display_rect = displayRect;
            this.effect = effect;
            this.objectRef = objectRef;
        }
        #endregion

        /// <summary>
        /// Mirrors the image left to right in both color_data and the texture itself. Column j of
        /// row i takes column Width-1-j: with Width 4, index 4i+0 receives 4i+3. color_data must
        /// hold Width*Height pixels in row-major order. Because the Texture2D is changed in place,
        /// every object drawing that same texture sees the flip.
        /// </summary>
        public void flipHorizontal()
        {
            Color[] test = new Color[color_data.Length];
            for (int i = 0; i < texture.Height; i++)
            {
                for (int j = 0; j < texture.Width; j++)
                {
                    test[j + i * texture.Width] = color_data[(texture.Width - 1 - j) + i * texture.Width];
                }
            }
            color_data = test;
            texture.SetData(color_data);
        }

        #region Origin Setters

        public void setCenterOrigin()
        {
            // Using 2.0f keeps the half pixel for odd sizes: a 5x3 texture gets origin (2.5, 1.5),
            // the point that position refers to and rotation turns about.
            origin = new Vector2(texture.Width / 2.0f, texture.Height / 2.0f);
        }

        public void setCenterTopOrigin()
        {
            origin = new Vector2(texture.Width / 2.0f, 0);
        }

        public void setCenterBotOrigin()
        {
            origin = new Vector2(texture.Width / 2.0f, texture.Height);
        }
        #endregion

        public void setDisplayRect()
        {
            this.display_rect = new Rectangle(0, 0, texture.Width, texture.Height);
        }

        public void draw(SpriteBatch sprite_batch)
        {
            sprite_batch.Draw(texture, position, display_rect, color, rotation, origin, scale, sprite_effect, z_Index);
        }

        public void draw(SpriteBatch sprite_batch, DRAW_OPTIONS option)
        {
            // color.A is changed on the object itself. NONE leaves it at normal_a afterwards, DIM
            // draws with dim_a and then restores normal_a, and any other option draws nothing.
            switch (option)
            {
                case DRAW_OPTIONS.NONE:
                    color.A = normal_a;
                    draw(sprite_batch);
                    break;
                case DRAW_OPTIONS.DIM:
                    color.A = dim_a;
                    draw(sprite_batch);
                    color.A = normal_a;
                    break;
                default:
                    break;
            }
        }
    }
}
