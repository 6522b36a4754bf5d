// Replacement of outside code: Norrovia.Core.Helpers.TextFileHelper, with the one member that the
// connector test tool calls.
using System.IO;
using System.Text;

namespace Norrovia.Core.Helpers
{
    public static class TextFileHelper
    {
        /// <summary>
        /// Writes or appends the text, creating the folder when it is missing.
        /// </summary>
        public static void WriteTextFile(string text, string path, bool append, Encoding encoding)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            using (var writer = new StreamWriter(path, append, encoding))
            {
                writer.Write(text);
            }
        }
    }
}
