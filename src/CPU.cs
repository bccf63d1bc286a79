/*
 * Drives a computer-controlled paddle on either side. It extends Player and reads the shared
 * Level.players and Level.balls arrays. startMatch runs first: it finds this CPU's resting row
 * from how many CPU players share its lane, builds a weight for each screen row around that row,
 * and sets vision, reaction and speed tuning from the cheat mode and the difficulty. Each frame,
 * update refreshes the squared distances to incoming balls on a randomised timer and chases the
 * best-scoring ball after a reaction pause. When no ball qualifies it drifts back to the resting
 * row, and an acceleration factor ramps its speed up after stops and turns.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using System;
using System.Collections.Generic;
using System.Linq;

namespace pongxbox
{
    /// <summary>
    /// Every tuning field below is filled in startMatch, so update and curSpeed depend on
    /// startMatch having run first.
    /// </summary>
    class CPU : Player
    {
        /// <summary>
        /// Squared centre-to-centre distance to each ball, indexed like Level.balls, where -1 marks
        /// a ball that is not tracked. It is refreshed only when delay fires, so between refreshes
        /// update works from the stored values.
        /// </summary>
        float[] ball_dis;
        bool one_ball;
        public int index = -1;
        private int prev_index;
        private Timer delay = new Timer(0.3f); //time in between recalculating closest ball
        public float desired_position;
        /// <summary>
        /// Compared against squared distance, so 300000 at scale 1 reaches about 548 pixels.
        /// </summary>
        public float vision; //how far ball has to be from paddle's x to be visible to the CPU
        /// <summary>
        /// Multiplies the base paddle speed, so values above 1 let the CPU move faster than the
        /// base speed.
        /// </summary>
        public float speed_reduction;
        private Random ran; //a random number

        /// <summary>
        /// cur_pos and prev_pos hold the paddle Y after and before the current update, and going_up
        /// records the direction of the last move so that reversals can be detected.
        /// </summary>
        public float cur_pos;
        public float prev_pos;
        public bool going_up;
        /// <summary>
        /// Acceleration factor that curSpeed multiplies in. It stays between 0.1 and 1 and drops
        /// back to 0.1 on a stop or a reversal.
        /// </summary>
        public float speed_change;
        /// <summary>
        /// value_change is the random range and value_const_change the fixed part of each frame's
        /// increase to speed_change, while reaction_time_amount is the base pause after a ball is
        /// hit.
        /// </summary>
        public float value_change;
        public float reaction_time_amount;
        public float value_const_change;

        /// <summary>
        /// Resting row the paddle returns to when no ball qualifies, compared against the paddle's
        /// Y plus half its texture height.
        /// </summary>
        private float base_location;
        /// <summary>
        /// Weight for each screen row: 1 at the resting row, falling linearly away from it, and 0
        /// outside this paddle's range. A ball counts only on a row with positive weight, and a
        /// lower weight makes it look farther away.
        /// </summary>
        public float[] base_weights;

        /// <summary>
        /// Pause before reacting to a hit ball; startMatch replaces it with the duration for the
        /// chosen difficulty.
        /// </summary>
        private Timer reaction_time = new Timer(0.25f);

        bool ball_change;
        /// <summary>
        /// Latches a hit on the chosen ball so the pause continues across frames until
        /// reaction_time fires, even after the ball's own flag clears.
        /// </summary>
        bool ball_hit;

        int start = -1; //start the balls off as -1
        public CPU()
        {
            // Picks a random paddle in [0, paddle_count), since Random.Next excludes its upper
            // bound.
            paddle_index = new Random().Next(0, PaddleList.paddle_count);
        }
        public override void choosePaddle(int paddle_index, GraphicsDevice graphics, LevelData data)
        {
            base.choosePaddle(paddle_index, graphics, data);
        }
        /// <summary>
        /// Hides Player.curSpeed rather than overriding it, so only references typed as CPU see the
        /// scaled value, which update uses. Example: base 10, speed_reduction 0.9 and speed_change
        /// 0.1 give 0.9 per frame right after a stop, rising to 9 at full acceleration.
        /// </summary>
        public float curSpeed
        {
            get
            {
                return base.curSpeed * speed_reduction * speed_change;
            }
        }

        /// <summary>
        /// Draws one pixel per row with positive weight at the paddle's X: plain red on the row
        /// weighted exactly 1 and red plus full blue elsewhere. It reads base_weights, so it works
        /// only after startMatch.
        /// </summary>
        public void drawDebug(SpriteBatch sprite_batch)
        {
            Color temp_color = Color.Red;
            Vector2 pos = new Vector2();
            pos.X = current_paddle.paddle.position.X;
            for (int i = 0; i < Game1.screen_height; i++)
            {
                if (base_weights[i] > 0)
                {
                    if (base_weights[i] == 1)
                    {
                        temp_color.B = 0;
                    }
                    else
                    {
                        temp_color.B = 255;
                    }
                    pos.Y = i;
                    sprite_batch.Draw(Game1.red_pixel, pos, temp_color);
                }
            }
        }

        public override void draw(SpriteBatch sprite_batch)
        {
            base.draw(sprite_batch);
        }
        /// <summary>
        /// Runs the base setup first, then uses cur_side to choose which half of Level.players
        /// belongs to this team.
        /// </summary>
        public override void startMatch(Microsoft.Xna.Framework.Net.NetworkSessionType type, LevelData data, int player_location)
        {
            base.startMatch(type, data, player_location);

            switch (cur_side)
            {
                case SIDE.ORANGE:
                    // Orange CPUs are the first half of Level.players, scanned in ascending order.
                    // Each lane is handled separately, so CPUs share space only with CPUs in the
                    // same lane.
                    for (int lane = 1; lane <= data.laneCount; lane++)
                    {
                        List<int> indicies = new List<int>();
                        for (int i = 0; i < Level.players.Length / 2; i++)
                        {
                            if (Level.players[i] != null && Level.players[i] is CPU && data.playerLane(i) == lane)
                            {
                                indicies.Add(i);
                            }
                        }
                        if (indicies.Count > 0)
                        {
                            // The share shrinks as more CPUs join a lane: with 3 CPUs it is 1, so
                            // each CPU's weights reach zero half the paddle range away from its
                            // resting row.
                            float segment_height = 3.0f / indicies.Count; //each CPU gets 3 of the height, most aggressive CPU is at the exact middle of the lanes
                            float total;
                            // total is the CPU count rounded up to an even number, and multiplier
                            // starts at half of it, so the first CPU in the list sits at the
                            // middle of the range.
                            if (indicies.Count % 2 == 0)
                            {
                                total = indicies.Count;
                            }
                            else
                            {
                                total = indicies.Count + 1;
                            }
                            float multiplier = total / 2.0f;
                            // Walks the list in order, advancing multiplier once for each CPU
                            // ahead of this one and wrapping to 1 at total. With 3 CPUs total is
                            // 4, so the first three get 2/4, 3/4 and 1/4 of the span past
                            // maxPaddleHeight. With 2 CPUs total is 2 and the wrap puts both at
                            // 1/2.
                            while (indicies.Count > 0)
                            {
                                if (indicies[0] == player_location)
                                {
                                    // The rows strictly between maxPaddleHeight and
                                    // minPaddleHeight form the paddle's range, and the resting row
                                    // sits the fraction multiplier/total of that span past
                                    // maxPaddleHeight.
                                    float abs = Math.Abs(data.maxPaddleHeight(player_location) - data.minPaddleHeight(player_location));
                                    base_location = abs * (multiplier / total) + data.maxPaddleHeight(player_location);
                                    base_weights = new float[Game1.screen_height];
                                    base_weights[(int)base_location] = 1;
                                    // abs becomes the drop in weight per row, so the weight
                                    // reaches zero segment_height/2 spans away. Example: a span of
                                    // 400 with one CPU gives a step of 1/600, so rows 200 away at
                                    // the span's ends still weigh about 0.67.
                                    abs = 1.0f / (abs * segment_height / 2.0f);
                                    // Fills the rows at lower indices from the row after each one,
                                    // and zeroes rows at or before maxPaddleHeight so they are
                                    // excluded.
                                    for (int i = (int)base_location - 1; i >= 0; i--)
                                    {
                                        if (i > data.maxPaddleHeight(player_location))
                                        {
                                            base_weights[i] = base_weights[i + 1] - abs;
                                        }
                                        else
                                        {
                                            base_weights[i] = 0; //else out of
                                        }
                                    }
                                    // Mirrors the same fill toward higher indices, zeroing rows at
                                    // or after minPaddleHeight.
                                    for (int i = (int)base_location + 1; i < base_weights.Length; i++)
                                    {
                                        if (i < data.minPaddleHeight(player_location))
                                        {
                                            base_weights[i] = base_weights[i - 1] - abs;
                                        }
                                        else
                                        {
                                            base_weights[i] = 0; //else out of
                                        }
                                    }
                                    // The shift is applied after the weights are built, so the
                                    // weight peak stays on the unshifted row.
                                    base_location += data.scale * 196f / 2.0f; //compensate for placement at the default location 
                                    // Stops scanning this lane once this CPU has been placed.
                                    break;
                                }
                                else
                                {
                                    indicies.RemoveAt(0);
                                    multiplier++;
                                    if (multiplier >= total)
                                    {
                                        multiplier = 1;
                                    }
                                }
                            }
                        }
                    }
                    break;
                // Blue mirrors orange, using the second half of Level.players scanned from the
                // end, and a share of 3.5 so each blue CPU's weights spread further.
                case SIDE.BLUE:
                    for (int lane = 1; lane <= data.laneCount; lane++)
                    {
                        List<int> indicies = new List<int>();
                        for (int i = Level.players.Length - 1; i >= Level.players.Length / 2; i--)
                        {
                            if (Level.players[i] != null && Level.players[i] is CPU && data.playerLane(i) == lane)
                            {
                                indicies.Add(i);
                            }
                        }
                        if (indicies.Count > 0)
                        {
                            float segment_height = 3.5f / indicies.Count; //each CPU gets 3.5 of the height, most aggressive CPU is at the exact middle of the lanes
                            float total;
                            if (indicies.Count % 2 == 0)
                            {
                                total = indicies.Count;
                            }
                            else
                            {
                                total = indicies.Count + 1;
                            }
                            float multiplier = total / 2.0f;
                            while (indicies.Count > 0)
                            {
                                if (indicies[0] == player_location)
                                {
                                    float abs = Math.Abs(data.maxPaddleHeight(player_location) - data.minPaddleHeight(player_location));
                                    base_location = abs * (multiplier / total) + data.maxPaddleHeight(player_location);
                                    base_weights = new float[Game1.screen_height];
                                    base_weights[(int)base_location] = 1;
                                    abs = 1.0f / (abs * segment_height / 2.0f);
                                    for (int i = (int)base_location - 1; i >= 0; i--)
                                    {
                                        if (i > data.maxPaddleHeight(player_location))
                                        {
                                            base_weights[i] = base_weights[i + 1] - abs;
                                        }
                                        else
                                        {
                                            base_weights[i] = 0; //else out of
                                        }
                                    }
                                    for (int i = (int)base_location + 1; i < base_weights.Length; i++)
                                    {
                                        if (i < data.minPaddleHeight(player_location))
                                        {
                                            base_weights[i] = base_weights[i - 1] - abs;
                                        }
                                        else
                                        {
                                            base_weights[i] = 0; //else out of
                                        }
                                    }
                                    base_location += data.scale * 196f / 2.0f; //compensate for placement at the default location 
                                    break;
                                }
                                else
                                {
                                    indicies.RemoveAt(0);
                                    multiplier++;
                                    if (multiplier >= total)
                                    {
                                        multiplier = 1;
                                    }
                                }
                            }
                        }
                    }
                    break;
            }

            // One slot per ball, all set to -1 below, so nothing is tracked until delay first
            // fires.
            ball_dis = new float[Level.balls.Length];

            float random_upper_limit; //random delay added on top of the base delay
            float more_random;

            random_upper_limit = 0.04f * Level.level.ballCount;
            ran = new Random();
            more_random = (float)ran.NextDouble() * random_upper_limit;

            for (int i = 0; i < ball_dis.Length; i++)
            {
                ball_dis[i] = start; //stop checking for balls if all the ball's are -1
            }
            // The cheat mode and the difficulty pick the tuning. SUPER_AI and GOD_LIKE widen
            // vision and shorten pauses, and GOD_LIKE mostly multiplies speed_reduction.
            // random_upper_limit scales with the ball count, so refreshes come less often when
            // there are more balls.
            switch (Game1.cheat_ball)
            {
                case CHEAT_CODE_OTHER.NONE:
                case CHEAT_CODE_OTHER.BALL_FEST:
                case CHEAT_CODE_OTHER.DOUBLE_TIME:
                case CHEAT_CODE_OTHER.MATRIX:
                    switch (data.Difficulty)
                    {
                        case Level.EASY:
                            vision = 300000 * data.scale;
                            random_upper_limit = 0.45f * data.ballCount;
                            reaction_time_amount = 0.28f;
                            speed_reduction = 0.6f;
                            value_change = 0.15f;
                            value_const_change = 0.025f;
                            break;
                        case Level.MEDIUM:
                            vision = 400000 * data.scale;
                            random_upper_limit = 0.3f * data.ballCount;
                            reaction_time_amount = 0.23f;
                            speed_reduction = 0.9f;
                            value_change = 0.2f;
                            value_const_change = 0.025f;
                            break;
                        case Level.HARD:
                            vision = 600000 * data.scale;
                            random_upper_limit = 0.15f * data.ballCount;
                            reaction_time_amount = 0.15f;
                            value_change = 0.225f;
                            value_const_change = 0.05f;
                            speed_reduction = 1.1f;
                            break;
                    }
                    break;
                case CHEAT_CODE_OTHER.SUPER_AI:
                    switch (data.Difficulty)
                    {
                        case Level.EASY:
                            vision = 500000 * data.scale;
                            random_upper_limit = 0.3f * data.ballCount;
                            reaction_time_amount = 0.2f;
                            speed_reduction = 0.8f;
                            value_change = 0.3f;
                            value_const_change = 0.1f;
                            break;
                        case Level.MEDIUM:
                            vision = 700000 * data.scale;
                            random_upper_limit = 0.15f * data.ballCount;
                            reaction_time_amount = 0.15f;
                            speed_reduction = 1.2f;
                            value_change = 0.4f;
                            value_const_change = 0.2f;
                            break;
                        case Level.HARD:
                            vision = 2500000 * data.scale;
                            random_upper_limit = 0.05f * data.ballCount;
                            reaction_time_amount = 0.05f;
                            value_change = 1f;
                            value_const_change = 0.5f;
                            speed_reduction = 2f;
                            break;
                    }
                    break;
                case CHEAT_CODE_OTHER.GOD_LIKE:
                    switch (data.Difficulty)
                    {
                        case Level.EASY:
                            vision = 500000 * data.scale;
                            random_upper_limit = 0.3f * data.ballCount;
                            reaction_time_amount = 0.2f;
                            speed_reduction = 8f;
                            value_change = 0.3f;
                            value_const_change = 0.1f;
                            break;
                        case Level.MEDIUM:
                            vision = 700000 * data.scale;
                            random_upper_limit = 0.15f * data.ballCount;
                            reaction_time_amount = 0.15f;
                            speed_reduction = 12f;
                            value_change = 0.4f;
                            value_const_change = 0.2f;
                            break;
                        case Level.HARD:
                            vision = 1500000 * data.scale;
                            random_upper_limit = 0.05f * data.ballCount;
                            reaction_time_amount = 0.08f;
                            value_change = 0.5f;
                            value_const_change = 0.5f;
                            speed_reduction = 15f;
                            break;
                    }
                    break;
            }
            // reaction_time gets the difficulty's base pause; later resets draw from half of it up
            // to one and a half times it.
            reaction_time = new Timer(reaction_time_amount);
            // Random extra in [0, random_upper_limit/2), passed as delay's second argument so each
            // CPU's delay starts from its own random value.
            more_random = (float)ran.NextDouble() * (random_upper_limit / 2);
            delay = new Timer(random_upper_limit, more_random);
        }

        /// <summary>
        /// Relies on startMatch having run, since it reads base_weights and the tuning values.
        /// </summary>
        public override void update(GameTime game_time)
        {
            // Copies each been_hit timer into immune: a timer that reports an update clears
            // immunity for that ball, and otherwise the ball stays immune.
            for (int i = 0; i < been_hit.Length; i++)
            {
                if (been_hit[i].updateTimer())
                {//means that the timer is updated and the ball SHOULD NOT be checked
                    immune[i] = false;
                }
                else
                {
                    immune[i] = true;
                }
            }
            prev_pos = cur_pos; //so we can know if the CPU is standing still

            if (delay.updateTimer() == true) //did the timer update?
            {//if so, recalculate what the closest ball's x-position is
                switch (cur_side)
                {
                    case SIDE.BLUE:
                        // Blue tracks balls moving in +X that are still left of its paddle, within
                        // the screen's rows and on a row with positive weight. Every other ball is
                        // marked -1.
                        for (int i = 0; i < ball_dis.Length; i++)
                        {
                            if (Level.balls[i] != null && Level.balls[i].velocity.X > 0 && current_paddle.paddle.position.X > Level.balls[i].ball.position.X && Level.balls[i].ball.position.Y < Game1.screen_height && Level.balls[i].ball.position.Y >= 0 && base_weights[(int)Level.balls[i].ball.position.Y] > 0)
                            {
                                ball_dis[i] = Vector2.DistanceSquared(Level.balls[i].ball.position + Level.balls[i].ball.origin, current_paddle.paddle.position + current_paddle.paddle.origin);
                            }
                            else
                            {
                                ball_dis[i] = -1;
                            }
                        }
                        break;
                    case SIDE.ORANGE:
                        // Orange mirrors this, tracking balls moving in -X that are still right of
                        // its paddle.
                        for (int i = 0; i < ball_dis.Length; i++)
                        {
                            if (Level.balls[i] != null && Level.balls[i].velocity.X < 0 && current_paddle.paddle.position.X < Level.balls[i].ball.position.X && Level.balls[i].ball.position.Y < Game1.screen_height && Level.balls[i].ball.position.Y >= 0 && base_weights[(int)Level.balls[i].ball.position.Y] > 0)
                            {
                                ball_dis[i] = Vector2.DistanceSquared(Level.balls[i].ball.position + Level.balls[i].ball.origin, current_paddle.paddle.position + current_paddle.paddle.origin);
                            }
                            else
                            {
                                ball_dis[i] = -1;
                            }
                        }
                        break;
                }
                // count is the number of tracked balls.
                float count = 0;
                for (int i = 0; i < ball_dis.Length; i++)
                {
                    if (ball_dis[i] != -1)
                    {
                        count++;
                    }
                }
                if (count != ball_dis.Length) //if there are balls that are not going in the direction of the CPU, increase the delay
                {
                    // The second argument is delay's duration times the untracked share: with 4
                    // balls and 1 tracked it is 3/4 of the duration.
                    delay.resetTimer(delay.duration, delay.duration * (ball_dis.Length - count) / ball_dis.Length);
                }
                else
                {
                    // When every ball is tracked, the share is one over the ball count, for
                    // example 1/4 with 4 balls.
                    delay.resetTimer(delay.duration, delay.duration * (ball_dis.Length - (count - 1)) / ball_dis.Length);
                }
            }
            // Scores each tracked ball as squared distance over (row weight + 0.01), where the
            // 0.01 keeps a zero weight from dividing by zero. Example: two balls 10000 away on
            // rows weighted 1 and 0.5 score about 9901 and 19608, so the first wins. Scores of
            // 90000000 or more never win.
            float min = 90000000;
            int min_index = -1; //index of the closest ball for the CPU, divided by the weights at that position per unit, to make some AI aim better at certain spots on the paddle or just to miss on certain areas of the paddle. When at extreme parts of their paddles
            for (int i = 0; i < ball_dis.Length; i++)
            {
                // Takes the weight from the ball's current row but the distance from the last
                // refresh, and also requires the raw squared distance to be under vision.
                if (Level.balls[i] != null && ball_dis[i] != -1 && ball_dis[i] / (base_weights[(int)Level.balls[i].ball.position.Y] + 0.01f) < min && ball_dis[i] < vision)
                {
                    min_index = i;
                    prev_index = min_index;
                    min = ball_dis[i] / (base_weights[(int)Level.balls[i].ball.position.Y] + 0.01f);
                }
            }

            bool move = true;
            float goto_y = 0;
            if (min_index != -1)
            {
                // Once the chosen ball reports a hit, the paddle holds still until reaction_time
                // fires. The next pause is then drawn from half to one and a half times
                // reaction_time_amount.
                if ((Level.balls[min_index].ball_hit || ball_hit) == true)
                {
                    ball_hit = true;
                    move = false;
                    if (reaction_time.updateTimer() == true)
                    {
                        move = true;
                        reaction_time.resetTimer(reaction_time_amount / 2 + (float)ran.NextDouble() * reaction_time_amount, 0);
                        ball_hit = false;
                    }
                }
                if (move == true)
                {
                    // Ball Y minus the paddle's centre, where the centre is position.Y minus
                    // origin.Y plus half of (paddle_bottom - paddle_top).
                    goto_y = Level.balls[min_index].ball.position.Y - (current_paddle.paddle.position.Y - current_paddle.paddle.origin.Y - paddle_top + (paddle_bottom + paddle_top) / 2);
                    // Moves by the whole gap when it is no larger than curSpeed and by curSpeed
                    // otherwise, so the paddle lands on the ball's row without overshooting.
                    // Example: a gap of -3 with curSpeed 5 moves it up 3.
                    if (goto_y < 0)
                    {
                        if (Math.Max(-goto_y, curSpeed) == curSpeed)
                        {
                            current_paddle.paddle.position.Y -= -goto_y;
                        }
                        else
                        {
                            current_paddle.paddle.position.Y -= curSpeed;
                        }
                    }
                    else if (goto_y > 0)
                    {
                        if (Math.Max(goto_y, curSpeed) == curSpeed)
                        {
                            current_paddle.paddle.position.Y += goto_y;
                        }
                        else
                        {
                            current_paddle.paddle.position.Y += curSpeed;
                        }
                    }
                }
            }
            else
            {
                // With no qualifying ball, the reaction pause restarts and the latch clears so the
                // next chosen ball is met fresh, and the paddle heads for base_location.
                move = false;
                reaction_time.resetTimer(reaction_time_amount / 2 + (float)ran.NextDouble() * reaction_time_amount, 0);
                ball_hit = false;
                goto_y = base_location - (current_paddle.paddle.position.Y + current_paddle.paddle.texture.Height / 2);
                // The speed toward rest is half the remaining gap, capped at curSpeed, so the
                // paddle slows as it nears the resting row. Example: 40 away with curSpeed 8 it
                // moves 8; 10 away it moves 5.
                float temp_speed = Math.Abs(goto_y) / 2;
                if (temp_speed > curSpeed)
                {
                    temp_speed = curSpeed;
                }
                if (goto_y < 0)
                {
                    if (Math.Max(-goto_y, temp_speed) == temp_speed)
                    {
                        current_paddle.paddle.position.Y -= -goto_y;
                    }
                    else
                    {
                        current_paddle.paddle.position.Y -= temp_speed;
                    }
                }
                else if (goto_y > 0)
                {
                    if (Math.Max(goto_y, temp_speed) == temp_speed)
                    {
                        current_paddle.paddle.position.Y += goto_y;
                    }
                    else
                    {
                        current_paddle.paddle.position.Y += temp_speed;
                    }
                }
            }
            // Clamps the paddle to cur_top..cur_bottom after either branch.
            if (current_paddle.paddle.position.Y < cur_top)
            {
                current_paddle.paddle.position.Y = cur_top;
            }
            else if (current_paddle.paddle.position.Y > cur_bottom)
            {
                current_paddle.paddle.position.Y = cur_bottom;
            }
            // cur_pos is compared with prev_pos below to tell stopping, continuing and reversing
            // apart.
            cur_pos = current_paddle.paddle.position.Y;

            //acceleration thing
            if (cur_pos == prev_pos && !move) //if the CPU isn't moving, then they are accelerating
            {
                // Standing idle with no move wanted drops the acceleration back to its minimum.
                speed_change = 0.1f;
            }
            else if (going_up == true)//else if going up
            {
                // Continuing in the same direction adds a random amount in [value_const_change,
                // value_const_change + value_change), capped at 1. A reversal, or a stall while a
                // move was wanted, resets it to 0.1. Example: MEDIUM adds 0.025 to 0.225 per
                // frame, so going from 0.1 to 1 takes at least 4 frames.
                if (cur_pos < prev_pos) //going up
                {
                    going_up = true;
                    speed_change += (float)ran.NextDouble() * value_change + value_const_change;
                    if (speed_change > 1)
                    {
                        speed_change = 1;
                    }
                }
                else //going down
                {
                    speed_change = 0.1f;
                    going_up = false;
                }
            }
            else //going down
            {
                if (cur_pos > prev_pos) //going down
                {
                    speed_change += (float)ran.NextDouble() * value_change + value_const_change;
                    if (speed_change > 1)
                    {
                        speed_change = 1;
                    }
                    going_up = false;
                }
                else //going up
                {
                    speed_change = 0.1f;
                    going_up = true;
                }
            }
        }
    }
}
