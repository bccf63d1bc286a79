using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using pongxbox;
using Xunit;
using static BlurBall.Tests.GameFixture;

namespace BlurBall.Tests
{
    // The cheat codes, the trial's locks, the credits and the Dashboard.
    [Collection("game")]
    public class CheatTests
    {
        public CheatTests()
        {
            // Trial mode on and every cheat cleared, at a main menu ready for input; the tests
            // rely on this starting point.
            reset();
        }

        private static void toCheatScreen()
        {
            // From the main menu, Down then A opens the cheat-code screen; STAY is waited for so a
            // code's presses start only once the screen takes input.
            mainTap("Down");
            mainTap("A");
            waitUntil(() => Menus.cur_menu == MENU.CHEAT_CODE && state() == "STAY");
            frames(3); // the A that chose the screen is read as let go
        }

        // The presses, then Start to check them; a right code's sounds are loaded behind the loading screen.
        private static void enter(params string[] buttons)
        {
            foreach (string button in buttons)
                tap(button);
            tap("Start");
            // Two frames first, so the Start is read; before that no load has begun, and the wait
            // below would pass at once.
            frames(2);
            // Done when load_cheat was never started or has finished, and no level is loading.
            waitUntil(() => { Thread load = member<Thread>(menus, "load_cheat"); return (load == null || !load.IsAlive) && !Game1.LOAD_LEVEL; });
        }

        [Fact]
        public void TrialAppliesNoCodeAndLocksThreeLevels()
        {
            toCheatScreen();
            enter("Down", "Up", "Left", "Right");
            // Under reset's trial mode, the presses that set INVIS0_BALL in the full game leave
            // cheat_color at NONE.
            Assert.Equal(CHEAT_CODE_BALL_COLORS.NONE, Game1.cheat_color);
            tap("Back");
            waitUntil(() => Menus.cur_menu == MENU.MAIN);

            toLevelSelect();
            // Level indices count from 0; in trial mode 2, 3 and 6 are reached, but A leaves the
            // select at PIC_LEVEL.
            foreach (int level in new[] { 2, 3, 6 })
            {
                while (member<int>(menus, "ls_cur_level") != level)
                {
                    // One Right per changed index, so a repeated press cannot skip past the target
                    // level.
                    int before = member<int>(menus, "ls_cur_level");
                    localTap("Right");
                    waitUntil(() => member<int>(menus, "ls_cur_level") != before);
                }
                localTap("A");
                frames(10);
                Assert.Equal("PIC_LEVEL", localState());
            }
            // From 6, one Left reaches 5, and A opens its settings, so 5 is not locked.
            localTap("Left");
            waitUntil(() => member<int>(menus, "ls_cur_level") == 5);
            localTap("A");
            waitUntil(() => localState() == "SET_VARIABLES");
        }

        [Fact]
        public void ColourCodesChangeTheTeamColours()
        {
            // The full game, so codes take effect; each assert reads the statics set by the code
            // entered just before it.
            Guide.SimulateTrialMode = false;
            toCheatScreen();
            enter("Down", "Up", "Left", "Right");
            Assert.Equal(CHEAT_CODE_BALL_COLORS.INVIS0_BALL, Game1.cheat_color);
            Assert.Equal(new Color(20, 20, 20), Game1.COLOR_LEFT);
            Assert.Equal(new Color(20, 20, 20), Game1.COLOR_RIGHT);
            enter("Left", "Left", "Right", "Right", "Left", "Left", "Right", "Right", "B", "A");
            Assert.Equal(new Color(96, 0, 0), Game1.COLOR_LEFT);
            enter("Down", "Right", "A", "Down", "Right", "A", "Down", "Right", "A");
            Assert.Equal(CHEAT_CODE_BALL_COLORS.SFA, Game1.cheat_color);
            enter("Left", "Right", "Left", "Up", "Left", "Down", "Left", "Left");
            Assert.NotEqual(Game1.COLOR_LEFT, Game1.COLOR_LEFT); // Crazy Colors: each look gives the next colour
            enter("A", "B", "A", "X", "A", "B", "B");
            Assert.Equal(new Color(120, 0, 1), Game1.COLOR_LEFT);
            Assert.Equal(CHEAT_CODE_SOUND.BLOOD, Game1.cheat_sound);
            Assert.Contains(Game1.Pong, Game1.blood_sound);

            // a wrong code changes nothing
            enter("A");
            Assert.Equal(CHEAT_CODE_BALL_COLORS.BLOOD, Game1.cheat_color);
        }

        [Fact]
        public void SoundCodesLoadTheirSets()
        {
            Guide.SimulateTrialMode = false;
            toCheatScreen();
            enter("Right", "X", "A", "Right");
            Assert.Equal(CHEAT_CODE_SOUND.WEIRD, Game1.cheat_sound);
            // The WEIRD code fills 17 entries of animal_sound, and Pong is one of them; the next
            // code fills 62 entries of bounce_sound.
            Assert.Equal(17, Array.FindAll(Game1.animal_sound, s => s != null).Length);
            Assert.Contains(Game1.Pong, Game1.animal_sound);
            enter("B", "Y", "A", "X", "A", "Y", "Y");
            Assert.Equal(62, Array.FindAll(Game1.bounce_sound, s => s != null).Length);
            Assert.Contains(Game1.Pong, Game1.bounce_sound);
        }

