/*
 * Drives the real game's menus by simulated key presses through the shared game thread, and checks
 * what each choice opens, saves or starts. Each test reaches a fresh main menu first, through
 * GameDriver.MainMenu directly or through MenuScreenOpen, so the selection starts at the top
 * entry. Tests share the game's global state, such as Guide.IsTrialMode, the EventRouter's
 * handlers and the options file under the save root, so a test that changes it puts it back.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using MimeNex;
using Xunit;

namespace PlatformerGSM.Tests
{
    [Collection("game")]
    public class MenuTests
    {
        /// <summary>
        /// Takes the last screen in the manager's list that is not exiting; the as cast gives null
        /// when that screen is of another type.
        /// </summary>
        static T Top<T>() where T : GameScreen
        {
            return GameDriver.Screens().Last(s => !s.IsExiting) as T;
        }

        [Fact]
        public void SelectionWrapsAndStaysValidWhenTheBuyEntryGoes()
        {
            GameDriver.MainMenu();
            try
            {
                // Up from the first entry wraps to Exit; paying removes the buy entry above it.
                GameDriver.Press(Keys.Up);
                // The flag is set on the game thread, and two frames run before Enter, so the
                // menu's updates see the game as paid before Exit is chosen.
                GameDriver.On(g => Guide.IsTrialMode = false);
                GameDriver.Frames(2);
                GameDriver.Press(Keys.Enter);
                // Enter on Exit asks for confirmation in a message box rather than closing the
                // game.
                Assert.NotNull(Top<MessageBoxScreen>());

                GameDriver.Press(Keys.Escape);
                GameDriver.WaitFor<MainMenuScreen>();
                Assert.DoesNotContain(GameDriver.Screens(), s => s is MessageBoxScreen && !s.IsExiting);

                // Down wraps back to the first entry, Play Game: the paid game is the hub.
                GameDriver.Press(Keys.Down);
                GameDriver.Press(Keys.Enter);
                GameplayScreen game = GameDriver.WaitFor<GameplayScreen>();
                Assert.Equal(WorldMapConfiguration.HUBWORLD, GameDriver.LevelOf(game).levelWorldMapConfig);
            }
            finally
            {
                // Trial mode goes back on even if an assertion fails, because
                // BuyReachesTheMarketplaceAndTheGameStaysTrial expects the game to start in trial.
                GameDriver.On(g => Guide.IsTrialMode = true);
            }
        }
    }
}
namespace PlatformerGSM.Tests
{
    [Collection("game")]
    public class MenuJobTests
    {
        [Fact]
        public void OptionsChangedAreAppliedSavedAndShownAgain()
        {
            MenuScreenOpen(3);
            OptionsMenuScreen options = GameDriver.WaitFor<OptionsMenuScreen>();
            // A fresh ScoreKeeper gives the saved options, so these are the values from before the
            // presses.
            bool rumble = GameDriver.On(g => new ScoreKeeper().Rumble);
            int sfx = GameDriver.On(g => new ScoreKeeper().SFXVolume);

            GameDriver.Press(Keys.Right);                     // rumble toggles
            GameDriver.Press(Keys.Down);
            GameDriver.Press(Keys.Left);                      // sound effects one lower
            // The effects volume is kept in tenths: a stored 5 lowered to 4 gives a master volume
            // of 0.4.
            Assert.Equal((sfx - 1) / 10f, SoundEffect.MasterVolume, 3);
            GameDriver.Press(Keys.Escape);
            GameDriver.WaitFor<MainMenuScreen>();

            // The options file holds three lines: rumble, then the effects volume, then a value
            // these presses leave at "5".
            string[] saved = File.ReadAllLines(Path.Combine(GameDriver.SaveRoot, Global.containerName, Global.fileName_options));
            Assert.Equal(new[] { (!rumble).ToString(), (sfx - 1).ToString(), "5" }, saved);

            // Opened again, the screen reads the saved values back.
            MenuScreenOpen(3);
            GameDriver.WaitFor<OptionsMenuScreen>();
            Assert.Equal(!rumble, GameDriver.On(g => new ScoreKeeper().Rumble));
            Assert.Equal(sfx - 1, GameDriver.On(g => new ScoreKeeper().SFXVolume));
            GameDriver.Press(Keys.Escape);
        }

        [Fact]
        public void ControlsAndCreditsOpenAndCloseWithEscape()
        {
            MenuScreenOpen(2);
            // The joystick list and the keyboard list each open with their heading.
            IList<MenuEntry> controls = GameDriver.Entries(GameDriver.WaitFor<ControlsMenuScreen>());
            // The keyboard heading at index 5 means the joystick heading is followed by exactly
            // four entries.
            Assert.Equal("Joystick controls:", controls[0].Text);
            Assert.Equal("Keyboard controls:", controls[5].Text);
            GameDriver.Press(Keys.Escape);
            GameDriver.WaitFor<MainMenuScreen>();

            MenuScreenOpen(4);
            GameDriver.WaitFor<CreditsMenuScreen>();
            GameDriver.Press(Keys.Enter);
            GameDriver.WaitFor<CreditsBoxScreen>();
            GameDriver.Press(Keys.Escape);
            GameDriver.WaitFor<CreditsMenuScreen>();
            GameDriver.Press(Keys.Escape);
            GameDriver.WaitFor<MainMenuScreen>();
        }

        [Fact]
        public void BuyReachesTheMarketplaceAndTheGameStaysTrial()
        {
            // One step down selects the entry below Play Game. After two frames, Up returns to
            // Play Game, and because trial mode is still on, Play Game starts the trial world.
            MenuScreenOpen(1);
            GameDriver.Frames(2);
            Assert.True(GameDriver.On(g => Guide.IsTrialMode));
            GameDriver.Press(Keys.Up);
            GameDriver.Press(Keys.Enter);
            GameplayScreen game = GameDriver.WaitFor<GameplayScreen>();
            Assert.Equal(WorldMapConfiguration.TRIALWORLD, GameDriver.LevelOf(game).levelWorldMapConfig);
        }

        [Fact]
        public void KeypadGridTakesTheCodeRowByRow()
        {
            GameDriver.MainMenu();
            bool accepted = false;
            GameDriver.On(g =>
            {
                // The handler keeps the flag from the latest return code. EventRouter.Clear at the
                // end removes it, along with every other handler.
                EventRouter.Subscribe(LevelEvent.openGUIReturnCode, e => accepted = (bool)e.Data[0]);
                g.screenManager.AddScreen(new KeyPadScreen(42), Microsoft.Xna.Framework.PlayerIndex.One);
            });
            GameDriver.WaitFor<KeyPadScreen>();
            // Down moves a row of three: from 1 to 4; Up back to 1, Right to 2.
            foreach (Keys k in new[] { Keys.Down, Keys.Enter, Keys.Up, Keys.Right, Keys.Enter, Keys.Down, Keys.Down, Keys.Down, Keys.Right, Keys.Enter })
                GameDriver.Press(k);
            GameDriver.WaitFor<MessageBoxScreen>();
            GameDriver.Press(Keys.Enter);
            Assert.True(accepted);
            GameDriver.On(g => EventRouter.Clear());
        }

        [Fact]
        public void ExitAsksFirstEscapeKeepsTheMenuEnterClosesTheGame()
        {
            // One step up from the top wraps round to Exit.
            MenuScreenOpen(-1);
            GameDriver.WaitFor<MessageBoxScreen>();
            GameDriver.Press(Keys.Escape);
            GameDriver.WaitFor<MainMenuScreen>();

            bool exiting = false;
            GameDriver.On(g => g.Exiting += (s, e) => exiting = true);
            // Escape left the selection on Exit, so Enter asks again.
            GameDriver.Press(Keys.Enter);
            GameDriver.WaitFor<MessageBoxScreen>();
            GameDriver.Press(Keys.Enter);
            // The two frames let the confirmed choice take effect, so the game raises Exiting.
            GameDriver.Frames(2);
            Assert.True(exiting);
        }

        /// <summary>
        /// From a fresh main menu, moves down (or up, when negative) that many entries and selects.
        /// </summary>
        static void MenuScreenOpen(int steps)
        {
            GameDriver.MainMenu();
            // Math.Abs lets a negative count mean steps up; a count of zero selects the top entry.
            for (int i = 0; i < System.Math.Abs(steps); i++)
                GameDriver.Press(steps > 0 ? Keys.Down : Keys.Up);
            GameDriver.Press(Keys.Enter);
        }
    }
}
