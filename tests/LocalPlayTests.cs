using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using pongxbox;
using Xunit;
using static BlurBall.Tests.GameFixture;

namespace BlurBall.Tests
{
    // The local match, from the main menu to its end, pressed on the stand-in pads.
    [Collection("game")]
    public class LocalPlayTests
    {
        public LocalPlayTests()
        {
            reset();
        }

        private static string[] amounts()
        {
            // The text of each settings row's value, in row order: balls, score, time, difficulty.
            return Array.ConvertAll(member<DrawableString[]>(menus, "ls_option_amount"), s => s.text);
        }

        [Fact]
        public void LevelAndSettingsChosenOnThePadAreTheMatchPlayed()
        {
            toSettings(1);
            // Waits for the defaults to be shown before comparing them.
            waitUntil(() => amounts()[0] == "3");
            Assert.Equal(new[] { "3", "5", "1 min", "Easy" }, amounts());
            // One Right on each of the four rows: balls 3 to 4, score 5 to 10, time 1 to 2 min,
            // Easy to Medium.
            localTap("Right");
            localTap("Down");
            localTap("Right");
            localTap("Down");
            localTap("Right");
            localTap("Down");
            localTap("Right");
            waitUntil(() => amounts()[3] == "Medium");
            Assert.Equal(new[] { "4", "10", "2 min", "Medium" }, amounts());
            localTap("Down");
            localTap("A");
            waitUntil(() => localState() == "SELECT_LOCATION");
            playAgainstCpu();
            Assert.Equal(1, Level.level.levelIndex);
            Assert.Equal(4, Level.balls.Length);
            Assert.Equal(10, Level.level.score_count);
            // The match takes the settings as shown, so 2 min becomes a duration of 120 s.
            Assert.Equal(120f, Level.level.duration);
            Assert.Equal((int)DIFFICULTY.MEDIUM, Level.level.Difficulty);
        }

        [Fact]
        public void LevelSelectClampsAndBStepsBack()
        {
            toLevelSelect();
            // Left at level 0 stays at 0 rather than wrapping.
            localTap("Left");
            frames(5);
            Assert.Equal(0, member<int>(menus, "ls_cur_level"));
            localTap("A");
            waitUntil(() => localState() == "SET_VARIABLES");
            // Each B steps back one screen: from settings to the level select, then to the main
            // menu.
            localTap("B");
            waitUntil(() => localState() == "PIC_LEVEL");
            localTap("B");
            waitUntil(() => Menus.cur_menu == MENU.MAIN);
        }

        [Fact]
        public void PlayersJoinMoveChoosePaddlesAndStepBack()
        {
            toPositions(1);
            // Pad 1 takes slot 0 and starts on paddle 53.
            Assert.Equal(0, join(1));
            Assert.Equal(53, slots[0].paddle_index);
            Assert.Equal("Necklace", Game1.paddle_list.getPaddle(ref Level.level, 53).txt_name);
            Player player = slots[0];
            // Right moves one slot, RT goes from slot 1 to 2, and LT goes from 2 back to 0; each
            // wait also checks that the old slot is empty.
            localTap("Right");
            waitUntil(() => slots[1] == player && slots[0] == null);
            localTap("RT");
            waitUntil(() => slots[2] == player && slots[1] == null);
            localTap("LT");
            waitUntil(() => slots[0] == player && slots[2] == null);
            Assert.Equal(1, join(2));
            localTap("A");
            waitUntil(() => player.player_state == PLAYER_STATE.SELECT_PADDLE);
            localTap("Right");
            waitUntil(() => player.paddle_index == 54);
            localTap("A");
            waitUntil(() => player.player_state == PLAYER_STATE.READY);
            // Each B undoes one step; the last empties the slot and frees controller index 0.
            localTap("B");
            waitUntil(() => player.player_state == PLAYER_STATE.SELECT_PADDLE);
            localTap("B");
            waitUntil(() => player.player_state == PLAYER_STATE.SELECT_LOCATION);
            localTap("B");
            waitUntil(() => slots[0] == null && !Game1.index_in_use[0]);
            localTap("Back");
            waitUntil(() => localState() == "SET_VARIABLES");
        }