        // the level's line as the level select shows it
        private static string maxBallsShown(int level)
        {
            // ls_level_stats holds one array of lines per level; if no line starts with "Max
            // Balls", Array.Find gives null and reading text throws.
            return Array.Find(member<DrawableString[][]>(menus, "ls_level_stats")[level], s => s.text.StartsWith("Max Balls")).text;
        }

        [Fact]
        public void OtherCodesChangeBallsSpeedAndDifficulty()
        {
            Guide.SimulateTrialMode = false;
            toCheatScreen();
            enter("A", "A", "B", "B");
            Assert.Equal(CHEAT_CODE_OTHER.DOUBLE_TIME, Game1.cheat_ball);
            enter("A", "A", "X", "Y", "B", "B");
            Assert.Equal(CHEAT_CODE_OTHER.SUPER_AI, Game1.cheat_ball);
            enter("A", "Y", "X", "B");
            // After this code, level 0 shows at most one ball and its Easy ball speed is 4000; the
            // next code raises the shown maximum to 12.
            Assert.Equal("Max Balls: 1", maxBallsShown(0));
            Assert.Equal(4000, new LevelData(0, DIFFICULTY.EASY).ballSpeed);
            enter("A", "A", "Left", "Right", "Down", "B");
            Assert.Equal("Max Balls: 12", maxBallsShown(0));

            tap("Back");
            waitUntil(() => Menus.cur_menu == MENU.MAIN);
            // In level 0's settings, Up wraps from the first row to OK, and a second Up reaches
            // the difficulty row, where Right leaves Easy unchanged.
            toSettings(0);
            localTap("Up");
            localTap("Up");
            localTap("Right");
            frames(10);
            Assert.Equal((int)DIFFICULTY.EASY, member<LevelData>(menus, "level_data").Difficulty);
        }

        [Fact]
        public void PausingSixteenTimesStartsBallFest()
        {
            playerAgainstCpu(0);
            tap("Start");
            waitUntil(() => Level.cur_phase == PHASE.PAUSE);
            // Each Up, A in the pause menu raises ball_fest_counter by one while the game stays
            // paused; count holds this pass's i for the wait.
            for (int i = 1; i <= 16; i++)
            {
                tap("Up");
                tap("A");
                int count = i;
                waitUntil(() => member<int>(Game1.level, "ball_fest_counter") == count);
            }
            // After the sixteenth, A resumes play with BALL_FEST set, 16 balls and a 0.1 s timer
            // on the ball queue.
            tap("A");
            waitUntil(() => Level.cur_phase == PHASE.GAME);
            Assert.Equal(CHEAT_CODE_OTHER.BALL_FEST, Game1.cheat_ball);
            Assert.Equal(16, Level.balls.Length);
            Assert.Equal(0.1f, member<pongxbox.Timer>(Level.ball_que, "timer").duration);
        }

        [Fact]
        public void CreditsScrollFasterWithTheStickAndBReturns()
        {
            mainTap("Down");
            mainTap("Down");
            mainTap("A");
            waitUntil(() => Menus.cur_menu == MENU.CREDIT && state() == "STAY");
            DrawableString[] titles = member<DrawableString[]>(menus, "credit_titles");
            // Pixels per second of game time that the first title moves up; both readings are
            // taken on the game thread, so position and time come from the same frame.
            Func<float> speed = () =>
            {
                var start = onGame(() => Tuple.Create(titles[0].position.Y, Game1.game_time.TotalGameTime));
                frames(20);
                var end = onGame(() => Tuple.Create(titles[0].position.Y, Game1.game_time.TotalGameTime));
                // Example: Y falling from 500 to 480 over 0.33 s gives about 60.
                return (start.Item1 - end.Item1) / (float)(end.Item2 - start.Item2).TotalSeconds;
            };
            float normal = speed();
            Assert.True(normal > 0);
            // Holding the left stick up on pad 1 must make the scroll more than one and a half
            // times as fast.
            VirtualPad.Press(1, "LS-Up");
            float faster = speed();
            VirtualPad.Release(1, "LS-Up");
            Assert.True(faster > normal * 1.5f, normal + " then " + faster);
            // A leaves the credits shown, while B returns to the main menu.
            tap("A");
            frames(5);
            Assert.Equal(MENU.CREDIT, Menus.cur_menu);
            tap("B");
            waitUntil(() => Menus.cur_menu == MENU.MAIN);
        }

        // The game itself, started as the README starts it, with Up, A pressed at the main menu.
        [Fact]
        public void DashboardEndsTheGame()
        {
            string script = Path.GetTempFileName();
            // The script waits 40000 and then presses Up, A; the test expects the process to end
            // only after more than 40 s.
            File.WriteAllText(script, "wait 40000\nUp\nA\n");
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(AppContext.BaseDirectory, "BlurBall"));
            // The game runs as its own process, with VirtualPad.dll loaded as a .NET startup hook
            // and the script named in VIRTUALPAD_SCRIPT.
            start.Environment["DOTNET_STARTUP_HOOKS"] = Path.Combine(AppContext.BaseDirectory, "VirtualPad.dll");
            start.Environment["VIRTUALPAD_SCRIPT"] = script;
            Stopwatch clock = Stopwatch.StartNew();
            using (Process game = Process.Start(start))
            {
                Assert.True(game.WaitForExit(120000), "the game did not end");
                Assert.True(clock.Elapsed.TotalSeconds > 40, "the game ended before Dashboard was chosen");
                Assert.Equal(0, game.ExitCode);
            }
            File.Delete(script);
        }
    }
}
