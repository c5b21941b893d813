using Microsoft.Xna.Framework;
using MimeNex;

namespace PlatformerGSM
{
    /// <summary>
    /// The pause menu comes up over the top of the game, giving the player
    /// options to resume, look at the map (outside the trial worlds), restart from the
    /// checkpoint, see the controls or quit.
    /// </summary>
    class PauseMenuScreen : MenuScreen
    {
        #region Fields

        Player player;

        #endregion

        #region Initialization

        public PauseMenuScreen(WorldMapConfiguration world, Player thePlayer)
            : base("Paused", MenuType.PAUSE)
        {
            player = thePlayer;

            MenuEntry resumeGameMenuEntry = new MenuEntry("Resume Game");
            MenuEntry mapMenuEntry = new MenuEntry("Map");
            MenuEntry restartMenuEntry = new MenuEntry("Restart from Checkpoint");
            MenuEntry controlsMenuEntry = new MenuEntry("Controls");
            MenuEntry quitGameMenuEntry = new MenuEntry("Quit Game");

            resumeGameMenuEntry.Selected += OnCancel;
            mapMenuEntry.Selected += MapMenuEntrySelected;
            restartMenuEntry.Selected += RestartMenuEntrySelected;
            controlsMenuEntry.Selected += ControlsMenuEntrySelected;
            quitGameMenuEntry.Selected += QuitGameMenuEntrySelected;

            MenuEntries.Add(resumeGameMenuEntry);
            if (world != WorldMapConfiguration.TRIALWORLD && world != WorldMapConfiguration.TRIALWORLD_END)
                MenuEntries.Add(mapMenuEntry);
            MenuEntries.Add(restartMenuEntry);
            MenuEntries.Add(controlsMenuEntry);
            MenuEntries.Add(quitGameMenuEntry);
        }

        #endregion

        #region Handle Input

        void MapMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new MapScreen(GameplayScreen.GAME_STATS, player), ControllingPlayer);
        }

        void RestartMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            EventRouter.Publish(LevelEvent.reloadWorlToBegining, this);
            ExitScreen();
        }

        void ControlsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ScreenManager.AddScreen(new ControllerScreen(GameplayScreen.TARGET_ENVIRONMENT), ControllingPlayer);
        }

        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            const string message = "Are you sure you want to quit this game?";

            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen(message);

            confirmQuitMessageBox.Accepted += ConfirmQuitMessageBoxAccepted;

            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
        }

        /// <summary>
        /// player_quit lets the game screen stop its sounds, unload and clear the event router
        /// before the loading screen takes the player back to the main menu.
        /// </summary>
        void ConfirmQuitMessageBoxAccepted(object sender, PlayerIndexEventArgs e)
        {
            EventRouter.Publish(LevelEvent.player_quit, this);
            LoadingScreen.Load(ScreenManager, false, ControllingPlayer, new BackgroundScreen(),
                                                           new MainMenuScreen(false));
        }

        #endregion
    }
}
