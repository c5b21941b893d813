using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace PlatformerGSM
{
    /// <summary>
    /// Base class for screens that contain a menu of options. The user can
    /// move up and down to select an entry, or cancel to back out of the screen.
    /// Entries are laid out in numColumns columns, row by row; the keypad uses three.
    /// </summary>
    abstract class MenuScreen : GameScreen
    {
        #region Fields

        List<MenuEntry> menuEntries = new List<MenuEntry>();
        protected int selectedEntry = 0;
        protected int numColumns = 1;
        /// <summary>
        /// A caption drawn under the title; the keypad shows the typed digits here.
        /// </summary>
        protected string subMenuText = "";
        string menuTitle;
        MenuType menuType;

        #endregion

        #region Properties

        /// <summary>
        /// Gets the list of menu entries, so derived classes can add
        /// or change the menu contents.
        /// </summary>
        protected IList<MenuEntry> MenuEntries
        {
            get { return menuEntries; }
        }

        #endregion

        #region Initialization

        public MenuScreen(string menuTitle)
            : this(menuTitle, MenuType.DEFAULT)
        {
        }

        /// <summary>
        /// The keypad, map and pause menus lie over the game as popups; the keypad is a 3-column
        /// grid.
        /// </summary>
        public MenuScreen(string menuTitle, MenuType menuType)
        {
            this.menuTitle = menuTitle;
            this.menuType = menuType;

            if (menuType == MenuType.KEYPAD)
                numColumns = 3;

            IsPopup = (menuType == MenuType.KEYPAD || menuType == MenuType.MAP || menuType == MenuType.PAUSE);

            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        #endregion

        #region Handle Input

        /// <summary>
        /// Up and down move the selection, wrapping and skipping entries that can't be selected;
        /// select runs the entry and cancel runs OnCancel.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            if (input.IsMenuUp(ControllingPlayer))
                MoveSelection(-1);

            if (input.IsMenuDown(ControllingPlayer))
                MoveSelection(1);

            // A null ControllingPlayer accepts any player; playerIndex tells which one pressed.
            PlayerIndex playerIndex;

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                OnSelectEntry(selectedEntry, playerIndex);
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                OnCancel(playerIndex);
            }
        }

        void MoveSelection(int step)
        {
            for (int tries = 0; tries < menuEntries.Count; tries++)
            {
                selectedEntry = (selectedEntry + step + menuEntries.Count) % menuEntries.Count;

                if (menuEntries[selectedEntry].Selectible)
                    break;
            }
        }

        protected virtual void OnSelectEntry(int entryIndex, PlayerIndex playerIndex)
        {
            if (entryIndex >= 0 && entryIndex < menuEntries.Count && menuEntries[entryIndex].Selectible)
                menuEntries[entryIndex].OnSelectEntry(playerIndex);
        }

        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }

        /// <summary>
        /// Helper overload makes it easy to use OnCancel as a MenuEntry event handler.
        /// </summary>
        protected void OnCancel(object sender, PlayerIndexEventArgs e)
        {
            OnCancel(e.PlayerIndex);
        }

        #endregion

        #region Update and Draw

        /// <summary>
        /// Entries slide into place during transitions; rows are one entry high, columns as wide
        /// as the widest entry.
        /// </summary>
        protected virtual void UpdateMenuEntryLocations()
        {
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            int columnWidth = 0;
            int rowHeight = 0;
            foreach (MenuEntry entry in menuEntries)
            {
                columnWidth = Math.Max(columnWidth, entry.GetWidth(this) + 40);
                rowHeight = Math.Max(rowHeight, entry.GetHeight(this) + 10);
            }

            float left = (viewport.Width - columnWidth * numColumns) / 2f;
            float top = 220;

            for (int i = 0; i < menuEntries.Count; i++)
            {
                float x = left + (i % numColumns) * columnWidth;
                float y = top + (i / numColumns) * rowHeight;

                if (ScreenState == ScreenState.TransitionOn)
                    x -= transitionOffset * 256;
                else
                    x += transitionOffset * 512;

                menuEntries[i].Position = new Vector2(x, y);
            }
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            base.Update(gameTime, otherScreenHasFocus, coveredByOtherScreen);

            // Entries can be removed while the menu is up (the main menu drops its buy entry).
            if (selectedEntry >= menuEntries.Count)
                selectedEntry = Math.Max(menuEntries.Count - 1, 0);

            for (int i = 0; i < menuEntries.Count; i++)
            {
                bool isSelected = IsActive && (i == selectedEntry);

                menuEntries[i].Update(this, isSelected, gameTime);
            }
        }

        public override void Draw(GameTime gameTime)
        {
            UpdateMenuEntryLocations();

            if (IsPopup)
                ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2f / 3f);

            GraphicsDevice graphics = ScreenManager.GraphicsDevice;
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            SpriteFont titleFont = ScreenManager.TitleFont;

            spriteBatch.Begin();

            for (int i = 0; i < menuEntries.Count; i++)
            {
                menuEntries[i].Draw(this, IsActive && (i == selectedEntry), gameTime);
            }

            // The title and caption slide up into place during transitions.
            float transitionOffset = (float)Math.Pow(TransitionPosition, 2);

            Vector2 titlePosition = new Vector2(graphics.Viewport.Width / 2, 100);
            Vector2 titleOrigin = titleFont.MeasureString(menuTitle) / 2;
            // Light over the darkened game for popups, dark over the menus' pale background.
            Color titleColor = (IsPopup ? new Color(237, 234, 217) : new Color(75, 75, 75)) * TransitionAlpha;

            titlePosition.Y -= transitionOffset * 100;

            spriteBatch.DrawString(titleFont, menuTitle, titlePosition, titleColor, 0,
                                   titleOrigin, 1.0f, SpriteEffects.None, 0);

            if (!string.IsNullOrEmpty(subMenuText))
            {
                Vector2 subPosition = new Vector2(titlePosition.X, titlePosition.Y + titleFont.LineSpacing);
                spriteBatch.DrawString(font, subMenuText, subPosition, titleColor, 0,
                                       font.MeasureString(subMenuText) / 2, 1.0f, SpriteEffects.None, 0);
            }

            spriteBatch.End();
        }

        #endregion
    }
}
