using System.Drawing.Printing;
using System.Windows.Forms;
using Syncfusion.Windows.Forms;
using Syncfusion.Windows.Forms.Diagram;
using Syncfusion.Windows.Forms.Diagram.Controls;

namespace Solvovo.Foundations.Modules.DocumentModule.Services
{       
    /// <summary>
    /// Stateless print helpers that act on whichever diagram is passed in.
    /// </summary>
    public static class DiagramPrinter
    {   
        public static void PageHeaderFooter(Diagram diagram)
        {
        }

        public static void PageBorders(Diagram diagram)
        {
        }

        #region Public Methods

        /// <summary>
        /// Page setup is run on the diagram before previewing or printing it.
        /// </summary>
        public static void PageSetup(Diagram diagram)
        {
        }



        public static void PrintPreview(Diagram diagram)
        {  
        }

        public static void Print(Diagram diagram)
        {
         }


        #endregion

    }
}
