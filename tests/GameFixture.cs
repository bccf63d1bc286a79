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
            thread = new Thread(() =>
            {
                game = new Game1();
                game.Components.Add(new Hook(game));
                created.Set();
                game.Run();
            });
            thread.Start();
            created.Wait();
            Assert.True(VirtualPad.WaitForSdl(30000), "SDL did not start");
            VirtualPad.Attach(2);
            waitUntil(() => Menus.cur_menu == MENU.MAIN && game.menus != null, 120);
        }

        public void Dispose()
        {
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
                try { result = function(); }
                catch (Exception e) { error = e; }
                done.Set();
            });
            Assert.True(done.Wait(30000), "the game stopped running frames");
            if (error != null)
                throw new Exception("on the game thread", error);
            return result;
        }

        public static void onGame(Action action)
        {
            onGame(() => { action(); return 0; });
        }

        public static void frames(int count)
        {
            for (int i = 0; i < count; i++)
                onGame(() => { });
        }

        public static void waitUntil(Func<bool> condition, double seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting for the game");
                Thread.Sleep(10);
            }
        }

        // A tap on the stand-in pad: press, hold 100 ms, release.
        public static void tap(string buttons, int pad = 1)
        {
            VirtualPad.Tap(pad, buttons);
        }

        public static T field<T>(object owner, string name)
        {
            Type type = owner as Type ?? owner.GetType();
            for (; type != null; type = type.BaseType)
            {
                FieldInfo info = type.GetField(name, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static);
                if (info != null)
                    return (T)info.GetValue(owner is Type ? null : owner);
            }
            throw new MissingFieldException(name);
        }

        public static Menus menus { get { return game.menus; } }

        // Back to a main menu ready for input, as a sign-out does, in this copy's trial mode with no cheat.
        public static void toMainMenu()
        {
            for (int pad = 1; pad <= VirtualPad.Count; pad++)
                VirtualPad.ReleaseAll(pad);
            waitUntil(() => !Game1.LOAD_LEVEL, 60);
            onGame(() =>
            {
                Guide.SimulateTrialMode = true;
                Game1.cheat_color = CHEAT_CODE_BALL_COLORS.NONE;
                Game1.cheat_sound = CHEAT_CODE_SOUND.NONE;
                Game1.cheat_ball = CHEAT_CODE_OTHER.NONE;
                if (Game1.in_menu)
                    Game1.create_menu = true;
                else
                    Level.quit_game = true;
            });
            waitUntil(() => Game1.in_menu && !Game1.create_menu && Menus.cur_menu == MENU.MAIN);
            waitUntil(() => field<pongxbox.Timer>(menus, "from_game_timer").timerFinished);
        }

        public static string repositoryPath(string name)
        {
            DirectoryInfo dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!File.Exists(Path.Combine(dir.FullName, "BlurBall.csproj")))
                dir = dir.Parent;
            return Path.GetFullPath(Path.Combine(dir.FullName, name));
        }

        // Runs the tests' actions after Game1's Update.
        private class Hook : GameComponent
        {
            public Hook(Game game) : base(game)
            {
                UpdateOrder = int.MaxValue;
            }

            public override void Update(GameTime game_time)
            {
                Action action;
                while (actions.TryDequeue(out action))
                    action();
            }
        }
    }
}
