/*
 * Shows a twelve-entry on-screen keypad built on MenuScreen. Digit entries append their label to
 * the inherited subMenuText, the '<' entry drops the last character, and Enter compares the text
 * with the passcode given to the constructor. The result appears in a MessageBoxScreen: closing
 * the success box publishes openGUIReturnCode through EventRouter and leaves the keypad, while
 * closing the failure box clears the entry and leaves. LoadContent must run before any entry is
 * chosen, because the handlers play the sounds it loads.
 */
using System;

using Microsoft.Xna.Framework;

using System.Collections.Generic;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Audio;





namespace PlatformerGSM

{
    class KeyPadScreen : MenuScreen
    {

        #region Fields
        string enteredPasscode;
        int passcodeAnswer;
        ContentManager content;
        SoundEffect pressKeypad;
        SoundEffect keypadPassed;
        SoundEffect keypadFailed;
        #endregion
        #region Initialization

        public KeyPadScreen(int passcode)
            : base("Enter A Code", MenuType.KEYPAD)
        {
            passcodeAnswer = passcode;

            // Create our menu entries.

            MenuEntry one = new MenuEntry("1");

            MenuEntry two = new MenuEntry("2");
            MenuEntry three= new MenuEntry("3");
            MenuEntry four = new MenuEntry("4");
            MenuEntry five= new MenuEntry("5");
            MenuEntry six= new MenuEntry("6");
            MenuEntry seven = new MenuEntry("7");
            MenuEntry eight = new MenuEntry("8");
            MenuEntry nine = new MenuEntry("9");
            MenuEntry backSpace = new MenuEntry("<");
            MenuEntry zero = new MenuEntry("0");
            MenuEntry enter = new MenuEntry("Enter");


            // Hook up menu event handlers.

            one.Selected += addNumber;
            two.Selected+= addNumber;
            three.Selected += addNumber;
            four.Selected += addNumber;
            five.Selected += addNumber;
            six.Selected += addNumber;
            seven.Selected += addNumber;
            eight.Selected += addNumber;
            nine.Selected += addNumber;
            zero.Selected += addNumber;
            // Only the digit entries use addNumber, because that handler appends the sender's
            // Text; '<' and Enter get their own handlers.
            backSpace.Selected += removeNumber;
            enter.Selected += SubmitEntered;


            // Add entries to the menu.

            MenuEntries.Add(one);
            MenuEntries.Add(two);
            MenuEntries.Add(three);
            MenuEntries.Add(four);
            MenuEntries.Add(five);
            MenuEntries.Add(six);
            MenuEntries.Add(seven);
            MenuEntries.Add(eight);
            MenuEntries.Add(nine);
            MenuEntries.Add(backSpace);
            MenuEntries.Add(zero);
            MenuEntries.Add(enter);

        }



        #endregion



        #region Handle Input

        public override void HandleInput(InputState input, GameTime gameTime)
        {
            
            // Moving up steps back one row and wraps by adding the entry count; with 12 entries
            // and 3 columns, index 1 becomes -2 and then 10, the 0 key.
            if (input.IsMenuUp(ControllingPlayer))
            {
                selectedEntry -= numColumns;
                if (selectedEntry < 0)
                {
                    selectedEntry += MenuEntries.Count;
                }
            }
            // Left and right move one entry at a time, crossing row ends and wrapping between the
            // first and last entries.
            if (input.IsMenuLeft(ControllingPlayer))
            {
                selectedEntry--;
                if (selectedEntry < 0)
                    selectedEntry = MenuEntries.Count - 1;
            }
            if (input.IsMenuRight(ControllingPlayer))
            {
                selectedEntry++;
                if (selectedEntry >= MenuEntries.Count)
                    selectedEntry = 0;
            }
            // Moving down wraps by subtracting the count; with 12 entries and 3 columns, 10 + 3 =
            // 13 becomes 1.
            if (input.IsMenuDown(ControllingPlayer))
            {
                selectedEntry += numColumns;
                if (selectedEntry >= MenuEntries.Count)
                {
                    selectedEntry -= MenuEntries.Count;
                }
            }
            
            

            // Accept or cancel the menu? We pass in our ControllingPlayer, which may

            // either be null (to accept input from any player) or a specific index.

            // If we pass a null controlling player, the InputState helper returns to

            // us which player actually provided the input. We pass that through to

            // OnSelectEntry and OnCancel, so they can tell which player triggered them.

            PlayerIndex playerIndex;



            // Select and cancel are checked after navigation, so a move and a select in the same
            // update act on the new index.
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }

        }
        #endregion

        public override void LoadContent()
        {
            // The manager is created once and reused if LoadContent runs again; it is rooted at
            // "Content", so the sound paths below are relative to that folder.
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            pressKeypad = content.Load<SoundEffect>("Sounds/ui_keypad");
            keypadFailed = content.Load<SoundEffect>("Sounds/ui_keypadFail");
            keypadPassed = content.Load<SoundEffect>("Sounds/generic_ui_14");
        }

        void QuitGameMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            
            MessageBoxScreen confirmQuitMessageBox = new MessageBoxScreen("Leave keypad?");
            ScreenManager.AddScreen(confirmQuitMessageBox, ControllingPlayer);
            
        }



        void SubmitEntered(object sender, PlayerIndexEventArgs e)
        {
            string submitMessage = "";
            
            MessageBoxScreen confirmSubmit;
            // The int answer is turned into text before the comparison, so a passcode of 42
            // matches only the entry 42 and never 042.
            if (subMenuText.CompareTo(passcodeAnswer.ToString()) == 0)
            {
                keypadPassed.Play();
                submitMessage = "Passcode accepted";
                 confirmSubmit = new MessageBoxScreen(submitMessage, false);
                // Only Accepted is hooked on success, so cancelling this box returns to the keypad
                // without publishing anything.
                confirmSubmit.Accepted += SendPasscodeAccepted;

            }
            else
            {
                keypadFailed.Play();
                submitMessage = "Incorrect passcode";
                confirmSubmit = new MessageBoxScreen(submitMessage, false);
                // On failure, both accepting and cancelling the box clear the entry and close the
                // keypad.
                confirmSubmit.Accepted += SendPasscodeFailed;
                confirmSubmit.Cancelled += SendPasscodeFailed;
            }
           
            // We give options and feedback to the players, if their passcode is correct,
            // or if its incorrect, we will exit the screen with no effect.
            ScreenManager.AddScreen(confirmSubmit, ControllingPlayer);
            
        }
        /// <summary>
        /// Publishes true as the return code with this screen as the sender, then removes the
        /// keypad.
        /// </summary>
        void SendPasscodeAccepted(object sender, PlayerIndexEventArgs e)
        {
            // Publishes the event that the passcode is correct
            EventRouter.Publish(LevelEvent.openGUIReturnCode, this, true);
            ExitScreen();
        }
        void SendPasscodeFailed(object sender, PlayerIndexEventArgs e)
        {
            subMenuText = ""; 
            ExitScreen();
        }
        void addNumber(object sender, PlayerIndexEventArgs e)
        {
            pressKeypad.Play();
            // Entry is capped at five characters; further presses still play the key sound but add
            // nothing.
            if (subMenuText.Length < 5)
            {
                this.subMenuText = this.subMenuText + ((MenuEntry)sender).Text;
            }
        }
        void removeNumber(object sender, PlayerIndexEventArgs e)
        {
            // Ignore if the string is empty
            if (subMenuText.Length > 0)
            {
                // Drops only the last character and plays no sound.
                this.subMenuText = this.subMenuText.Remove(this.subMenuText.Length - 1, 1);
            }
        }
    }
}
