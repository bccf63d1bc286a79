/*
 * Tracks a set of screen overlays that flash when a ball passes over them, and a row of border
 * LEDs that glow under the ball's horizontal position; both fade back down frame by frame. Overlay
 * brightness lives in each object's color alpha and LED brightness in a byte array. ballOver
 * raises them on contact, updateOvers lowers them and clears the per-frame hover flags, and draw
 * renders the current state. LevelSmallOvers fills the overlay list with sixteen textured objects
 * and builds the LED row inside loadOvers, then calls the base loadOvers to size the hover flags
 * to the finished list. Objects built through the list-taking constructors load no LEDs, so every
 * LED step first checks led_alpha for null.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace pongxbox
{
    /// <summary>
    /// Creates all text and other objects that hover over the game screen
    /// </summary>
    public class Overs
    {
        //objects and variables
        public List<DrawableObject> ball_overs;
        /// <summary>
        /// One flag per entry of ball_overs, at the same index; it is set once an object has been
        /// brightened since the last updateOvers, so an object gains brightness at most once per
        /// frame even if ballOver runs for several balls.
        /// </summary>
        public bool[] ball_hovering;

        /// <summary>
        /// Marks which LED slots exist; it is indexed in parallel with led_alpha, so it must be at
        /// least as long as led_alpha for draw to stay in bounds.
        /// </summary>
        public bool[] draw_led;
        /// <summary>
        /// Brightness of each LED slot, faded toward 10 by updateOvers and raised toward 225 by
        /// ballOver; it stays null unless a subclass loads LEDs.
        /// </summary>
        public byte[] led_alpha;
        /// <summary>
        /// A single sprite reused for every LED slot: draw recolors and moves it before each draw
        /// call.
        /// </summary>
        public DrawableObject border_led;

        //some temporary variables that all levels will use
        protected DrawableObject temp_o;
        /// <summary>
        /// Asset folder prefix that subclass texture names are appended to when loading.
        /// </summary>
        protected string path;

        //skips every other update of the led alpha values
        public bool flip_update;

        //smallest an alpha can be
        public byte dim_alpha = 3;

        /// <summary>
        /// Ceiling for overlay alpha when ballOver brightens an object; ignoring fading, an object
        /// at the default dim_alpha reaches it in four hits (3, 53, 103, 153, then 203 clamped to
        /// 175).
        /// </summary>
        public byte bright_alpha = 175;

        /// <summary>
        /// Width in pixels of one LED slot: ball X divided by it gives the LED index, and LED i is
        /// drawn at X = i * led_spacing.
        /// </summary>
        public int led_spacing = 40;

        //empty constructor: must initialize objects in child class
        protected Overs()
        {
        }

        //constructor to set ball objects manually
        public Overs(List<DrawableObject> overs)
        {
            // These constructors load no LEDs and leave led_alpha null, so only the overlays are
            // updated and drawn.
            this.ball_overs = overs;
            // The hover flags must match the list length, because updateOvers walks ball_hovering
            // while indexing ball_overs.
            this.ball_hovering = new bool[ball_overs.Count];
        }

        //constructor to set ball objects manually and dim/bright alphas
        public Overs(List<DrawableObject> overs, byte dim_alpha, byte bright_alpha)
        {
            this.ball_overs = overs;
            this.ball_hovering = new bool[ball_overs.Count];
            // Replaces the field defaults of 3 and 175 that the other constructors keep.
            this.dim_alpha = dim_alpha;
            this.bright_alpha = bright_alpha;
        }

        /// <summary>
        /// Call once per frame. Every overlay loses 3 alpha down to dim_alpha and has its hover
        /// flag cleared; on every second call, each LED also loses 8 alpha down to 10.
        /// </summary>
        public void updateOvers()
        {
            //update ball hovers
            for (int i = 0; i < ball_hovering.Length; i++)
            {
                // Clearing the flag here lets ballOver brighten this object again on its next
                // test.
                ball_hovering[i] = false;
                // Example with the default dim_alpha: an alpha of 5 drops to 2, then the clamp
                // below raises it to 3.
                ball_overs[i].color.A -= 3;

                //minimize alpha to constant alpha
                if (ball_overs[i].color.A < dim_alpha)
                    ball_overs[i].color.A = dim_alpha;
            }

            //update led alphas
            if (flip_update)
            {
                // The flag was set on this call, so it is cleared and the LED fade is skipped;
                // LEDs therefore fade on every second call only.
                flip_update = !flip_update;
                return;
            }
            flip_update = true;

            // led_alpha is null when no subclass has loaded LEDs.
            if (led_alpha != null)
            {
            for (int i = 0; i < led_alpha.Length; i++)
            {
                // The subtraction is done as int before the cast, so it cannot drop below zero.
                // The floor below then holds every LED at alpha 10 or more; for example, 15
                // becomes 7 and is lifted to 10.
                led_alpha[i] = (byte)Math.Max(led_alpha[i] - 8, 0);
                if (led_alpha[i] < 10)
                    led_alpha[i] = 10;
            }
            }
        }

        //tests if the ball hits one of the objects in the list and turns the object on if needed
        public void ballOver(Ball ball)
        {
            //update balls
            if (ball.update_overs)
            {
                // Overlays are tested only on calls where the ball's update_overs flag is set. The
                // flag is flipped at the end of each call, so for a given ball the tests run every
                // other call.
                for (int i = 0; i < ball_overs.Count; i++)
                {
                    // An object already brightened since the last updateOvers is skipped, so it
                    // gains alpha at most once per frame.
                    if (!ball_hovering[i])
                    {
                        bool hit = ballOverlap(ref ball.ball, ball_overs[i]);
                        if (hit)
                        {
                            ball_hovering[i] = true;
                            // Example with the default bright_alpha: an alpha of 153 plus 50 gives
                            // 203, which the clamp lowers to 175.
                            ball_overs[i].color.A += 50;

                            if (ball_overs[i].color.A > bright_alpha)
                                ball_overs[i].color.A = bright_alpha;
                        }
                    }
                }
            }

            //toggle so the overs are only tested every other frame
            if (ball.update_overs)
                ball.update_overs = false;
            else
                ball.update_overs = true; 

            // LED lighting runs on every call, not only on calls where the overlays were tested.
            if (led_alpha != null)
            {
                //if ball is in same rect as the board object set alpha high: convert position x to index array value
                int x_index = (int)Math.Floor(ball.ball.position.X / led_spacing);
                // The floor of X over the spacing picks the LED slot: with spacing 40, a ball at X
                // 125 gives index 3, which draw centers at X 120. A negative X or an X past the
                // last slot fails the range check and lights nothing, as does any slot marked
                // false in draw_led.
                if (x_index < draw_led.Length && x_index >= 0 && draw_led[x_index])
                {
                    // Each call adds 25, capped at 225 below; for example, 210 becomes 235 and is
                    // then clamped to 225. Since updateOvers removes only 8 every second frame, an
                    // LED under the ball brightens faster than it fades.
                    led_alpha[x_index] += 25;
                    if (led_alpha[x_index] > 225)
                        led_alpha[x_index] = 225;
                }
            }
        }

        /// <summary>
        /// Axis-aligned rectangle test that returns true when the ball's sprite rectangle and the
        /// object's rectangle share any area.
        /// </summary>
        public bool ballOverlap(ref DrawableObject ball, DrawableObject obj)
        {
            //create two intersecting rectangles

            //because ball sprite is aligned center middle, display rect cannot be updated unless changed to center top: change
            Rectangle ball_rect = new Rectangle((int)(ball.position.X - ball.origin.X), (int)(ball.position.Y - ball.origin.Y), ball.display_rect.Width, ball.display_rect.Height);
            // The object's position is used directly as its top-left corner, unlike the ball,
            // whose origin is subtracted first. For example, a ball at X 100 with origin X 8 and
            // width 16 covers X 92 to 108.
            Rectangle obj_rect = new Rectangle((int)obj.position.X, (int)obj.position.Y, obj.display_rect.Width, obj.display_rect.Height);

            Rectangle intersection;

            // Rectangle.Intersect produces an empty rectangle when the two do not overlap, and the
            // IsEmpty check below reports that as no hit.
            Rectangle.Intersect(ref ball_rect, ref obj_rect, out intersection);
            
            if (intersection.IsEmpty)
                return false;
            else
                return true;

        }

        /// <summary>
        /// Draws all overlays first, then the LED slots marked in draw_led.
        /// </summary>
        public void draw(SpriteBatch sprite_batch)
        {
            //draw over objects
            for (int i = 0; i < ball_overs.Count; i++)
            {
                ball_overs[i].draw(sprite_batch);
            }

            if (led_alpha != null)
            {
                for (int i = 0; i < led_alpha.Length; i++)
                {
                    // draw_led is indexed by the same i, so it must be at least as long as
                    // led_alpha.
                    if (draw_led[i])
                    {
                        // Slots in the first half of the row take COLOR_RIGHT and the rest take
                        // COLOR_LEFT. With 33 slots, 33 / 2 is 16, so slots 0 to 15 use
                        // COLOR_RIGHT and slots 16 to 32 use COLOR_LEFT, matching the colors of
                        // the left and right goal overlays.
                        if (i < led_alpha.Length / 2)
                            border_led.color = Game1.COLOR_RIGHT;
                        else
                            border_led.color = Game1.COLOR_LEFT;

                        // Assigning the color above also replaces its alpha, so the slot's own
                        // alpha must be written after it.
                        border_led.color.A = led_alpha[i];
                        // With the center-top origin set at load, this X is the LED's horizontal
                        // center; for example, slot 5 at spacing 40 sits at X 200. Only X changes,
                        // so every LED shares border_led's Y.
                        int xpos = i * led_spacing;
                        border_led.position.X = xpos;
                        border_led.draw(sprite_batch);
                    }
                }
            }
        }

        //loads base resources like flash hovers
        public virtual void loadOvers(ContentManager content)
        {
            //intializing
            ball_hovering = new bool[ball_overs.Count];
            // Runs after a subclass has filled ball_overs, so the flag array is rebuilt to the
            // final count; the loop repeats the false defaults of a new array.
            for (int i = 0; i < ball_hovering.Length; i++)
                ball_hovering[i] = false;
        }
    }

    /// <summary>
    /// Creates all text and other objects that hover over the game screen: assumes low graphical quality
    /// </summary>
    class LevelSmallOvers : Overs
    {
        //constructors
        public LevelSmallOvers()
        {
            // The path must be set before loadOvers runs, because every asset name is prefixed
            // with it.
            path = "Level/Small/";
            // The capacity matches the sixteen overlays that loadOvers adds.
            ball_overs = new List<DrawableObject>(16);
            // Loads through the shared Game1.content_level manager. The override runs inside the
            // constructor, after field initializers such as dim_alpha = 3 have been applied.
            loadOvers(Game1.content_level);
        }

        /// <summary>
        /// Uses the supplied overlays and loads nothing, leaving led_alpha, draw_led and border_led
        /// unset, so all LED steps are skipped.
        /// </summary>
        public LevelSmallOvers(List<DrawableObject> overs) : base(overs)
        {
            
        }

        public LevelSmallOvers(List<DrawableObject> overs, byte dim_alpha, byte bright_alpha) : base(overs, dim_alpha, bright_alpha)
        {

        }

        //loads small graphics
        public override void loadOvers(ContentManager content)
        {
            //some objects
            temp_o = new DrawableObject();

            // Overlays are added in a fixed order: four left goal pieces, four right goal pieces,
            // then eight circle pieces. The hover flags and the draw order follow this list order.
            temp_o.position = new Vector2(14, 152);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL1");
            temp_o.setDisplayRect();
            // Each overlay starts at its floor brightness and stays dim until a ball passes over
            // it.
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            // Copies the texture's pixels into an array of Height * Width colors, one per pixel.
            // The object is already in the list, and ball_overs holds references to it, so the
            // list entry gets these pixels too.
            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            // Each overlay adds one to Game1.loading_counter, sixteen in all, and two more are
            // added at the end of loading.
            Game1.loading_counter++;
           

            //----------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(14, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(11, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(13, 134);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalL4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //right side overs
            //-------------------------------------
            temp_o = new DrawableObject();

            // The right goal pieces take COLOR_LEFT, the reverse of the left goal pieces.
            temp_o.position = new Vector2(1211, 152);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //-------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(1186, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;


            //----------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(1161, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(1136, 134);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "GoalR4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;


            //----------------------------------------------
          
            
            //circles
                 //-------------------------------------
            temp_o = new DrawableObject();

            // Of the circle pieces, the four at X 569 and 604 take COLOR_RIGHT and the four at X
            // 640 take COLOR_LEFT.
            temp_o.position = new Vector2(569, 289);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //-------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(604, 324);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn1");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //----------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(569, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(604, 360);
            temp_o.color = Game1.COLOR_RIGHT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn3");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //----------------------------------------------
            
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(640, 289);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //-------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(640, 324);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn2");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //----------------------------------------------
            temp_o = new DrawableObject();

            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleOut4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //------------------------------------------
            temp_o = new DrawableObject();

            // Shares its position with CircleOut4 above.
            temp_o.position = new Vector2(640, 360);
            temp_o.color = Game1.COLOR_LEFT;
            temp_o.texture = content.Load<Texture2D>(path + "CircleIn4");
            temp_o.setDisplayRect();
            temp_o.color.A = dim_alpha;

            ball_overs.Add(temp_o);

            temp_o.color_data = new Color[temp_o.texture.Height * temp_o.texture.Width];
            temp_o.texture.GetData<Color>(temp_o.color_data);
            Game1.loading_counter++;

            //-------------------------------------
            border_led = new DrawableObject();
            // One LED texture serves every slot; draw sets its color and X each time.
            border_led.texture = content.Load<Texture2D>(path + "led");
            border_led.setDisplayRect();
            // The center-top origin makes each slot's X in draw the LED's center.
            border_led.setCenterTopOrigin();

            //sets up led spacing
            led_spacing = 40;
            // 33 slots at 40 pixels put LED centers from X 0 to 1280. The array starts at zero,
            // and the next fading call of updateOvers lifts every slot to the floor of 10.
            led_alpha = new byte[33];
            
            // Must hold the same 33 entries as led_alpha, here 15 in the first row and 18 in the
            // second. Slots marked false are never drawn or lit, leaving gaps at both ends and at
            // slots 14 to 18.
            draw_led = new bool[]
            {
                false, true, true, true, true, true, true, true, true, true, true, true, true, true, false,
                false, false, false, false, true, true, true, true, true, true, true, true, true, true, true, true, true, false
            };

            //intializing ball hovers
            Game1.loading_counter++;
            // The base call sizes ball_hovering to the sixteen overlays just added, so it must
            // come after the list is complete.
            base.loadOvers(content);
            Game1.loading_counter++;
        }
    }
}
