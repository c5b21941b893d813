/*
 * Shows a tooltip as a popup: the screen behind is dimmed, and a centred panel holds the message,
 * an icon from the ToolTip content folder toward the bottom, and a close hint. Pressing menu
 * cancel while the screen is active marks the linked ToolTip as HIDING and exits.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace PlatformerGSM
{
    class TooltipScreen : GameScreen
	{
		#region Fields

        string message;
        Texture2D gradientTexture;

        Texture2D icon;
        string iconString;
        string exitMessage;
        MimeNex.ToolTip tooltip;
		#endregion

		#region Initialization

        public TooltipScreen(MimeNex.ToolTip theTooltip, string messageToShow, string iconToShow )
		{
            message = messageToShow;
            tooltip = theTooltip;
            exitMessage = GameplayScreen.CANCEL_BUTTON+" to close";
            iconString = iconToShow;

           
            // As a popup, it leaves the screens beneath in place rather than transitioning them
            // off; both of its own transitions take 0.2 seconds.
            IsPopup = true;

            TransitionOnTime = TimeSpan.FromSeconds(0.2);
            TransitionOffTime = TimeSpan.FromSeconds(0.2);
		}


		public override void LoadContent()
		{
			ContentManager content = ScreenManager.Game.Content;
            gradientTexture = content.Load<Texture2D>("blank");
            // A missing or failing icon is logged and replaced by the blank texture, so Draw still
            // has something to draw.
            try
            {
                icon = content.Load<Texture2D>("ToolTip/"+iconString);
            }catch{
                System.Console.WriteLine("ERROR LOADING TOOLTIP TEXTURE"+iconString);
                icon = content.Load<Texture2D>("blank");
            }
		}

		#endregion

		#region Update and Draw

        public override void HandleInput(InputState input, GameTime gameTime)
        {
            // Only an Active screen reacts, so presses during the fade in or out are ignored.
            if (this.ScreenState == ScreenState.Active)
            {
                PlayerIndex playerIndex;
                if (input.IsMenuCancel(ControllingPlayer, out playerIndex))
                {
                    // The tooltip is marked HIDING before the screen exits; closeLoadWindow exits
                    // without changing it.
                    tooltip.currentState = MimeNex.TOOLTIPSTATE.HIDING;
                    OnCancel(playerIndex);
                }
            }
        }
		/// <summary>
		/// Responds to user input, exiting the popup.
		/// </summary>
        protected virtual void OnCancel(PlayerIndex playerIndex)
        {
            ExitScreen();
        }
        public void closeLoadWindow()
        {
            ExitScreen();
        }

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            SpriteFont font = ScreenManager.Font;

            // gradually fade in/out.
            ScreenManager.FadeBackBufferToBlack(TransitionAlpha * 2.0f / 3);

            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Vector2 viewportSize = new Vector2(viewport.Width, viewport.Height);

                Vector2 titleSize = font.MeasureString(message);
                Vector2 exitTextSize = font.MeasureString(exitMessage);
            
            // A fixed 600 by 600 panel is centred in the viewport; on a viewport smaller than 600,
            // its corner coordinates go negative.
            Rectangle backlightTexture =new Rectangle((viewport.Width - 600) / 2, (viewport.Height - 600) / 2, 600, 600);
       

            Vector2 tooltipIcon = new Vector2(
                                             backlightTexture.X+30,
                                             backlightTexture.Y+30);
            // The close hint starts half its own width to the right of the panel's centre and sits
            // flush with the panel's bottom.
            Vector2 exitTextPosition = new Vector2(backlightTexture.X+backlightTexture.Width/2+exitTextSize.X/2 , backlightTexture.Y+backlightTexture.Height-exitTextSize.Y);
            
            // Both tints scale with TransitionAlpha, so panel and text fade with the screen.
            Color whiteTint = new Color(237, 234, 217) * TransitionAlpha;
            Color blurTint = new Color(101, 173, 223) * TransitionAlpha;


            //define the position and actually draw the info pane in the middle of the screen with the nessesary content.
            spriteBatch.Begin();
            spriteBatch.Draw(gradientTexture, backlightTexture, blurTint);
            
            spriteBatch.Draw(icon, new Vector2(backlightTexture.X + ((backlightTexture.Width - icon.Width) / 2), backlightTexture.Y + ((backlightTexture.Height - icon.Width))), Color.White);
            // The message is drawn unwrapped, 30 pixels in from the panel's top-left corner.
            spriteBatch.DrawString(font, message, tooltipIcon, whiteTint);
            spriteBatch.DrawString(font, exitMessage, exitTextPosition, whiteTint);


            spriteBatch.End();
        }

		#endregion
	}

}
