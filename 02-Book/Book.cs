/*
 * Builds a Word document with the Open XML SDK. It creates the package, adds a style part with
 * three paragraph styles, and embeds a JPEG read from disk as an image part. It then writes a
 * body: first a right-aligned paragraph with the picture inline, then one paragraph per string in
 * Data.Text. The image's relationship id, taken when the part is added, is passed into GetDrawing
 * so the picture refers to that part. The package is written when the outer using block disposes
 * the document.
 */
using System;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Wordprocessing;
using System.IO;
using DW = DocumentFormat.OpenXml.Drawing.Wordprocessing;
using DocumentFormat.OpenXml;
using PIC = DocumentFormat.OpenXml.Drawing.Pictures;
using A = DocumentFormat.OpenXml.Drawing;

namespace _02_Book
{
	
	public class DocumentCreator2
	{
		public void CreateNewWordDocument(string document)
		{
			using (WordprocessingDocument doc = WordprocessingDocument.Create(document, WordprocessingDocumentType.Document))
			{
				MainDocumentPart main = doc.AddMainDocumentPart();

				// Create & Add New Part StyleDefinitionsPart
				// This enures our other "Styles" will render properly. If you do not add this part, say hello
				// to Times New Roman Font everywhere:  
				StyleDefinitionsPart stylePart = main.AddNewPart<StyleDefinitionsPart>();
				// The style ids set here ("Normal", "ParaFancy", "Title") are the values that
				// GetPropertiesForStyle later puts into each paragraph.
				stylePart.Styles = GetStyles();


				// Create and add a default image part , set the image file name.  
				ImagePart imgPartCaesar = main.AddImagePart(ImagePartType.Jpeg);
				// This relationship id is what the blip's Embed attribute in GetDrawing must carry
				// for Word to find the image bytes.
				string relationShipIdImageCaesar = main.GetIdOfPart(imgPartCaesar);

				using (BinaryWriter writer =
										new BinaryWriter(imgPartCaesar.GetStream()))
				{
					// The path is relative to the process's working directory, and ReadAllBytes
					// throws if the file is absent, which stops the whole document from being
					// built.
					writer.Write(System.IO.File.ReadAllBytes(@"../../asterix-caesar_.jpg"));
					writer.Flush();
				};

				// Add Document, Add Body.
				main.Document = new Document(new Body());
				Body bod = main.Document.Body;

				// A single run holds the drawing, and the paragraph's right justification is what
				// places the inline picture at the right margin.
				Paragraph ImageParagraph = new Paragraph(
										  new ParagraphProperties(
											  new Justification() { Val = JustificationValues.Right }),
										  new Run(GetDrawing(relationShipIdImageCaesar))
											  ); // Here directly we are adding image details inside paragraph	 

				bod.Append(ImageParagraph);


				foreach (string str in Data.Text)
				{
					Paragraph paragraph;

					// For example, "Chapter One" (11 characters) becomes a Title, while a
					// 120-character passage becomes ParaFancy; a string of exactly 50 characters
					// also goes to ParaFancy.
					if (str.Length < 50)
						paragraph = CreateParagraphFirstLetterBold(str, "Title");
					else
						paragraph = CreateParagraphFirstLetterBold(str, "ParaFancy");
					bod.Append(paragraph);
				}


			}
		}

		/// <summary>
		/// Normal is the default style, and both other styles are based on it. ParaFancy has a
		/// first-line indent of 220 twentieths of a point (11 pt), text justified on both sides,
		/// 300 twips (15 pt) after each paragraph, and single line spacing (240 with Auto). Title
		/// adds a 1 pt bottom border (size in eighths of a point) with 4 pt gap, and 52 half-points
		/// (26 pt) text with kerning from 14 pt.
		/// </summary>
		private Styles GetStyles()
		{
			Styles styles = new Styles(
				new Style(
						new StyleName() { Val = "Normal" },
						new PrimaryStyle()
					) { Type = StyleValues.Paragraph, StyleId = "Normal", Default = true },

				new Style(
						new StyleName() { Val = "ParaFancy" },
						new BasedOn() { Val = "Normal" },
						new NextParagraphStyle() { Val = "ParaFancy" },
						new PrimaryStyle(),
						new StyleParagraphProperties(
							new Indentation() { FirstLine = "220" },
							new Justification() { Val = JustificationValues.Both },
							new SpacingBetweenLines() { After = "300", Line = "240", LineRule = LineSpacingRuleValues.Auto },
							new WidowControl()
						)
					) { Type = StyleValues.Paragraph, StyleId = "ParaFancy" },

				new Style(
						new StyleName() { Val = "Title" },
						new BasedOn() { Val = "Normal" },
						new NextParagraphStyle() { Val = "Normal" },
						new LinkedStyle() { Val = "TitleChar" },
						new PrimaryStyle(),
						new StyleParagraphProperties(
							new ParagraphBorders(
							new BottomBorder()
							{
								Val = BorderValues.Single,
								Color =
								"4F81BD",
								Size =
								8U,
								Space =
								4U
							}
							),
							new SpacingBetweenLines() { After = "300", Line = "240", LineRule = LineSpacingRuleValues.Auto },
							new ContextualSpacing()
							),
						new StyleRunProperties(
							new Color() { Val = "17365D" },
							new Spacing() { Val = 5 },
							new Kern() { Val = 28U },
							new FontSize() { Val = "52" },
							new FontSizeComplexScript() { Val = "52" }
					)

				) { Type = StyleValues.Paragraph, StyleId = "Title" }


			);


			return styles;
		}

