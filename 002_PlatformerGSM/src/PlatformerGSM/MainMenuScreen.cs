using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Media;

using PlatformerGSM;

namespace PlatformerGSM
{
    /// <summary>
    /// The main menu screen is the first thing displayed when the game starts up.
    /// </summary>
    class MainMenuScreen : MenuScreen
    {
        #region Fields

        /// <summary>
        /// Holds the device made in startMemoryLoading and stays null until that has run.
        /// </summary>
        EasyStorage.IAsyncSaveDevice saveDevice;
        static public MimeNex.ScoreKeeper GAME_STATS;

        // this variable determines whether to run the controller picker or not
        bool showStorageSelector = false;

        //flag to set whether its the trial version or not
        bool isTrialMode = false;
        bool TRIAL_DEBUG = false;
        bool TRIAL_WINDOWS_DEBUG = false;

        protected bool createdMenu = false;

        protected MenuEntry playGameMenuEntry = new MenuEntry("Play Game");
        protected MenuEntry optionsMenuEntry = new MenuEntry("Options");
        protected MenuEntry controlsMenuEntry = new MenuEntry("Controls");
        protected MenuEntry buyGameMenuEntry = new MenuEntry("Buy Full Game");
        protected MenuEntry creditsMenuEntry = new MenuEntry("Credits");
        protected MenuEntry exitMenuEntry = new MenuEntry("Exit");
        #endregion

        #region Initialization


        /// <summary>
        /// Constructor.
        /// </summary>
        public MainMenuScreen()
            : this(true)
        {
            // This runs after the chained constructor, so the controlling player ends up cleared.
            ControllingPlayer = null;
        }

        /// <summary>
        /// runFileChooser decides whether the first Update prompts for a save device. The
        /// parameterless constructor passes true.
        /// </summary>
        public MainMenuScreen(bool runFileChooser)
            : base(" ")
        {
            showStorageSelector = runFileChooser;
            // These replace the entries from the field initializers, so these labels are the ones
            // shown.
            playGameMenuEntry = new MenuEntry("Play Game");
            optionsMenuEntry = new MenuEntry("Options");
            controlsMenuEntry = new MenuEntry("Controls");
            buyGameMenuEntry = new MenuEntry("Buy Game");
            creditsMenuEntry = new MenuEntry("Credits ");
            exitMenuEntry = new MenuEntry("Exit");

            playGameMenuEntry.Selected += PlayGameMenuEntrySelected;
            optionsMenuEntry.Selected += OptionsMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            buyGameMenuEntry.Selected += BuyGameMenuEntrySelected;
            creditsMenuEntry.Selected += CreditsMenuEntrySelected;
            // Exit goes through OnCancel, so choosing Exit and pressing back both open the same
            // confirmation.
            exitMenuEntry.Selected += OnCancel;

            // Entries appear on screen in the order they are added here.
            MenuEntries.Add(playGameMenuEntry);
            MenuEntries.Add(buyGameMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(optionsMenuEntry);
            MenuEntries.Add(creditsMenuEntry);
            MenuEntries.Add(exitMenuEntry);


        }

        /// <summary>
        /// Fills in the latest trial state.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);


            // TRIAL_DEBUG forces trial mode through the Guide simulation, so the trial path can
            // run without a trial licence.
            if (TRIAL_DEBUG)
            {
                Guide.SimulateTrialMode = true;
                isTrialMode = true;
            }
            else
                isTrialMode = Guide.IsTrialMode;


            // The buy entry stays only when the game is in trial, the gamer is signed in to Live
            // and the gamer may purchase. This check runs every frame and needs
            // GameplayScreen.gamer to be set.
            if (!isTrialMode || !GameplayScreen.gamer.IsSignedInToLive || !GameplayScreen.gamer.Privileges.AllowPurchaseContent)
            {
                MenuEntries.Remove(buyGameMenuEntry);
            }

            //time to run controller picker?
            if (showStorageSelector)
            {
                // The flag is cleared before prompting, so the device selector opens once rather
                // than on every Update.
                showStorageSelector = false;
                startMemoryLoading();

            }
        }

