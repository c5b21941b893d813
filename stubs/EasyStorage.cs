// Stand-in for EasyStorage, the outside save-device library the game was written against.
// No package registry serves it, so this file rebuilds only the members the game calls.
// It is not the original library: there is no device-selector UI, the one "device" it offers
// is a folder on this machine (SaveDevice.RootFolder), containers are folders under it and
// files are files in those folders.

using System;
using System.IO;
using System.Threading.Tasks;
using Microsoft.Xna.Framework;

namespace EasyStorage
{
    /// <summary>
    /// Languages the device prompts may be shown in.
    /// </summary>
    public enum Language
    {
        English,
        French,
    }

    /// <summary>
    /// Settings shared by every save device.
    /// </summary>
    public static class EasyStorageSettings
    {
        static Language[] supportedLanguages = { Language.English };

        /// <summary>
        /// Sets the languages the prompts may use. This stand-in shows no prompt text, so the
        /// list is only kept.
        /// </summary>
        public static void SetSupportedLanguages(params Language[] languages)
        {
            if (languages == null || languages.Length == 0)
                throw new ArgumentException("At least one language is needed.", "languages");

            supportedLanguages = (Language[])languages.Clone();
        }
    }

    /// <summary>
    /// Work done on an open file: writing it for SaveAsync, reading it for Load.
    /// </summary>
    public delegate void FileAction(Stream stream);

    /// <summary>
    /// What the device does after a selection is canceled or the device is lost.
    /// </summary>
    public enum SaveDeviceEventResponse
    {
        /// <summary>Leave the device without a selection.</summary>
        Nothing,
        /// <summary>Ask for a device again until one is selected.</summary>
        Force,
    }

    public class SaveDeviceEventArgs : EventArgs
    {
        /// <summary>
        /// Set by a handler; Nothing unless a handler changes it.
        /// </summary>
        public SaveDeviceEventResponse Response { get; set; }
    }

    /// <summary>
    /// A save device whose saves run on another thread.
    /// </summary>
    public interface IAsyncSaveDevice
    {
        bool IsReady { get; }
        bool FileExists(string containerName, string fileName);
        void Load(string containerName, string fileName, FileAction loadAction);
        void SaveAsync(string containerName, string fileName, FileAction saveAction);
    }

    /// <summary>
    /// A save device kept as a game component: a prompt made with PromptForDevice is answered
    /// on the component's next Update.
    /// </summary>
    public abstract class SaveDevice : IAsyncSaveDevice, IGameComponent, IUpdateable
    {
        /// <summary>
        /// The one folder every device stores under. Read on every call, so a test may point it
        /// at a temporary folder before using a device.
        /// </summary>
        public static string RootFolder { get; set; } = Path.Combine(
            Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData,
                Environment.SpecialFolderOption.DoNotVerify),
            "PlatformerGSM", "Saves");

        // All devices write to the same disk, so writes from every device run one after another
        // in the order SaveAsync was called.
        static readonly object writeLock = new object();
        static Task pendingWrites = Task.CompletedTask;

        bool promptPending;
        bool selected;

        public event EventHandler DeviceSelected;
        public event EventHandler<SaveDeviceEventArgs> DeviceSelectorCanceled;
        public event EventHandler<SaveDeviceEventArgs> DeviceDisconnected;

        /// <summary>
        /// True once a device has been selected and while its folder can be used.
        /// </summary>
        public bool IsReady
        {
            get { return selected; }
        }

        /// <summary>
        /// Asks for a device. The answer comes on the next Update, which raises DeviceSelected,
        /// or DeviceSelectorCanceled if the root folder cannot be created.
        /// </summary>
        public void PromptForDevice()
        {
            promptPending = true;
        }

