/*
 * Shows a popup controls screen made of three menu entries: the joystick list, the keyboard list
 * and Back. The entries sit at fixed positions, and the empty UpdateMenuEntryLocations override
 * keeps the base menu from moving them. Back, OnCancel and closeLoadWindow each end in ExitScreen,
 * which closes the screen using the 0.2 s off transition set in the constructor.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.IO.IsolatedStorage;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

using MimeNex;
#endregion

namespace PlatformerGSM
{
    /// <summary>
    /// The controller screen lists the joystick and keyboard controls. Selecting
    /// back closes the screen.
    /// </summary>
    class ControllerScreen : MenuScreen
    {
        #region Fields
        List<MenuEntry> menuEntries = new List<MenuEntry>();
        GAME_ENVIRONMENT gamePlatform;
        Texture2D gradientTexture;
        string joyControlMessage;
        string keyControlMessage;
        Texture2D keyboard;
        Texture2D controller;
        String iconString;
        MimeNex.ToolTip levelToolTip;
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControllerScreen(GAME_ENVIRONMENT platform)
            : base("Controls")
        {
            // These strings are the entries' visible text, and ControlsMenuScreen holds its own
            // separate copy of the same bindings, so a binding change means editing both.
            joyControlMessage =
                "Joystick controls\n" +
                "Jump: A\n" +
                "Use: X\n" +
                "Fast Forward: RB or RT\n";

            keyControlMessage =
               "Keyboard controls\n" +
               "Jump: Space\n" +
               "Use: Ctrl\n" +
               "Fast Forward: Z\n";


            MenuEntry cancelMenuEntry = new MenuEntry("Back");
            // Each list is one entry of several lines.
            MenuEntry joyControlsEntry = new MenuEntry(joyControlMessage);
            MenuEntry keyControlsEntry = new MenuEntry(keyControlMessage);
            // Only Back gets a Selected handler; choosing either control list does nothing.
            cancelMenuEntry.Selected += goBack;

            // The entries are 200 pixels apart vertically, leaving room for each block of four
            // text lines.
            joyControlsEntry.Position = new Vector2(200, 300);
            keyControlsEntry.Position = new Vector2(200, 500);
            cancelMenuEntry.Position = new Vector2(200, 700);

            MenuEntries.Add(joyControlsEntry);
            MenuEntries.Add(keyControlsEntry);
            MenuEntries.Add(cancelMenuEntry);


            // Marked as a popup so the screen beneath it stays in place rather than transitioning
            // off.
            IsPopup = true;

            gamePlatform = platform;
            
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }

        /// <summary>
        /// Loads through the game's shared ContentManager, so these textures stay loaded after the
        /// screen closes.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            gradientTexture = content.Load<Texture2D>("blank");

            // If either GUI texture fails to load, the error is only logged and the screen still
            // opens.
            try
            {
                controller = content.Load<Texture2D>("GUI/controller");
                keyboard = content.Load<Texture2D>("GUI/keyboard");
            }
            catch
            {
                System.Console.WriteLine("ERROR LOADING TOOLTIP TEXTURE" + iconString);
            }
        }

        #endregion

        /// <summary>
        /// The entries keep the positions set in the constructor, far enough apart for the
        /// several-line lists.
        /// </summary>
        protected override void UpdateMenuEntryLocations()
        {
        }

        #region Handle Input
        void goBack(object sender, PlayerIndexEventArgs e)
        {
           ExitScreen();
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Public, so other code can close the screen directly.
        /// </summary>
        public void closeLoadWindow()
        {
            ExitScreen();
        }
        #endregion
    }
}
