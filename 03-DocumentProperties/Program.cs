/*
 * Entry point that writes DocProps.docx to the current working directory.
 */
namespace _03_DocumentProperties
{
    class Program
    {
        static void Main(string[] args)
        {
            DocumentCreator creator = new DocumentCreator();
            creator.CreateNewWordDocument("DocProps.docx"); 
        }
    }
}
