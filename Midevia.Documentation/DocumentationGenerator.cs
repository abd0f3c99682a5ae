/*
 * Builds a Word document that describes the project held in the render context, then saves it to
 * disk as this generator's output. GenerateCode runs the work: CreateWordDoc fills one section
 * with a title, topic headings and a detail block for each domain Thing, and SaveWordDoc writes
 * the file under the base path. The saved file is then reported under the "Documentation" key.
 * Paragraphs are appended in call order, so the step order in CreateWordDoc is the heading order
 * in the output.
 */
using System.Collections.Generic;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.ExtensionMethods;
using Solvovo.Foundations.FoundationEngine;
using Solvovo.Foundations.Utilities.General;
using Syncfusion.DocIO;
using Syncfusion.DocIO.DLS;
using System;
using System.IO;
using System.Drawing;

namespace Midevia.Documentation
{
    public class DocumentationGenerator : CodeFoundationBase
    {
        private static readonly string TitleStyleName = "TitleStyle";
        private static readonly string HeadingStyleName = "HeadingStyle";
        private static readonly string BodyStyleName = "BodyStyle";
        /// <summary>
        /// Set by SetUpStyles each time a document is built, so they refer to styles registered in
        /// the most recent document.
        /// </summary>
        private IWParagraphStyle _titleStyle;
        private IWParagraphStyle _headingStyle;
        private IWParagraphStyle _bodyStyle;
        public static readonly string DocumentationThing = "";
        /// <summary>
        /// Appended to the project name to form the saved file name, so project "Shop" gives "Shop
        /// Documentation.doc".
        /// </summary>
        private static readonly string GeneratedFileNameEnding = " Documentation.doc";

        public DocumentationGenerator(CodeBroker codeBroker, RenderContext renderContext) : base(codeBroker, renderContext)
        {
            
        }

        /// <summary>
        /// Writes the document to disk as a side effect and returns a dictionary with one entry,
        /// keyed "Documentation", that lists the saved file.
        /// </summary>
        public override FileDictionary<string> GenerateCode()
        {
            var files = new FileDictionary<string>();
            var docfile = CreateWordDoc();
            // Saving comes before the summary is built because FileInfoExt wraps the path of the
            // file that now exists on disk.
            var docInfo = SaveWordDoc(docfile);

            var docFileSummary =
                new KeyValuePair<string, FileListSummary<string>>("Documentation",
                                                                  new FileListSummary<string>(new ErrorList<string>()));
            docFileSummary.Value.AddFile(docInfo);
            files.Add(docFileSummary);
            return files;
        }

        /// <summary>
        /// Only one section is added, so every paragraph from the Add methods lands in it in the
        /// order they are called below.
        /// </summary>
        private WordDocument CreateWordDoc()
        {
            var doc = new WordDocument();
            var section = doc.AddSection();
            // Styles are registered before any content is added, and the page setup applies to the
            // section as a whole.
            SetUpStyles(doc);
            FormatDocument(section);
            AddTitleTo(section);
            AddThingsAndRelationshipsTo(section);
            AddSecurityOverviewTo(section);
            AddScreensAndSecurityInfoTo(section);
            AddCodingConventionsTo(section);
            return doc;
        }

        private void AddTitleTo(IWSection section)
        {
            var paragraph = section.AddParagraph();
            paragraph.ApplyStyle(BuiltinStyle.Title);
            paragraph.AppendText(string.Format("{0} Application Documentation", _renderContext.ProjectName));
        }

        private void AddThingsAndRelationshipsTo(IWSection section)
        {
            var paragraph = section.AddParagraph();
            paragraph.ApplyStyle(BuiltinStyle.Heading1);
            paragraph.AppendText("Things");

            foreach (var thing in _renderContext.Domain.Things)
            {
                AppendThingDetailTo(section, thing);
            }
            
        }

        /// <summary>
        /// Writes a Heading2 paragraph for the Thing, then one plain paragraph that holds all its
        /// scalar fields, one per line.
        /// </summary>
        private static void AppendThingDetailTo(IWSection section, Thing thing)
        {
            var thingParagraph = section.AddParagraph();
            // The same spaced name is used in the heading and in the keys note, so both read the
            // same.
            var name = thing.Name.GetPascalCaseNameWithSpaces();
            thingParagraph.ApplyStyle(BuiltinStyle.Heading2);
            thingParagraph.AppendText(name);

            if (thing.ThingType == ThingType.Enumeration)
            {
                // Added to the heading paragraph itself, so an enumeration "Color" reads "Color -
                // List of Known Values".
                thingParagraph.AppendText(" - List of Known Values");
            }
            var scalarParagraph = section.AddParagraph();
            // The note about bold keys only appears when the Thing has at least one key, which
            // matches the only case where any field is bolded.
            if (thing.Keys.Count > 0)
            {
                scalarParagraph.AppendText("Note: Keys for " + name + " are in bold." + Environment.NewLine);
            }
            foreach (var scalar in thing.GetScalarFields())
            {
                var scalarValue = scalar.ToDetailedString() + Environment.NewLine;

                if (scalar.Key)
                {
                    // AppendText returns the new text range, so bold applies only to this field's
                    // line and not to the rest of the paragraph.
                    scalarParagraph.AppendText(scalarValue).CharacterFormat.Bold = true;
                }
                else
                {
                    scalarParagraph.AppendText(scalarValue);
                }
            }
        }

