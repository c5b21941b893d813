/*
 * Draws the full-screen menu backdrop: an off-white texture stretched over the viewport with a
 * sign image on top, both tinted by TransitionAlpha during half-second transitions. Its textures
 * live in a ContentManager it owns, created in LoadContent and emptied in UnloadContent.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Content;
namespace PlatformerGSM
{
    /// <summary>
    /// Background screen used by all the other menu screens, 
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        #region Fields

        ContentManager content;
        Texture2D backgroundTexture;
        Texture2D blankBackgroundTexture;
        #endregion

        #region Initialization

        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }
        #endregion

        #region Load/Unload

        public override void LoadContent()
        {
            if (content == null)
                content = new ContentManager(ScreenManager.Game.Services, "Content");
            blankBackgroundTexture = content.Load<Texture2D>("blankOffWhite");
            backgroundTexture = content.Load<Texture2D>("signBackground");
        }

        public override void UnloadContent()
        {
            content.Unload();
        }

        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
                                                       bool coveredByOtherScreen)
        {
            // Passes false for coveredByOtherScreen, so the base update treats this screen as
            // uncovered even when other menus sit over it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        #endregion

        #region Draw

        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            spriteBatch.Begin();
            // The gray tint built from TransitionAlpha darkens rather than fades. At 0 it draws
            // black, at 1 it draws the textures' own colors, and opacity stays full throughout.
            spriteBatch.Draw(blankBackgroundTexture, fullscreen,
                                new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            // The sign's left edge sits 30 pixels left of the horizontal center, at the top. A
            // 1280-wide viewport puts it at x = 610.
            spriteBatch.Draw(backgroundTexture, new Vector2(fullscreen.Width / 2 - 30, 0),
                                           new Color(TransitionAlpha, TransitionAlpha, TransitionAlpha));
            spriteBatch.End();
        }

        #endregion
    }

}
