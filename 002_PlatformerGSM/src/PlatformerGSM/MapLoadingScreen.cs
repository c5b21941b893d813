using System;
using System.Collections.Generic;

using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Input;

namespace PlatformerGSM
{
    /// <summary>
    /// A popup screen shown while a world map loads. It shows the name and icon
    /// of the world being entered and announces itself until it is closed.
    /// </summary>
    class MapLoadingScreen : GameScreen
    {
        private string message = null;
       
        private Texture2D gradientTexture;
        List<int> evtArray;

        Texture2D icon;
        string iconString;

        Texture2D loadingIndicator;

        /// <summary>
        /// sentEvtArray must not be empty, and its first item must be a WorldMapConfiguration
        /// value. The same list is forwarded when the screen announces itself.
        /// </summary>
        public MapLoadingScreen( List<int> sentEvtArray)
        {

            evtArray = sentEvtArray;  
            switch ((WorldMapConfiguration)evtArray[0])
            {
                case WorldMapConfiguration.HUBWORLD:
                    message = " Vignelli Station";
                    iconString = "GUI/loadingCentral";
                    break;

                case WorldMapConfiguration.TRAININGWORLD:
                    // Every world except the hub stops the current song before it loads.
                    EventRouter.Publish(LevelEvent.stop_song, this, null);
                    message = "Koefoed Museum";
                    iconString = "GUI/loadingMuseum";
                    break;

                case WorldMapConfiguration.COUNTRYWORLD:
                    EventRouter.Publish(LevelEvent.stop_song, this, null);
                    message = " Arntz Parkway";
                    iconString = "GUI/loadingCountry";
                    break;

                case WorldMapConfiguration.CITYWORLD:
                    EventRouter.Publish(LevelEvent.stop_song, this, null);
                    message = " Beck Financial Cntr.";
                    iconString = "GUI/loadingCity";
                    break;

                // Any other value, including TO_BE_DETERMINED, gets generic text and the museum
                // icon.
                default:
                    message = " Loading ...";
                    iconString = "GUI/loadingMuseum";
                    break;
            }

            // As a popup, this screen leaves the screen underneath still drawn.
            IsPopup = true;

            
            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);

            

        }

        public override void LoadContent()
        {
            ContentManager content = ScreenManager.Game.Content;
            gradientTexture = content.Load<Texture2D>("blank");

            icon = content.Load<Texture2D>(iconString);
          
        }
        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // Announce that the loading screen is up once it is active
            if (this.ScreenState == ScreenState.Active)
            {

                // This is published on every input pass while the screen is Active, not once, so
                // listeners must tolerate repeats. The sender is null.
                EventRouter.Publish((Enum)LevelEvent.loadingMapScreenIsUp, null, evtArray);
            }
            
      }

        /// <summary>
        /// Closes the loading screen.
        /// </summary>
        public void closeLoadWindow()
        {

            // ExitScreen plays the 0.2 second transition off before the screen is removed.
            ExitScreen();
        }
        /// <summary>
        /// Draws the loading screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {  
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.TitleFont;

            // The backdrop is darkened to two thirds of the transition alpha.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2 / 3);
            
            // Center the text in the viewport.
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);
            Vector2 textSize = font.MeasureString(message);
            // Half the free space on each side. For example, a 1280x720 viewport and 300x40 text
            // give (980, 680) / 2 = (490, 340).
            Vector2 textPosition = (viewportSize - textSize) / 2;

            //the rect
            Rectangle gsmRect = new Rectangle(
                    0,
                    (int)textPosition.Y-40,
                    ScreenManager.GraphicsDevice.Viewport.Width,
                    (int)textSize.Y+80
                  );
           
            // Fade the popup alpha during transitions.
            Color rectColor = new Color(75, 75, 75) * TransitionAlpha;
            Color color = new Color(237, 234, 217) * TransitionAlpha;
               
            // Begin spriteBatch and draw stuff.
            spriteBatch.Begin();
            spriteBatch.Draw(gradientTexture, gsmRect, rectColor);
            // The icon's x is one third of the free width, left of the centred text. It sits 40 px
            // above the text, level with the top of the band.
            spriteBatch.Draw(icon, new Vector2((viewportSize.X - textSize.X)/3, textPosition.Y-40), Color.White);
            spriteBatch.DrawString(font, message, textPosition, color);

            spriteBatch.End();


        }
    }
}
