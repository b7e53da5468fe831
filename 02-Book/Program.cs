/*
 * Program entry point that passes the file name "DeBelloGallico_LiberI.docx" to
 * DocumentCreator2.CreateNewWordDocument and ignores its arguments.
 */
namespace _02_Book
{
    internal class Program
    {
        private static void Main(string[] args)
        {
            var docCreator2 = new DocumentCreator2();
            docCreator2.CreateNewWordDocument("DeBelloGallico_LiberI.docx");
        }
    }
}
