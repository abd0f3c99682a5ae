using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DocumentModule.Services
{       
    /// <summary>
    /// Stateless print helpers that act on whichever diagram is passed in; the page settings live
    /// in the diagram's model, so they are kept from one call to the next.
    /// </summary>
    public static class DiagramPrinter
    {   
        /// <summary>
        /// The header shows the document's name, the footer the date printed.
        /// </summary>
        public static void PageHeaderFooter(Diagram diagram)
        {
            HeaderFooterData data = diagram.Model.HeaderFooterData;
            Control document = diagram.Parent;
            data.Header.Visible = true;
            data.Header.Text = document != null && !string.IsNullOrEmpty(document.Text) ? document.Text : diagram.Model.Name;
            data.Header.FontStyle.Size = 14f;
            data.Header.FontStyle.Bold = true;
            data.Footer.Visible = true;
            data.Footer.Text = System.DateTime.Now.ToString("D");
            data.Footer.FontStyle.Size = 8f;
        }

        public static void PageBorders(Diagram diagram)
        {
            diagram.Model.PageBorderStyle.Visible = true;
            diagram.Model.PageBorderStyle.Color = System.Drawing.Color.DimGray;
            diagram.Model.PageBorderStyle.Width = 2f;
        }

        #region Public Methods

        /// <summary>
        /// Page setup is run on the diagram before previewing or printing it.
        /// </summary>
        public static void PageSetup(Diagram diagram)
        {
            using (PageSetupDialog dialog = new PageSetupDialog())
            {
                dialog.Document = diagram.PrintDocument;
                dialog.ShowDialog();
            }
        }



        public static void PrintPreview(Diagram diagram)
        {  
            PageHeaderFooter(diagram);
            PageBorders(diagram);
            using (PrintPreviewDialog dialog = new PrintPreviewDialog())
            {
                // Mono's preview shows no page for a document previewed before: a fresh one each time,
                // with the page settings kept.
                PrintDocument document = diagram.CreatePrintDocument();
                document.DefaultPageSettings = diagram.PrintDocument.DefaultPageSettings;
                dialog.Document = document;
                dialog.Size = new System.Drawing.Size(800, 700);
                dialog.ShowDialog();
            }
        }

        public static void Print(Diagram diagram)
        {
            PageHeaderFooter(diagram);
            PageBorders(diagram);
            using (PrintDialog dialog = new PrintDialog())
            {
                dialog.Document = diagram.PrintDocument;
                dialog.UseEXDialog = true;
                if (dialog.ShowDialog() == DialogResult.OK)
                    diagram.PrintDocument.Print();
            }
         }


        #endregion

    }
}
