/*
 * Plays sound effects loaded from the content's Sounds folder and keeps each playing instance
 * paired with the name it was started under. Callers start sounds by name, stop them by name, or
 * pause, resume and stop them all. update must be called regularly to drop instances that have
 * stopped; otherwise the list keeps growing until resetSoundManager clears it.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System;
using System.Collections.Generic;

namespace MimeNex
{
    class SoundManager
    {
        /// <summary>
        /// Pairs a sound name with its instance; as a struct, equality compares both fields, which
        /// is what List.Remove relies on in update.
        /// </summary>
        public struct SoundStruct<K, V>
        {
            K soundName;
            V soundfile;

            public K SoundName
            {
                get { return this.soundName; }
                set { this.soundName = value; }
            }

            public V SoundFile
            {
                get { return this.soundfile; }
                set { this.soundfile = value; }
            }

            public SoundStruct(K soundName, V soundFile)
                : this()
            {
                this.SoundName = soundName;
                this.SoundFile = soundFile;
            }

        }

        private List<SoundStruct<string, SoundEffectInstance>> soundsPlaying;
        private ContentManager content;

        public SoundManager(ContentManager theContentManager)
        {
            content = theContentManager;
            soundsPlaying = new List<SoundStruct<string, SoundEffectInstance>>();
        }

        public void playSound(string sound)
        {
            playSound(sound, false);
        }
        /// <summary>
        /// Each call loads the asset (ContentManager returns its cached copy after the first load)
        /// and creates a fresh instance, so two calls with one name play two overlapping copies,
        /// both tracked.
        /// </summary>
        public void playSound(string sound, bool isLooping)
        {
            try
            {
                SoundEffect song = content.Load<SoundEffect>("Sounds/" + sound);
                SoundEffectInstance songPlayer = song.CreateInstance();
                songPlayer.IsLooped = isLooping;
                songPlayer.Play();
                SoundStruct<string, SoundEffectInstance> tempInstance = new SoundStruct<string, SoundEffectInstance>(sound, songPlayer);

                soundsPlaying.Add(tempInstance);
            }
            catch
            {
                // A missing or unloadable asset is only logged: nothing is added to the tracked
                // list and no exception reaches the caller.
                System.Console.WriteLine("Could not load sound: " + sound);
            }
        }

        public void playLoop(string loop)
        {
            playSound(loop, true);
        }

        public void update(GameTime gameTime)
        {
            // Update SoundEffectInstances
            List<SoundStruct<string, SoundEffectInstance>> toDelete = new List<SoundStruct<string, SoundEffectInstance>>();
            List<string> loopSongs = new List<string>();

            SoundStruct<string, SoundEffectInstance> tempInstance;

            // Stopped instances are collected first and removed in a second loop, because removing
            // from a list inside its own foreach throws InvalidOperationException.
            foreach (SoundStruct<string, SoundEffectInstance> instance in soundsPlaying)
            {
                tempInstance = instance;
                if (tempInstance.SoundFile.State == SoundState.Stopped)
                {
                    toDelete.Add(tempInstance);
                }
            }

            foreach(SoundStruct<string, SoundEffectInstance> item in toDelete)
            {
                tempInstance = item;
                soundsPlaying.Remove(tempInstance);
            }
            toDelete.Clear();

            foreach(String loopSong in loopSongs)
            {
                playSound(loopSong, true);
            }
            loopSongs.Clear();
            
        }

        public void stopSound(string sound, string soundEnding)
        {
            // Stops every tracked instance whose name matches, not just the first; the stopped
            // entries stay in the list until the next update removes them.
            foreach (SoundStruct<string, SoundEffectInstance> instance in soundsPlaying)
            {
                if (instance.SoundName.CompareTo(sound) == 0)
                {
                    instance.SoundFile.Stop();
                }
            }

            // An empty soundEnding means no follow-up; otherwise that sound is played once,
            // without looping.
            if (soundEnding.CompareTo("") != 0)
            {
                playSound(soundEnding);
            }
        }
        public void stopSound(string sound)
        {
            foreach (SoundStruct<string, SoundEffectInstance> instance in soundsPlaying)
            {
                if (instance.SoundName.CompareTo(sound) == 0)
                {
                    instance.SoundFile.Stop();
                }
            }
        }

        public void pauseSounds()
        {
            // Pause and resume act on every tracked entry, including ones that have stopped but
            // have not yet been removed by update.
            foreach (SoundStruct<string, SoundEffectInstance> instance in soundsPlaying)
            {
                instance.SoundFile.Pause();                
            }
        }

        public void resumeSounds()
        {
            foreach (SoundStruct<string, SoundEffectInstance> instance in soundsPlaying)
            {
                instance.SoundFile.Resume();
            }
        }

        public void stopAllSounds()
        {
            foreach (SoundStruct<string, SoundEffectInstance> item in soundsPlaying)
            {
                item.SoundFile.Stop();
            }
        }
        /// <summary>
        /// Stopping before clearing matters: clearing alone would drop the references while the
        /// instances kept playing.
        /// </summary>
        public void resetSoundManager()
        {
            stopAllSounds();
            soundsPlaying.Clear();
        } 


      }
}
