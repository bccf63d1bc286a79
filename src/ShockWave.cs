/*
 * Generates an 80 by 80 direction-map texture at load time and uses it with the wave_out pixel
 * shader to distort the background around every ball. loadContent loads the background, mask and
 * effects, then builds the map. setupMatch binds textures, caches effect parameters and creates
 * the screen-sized render target. update converts ball positions to texture coordinates each
 * frame. draw redraws the background once through the blend effect, then once more per ball with
 * the wave sprite over it. loadContent and then setupMatch must run before update or draw.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;

namespace pongxbox
{
    public class ShockWave
    {

        public Texture2D cur_background;
        public Texture2D base_background;
        public Vector2 base_back_step;
        public RenderTarget2D base_rend_targ;

        /// <summary>
        /// Scratch buffers indexed [x, y], reallocated by createBase at each load and shared by
        /// every instance because they are static.
        /// </summary>
        public static float[,] r_value, g_value, b_value, a_value;
        public static Vector2 center;
        public static byte[,] r_color, g_color, b_color, a_color;
        public static Color[,] color;
        public static Color[] color_data;

        Texture2D shock_wave_out;
        Texture2D shock_wave_mask;
        Vector2 shock_wave_postion;

        public Effect wave_out;
        public EffectParameter wave_out_param_back_step;
        public EffectParameter wave_out_param_shock_step;
        public EffectParameter wave_out_param_shock_pos;

        Vector2 wave_out_step;

        Effect blend;

        int size = 80;
        /// <summary>
        /// Replaced by (40, 40), half of size, in loadContent, so the wave sprite is centred on a
        /// ball.
        /// </summary>
        Vector2 origin = new Vector2(40 * 2, 40 * 2);

        Random ran;

        public static GraphicsDevice g_device;
        ContentManager content;

        public ShockWave( GraphicsDevice device )
        {
            // Stored in a static field, so the most recently created instance sets the device that
            // every instance uses.
            ShockWave.g_device = device;
            ran = new Random();
        }

        public void loadContent( ContentManager content )
        {
            this.content = content;
            cur_background = content.Load<Texture2D>( "level_small_background" );
            base_background = content.Load<Texture2D>( "level_small_background" );
            shock_wave_mask = content.Load<Texture2D>( "shockwave mask" );
            wave_out = content.Load<Effect>( "wave_out" );
            blend = content.Load<Effect>( "blend" );



            origin = new Vector2( size / 2, size / 2 );

            createTexture();
        }

        /// <summary>
        /// Each texel stores the unit direction from the map centre (40, 40) as four channel
        /// strengths: green for +x, alpha for −x, red for +y, blue for −y. A component is
        /// multiplied by 10 and capped at 1, so only a component below 0.1 stays below full
        /// strength; for example 0.05 gives 0.5.
        /// </summary>
        void createTexture()
        {
            createBase();

            Vector2 cur_p;
            for( int a = 0; a < size; a++ )
            {
                for( int b = 0; b < size; b++ )
                {
                    cur_p = new Vector2( a, b ) - center;
                    cur_p.Normalize();
                    //Green is x positive
                    //Alpha is x negative
                    //Red is y positive
                    //Blue is y negative

                    if( cur_p.X > 0 )
                    {
                        g_value[a, b] = cur_p.X * 10.0f;
                        if( g_value[a, b] > 1.0f )
                            g_value[a, b] = 1.0f;
                    }
                    else if( cur_p.X < 0 )
                    {
                        a_value[a, b] = -cur_p.X * 10.0f;
                        if( a_value[a, b] > 1.0f )
                            a_value[a, b] = 1.0f;;
                    }

                    if( cur_p.Y > 0 )
                    {
                        r_value[a, b] = cur_p.Y * 10.0f;
                        if( r_value[a, b] > 1.0f )
                            r_value[a, b] = 1.0f;
                    }
                    else if( cur_p.Y < 0 )
                    {
                        b_value[a, b] = -cur_p.Y * 10.0f;
                        if( b_value[a, b] > 1.0f )
                            b_value[a, b] = 1.0f;
                    }
                    if( cur_p == Vector2.Zero )
                    {
                        r_value[a, b] = 0;
                        g_value[a, b] = 0;
                        b_value[a, b] = 0;
                        a_value[a, b] = 0;

                    }

                }
            }
            for( int a = 0; a < size; a++ )
            {
                for( int b = 0; b < size; b++ )
                {
                    // Float-to-byte casts truncate, so 0.5 * 255 = 127.5 becomes 127.
                    r_color[a, b] = (byte)(r_value[a, b] * 255);
                    g_color[a, b] = (byte)(g_value[a, b] * 255);
                    b_color[a, b] = (byte)(b_value[a, b] * 255);
                    a_color[a, b] = (byte)(a_value[a, b] * 255);

                    color[a, b] = new Color( r_color[a, b], g_color[a, b], b_color[a, b], a_color[a, b] );
                }
            }
            for( int a = 0; a < size; a++ )
            {
                for( int b = 0; b < size; b++ )
                {
                    // Flattened with b as the row, matching the row-major order SetData uses, so
                    // (a, b) becomes the texel at x a, y b.
                    color_data[a + b * size] = color[a, b];
                }
            }

            // The mask is compared pixel for pixel with color_data. Black mask texels become
            // opaque white. Gray ones have their channels rotated to R=B, G=A, B=R, A=G, which
            // swaps +x with −x and +y with −y and so reverses the encoded direction.
            Color[] mask = new Color[size * size];
            shock_wave_mask.GetData( mask );
            for( int a = 0; a < color_data.Length; a++ )
            {
                if( mask[a] == Color.Black )
                    color_data[a] = new Color( (byte)255, (byte)255, (byte)255, (byte)255 );
                if( mask[a] == Color.Gray )
                    color_data[a] = new Color( color_data[a].B, color_data[a].A, color_data[a].R, color_data[a].G );

            }


            shock_wave_out = new Texture2D( g_device, size, size );
            shock_wave_out.SetData( color_data );
        }

        void createBase()
        {
            r_value = new float[size, size];
            g_value = new float[size, size];
            b_value = new float[size, size];
            a_value = new float[size, size];

            r_color = new byte[size, size];
            g_color = new byte[size, size];
            b_color = new byte[size, size];
            a_color = new byte[size, size];

            color_data = new Color[size * size];
            color = new Color[size, size];

            center = new Vector2( size / 2, size / 2 );
        }

        public void setupMatch()
        {
            g_device.Textures[2] = cur_background;
            g_device.Textures[3] = shock_wave_out;

            // This is the size of one texel in texture coordinates; multiplying a pixel position
            // by it maps into 0..1, so on a 1280-pixel-wide background x 100 becomes about 0.078.
            base_back_step = new Vector2( 1.0f / cur_background.Width, 1.0f / cur_background.Height );
            wave_out_step = new Vector2( 1.0f / shock_wave_out.Width, 1.0f / shock_wave_out.Height );

            shock_wave_postion = new Vector2( 100, 100 ) * base_back_step;

            // Parameters are looked up once by name and cached, so update and draw only call
            // SetValue; the names must match those in the wave_out effect.
            wave_out_param_back_step = wave_out.Parameters["background_step"];
            wave_out_param_shock_step = wave_out.Parameters["shock_step"];
            wave_out_param_shock_pos = wave_out.Parameters["position"];


            wave_out_param_shock_pos.SetValue( shock_wave_postion );
            wave_out_param_back_step.SetValue( base_back_step );
            wave_out_param_shock_step.SetValue( wave_out_step );

            SurfaceFormat format = g_device.PresentationParameters.BackBufferFormat;
            base_rend_targ = new RenderTarget2D( g_device, Game1.screen_width, Game1.screen_height, false, format, DepthFormat.None );

        }

        public void update()
        {
            for( int a = 0; a < Level.balls.Length; a++ )
            {
                if( Level.balls[a] != null )
                {
                    // shock_position is kept in texture coordinates, the same space as the
                    // position parameter sent to wave_out.
                    Level.balls[a].shock_position = Level.balls[a].ball.position * base_back_step;
                }
            }

            wave_out_param_back_step.SetValue( base_back_step );
            wave_out_param_shock_step.SetValue( wave_out_step );
        }

        public void draw( SpriteBatch sprite_batch )
        {

            g_device.Textures[2] = cur_background;
            g_device.Textures[1] = base_background;


            // In the first pass, the current background is drawn through the blend effect into the
            // render target, with base_background bound to sampler 1.
            g_device.SetRenderTarget( 0, base_rend_targ );


            sprite_batch.Begin( SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.None );
            blend.Begin();
            blend.Techniques[0].Passes[0].Begin();

            sprite_batch.Draw( cur_background, Vector2.Zero, Color.White );

            sprite_batch.End();
            blend.Techniques[0].Passes[0].End();
            blend.End();

            g_device.SetRenderTarget( 0, null );





            // The blended result becomes the new current background and is bound to sampler 3
            // before the per-ball passes.
            cur_background = base_rend_targ.GetTexture();
            g_device.Textures[3] = cur_background;

            for( int a = 0; a < Level.balls.Length; a++ )
            {
                if( Level.balls[a] != null )
                {
                    // For each ball the target is first filled with the image so far and the wave
                    // sprite is then drawn over it, so waves from several balls stack in one
                    // image.
                    g_device.SetRenderTarget( 0, base_rend_targ );


                    sprite_batch.Begin( SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.None );

                    sprite_batch.Draw( cur_background, Vector2.Zero, Color.White );

                    sprite_batch.End();
                    // The sprite's top-left corner is the ball position minus origin, so a ball at
                    // (300, 200) puts it at (260, 140), scaled to texture coordinates for the
                    // shader.
                    shock_wave_postion = (Level.balls[a].ball.position - origin) * base_back_step;

                    wave_out_param_shock_pos.SetValue( shock_wave_postion );

                    sprite_batch.Begin( SpriteBlendMode.None, SpriteSortMode.Immediate, SaveStateMode.None );
                    wave_out.Begin();
                    wave_out.Techniques[0].Passes[0].Begin();


                    sprite_batch.Draw( shock_wave_out, Level.balls[a].ball.position - origin, Color.White );

                    sprite_batch.End();

                    wave_out.Techniques[0].Passes[0].End();
                    wave_out.End();

                    g_device.SetRenderTarget( 0, null );

                    // Reading the target after each ball feeds the next ball's pass with all
                    // earlier waves.
                    cur_background = base_rend_targ.GetTexture();
                }
            }
            #region Fade_White_Background
            // Alpha 180 over a black clear shows the background at about 71 percent brightness
            // (180 / 255) under SpriteBatch's default alpha blending.
            Color fade = new Color( Color.White, 180 );
            g_device.Clear( Color.Black );
            sprite_batch.Begin();

            sprite_batch.Draw( cur_background, Vector2.Zero, fade );

            sprite_batch.End();

            #endregion
        }

    }
}
