/*
 * Holds one paddle's sprite together with its gameplay stats and display strings. Every
 * constructor creates a DrawableObject, stores the texture and reads its pixels row by row into
 * color_data. Two constructors then run calculate over those pixels, which yields a base cost from
 * summed alpha and a negative speed adjustment that grows with opacity, and also counts the
 * non-transparent pixels. The enum constructor turns SPEED and SPIN into numbers, price
 * multipliers and labels; the float constructor sets only raw stats. The copy constructor takes
 * new pixels but copies every stat from an existing paddle.
 */
using System;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
    public class PaddleData
    {
        /// <summary>
        /// Scale factor for the per-pixel speed penalty: a fully opaque pixel costs (2 × 255 ×
        /// 0.00085)² ≈ 0.188 speed, and a half-alpha pixel (128) costs about 0.047.
        /// </summary>
        private float speed_reduce_pixel = 0.85f / 1000f;
        public DrawableObject paddle;//holds the paddle object
        public float speed;//speed of the paddle
        public float ratio_speed;
        public float ratio_armor;
        public float ratio_spin;
        public string txt_speed;
        public float spin;//how much "spin" is put on the ball
        public string txt_spin;
        public int cost;//how much the paddle is valued
        public string txt_name;//name of the paddle
        /// <summary>
        /// Number of pixels with non-zero alpha, counted up by calculate; calculate adds to it
        /// without resetting, so each extra call counts the pixels again.
        /// </summary>
        public int total_pixel_count;


        /*****
         *******
         * Copy Constructor
         ******************/
        public PaddleData(Texture2D pic, string name, ref PaddleData original)
        {
            // The texture and pixels come from pic, but no stats are recomputed: cost, speed, spin
            // and even total_pixel_count are taken from original, so they describe original's
            // pixels rather than pic's.
            paddle = new DrawableObject();

            paddle.texture = pic;
            // One Color per texel, filled row-major by GetData, so texel (x, y) sits at index x +
            // y × Width.
            paddle.color_data = new Color[pic.Width * pic.Height];
            paddle.texture.GetData<Color>(paddle.color_data);
            txt_name = name;

            ratio_armor = original.ratio_armor;
            ratio_speed = original.ratio_speed;
            ratio_spin = original.ratio_spin;
            cost = original.cost;
            spin = original.spin;
            txt_spin = original.txt_spin;
            speed = original.speed;
            txt_speed = original.txt_speed;
            total_pixel_count = original.total_pixel_count;
        }

        /*****
         *******
         * Standard Constructors
         ******************/
        public PaddleData(Texture2D pic, string name, SPEED speed, SPIN spin) //automatically calculates stats
        {
            paddle = new DrawableObject();

            paddle.texture = pic;
            paddle.color_data = new Color[pic.Width * pic.Height];
            paddle.texture.GetData<Color>(paddle.color_data);
            txt_name = name;

            // This local shadows the int cost field; it is scaled and truncated into the field in
            // the switch below.
            float cost; //stores the base value of the paddle
            float speed_controller;

            calculate(ref paddle.color_data, out cost, out speed_controller);

            // The SPEED value's underlying integer is the base speed; speed_controller is zero or
            // negative, so heavier, more opaque paddles end up slower.
            this.speed = (int)speed;
            this.speed += speed_controller;
            this.spin = (int)spin;

            // Price scales with speed and is truncated to int: a base cost of 200 becomes 100 for
            // EXTRA_SLOW, 250 for FAST and 300 for EXTRA_FAST. A SPEED value not listed here
            // leaves cost at 0 and txt_speed null.
            switch (speed)
            {
                case SPEED.EXTRA_SLOW:
                    this.cost = (int)(cost * 0.5f);
                    this.txt_speed = "Very Slow";
                    break;
                case SPEED.SLOW:
                    this.cost = (int)(cost * 0.75f);
                    this.txt_speed = "Slow";
                    break;
                case SPEED.NORMAL:
                    this.cost = (int)(cost * 1.0f);
                    this.txt_speed = "Average";
                    break;
                case SPEED.FAST:
                    this.cost = (int)(cost * 1.25f);
                    this.txt_speed = "Fast";
                    break;
                case SPEED.EXTRA_FAST:
                    this.cost = (int)(cost * 1.5f);
                    this.txt_speed = "Very Fast";
                    break;
            }

            // Spin only picks a label here; its number was set from the enum above, and an
            // unlisted value leaves txt_spin null.
            switch (spin)
            {
                case SPIN.VERY_WEAK:
                    txt_spin = "Very Weak";
                    break;
                case SPIN.WEAK:
                    txt_spin = "Weak";
                    break;
                case SPIN.AVERAGE:
                    txt_spin = "Average";
                    break;
                case SPIN.ABOVE_AVERAGE:
                    txt_spin = "Above Average";
                    break;
                case SPIN.STRONG:
                    txt_spin = "Strong";
                    break;
                case SPIN.VERY_STRONG:
                    txt_spin = "Very Strong";
                    break;
            }
        }

        /// <summary>
        /// Takes speed and spin as raw floats and sets no cost or text labels; speed still gets the
        /// pixel-based reduction from calculate.
        /// </summary>
        public PaddleData(Texture2D pic, string name, float speed, float spin) // special construtor just to make blank paddles
        {
            paddle = new DrawableObject();

            paddle.texture = pic;
            paddle.color_data = new Color[pic.Width * pic.Height];
            paddle.texture.GetData<Color>(paddle.color_data);
            txt_name = name;

            // Zeroed before calculate so the count covers only this texture's pixels.
            total_pixel_count = 0;
            float cost; //stores the base value of the paddle
            float speed_controller;

            calculate(ref paddle.color_data, out cost, out speed_controller);

            this.speed = speed;
            this.speed += speed_controller;
            this.spin = spin;
        }

        /// <summary>
        /// Walks every pixel once. Each pixel adds alpha/255 to base_cost, so a fully opaque 10×50
        /// paddle is worth 500, and subtracts (2 × alpha × speed_reduce_pixel)² from
        /// speed_reduction. An empty array yields 0 for both outputs.
        /// </summary>
        public void calculate(ref Color[] data, out float base_cost, out float speed_reduction)
        {
            base_cost = 0;
            speed_reduction = 0;
            float temp = 0;
            for (int i = 0; i < data.Length; ++i)
            {
                temp = ((float)data[i].A / 255.0f);
                if (data[i].A != 0.0f)
                    ++total_pixel_count;
                base_cost += temp;
                // Squaring makes the penalty grow faster than alpha: doubling a pixel's alpha
                // quadruples its speed cost.
                speed_reduction -= (float)(Math.Pow((2.0f * data[i].A) * speed_reduce_pixel, 2));
            }
        }
    }
}
