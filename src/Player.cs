/*
 * Represents one participant in a match: gamepad input, the chosen paddle and its movement limits,
 * per-ball immunity timers and the state used to smooth a remote player's position. choosePaddle
 * must run before startMatch, which places the paddle, flips it for the blue side and derives its
 * vertical limits through calcBounds and then setBounds. Each frame a local player's update turns
 * stick, D-pad and trigger input into movement of simulation_state. It clamps that movement to
 * those limits, copies it to the paddle and pushes overlapping balls along. A remote player's
 * target instead comes from readNetworkPacket, and updateRemote eases the drawn paddle toward it.
 * destroyFloatingParts uses checked_connectors to clear paddle pixels no longer joined to marked
 * anchor pixels.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Net;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{



    public class Player
    {
        public enum PLAYER_SIDE
        {
            ORANGE,
            BLUE
        }

        public SignedInGamer player;
        public GamerProfile profile; 

        public GamePadState controller;
        public InputHandler input;
        public PlayerIndex controller_index;

        private string file_name;

        public String gamertag;

        public bool player_has_moved;

        public bool player_select_paddle;

        /// <summary>
        /// Only its length is used here: destroyFloatingParts runs one connectivity sweep per
        /// element.
        /// </summary>
        public static Point[] permenant_paddle = new Point[24];

        public Timer pressed_button = new Timer(.25f);
        public Timer pressed_new_button = new Timer(1f);

        public PLAYER_STATE player_state;
        public int current_cpu_index;
        public CPU_STATE current_cpu_state;

        /*****
         * Networking stuff
         * *******/
        public LocalNetworkGamer player_lng;
        public NetworkGamer player_ng;
        public bool is_local_host;

        public bool local;
        public bool on_local_machine;

        public byte network_id;
        public List<playerNetworkData> network_pos;
        public Vector2 display_positon;
        public Vector2 simulate_position;

        /// <summary>
        /// Keeps the last 100 samples of the local-minus-sender time gap for ApplyPrediction.
        /// </summary>
        private RollingAverage clockDelta = new RollingAverage (100);

        protected Player()
        { }

        /// <summary>
        /// Used for network players; it creates no InputHandler, which is why updateGamePad checks
        /// input for null.
        /// </summary>
        public Player(byte network_id, int player_index, bool is_local_host)
        {
            this.network_id = network_id;
            this.player_index = player_index;
            this.is_local_host = is_local_host;
            this.simulate_position = new Vector2();
            player_state = PLAYER_STATE.JOIN;
        }

        /****
         * end Networking Stuff
         */

        private int current_credits;
        public int[] unlocked_paddles;
        public PaddleData current_paddle;
        public Color[] max_color_data;
        /// <summary>
        /// cur_top and cur_bottom are limits on the paddle's centre Y, not on its texture edges;
        /// paddle_top and paddle_bottom hold the first and last opaque rows from calcBounds.
        /// </summary>
        protected float cur_paddle_height;
        protected float paddle_top;
        protected float paddle_bottom;
        protected float top_bound;
        protected float bottom_bound;
        protected float cur_top;
        public float cur_bottom;
        public int paddle_index;
        public SIDE cur_side;
        public int player_index;
        public int player_x_loc;
        //Used for control collision
        public Vector2 pre_position;

        public bool been_hit_by_ball;
        /// <summary>
        /// Both arrays have one slot per ball and are sized to data.maxBalls in startMatch.
        /// </summary>
        public bool[] immune;
        public Timer[] been_hit;

        /**   Used in the destroy floating parts method  **/
        public byte[] checked_connectors;
        private int text_width;
        private int text_height;
        /*****************************/

        public Player(PlayerIndex index)
        {
            Game1.getPlayer(this, index, false);

            this.controller_index = index;
            input = new InputHandler(index);
        }

        public virtual void choosePaddle(int paddle_index, GraphicsDevice graphics, LevelData data)
        {
            this.paddle_index = paddle_index;
            // The source pixels are copied into a new texture, so later changes to this player's
            // paddle leave the list's shared texture alone.
            Texture2D tempTex = new Texture2D(graphics, Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Width, Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Height);
            Color[] tempColor = new Color[Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Width * Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Height];
            Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.GetData<Color>(tempColor);
            tempTex.SetData<Color>(tempColor);
            // max_color_data keeps a separate copy of the paddle's starting pixels, filled by the
            // loop below.
            max_color_data = new Color[Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Width * Game1.paddle_list.getPaddle(ref data, paddle_index).paddle.texture.Height];
            // Uses the float overload, so speed and spin come straight from the list entry and
            // calculate runs again on the copied pixels.
            this.current_paddle = new PaddleData(tempTex, Game1.paddle_list.getPaddle(ref data, paddle_index).txt_name,
                            Game1.paddle_list.getPaddle(ref data, paddle_index).speed, Game1.paddle_list.getPaddle(ref data, paddle_index).spin);

            for (int i = 0; i < max_color_data.Length; ++i)
            {
                max_color_data[i] = tempColor[i];
            }
        }

        public void setBounds(float top, float bottom)
        {
            this.top_bound = top;
            this.bottom_bound = bottom;
            // Centre limit that puts the first opaque row exactly on the top boundary. With
            // origin.Y = 10, paddle_top = −3 and top = 50, cur_top is 57, so the texture top is at
            // 47 and row 3 lands on 50.
            this.cur_top = this.top_bound + (this.paddle_top + this.current_paddle.paddle.origin.Y);
            // Likewise for the bottom: with bottom = 400, paddle_bottom = 17 and origin.Y = 10,
            // cur_bottom is 393, so the last opaque row, 16, ends at 400.
            this.cur_bottom = bottom + (-this.paddle_bottom + this.current_paddle.paddle.origin.Y);
            this.cur_paddle_height = bottom - top;
        }

        public virtual void startMatch(NetworkSessionType type, LevelData data, int player_location)
        {
            if (type == NetworkSessionType.Local)
                this.local = true;
            else
                this.local = false;

            this.player_index = player_location;
            this.current_paddle.paddle.position = data.playerLocation(player_location);
            // Column index in steps of 10 pixels, using the origin as it stands before being reset
            // further down.
            this.player_x_loc = (int)Math.Floor((this.current_paddle.paddle.position.X - this.current_paddle.paddle.origin.X)/10.0);
            this.simulate_position = this.current_paddle.paddle.position;
            // Remote and local movement both start from the same spot as the drawn paddle.
            this.simulation_state = data.playerLocation(player_location);
            this.current_paddle.paddle.color = Level.level.paddleColor(player_location);
            this.cur_side = data.playerSide(player_location);
            // After flipping, max_color_data is refreshed from the paddle's pixels so that it
            // matches the flipped image.
            if (this.cur_side == SIDE.BLUE)
            {
                this.current_paddle.paddle.flipHorizontal();
                for (int i = 0; i < max_color_data.Length; ++i)
                {
                    max_color_data[i] = this.current_paddle.paddle.color_data[i];
                }
            }
            this.current_paddle.paddle.display_rect = new Rectangle(0, 0, this.current_paddle.paddle.texture.Width, this.current_paddle.paddle.texture.Height);
            this.current_paddle.paddle.scale = 1.0f;
            this.current_paddle.paddle.rotation = 0.0f;
            // The origin must be centred before setBounds, which adds origin.Y into both limits.
            this.current_paddle.paddle.origin = new Vector2(this.current_paddle.paddle.texture.Width / 2f, this.current_paddle.paddle.texture.Height / 2f);

            // calcBounds must run first because setBounds reads paddle_top and paddle_bottom.
            calcBounds();

            setBounds(data.maxPaddleHeight(player_location), data.minPaddleHeight(player_location));

            // One immunity flag and one 0.05 s timer per possible ball.
            this.immune = new bool[data.maxBalls];
            this.been_hit = new Timer[data.maxBalls];

            for (int i = 0; i < this.been_hit.Length; ++i)
                this.been_hit[i] = new Timer(.05f);
        }

        public void start_match(NetworkSessionType type, int a)
        { // This method for non-networking players
        }

        /*
         * Method used to generate information to check if pixels can be deleted on the paddle
         */
        public void calcBounds() // determine paddle bounds
        {
            for (int i = 0; i < this.current_paddle.paddle.texture.Height; ++i)
            {
                for (int j = 0; j < this.current_paddle.paddle.texture.Width; ++j)
                {
                    if (this.current_paddle.paddle.color_data[j + i * this.current_paddle.paddle.texture.Width].A != 0)
                    {
                        this.paddle_top = -i;
                        // Setting both counters past their limits exits both loops as soon as the
                        // first opaque pixel is found.
                        j = 1000;
                        i = 1000;
                    }
                }
            }

            for (int i = this.current_paddle.paddle.texture.Height - 1; i >= 0; --i)
            {
                for (int j = 0; j < this.current_paddle.paddle.texture.Width; ++j)
                {
                    if (this.current_paddle.paddle.color_data[j + i * this.current_paddle.paddle.texture.Width].A != 0)
                    {
                        this.paddle_bottom = i + 1;
                        j = 1000;
                        i = -1;
                    }
                }
            }
        }

        /// <summary>
        /// Also refreshes the InputHandler when there is one; the return value is simply the pad's
        /// connection state.
        /// </summary>
        public virtual bool updateGamePad() // checks if a gamepad is connected, will return false when a gamepad is disconnected
        {
            this.controller = GamePad.GetState(this.controller_index);
            if (this.input != null)
                this.input.updateGamePad();

            if (this.controller.IsConnected)
                return true;
            return false;
        }

        public virtual void update(GameTime game_time)
        {
            /*****
             * Updates the IMMUNOBALL powerup
             * ***/
            for (int i = 0; i < this.been_hit.Length; ++i)
            {
                // A ball slot stays immune while its timer is still running and loses immunity
                // once updateTimer reports true.
                if (this.been_hit[i].updateTimer())
                {
                    this.immune[i] = false;
                }
                else
                {
                    this.immune[i] = true;
                }
            }

            float curSpeed = 0.0f;
            this.controller = GamePad.GetState(this.controller_index);

            // If Up and Down are both held, Down wins because it is checked second.
            if (controller.DPad.Up == ButtonState.Pressed)
            {
                curSpeed = 1.0f;
            }
            if (controller.DPad.Down == ButtonState.Pressed)
            {
                curSpeed = -1.0f;
            }

            // Both sticks and the right trigger push up, and the left trigger pushes down; the sum
            // is clamped to [−1, 1], so D-pad Up plus a stick at 0.5 still gives 1.
            curSpeed += controller.ThumbSticks.Left.Y + controller.ThumbSticks.Right.Y + -controller.Triggers.Left + controller.Triggers.Right;

            if (curSpeed > 1f)
                curSpeed = 1f;
            if (curSpeed < -1f)
                curSpeed = -1f;

            // Here the local input value is multiplied by the curSpeed property, the pixels per
            // frame. It is negated because screen Y grows downward, so positive input moves the
            // paddle up.
            this.simulation_state.Y += -curSpeed * this.curSpeed;

            if (this.simulation_state.Y < this.cur_top)
                this.simulation_state.Y = this.cur_top;
            else if (this.simulation_state.Y > this.cur_bottom)
                this.simulation_state.Y = this.cur_bottom;

            // pre_position keeps last frame's position so that the paddle's movement this frame
            // can be passed on to balls.
            this.pre_position = this.current_paddle.paddle.position;
            this.current_paddle.paddle.position = this.simulation_state;

            for (int i = 0; i < Level.balls.Length; ++i)
            {
                if (Level.balls[i] != null) // This is necessary, because not all baqlls on this.clients machine will be allocated
                {
                    if (Player.intersectBallOnPixel(ref Level.balls[i].ball, ref this.current_paddle.paddle))
                    {
                        // A ball the paddle now overlaps moves with 80% of the paddle's vertical
                        // step: a 5-pixel move down shifts the ball 4 pixels down.
                        Level.balls[i].ball.position.Y += (this.current_paddle.paddle.position.Y - this.pre_position.Y) * 8 / 10;
                    }
                }

            }

            // A disconnected pad pauses the game for this controller and dims the music, the
            // centre markers, the logo and, unless a ball-colour cheat is active, the background.
            if (!controller.IsConnected)
            {
                Level.pause_input = new InputHandler(this.controller_index);// since the game is paused, update the user's input
                Level.pause_input.updateGamePad();
                Level.cur_phase = PHASE.PAUSE;
                MediaPlayer.Volume = .35f;
                Level.pause_screen_player = (int)this.controller_index;
                Level.center_orange.color.A = 55;
                Level.center_blue.color.A = 55;
                Level.logo.color.A = 55;
                if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)
                    Level.background.color.A = Level.bg_bright_color;
            }
        }


		/// <summary>
		/// Starts a new smoothing cycle: the currently drawn position becomes the blend start, the
		/// packed ushort scaled by Network.multiplyer becomes the target Y, and the smoothing
		/// weight resets to 1.
		/// </summary>
		public void readNetworkPacket(ushort loc, GameTime game_time, TimeSpan latency, float packet_send_time)
        {
            this.previous_state = this.current_paddle.paddle.position;
            this.current_smoothing = 1.0f;
            this.simulation_state.Y = (loc * Network.multiplyer);
        }

        public void updateRemote(int framesBetweenPackets)
        {
            // The weight falls to zero over framesBetweenPackets frames; with 4 it goes 0.75, 0.5,
            // 0.25, 0. With 0 the float division gives infinity, the weight clamps to 0 at once,
            // and the paddle snaps to the target.
            float smoothing_decay = 1.0f / framesBetweenPackets;

            this.current_smoothing -= smoothing_decay;
            if (this.current_smoothing < 0.0f)
                this.current_smoothing = 0.0f;

            if (this.current_smoothing > 0.0f)
            {
                applySmoothing();
            }
            else
            {
                this.current_paddle.paddle.position = this.simulation_state;
            }
        }

        public void applySmoothing()
        {
            // A weight of 1 shows the previous position and 0 shows the target, so the paddle
            // slides toward the latest packet.
            this.current_paddle.paddle.position = Vector2.Lerp(this.simulation_state, this.previous_state, this.current_smoothing);
        }

        private void ApplyPrediction(GameTime gameTime, TimeSpan latency, float packetSendTime)
        {
            float currentTime = (float)gameTime.TotalGameTime.TotalSeconds;
            float localDelta = currentTime - packetSendTime;

            clockDelta.AddValue(localDelta);

            // The rolling average estimates the usual clock offset, so only this packet's
            // deviation from it is added to latency.
            float predictionAmount = localDelta - clockDelta.AverageValue;

            latency = latency + TimeSpan.FromSeconds(predictionAmount);

            TimeSpan timePassed = TimeSpan.FromSeconds(1.0 / 60);
            // Removes whole 1/60 s frame steps until less than one frame of latency remains.
            while (latency >= timePassed)
            {
                latency -= timePassed;
            }
        }
    
        private Vector2 previous_state;
        private Vector2 simulation_state;
        public float current_smoothing;



        /// <summary>
        /// Movement in pixels for this frame: speed × level scale × elapsed seconds, doubled under
        /// DOUBLE_TIME. Speed 300 at scale 1 and 1/60 s gives 5 pixels, or 10 when doubled.
        /// </summary>
        public float curSpeed
        {
            get
            {
                switch (Game1.cheat_ball)
                {
                    default:
                    case CHEAT_CODE_OTHER.BALL_FEST:
                    case CHEAT_CODE_OTHER.NONE:
                        return this.current_paddle.speed * Level.level.scale * Game1.seconds_passed;
                    case CHEAT_CODE_OTHER.DOUBLE_TIME:
                        return this.current_paddle.speed * Level.level.scale * Game1.seconds_passed * 2.0f;
                }
                
            }
        }

        public float cur_spin
        {
            get
            {
                return this.current_paddle.spin;
            }
        }

        /// <summary>
        /// Builds both screen rectangles from position − origin and display_rect size, then checks
        /// only their overlap. A pixel counts as a hit when it is opaque in obj and within 10 ×
        /// level scale of the ball's centre, so the ball is treated as a circle and its own pixels
        /// are ignored. No overlap means the loops never run and the result is false.
        /// </summary>
        public static bool intersectBallOnPixel(ref DrawableObject ball, ref DrawableObject obj)
        {
            Rectangle ballBounds = new Rectangle((int)(ball.position.X - ball.origin.X), (int)(ball.position.Y - ball.origin.Y),
                 ball.display_rect.Width,
                 ball.display_rect.Height);

            Rectangle objBounds = new Rectangle((int)(obj.position.X - obj.origin.X), (int)(obj.position.Y - obj.origin.Y),
                 obj.display_rect.Width,
                 obj.display_rect.Height);
            //check if any of the pixels of the cirlce overlap the rectangle.
            Rectangle r;
            Rectangle.Intersect(ref ballBounds, ref objBounds, out r);
            int top = r.Top;
            int bottom = r.Bottom;
            int left = r.Left;
            int right = r.Right;
            Vector2 point = new Vector2();
            double value;
            for (int Y = top; Y < bottom; ++Y)
            {
                for (int X = left; X < right; ++X)
                {
                    // Indexes obj's pixels relative to its rectangle, using display_rect width as
                    // the row stride, so that width must match the texture width.
                    if (obj.color_data[(X - objBounds.Left) +
                        (Y - objBounds.Top) * objBounds.Width].A != 0)
                    {
                        point.X = X;
                        point.Y = Y;
                        value = Vector2.Distance(ball.position, point);
                        if (value <= 10 * Level.level.scale)
                            return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Spreads the anchor marks through opaque pixels for a fixed number of sweeps. It then
        /// makes every pixel still marked 0 transparent and clears the temporary 1 marks, so the
        /// next call starts again from the anchors only.
        /// </summary>
        public void destroyFloatingParts()
        {
            this.text_width = this.current_paddle.paddle.texture.Width;
            this.text_height = this.current_paddle.paddle.texture.Height;
            for (int i = 0; i < Player.permenant_paddle.Length; ++i)
            {
                this.checkDestroy2();
            }

            for (int i = 0; i < this.current_paddle.paddle.color_data.Length; ++i)
            {
                if (this.checked_connectors[i] == 0)
                {
                    this.current_paddle.paddle.color_data[i].A = 0;
                }
            }

            for (int i = 0; i < this.current_paddle.paddle.color_data.Length; ++i)
            {
                if (this.checked_connectors[i] == 1)
                {
                    this.checked_connectors[i] = 0;
                }
            }
        }

        /// <summary>
        /// One sweep: a forward scan and then a backward scan, each marking an opaque, unmarked
        /// pixel with 1 when a four-way neighbour already has a mark. Scanning both ways lets marks
        /// travel in both directions within a single sweep. Left and right neighbours are i − 1 and
        /// i + 1 with only the array bounds checked, so a row's last pixel counts as touching the
        /// next row's first.
        /// </summary>
        private void checkDestroy2()
        {
            for (int i = 0; i < this.checked_connectors.Length; ++i)
            {
                if (this.current_paddle.paddle.color_data[i].A != 0 && this.checked_connectors[i] == 0
                    && (
                    (i - this.text_width >= 0 && this.checked_connectors[i - this.text_width] > 0) ||
                    (i + this.text_width < this.checked_connectors.Length && this.checked_connectors[i + this.text_width] > 0) ||
                    (i - 1 >= 0 && this.checked_connectors[i - 1] > 0) ||
                    (i + 1 < this.checked_connectors.Length && this.checked_connectors[i + 1] > 0)
                    ))
                {
                    this.checked_connectors[i] = 1;
                }
            }

            for (int i = this.checked_connectors.Length - 1; i >= 0; --i)
            {
                if (this.current_paddle.paddle.color_data[i].A != 0 && this.checked_connectors[i] == 0
                    && (
                    (i - this.text_width >= 0 && this.checked_connectors[i - this.text_width] > 0) ||
                    (i + this.text_width < this.checked_connectors.Length && this.checked_connectors[i + this.text_width] > 0) ||
                    (i - 1 >= 0 && this.checked_connectors[i - 1] > 0) ||
                    (i + 1 < this.checked_connectors.Length && this.checked_connectors[i + 1] > 0)
                    ))
                {
                    this.checked_connectors[i] = 1;
                }
            }
        }

        /// <summary>
        /// Recursive flood fill from loc: it marks each reachable opaque pixel 1 through four-way
        /// steps, stops at transparent pixels and pixels already marked 1, and leaves entries of 2
        /// unchanged.
        /// </summary>
        private void checkDestroy(short loc)
        {
            if (this.checked_connectors[loc] == 1 || this.current_paddle.paddle.color_data[loc].A == 0)
                return;
            if (this.checked_connectors[loc] != 2)
            {
                this.checked_connectors[loc] = 1;
            }

            if (loc - this.text_width >= 0)
            {
                this.checkDestroy((short)(loc - this.text_width));
            }
            if (loc + this.text_width < this.checked_connectors.Length)
            {
                this.checkDestroy((short)(loc + this.text_width));
            }
            if (loc - 1 >= 0)
            {
                this.checkDestroy((short)(loc - 1));
            }
            if (loc + 1 < this.checked_connectors.Length)
            {
                this.checkDestroy((short)(loc + 1));
            }
        }

        public virtual void draw(SpriteBatch sprite_batch)
        {
            this.current_paddle.paddle.draw(sprite_batch);
        }
    }
}
