#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using MimeNex;
using EasyStorage;
#endregion

namespace PlatformerGSM
{
    /// <summary>
    /// The press start screen waits for the player before the main menu is shown.
    /// </summary>
    class PressStartScreen : MenuScreen
    {
        IAsyncSaveDevice saveDevice;
        #region Initialization


        /// <summary>
        /// Constructor fills in the menu contents.
        /// </summary>
        public PressStartScreen()
            : base("")
        {
            // Create our menu entries.
            MenuEntry pressStartMenuEntry = new MenuEntry("Press A to start");


            // Hook up menu event handlers.
            pressStartMenuEntry.Selected += StartMenuEntrySelected;

            // Add entries to the menu.
            MenuEntries.Add(pressStartMenuEntry);
        }

        #endregion

        #region Handle Input
        /// <summary>
        /// Event handler for when the Start Game menu entry is selected.
        /// </summary>
        void StartMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Every selection of the entry runs PromptMe again, which creates another
            // SharedSaveDevice and adds another game component.
            PromptMe();
        }
        void PromptMe()
        {
            // Load our language settings
            EasyStorageSettings.SetSupportedLanguages(
                Language.English);

            // Create save device instances
            SharedSaveDevice shared = new SharedSaveDevice();


            // Add the save devices to the game
            ScreenManager.Game.Components.Add(shared);

            // The field keeps the device referenced by this screen; Global.SaveDevice is set only
            // when a device is selected.
            saveDevice = shared;

            // Register our events
            shared.DeviceSelectorCanceled +=
                (s, e) => e.Response = SaveDeviceEventResponse.Force;
            // Force on cancel or disconnect means the player cannot leave the device prompt
            // without choosing a device.
            shared.DeviceDisconnected +=
                (s, e) => e.Response = SaveDeviceEventResponse.Force;


            // Prompt for the device you want to use
            shared.PromptForDevice();

            // Keep the selected device and go on to the main menu.
            shared.DeviceSelected += (s, e) =>
            {
                // The cast assumes the event sender is the SharedSaveDevice, which derives from
                // SaveDevice.
                Global.SaveDevice = (SaveDevice)s;
                // Only load the game if the screen is active.  If it's not, then the user has backed out with the B button.
                if (IsActive)
                {
                    // false loads without the loading-screen delay; the background and main menu
                    // replace every screen now open.
                    LoadingScreen.Load(ScreenManager, false, ControllingPlayer,
                                        new BackgroundScreen(), new MainMenuScreen());
                }
            };

            
        }

        #endregion
    }

}
