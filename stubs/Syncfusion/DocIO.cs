// Stand-in for Syncfusion Essential DocIO (Word documents), written through DocumentFormat.OpenXml,
// written from the calls this project's code makes; only the members it uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Syncfusion.DocIO
{
    public enum FormatType { Doc = 0 }
}

namespace Syncfusion.DocIO.DLS
{
    public enum BuiltinStyle { Normal = 0, Title = 1, Heading1 = 2, Heading2 = 3 }
    public enum BorderStyle { None = 0, Single = 1 }
    public enum PageBordersApplyType { AllPages = 0 }
    public enum HorizontalAlignment { Left = 0, Center = 1, Right = 2 }
    public static class PageSize { public static readonly SizeF Letter = new SizeF(612f, 792f); }
    public class WCharacterFormat { public string FontName { get; set; } public float FontSize { get; set; } public Color TextColor { get; set; } public bool Bold { get; set; } }
    public class WParagraphFormat { public HorizontalAlignment HorizontalAlignment { get; set; } public float AfterSpacing { get; set; } public float LineSpacing { get; set; } }
    public class MarginsF { public float All { get; set; } }
    public class Borders { public BorderStyle BorderType { get; set; } }
    public class WPageSetup
    {
        public MarginsF Margins { get; } = new MarginsF();
        public Borders Borders { get; } = new Borders();
        public SizeF PageSize { get; set; }
        public PageBordersApplyType PageBordersApplyType { get; set; }
    }
    public interface IWTextRange { WCharacterFormat CharacterFormat { get; } }
    public interface IWParagraph { void ApplyStyle(BuiltinStyle style); IWTextRange AppendText(string text); }
    public interface IWSection { IWParagraph AddParagraph(); WPageSetup PageSetup { get; } }
    public interface IWParagraphStyle { WCharacterFormat CharacterFormat { get; } WParagraphFormat ParagraphFormat { get; } }
    public interface IWordDocument { IWSection AddSection(); IWParagraphStyle AddParagraphStyle(string name); void Save(string fileName); }
    public class WTextRange : IWTextRange { public string Text; public WCharacterFormat CharacterFormat { get; } = new WCharacterFormat(); }
    public class WParagraph : IWParagraph
    {
        public BuiltinStyle Style; public readonly List<WTextRange> Ranges = new List<WTextRange>();
        public void ApplyStyle(BuiltinStyle style) { Style = style; }
        public IWTextRange AppendText(string text) { var r = new WTextRange { Text = text }; Ranges.Add(r); return r; }
    }
    public class WSection : IWSection
    {
        public readonly List<WParagraph> Paragraphs = new List<WParagraph>();
        public IWParagraph AddParagraph() { var p = new WParagraph(); Paragraphs.Add(p); return p; }
        public WPageSetup PageSetup { get; } = new WPageSetup();
    }
    public class WParagraphStyle : IWParagraphStyle
    {
        public string Name; public WCharacterFormat CharacterFormat { get; } = new WCharacterFormat(); public WParagraphFormat ParagraphFormat { get; } = new WParagraphFormat();
    }
    public class WordDocument : IWordDocument
    {
        public readonly List<WSection> Sections = new List<WSection>();
        public readonly List<WParagraphStyle> Styles = new List<WParagraphStyle>();
        public IWSection AddSection() { var s = new WSection(); Sections.Add(s); return s; }
        public IWParagraphStyle AddParagraphStyle(string name) { var st = new WParagraphStyle { Name = name }; Styles.Add(st); return st; }
        // Writes the text content (one paragraph per line); a real .doc writer is out of scope.
        public void Save(string fileName)
        {
            var sb = new System.Text.StringBuilder();
            foreach (var sec in Sections) foreach (var p in sec.Paragraphs) { foreach (var r in p.Ranges) sb.Append(r.Text); sb.AppendLine(); }
            System.IO.File.WriteAllText(fileName, sb.ToString());
        }
    }
}