        private void startMemoryLoading()
        {

            // Set supported languages before creating any device
            EasyStorage.EasyStorageSettings.SetSupportedLanguages(
                EasyStorage.Language.English,
                EasyStorage.Language.French);

            // Create the device
            EasyStorage.SharedSaveDevice device = new EasyStorage.SharedSaveDevice();

            // Add component to the ScreenManager's Game instance.
            ScreenManager.Game.Components.Add(device);

            // Save off reference for future use
            saveDevice = device;

            // Subscribe to Device selection events
            device.DeviceSelectorCanceled += (s, e) => e.Response = EasyStorage.SaveDeviceEventResponse.Force;
            // A Force response keeps asking for a device after a cancel or a disconnect, so play
            // never continues without one.
            device.DeviceDisconnected += (s, e) => e.Response = EasyStorage.SaveDeviceEventResponse.Force;

            // Prompt the user to select a device
            device.PromptForDevice();

            // The chosen device is published globally so the save code can reach it.
            device.DeviceSelected += delegate(Object s, EventArgs e)
            {
                MimeNex.Global.SaveDevice = (EasyStorage.SaveDevice)s;
                if (!IsActive)
                    Console.WriteLine("fail");
            };
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Play Game menu entry is selected.
        /// </summary>
        void PlayGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {

            // Menu music stops before loading so it doesn't play under the loading screen.
            MediaPlayer.Stop();

            // isTrialMode is refreshed in Update, so this uses the value from the last frame.
            if (isTrialMode)
            {
               
                LoadingScreen.Load(ScreenManager, true, ControllingPlayer, new GameplayScreen(GamePlayScreenType.TRIAL_GAME) );
            }
                
            else
            {
                LoadingScreen.Load(ScreenManager, true, ControllingPlayer, new GameplayScreen(GamePlayScreenType.MAIN_GAME) );
            }

        }


        /// <summary>
        /// Event handler for when the Options menu entry is selected.
        /// </summary>
        void OptionsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new OptionsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the credits menu entry was selected 
        /// </summary>
        void CreditsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new CreditsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for when the controls menu entry was selected 
        /// </summary>
        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new ControlsMenuScreen(), e.PlayerIndex);
        }

        /// <summary>
        /// Event handler for buy game menu entry selected
        /// </summary>
        public void BuyGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            SignedInGamer gamer = null;

            // This is null when nobody is signed in on the pad that made the selection.
            gamer = SignedInGamer.SignedInGamers[e.PlayerIndex];


            if (gamer == null)
            {
                // Opens sign-in for one pane with online profiles not required. The purchase isn't
                // retried afterwards.
                Guide.ShowSignIn(1, false);
            }
            else if (gamer.Privileges.AllowPurchaseContent)
            {
                Guide.ShowMarketplace(e.PlayerIndex);
            }

            else
            {
                // A signed-in gamer without purchase rights gets the game's own purchase popup.
                // The player index is passed as the only argument.
                EventRouter.Publish(LevelEvent.openPurchasePopup, this, new object[] { e.PlayerIndex });
            }
        }
        #endregion

        /// <summary>
        /// When the user cancels the main menu, ask if they want to exit the game.
        /// </summary>
        protected override void OnCancel( PlayerIndex playerIndex)
        {
            const string message = "Do you want to exit MimeNex?";

            MessageBoxScreen confirmExitMessageBox = new MessageBoxScreen(message);

            confirmExitMessageBox.Accepted += ConfirmExitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmExitMessageBox, playerIndex);
        }


        /// <summary>
        /// Event handler for when the user selects ok on the "are you sure
        /// you want to exit" message box.
        /// </summary>
        void ConfirmExitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.Game.Exit();
        }


    }
}
