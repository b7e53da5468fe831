/*
 * Builds a Word .docx file with the Open XML SDK. Main passes a file name to DocumentCreator,
 * which creates the package and its main part, gives the document an empty body, and then appends
 * three paragraphs in order: plain text, centered and indented text, and text with a left border.
 * Each paragraph comes from its own helper, which returns it unattached so that the caller decides
 * where it goes.
 */
using System;
using System.IO;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;

namespace _01_Basic
{
    class Program
    {
        static void Main(string[] args)
        {
            DocumentCreator DC = new DocumentCreator();
            DC.CreateNewWordDocument("Demo.docx");
        }
    }

    class DocumentCreator
    {
        public void Create()
        {
        }

        public void CreateNewWordDocument(string document)
        {
            // Disposing the package at the end of the using block saves it to disk.
            using (WordprocessingDocument PackageDoc =
                    WordprocessingDocument.Create(document, WordprocessingDocumentType.Document))
            {
                MainDocumentPart MainDocumentPart = PackageDoc.AddMainDocumentPart();

                // The body must exist before the Append calls below, because they dereference
                // Document.Body.
                MainDocumentPart.Document = new Document(new Body());

                Paragraph p = null;

                p = CreateSimpleParagraph();
                MainDocumentPart.Document.Body.Append(p);

                p = CreateFormattedParagraph();
                MainDocumentPart.Document.Body.Append(p);

                p = CreateBorderParagraph();
                MainDocumentPart.Document.Body.Append(p);

            }
        }

        private Paragraph CreateSimpleParagraph()
        {
            Paragraph p = new Paragraph(
                    new Run(new Text("Welcome to TechDays/WPC 2009")));
            return p;
        }

        private Paragraph CreateFormattedParagraph()
        {
            // The properties are passed to the constructor so they come first in the paragraph,
            // ahead of the run appended later, as the schema's element order requires.
            Paragraph p = new Paragraph(new ParagraphProperties());

            p.ParagraphProperties.TextAlignment = new TextAlignment();
            p.ParagraphProperties.TextAlignment.Val =
                VerticalTextAlignmentValues.Top;
            p.ParagraphProperties.Justification = new Justification();
            p.ParagraphProperties.Justification.Val =
                JustificationValues.Center;
            p.ParagraphProperties.Indentation = new Indentation();
            // Indentation is measured in twentieths of a point, so 12 gives a 0.6 pt first-line
            // indent.
            p.ParagraphProperties.Indentation.FirstLine = "12";

            Run r = new Run(new Text("Welcome to TechDays/WPC 2009"));
            p.Append(r);

            return p;
        }

        private Paragraph CreateBorderParagraph()
        {
            Paragraph p = new Paragraph(new ParagraphProperties());
            p.ParagraphProperties.ParagraphBorders = new ParagraphBorders();
            p.ParagraphProperties.ParagraphBorders.LeftBorder =
                new LeftBorder();
            // Border width is measured in eighths of a point, so 24 gives 3 pt. The color is a hex
            // RGB string.
            p.ParagraphProperties.ParagraphBorders.LeftBorder.Size = 24;
            p.ParagraphProperties.ParagraphBorders.LeftBorder.Val =
                BorderValues.Single;
            p.ParagraphProperties.ParagraphBorders.LeftBorder.Color = "4F81BD";

            p.Append(new Run(new Text("Hello, world")));

            return p;
        }
    }
}
