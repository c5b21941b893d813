// Stand-in for Microsoft.Xna.Framework.GamerServices: the Xbox sign-in, trial and marketplace
// services of XNA 4.0. MonoGame does not have them and they are not rebuilt here; this file is
// a plain stand-in with only the members the game calls. There is no Live, no licence and no
// store: the game always runs as a trial, and a sign-in signs one local profile in.

using System;
using Microsoft.Xna.Framework;

namespace Microsoft.Xna.Framework.GamerServices
{
    public static class Guide
    {
        static bool isTrialMode = true;

        /// <summary>
        /// While true, IsTrialMode answers true whatever it was set to.
        /// </summary>
        public static bool SimulateTrialMode { get; set; }

        /// <summary>
        /// True (trial, unpaid) unless a test sets it to false. Nothing in the game sets it, and
        /// ShowMarketplace never does.
        /// </summary>
        public static bool IsTrialMode
        {
            get { return isTrialMode || SimulateTrialMode; }
            set { isTrialMode = value; }
        }

        /// <summary>
        /// Signs the local profile in on PlayerIndex.One, as if the player picked it. Does nothing
        /// if someone is already signed in there.
        /// </summary>
        public static void ShowSignIn(int paneCount, bool onlineOnly)
        {
            if (paneCount != 1 && paneCount != 2 && paneCount != 4)
                throw new ArgumentOutOfRangeException("paneCount");

            if (Gamer.SignedInGamers[PlayerIndex.One] == null)
                Gamer.SignedInGamers[PlayerIndex.One] = new SignedInGamer(LocalName());
        }

        /// <summary>
        /// There is no store: nothing is bought, so IsTrialMode keeps its answer.
        /// </summary>
        public static void ShowMarketplace(PlayerIndex player)
        {
        }

        static string LocalName()
        {
            string name = Environment.UserName;
            return string.IsNullOrEmpty(name) ? "Player" : name;
        }
    }

    public abstract class Gamer
    {
        static readonly SignedInGamerCollection signedInGamers = new SignedInGamerCollection();

        internal Gamer(string gamertag)
        {
            Gamertag = gamertag;
        }

        /// <summary>
        /// The gamers signed in, by player index.
        /// </summary>
        public static SignedInGamerCollection SignedInGamers
        {
            get { return signedInGamers; }
        }

        public string Gamertag { get; private set; }
    }

    public sealed class SignedInGamer : Gamer
    {
        readonly GamerPrivileges privileges = new GamerPrivileges();

        internal SignedInGamer(string gamertag)
            : base(gamertag)
        {
            IsSignedInToLive = true;
        }

        /// <summary>
        /// True for the local profile; a test may set it.
        /// </summary>
        public bool IsSignedInToLive { get; set; }

        public GamerPrivileges Privileges
        {
            get { return privileges; }
        }
    }

    public sealed class SignedInGamerCollection
    {
        readonly SignedInGamer[] gamers = new SignedInGamer[4];

        internal SignedInGamerCollection()
        {
        }

        /// <summary>
        /// The gamer signed in on that index, or null. A test may set an entry (null signs out).
        /// </summary>
        public SignedInGamer this[PlayerIndex index]
        {
            get { return gamers[(int)index]; }
            set { gamers[(int)index] = value; }
        }
    }

    public sealed class GamerPrivileges
    {
        internal GamerPrivileges()
        {
            AllowPurchaseContent = true;
        }

        /// <summary>
        /// True for the local profile; a test may set it.
        /// </summary>
        public bool AllowPurchaseContent { get; set; }
    }

    /// <summary>
    /// Stands where XNA's gamer services component went; it does nothing.
    /// </summary>
    public class GamerServicesComponent : GameComponent
    {
        public GamerServicesComponent(Game game)
            : base(game)
        {
        }
    }
}
