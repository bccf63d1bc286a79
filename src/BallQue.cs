/*
 * Releases a level's balls one at a time. The constructor queues one ballData per ballCount,
 * alternating sides, and sets the spawn interval. On each update, once the timer fires, one entry
 * is dequeued and a new Ball is stored in the static Level.balls at that entry's index. addBall
 * appends further entries to the same queue.
 */
using System;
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
	public class BallQue
	{
		LevelData level_data;
		Level level;
		Queue<ballData> ball_to_create;
		Timer timer;

		public BallQue(Level level, LevelData data)
		{
			this.level = level;
			level_data = data;
			// With cheat_ball set to BALL_FEST, the interval is a tenth of the usual one.
			if (Game1.cheat_ball == CHEAT_CODE_OTHER.BALL_FEST)
				timer = new Timer(.1f);
			else
				timer = new Timer(1f);
			ball_to_create = new Queue<ballData>(level_data.ballCount);
			loadBalls();
		}

		/// <summary>
		/// load balls in the level, alternating between oranges and blues.
		/// </summary>
		public void loadBalls()
		{
			bool is_orange = false;
			// Even i gets ORANGE and odd i gets BLUE, so ballCount 3 gives ORANGE, BLUE, ORANGE.
			for (int i = 0; i < level_data.ballCount; i++)
			{
				if (is_orange)
					ball_to_create.Enqueue(new ballData(i, SIDE.BLUE));
				else
					ball_to_create.Enqueue(new ballData(i, SIDE.ORANGE));

				is_orange = is_orange ? false : true;
			}
		}

		public void update()
		{
			if (ball_to_create.Count > 0)
				if (timer.updateTimer())
				{
					timer.resetTimer();
					ballData b = ball_to_create.Dequeue();
					Level.balls[b.index] = new Ball(b);
				}
		}

		/// <summary>
		/// add a ball to the que. Index is based on the que position of the ball.
		/// </summary>
		/// <param name="index"></param>
		public void addBall(int index, SIDE scoring_side)
		{
			ball_to_create.Enqueue(new ballData(index, scoring_side));
		}
	}

	public struct ballData
	{
		public int index;
		public SIDE side;

		public ballData(int index, SIDE side)
		{
			this.index = index;
			this.side = side;
		}
	}
}
