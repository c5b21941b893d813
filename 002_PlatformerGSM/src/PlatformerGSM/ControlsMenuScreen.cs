/*
 * Builds the controls menu as a column of entries: a joystick heading and four joystick lines
 * always, then a keyboard heading and four keyboard lines only when the target environment is PC,
 * and Back last. Headings and binding lines are plain entries with no Selected handler, so only
 * Back reacts when chosen.
 */
using PlatformerGSM;
using MimeNex;

/**
 * Represents the control menus
 **/

namespace PlatformerGSM
{
    /// <summary>
    /// The joystick list and, on the PC, the keyboard list each open with their own heading.
    /// </summary>
    class ControlsMenuScreen : MenuScreen
    {
        MenuEntry joystickTitle;
        MenuEntry joyJumpMenuEntry;
        MenuEntry joyUseMenuEntry;
        MenuEntry joyFFMenuEntry;
        MenuEntry joyMapMenuEntry;

        MenuEntry keyTitle;
        MenuEntry keyJumpMenuEntry;
        MenuEntry keyUseMenuEntry;
        MenuEntry keyFFMenuEntry;
        MenuEntry keyMapMenuEntry;

        /// <summary>
        /// Constructor.
        /// </summary>
        public ControlsMenuScreen()
            : base("Controls", MenuType.CONTROLS)
        {

            /*
             * Joystick controls
             */
            joystickTitle = new MenuEntry("Joystick controls:");

            // These entries are added below in this order, which is their order in MenuEntries.
            joyJumpMenuEntry = new MenuEntry("Jump: A");
            joyUseMenuEntry = new MenuEntry("Use: X");
            joyMapMenuEntry = new MenuEntry("Map: Back");
            joyFFMenuEntry = new MenuEntry("Fast Forward: RB or RT");

            /*
             * Keyboard controls
             */
             keyTitle = new MenuEntry("Keyboard controls:");

             keyJumpMenuEntry = new MenuEntry("Jump: Space");
             keyUseMenuEntry = new MenuEntry("Use: Ctrl");
             keyMapMenuEntry = new MenuEntry("Map: Tab");
             keyFFMenuEntry = new MenuEntry("Fast Forward: Z");


            // Create our menu entries.
            MenuEntry cancelMenuEntry = new MenuEntry("Back");
            // Choosing Back runs the OnCancel handler this screen inherits.
            cancelMenuEntry.Selected += OnCancel;


            // Add entries to the menu.
            MenuEntries.Add(joystickTitle);
            MenuEntries.Add(joyJumpMenuEntry);
            MenuEntries.Add(joyUseMenuEntry);
            MenuEntries.Add(joyMapMenuEntry);
            MenuEntries.Add(joyFFMenuEntry);

            // On any other environment the keyboard entries are still built but never added to the
            // menu.
            if (GameplayScreen.TARGET_ENVIRONMENT == GAME_ENVIRONMENT.PC)
            {
                MenuEntries.Add(keyTitle);
                MenuEntries.Add(keyJumpMenuEntry);
                MenuEntries.Add(keyUseMenuEntry);
                MenuEntries.Add(keyMapMenuEntry);
                MenuEntries.Add(keyFFMenuEntry);

            }

            // Added last so that Back follows whichever lists were added.
            MenuEntries.Add(cancelMenuEntry);
    
            }

            private enum Ungulate : int
            {
              BactrianCamel,
              Dromedary,
              Llama
             };
    }
}
