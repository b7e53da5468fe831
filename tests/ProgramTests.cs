/*
 * Checks the Word documents that the sample programs write. Most tests run a program as its own
 * process through dotnet, from a fresh temporary folder that Folder lays out, then open the
 * resulting .docx read-only and inspect its paragraphs, styles, image part or package properties.
 * Start only returns once the process has exited with code 0, and the caller must dispose the
 * document it opens. One test calls DocumentCreator1 in-process instead, so it swaps the current
 * directory and restores it afterwards. AssertPlain holds the shared expectation for unformatted
 * output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using _02_Book;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using Xunit;
using A = DocumentFormat.OpenXml.Drawing;

namespace Tests
{
    // Each program runs as its user starts it, its own Main in its own process, from a working directory
    // two levels below the folder that holds its text and picture, as bin/Debug stands below its project folder.
    public class ProgramTests
    {
        /// <summary>
        /// A small fixed byte array written as the picture, compared byte for byte after it comes
        /// back out of the document's image part.
        /// </summary>
        static readonly byte[] Picture = { 0xFF, 0xD8, 0xFF, 0xD9 };
        static readonly string[] Lines = { "A short heading", "A longer line of plain text, written only for this test." };

        static string Folder(params string[] lines)
        {
            // A random name under the temp path keeps each call's files apart from those of other
            // tests and runs.
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            string work = Path.Combine(root, "bin", "Debug");
            Directory.CreateDirectory(work);
            File.WriteAllLines(Path.Combine(root, "DeBelloGallico_LiberI.txt"), lines);
            File.WriteAllBytes(Path.Combine(root, "asterix-caesar_.jpg"), Picture);
            return work;
        }

        /// <summary>
        /// The program's dll must sit in the test output folder, because its path is built from
        /// AppContext.BaseDirectory.
        /// </summary>
        static WordprocessingDocument Start(string program, string work, string document)
        {
            var start = new ProcessStartInfo("dotnet") { WorkingDirectory = work };
            start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, program + ".dll"));
            using (Process process = Process.Start(start))
            {
                // ExitCode can only be read after the process has exited, so the wait must come
                // first.
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
            // The document is opened read-only (false), from the working directory that the
            // program wrote to.
            return WordprocessingDocument.Open(Path.Combine(work, document), false);
        }

        static void AssertPlain(WordprocessingDocument doc, string[] lines)
        {
            // Only direct Paragraph children of the body are counted, not paragraphs nested in
            // other elements.
            Paragraph[] paragraphs = doc.MainDocumentPart.Document.Body.Elements<Paragraph>().ToArray();
            // Comparing the sequences also checks count and order, so an extra or missing
            // paragraph fails.
            Assert.Equal(lines, paragraphs.Select(p => p.InnerText));
            Assert.All(paragraphs, p => Assert.Null(p.ParagraphProperties));
            // Single throws unless each paragraph has exactly one run, and that run must carry no
            // RunProperties.
            Assert.All(paragraphs, p => Assert.Null(p.Elements<Run>().Single().RunProperties));
        }

        [Fact]
        public void BasicWritesPlainFormattedAndBorderedParagraphs()
        {
            using (WordprocessingDocument doc = Start("01-Basic", Folder(), "Demo.docx"))
            {
                Paragraph[] p = doc.MainDocumentPart.Document.Body.Elements<Paragraph>().ToArray();
                Assert.Equal(new[] { "Welcome to TechDays/WPC 2009", "Welcome to TechDays/WPC 2009", "Hello, world" }, p.Select(x => x.InnerText));
                Assert.Null(p[0].ParagraphProperties);
                Assert.Equal(JustificationValues.Center, p[1].ParagraphProperties.Justification.Val.Value);
                Assert.Equal(VerticalTextAlignmentValues.Top, p[1].ParagraphProperties.TextAlignment.Val.Value);
                Assert.Equal("12", p[1].ParagraphProperties.Indentation.FirstLine.Value);
                // Assert.Single fails if any border other than the left one is present.
                LeftBorder border = Assert.IsType<LeftBorder>(Assert.Single(p[2].ParagraphProperties.ParagraphBorders.ChildElements));
                // The tuple checks style, size and colour in one assertion.
                Assert.Equal((BorderValues.Single, 24u, "4F81BD"), (border.Val.Value, border.Size.Value, border.Color.Value));
            }
        }

        [Fact]
        public void BookSetsPictureThenTitleOrFancyParagraphPerLine()
        {
            // Both strings are 50 characters long. heading has no capital letter, while fancy
            // starts with "F".
            string heading = new string('h', 49), fancy = "F" + new string('f', 49);
            // The trailing empty string gives an empty line, which appears as p[3].
            using (WordprocessingDocument doc = Start("02-Book", Folder(heading, fancy, ""), "DeBelloGallico_LiberI.docx"))
            {
                MainDocumentPart main = doc.MainDocumentPart;
                // The styles must appear in exactly this order.
                Assert.Equal(new[] { "Normal", "ParaFancy", "Title" }, main.StyleDefinitionsPart.Styles.Elements<Style>().Select(s => s.StyleId.Value));
                Paragraph[] p = main.Document.Body.Elements<Paragraph>().ToArray();
                Assert.Equal(4, p.Length);

                Assert.Equal(JustificationValues.Right, p[0].ParagraphProperties.Justification.Val.Value);
                // Embed holds a relationship id, which GetPartById resolves to the image part
                // inside the package.
                A.Blip blip = p[0].Elements<Run>().Single().Descendants<A.Blip>().Single();
                var bytes = new MemoryStream();
                using (Stream image = main.GetPartById(blip.Embed).GetStream())
                    image.CopyTo(bytes);
                Assert.Equal(Picture, bytes.ToArray());

                Assert.Equal("Title", p[1].ParagraphProperties.ParagraphStyleId.Val.Value);
                Assert.Equal(heading, p[1].Elements<Run>().Single().InnerText);

                Assert.Equal("ParaFancy", p[2].ParagraphProperties.ParagraphStyleId.Val.Value);
                Run[] runs = p[2].Elements<Run>().ToArray();
                // The fancy line is expected in two runs: "F", then the remaining 49 characters.
                Assert.Equal(new[] { "F", fancy.Substring(1) }, runs.Select(r => r.InnerText));
                Assert.NotNull(runs[0].RunProperties.Bold);
                Assert.Equal("32", runs[0].RunProperties.FontSize.Val.Value);
                Assert.Null(runs[1].RunProperties);

                Assert.Equal("Title", p[3].ParagraphProperties.ParagraphStyleId.Val.Value);
                // The empty line still yields a Title paragraph, but with no runs.
                Assert.Empty(p[3].Elements<Run>());
            }
        }

        [Fact]
        public void PlainCreatorWritesOnePlainParagraphPerLine()
        {
            string work = Folder(Lines), previous = Directory.GetCurrentDirectory();
            // The current directory is process-wide. The finally block restores it even if
            // CreateNewWordDocument throws.
            Directory.SetCurrentDirectory(work);
            try
            {
                new DocumentCreator1().CreateNewWordDocument("Plain.docx");
            }
            finally
            {
                Directory.SetCurrentDirectory(previous);
            }
            // The document is opened only after the directory is restored, so it is found by its
            // full path.
            using (WordprocessingDocument doc = WordprocessingDocument.Open(Path.Combine(work, "Plain.docx"), false))
                AssertPlain(doc, Lines);
        }

        [Fact]
        public void DocumentPropertiesWritesPackagePropertiesAndPlainText()
        {
            using (WordprocessingDocument doc = Start("03-DocumentProperties", Folder(Lines), "DocProps.docx"))
            {
                var props = doc.PackageProperties;
                Assert.Equal(
                    new[] { "Jordan", "Sample", "Caesar De Bello Gallico Latin", "This is a sample for TechDays/WPC 2009 conference", "First draft by Jordan", "Office OpenXML", "DocumentProperties Sample" },
                    new[] { props.Creator, props.Category, props.Keywords, props.Description, props.ContentStatus, props.Subject, props.Title });
                AssertPlain(doc, Lines);
            }
        }
    }
}
