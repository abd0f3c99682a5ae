// Stand-in for Syncfusion Essential DocIO (Word documents: sections, paragraphs, text ranges, styles),
// written from the calls this project's code makes. Save writes a real Word (OOXML) document through
// the NuGet package DocumentFormat.OpenXml, whatever the file name's extension.
using System;
using System.Collections.Generic;
using System.Drawing;
using DocumentFormat.OpenXml;
using DocumentFormat.OpenXml.Packaging;
using W = DocumentFormat.OpenXml.Wordprocessing;

namespace Syncfusion.DocIO
{
    /// <summary>The format to save in; Doc and Docx both write an OOXML (Word 2007+) document.</summary>
    public enum FormatType { Doc = 0, Docx = 1 }
}

namespace Syncfusion.DocIO.DLS
{
    /// <summary>
    /// Only four of the library's built-in styles are defined here; Heading3 and the rest of the
    /// library's list are missing.
    /// </summary>
    public enum BuiltinStyle { Normal = 0, Title = 1, Heading1 = 2, Heading2 = 3 }
    /// <summary>
    /// Only None and Single are defined, unlike the library's border styles, which include Double
    /// and Dot among others.
    /// </summary>
    public enum BorderStyle { None = 0, Single = 1 }
    public enum PageBordersApplyType { AllPages = 0 }
    /// <summary>
    /// Only three alignments are defined; the library also has Justify, which this stub cannot
    /// express.
    /// </summary>
    public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2 }
    public static class PageSize { public static readonly SizeF Letter = new SizeF(612f, 792f); }

    public class WCharacterFormat
    {
        public string FontName { get; set; }
        public float FontSize { get; set; }
        public Color TextColor { get; set; }
        public bool Bold { get; set; }

        internal W.RunProperties ToRunProperties()
        {
            var rp = new W.RunProperties();
            if (FontName != null) rp.Append(new W.RunFonts { Ascii = FontName, HighAnsi = FontName, ComplexScript = FontName });
            if (Bold) rp.Append(new W.Bold());
            if (!TextColor.IsEmpty) rp.Append(new W.Color { Val = string.Format("{0:X2}{1:X2}{2:X2}", TextColor.R, TextColor.G, TextColor.B) });
            if (FontSize > 0) rp.Append(new W.FontSize { Val = ((int)Math.Round(FontSize * 2)).ToString() });
            return rp;
        }
    }

    public class WParagraphFormat
    {
        public HorizontalAlignment HorizontalAlignment { get; set; }
        /// <summary>Space after the paragraph, in points.</summary>
        public float AfterSpacing { get; set; }
        /// <summary>Line spacing as a multiple of single spacing (0 = single).</summary>
        public float LineSpacing { get; set; }

        internal W.StyleParagraphProperties ToProperties()
        {
            var pp = new W.StyleParagraphProperties();
            var spacing = new W.SpacingBetweenLines { After = ((int)(AfterSpacing * 20)).ToString() };
            if (LineSpacing > 0) { spacing.Line = ((int)(LineSpacing * 240)).ToString(); spacing.LineRule = W.LineSpacingRuleValues.Auto; }
            pp.Append(spacing);
            pp.Append(new W.Justification { Val = HorizontalAlignment == HorizontalAlignment.Center ? W.JustificationValues.Center : HorizontalAlignment == HorizontalAlignment.Right ? W.JustificationValues.Right : W.JustificationValues.Left });
            return pp;
        }
    }

    public class MarginsF { public float All { get; set; } = 72f; }
    public class Borders { public BorderStyle BorderType { get; set; } }

    public class WPageSetup
    {
        public MarginsF Margins { get; } = new MarginsF();
        public Borders Borders { get; } = new Borders();
        /// <summary>Page size in points.</summary>
        public SizeF PageSize { get; set; } = DLS.PageSize.Letter;
        public PageBordersApplyType PageBordersApplyType { get; set; }
    }

    public interface IWTextRange { WCharacterFormat CharacterFormat { get; } }
    /// <summary>
    /// The library's IWParagraph also has an ApplyStyle overload that takes a style name; this stub
    /// has only the BuiltinStyle one. A style made by AddParagraphStyle is written to the styles
    /// part but can't be applied to a paragraph through this interface.
    /// </summary>
    public interface IWParagraph { void ApplyStyle(BuiltinStyle style); IWTextRange AppendText(string text); }
    public interface IWSection { IWParagraph AddParagraph(); WPageSetup PageSetup { get; } }
    public interface IWParagraphStyle { WCharacterFormat CharacterFormat { get; } WParagraphFormat ParagraphFormat { get; } }
    /// <summary>
    /// The library's IWordDocument has many more members, such as Open, Sections and Styles; this
    /// stub can only add sections and styles, and save.
    /// </summary>
    public interface IWordDocument { IWSection AddSection(); IWParagraphStyle AddParagraphStyle(string name); void Save(string fileName); }

    public class WTextRange : IWTextRange
    {
        internal WTextRange(string text) { Text = text; }
        public string Text { get; private set; }
        public WCharacterFormat CharacterFormat { get; } = new WCharacterFormat();
    }

    public class WParagraph : IWParagraph
    {
        internal readonly List<WTextRange> Ranges = new List<WTextRange>();
        internal BuiltinStyle Style = BuiltinStyle.Normal;
        public void ApplyStyle(BuiltinStyle style) { Style = style; }
        public IWTextRange AppendText(string text) { var r = new WTextRange(text); Ranges.Add(r); return r; }
    }

    public class WSection : IWSection
    {
        internal readonly List<WParagraph> Paragraphs = new List<WParagraph>();
        public IWParagraph AddParagraph() { var p = new WParagraph(); Paragraphs.Add(p); return p; }
        public WPageSetup PageSetup { get; } = new WPageSetup();
    }

    public class WParagraphStyle : IWParagraphStyle
    {
        internal WParagraphStyle(string name) { Name = name; }
        public string Name { get; private set; }
        public WCharacterFormat CharacterFormat { get; } = new WCharacterFormat();
        public WParagraphFormat ParagraphFormat { get; } = new WParagraphFormat();
    }

    /// <summary>A Word document built in memory and written by Save.</summary>
    public class WordDocument : IWordDocument
    {
        readonly List<WSection> _sections = new List<WSection>();
        readonly List<WParagraphStyle> _styles = new List<WParagraphStyle>();

        public IWSection AddSection() { var s = new WSection(); _sections.Add(s); return s; }
        public IWParagraphStyle AddParagraphStyle(string name) { var st = new WParagraphStyle(name); _styles.Add(st); return st; }

        public void Save(string fileName) { Save(fileName, Syncfusion.DocIO.FormatType.Docx); }

        /// <summary>Writes the document (styles, sections with page size and margins, paragraphs, runs).</summary>
        public void Save(string fileName, Syncfusion.DocIO.FormatType formatType)
        {
            using (WordprocessingDocument doc = WordprocessingDocument.Create(fileName, WordprocessingDocumentType.Document))
            {
                MainDocumentPart main = doc.AddMainDocumentPart();
                var stylesPart = main.AddNewPart<StyleDefinitionsPart>();
                stylesPart.Styles = BuildStyles();
                stylesPart.Styles.Save();
                var body = new W.Body();
                for (int i = 0; i < _sections.Count; i++)
                {
                    WSection s = _sections[i];
                    foreach (WParagraph p in s.Paragraphs) body.Append(BuildParagraph(p));
                    W.SectionProperties sp = BuildSectionProperties(s.PageSetup);
                    // a section ends in the properties of its last paragraph; the last section's sit in the body
                    if (i < _sections.Count - 1) body.Append(new W.Paragraph(new W.ParagraphProperties(sp)));
                    else body.Append(sp);
                }
                main.Document = new W.Document(body);
                main.Document.Save();
            }
        }

        static W.Paragraph BuildParagraph(WParagraph p)
        {
            var para = new W.Paragraph(new W.ParagraphProperties(new W.ParagraphStyleId { Val = p.Style.ToString() }));
            foreach (WTextRange r in p.Ranges)
            {
                var run = new W.Run(r.CharacterFormat.ToRunProperties());
                string[] lines = (r.Text ?? "").Replace("\r\n", "\n").Split('\n');
                for (int i = 0; i < lines.Length; i++)
                {
                    if (i > 0) run.Append(new W.Break());
                    if (lines[i].Length > 0) run.Append(new W.Text(lines[i]) { Space = SpaceProcessingModeValues.Preserve });
                }
                para.Append(run);
            }
            return para;
        }

        static W.SectionProperties BuildSectionProperties(WPageSetup ps)
        {
            var twips = (uint)Math.Round(ps.Margins.All * 20);
            var sp = new W.SectionProperties(
                new W.PageSize { Width = (UInt32Value)(uint)Math.Round(ps.PageSize.Width * 20), Height = (UInt32Value)(uint)Math.Round(ps.PageSize.Height * 20) },
                new W.PageMargin { Top = (int)twips, Bottom = (int)twips, Left = twips, Right = twips, Header = 720, Footer = 720, Gutter = 0 });
            if (ps.Borders.BorderType != BorderStyle.None)
                sp.Append(new W.PageBorders(
                    new W.TopBorder { Val = W.BorderValues.Single, Size = 4 }, new W.LeftBorder { Val = W.BorderValues.Single, Size = 4 },
                    new W.BottomBorder { Val = W.BorderValues.Single, Size = 4 }, new W.RightBorder { Val = W.BorderValues.Single, Size = 4 }) { Display = W.PageBorderDisplayValues.AllPages });
            return sp;
        }

        W.Styles BuildStyles()
        {
            var styles = new W.Styles();
            styles.Append(Builtin("Normal", "Normal", null, 11, false, null, 0, true));
            styles.Append(Builtin("Title", "Title", "Calibri Light", 28, false, null, 10, false));
            styles.Append(Builtin("Heading1", "heading 1", "Calibri Light", 16, true, "2F5496", 6, false));
            styles.Append(Builtin("Heading2", "heading 2", "Calibri Light", 13, true, "2F5496", 4, false));
            foreach (WParagraphStyle st in _styles)
            {
                var s = new W.Style { Type = W.StyleValues.Paragraph, StyleId = st.Name.Replace(" ", "") };
                s.Append(new W.StyleName { Val = st.Name }, new W.BasedOn { Val = "Normal" }, st.ParagraphFormat.ToProperties());
                s.Append(new W.StyleRunProperties(CloneChildren(st.CharacterFormat.ToRunProperties())));
                styles.Append(s);
            }
            return styles;
        }

        static OpenXmlElement[] CloneChildren(OpenXmlElement e)
        {
            var list = new List<OpenXmlElement>();
            foreach (OpenXmlElement c in e.ChildElements) list.Add(c.CloneNode(true));
            return list.ToArray();
        }

        static W.Style Builtin(string id, string name, string font, int size, bool bold, string color, int afterPt, bool isDefault)
        {
            var s = new W.Style { Type = W.StyleValues.Paragraph, StyleId = id, Default = isDefault ? (OnOffValue)true : null };
            s.Append(new W.StyleName { Val = name });
            if (!isDefault) s.Append(new W.BasedOn { Val = "Normal" }, new W.NextParagraphStyle { Val = "Normal" }, new W.PrimaryStyle());
            s.Append(new W.StyleParagraphProperties(new W.SpacingBetweenLines { After = (afterPt * 20).ToString() }));
            var rp = new W.StyleRunProperties();
            if (font != null) rp.Append(new W.RunFonts { Ascii = font, HighAnsi = font });
            if (bold) rp.Append(new W.Bold());
            if (color != null) rp.Append(new W.Color { Val = color });
            rp.Append(new W.FontSize { Val = (size * 2).ToString() });
            s.Append(rp);
            return s;
        }
    }
}
