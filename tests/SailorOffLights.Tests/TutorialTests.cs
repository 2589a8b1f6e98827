using System.Linq;
using Microsoft.Xna.Framework;
using SailorOffLights;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The tutorial of level 1 and stage 2, and its pages kept in the save.
    /// </summary>
    [Collection("Game")]
    public class TutorialTests
    {
        private readonly GameFixture fixture;

        /// <summary>A tap on the open sea of level 1 (design units), away from the sailor and the light.</summary>
        private static readonly Vector2 Elsewhere = new Vector2(768, 1000);

        public TutorialTests(GameFixture fixture)
        {
            this.fixture = fixture;
        }

        private void AssertPages(params HelpMode[] pages)
        {
            fixture.Thread.Run(() => Assert.Equal(pages, GamePlay.helpMode.Take(pages.Length).ToArray()));
        }

        [Fact]
        public void LevelOneTeachesPageByPageAndThePagesAreKeptInTheSave()
        {
            const HelpMode N = HelpMode.None, S = HelpMode.Start, C = HelpMode.Click, E = HelpMode.End;
            fixture.Thread.Run(() =>
            {
                // A first game: no page seen yet.
                for (int i = 0; i < GamePlay.helpMode.Length; i++)
                {
                    GamePlay.helpMode[i] = HelpMode.None;
                }
                GameData.IsUseHelpMode = true;
            });
            PlayTests.StartLevel(fixture, 1, keepHelp: true);
            fixture.Thread.Frames(1);
            AssertPages(S, N);                              // the intro cartoon

            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(C, N);
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, S, N);                           // the anchor to reach
            // A tap on the light only closes the page: the sailor waits under the pages.
            PlayTests.Tap(fixture, PlayTests.Light);
            AssertPages(E, E, S, N);                        // the light
            fixture.Thread.Run(() => Assert.False(LevelData.Player.IsStart));
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, S, N);                     // the battery
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, E, N);

            // Started, the sailor turns right into the wall: the collide page.
            PlayTests.Tap(fixture, PlayTests.Light);
            Assert.True(PlayTests.FramesUntil(fixture, () => GamePlay.helpMode[4] == HelpMode.Start, 60));
            fixture.Thread.Run(() => Assert.Equal(StateAnimation.Collide, LevelData.Player.StateAnimation));
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, E, E, S, N);               // the switch page
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, E, E, E, N);

            // Angry after his sixth bump: the angry page.
            fixture.Thread.Run(() => LevelData.Player.StateAnimation = StateAnimation.Angry);
            fixture.Thread.Frames(1);
            AssertPages(E, E, E, E, E, E, S, N);
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, E, E, E, E, N);

            // The pages seen come back from the save.
            fixture.Thread.Run(() =>
            {
                GameData.SaveData();
                for (int i = 1; i < GamePlay.helpMode.Length; i++)
                {
                    GamePlay.helpMode[i] = HelpMode.None;
                }
                GameData.LoadData();
            });
            AssertPages(E, E, E, E, E, E, E, N);

            // Stage 2 opens with its own page.
            PlayTests.StartLevel(fixture, 11, keepHelp: true);
            fixture.Thread.Frames(1);
            AssertPages(E, E, E, E, E, E, E, S);
            PlayTests.Tap(fixture, Elsewhere);
            AssertPages(E, E, E, E, E, E, E, E);
        }
    }
}
