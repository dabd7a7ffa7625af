// Stand-in for XNA GamerServices (Xbox LIVE sign-in, the Guide, the marketplace), which MonoGame
// lacks: one local profile on pad One, no Guide UI, and the game stays unpaid (trial).
using System;
using System.Collections.Generic;
using System.Threading;
using Microsoft.Xna.Framework.Storage;

namespace Microsoft.Xna.Framework.GamerServices
{
    public class Gamer
    {
        public static SignedInGamerCollection SignedInGamers = new SignedInGamerCollection();
        public string Gamertag { get; set; }
    }

    public class SignedInGamer : Gamer
    {
    }

    /// <summary>
    /// The signed-in profiles by pad; a pad with no profile gives null.
    /// </summary>
    public class SignedInGamerCollection : Dictionary<PlayerIndex, SignedInGamer>
    {
        public new SignedInGamer this[PlayerIndex player]
        {
            get { SignedInGamer gamer; TryGetValue(player, out gamer); return gamer; }
            set { base[player] = value; }
        }
    }

    public static class Guide
    {
        /// <summary>
        /// The game is never bought here; only a test's own call may change this.
        /// </summary>
        public static bool IsTrialMode { get; set; } = true;

        /// <summary>
        /// The stand-in shows no UI, so the Guide is never open.
        /// </summary>
        public static bool IsVisible { get { return false; } }

        /// <summary>
        /// Signs the user's login name in on pad One.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer { Gamertag = Environment.UserName };
        }

        /// <summary>
        /// There is no marketplace: the offer is declined and the game stays in trial mode.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
            Console.WriteLine("Marketplace: the offer to buy the full game was declined.");
        }

        public static IAsyncResult BeginShowStorageDeviceSelector(PlayerIndex player, AsyncCallback callback, object state)
        {
            IAsyncResult result = new DeviceSelected(state);
            if (callback != null) callback(result);
            return result;
        }

        public static StorageDevice EndShowStorageDeviceSelector(IAsyncResult result)
        {
            return new StorageDevice();
        }

        /// <summary>
        /// The device selector completes at once.
        /// </summary>
        class DeviceSelected : IAsyncResult
        {
            public DeviceSelected(object state) { AsyncState = state; }
            public object AsyncState { get; private set; }
            public WaitHandle AsyncWaitHandle { get { return new ManualResetEvent(true); } }
            public bool CompletedSynchronously { get { return true; } }
            public bool IsCompleted { get { return true; } }
        }
    }

    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game) : base(game)
        {
        }
    }
}