        private void AddSecurityOverviewTo(IWSection section)
        {
            var paragraph = section.AddParagraph();
            paragraph.ApplyStyle(BuiltinStyle.Heading1);
            paragraph.AppendText(string.Format("Security Overview for application {0}", _renderContext.ProjectName));
            var body = section.AddParagraph();
            body.ApplyStyle(BuiltinStyle.Normal);
            body.AppendText("here is the body for security");

        }

        /// <summary>
        /// Adds a Heading1 that includes the project name, followed by one Normal paragraph, in the
        /// same pattern as the security overview.
        /// </summary>
        private void AddScreensAndSecurityInfoTo(IWSection section)
        {
            var paragraph = section.AddParagraph();
            paragraph.ApplyStyle(BuiltinStyle.Heading1);
            paragraph.AppendText(string.Format("Screens and security title for application {0}", _renderContext.ProjectName));
            var body = section.AddParagraph();
            body.ApplyStyle(BuiltinStyle.Normal);
            body.AppendText("here is the body for screens and security");
        }


        /// <summary>
        /// Follows the same heading-plus-body pattern; it is the last section, so its text ends the
        /// document.
        /// </summary>
        private void AddCodingConventionsTo(IWSection section)
        {
            var paragraph = section.AddParagraph();
            paragraph.ApplyStyle(BuiltinStyle.Heading1);
            paragraph.AppendText(string.Format("Title for application coding conventions {0}", _renderContext.ProjectName));
            var body = section.AddParagraph();
            body.ApplyStyle(BuiltinStyle.Normal);
            body.AppendText("here is the body for coding conventions");
        }

        private static void FormatDocument(IWSection section)
        {
            // DocIO page measurements are in points, so 72 gives a one-inch margin on every side.
            section.PageSetup.Margins.All = 72;
            section.PageSetup.Borders.BorderType = BorderStyle.None;
            section.PageSetup.PageSize = PageSize.Letter;
            section.PageSetup.PageBordersApplyType = PageBordersApplyType.AllPages;
        }


        /// <summary>
        /// Registers three named paragraph styles in the given document and keeps references to
        /// them in the style fields. They share the Verdana font and differ in size (18, 14, 10),
        /// alignment and spacing after the paragraph.
        /// </summary>
        private void SetUpStyles(IWordDocument document)
        {
            _titleStyle = document.AddParagraphStyle(TitleStyleName);
            _titleStyle.CharacterFormat.FontName = "Verdana";
            _titleStyle.CharacterFormat.FontSize = 18;
            _titleStyle.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Center;
            _titleStyle.ParagraphFormat.AfterSpacing = 25;
            _titleStyle.CharacterFormat.TextColor = Color.Black;

            _headingStyle = document.AddParagraphStyle(HeadingStyleName);
            _headingStyle.CharacterFormat.FontName = "Verdana";
            _headingStyle.CharacterFormat.FontSize = 14;
            _headingStyle.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
            _headingStyle.ParagraphFormat.AfterSpacing = 10;
            _headingStyle.CharacterFormat.TextColor = Color.FromArgb(54, 95, 145);

            _bodyStyle = document.AddParagraphStyle(BodyStyleName);
            _bodyStyle.CharacterFormat.FontName = "Verdana";
            _bodyStyle.CharacterFormat.FontSize = 10;
            _bodyStyle.ParagraphFormat.HorizontalAlignment = HorizontalAlignment.Left;
            _bodyStyle.ParagraphFormat.AfterSpacing = 8;
            _bodyStyle.CharacterFormat.TextColor = Color.Black;
            _bodyStyle.ParagraphFormat.LineSpacing = 1.5f;
        }


        private FileInfoExt SaveWordDoc(IWordDocument doc)
        {
            // Built by plain concatenation, so BasePath "out" and ProjectName "Shop" give "out" +
            // separator + "Shop Documentation.doc"; an existing file at that path is passed
            // straight to Save.
            var path = _renderContext.BasePath + Path.DirectorySeparatorChar
                       + _renderContext.ProjectName + GeneratedFileNameEnding;
            doc.Save(path);
            return new FileInfoExt(CompileType.BinaryCommon,  new FileInfo(path));
        }

    }
}
