/*
 * Mirrors the saved options in local fields, loaded once at construction, and edits only those
 * copies until the screen is cancelled. Every change, whether from left/right in HandleInput or
 * from an entry's Selected handler, goes through ChangeOption. ChangeOption updates the field,
 * pushes both volumes to the audio system and rebuilds the entry labels. OnCancel, reached by
 * cancel or the Back entry, writes the three values back through the ScoreKeeper.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;
using MimeNex;

namespace PlatformerGSM
{
    /// <summary>
    /// The options the ScoreKeeper keeps: rumble on or off, and the sound-effect and music
    /// volumes from 0 to 10. Left and right (or select) change a value, which is applied at once;
    /// leaving the screen saves them.
    /// </summary>
    class OptionsMenuScreen : MenuScreen
    {
        #region Fields

        MenuEntry rumbleMenuEntry;
        MenuEntry sfxVolumeMenuEntry;
        MenuEntry musicVolumeMenuEntry;

        ScoreKeeper optionStats;
        bool rumble;
        int sfxVolume;
        int musicVolume;

        const int MaxVolume = 10;

        #endregion

        #region Initialization

        /// <summary>
        /// The values shown are the ones saved last, read back through LoadOptions.
        /// </summary>
        public OptionsMenuScreen()
            : base("Options")
        {
            optionStats = new ScoreKeeper();
            optionStats.LoadOptions();
            rumble = optionStats.Rumble;
            sfxVolume = optionStats.SFXVolume;
            musicVolume = optionStats.MusicVolume;

            // Labels start empty because they depend on the loaded values; SetMenuEntryText fills
            // them right after.
            rumbleMenuEntry = new MenuEntry(string.Empty);
            sfxVolumeMenuEntry = new MenuEntry(string.Empty);
            musicVolumeMenuEntry = new MenuEntry(string.Empty);
            MenuEntry backMenuEntry = new MenuEntry("Back");
            SetMenuEntryText();

            rumbleMenuEntry.Selected += RumbleMenuEntrySelected;
            sfxVolumeMenuEntry.Selected += SfxVolumeMenuEntrySelected;
            musicVolumeMenuEntry.Selected += MusicVolumeMenuEntrySelected;
            backMenuEntry.Selected += OnCancel;

            // The add order fixes each entry's index: 0, 1 and 2 are the numbers ChangeOption
            // switches on, and Back at 3 falls through to its return.
            MenuEntries.Add(rumbleMenuEntry);
            MenuEntries.Add(sfxVolumeMenuEntry);
            MenuEntries.Add(musicVolumeMenuEntry);
            MenuEntries.Add(backMenuEntry);
        }

        void SetMenuEntryText()
        {
            rumbleMenuEntry.Text = "Rumble: " + (rumble ? "on" : "off");
            sfxVolumeMenuEntry.Text = "Sound Effects: " + sfxVolume;
            musicVolumeMenuEntry.Text = "Music: " + musicVolume;
        }

        #endregion

        #region Handle Input

        public override void HandleInput(InputState input, GameTime gameTime)
        {
            int step = 0;
            if (input.IsMenuLeft(ControllingPlayer))
                step = -1;
            else if (input.IsMenuRight(ControllingPlayer))
                step = 1;

            // Left and right act on whichever entry is highlighted; on rumble any step toggles it,
            // and on Back nothing changes.
            if (step != 0)
                ChangeOption(selectedEntry, step);

            base.HandleInput(input, gameTime);
        }

        /// <summary>
        /// Volumes stop at 0 and 10 with left and right; select steps them up and wraps to 0.
        /// </summary>
        void ChangeOption(int entry, int step)
        {
            if (entry == 0)
                rumble = !rumble;
            else if (entry == 1)
                sfxVolume = MathHelper.Clamp(sfxVolume + step, 0, MaxVolume);
            else if (entry == 2)
                musicVolume = MathHelper.Clamp(musicVolume + step, 0, MaxVolume);
            else
                return;

            // Multiplying by 1.0f forces float division, so a volume of 7 gives 0.7f where integer
            // 7 / 10 would give 0. Both volumes are reapplied whichever one changed.
            SoundEffect.MasterVolume = (1.0f * sfxVolume) / 10.0f;
            MediaPlayer.Volume = (1.0f * musicVolume) / 10.0f;
            SetMenuEntryText();
        }

        void RumbleMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ChangeOption(0, 1);
        }

        void SfxVolumeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            // At the top, a step of -10 clamps to 0, so select wraps 10 to 0; otherwise 4 becomes
            // 5.
            ChangeOption(1, sfxVolume == MaxVolume ? -MaxVolume : 1);
        }

        void MusicVolumeMenuEntrySelected(object sender, PlayerIndexEventArgs e)
        {
            ChangeOption(2, musicVolume == MaxVolume ? -MaxVolume : 1);
        }

        protected override void OnCancel(PlayerIndex playerIndex)
        {
            // Saving before the base call writes the values before the screen exits.
            optionStats.saveTheOptions(rumble, sfxVolume, musicVolume);
            base.OnCancel(playerIndex);
        }

        #endregion
    }
}
