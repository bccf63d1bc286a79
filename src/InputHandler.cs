using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace pongxbox
{
	/// <summary>
	/// Polls one controller per updateGamePad call and turns buttons and stick directions into
	/// OPEN, PRESSED, HELD and RELEASED states, so menus can act once per press.
	/// </summary>
	public class InputHandler
	{
		public PlayerIndex index;
		GamePadState controller;

		//button states. Used to tell when to allow a player to do something.
		public BUTTON_STATE a_state;
		public BUTTON_STATE b_state;
		public BUTTON_STATE x_state;
		public BUTTON_STATE y_state;

		public BUTTON_STATE start_state;
		public BUTTON_STATE back_state;

		public BUTTON_STATE bumper_left_state;
		public BUTTON_STATE bumper_right_state;

		public BUTTON_STATE dpad_up_state;
		public BUTTON_STATE dpad_down_state;
		public BUTTON_STATE dpad_left_state;
		public BUTTON_STATE dpad_right_state;

		public BUTTON_STATE left_trigger_state;
		public BUTTON_STATE right_trigger_state;

		public BUTTON_STATE left_stick_state;
		public BUTTON_STATE right_stick_state;

		public Vector2 left_stick_direction;
		public Vector2 right_stick_direction;

		//orientation of the left stick.
		public STICK_STATE left_stick;
		public STICK_STATE right_stick;

		//holds how long the stick has been held in a particular direction.
		int left_stick_holding_amount;
		int right_stick_holding_amount;

		//number of frames the user must hold the joystick before it updates again.
		int speed_of_stick_held;

		//value the stick must reach to be read.
		float sensitivity = 0.5f;


		/// <summary>
		/// Here speed_of_stick_held stays 0, so a stick held in one direction reports PRESSED on
		/// every call.
		/// </summary>
		public InputHandler(PlayerIndex index)
		{
			this.index = index;
		}

		public InputHandler(PlayerIndex index, int speed_of_stick_held, float sensitivity_of_stick)
		{
			sensitivity = sensitivity_of_stick;
			this.index = index;
			this.speed_of_stick_held = speed_of_stick_held;
		}

		public void updateGamePad()
		{
			controller = GamePad.GetState(index);

			left_stick_direction = controller.ThumbSticks.Left;
			right_stick_direction = controller.ThumbSticks.Right;

			updateButton(ref a_state, Buttons.A);
			updateButton(ref b_state, Buttons.B);
			updateButton(ref x_state, Buttons.X);
			updateButton(ref y_state, Buttons.Y);

			updateButton(ref start_state, Buttons.Start);
			updateButton(ref back_state, Buttons.Back);

			updateButton(ref bumper_left_state, Buttons.LeftShoulder);
			updateButton(ref bumper_right_state, Buttons.RightShoulder);

			updateButton(ref dpad_up_state, Buttons.DPadUp);
			updateButton(ref dpad_down_state, Buttons.DPadDown);
			updateButton(ref dpad_left_state, Buttons.DPadLeft);
			updateButton(ref dpad_right_state, Buttons.DPadRight);

			updateStick(ref left_stick, ref left_stick_direction, ref left_stick_state, ref left_stick_holding_amount);
			updateStick(ref right_stick, ref right_stick_direction, ref right_stick_state, ref right_stick_holding_amount);
		}

		/// <summary>
		/// checks to see where the stick is, and the state of the stick and returns
		/// the state of the stick as a button.
		/// </summary>
		/// <param name="state"></param>
		/// <param name="stick"></param>
		/// <param name="button_state"></param>
		private void updateStick(ref STICK_STATE state, ref Vector2 stick, ref BUTTON_STATE button_state, ref int stick_amount)
		{
			// The previous direction is kept to tell a new direction, including a move away from
			// OPEN, from a held one.
			STICK_STATE temp_state = state;
			// Each axis must pass sensitivity in magnitude. With 0.5, (0.6, 0.3) reads RIGHT and
			// (0.6, 0.6) reads UP_RIGHT.
			if (stick.X > sensitivity)
			{
				if (stick.Y > sensitivity)
					state = STICK_STATE.UP_RIGHT;
				else if (stick.Y < -sensitivity)
					state = STICK_STATE.DOWN_RIGHT;
				else
					state = STICK_STATE.RIGHT;
			}
			else if (stick.X < -sensitivity)
			{
				if (stick.Y > sensitivity)
					state = STICK_STATE.UP_LEFT;
				else if (stick.Y < -sensitivity)
					state = STICK_STATE.DOWN_LEFT;
				else
					state = STICK_STATE.LEFT;
			}
			else
			{
				if (stick.Y > sensitivity)
					state = STICK_STATE.UP;
				else if (stick.Y < -sensitivity)
					state = STICK_STATE.DOWN;
				else
					state = STICK_STATE.OPEN;
			}


			// Centring the stick clears the count, so the next push in any direction reads as
			// PRESSED.
			if (state == STICK_STATE.OPEN)
			{
				button_state = BUTTON_STATE.OPEN;
				stick_amount = 0;
			}
			else
			{
				//if there was a change of direction, reset stick holding amount and set button state to pressed.
				if (temp_state != state)
				{
					stick_amount = 0;
					button_state = BUTTON_STATE.PRESSED;
				}
				else
				{
					stick_amount++;
					//return allow the player to navigate menus faster.
					if (stick_amount > speed_of_stick_held)
					{
						// Restarting at half makes later repeats quicker. With a speed of 20, the
						// first repeat comes 21 calls after the push and each later one every 11
						// calls.
						stick_amount = speed_of_stick_held / 2;
						button_state = BUTTON_STATE.PRESSED;
					}
					else
					{
						button_state = BUTTON_STATE.HELD;
					}

				}
			}
		}

		/// <summary>
		/// checks to see which state the button is in (pressed, held, etc...
		/// </summary>
		/// <param name="button"></param>
		/// <param name="con_button"></param>
		public void updateButton(ref BUTTON_STATE button, Buttons con_button)
		{
			// PRESSED and RELEASED each last exactly one call, and a press while RELEASED goes
			// straight back to PRESSED.
			switch (button)
			{
				case BUTTON_STATE.OPEN:
					if (controller.IsButtonDown(con_button))
						button = BUTTON_STATE.PRESSED;
					break;

				case BUTTON_STATE.PRESSED:
					if (controller.IsButtonDown(con_button))
						button = BUTTON_STATE.HELD;
					else
						button = BUTTON_STATE.RELEASED;
					break;

				case BUTTON_STATE.HELD:
					if (controller.IsButtonUp(con_button))
						button = BUTTON_STATE.RELEASED;
					break;

				case BUTTON_STATE.RELEASED:
					if (controller.IsButtonDown(con_button))
						button = BUTTON_STATE.PRESSED;
					else
						button = BUTTON_STATE.OPEN;
					break;
				default:
					break;
			}
		}
	}
}
