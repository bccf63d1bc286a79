// Stand-in for Xbox LIVE's GamerServices (Microsoft.Xna.Framework.GamerServices):
// the Guide (dashboard overlay, sign-in, message boxes, trial check) and the signed-in
// profiles. XNA 3.1 had it; MonoGame does not and no registry serves it. There is no
// LIVE account here: a "profile" is signed in for each connected pad, and this copy
// of the game is unpaid, so it is in trial unless a test sets SimulateTrialMode.
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Input;

namespace Microsoft.Xna.Framework.GamerServices
{
    public enum MessageBoxIcon { None, Error, Warning, Alert }

    public static class Guide
    {
        // Only a test's own call may switch this copy to the full game.
        public static bool SimulateTrialMode { get; set; } = true;

        public static bool IsTrialMode { get { return SimulateTrialMode; } }

        // There is no dashboard to draw over the game.
        public static bool IsVisible { get { return false; } }

        internal static bool sign_in_shown;

        // At the GamerServicesComponent's next update, a local profile is signed in on every
        // connected pad that has none.
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            sign_in_shown = true;
        }

        internal static void signIn()
        {
            for (PlayerIndex i = PlayerIndex.One; i <= PlayerIndex.Four; i++)
                if (GamePad.GetState(i).IsConnected && Gamer.SignedInGamers.Find(g => g.PlayerIndex == i) == null)
                    Gamer.SignedInGamers.Add(new SignedInGamer(i));
            sign_in_shown = false;
        }

        // Writes the box to the console and answers at once with its only button.
        public static IAsyncResult BeginShowMessageBox(string title, string text, IEnumerable<string> buttons,
            int focusButton, MessageBoxIcon icon, AsyncCallback callback, object state)
        {
            Console.WriteLine(title + "\n" + text);
            MessageBoxResult result = new MessageBoxResult(state);
            if (callback != null)
                callback(result);
            return result;
        }

        class MessageBoxResult : IAsyncResult
        {
            public MessageBoxResult(object state) { AsyncState = state; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public abstract class Gamer
    {
        public static List<SignedInGamer> SignedInGamers = new List<SignedInGamer>();

        public string Gamertag { get; protected set; }
    }

    public class GamerProfile
    {
    }

    public class SignedInGamer : Gamer
    {
        public static event EventHandler<SignedOutEventArgs> SignedOut;

        public SignedInGamer(PlayerIndex index)
        {
            PlayerIndex = index;
            Gamertag = "Player " + ((int)index + 1);
        }

        public PlayerIndex PlayerIndex { get; private set; }

        public GamerProfile GetProfile()
        {
            return new GamerProfile();
        }

        // Signs the profile on this pad out, as the dashboard would.
        public static void SignOut(PlayerIndex index)
        {
            SignedInGamer gamer = SignedInGamers.Find(g => g.PlayerIndex == index);
            if (gamer == null)
                return;
            SignedInGamers.Remove(gamer);
            if (SignedOut != null)
                SignedOut(null, new SignedOutEventArgs(gamer));
        }
    }

    public class SignedOutEventArgs : EventArgs
    {
        public SignedOutEventArgs(SignedInGamer gamer) { Gamer = gamer; }

        public SignedInGamer Gamer { get; private set; }
    }

    // Completes a sign-in that the Guide was asked for.
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game) { }

        public override void Update(GameTime gameTime)
        {
            if (Guide.sign_in_shown)
                Guide.signIn();
        }
    }
}