        [Fact]
        public void CpusAreAddedChangedRemovedAndPlayAlone()
        {
            toPositions(0);
            join(1);
            cpuSetter(1);
            localTap("A");
            waitUntil(() => cpus[0] != null);
            int paddle = cpus[0].paddle_index;
            localTap("Right");
            // The CPU's paddle index steps by one and wraps to 0 after the last paddle.
            waitUntil(() => cpus[0].paddle_index == (paddle + 1) % PaddleList.paddle_count);
            // B removes a CPU both while its paddle is chosen and once it is ready.
            localTap("B");
            waitUntil(() => cpus[0] == null);
            addCpu(1);
            localTap("B");
            waitUntil(() => cpus[0] == null);
            addCpu(1);
            // Back leaves CPU setting and clears the CPU already placed.
            localTap("Back");
            waitUntil(() => !member<bool>(menus, "setCPU") && cpus[0] == null);

            // a side without players: the message box, and no match
            cpuSetter(1);
            addCpu(1);
            // Pad 1's player has joined but is not ready, and Start keeps the menu open for 30
            // frames.
            localTap("Start");
            frames(30);
            Assert.Equal(MENU.LOCAL_SETTING, Menus.cur_menu);

            // screen-saver mode: the player who is not ready is left out
            localTap("Right");
            // Right moves the setter's cursor to CPU slot 1, so the second CPU is placed there,
            // and the match holds only CPUs.
            waitUntil(() => slots[0].current_cpu_index == 1);
            Assert.Equal(1, addCpu(1));
            startMatch(1);
            Assert.All(Level.players, p => Assert.IsType<CPU>(p));
        }

        [Fact]
        public void MatchIsPlayedToTheScoreLimitThenRematchedAndLeft()
        {
            playerAgainstCpu(0);
            Player human = Level.players[1];
            float y = human.current_paddle.paddle.position.Y;
            // D-pad Up, then the left stick held down, must each move the human's paddle more than
            // 20 pixels.
            VirtualPad.Press(1, "Up");
            waitUntil(() => human.current_paddle.paddle.position.Y < y - 20);
            VirtualPad.Release(1, "Up");
            y = human.current_paddle.paddle.position.Y;
            VirtualPad.Press(1, "LS-Down");
            waitUntil(() => human.current_paddle.paddle.position.Y > y + 20);
            VirtualPad.Release(1, "LS-Down");
            waitUntil(() => Level.balls.Any(b => b != null));

            waitUntil(() => Level.cur_phase == PHASE.END, 180);
            // The match ends at a score of 5, and the shown winner banner belongs to the side with
            // the higher score.
            Assert.Equal(5, Math.Max(Level.orange_score, Level.blue_score));
            Assert.Same(Level.orange_score > Level.blue_score ? member<DrawableObject>(Game1.level, "win_orange") : member<DrawableObject>(Game1.level, "win_blue"),
                member<DrawableObject>(Game1.level, "winner"));

            Level first = Game1.level;
            // A on the end screen loads a new Level that is played to its end again; Down, A then
            // returns to the main menu.
            tap("A");
            waitUntil(() => Game1.level != first && !Game1.LOAD_LEVEL && Level.cur_phase == PHASE.GAME, 90);
            waitUntil(() => Level.cur_phase == PHASE.END, 180);
            tap("Down");
            tap("A");
            waitUntil(() => Game1.in_menu && Menus.cur_menu == MENU.MAIN);
        }
    
