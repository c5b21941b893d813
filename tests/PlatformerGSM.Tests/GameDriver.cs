using System;
using System.Collections.Concurrent;
using System.IO;
using System.Linq;
using System.Threading;
using EasyStorage;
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
        public static T WaitFor<T>(int maxFrames = 600) where T : GameScreen
        {
            for (int i = 0; i < maxFrames; i++)
            {
                T found = On(g => g.screenManager.GetScreens().OfType<T>().FirstOrDefault(s => s.IsActive));
                if (found != null)
                    return found;
                Frames(1);
            }
            throw new Exception(typeof(T).Name + " never became active; screens: " +
                string.Join(", ", Screens().Select(s => s.GetType().Name + ":" + s.ScreenState)));
        }

        /// <summary>
        /// A new press of the keys for player one, handed to the screen that has the input, as
        /// the ScreenManager does; then one frame.
        /// </summary>
        public static void Press(params Keys[] keys)
        {
            On(g =>
            {
                InputState input = new InputState();
                input.CurrentKeyboardStates[0] = new KeyboardState(keys);
                GameScreen top = g.screenManager.GetScreens().Last(s => s.IsActive);
                top.HandleInput(input, new GameTime());
                g.RunOneFrame();
            });
        }
    }
}
