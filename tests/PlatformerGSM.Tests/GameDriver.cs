using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using EasyStorage;
using MimeNex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using PlatformerGSM;

namespace PlatformerGSM.Tests
{
    /// <summary>
    /// Runs the one real game of the test run on a thread of its own (its GL context belongs to
    /// that thread), frame by frame, and hands keys to the screen that has the input.
    /// </summary>
    static class GameDriver
    {
        static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        static PlatformerGSMGame game;

        public static readonly string SaveRoot = Path.Combine(Path.GetTempPath(), "PlatformerGSM.Tests." + Environment.ProcessId);

        static GameDriver()
        {
            Thread thread = new Thread(() => { foreach (Action a in work.GetConsumingEnumerable()) a(); });
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Runs the action on the game thread, creating the game first if needed.
        /// </summary>
        public static T On<T>(Func<PlatformerGSMGame, T> action)
        {
            T result = default(T);
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try
                    {
                        if (game == null)
                        {
                            Directory.CreateDirectory(SaveRoot);
                            SaveDevice.RootFolder = SaveRoot;
                            game = new PlatformerGSMGame();
                            // One Update per frame, so a press held for one frame is seen once.
                            game.IsFixedTimeStep = false;
                            game.RunOneFrame();
                        }
                        result = action(game);
                    }
                    catch (Exception e) { error = e; }
                    done.Set();
                });
                done.Wait();
            }
            if (error != null)
                throw new Exception("on the game thread", error);
            return result;
        }

        public static void On(Action<PlatformerGSMGame> action)
        {
            On<bool>(g => { action(g); return true; });
        }

        public static void Frames(int count)
        {
            On(g => { for (int i = 0; i < count; i++) g.RunOneFrame(); });
        }

        public static GameScreen[] Screens()
        {
            return On(g => g.screenManager.GetScreens());
        }

        /// <summary>
        /// Runs frames until a screen of type T is active and takes input, or fails.
        /// </summary>
        public static T WaitFor<T>() where T : GameScreen
        {
            // Screens fade by real time, so the wait is in seconds, not frames.
            Stopwatch waited = Stopwatch.StartNew();
            while (waited.Elapsed < TimeSpan.FromSeconds(30))
            {
                T found = On(g => g.screenManager.GetScreens().OfType<T>().FirstOrDefault(s => s.IsActive && !s.IsExiting));
                if (found != null)
                    return found;
                Frames(1);
            }
            throw new Exception(typeof(T).Name + " never became active; screens: " +
                string.Join(", ", Screens().Select(s => s.GetType().Name + ":" + s.ScreenState)));
        }

        /// <summary>
        /// A private field of one of the game's objects, read as the game left it.
        /// </summary>
        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        /// <summary>
        /// The entries of a menu screen.
        /// </summary>
        public static IList<MenuEntry> Entries(MenuScreen menu)
        {
            return On(g => (IList<MenuEntry>)typeof(MenuScreen).GetProperty("MenuEntries", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(menu));
        }

        /// <summary>
        /// The level the gameplay screen is playing.
        /// </summary>
        public static Level LevelOf(GameplayScreen screen)
        {
            return On(g => Field<Level>(screen, "level"));
        }

        /// <summary>
        /// The main menu: through the demo the first time, as the game starts; later through the
        /// loading screen, as the pause menu's quit goes, so the selection starts at the top.
        /// </summary>
        public static MainMenuScreen MainMenu()
        {
            bool leftTheDemo = false;
            for (int i = 0; i < 4 && Screens().Any(s => s is GameplayScreen && !s.IsExiting && ((GameplayScreen)s).gameState == GAME_STATE.DEMO_MODE); i++)
            {
                WaitFor<GameplayScreen>();
                Press(Keys.Enter);
                leftTheDemo = true;
            }
            if (!leftTheDemo)
                On(g =>
                {
                    if (g.screenManager.GetScreens().OfType<GameplayScreen>().Any())
                        EventRouter.Publish(LevelEvent.player_quit, null);
                    LoadingScreen.Load(g.screenManager, false, PlayerIndex.One, new BackgroundScreen(), new MainMenuScreen(false));
                });
            MainMenuScreen menu = WaitFor<MainMenuScreen>();
            // The menu's first frames prompt for the save device and take its answer.
            Frames(2);
            return menu;
        }

        /// <summary>
        /// The keyboard the game reads: MonoGame's own list of keys down, which SDL's key events
        /// would fill (no window events are pumped when frames are run one by one).
        /// </summary>
        public static List<Keys> KeysDown()
        {
            return (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
        }

        /// <summary>
        /// Holds the keys down for the given frames, then lets go for one frame.
        /// </summary>
        public static void Hold(int frames, params Keys[] keys)
        {
            On(g =>
            {
                KeysDown().AddRange(keys);
                for (int i = 0; i < frames; i++) g.RunOneFrame();
                KeysDown().Clear();
                g.RunOneFrame();
            });
        }

        public static void Press(params Keys[] keys)
        {
            Hold(1, keys);
        }
    }
}