        public void Update(GameTime gameTime)
        {
            if (promptPending)
            {
                if (TryCreateRoot())
                {
                    promptPending = false;
                    selected = true;
                    if (DeviceSelected != null)
                        DeviceSelected(this, EventArgs.Empty);
                }
                else
                {
                    // Force keeps the prompt open, so it is tried again on the next Update.
                    SaveDeviceEventArgs args = new SaveDeviceEventArgs();
                    if (DeviceSelectorCanceled != null)
                        DeviceSelectorCanceled(this, args);
                    promptPending = args.Response == SaveDeviceEventResponse.Force;
                }
            }
            else if (selected && !TryCreateRoot())
            {
                selected = false;
                SaveDeviceEventArgs args = new SaveDeviceEventArgs();
                if (DeviceDisconnected != null)
                    DeviceDisconnected(this, args);
                promptPending = args.Response == SaveDeviceEventResponse.Force;
            }
        }

        /// <summary>
        /// Whether the file exists, once every save already started has finished.
        /// </summary>
        public bool FileExists(string containerName, string fileName)
        {
            string path = GetPath(containerName, fileName);
            WaitForWrites();
            return File.Exists(path);
        }

        /// <summary>
        /// Opens the file for reading and runs loadAction on this thread, once every save
        /// already started has finished.
        /// </summary>
        public void Load(string containerName, string fileName, FileAction loadAction)
        {
            if (loadAction == null)
                throw new ArgumentNullException("loadAction");

            string path = GetPath(containerName, fileName);
            WaitForWrites();
            using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                loadAction(stream);
            }
        }

        /// <summary>
        /// Returns at once; saveAction runs on another thread, writing a new copy of the file
        /// that replaces the old one only when the action has finished.
        /// </summary>
        public void SaveAsync(string containerName, string fileName, FileAction saveAction)
        {
            if (saveAction == null)
                throw new ArgumentNullException("saveAction");

            string path = GetPath(containerName, fileName);
            lock (writeLock)
            {
                pendingWrites = pendingWrites.ContinueWith(
                    previous => Write(path, saveAction), TaskScheduler.Default);
            }
        }

        static void Write(string path, FileAction saveAction)
        {
            string tempPath = path + ".tmp";
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                using (FileStream stream = new FileStream(tempPath, FileMode.Create, FileAccess.Write, FileShare.None))
                {
                    saveAction(stream);
                }
                File.Move(tempPath, path, true);
            }
            catch (Exception e)
            {
                // There is no caller left to throw to; the old file, if any, is kept.
                Console.Error.WriteLine("EasyStorage: saving " + path + " failed: " + e.Message);
                try
                {
                    File.Delete(tempPath);
                }
                catch (Exception)
                {
                }
            }
        }

        static void WaitForWrites()
        {
            Task writes;
            lock (writeLock)
            {
                writes = pendingWrites;
            }
            writes.Wait();
        }

        string GetPath(string containerName, string fileName)
        {
            if (!IsReady)
                throw new InvalidOperationException("No save device is selected.");

            CheckName(containerName, "containerName");
            CheckName(fileName, "fileName");
            return Path.Combine(RootFolder, containerName, fileName);
        }

        static void CheckName(string name, string paramName)
        {
            if (string.IsNullOrEmpty(name) || name == "." || name == ".."
                || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                throw new ArgumentException("Not a valid file or folder name: " + name, paramName);
        }

        static bool TryCreateRoot()
        {
            try
            {
                Directory.CreateDirectory(RootFolder);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region IGameComponent, IUpdateable

        void IGameComponent.Initialize()
        {
        }

        bool IUpdateable.Enabled
        {
            get { return true; }
        }

        int IUpdateable.UpdateOrder
        {
            get { return 0; }
        }

        // Enabled and UpdateOrder never change, so these are never raised.
        event EventHandler<EventArgs> IUpdateable.EnabledChanged
        {
            add { }
            remove { }
        }

        event EventHandler<EventArgs> IUpdateable.UpdateOrderChanged
        {
            add { }
            remove { }
        }

        #endregion
    }

    /// <summary>
    /// The one save device all players share.
    /// </summary>
    public sealed class SharedSaveDevice : SaveDevice
    {
    }
}
