/*
 * Holds static names for the options file, the save file and the storage container, plus one
 * shared save device.
 */
using EasyStorage;

namespace MimeNex
{
    public class Global
    {
        //global values
        public static string fileName_options = "MimeNex Options";
        public static string fileName_saves = "MimeNex Game Save";
        public static string containerName = "MimeNex Data";
        public static IAsyncSaveDevice SaveDevice;

        public Global() { }
    }
}
