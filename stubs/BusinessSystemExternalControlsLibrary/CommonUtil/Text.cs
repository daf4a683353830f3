// Stand-in for the host's CommonUtil text service: texts and errors from the same English string
// table as DefaultConfigurationData, and the help file, a placeholder page shipped in Help\.
using System;
using System.Diagnostics;
using System.IO;
using BusinessSystemExternalControlsLibrary;

namespace PRIVEVEX.Noah.CommonUtil
{
    public enum HelpTextID
    {
        NOAH4GUIHelp
    }

    public static class Text
    {
        public static string Get(string key)
        {
            return DefaultConfigurationData.GetResourceByName(key);
        }

        public static void GetError(string key, out int id, out string title, out string text)
        {
            DefaultConfigurationData.GetEmbeddedError(key, out id, out title, out text, 1033);
        }

        /// <summary>
        /// Opens Help\{id}.html beside this assembly with the system's viewer; false when the file
        /// is missing or can't be opened.
        /// </summary>
        public static bool LoadHelpText(HelpTextID id)
        {
            string helpFile = Path.Combine(Path.GetDirectoryName(typeof(Text).Assembly.Location), "Help", id + ".html");
            if (!File.Exists(helpFile))
                return false;

            try
            {
                Process.Start(helpFile);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
