using System;

using Microsoft.Xna.Framework;

using Microsoft.Xna.Framework.Content;

using Microsoft.Xna.Framework.Graphics;





namespace PlatformerGSM

{

    /// <summary>

    /// A popup screen that shows a credits image with a short message.

    /// </summary>

    class CreditsBoxScreen : GameScreen

    {

        #region Fields



        string message;

        Texture2D creditsTexture;

        string creditsImagePath;

        #endregion





        #region Events



        public event EventHandler<PlayerIndexEventArgs> Accepted;

        public event EventHandler<PlayerIndexEventArgs> Cancelled;



        #endregion





        #region Initialization

        /// <summary>
        /// The image name is kept here and only used in LoadContent, so it must be set before the
        /// screen manager loads content; the usage text is always appended.
        /// </summary>
        public CreditsBoxScreen(string message, string imageFile)
            : this(message, true)

        {
            creditsImagePath = imageFile;
        }





        /// <summary>
        /// Constructor optionally appends the cancel usage text prompt.
        /// </summary>

        public CreditsBoxScreen(string message, bool includeUsageText)

        {
            // The cancel prompt is glued on with no separator, so the caller's message should end
            // with its own spacing or newline.
            string cancel = GameplayScreen.CANCEL_BUTTON + " to cancel";



            if (includeUsageText)

                this.message = message + cancel;

            else

                this.message = message;



            // As a popup, the screens beneath keep drawing, which is why Draw fades them rather
            // than clearing.
            IsPopup = true;



            TransitionOnTime = TimeSpan.FromSeconds(0.2);

            TransitionOffTime = TimeSpan.FromSeconds(0.2);

        }
        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            // Loads from the "GUI/" content folder, so the name passed in is an asset name without
            // extension, relative to that folder.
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



            // We pass in our ControllingPlayer, which may either be null (to

            // accept input from any player) or a specific index. If we pass a null

            // controlling player, the InputState helper returns to us which player

            // actually provided the input. We pass that through to our Accepted and

            // Cancelled events, so they can tell which player triggered them.

            if (input.IsMenuSelect(ControllingPlayer, out playerIndex))

            {

                // Raise the accepted event, then exit the message box.

                if (Accepted != null)

                    Accepted(this, new PlayerIndexEventArgs(playerIndex));



                // The event fires before ExitScreen, so handlers see the box still on the stack
                // and may add screens of their own.
                ExitScreen();

            }

            else if (input.IsMenuCancel(ControllingPlayer, out playerIndex))

            {

                // Raise the cancelled event, then exit the message box.

                if (Cancelled != null)

                    Cancelled(this, new PlayerIndexEventArgs(playerIndex));



                ExitScreen();

            }

        }





        #endregion

        /// <summary>
        /// Draws the message box.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // Darken down any other screens that were drawn beneath the popup.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);

            // Center the Menu
            Viewport tempViewport = ScreenManager.GraphicsDevice.Viewport;
            // Worked example: an 800x480 viewport and a 400x200 image put the image's top-left at
            // (200,140); text 100 wide ends 5 pixels inside the right edge at x=495.
            Vector2 viewportSize = new Vector2(tempViewport.Width, tempViewport.Height);



            // Center and draw the text

            Vector2 textSize = font.MeasureString(message);

            // adjust the X location so the text stops 5 pixels before the image ends
            Vector2 textPosition = new Vector2(((tempViewport.Width - creditsTexture.Width) / 2) + creditsTexture.Width - (textSize.X + 5), ((tempViewport.Height - creditsTexture.Height) / 2) + creditsTexture.Height - textSize.Y);



            // Scaling white by TransitionAlpha fades both image and text in and out with the 0.2
            // second transition.
            Color fontColor = Color.White * TransitionAlpha;



            // Draw the pop up information
            spriteBatch.Begin();
            
            // We adjust the center point of the entire window, and the center of the image to place it
            spriteBatch.Draw(creditsTexture, new Vector2((tempViewport.Width - creditsTexture.Width) / 2, (tempViewport.Height - creditsTexture.Height) / 2), fontColor);

            spriteBatch.DrawString(font, message, textPosition, fontColor);

            spriteBatch.End();
            
        }
    }
}
