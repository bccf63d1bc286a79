using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using pongxbox;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BlurBall.Tests
{
    [CollectionDefinition("game")]
    public class GameCollection : ICollectionFixture<GameFixture>
    {
    }

    // Starts Game1 once for every test of the "game" collection, running on its own thread as
    // Program.Main runs it, with two stand-in pads attached; the tests press them and watch the game.
    public class GameFixture : IDisposable
    {
        public static Game1 game;
        private static ConcurrentQueue<Action> actions = new ConcurrentQueue<Action>();
        private static Thread thread;

        public GameFixture()
        {
            ManualResetEventSlim created = new ManualResetEventSlim();
            // Game1 is made on the thread that runs it, as in Program.Main; Run returns only when
            // the game exits.
            thread = new Thread(() =>
            {
                game = new Game1();
                game.Components.Add(new Hook(game));
                // Signalled before Run, which blocks, so the constructor can go on while the game
                // starts.
                created.Set();
                game.Run();
            });
            thread.Start();
            created.Wait();
            // The pads can be attached only once SDL is up inside the game.
            Assert.True(VirtualPad.WaitForSdl(30000), "SDL did not start");
            VirtualPad.Attach(2);
            // Up to two minutes for the first load to reach a built main menu.
            waitUntil(() => Menus.cur_menu == MENU.MAIN && game.menus != null, 120);
        }

        public void Dispose()
        {
            // Exit is asked on the game thread; the join gives up after 20 s rather than hang the
            // run.
            onGame(() => game.Exit());
            thread.Join(20000);
        }

        // Runs the action on the game thread, after Game1's next Update, and waits for it.
        public static T onGame<T>(Func<T> function)
        {
            T result = default(T);
            Exception error = null;
            ManualResetEventSlim done = new ManualResetEventSlim();
            actions.Enqueue(() =>
            {
                // A failure is caught here so the game thread keeps running, and is thrown again
                // on the test thread.
                try { result = function(); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            // Thirty seconds without an Update means the game has hung or ended.
            Assert.True(done.Wait(30000), "the game stopped running frames");
            if (error != null)
                throw new Exception("on the game thread", error);
            // result is read only after done is set, so it holds the game thread's value.
            return result;
        }

        public static void onGame(Action action)
        {
            onGame(() => { action(); return 0; });
        }

        public static void frames(int count)
        {
            // Each call waits for one more Update.
            for (int i = 0; i < count; i++)
                onGame(() => { });
        }

        public static void waitUntil(Func<bool> condition, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // Polled every 10 ms from the test thread, reading game state while the game changes
            // it; a condition still false after the deadline fails the test.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the game");
                Thread.Sleep(10);
            }
        }

        // A tap on the stand-in pad, held for two frames only: a press held longer than a quarter
        // of a second of game time repeats in the menus, and a slow frame can hold it that long.
        public static void tap(string buttons, int pad = 1)
        {
            VirtualPad.Tap(pad, buttons, 0);
        }

        public static T member<T>(object owner, string name)
        {
            // A Type as owner reads its static fields.
            Type type = owner as Type ?? owner.GetType();
            // GetField does not find private fields declared on a base class, so each base is
            // searched in turn.
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (info != null)
                    return (T)info.GetValue(owner is Type ? null : owner);
            }
            throw new MissingFieldException(name);
        }

        public static Menus menus { get { return game.menus; } }

        // Each test starts at the main menu, in this copy's trial mode, with no cheat.
        public static void reset()
        {
            // Set on the game thread so no Update sees half of it.
            onGame(() =>
            {
                Guide.SimulateTrialMode = true;
                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.NONE;
                Game1.cheat_sound = CHEAT_CODE_SOUND.NONE;
                Game1.cheat_ball = CHEAT_CODE_OTHER.NONE;
            });
            toMainMenu();
        }

        // Back to a main menu ready for input, as a sign-out does.
        public static void toMainMenu()
        {
            // Nothing held from a failed test may carry into the next.
            for (int pad = 1; pad <= VirtualPad.Count; pad++)
                VirtualPad.ReleaseAll(pad);
            // A level still loading is left to finish before the menu is rebuilt or the match
            // quit.
            waitUntil(() => !Game1.LOAD_LEVEL, 60);
            onGame(() =>
            {
                if (Game1.in_menu)
                    Game1.create_menu = true;
                else
                    Level.quit_game = true;
            });
            waitUntil(() => Game1.in_menu && !Game1.create_menu && Menus.cur_menu == MENU.MAIN);
            // The main menu takes no input until this timer has run out.
            waitUntil(() => member<pongxbox.Timer>(menus, "from_game_timer").timerFinished);
        }

        public static string state()
        {
            return member<object>(menus, "cur_state").ToString();
        }

        // A tap on the main menu once it takes input.
        public static void mainTap(string buttons)
        {
            waitUntil(() => Menus.cur_menu == MENU.MAIN && state() == "STAY" && member<pongxbox.Timer>(menus, "from_game_timer").timerFinished);
            tap(buttons);
        }

        // A tap in the local play menus once they take input (after their short delays).
        public static void localTap(string buttons, int pad = 1)
        {
            // The overlay's delay holds only on the position select.
            waitUntil(() => state() == "STAY" && member<pongxbox.Timer>(menus, "t_local").timerFinished
                && member<pongxbox.Timer>(menus, "ls_change_level").timerFinished
                && (localState() != "SELECT_LOCATION" || member<pongxbox.Timer>(menus, "show_screen_overlay").timerFinished));
            tap(buttons, pad);
        }

        public static string localState()
        {
            return member<object>(menus, "ls_state").ToString();
        }

        public static Player[] slots { get { return member<Player[]>(menus, "temp_players"); } }
        public static Player[] cpus { get { return member<Player[]>(menus, "cpu_players"); } }

        // Main menu, Play: the level select.
        public static void toLevelSelect()
        {
            toMainMenu();
            mainTap("A");
            waitUntil(() => Menus.cur_menu == MENU.LOCAL_SETTING && state() == "STAY" && localState() == "PIC_LEVEL");
        }

        // The level chosen with Right, then A: its match settings.
        public static void toSettings(int level)
        {
            toLevelSelect();
            for (int i = 0; i < level; i++)
            {
                localTap("Right");
                int next = i + 1;
                waitUntil(() => member<int>(menus, "ls_cur_level") == next);
            }
            localTap("A");
            waitUntil(() => localState() == "SET_VARIABLES");
        }

        // OK in the settings (Up wraps to it): choosing positions.
        public static void toPositions(int level)
        {
            toSettings(level);
            localTap("Up");
            localTap("A");
            waitUntil(() => localState() == "SELECT_LOCATION");
        }

        // A on the pad joins: the player's slot.
        public static int join(int pad)
        {
            localTap("A", pad);
            // controller_index counts from 0, pads from 1.
            waitUntil(() => Array.FindIndex(slots, p => p != null && (int)p.controller_index == pad - 1) >= 0);
            return Array.FindIndex(slots, p => p != null && (int)p.controller_index == pad - 1);
        }

        // A, A: the joined player keeps the paddle shown and is ready.
        public static void ready(int slot, int pad)
        {
            localTap("A", pad);
            waitUntil(() => slots[slot].player_state == PLAYER_STATE.SELECT_PADDLE);
            localTap("A", pad);
            waitUntil(() => slots[slot].player_state == PLAYER_STATE.READY);
        }

        // Start: the player on the pad sets the CPUs.
        public static void cpuSetter(int pad)
        {
            localTap("Start", pad);
            waitUntil(() => member<bool>(menus, "setCPU"));
        }

        // A, A: a CPU on the setter's cursor, with the paddle shown.
        public static int addCpu(int pad)
        {
            localTap("A", pad);
            int slot = -1;
            // The new CPU is the first one not yet ready; its slot is kept for the second A.
            waitUntil(() => (slot = Array.FindIndex(cpus, c => c != null && c.player_state != PLAYER_STATE.READY)) >= 0);
            localTap("A", pad);
            waitUntil(() => cpus[slot].player_state == PLAYER_STATE.READY);
            return slot;
        }

        // Start again: the match, once it is loaded and counted down.
        public static void startMatch(int pad)
        {
            localTap("Start", pad);
            waitUntil(() => !Game1.in_menu && Game1.level != null, 30);
            waitUntil(() => !Game1.LOAD_LEVEL && Level.cur_phase == PHASE.GAME, 90);
        }

        // Pad 1 on the first blue (right) slot against a CPU on the first orange (left) one,
        // with the settings left as they are.
        public static void playerAgainstCpu(int level)
        {
            toPositions(level);
            playAgainstCpu();
        }

        // The same from the position select.
        public static void playAgainstCpu()
        {
            join(1);
            localTap("RT");
            int slot = -1;
            // RT moves the player to the blue half: slots from maxPlayer / 2 up, e.g. 2 and 3 when
            // maxPlayer is 4.
            waitUntil(() => (slot = Array.FindIndex(slots, p => p != null)) >= member<LevelData>(menus, "level_data").maxPlayer / 2);
            ready(slot, 1);
            cpuSetter(1);
            addCpu(1);
            startMatch(1);
        }

        public static string repositoryPath(string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "BlurBall.csproj")))
                dir = dir.Parent;
            return Path.GetFullPath(Path.Combine(dir.FullName, name));
        }

        // The frame as it is shown, after Game1 and its components have drawn it.
        public static Color[] capture()
        {
            Color[] frame = new Color[Game1.screen_width * Game1.screen_height];
            ManualResetEventSlim done = new ManualResetEventSlim();
            // Queued during an Update, the read runs in the next Draw, after every other component
            // has drawn.
            onGame(() => captures.Enqueue(() => { game.GraphicsDevice.GetBackBufferData(frame); done.Set(); }));
            Assert.True(done.Wait(30000), "the game stopped drawing");
            return frame;
        }

        private static ConcurrentQueue<Action> captures = new ConcurrentQueue<Action>();

        // Runs the tests' actions after Game1's Update, and the captures after everything is drawn.
        private class Hook : DrawableGameComponent
        {
            public Hook(Game game) : base(game)
            {
                // int.MaxValue puts the hook after every other component, in Update and in Draw.
                UpdateOrder = int.MaxValue;
                DrawOrder = int.MaxValue;
            }

            public override void Update(GameTime game_time)
            {
                Action action;
                // Every queued action runs in this one Update.
                while (actions.TryDequeue(out action))
                    action();
            }

            public override void Draw(GameTime game_time)
            {
                Action action;
                while (captures.TryDequeue(out action))
                    action();
            }
        }
    }
}
