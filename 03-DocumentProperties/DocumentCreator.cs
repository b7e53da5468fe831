/*
 * Creates a Word package at the given path, sets its core package properties, then fills the body
 * with one paragraph per string in Data.Text. Everything is written when the using block disposes
 * the package, so all changes must happen inside it.
 */
using System.Linq;
using _02_Book;
using DocumentFormat.OpenXml;
using System.IO;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace _03_DocumentProperties
{
    class DocumentCreator
    {
        public void CreateNewWordDocument(string document)
        {
            using (WordprocessingDocument wordProcessingDocument =
                WordprocessingDocument.Create(document, WordprocessingDocumentType.Document))
            {
                // A newly created package has no main part, so it must be added before its
                // Document can be set.
                MainDocumentPart mainDocumentPart = wordProcessingDocument.AddMainDocumentPart();

                // Set standard Document properties
                wordProcessingDocument.PackageProperties.Creator = "Jordan";
                wordProcessingDocument.PackageProperties.Category = "Sample";
                wordProcessingDocument.PackageProperties.Keywords = 
                    "Caesar De Bello Gallico Latin";
                wordProcessingDocument.PackageProperties.Description = 
                    "This is a sample for TechDays/WPC 2009 conference";
                wordProcessingDocument.PackageProperties.ContentStatus = 
                    "First draft by Jordan";
                wordProcessingDocument.PackageProperties.Subject = "Office OpenXML";
                wordProcessingDocument.PackageProperties.Title = "DocumentProperties Sample";

                // The empty Body is created here because the loop below appends to Document.Body.
                mainDocumentPart.Document =
                    new Document(
                        new Body());

                string[] paragraphs = Data.Text;

                // Paragraphs keep the array's order; an empty array leaves an empty body.
                foreach (string str in paragraphs)
                {
                    Paragraph p = CreateParagraph(str);
                    mainDocumentPart.Document.Body.Append(p);
                }
            }
        }

        private Paragraph CreateParagraph(string str)
        {
            // Each string becomes one unformatted run holding one text element.
            Paragraph p = new Paragraph(new Run(new Text(str)));
            return p;
        }
    }
}
