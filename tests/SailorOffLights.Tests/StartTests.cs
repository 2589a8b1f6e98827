using Microsoft.Xna.Framework;
using SailorOffLights;
using Xunit;

namespace Tests
{
    [Collection("Game")]
    public class StartTests
    {
        private readonly GameFixture fixture;

        public StartTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        [Fact]
        public void GameStartsOnTheMainMenuInAPortraitScreen()
        {
            fixture.Thread.Frames(3);
            fixture.Thread.Run(() =>
            {
                Assert.Equal(SceneManager.GameScene.MainMenu, SceneManager.CurrentScene);
                Assert.Equal(480, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferWidth);
                Assert.Equal(800, fixture.Game.GraphicsDevice.PresentationParameters.BackBufferHeight);
                Assert.NotNull(MainMenu.boxMusic);
            });
        }
    }
}
