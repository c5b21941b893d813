using System.Linq;
using Microsoft.Xna.Framework.Input;
using MimeNex;
using Xunit;

namespace PlatformerGSM.Tests
{
    [Collection("game")]
    public class StartTests
    {
        [Fact]
        public void DemoThenPressesReachTheMainMenuAndTheSaveDevice()
        {
            GameDriver.WaitFor<GameplayScreen>();

            // The first press signs the local profile in, the next ones find it and leave the demo.
            for (int i = 0; i < 3; i++)
                GameDriver.Press(Keys.Enter);

            MainMenuScreen menu = GameDriver.WaitFor<MainMenuScreen>();
            Assert.Contains(GameDriver.Screens(), s => s is BackgroundScreen);
            Assert.DoesNotContain(GameDriver.Screens(), s => s is GameplayScreen);

            GameDriver.Frames(3);
            Assert.NotNull(Global.SaveDevice);
            Assert.True(Global.SaveDevice.IsReady);
        }
    }
}
