using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;

namespace PlatformerGSM
{
    /// <summary>
    /// The game: a 1280x720 window whose screens the ScreenManager runs, starting with the attract
    /// demo. This build runs on a PC with a keyboard.
    /// </summary>
    class PlatformerGSMGame : Game
    {
        GraphicsDeviceManager graphics;
        public ScreenManager screenManager;

        public PlatformerGSMGame()
        {
            graphics = new GraphicsDeviceManager(this);
            graphics.PreferredBackBufferWidth = 1280;
            graphics.PreferredBackBufferHeight = 720;
            Content.RootDirectory = "Content";
            GameplayScreen.TARGET_ENVIRONMENT = GAME_ENVIRONMENT.PC;

            screenManager = new ScreenManager(this);
            Components.Add(screenManager);
            Components.Add(new GamerServicesComponent(this));
            Components.Add(new FrameRateCounter(this));

            screenManager.AddScreen(new GameplayScreen(GamePlayScreenType.INTRO_SCREEN), null);
        }

        protected override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Clear(Color.Black);
            base.Draw(gameTime);
        }
    }

    static class Program
    {
        static void Main()
        {
            using (PlatformerGSMGame game = new PlatformerGSMGame())
                game.Run();
        }
    }
}
