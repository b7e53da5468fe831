/*
 * Builds a Word document whose body holds one paragraph per line of the source text, each
 * paragraph wrapping its line in a single run. Content is added inside the using block so it is
 * saved when the package is disposed.
 */
using System.Linq;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;

namespace _02_Book
{
    public class DocumentCreator1
    {
        /// <summary>
        /// Create a Word Document at the given path.
        /// </summary>
        public void CreateNewWordDocument(string document)
        {
            using (WordprocessingDocument newDocument = WordprocessingDocument.Create(document, WordprocessingDocumentType.Document))
            {
                MainDocumentPart mainDocumentPart = newDocument.AddMainDocumentPart();

                // The body must be created here, because the loop below appends to Document.Body.
                mainDocumentPart.Document =
                    new DocumentFormat.OpenXml.Wordprocessing.Document(
                        new DocumentFormat.OpenXml.Wordprocessing.Body());

                // The source file is read once for this loop; an empty file leaves the body with
                // no paragraphs.
                foreach (string txt in Data.Text)
                {
                    DocumentFormat.OpenXml.Wordprocessing.Paragraph paragraph = CreateParagraph(txt);
                    mainDocumentPart.Document.Body.Append(paragraph);
                }
            }
        }

        private DocumentFormat.OpenXml.Wordprocessing.Paragraph CreateParagraph(string str)
        {
            return new DocumentFormat.OpenXml.Wordprocessing.Paragraph(
                new DocumentFormat.OpenXml.Wordprocessing.Run(
                    new DocumentFormat.OpenXml.Wordprocessing.Text(str)));
        }
    }
}
