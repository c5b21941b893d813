/*
 * Builds a credits submenu whose Graphics, Sounds and Special Thanks entries each push a
 * CreditsBoxScreen chosen by a content key, plus a Back entry that leaves the menu. The
 * constructor creates the entries, subscribes their Selected handlers and adds them to MenuEntries
 * in display order. The handlers run later, when an entry is chosen, and stack the new screen
 * through ScreenManager for this menu's controlling player.
 */
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using MimeNex;
#endregion

namespace PlatformerGSM
{
    /// <summary>
    /// The credits screen lets the user open the graphics, sounds
    /// and special thanks credits.
    /// </summary>
    class CreditsMenuScreen : MenuScreen
    {
        #region Fields

        MenuEntry graphicsMenuEntry;
        MenuEntry soundsMenuEntry;
        MenuEntry specialThanksMenuEntry;

        public static ScoreKeeper OPTION_GAME_STATS;
        
        #endregion

        #region Initialization

        /// <summary>
        /// Constructor.
        /// </summary>
        public CreditsMenuScreen()
            : base("Credits", MenuType.CREDITS)
        {
            // Create our menu entries.
            graphicsMenuEntry = new MenuEntry("Graphics");
            soundsMenuEntry = new MenuEntry("Sounds");
            specialThanksMenuEntry = new MenuEntry("Special Thanks");

            MenuEntry backMenuEntry = new MenuEntry("Back");

            // Hook up menu event handlers.
            graphicsMenuEntry.Selected += GraphicsMenuEntrySelected;
            soundsMenuEntry.Selected += SoundsMenuEntrySelected;
            specialThanksMenuEntry.Selected += SpecialThanksMenuEntrySelected;
            // Back is wired to the cancel handler, so choosing it has the same effect as pressing
            // cancel.
            backMenuEntry.Selected += OnCancel;
            

            // Add entries to the menu.
            MenuEntries.Add(graphicsMenuEntry);
            MenuEntries.Add(soundsMenuEntry);
            MenuEntries.Add(specialThanksMenuEntry);
            subMenuText = "";
            // Added last so Back sits below the three credit entries.
            MenuEntries.Add(backMenuEntry);
        }
        protected override void OnCancel(PlayerIndex playerIndex)
        {
            base.OnCancel(playerIndex);
        }
        #endregion

        #region Handle Input

        /// <summary>
        /// Event handler for when the Graphics menu entry is selected.
        /// </summary>
        void GraphicsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // The second argument selects which credits content the box shows; passing
            // ControllingPlayer ties the new screen to the player who opened this menu.
            CreditsBoxScreen cs = new CreditsBoxScreen("", "CreditsGraphics");
            ScreenManager.AddScreen(cs, ControllingPlayer);
        }

        void SoundsMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Same pattern as the Graphics handler, with the sounds credits key.
            CreditsBoxScreen cs = new CreditsBoxScreen("", "CreditsSounds");
            ScreenManager.AddScreen(cs, ControllingPlayer);
        }

        void SpecialThanksMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // Same pattern again, with the special thanks key.
            CreditsBoxScreen cs = new CreditsBoxScreen("", "CreditsSpecialThanks");
            ScreenManager.AddScreen(cs, ControllingPlayer);
        }

        #endregion
    }
}
