/*
 * Contract for a wizard that edits one named action in a Windows Forms form and saves or loads
 * that action's settings as an XML document.
 */
using System;
using System.Xml;
using System.Windows.Forms;

namespace Solvovo.Foundations.FoundationBlocks.Actions
{
    public interface IActionWizard
    {
        String ActionName
        {
            get;
            set;
        }

        Form WizardForm
        {
            get;
        }

        XmlDocument SaveActionConfiguration();
        void LoadActionConfiguration(XmlDocument configuration);
    }
}
