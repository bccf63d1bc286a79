/*
 * Moves one ball per instance through the level, keeps an 80-entry trail of its recent positions,
 * finds contacts with the floor, paddles and other balls by per-pixel and distance tests, bounces
 * off the nearest contact and wears away paddle pixels. number_of_updates comes first: it splits
 * the coming frame into sub-steps, scales velocity to one sub-step and arms first_update. update
 * records a trail entry only on its first call after that and then moves the ball, while
 * checkCollision gathers contacts into two shared lists, picks the closest and reflects velocity.
 * Level, Game1 and Player hold the shared state read and written here, such as the floor grid,
 * paddle pixel arrays and immunity flags. drawRing, drawBlack and draw render the trail and the
 * ball from the recorded positions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Graphics;

namespace pongxbox
{
	/// <summary>
	/// Each instance owns its sprite, velocity and trail. ball_index is its slot in Level.balls and
	/// in each player's immune and been_hit arrays, so it must match that slot for the self-skip in
	/// collision and for paddle immunity to work.
	/// </summary>
	public class Ball
	{
		public static bool ball_hit_floor = false;
		
		/// <summary>
		/// Sprite holding position, origin, scale, colour and texture; its texture size and origin
		/// also give the bounding box used by the pixel tests.
		/// </summary>
		public DrawableObject ball;
		/// <summary>
		/// Kept scaled to one sub-step. number_of_updates and collision set its length to ballSpeed
		/// divided by num_updates (number_of_updates also applies its speed multiplier), and update
		/// multiplies it by the frame time before adding it to the position.
		/// </summary>
		public Vector2 velocity;
		/// <summary>
		/// Unit-length copy of velocity, taken each time velocity is rescaled, so it holds the
		/// heading independent of sub-step scaling.
		/// </summary>
		public Vector2 direction;
		/// <summary>
		/// Compared with loop indexes over Level.balls to skip this ball, and passed to
		/// damagePaddle to pick this ball's immunity flag and timer.
		/// </summary>
		public int ball_index;
		public bool ball_hit = false;
		/// <summary>
		/// Last nearest contact whose tag is below 50; floor and ball contacts carry the tag 50, so
		/// only paddle contacts with an index below 50 are stored here.
		/// </summary>
		public Ball.disAndLoc ball_hit_location;
		public static Timer ball_timer;
		public Vector2 shock_position;
		public bool first_update;
		/// <summary>
		/// Cell of a 10-pixel grid under the ball, clamped to 0..127 and 0..71, a 128 by 72 grid
		/// covering 1280 by 720 pixels; collision looks it up in Level.check_floor before scanning
		/// floor pixels.
		/// </summary>
		private int check_floor_x_index, check_floor_y_index;
		public float pixel_per_second = 1000f;
		/// <summary>
		/// Right-hand perpendicular of the heading, (velocity.Y, -velocity.X); collision rotates it
		/// to build the bounce surface and then resets it from the new velocity.
		/// </summary>
		public Vector2 right = Vector2.Zero;
		
		public static Color[] ball_bounding_data;
		public bool exploded_sound = false;	
		
		/// <summary>
		/// Trail history, newest at index 0 and oldest at 79. update shifts it and the draw methods
		/// read all 80 entries by fixed index, so its length must stay 80.
		/// </summary>
		private ballPosition[] pre_position = new ballPosition[80];		
		
		/// <summary>
		/// Sub-steps in the current frame, set by number_of_updates; collision divides the rescaled
		/// speed by it.
		/// </summary>
		public int num_updates = 0;
		public bool update_overs;
		
		/// <summary>
		/// Colour of the serving side, chosen in the constructor; it tints the ball and the dark
		/// trail, and replaces the sampled ring colour when a colour cheat is active.
		/// </summary>
		private Color start_color;
		
		public List<ballPosition> ball_locations;
		
		public static List<ballPosition> frame_hits;
		
		/// <summary>
		/// Toggled on each trail push while no colour cheat is active, so the background is sampled
		/// on every second push and the pushes between reuse the previous ring colour.
		/// </summary>
		private bool flip_color_check = false;
		
		#region try_2
		
		/// <summary>
		/// Contacts in world coordinates from the floor, paddles and other balls; collision bounces
		/// off the nearest of these.
		/// </summary>
		private List<disAndLoc> points_of_collision = new List<disAndLoc>();				
		/// <summary>
		/// Contacts in the touched texture's own pixel coordinates, used to index paddle colour
		/// data; cleared for each paddle so damagePaddle sees only that paddle's points.
		/// </summary>
		private List<disAndLoc> points_of_collision_other = new List<disAndLoc>();
        
        /// <summary>
        /// Pixels exactly equal to this colour are skipped by damagePaddle and
        /// intersectPixelOnPixel.
        /// </summary>
        private Color ignore_color = new Color((byte)255, (byte)255, (byte)254, (byte)255);
		
		private Vector2 player_speed = Vector2.Zero;

		/// <summary>
		/// One contact: distance from the ball centre, a pixel location (world or texture-local
		/// depending on the list it is in) and a tag holding the paddle index, or 50 for floor and
		/// ball contacts.
		/// </summary>
		public struct disAndLoc
		{
			public double dis;
			public Point loc;
			public byte player;
			
			/// <summary>
			/// Because disAndLoc is a struct, calling this on an element read through a list
			/// indexer changes only a copy; collision copies the element out, changes it and writes
			/// it back.
			/// </summary>
			public void changeDis(double new_value) { dis = new_value; }
		}
		
		/// <summary>
		/// Places the ball at the level's start with its origin at the texture centre, fills the
		/// whole trail with that position and serves toward the other side: ORANGE moves toward
		/// negative x, BLUE toward positive x, each with a random vertical part between plus and
		/// minus ballMaxAngle/2 before normalising. For example, with ballMaxAngle 1 and NextDouble
		/// 0.25, ORANGE gets (-1, 0.25), normalised to about (-0.970, 0.243), and right becomes
		/// about (0.243, 0.970).
		/// </summary>
		public Ball (ballData data)		
		{			
			ball_index = data.index;
			ball = new DrawableObject();
			ball.position = Level.level.ballStart;
			ball.texture = Game1.ball_texture;
			ball.origin = new Vector2(ball.texture.Width / 2f, ball.texture.Height / 2f);
			ball.display_rect = new Rectangle(0,0,ball.texture.Width,ball.texture.Height);
			ball.scale = Level.level.scale;
			Random ran = new Random();					
			
			// Every entry starts at ballStart so drawRing and drawBlack have a position for all 80
			// slots before 80 pushes have happened.
			for(int i = 0; i < pre_position.Length; i++){ pre_position[i] = new ballPosition();pre_position[i].ball_position = Level.level.ballStart; }
			switch(data.side)
			{
				case (SIDE.ORANGE):
					velocity = new Vector2(-1, (Level.level.ballMaxAngle / 2f) - (float)Level.ran.NextDouble() * Level.level.ballMaxAngle);
					start_color = Game1.COLOR_LEFT;
					break;											
				case (SIDE.BLUE):
					velocity = new Vector2(1, (Level.level.ballMaxAngle / 2f) - (float)Level.ran.NextDouble() * Level.level.ballMaxAngle);					
					start_color = Game1.COLOR_RIGHT;
					break;
			}			
			// Normalising before right is built keeps right a unit vector; the speed is applied
			// only afterward.
			velocity.Normalize();
			right = new Vector2(velocity.Y, -velocity.X);
			// Rotation used for every trail sprite; draw passes 0 for its own texture draw
			// instead.
			ball.rotation = MathHelper.ToRadians(180f);
			velocity *= Level.level.ballSpeed;			
		}				
				
		/// <summary>
		/// Splits the coming frame into sub-steps and rescales velocity for one sub-step, and sets
		/// first_update so the next update pushes a trail entry. It must run before collision,
		/// which divides by num_updates.
		/// </summary>
		public void number_of_updates()
		{						
			float ball_speed_multiplier = 1.0f;
			first_update = true;
			
			// With the MATRIX cheat the speed is halved as soon as any present player's paddle is
			// more than 100 pixels away horizontally and more than 200 vertically; the loop stops
			// at the first such player.
			if(Game1.cheat_ball == CHEAT_CODE_OTHER.MATRIX)
			{
				for(int p = 0; p < Level.players.Length; p++)
				{
					if (Level.players[p] != null)
					{
						int x = (int)Math.Abs(Level.players[p].current_paddle.paddle.position.X - ball.position.X);
						int y = (int)Math.Abs(Level.players[p].current_paddle.paddle.position.Y - ball.position.Y);
						if (x > 100.0f && y > 200.0f)
						{
							ball_speed_multiplier = 0.5f;
							break;
						}					
					}
				}
			}
			// Whole pixels the ball would travel this frame. Example: ballSpeed 600,
			// seconds_passed 1/60 and multiplier 1 give 10.
			num_updates = (int)(Level.level.ballSpeed * Game1.seconds_passed * ball_speed_multiplier);
			// Values of 4 or more are divided by 4 with integer division, so 4 to 7 become 1, 8 to
			// 11 become 2, and 1 to 3 are kept as they are.
			if (num_updates >= 4) { num_updates = (num_updates / 4); }
			// Both branches renormalise first so earlier scaling does not compound. With the
			// example of 2 sub-steps, velocity becomes 300 per second and each update moves 300/60
			// = 5 pixels, so two updates cover the frame's 10 pixels.
			if (num_updates > 0){
				velocity.Normalize();				
				direction = velocity;
				velocity *= Level.level.ballSpeed * ball_speed_multiplier;
				velocity /= num_updates;
			}else{
				velocity.Normalize();				
				direction = velocity;
				velocity *= Level.level.ballSpeed * ball_speed_multiplier;				
			}
		}
		
		/// <summary>
		/// Advances the ball by one sub-step; on the first call after number_of_updates it also
		/// pushes a new trail entry.
		/// </summary>
		public void update()
		{
			if (first_update)
			{
				first_update = false;
				// Shifts the trail one slot toward the end, dropping entry 79; walking downward
				// copies each entry before it is overwritten.
				for(int i = pre_position.Length - 2; i >= 0; i--)
				{
					pre_position[i + 1] = pre_position[i];
				}				
				// A new entry at index 0, so the values written below go into it and not into the
				// entry just moved to index 1.
				pre_position[0] = new ballPosition();				
				pre_position[0].ball_position = ball.position;
				// Random ring size above 0.75 and up to 1.25: 1.25 minus a value in [0, 0.5).
				pre_position[0].ring_scale = (1.25f - (float)(Level.ran.NextDouble()*0.5));
				if (Game1.cheat_color == CHEAT_CODE_BALL_COLORS.NONE)				
				{
					flip_color_check = !flip_color_check;
					if (flip_color_check)
					{
						// Colour of the background pixel under the ball centre, or black when the
						// centre is off screen.
						Color test = intersectBallOnBackground(ref ball, ref Level.background);					
						
						// Samples with alpha 0 to 4 become black; drawRing overwrites alpha
						// anyway, so only the RGB part of a sample reaches the screen.
						if(test.A < 5){	test = Color.Black;	}
						
						pre_position[0].ring_color = test;
					}else pre_position[0].ring_color = pre_position[1].ring_color;
				}else pre_position[0].ring_color = start_color;
			}			
			
			// velocity is per sub-step, so num_updates such calls cover one frame's travel.
			ball.position += velocity * Game1.seconds_passed;
			
			// Floor grid cell for the new position at 10 pixels per cell: x 1275 gives cell 127,
			// and anything past 1279 or below 0 is clamped to the edge cell so the
			// Level.check_floor lookup stays in range.
			check_floor_x_index = (int)Math.Floor(ball.position.X / 10);
			if (check_floor_x_index < 0) { check_floor_x_index = 0; } else if (check_floor_x_index > 127) { check_floor_x_index = 127; }
			check_floor_y_index = (int)Math.Floor(ball.position.Y / 10);
			if (check_floor_y_index < 0) { check_floor_y_index = 0; } else if (check_floor_y_index > 71) { check_floor_y_index = 71; }			
		}
		
		/// <summary>
		/// Runs the collision pass and drops its result.
		/// </summary>
		public void checkCollision()
		{
			this.collision();
		}
				
		/// <summary>
		/// Vector2.Reflect returns v - 2(v·n)n for unit normal n; collision passes velocity as both
		/// input and output.
		/// </summary>
		public void reflectVector(ref Vector2 vector_to_reflect, ref Vector2 wall_vector, out Vector2 results)
		{
			Vector2.Reflect(ref vector_to_reflect, ref wall_vector, out results);
		}
		
		/// <summary>
		/// Treats the negated x and y offsets from ball to wall as angles in radians, takes the
		/// cosine of the first and the sine of the second, and normalises the pair.
		/// </summary>
		public void createPerpVector(Point ball, Point wall, out Vector2 wall_vect)
		{
			float x = -1f * (ball.X - wall.X);
			float y = -1f * (ball.Y - wall.Y);
			wall_vect = new Vector2((float)Math.Cos(x), (float)Math.Sin(y));			
			wall_vect.Normalize();
		}						
				
		/// <summary>
		/// Gathers every contact for the current sub-step, bounces off the nearest and returns
		/// whether any was found. Floor points come first, then each paddle close enough in x, then
		/// other balls. With no contacts it returns false having only cleared its lists and
		/// player_speed.
		/// </summary>
		public bool collision()
		{
			player_speed = Vector2.Zero;
			points_of_collision.Clear();
			points_of_collision_other.Clear();
			// Floor pixels are scanned only when the grid cell computed in update is flagged in
			// Level.check_floor.
			if(Level.check_floor[check_floor_x_index, check_floor_y_index])
			{				
				intersectBallOnFloor(ref ball, ref Level.floor, ref points_of_collision, ref points_of_collision_other);
				// Floor distances are divided by 100 so a floor contact almost always wins the
				// nearest-contact choice: a floor point 8 pixels away scores 0.08 and beats a
				// paddle point 3 pixels away.
				for(int i = 0; i < points_of_collision.Count; i++)
				{
					// Copy out, change, write back: the struct in the list would not change
					// otherwise.
					disAndLoc scaled = points_of_collision[i];
					scaled.changeDis(scaled.dis / 100);
					points_of_collision[i] = scaled;
				}
			}
			for(int p = 0; p < Level.players.Length; p++)
			{				
				if (Level.players[p] != null)
				{
					// Cleared for each present player so the texture-local points handed to
					// damagePaddle belong to this paddle only; the floor's local points are
					// discarded here.
					points_of_collision_other.Clear();
					// Cheap horizontal pre-filter: only paddles within 50 pixels in x of the ball
					// position minus its origin get the pixel scan.
					float x = Math.Abs(Level.players[p].current_paddle.paddle.position.X - ball.position.X - ball.origin.X);
					if (x <= 50f) {	
						// Counting world-space points before the scan tells whether this paddle
						// produced a contact inside the inner radius; only then is it damaged, and
						// the damage then covers the wider band of local points as well.
						int hit_count = points_of_collision.Count;
						intersectBallOnPixel(ref ball, ref Level.players[p].current_paddle.paddle, ref points_of_collision, ref points_of_collision_other, Level.players[p]);
						if (points_of_collision.Count > hit_count)
						{							
							this.damagePaddle(ref Level.players[p], ref points_of_collision_other, this.ball_index);												
						}
					}
				}
			}
			// Other balls are tested by centre distance; this ball's own slot and empty slots are
			// skipped.
			for(int i = 0; i < Level.balls.Length; i++)
			{
				if (i != ball_index)
				{
					if (Level.balls[i] != null)
						intersectBallOnBall(ref ball, ref Level.balls[i].ball, ref points_of_collision);
				}
			}
			
			// ball_hit is set here and never cleared in this class.
			if (points_of_collision.Count == 0) { return false; } else { ball_hit = true; }
			// The search for the smallest distance starts from 250; ties keep the earlier point,
			// and index 0 is used when no distance is below 250.
			double dis = 250;
			int shortest=0;
			float angle_of_bounce;
			Vector2 wall_vec = Vector2.Zero;
			for (int i = 0; i < points_of_collision.Count; i++)
				if (dis > points_of_collision[i].dis) { shortest = i;  dis = points_of_collision[i].dis; }				
		
			// Floor and ball contacts carry the tag 50, so only paddle contacts reach
			// ball_hit_location.
			if (points_of_collision[shortest].player < 50)
				ball_hit_location = points_of_collision[shortest];
			
			// Unit normal pointing from the contact pixel to the ball centre.
			wall_vec.X = ball.position.X - points_of_collision[shortest].loc.X; wall_vec.Y = ball.position.Y - points_of_collision[shortest].loc.Y; wall_vec.Normalize();
		
			// The dot product of that normal with right, a value in [-1, 1], is used as an angle
			// in radians, and right is rotated by it with the 2D rotation formula. A normal at
			// right angles to right gives 0 and no rotation; a normal equal to right gives 1
			// radian, about 57.3 degrees.
			Vector2.Dot(ref wall_vec, ref right, out angle_of_bounce);
			wall_vec.X = right.X * (float)Math.Cos(angle_of_bounce) - right.Y * (float)Math.Sin(angle_of_bounce);
			wall_vec.Y = right.X * (float)Math.Sin(angle_of_bounce) + right.Y * (float)Math.Cos(angle_of_bounce);
			right = wall_vec;
			// The bounce surface normal is the perpendicular (right.Y, -right.X) of the rotated
			// right vector.
			wall_vec.X = right.Y; wall_vec.Y = -right.X;
			
			// Example: moving left with velocity (-s, 0), right is (0, 1); a paddle pixel straight
			// to the left gives normal (1, 0), dot 0, right unchanged and surface normal (1, 0),
			// and the reflection turns (-s, 0) into (s, 0).
			reflectVector(ref velocity, ref wall_vec, out velocity);
			
			// Renormalise, refresh direction and right from the new heading, then rescale to one
			// sub-step at ballSpeed; the MATRIX multiplier from number_of_updates is not applied
			// in this step.
			velocity.Normalize();						
			direction = velocity;
			right.X = velocity.Y; right.Y = -velocity.X;
			velocity *= ((float)Level.level.ballSpeed / num_updates);
			
			return true;
		}

		/// <summary>
		/// Damages one paddle once per ball while that ball's immunity flag is clear: it restarts
		/// the been_hit timer for the ball, sets the flag so later contacts from the same ball skip
		/// this block, and lowers alpha at each texture-local contact point. Each point must lie
		/// inside the paddle texture, which is indexed row by row with the texture width.
		/// </summary>
		public void damagePaddle(ref Player player, ref List<disAndLoc> points, int ball_index)
		{
			int alpha;
			
			if (player.immune[ball_index] == false)
			{
				player.been_hit[ball_index].resetTimer();
				player.immune[ball_index] = true;				
				for (int i = 0; i < points.Count; i++)
				{
					if (player.current_paddle.paddle.color_data[points[i].loc.X + (points[i].loc.Y * player.current_paddle.paddle.texture.Width)] != ignore_color)
					{
						player.been_hit_by_ball = true;					
						alpha = player.current_paddle.paddle.color_data[points[i].loc.X + (points[i].loc.Y * player.current_paddle.paddle.texture.Width)].A;
						// Alpha is raised by a fifth with integer division and then reduced by
						// ballDamage, and a result below zero is stored as 0. Example: alpha 200
						// becomes 240, and with ballDamage 50 ends at 190.
						alpha = alpha + (alpha / 5);
						alpha -= Level.level.ballDamage;
						if (alpha < 0) { player.current_paddle.paddle.color_data[points[i].loc.X + (points[i].loc.Y * player.current_paddle.paddle.texture.Width)].A = 0; } else { player.current_paddle.paddle.color_data[points[i].loc.X + (points[i].loc.Y * player.current_paddle.paddle.texture.Width)].A = (byte)alpha; }																		
					}
				}						
			}
		}
		
		public void damageFloor(ref DrawableObject floor, ref List<disAndLoc> points)
		{
			for (int i = 0; i < points.Count; i++)
			{
				if (floor.color_data[points[i].loc.X + (points[i].loc.Y * floor.texture.Width)] != ignore_color)
				{
				}
			}
		}
		#endregion
		
		/// <summary>
		/// Draws the 80 trail rings with the ring texture, from the newest entry to the oldest.
		/// Entry i gets alpha 175 minus 2i and a size factor 1.2 minus 0.015i, multiplied by the
		/// ball scale and that entry's random ring_scale; entry 40, for example, gets alpha 95 and
		/// factor 0.6. The alpha is written into the stored trail entry, replacing whatever alpha
		/// the sampled colour had.
		/// </summary>
		public void drawRing(SpriteBatch sprite_batch)
		{
			// ball.color is set here, but the rings are tinted by each entry's own ring_color.
			ball.color = start_color;
			float o = 1.2f;
			// The newest entry is the most opaque and the largest ring.
			pre_position[0].ring_color.A = 175;
			sprite_batch.Draw(Game1.ball_ring, pre_position[0].ball_position, null, pre_position[0].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[0].ring_scale, SpriteEffects.None, 0);					
			o = 1.185f;						
			pre_position[1].ring_color.A = 173;
			sprite_batch.Draw(Game1.ball_ring, pre_position[1].ball_position, null, pre_position[1].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[1].ring_scale, SpriteEffects.None, 0);
			o = 1.1700f;
			pre_position[2].ring_color.A = 171;
			sprite_batch.Draw(Game1.ball_ring, pre_position[2].ball_position, null, pre_position[2].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[2].ring_scale, SpriteEffects.None, 0);
			o = 1.1550f;
			pre_position[3].ring_color.A = 169;
			sprite_batch.Draw(Game1.ball_ring, pre_position[3].ball_position, null, pre_position[3].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[3].ring_scale, SpriteEffects.None, 0);
			o = 1.1400f;
			pre_position[4].ring_color.A = 167;
			sprite_batch.Draw(Game1.ball_ring, pre_position[4].ball_position, null, pre_position[4].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[4].ring_scale, SpriteEffects.None, 0);
			o = 1.1250f;
			pre_position[5].ring_color.A = 165;
			sprite_batch.Draw(Game1.ball_ring, pre_position[5].ball_position, null, pre_position[5].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[5].ring_scale, SpriteEffects.None, 0);
			o = 1.1100f;
			pre_position[6].ring_color.A = 163;
			sprite_batch.Draw(Game1.ball_ring, pre_position[6].ball_position, null, pre_position[6].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[6].ring_scale, SpriteEffects.None, 0);
			o = 1.0950f;
			pre_position[7].ring_color.A = 161;
			sprite_batch.Draw(Game1.ball_ring, pre_position[7].ball_position, null, pre_position[7].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[7].ring_scale, SpriteEffects.None, 0);
			o = 1.0800f;
			pre_position[8].ring_color.A = 159;
			sprite_batch.Draw(Game1.ball_ring, pre_position[8].ball_position, null, pre_position[8].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[8].ring_scale, SpriteEffects.None, 0);
			o = 1.0650f;
			pre_position[9].ring_color.A = 157;
			sprite_batch.Draw(Game1.ball_ring, pre_position[9].ball_position, null, pre_position[9].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[9].ring_scale, SpriteEffects.None, 0);
			o = 1.0500f;
			pre_position[10].ring_color.A = 155;
			sprite_batch.Draw(Game1.ball_ring, pre_position[10].ball_position, null, pre_position[10].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[10].ring_scale, SpriteEffects.None, 0);
			o = 1.0350f;
			pre_position[11].ring_color.A = 153;
			sprite_batch.Draw(Game1.ball_ring, pre_position[11].ball_position, null, pre_position[11].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[11].ring_scale, SpriteEffects.None, 0);
			o = 1.0200f;
			pre_position[12].ring_color.A = 151;
			sprite_batch.Draw(Game1.ball_ring, pre_position[12].ball_position, null, pre_position[12].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[12].ring_scale, SpriteEffects.None, 0);
			o = 1.005f;
			pre_position[13].ring_color.A = 149;
			sprite_batch.Draw(Game1.ball_ring, pre_position[13].ball_position, null, pre_position[13].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[13].ring_scale, SpriteEffects.None, 0);
			o = 0.99f;
			pre_position[14].ring_color.A = 147;
			sprite_batch.Draw(Game1.ball_ring, pre_position[14].ball_position, null, pre_position[14].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[14].ring_scale, SpriteEffects.None, 0);
			o = 0.975f;
			pre_position[15].ring_color.A = 145;
			sprite_batch.Draw(Game1.ball_ring, pre_position[15].ball_position, null, pre_position[15].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[15].ring_scale, SpriteEffects.None, 0);
			o = 0.96f;
			pre_position[16].ring_color.A = 143;
			sprite_batch.Draw(Game1.ball_ring, pre_position[16].ball_position, null, pre_position[16].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[16].ring_scale, SpriteEffects.None, 0);
			o = 0.945f;
			pre_position[17].ring_color.A = 141;
			sprite_batch.Draw(Game1.ball_ring, pre_position[17].ball_position, null, pre_position[17].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[17].ring_scale, SpriteEffects.None, 0);
			o = 0.93f;
			pre_position[18].ring_color.A = 139;
			sprite_batch.Draw(Game1.ball_ring, pre_position[18].ball_position, null, pre_position[18].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[18].ring_scale, SpriteEffects.None, 0);
			o = 0.915f;
			pre_position[19].ring_color.A = 137;
			sprite_batch.Draw(Game1.ball_ring, pre_position[19].ball_position, null, pre_position[19].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[19].ring_scale, SpriteEffects.None, 0);
			o = 0.90f;
			pre_position[20].ring_color.A = 135;
			sprite_batch.Draw(Game1.ball_ring, pre_position[20].ball_position, null, pre_position[20].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[20].ring_scale, SpriteEffects.None, 0);
			o = 0.885f;
			pre_position[21].ring_color.A = 133;
			sprite_batch.Draw(Game1.ball_ring, pre_position[21].ball_position, null, pre_position[21].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[21].ring_scale, SpriteEffects.None, 0);
			o = 0.87f;
			pre_position[22].ring_color.A = 131;
			sprite_batch.Draw(Game1.ball_ring, pre_position[22].ball_position, null, pre_position[22].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[22].ring_scale, SpriteEffects.None, 0);
			o = 0.855f;
			pre_position[23].ring_color.A = 129;
			sprite_batch.Draw(Game1.ball_ring, pre_position[23].ball_position, null, pre_position[23].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[23].ring_scale, SpriteEffects.None, 0);
			o = 0.84f;
			pre_position[24].ring_color.A = 127;
			sprite_batch.Draw(Game1.ball_ring, pre_position[24].ball_position, null, pre_position[24].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[24].ring_scale, SpriteEffects.None, 0);
			o = 0.825f;
			pre_position[25].ring_color.A = 125;
			sprite_batch.Draw(Game1.ball_ring, pre_position[25].ball_position, null, pre_position[25].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[25].ring_scale, SpriteEffects.None, 0);
			o = 0.81f;
			pre_position[26].ring_color.A = 123;
			sprite_batch.Draw(Game1.ball_ring, pre_position[26].ball_position, null, pre_position[26].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[26].ring_scale, SpriteEffects.None, 0);
			o = 0.795f;
			pre_position[27].ring_color.A = 121;
			sprite_batch.Draw(Game1.ball_ring, pre_position[27].ball_position, null, pre_position[27].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[27].ring_scale, SpriteEffects.None, 0);
			o = 0.78f;
			pre_position[28].ring_color.A = 119;
			sprite_batch.Draw(Game1.ball_ring, pre_position[28].ball_position, null, pre_position[28].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[28].ring_scale, SpriteEffects.None, 0);
			o = 0.765f;
			pre_position[29].ring_color.A = 117;
			sprite_batch.Draw(Game1.ball_ring, pre_position[29].ball_position, null, pre_position[29].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[29].ring_scale, SpriteEffects.None, 0);
			o = 0.75f;
			pre_position[30].ring_color.A = 115;
			sprite_batch.Draw(Game1.ball_ring, pre_position[30].ball_position, null, pre_position[30].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[30].ring_scale, SpriteEffects.None, 0);
			o = 0.735f;
			pre_position[31].ring_color.A = 113;
			sprite_batch.Draw(Game1.ball_ring, pre_position[31].ball_position, null, pre_position[31].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[31].ring_scale, SpriteEffects.None, 0);
			o = 0.72f;
			pre_position[32].ring_color.A = 111;
			sprite_batch.Draw(Game1.ball_ring, pre_position[32].ball_position, null, pre_position[32].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[32].ring_scale, SpriteEffects.None, 0);
			o = 0.705f;
			pre_position[33].ring_color.A = 109;
			sprite_batch.Draw(Game1.ball_ring, pre_position[33].ball_position, null, pre_position[33].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[33].ring_scale, SpriteEffects.None, 0);
			o = 0.69f;
			pre_position[34].ring_color.A = 107;
			sprite_batch.Draw(Game1.ball_ring, pre_position[34].ball_position, null, pre_position[34].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[34].ring_scale, SpriteEffects.None, 0);
			o = 0.675f;
			pre_position[35].ring_color.A = 105;
			sprite_batch.Draw(Game1.ball_ring, pre_position[35].ball_position, null, pre_position[35].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[35].ring_scale, SpriteEffects.None, 0);
			o = 0.66f;
			pre_position[36].ring_color.A = 103;
			sprite_batch.Draw(Game1.ball_ring, pre_position[36].ball_position, null, pre_position[36].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[36].ring_scale, SpriteEffects.None, 0);
			o = 0.645f;
			pre_position[37].ring_color.A = 101;
			sprite_batch.Draw(Game1.ball_ring, pre_position[37].ball_position, null, pre_position[37].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[37].ring_scale, SpriteEffects.None, 0);
			o = 0.63f;
			pre_position[38].ring_color.A = 99;
			sprite_batch.Draw(Game1.ball_ring, pre_position[38].ball_position, null, pre_position[38].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[38].ring_scale, SpriteEffects.None, 0);
			o = 0.615f;
			pre_position[39].ring_color.A = 97;
			sprite_batch.Draw(Game1.ball_ring, pre_position[39].ball_position, null, pre_position[39].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[39].ring_scale, SpriteEffects.None, 0);
			o = 0.6f;
			pre_position[40].ring_color.A = 95;
			sprite_batch.Draw(Game1.ball_ring, pre_position[40].ball_position, null, pre_position[40].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[40].ring_scale, SpriteEffects.None, 0);
			o = 0.585f;
			pre_position[41].ring_color.A = 93;
			sprite_batch.Draw(Game1.ball_ring, pre_position[41].ball_position, null, pre_position[41].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[41].ring_scale, SpriteEffects.None, 0);
			o = 0.57f;
			pre_position[42].ring_color.A = 91;
			sprite_batch.Draw(Game1.ball_ring, pre_position[42].ball_position, null, pre_position[42].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[42].ring_scale, SpriteEffects.None, 0);
			o = 0.555f;
			pre_position[43].ring_color.A = 89;
			sprite_batch.Draw(Game1.ball_ring, pre_position[43].ball_position, null, pre_position[43].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[43].ring_scale, SpriteEffects.None, 0);
			o = 0.54f;
			pre_position[44].ring_color.A = 87;
			sprite_batch.Draw(Game1.ball_ring, pre_position[44].ball_position, null, pre_position[44].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[44].ring_scale, SpriteEffects.None, 0);
			o = 0.525f;
			pre_position[45].ring_color.A = 85;
			sprite_batch.Draw(Game1.ball_ring, pre_position[45].ball_position, null, pre_position[45].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[45].ring_scale, SpriteEffects.None, 0);
			o = 0.51f;
			pre_position[46].ring_color.A = 83;
			sprite_batch.Draw(Game1.ball_ring, pre_position[46].ball_position, null, pre_position[46].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[46].ring_scale, SpriteEffects.None, 0);
			o = 0.495f;
			pre_position[47].ring_color.A = 81;
			sprite_batch.Draw(Game1.ball_ring, pre_position[47].ball_position, null, pre_position[47].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[47].ring_scale, SpriteEffects.None, 0);
			o = 0.48f;
			pre_position[48].ring_color.A = 79;
			sprite_batch.Draw(Game1.ball_ring, pre_position[48].ball_position, null, pre_position[48].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[48].ring_scale, SpriteEffects.None, 0);
			o = 0.465f;
			pre_position[49].ring_color.A = 77;
			sprite_batch.Draw(Game1.ball_ring, pre_position[49].ball_position, null, pre_position[49].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[49].ring_scale, SpriteEffects.None, 0);
			o = 0.45f;
			pre_position[50].ring_color.A = 75;
			sprite_batch.Draw(Game1.ball_ring, pre_position[50].ball_position, null, pre_position[50].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[50].ring_scale, SpriteEffects.None, 0);
			o = 0.435f;
			pre_position[51].ring_color.A = 73;
			sprite_batch.Draw(Game1.ball_ring, pre_position[51].ball_position, null, pre_position[51].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[51].ring_scale, SpriteEffects.None, 0);
			o = 0.42f;
			pre_position[52].ring_color.A = 71;
			sprite_batch.Draw(Game1.ball_ring, pre_position[52].ball_position, null, pre_position[52].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[52].ring_scale, SpriteEffects.None, 0);
			o = 0.405f;
			pre_position[53].ring_color.A = 69;
			sprite_batch.Draw(Game1.ball_ring, pre_position[53].ball_position, null, pre_position[53].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[53].ring_scale, SpriteEffects.None, 0);
			o = 0.39f;
			pre_position[54].ring_color.A = 67;
			sprite_batch.Draw(Game1.ball_ring, pre_position[54].ball_position, null, pre_position[54].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[54].ring_scale, SpriteEffects.None, 0);
			o = 0.375f;
			pre_position[55].ring_color.A = 65;
			sprite_batch.Draw(Game1.ball_ring, pre_position[55].ball_position, null, pre_position[55].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[55].ring_scale, SpriteEffects.None, 0);
			o = 0.36f;
			pre_position[56].ring_color.A = 63;
			sprite_batch.Draw(Game1.ball_ring, pre_position[56].ball_position, null, pre_position[56].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[56].ring_scale, SpriteEffects.None, 0);
			o = 0.345f;
			pre_position[57].ring_color.A = 61;
			sprite_batch.Draw(Game1.ball_ring, pre_position[57].ball_position, null, pre_position[57].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[57].ring_scale, SpriteEffects.None, 0);
			o = 0.33f;
			pre_position[58].ring_color.A = 59;
			sprite_batch.Draw(Game1.ball_ring, pre_position[58].ball_position, null, pre_position[58].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[58].ring_scale, SpriteEffects.None, 0);
			o = 0.315f;
			pre_position[59].ring_color.A = 57;
			sprite_batch.Draw(Game1.ball_ring, pre_position[59].ball_position, null, pre_position[59].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[59].ring_scale, SpriteEffects.None, 0);
			o = 0.30f;
			pre_position[60].ring_color.A = 55;
			sprite_batch.Draw(Game1.ball_ring, pre_position[60].ball_position, null, pre_position[60].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[60].ring_scale, SpriteEffects.None, 0);
			o = 0.285f;
			pre_position[61].ring_color.A = 53;
			sprite_batch.Draw(Game1.ball_ring, pre_position[61].ball_position, null, pre_position[61].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[61].ring_scale, SpriteEffects.None, 0);
			o = 0.27f;
			pre_position[62].ring_color.A = 51;
			sprite_batch.Draw(Game1.ball_ring, pre_position[62].ball_position, null, pre_position[62].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[62].ring_scale, SpriteEffects.None, 0);
			o = 0.255f;
			pre_position[63].ring_color.A = 49;
			sprite_batch.Draw(Game1.ball_ring, pre_position[63].ball_position, null, pre_position[63].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[63].ring_scale, SpriteEffects.None, 0);
			o = 0.24f;
			pre_position[64].ring_color.A = 47;
			sprite_batch.Draw(Game1.ball_ring, pre_position[64].ball_position, null, pre_position[64].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[64].ring_scale, SpriteEffects.None, 0);
			o = 0.225f;
			pre_position[65].ring_color.A = 45;
			sprite_batch.Draw(Game1.ball_ring, pre_position[65].ball_position, null, pre_position[65].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[65].ring_scale, SpriteEffects.None, 0);
			o = 0.21f;
			pre_position[66].ring_color.A = 43;
			sprite_batch.Draw(Game1.ball_ring, pre_position[66].ball_position, null, pre_position[66].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[66].ring_scale, SpriteEffects.None, 0);
			o = 0.195f;
			pre_position[67].ring_color.A = 41;
			sprite_batch.Draw(Game1.ball_ring, pre_position[67].ball_position, null, pre_position[67].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[67].ring_scale, SpriteEffects.None, 0);
			o = 0.18f;
			pre_position[68].ring_color.A = 39;
			sprite_batch.Draw(Game1.ball_ring, pre_position[68].ball_position, null, pre_position[68].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[68].ring_scale, SpriteEffects.None, 0);
			o = 0.165f;
			pre_position[69].ring_color.A = 37;
			sprite_batch.Draw(Game1.ball_ring, pre_position[69].ball_position, null, pre_position[69].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[69].ring_scale, SpriteEffects.None, 0);
			o = 0.15f;
			pre_position[70].ring_color.A = 35;
			sprite_batch.Draw(Game1.ball_ring, pre_position[70].ball_position, null, pre_position[70].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[70].ring_scale, SpriteEffects.None, 0);
			o = 0.135f;
			pre_position[71].ring_color.A = 33;
			sprite_batch.Draw(Game1.ball_ring, pre_position[71].ball_position, null, pre_position[71].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[71].ring_scale, SpriteEffects.None, 0);
			o = 0.12f;
			pre_position[72].ring_color.A = 31;
			sprite_batch.Draw(Game1.ball_ring, pre_position[72].ball_position, null, pre_position[72].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[72].ring_scale, SpriteEffects.None, 0);
			o = 0.105f;
			pre_position[73].ring_color.A = 29;
			sprite_batch.Draw(Game1.ball_ring, pre_position[73].ball_position, null, pre_position[73].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[73].ring_scale, SpriteEffects.None, 0);
			o = 0.09f;
			pre_position[74].ring_color.A = 27;
			sprite_batch.Draw(Game1.ball_ring, pre_position[74].ball_position, null, pre_position[74].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[74].ring_scale, SpriteEffects.None, 0);
			o = 0.075f;
			pre_position[75].ring_color.A = 25;
			sprite_batch.Draw(Game1.ball_ring, pre_position[75].ball_position, null, pre_position[75].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[75].ring_scale, SpriteEffects.None, 0);
			o = 0.06f;
			pre_position[76].ring_color.A = 23;
			sprite_batch.Draw(Game1.ball_ring, pre_position[76].ball_position, null, pre_position[76].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[76].ring_scale, SpriteEffects.None, 0);
			o = 0.045f;
			pre_position[77].ring_color.A = 21;
			sprite_batch.Draw(Game1.ball_ring, pre_position[77].ball_position, null, pre_position[77].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[77].ring_scale, SpriteEffects.None, 0);
			o = 0.03f;
			pre_position[78].ring_color.A = 19;
			sprite_batch.Draw(Game1.ball_ring, pre_position[78].ball_position, null, pre_position[78].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[78].ring_scale, SpriteEffects.None, 0);
			o = 0.015f;						
			// The oldest entry gets alpha 17 and a size factor of 0.015.
			pre_position[79].ring_color.A = 17;			
			sprite_batch.Draw(Game1.ball_ring, pre_position[79].ball_position, null, pre_position[79].ring_color, ball.rotation, ball.origin, ball.scale*o*pre_position[79].ring_scale, SpriteEffects.None, 0);		
			o = 0;
		}
		
		/// <summary>
		/// Draws the dark trail with the ball_black texture tinted by start_color, newest first.
		/// Entry i gets alpha 255 minus 3i and a size factor near 1.1 minus 0.01375i (the listed
		/// factors are that value rounded), times the ball scale and ring_scale; entry 8 gets alpha
		/// 231 and factor 0.99. ball.color serves as the tint and is left at alpha 18 when the
		/// method returns.
		/// </summary>
		public void drawBlack(SpriteBatch sprite_batch)
		{
			float o = 1.1f;
			ball.color = start_color;
			ball.color.A = 255;
			sprite_batch.Draw(Game1.ball_black, pre_position[0].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[0].ring_scale, SpriteEffects.None, 0);					
			o = 1.0863f;						
			ball.color.A = 252;
			sprite_batch.Draw(Game1.ball_black, pre_position[1].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[1].ring_scale, SpriteEffects.None, 0);
			o = 1.0725f;
			ball.color.A = 249;
			sprite_batch.Draw(Game1.ball_black, pre_position[2].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[2].ring_scale, SpriteEffects.None, 0);
			o = 1.0588f;
			ball.color.A = 246;
			sprite_batch.Draw(Game1.ball_black, pre_position[3].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[3].ring_scale, SpriteEffects.None, 0);
			o = 1.0450f;
			ball.color.A = 243;
			sprite_batch.Draw(Game1.ball_black, pre_position[4].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[4].ring_scale, SpriteEffects.None, 0);
			o = 1.0313f;
			ball.color.A = 240;
			sprite_batch.Draw(Game1.ball_black, pre_position[5].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[5].ring_scale, SpriteEffects.None, 0);
			o = 1.0175f;
			ball.color.A = 237;
			sprite_batch.Draw(Game1.ball_black, pre_position[6].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[6].ring_scale, SpriteEffects.None, 0);
			o = 1.0038f;
			ball.color.A = 234;
			sprite_batch.Draw(Game1.ball_black, pre_position[7].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[7].ring_scale, SpriteEffects.None, 0);
			o = 0.99f;
			ball.color.A = 231;
			sprite_batch.Draw(Game1.ball_black, pre_position[8].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[8].ring_scale, SpriteEffects.None, 0);
			o = 0.9763f;
			ball.color.A = 228;
			sprite_batch.Draw(Game1.ball_black, pre_position[9].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[9].ring_scale, SpriteEffects.None, 0);
			o = 0.9625f;
			ball.color.A = 225;
			sprite_batch.Draw(Game1.ball_black, pre_position[10].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[10].ring_scale, SpriteEffects.None, 0);
			o = 0.9488f;
			ball.color.A = 222;
			sprite_batch.Draw(Game1.ball_black, pre_position[11].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[11].ring_scale, SpriteEffects.None, 0);
			o = 0.9350f;
			ball.color.A = 219;
			sprite_batch.Draw(Game1.ball_black, pre_position[12].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[12].ring_scale, SpriteEffects.None, 0);
			o = 0.9213f;
			ball.color.A = 216;
			sprite_batch.Draw(Game1.ball_black, pre_position[13].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[13].ring_scale, SpriteEffects.None, 0);
			o = 0.9075f;
			ball.color.A = 213;
			sprite_batch.Draw(Game1.ball_black, pre_position[14].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[14].ring_scale, SpriteEffects.None, 0);
			o = 0.8938f;
			ball.color.A = 210;
			sprite_batch.Draw(Game1.ball_black, pre_position[15].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[15].ring_scale, SpriteEffects.None, 0);
			o = 0.880f;
			ball.color.A = 207;
			sprite_batch.Draw(Game1.ball_black, pre_position[16].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[16].ring_scale, SpriteEffects.None, 0);
			o = 0.8663f;
			ball.color.A = 204;
			sprite_batch.Draw(Game1.ball_black, pre_position[17].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[17].ring_scale, SpriteEffects.None, 0);
			o = 0.8525f;
			ball.color.A = 201;
			sprite_batch.Draw(Game1.ball_black, pre_position[18].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[18].ring_scale, SpriteEffects.None, 0);
			o = 0.8388f;
			ball.color.A = 198;
			sprite_batch.Draw(Game1.ball_black, pre_position[19].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[19].ring_scale, SpriteEffects.None, 0);
			o = 0.825f;
			ball.color.A = 195;
			sprite_batch.Draw(Game1.ball_black, pre_position[20].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[20].ring_scale, SpriteEffects.None, 0);
			o = 0.8113f;
			ball.color.A = 192;
			sprite_batch.Draw(Game1.ball_black, pre_position[21].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[21].ring_scale, SpriteEffects.None, 0);
			o = 0.7975f;
			ball.color.A = 189;
			sprite_batch.Draw(Game1.ball_black, pre_position[22].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[22].ring_scale, SpriteEffects.None, 0);
			o = 0.7838f;
			ball.color.A = 186;
			sprite_batch.Draw(Game1.ball_black, pre_position[23].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[23].ring_scale, SpriteEffects.None, 0);
			o = 0.77f;
			ball.color.A = 183;
			sprite_batch.Draw(Game1.ball_black, pre_position[24].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[24].ring_scale, SpriteEffects.None, 0);
			o = 0.7563f;
			ball.color.A = 180;
			sprite_batch.Draw(Game1.ball_black, pre_position[25].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[25].ring_scale, SpriteEffects.None, 0);
			o = 0.7425f;
			ball.color.A = 177;
			sprite_batch.Draw(Game1.ball_black, pre_position[26].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[26].ring_scale, SpriteEffects.None, 0);
			o = 0.7288f;
			ball.color.A = 174;
			sprite_batch.Draw(Game1.ball_black, pre_position[27].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[27].ring_scale, SpriteEffects.None, 0);
			o = 0.7150f;
			ball.color.A = 171;
			sprite_batch.Draw(Game1.ball_black, pre_position[28].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[28].ring_scale, SpriteEffects.None, 0);
			o = 0.7013f;
			ball.color.A = 168;
			sprite_batch.Draw(Game1.ball_black, pre_position[29].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[29].ring_scale, SpriteEffects.None, 0);
			o = 0.6875f;
			ball.color.A = 165;
			sprite_batch.Draw(Game1.ball_black, pre_position[30].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[30].ring_scale, SpriteEffects.None, 0);
			o = 0.6738f;
			ball.color.A = 162;
			sprite_batch.Draw(Game1.ball_black, pre_position[31].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[31].ring_scale, SpriteEffects.None, 0);
			o = 0.660f;
			ball.color.A = 159;
			sprite_batch.Draw(Game1.ball_black, pre_position[32].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[32].ring_scale, SpriteEffects.None, 0);
			o = 0.6463f;
			ball.color.A = 156;
			sprite_batch.Draw(Game1.ball_black, pre_position[33].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[33].ring_scale, SpriteEffects.None, 0);
			o = 0.6325f;
			ball.color.A = 153;
			sprite_batch.Draw(Game1.ball_black, pre_position[34].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[34].ring_scale, SpriteEffects.None, 0);
			o = 0.6187f;
			ball.color.A = 150;
			sprite_batch.Draw(Game1.ball_black, pre_position[35].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[35].ring_scale, SpriteEffects.None, 0);
			o = 0.6050f;
			ball.color.A = 147;
			sprite_batch.Draw(Game1.ball_black, pre_position[36].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[36].ring_scale, SpriteEffects.None, 0);
			o = 0.5912f;
			ball.color.A = 144;
			sprite_batch.Draw(Game1.ball_black, pre_position[37].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[37].ring_scale, SpriteEffects.None, 0);
			o = 0.5775f;
			ball.color.A = 141;
			sprite_batch.Draw(Game1.ball_black, pre_position[38].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[38].ring_scale, SpriteEffects.None, 0);
			o = 0.5637f;
			ball.color.A = 138;
			sprite_batch.Draw(Game1.ball_black, pre_position[39].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[39].ring_scale, SpriteEffects.None, 0);
			o = 0.55f;
			ball.color.A = 135;
			sprite_batch.Draw(Game1.ball_black, pre_position[40].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[40].ring_scale, SpriteEffects.None, 0);
			o = 0.5362f;
			ball.color.A = 132;
			sprite_batch.Draw(Game1.ball_black, pre_position[41].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[41].ring_scale, SpriteEffects.None, 0);
			o = 0.5225f;
			ball.color.A = 129;
			sprite_batch.Draw(Game1.ball_black, pre_position[42].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[42].ring_scale, SpriteEffects.None, 0);
			o = 0.5087f;
			ball.color.A = 126;
			sprite_batch.Draw(Game1.ball_black, pre_position[43].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[43].ring_scale, SpriteEffects.None, 0);
			o = 0.495f;
			ball.color.A = 123;
			sprite_batch.Draw(Game1.ball_black, pre_position[44].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[44].ring_scale, SpriteEffects.None, 0);
			o = 0.4812f;
			ball.color.A = 120;
			sprite_batch.Draw(Game1.ball_black, pre_position[45].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[45].ring_scale, SpriteEffects.None, 0);
			o = 0.4675f;
			ball.color.A = 117;
			sprite_batch.Draw(Game1.ball_black, pre_position[46].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[46].ring_scale, SpriteEffects.None, 0);
			o = 0.4537f;
			ball.color.A = 114;
			sprite_batch.Draw(Game1.ball_black, pre_position[47].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[47].ring_scale, SpriteEffects.None, 0);
			o = 0.44f;
			ball.color.A = 111;
			sprite_batch.Draw(Game1.ball_black, pre_position[48].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[48].ring_scale, SpriteEffects.None, 0);
			o = 0.4262f;
			ball.color.A = 108;
			sprite_batch.Draw(Game1.ball_black, pre_position[49].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[49].ring_scale, SpriteEffects.None, 0);
			o = 0.4125f;
			ball.color.A = 105;
			sprite_batch.Draw(Game1.ball_black, pre_position[50].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[50].ring_scale, SpriteEffects.None, 0);
			o = 0.3987f;
			ball.color.A = 102;
			sprite_batch.Draw(Game1.ball_black, pre_position[51].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[51].ring_scale, SpriteEffects.None, 0);
			o = 0.385f;
			ball.color.A = 99;
			sprite_batch.Draw(Game1.ball_black, pre_position[52].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[52].ring_scale, SpriteEffects.None, 0);
			o = 0.3712f;
			ball.color.A = 96;
			sprite_batch.Draw(Game1.ball_black, pre_position[53].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[53].ring_scale, SpriteEffects.None, 0);
			o = 0.3575f;
			ball.color.A = 93;
			sprite_batch.Draw(Game1.ball_black, pre_position[54].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[54].ring_scale, SpriteEffects.None, 0);
			o = 0.3437f;
			ball.color.A = 90;
			sprite_batch.Draw(Game1.ball_black, pre_position[55].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[55].ring_scale, SpriteEffects.None, 0);
			o = 0.330f;
			ball.color.A = 87;
			sprite_batch.Draw(Game1.ball_black, pre_position[56].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[56].ring_scale, SpriteEffects.None, 0);
			o = 0.3162f;
			ball.color.A = 84;
			sprite_batch.Draw(Game1.ball_black, pre_position[57].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[57].ring_scale, SpriteEffects.None, 0);
			o = 0.3025f;
			ball.color.A = 81;
			sprite_batch.Draw(Game1.ball_black, pre_position[58].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[58].ring_scale, SpriteEffects.None, 0);
			o = 0.2887f;
			ball.color.A = 78;
			sprite_batch.Draw(Game1.ball_black, pre_position[59].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[59].ring_scale, SpriteEffects.None, 0);
			o = 0.2750f;
			ball.color.A = 75;
			sprite_batch.Draw(Game1.ball_black, pre_position[60].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[60].ring_scale, SpriteEffects.None, 0);
			o = 0.2612f;
			ball.color.A = 72;
			sprite_batch.Draw(Game1.ball_black, pre_position[61].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[61].ring_scale, SpriteEffects.None, 0);
			o = 0.2475f;
			ball.color.A = 69;
			sprite_batch.Draw(Game1.ball_black, pre_position[62].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[62].ring_scale, SpriteEffects.None, 0);
			o = 0.2337f;
			ball.color.A = 66;
			sprite_batch.Draw(Game1.ball_black, pre_position[63].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[63].ring_scale, SpriteEffects.None, 0);
			o = 0.22f;
			ball.color.A = 63;
			sprite_batch.Draw(Game1.ball_black, pre_position[64].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[64].ring_scale, SpriteEffects.None, 0);
			o = 0.2062f;
			ball.color.A = 60;
			sprite_batch.Draw(Game1.ball_black, pre_position[65].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[65].ring_scale, SpriteEffects.None, 0);
			o = 0.1925f;
			ball.color.A = 57;
			sprite_batch.Draw(Game1.ball_black, pre_position[66].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[66].ring_scale, SpriteEffects.None, 0);
			o = 0.1787f;
			ball.color.A = 54;
			sprite_batch.Draw(Game1.ball_black, pre_position[67].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[67].ring_scale, SpriteEffects.None, 0);
			o = 0.165f;
			ball.color.A = 51;
			sprite_batch.Draw(Game1.ball_black, pre_position[68].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[68].ring_scale, SpriteEffects.None, 0);
			o = 0.1512f;
			ball.color.A = 48;
			sprite_batch.Draw(Game1.ball_black, pre_position[69].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[69].ring_scale, SpriteEffects.None, 0);
			o = 0.1375f;
			ball.color.A = 45;
			sprite_batch.Draw(Game1.ball_black, pre_position[70].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[70].ring_scale, SpriteEffects.None, 0);
			o = 0.1237f;
			ball.color.A = 42;
			sprite_batch.Draw(Game1.ball_black, pre_position[71].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[71].ring_scale, SpriteEffects.None, 0);
			o = 0.11f;
			ball.color.A = 39;
			sprite_batch.Draw(Game1.ball_black, pre_position[72].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[72].ring_scale, SpriteEffects.None, 0);
			o = 0.0962f;
			ball.color.A = 36;
			sprite_batch.Draw(Game1.ball_black, pre_position[73].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[73].ring_scale, SpriteEffects.None, 0);
			o = 0.0825f;
			ball.color.A = 33;
			sprite_batch.Draw(Game1.ball_black, pre_position[74].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[74].ring_scale, SpriteEffects.None, 0);
			o = 0.0687f;
			ball.color.A = 30;
			sprite_batch.Draw(Game1.ball_black, pre_position[75].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[75].ring_scale, SpriteEffects.None, 0);
			o = 0.055f;
			ball.color.A = 27;
			sprite_batch.Draw(Game1.ball_black, pre_position[76].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[76].ring_scale, SpriteEffects.None, 0);
			o = 0.0412f;
			ball.color.A = 24;
			sprite_batch.Draw(Game1.ball_black, pre_position[77].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[77].ring_scale, SpriteEffects.None, 0);
			o = 0.0275f;
			ball.color.A = 21;
			sprite_batch.Draw(Game1.ball_black, pre_position[78].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[78].ring_scale, SpriteEffects.None, 0);
			o = 0.0137f;						
			// The oldest entry gets alpha 18 and a size factor of 0.0137.
			ball.color.A = 18;			
			sprite_batch.Draw(Game1.ball_black, pre_position[79].ball_position, null, ball.color, ball.rotation, ball.origin, ball.scale*o*pre_position[79].ring_scale, SpriteEffects.None, 0);		
			o = 0;
		}
		
		/// <summary>
		/// Resets ball.color to start_color, which also undoes the alpha left by drawBlack, then
		/// draws through the sprite's own draw and once more directly with the ball texture at
		/// rotation 0.
		/// </summary>
		public void draw(SpriteBatch sprite_batch)
		{
			ball.color = start_color;									
			ball.draw(sprite_batch);
			sprite_batch.Draw(Game1.ball_texture, ball.position, null, ball.color, 0f, ball.origin, ball.scale, SpriteEffects.None, 0);						
		}
		
		/// <summary>
		/// Contact with another ball by centre distance: skipped when the centres are 50 or more
		/// pixels apart in x, recorded when they are within 20 times the level scale. The point is
		/// the other ball's centre truncated to whole pixels, tagged 50, with the real distance; at
		/// scale 1, centres 15 pixels apart give a contact with dis 15, while 25 apart give none.
		/// </summary>
		public void intersectBallOnBall(ref DrawableObject ball, ref DrawableObject ball2, ref List<disAndLoc> intersections_in_ball)
		{
			//O - O
			float pixel_distance_x = Math.Abs(ball2.position.X - ball.position.X);			
			if (pixel_distance_x >= 50f) { return; }
			double dist = Vector2.Distance(ball.position, ball2.position);			
			if (dist <= 20 * Level.level.scale)
			{										
				disAndLoc test;
				test = new disAndLoc();
				test.player = 50;				
				test.dis = dist;
				test.loc = new Point((int)ball2.position.X, (int)ball2.position.Y);
				intersections_in_ball.Add(test);
			}			
		}		
		
		/// <summary>
		/// Pixel contact between the ball and a paddle: the two bounding boxes (position minus
		/// origin, texture size) are intersected and each overlapping paddle pixel with non-zero
		/// alpha is measured from the ball centre. Within 10 times scale the pixel goes to both
		/// lists, in world coordinates in the first and paddle-local in the second; farther but
		/// within (17 minus twice currentPaddle) times scale it goes only to the local list, with
		/// the default tag 0. Without overlap Rectangle.Intersect yields an empty rectangle and
		/// nothing is scanned.
		/// </summary>
		public void intersectBallOnPixel(ref DrawableObject ball, ref DrawableObject obj, ref List<disAndLoc> intersections_in_ball, ref List<disAndLoc> intersection_in_obj, Player player)
		{									
			Rectangle ball_rect = new Rectangle((int)(ball.position.X - ball.origin.X), (int)(ball.position.Y - ball.origin.Y), ball.texture.Width, ball.texture.Height);
			Rectangle obj_rect = new Rectangle((int)(obj.position.X - obj.origin.X), (int)(obj.position.Y - obj.origin.Y), obj.texture.Width, obj.texture.Height);			
			
			Rectangle intersection;
			
			Rectangle.Intersect(ref ball_rect, ref obj_rect, out intersection);
			
			int top = intersection.Top;
			int bottom = intersection.Bottom;
			int left = intersection.Left;
			int right = intersection.Right;
			
			Vector2 to_check = new Vector2();
			Color c;
			double dist;					
			for (int y = top; y < bottom; y++)
			{								
				for (int x = left; x < right; x++)
				{
					// Row-major lookup in the paddle's pixel array relative to the paddle's box,
					// so color_data must hold texture width times height entries.
					c = obj.color_data[(x - obj_rect.Left) + ((y - obj_rect.Top) * obj_rect.Width)];
					if (c.A != 0)
					{
						
						to_check.X = x;
						to_check.Y = y;						
						dist = Vector2.Distance(ball.position, to_check);										
						// Example at scale 1 and currentPaddle 2: up to 10 pixels counts as a hit
						// and 10 to 13 only as a damage point; with currentPaddle 4 or more the
						// outer limit is 9 or less and that band is empty.
						if (dist <= 10 * Level.level.scale)
						{
							disAndLoc n;
							n = new disAndLoc();							
							n.player = (byte)(player.paddle_index);
							n.dis = dist;
							n.loc = new Point(x, y);
							intersections_in_ball.Add(n);
							// n is a struct and Add stored a copy, so shifting loc to paddle-local
							// coordinates afterward leaves the world-space entry unchanged.
							n.loc.X -= obj_rect.Left;
							n.loc.Y -= obj_rect.Top;
							intersection_in_obj.Add(n);
						}else if(dist <= (17 - (Level.level.currentPaddle * 2)) * Level.level.scale)
						{
							disAndLoc n;
							n = new disAndLoc();							
							n.dis = dist;
							n.loc = new Point(x - obj_rect.Left, y - obj_rect.Top);							
							intersection_in_obj.Add(n);
						}
					}
				}				
			}
		}		
		
		/// <summary>
		/// Floor contact: like the paddle scan, but the floor box starts at the floor's position
		/// with no origin and both boxes use the display_rect size; the distance limit is a fixed
		/// 10 pixels, not scaled, and points are tagged 50. Only every second opaque pixel in scan
		/// order is measured.
		/// </summary>
		public void intersectBallOnFloor(ref DrawableObject ball, ref DrawableObject obj, ref List<disAndLoc> intersections_in_ball, ref List<disAndLoc> intersection_in_obj)
		{									
			Rectangle ball_rect = new Rectangle((int)(ball.position.X - ball.origin.X), (int)(ball.position.Y - ball.origin.Y), ball.display_rect.Width, ball.display_rect.Height);
			Rectangle obj_rect = new Rectangle((int)obj.position.X, (int)obj.position.Y, obj.display_rect.Width, obj.display_rect.Height);			
			
			Rectangle intersection;
			
			Rectangle.Intersect(ref ball_rect, ref obj_rect, out intersection);
			
			int top = intersection.Top;
			int bottom = intersection.Bottom;
			int left = intersection.Left;
			int right = intersection.Right;
			
			Vector2 to_check = new Vector2();			
			double dist;
			Color c;
			bool on_black = false;
			for (int y = top; y < bottom; y++)
			{
				for (int x = left; x < right; x++)
				{
					c = obj.color_data[(x - obj_rect.Left) + ((y - obj_rect.Top) * obj_rect.Width)];
					if (c.A != 0)
					{
						// on_black flips on every opaque pixel and carries over between rows, so
						// with opaque pixels at x 3, 4, 5 and 6 in one row only 3 and 5 are
						// measured.
						on_black = !on_black;
						if (on_black)
						{
							to_check.X = x;
							to_check.Y = y;						
							dist = Vector2.Distance(ball.position, to_check);										
							if (dist <= 10)
							{							
								disAndLoc n;
								n = new disAndLoc();							
								n.dis = dist;
								n.loc = new Point(x, y);
								n.player = 50;
								intersections_in_ball.Add(n);
								// As in the paddle scan, the copy already added keeps world
								// coordinates while the second copy gets floor-local ones.
								n.loc.X -= obj_rect.Left;
								n.loc.Y -= obj_rect.Top;
								intersection_in_obj.Add(n);
							}
						}
					}
				}
			}
		}
		
		/// <summary>
		/// Returns the background colour under the ball centre when the centre lies inside the
		/// screen bounds, else black; rows are indexed with the background texture's width.
		/// </summary>
		public Color intersectBallOnBackground(ref DrawableObject ball, ref DrawableObject obj)
		{
			if(ball.position.X < Game1.screen_width && ball.position.X >= 0f && ball.position.Y < Game1.screen_height && ball.position.Y >= 0f)
			return obj.color_data[(int)(ball.position.X) + ((int)ball.position.Y * obj.texture.Width)]; else return Color.Black;						
		}
		
		/// <summary>
		/// Collects each pixel in the overlap of the two display boxes where neither sprite's
		/// colour equals ignore_color, adding the same world point to both lists. Both pixel arrays
		/// are indexed with their display_rect width as the row length.
		/// </summary>
		public void intersectPixelOnPixel(ref DrawableObject ball, ref DrawableObject obj, ref List<Point> intersections_in_ball, ref List<Point> intersection_in_obj)
		{			
			Rectangle ball_rect = new Rectangle((int)(ball.position.X - ball.origin.X), (int)(ball.position.Y - ball.origin.Y), ball.display_rect.Width, ball.display_rect.Height);
			Rectangle obj_rect = new Rectangle((int)obj.position.X, (int)obj.position.Y, obj.display_rect.Width, obj.display_rect.Height);			
			
			Rectangle intersection;
			
			Rectangle.Intersect(ref ball_rect, ref obj_rect, out intersection);
			
			int top		= intersection.Top;
			int bottom	= intersection.Bottom;
			int left	= intersection.Left;
			int right	= intersection.Right;
			
			for (int y = top; y < bottom; y++)
			{
				for (int x = left; x < right; x++)
				{
					Color first  = ball.color_data[(x - ball_rect.Left) + ((y - ball_rect.Top) * ball_rect.Width)];
					Color second = obj.color_data[(x - obj_rect.Left) + ((y - obj_rect.Top) * obj_rect.Width)];

					if (first != ignore_color && second != ignore_color)
					{												
						intersections_in_ball.Add(new Point(x, y));
						intersection_in_obj.Add(new Point(x, y));
					}
				}
			}
		}
	}
}
