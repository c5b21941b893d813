/*
 * Drives the game by key presses and stepped frames to check play from the main menu. The tests
 * cover walking, jumping and climbing, moving between levels and worlds, the pause, map, controls
 * and keypad screens, tips and status popups, the sped-up countdown, rumble and sound. Each test
 * starts through Play, which sets trial mode before pressing Enter and closes the opening tips.
 * Tests that switch to the paid game call Trial in a finally block, so the next test starts in the
 * trial even after a failed assertion. Put, Go and Door move the hero directly, from level to
 * level or through a door link. Each then steps a bounded number of frames and asserts the result,
 * so a stuck game fails instead of hanging. Private state is reached by field name through Field,
 * and game objects are touched inside On.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using MimeNex;
using Xunit;
using static PlatformerGSM.Tests.GameDriver;
using static PlatformerGSM.WorldMapConfiguration;

namespace PlatformerGSM.Tests
{
    /// <summary>
    /// The trial and the paid game played from the main menu with the keyboard; to get somewhere
    /// quickly a test puts the hero there.
    /// </summary>
    [Collection("game")]
    public class PlayTests
    {
        /// <summary>
        /// Y positions the hero is placed at. Subway is 288 pixels below Street because Y grows
        /// downward, and the stair climb goes from Street toward Subway.
        /// </summary>
        const int Street = 336, Subway = 624;

        [Fact]
        public void TrialWalksJumpsClimbsCrossesCollectsAndLeavesThroughItsDoor()
        {
            GameplayScreen g = Play(false);
            Level l = L(g);
            Assert.True(On(_ => Guide.IsTrialMode));
            Assert.Equal(TRIALWORLD, l.levelWorldMapConfig);

            // Walking also lets the half second pass in which no jump is taken after the opening tip.
            float x = l.Player.Position.X;
            Hold(30, Keys.Right);
            // Thirty frames of Right must carry the hero more than 60 pixels.
            Assert.True(l.Player.Position.X > x + 60);
            Hold(8, Keys.Space);
            // A jump counts when the hero rises more than 40 pixels above the subway floor height.
            Assert.True(l.Player.Position.Y < Subway - 40);

            Put(g, 720, Street);                // by the stairs' top, 'S' at (12, 6)
            // Ninety frames of Down must take the hero more than 150 pixels below Street, which
            // shows it went down the stairs.
            Hold(90, Keys.Down);
            Assert.True(l.Player.Position.Y > Street + 150);

            // Near the right edge of level 0, walking right leaves for level 1.
            Put(g, 1200, Subway);
            Hold(20, Keys.Right);
            Assert.Equal(1, L(g).levelNumber);
            TimeSpan t = g.TimeRemaining;
            Frames(30);
            // Thirty frames should take about half a second off the countdown, roughly 1/60 s each
            // at normal speed. The range allows a frame or so of slack either way.
            Assert.InRange((t - g.TimeRemaining).TotalSeconds, 0.4, 0.6);

            Go(g, 4);
            int bombs = g.numberOfBombsLeft;
            Use(g, 128, Street);                // a bomb, 'Q' at (2, 6)
            // Using the bomb spends exactly one.
            Assert.Equal(bombs - 1, g.numberOfBombsLeft);
            Frames(95);                         // the hero holds the bomb up for 1.5 s

            // The level 6 door leads to TRIALWORLD_END, which opens on level 0.
            Door(g, 6, 768, Subway, TRIALWORLD_END);
            Assert.Equal(0, L(g).levelNumber);
        }

        [Fact]
        public void PaidGameStartsAtTheHubCheckpointAndItsDoorsLinkTheWorlds()
        {
            // Play(true) leaves trial mode off for the game the tests share, so finally turns it
            // back on whatever happens.
            try
            {
                GameplayScreen g = Play(true);
                Assert.Equal(HUBWORLD, L(g).levelWorldMapConfig);
                Assert.Equal(HubCheckpoint(), L(g).levelNumber);

                // Each Door call starts in the world the previous one reached. The chain goes from
                // the hub to training and back, to country and back, and then through country to
                // city.
                Door(g, 2, 456, Subway, TRAININGWORLD);
                Door(g, 6, 768, Subway, HUBWORLD);
                Door(g, 5, 704, Subway, COUNTRYWORLD);
                Door(g, 4, 768, Street, HUBWORLD);
                Door(g, 5, 704, Subway, COUNTRYWORLD);
                Door(g, 5, 1040, Subway, CITYWORLD);
            }
            finally { Trial(); }
        }

        [Fact]
        public void WalkingOffEitherEndOfTheWorldWrapsRound()
        {
            GameplayScreen g = Play(false);
            Put(g, 80, Subway);
            // Walking left off level 0 comes in on level 6 near its right edge. Walking right off
            // level 6 comes back to level 0 near its left edge.
            Hold(20, Keys.Left);
            Assert.Equal(6, L(g).levelNumber);
            Assert.True(L(g).Player.Position.X > 1100);
            Put(g, 1200, Subway);
            Hold(20, Keys.Right);
            Assert.Equal(0, L(g).levelNumber);
            Assert.True(L(g).Player.Position.X < 150);
        }

        [Fact]
        public void MapOpensWithTabOutsideTheTrialAndClosesWithTabOrEscape()
        {
            Play(false);
            Press(Keys.Tab);
            Pause(Keys.Down, Keys.Enter);       // the trial's pause menu has no map entry
            WaitFor<GameplayScreen>();
            Assert.DoesNotContain(Screens(), s => s is MapScreen);
            try
            {
                Play(true);
                // Both closing keys are tried in turn. After each one, neither the map nor the
                // pause menu may still be open unless it is already exiting.
                foreach (Keys close in new[] { Keys.Tab, Keys.Escape })
                {
                    Press(Keys.Tab);
                    WaitFor<MapScreen>();
                    Press(close);
                    WaitFor<GameplayScreen>();
                    Assert.DoesNotContain(Screens(), s => (s is MapScreen || s is PauseMenuScreen) && !s.IsExiting);
                }
            }
            finally { Trial(); }
        }

        [Fact]
        public void PauseResumesShowsMapAndControlsRestartsAndQuitsToAMenuThatPlaysAgain()
        {
            try
            {
                GameplayScreen g = Play(true);
                int checkpoint = L(g).levelNumber;
                // Moves off the checkpoint level so the restart has somewhere to come back from:
                // level 2 if the checkpoint is 1, otherwise level 1.
                Go(g, checkpoint == 1 ? 2 : 1);
                Pause(Keys.Down, Keys.Down, Keys.Enter);        // restart from the checkpoint
                WaitFor<GameplayScreen>();
                Assert.Equal(checkpoint, L(g).levelNumber);

                // In the paid game the second pause entry opens the map, and Escape from the map
                // returns to the pause menu rather than to play.
                Pause(Keys.Down, Keys.Enter);
                WaitFor<MapScreen>();
                Press(Keys.Escape);
                WaitFor<PauseMenuScreen>();
                Type(Keys.Down, Keys.Down, Keys.Enter);
                // Its two lists are shown a line a control, the second below the first.
                IList<MenuEntry> lists = Entries(WaitFor<ControllerScreen>());
                Frames(2);
                Assert.StartsWith("Joystick controls\nJump: A\n", lists[0].Text);
                // The first list's bottom, its Y plus the font's measured height of its text, must
                // not pass below the second list's top.
                Assert.True(lists[0].Position.Y + On(_ => _.screenManager.Font.MeasureString(lists[0].Text).Y) <= lists[1].Position.Y);
                Press(Keys.Escape);
                WaitFor<PauseMenuScreen>();
                // Keys move from the entry that was selected when the controls screen opened, so
                // three Ups lead back to resume.
                Type(Keys.Up, Keys.Up, Keys.Up, Keys.Enter);    // resume
                WaitFor<GameplayScreen>();

                Go(g, 10);                                      // its ghost saves a checkpoint
                // Waits up to 40 steps of three frames for the hub checkpoint to become 10. The
                // loop never fails by itself; the level 10 assertion after the restart does.
                for (int i = 0; i < 40 && HubCheckpoint() != 10; i++)
                    Frames(3);
                Pause(Keys.Up, Keys.Enter);                     // quit, behind a question
                WaitFor<MessageBoxScreen>();
                // Enter answers the question, which leads to the main menu with no GameplayScreen
                // left.
                Press(Keys.Enter);
                WaitFor<MainMenuScreen>();
                Assert.DoesNotContain(Screens(), s => s is GameplayScreen);
                Press(Keys.Enter);
                g = WaitFor<GameplayScreen>();
                // Starting again loads the saved hub checkpoint, so play resumes on level 10.
                Assert.Equal(10, L(g).levelNumber);
                // Sets the hub checkpoint back to 0 so later paid-game tests start from the same
                // place.
                On(_ => GameplayScreen.GAME_STATS.setCheckpointHere(HUBWORLD, 0));
            }
            finally { Trial(); }
        }

        [Fact]
        public void KeypadRefusesAWrongCodeAndTheRightOneOpensItsDoor()
        {
            GameplayScreen g = Play(false);
            Go(g, 5);
            Use(g, 896, Street);
            WaitFor<KeyPadScreen>();
            // With the wrong code, the tile at (12, 6) stays impassable.
            Keypad(Keys.Enter, Keys.Down, Keys.Down, Keys.Down, Keys.Right, Keys.Right, Keys.Enter);   // "1"
            Assert.Equal(TileCollision.Impassable, L(g).GetCollision(12, 6));

            // The hero is still at the keypad, so the use key opens it again.
            Press(Keys.LeftControl);
            WaitFor<KeyPadScreen>();
            Keypad(Keys.Enter, Keys.Down, Keys.Down, Keys.Right, Keys.Right, Keys.Enter, Keys.Up, Keys.Enter,
                Keys.Right, Keys.Enter, Keys.Down, Keys.Right, Keys.Right, Keys.Enter);                  // "1967"
            // With the right code, both (12, 5) and (12, 6) become passable.
            Assert.Equal(TileCollision.Passable, L(g).GetCollision(12, 5));
            Assert.Equal(TileCollision.Passable, L(g).GetCollision(12, 6));
        }

        [Fact]
        public void TooltipsShowAndTheDeathAndTimeOutPopupsContinueOrReload()
        {
            // Starting from the main menu without Play keeps the opening tip open so its message
            // can be read before Close dismisses it.
            MainMenu();
            Press(Keys.Enter);
            GameplayScreen g = WaitFor<GameplayScreen>();
            Assert.Contains("Long Story Short", Tip());
            Close();

            Use(g, 640, Subway);                // a ghost with a tip for a click
            // Finds the one enemy at X 640 and its tooltip. Single throws if there are none or
            // several.
            ToolTip tip = On(_ => Field<List<Spoiler>>(L(g), "enemies").Where(e => e.Position.X == 640)
                .SelectMany(e => Field<List<ToolTip>>(e.spoilersTooltips, "theToolTips")).Single());
            Assert.NotEqual(TOOLTIPSTATE.HIDING, tip.currentState);

            // Below the floor the hero dies. Once the popup is confirmed, the hero is alive again
            // on level 0.
            Put(g, 300, 900);                   // under the floor
            Assert.Equal("you_died", Popup());
            Assert.True(L(g).Player.IsAlive);
            Assert.Equal(0, L(g).levelNumber);

            // Setting the private countdown to 0.2 s makes it run out within a few frames.
            // Confirming the lose popup must then reset it to more than 59 s.
            On(_ => typeof(GameplayScreen).GetField("timeRemaining", BindingFlags.NonPublic | BindingFlags.Instance)
                .SetValue(g, TimeSpan.FromSeconds(0.2)));   // the last moments of the day
            Assert.Equal("you_lose", Popup());
            Assert.True(g.TimeRemaining > TimeSpan.FromSeconds(59));

            // After the first reset, the level 1 ghost tells what happened.
            Close();
            Go(g, 1);
            Put(g, 128, Subway);
            Assert.Contains("Reliving the same day", Tip());

            // The ghost at the fire barricade of level 2 tells of the barricade.
            Close();
            Go(g, 2);
            Put(g, 1088, Subway);
            Frames(10);
            // Ten frames give the ghost time to show its tip without a click. Any enemy whose tips
            // are showing and include the barricade text passes.
            Assert.True(On(_ => Field<List<Spoiler>>(L(g), "enemies").Any(e => e.spoilersTooltips.ToolTipCount > 0
                && e.spoilersTooltips.IsShowing() && Field<List<ToolTip>>(e.spoilersTooltips, "theToolTips").Any(t => t.tooltipText.Contains("fire barricade")))));
        }

        [Fact]
        public void HoldingZSpeedsTheCountdownThroughTheRefractionReleasingSlowsItAndTheHubKeepsItsPace()
        {
            try
            {
                GameplayScreen g = Play(false);
                // The effect and the tape sound are read from private fields so the refraction
                // scroll and the tape's play state can be watched.
                Effect fx = Field<Effect>(g, "refractionEffect");
                SoundEffectInstance tape = Field<SoundEffectInstance>(g, "tapeFastInstance");
                Vector2 scroll = On(_ => fx.Parameters["DisplacementScroll"].GetValueVector2());
                // Kept as an action so the same step can run again for the paid game.
                Action keepZDown = () => On(_ => KeysDown().Add(Keys.Z));
                keepZDown();
                Frames(10);
                TimeSpan t = g.TimeRemaining;
                Frames(12);
                Assert.Equal(5, g.worldSpeed);
                // After ten frames for the speed to take hold, 12 frames must remove about one
                // second. At 1/60 s per frame, 12 frames are 0.2 s, and times a world speed of 5
                // that is 1 s.
                Assert.InRange((t - g.TimeRemaining).TotalSeconds, 0.9, 1.1);
                Assert.Equal(SoundState.Playing, tape.State);
                Assert.NotEqual(scroll, On(_ => fx.Parameters["DisplacementScroll"].GetValueVector2()));

                Hold(1);                            // then lets go of every key
                Frames(2);
                Assert.Equal(1, g.worldSpeed);
                Assert.NotEqual(SoundState.Playing, tape.State);

                // The hub has no countdown, so its time can't be sped.
                g = Play(true);
                keepZDown();
                Frames(10);
                // In the hub, speed stays at 1 even with Z held.
                Assert.Equal(1, g.worldSpeed);
            }
            finally { Hold(0); Trial(); }
        }

        // The rumble of the end of the world times out even after a fast-forward rumble, which
        // loops.
        [Fact]
        public void EndOfTheWorldRumbleTimesOutAfterALoopingOne()
        {
            On(_ =>
            {
                Rumble rumble = new Rumble();
                rumble.Rumble_FFTape(PlayerIndex.One);
                rumble.Rumble_Killed(PlayerIndex.One);
                // Updates of 2.5 s and 0.1 s, 2.6 s in all, follow the looping fast-forward rumble
                // and the killed rumble. After them, rumble must be off.
                rumble.Update(2.5f, PlayerIndex.One);
                rumble.Update(0.1f, PlayerIndex.One);
                Assert.False(Field<bool>(rumble, "enableRumble"));
            });
        }

        [Fact]
        public void ScriptsPlaySoundsThroughTheSoundManagerAndSongsThroughTheMediaPlayer()
        {
            GameplayScreen g = Play(false);
            List<string> heard = new List<string>();
            // Each playSound event records the names of the sounds playing at that moment.
            On(_ => EventRouter.Subscribe(LevelEvent.playSound, e => heard.AddRange(Playing(g))));
            Use(g, 640, Subway);                // the ghost's tip comes with the news alert
            Frames(3);
            Assert.Contains("newsalert", heard);
            try
            {
                Play(true);
                for (int i = 0; i < 120 && On(_ => MediaPlayer.State) != MediaState.Playing; i++)
                    Frames(1);
                // If the media player never started within 120 frames, the name is empty, so
                // StartsWith fails instead of the read of ActiveSong throwing.
                Assert.StartsWith("Song", On(_ => MediaPlayer.State == MediaState.Playing ? MediaPlayer.Queue.ActiveSong.Name : ""));
            }
            finally { Trial(); }
        }

        /// <summary>
        /// Trial mode is set before Enter so the start picks the trial or the paid game. The screen
        /// is returned once the opening tips are closed.
        /// </summary>
        static GameplayScreen Play(bool paid)
        {
            MainMenu();
            On(_ => Guide.IsTrialMode = !paid);
            Press(Keys.Enter);
            GameplayScreen g = WaitFor<GameplayScreen>();
            Close();
            return g;
        }

        static void Trial()
        {
            On(_ => Guide.IsTrialMode = true);
        }

        static int HubCheckpoint()
        {
            return On(_ => GameplayScreen.GAME_STATS.getLevelCheckpoint(HUBWORLD));
        }

        /// <summary>
        /// The screen's private level. Tests call this again after a level change rather than keep
        /// the Level they had.
        /// </summary>
        static Level L(GameplayScreen g)
        {
            return Field<Level>(g, "level");
        }

        static void Put(GameplayScreen g, float x, float y)
        {
            // Moves the hero without stepping a frame; callers step frames when the game must
            // react.
            On(_ => L(g).Player.Position = new Vector2(x, y));
        }

        // Puts the hero there and presses the use key.
        static void Use(GameplayScreen g, float x, float y)
        {
            Put(g, x, y);
            // Steps three frames between the move and the use key.
            Frames(3);
            Press(Keys.LeftControl);
        }

        // Closes the full-page tips that come up, each once it is fully on and takes input.
        static void Close()
        {
            // Six frames first, so tips raised by the last action can come up. Escape goes only to
            // an active tip; while one is opening or closing, a frame is stepped instead, for at
            // most 300 tries.
            Frames(6);
            for (int i = 0; i < 300 && Screens().Any(s => s is TooltipScreen && !s.IsExiting); i++)
            {
                if (Screens().Any(s => s is TooltipScreen && s.ScreenState == ScreenState.Active))
                    Press(Keys.Escape);
                else
                    Frames(1);
            }
        }

        // Off the nearer edge of the subway, level by level, to level n.
        static void Go(GameplayScreen g, int n)
        {
            // At most 12 level changes are made; the assertion after the loop fails if level n was
            // not reached.
            for (int i = 0; i < 12 && L(g).levelNumber != n; i++)
            {
                int count = Field<MapList>(g, "mapList").totalNumberLevels;
                // Picks the shorter way round. With 7 levels, going from level 5 to level 1 gives
                // (1 - 5 + 7) % 7 = 3 ≤ 3, so right; going from 0 to 6 gives 6 > 3, so left.
                // Adding count keeps the left side non-negative, since C# % keeps the sign of the
                // dividend.
                bool right = (n - L(g).levelNumber + count) % count <= count / 2;
                Put(g, right ? 1270 : 10, Subway);
                Frames(3);
                Close();
            }
            Assert.Equal(n, L(g).levelNumber);
        }

        // Through the door link at (x, y) of level n and the map loading screen to the world.
        static void Door(GameplayScreen g, int n, float x, float y, WorldMapConfiguration world)
        {
            Go(g, n);
            Use(g, x, y);
            // The loading screen must already be up right after the use key is pressed. After that
            // the loop steps up to 200 times three frames for the world to change.
            Assert.Contains(Screens(), s => s is MapLoadingScreen);
            for (int i = 0; i < 200 && L(g).levelWorldMapConfig != world; i++)
                Frames(3);
            Assert.Equal(world, L(g).levelWorldMapConfig);
            Close();
        }

        static void Type(params Keys[] keys)
        {
            foreach (Keys k in keys)
                Press(k);
        }

        static void Pause(params Keys[] keys)
        {
            // Escape opens the pause menu, and the keys are typed only once it is up.
            Press(Keys.Escape);
            WaitFor<PauseMenuScreen>();
            Type(keys);
        }

        // Types on the keypad, then confirms its answer.
        static void Keypad(params Keys[] keys)
        {
            // After typing, waits for the answer box, confirms it with Enter and waits to be back
            // in play.
            Type(keys);
            WaitFor<MessageBoxScreen>();
            Press(Keys.Enter);
            WaitFor<GameplayScreen>();
        }

        static string Tip()
        {
            return Field<string>(WaitFor<TooltipScreen>(), "message");
        }

        // The status popup's image, after confirming it.
        static string Popup()
        {
            string image = Field<string>(WaitFor<PlayerStatusBoxScreen>(), "creditsImagePath");
            Press(Keys.Enter);
            Frames(3);
            return image;
        }

        // The sounds the game's sound manager is playing.
        static IEnumerable<string> Playing(GameplayScreen g)
        {
            // ToList copies the names at each call, so the sound test's subscriber keeps what was
            // playing at each event.
            return Field<List<SoundManager.SoundStruct<string, SoundEffectInstance>>>(Field<SoundManager>(g, "soundManager"),
                "soundsPlaying").Where(s => s.SoundFile.State == SoundState.Playing).Select(s => s.SoundName).ToList();
        }
    }
}
