// Stand-in for BusinessSystemExternalControlsLibrary's DefaultConfigurationData: texts and error
// messages by key, from the one English string table Strings.txt. A line there is a key and its
// text, or, for an error, its key, id, title and text, separated by tabs.
using System.Collections.Generic;
using System.IO;

namespace BusinessSystemExternalControlsLibrary
{
    public static class DefaultConfigurationData
    {
        private static readonly Dictionary<string, string[]> _strings = LoadStrings();

        private static Dictionary<string, string[]> LoadStrings()
        {
            var strings = new Dictionary<string, string[]>();

            using (Stream stream = typeof(DefaultConfigurationData).Assembly.GetManifestResourceStream("BusinessSystemExternalControlsLibrary.Strings.txt"))
            using (var reader = new StreamReader(stream))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    string[] fields = line.Split('\t');
                    if (fields.Length > 1)
                        strings[fields[0]] = fields;
                }
            }

            return strings;
        }

        /// <summary>
        /// The text of the key; an unknown key comes back as itself.
        /// </summary>
        public static string GetResourceByName(string name)
        {
            string[] fields;
            return _strings.TryGetValue(name, out fields) ? fields[1] : name;
        }

        /// <summary>
        /// The table holds English only, so every language ID gets the English message. An unknown
        /// key gives id 0, an empty header and the key as message.
        /// </summary>
        public static void GetEmbeddedError(string key, out int id, out string header, out string message, int languageID)
        {
            string[] fields;
            if (_strings.TryGetValue(key, out fields) && fields.Length == 4)
            {
                id = int.Parse(fields[1]);
                header = fields[2];
                message = fields[3];
            }
            else
            {
                id = 0;
                header = string.Empty;
                message = key;
            }
        }
    }
}
