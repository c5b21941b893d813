#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
#endregion

namespace PlatformerGSM
{
    /// <summary>
    /// A popup message box screen, used to display "are you sure?"
    /// confirmation messages.
    /// </summary>
    class PlayerStatusBoxScreen : GameScreen
    {
        #region Fields

        string message;
        Texture2D creditsTexture;
        string creditsImagePath;
        LevelEvent eventToFireWhenAccept;

        #endregion

        #region Events

        /// <summary>
        /// Accept and cancel both raise their event and then leave the screen.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Accepted;
        public event EventHandler<PlayerIndexEventArgs> Cancelled;

        #endregion

        #region Initialization

        /// <summary>
        /// Always appends the cancel prompt. imageFile is loaded from the GUI content folder.
        /// </summary>
        public PlayerStatusBoxScreen(string message, string imageFile, LevelEvent eventToFire)
            : this(message, true)
        {
            creditsImagePath = imageFile;
            eventToFireWhenAccept = eventToFire;
        }
        /// <summary>
        /// Constructor optionally includes the cancel usage text prompt.
        /// </summary>
        public PlayerStatusBoxScreen(string message, bool includeUsageText)
        {
            // No separator is added, so the caller's message needs its own trailing space or
            // newline before the prompt.
            string usageText = GameplayScreen.CANCEL_BUTTON + " to cancel";

            if (includeUsageText)
                this.message = message + usageText;
            else
                this.message = message;

            // As a popup, the screens underneath stay visible behind the faded backdrop.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
        }


        /// <summary>
        /// Loads graphics content for this screen. This uses the shared ContentManager
        /// provided by the Game class, so the content will remain loaded forever.
        /// Whenever a subsequent MessageBoxScreen tries to load this same content,
        /// it will just get back another reference to the already loaded data.
        /// </summary>
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            creditsTexture = content.Load<Texture2D>("GUI/" + creditsImagePath);
        }


        #endregion

        #region Handle Input


        /// <summary>
        /// Responds to user input, accepting or cancelling the message box.
        /// </summary>
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            PlayerIndex playerIndex;
            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))
            {
                // Raise the accepted event, then exit the message box.
                if (Accepted != null)
                    Accepted(this, new PlayerIndexEventArgs(playerIndex));

                // Accept publishes eventToFireWhenAccept; the cancel branch below publishes the
                // same event, so the level reacts the same way either way.
                EventRouter.Publish(eventToFireWhenAccept, this);
                ExitScreen();
            }
            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
            {
                // Raise the cancelled event, then exit the message box.
                if (Cancelled != null)
                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));

                EventRouter.Publish(eventToFireWhenAccept, this);

                ExitScreen();
            }
        }


        #endregion

        #region Drawing


        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;
            // Darkens the background to two thirds of the transition alpha, so it fades in with
            // the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            // Anchors the text to the image's bottom-right corner with a 5-pixel right margin.
            // Example: an 800x600 viewport with a 400x300 image and 100x20 text gives (495, 430).
            Vector2 textPosition = new Vector2(
                (viewport.Width - creditsTexture.Width) / 2 + creditsTexture.Width - (textSize.X + 5),
                (viewport.Height - creditsTexture.Height) / 2 + creditsTexture.Height - textSize.Y);
            // Multiplying by TransitionAlpha fades the image and text in and out together.
            Color color = Color.White * TransitionAlpha;
            // Draw the background image.
            spriteBatch.Begin();
            spriteBatch.Draw(creditsTexture,
                new Vector2((viewport.Width - creditsTexture.Width) / 2, (viewport.Height - creditsTexture.Height) / 2),
                color);
            spriteBatch.DrawString(font, message, textPosition, color);
            spriteBatch.End();
        }


        #endregion
    }
}
