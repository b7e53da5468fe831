/*
 * Exposes the text file's lines, reread from disk on every access.
 */
using System.IO;

namespace _02_Book
{
    public static class Data
    {
        public static string[] Text
        {
            get
            {
                return File.ReadAllLines(@"../../DeBelloGallico_LiberI.txt");
            }
        }
    }
}