		/// <summary>
		/// Puts the whole string into one unformatted run under the given paragraph style.
		/// </summary>
		private Paragraph CreateParagraph(string str, string style)
		{
			Paragraph p = new Paragraph(
				
					GetPropertiesForStyle(style),
					new Run(new Text(str))
				);

			return p;
		}

		private Paragraph CreateParagraphFirstLetterBold(string str, string style)
		{
			Paragraph p = new Paragraph(
				   GetPropertiesForStyle(style)
			   );

			// An empty string yields a paragraph that carries only its style, with no run.
			if (str.Length == 0)
				return p;

			// Only ParaFancy paragraphs of two or more characters get the split initial; titles
			// and one-character strings stay as one plain run.
			if (str.Length == 1 || style != "ParaFancy")
			{
		
				p.Append(new Run(new Text(str)));
				
				return p;
			}
			else
			{
				// For "Gallia est omnis", "G" goes into a bold run at 32 half-points (16 pt) and
				// "allia est omnis" into a plain run after it.
				string initialChar = str[0].ToString();
				string restOfText = str.Substring(1);

				p.Append(
							   new Run(
								new RunProperties(
								new Bold(), new FontSize() { Val = "32" }
									
								   ),
								new Text(initialChar)
									
								   ),
								  new Run(
								   new Text(restOfText)
								   )
							   );

				return p;

			}
		}

		public ParagraphProperties GetPropertiesForStyle(string StyleName)
		{
			// The Val must equal a StyleId defined in GetStyles for the paragraph to pick up that
			// style's formatting.
			ParagraphProperties pProp = new ParagraphProperties(
					new ParagraphStyleId() { Val = StyleName }
				);
			return pProp;
		}


		public Drawing GetDrawing(string ImageId)
		{
			// Sizes are in EMUs (914400 per inch), so the picture is about 1.0 by 1.73 inches. The
			// inline extent and the Transform2D extents hold the same numbers. The bottom effect
			// extent of 457200 EMUs (half an inch) reserves room for the reflection drawn beneath
			// the image. The transform mirrors the picture horizontally. The reflection's
			// direction of 5400000 is 90 degrees in 60000ths of a degree, and its opacities are in
			// thousandths of a percent.
			Drawing drawing = new Drawing(
							new DW.Inline(
								new DW.Extent() { Cx = 915749, Cy = 1581150 },
								new DW.EffectExtent()
								{
									LeftEdge = 38100L,
									TopEdge = 0L,
									RightEdge = 17701L,
									BottomEdge = 457200L
								},

								new DW.DocProperties()
								{
									Id = 2U,
									Name = "Julius Caesar",
									Description = "Julius Caesar"
								},

								  new DW.NonVisualGraphicFrameDrawingProperties(
										 new A.GraphicFrameLocks() { NoChangeAspect = true })

								   ,
								  new A.Graphic(
											new A.GraphicData(
												new PIC.Picture(
												   new PIC.NonVisualPictureProperties(
													   new PIC.NonVisualDrawingProperties()
													   {
														   Id = 0U,
														   Name = "asterix-caesar_.jpg"
													   },
													  new PIC.NonVisualPictureDrawingProperties()
												   ),

											   new PIC.BlipFill(
													new A.Blip()
													{
														Embed = ImageId,
														CompressionState =
														A.BlipCompressionValues.Print
													},                                 
												   new A.Stretch(
														 new A.FillRectangle()
												   )
											   ),
												new PIC.ShapeProperties( //SHAPE
													new A.Transform2D(
														new A.Offset() { X = 0L, Y = 0L },
														new A.Extents() { Cx = 915749, Cy = 1581150 }
														) //TRANSFORM2D
													{ HorizontalFlip = true },
													new A.PresetGeometry(
														new A.AdjustValueList(
															new A.ShapeGuide() //SHAPEGUIDE
															{
																Name = "adj",
																Formula = "val 8594"
															}
														)
													)
													{ Preset = A.ShapeTypeValues.RoundRectangle },
													new A.SolidFill(
														new A.RgbColorModelHex(
															new A.Shade() { Val = 85000 }
														)
														{ Val = "FFFFFF" }
													),
													new A.Outline(
														new A.NoFill()
														),
													new A.EffectList(
														new A.Reflection() //REFLECTION
														{
															BlurRadius = 12700L,
															StartOpacity = 38000,
															EndPosition = 28000,
															Distance = 5000L,
															Direction = 5400000,
															VerticalRatio = -100000,
															Alignment = A.RectangleAlignmentValues.BottomLeft,
															RotateWithShape = false
														}
													)
												)
											 )
										  )
							{ Uri = "http://schemas.openxmlformats.org/drawingml/2006/picture" }
								  )
						)
						{
							// Zero distances leave no extra gap between the inline picture and
							// surrounding text.
							DistanceFromTop = 0U,
							DistanceFromBottom = 0U,
							DistanceFromLeft = 0U,
							DistanceFromRight = 0U
						}
					);

			return drawing;
		}

	}

	


}