        [Fact]
        public void MatchEndsAtTheTimeLimit()
        {
            toSettings(0);
            localTap("Down");
            // Left on the score row sets it to 500, so the one-minute limit ends the match before
            // either side reaches it.
            localTap("Left");
            waitUntil(() => amounts()[1] == "500");
            localTap("Down");
            localTap("Down");
            localTap("Down");
            localTap("A");
            waitUntil(() => localState() == "SELECT_LOCATION");
            playAgainstCpu();
            Assert.Equal(60f, Level.level.duration);
            waitUntil(() => Level.cur_phase == PHASE.END, 180);
            Assert.True(member<pongxbox.Timer>(Game1.level, "game_timer").timerFinished);
            Assert.True(Math.Max(Level.orange_score, Level.blue_score) < 500);
        }

        [Fact]
        public void PauseMenuResumesRestartsContinuesAndExits()
        {
            playerAgainstCpu(0);
            tap("Start");
            waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            // Both A and B resume play from the pause menu.
            tap("A");
            waitUntil(() => Level.cur_phase == PHASE.GAME);
            tap("Start");
            waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            tap("B");
            waitUntil(() => Level.cur_phase == PHASE.GAME);

            tap("Start");
            waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            // Up, A adds to ball_fest_counter and leaves the game paused with the cursor on the
            // first entry.
            tap("Up");
            tap("A");
            waitUntil(() => member<int>(Game1.level, "ball_fest_counter") == 1);
            Assert.Equal(PHASE.PAUSE, Level.cur_phase);
            Assert.Equal(0, Game1.level.pause_screen_index);

            Level first = Game1.level;
            // Down, A restarts with a new Level; in the next pause, Down, Down, A exits to the
            // main menu with no level left.
            tap("Down");
            tap("A");
            waitUntil(() => Game1.level != first && !Game1.LOAD_LEVEL && Level.cur_phase == PHASE.GAME, 90);

            tap("Start");
            waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            tap("Down");
            tap("Down");
            tap("A");
            waitUntil(() => Game1.in_menu && Menus.cur_menu == MENU.MAIN && Game1.level == null);
        }

        [Fact]
        public void UnpluggedPadPausesTheMatch()
        {
            playerAgainstCpu(0);
            // Losing the pads pauses the match; the finally reattaches both, so later tests still
            // have pads even if the wait times out.
            VirtualPad.Detach();
            try
            {
                waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            }
            finally
            {
                VirtualPad.Attach(2);
                waitUntil(() => VirtualPad.WaitUntilOpened(2));
            }
            tap("B");
            waitUntil(() => Level.cur_phase == PHASE.GAME);
        }

        [Fact]
        public void SigningOutQuitsTheMatch()
        {
            playerAgainstCpu(0);
            // Run on the game thread; signing out quits the match and clears the level.
            onGame(() => SignedInGamer.SignOut(PlayerIndex.One));
            waitUntil(() => Game1.in_menu && Menus.cur_menu == MENU.MAIN && Game1.level == null);
        }

        // Level 6, in the full game: the left half plays as orange and is healed as orange.
        [Fact]
        public void PinballIsPlayedWithTheLeftSideOrange()
        {
            // The full game, since the trial locks level 6.
            Guide.SimulateTrialMode = false;
            playerAgainstCpu(6);
            Assert.Equal(6, Level.level.levelIndex);
            Assert.IsType<LevelPinballOvers>(Level.level.cur_overs);
            Player left = Level.players[0];
            Assert.Equal(SIDE.ORANGE, left.cur_side);
            waitUntil(() => Level.balls.Any(b => b != null && b.ball.position != Level.level.ballStart));

            Color[] paddle = left.current_paddle.paddle.color_data;
            // The first pixel that max_color_data shows as solid; the paddle's alpha there is
            // lowered to 10 on the game thread, between frames.
            int solid = Array.FindIndex(left.max_color_data, c => c.A != 0);
            onGame(() =>
            {
                paddle[solid].A = 10;
                // Healing blue leaves the orange paddle alone, while healing orange raises its
                // alpha again.
                Level.healPlayers(SIDE.BLUE);
            });
            Assert.Equal(10, paddle[solid].A);
            onGame(() => Level.healPlayers(SIDE.ORANGE));
            Assert.True(paddle[solid].A > 10);
        }
    }
}
