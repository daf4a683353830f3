// Stand-in for BusinessSystemExternalControlsLibrary's Helper: text read from fixed-width byte
// fields of an action's data.
using System.Text;

namespace BusinessSystemExternalControlsLibrary.Implementation
{
    public static class Helper
    {
        /// <summary>
        /// The ASCII text of data[start, end), cut at the first NUL and trimmed.
        /// </summary>
        public static string ByteArrayToString(byte[] data, int start, int end)
        {
            string text = Encoding.ASCII.GetString(data, start, end - start);
            int nul = text.IndexOf('\0');
            if (nul >= 0)
                text = text.Substring(0, nul);

            return text.Trim();
        }
    }
}
