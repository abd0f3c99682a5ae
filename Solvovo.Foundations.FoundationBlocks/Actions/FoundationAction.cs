/*
 * Represents one configured action as plain state: a Guid id created at construction, a name, an
 * optional CSS id override, its ActionType, wizard, XML configuration and the Configured and
 * IsValid flags. No member checks these values or keeps them in step with each other; they are
 * read and written through property pairs.
 */
using System;
using System.Xml;

namespace Solvovo.Foundations.FoundationBlocks.Actions
{
    /// <summary>
    /// One configured action: its type, name, wizard and the context its wizard saved as XML.
    /// </summary>
    public class FoundationAction : IIdentifyable, INameable
    {
        private Guid _id;
        private string _name;
        private string _cssId;
        private ActionType _actionType;
        private IActionWizard _wizard;
        private XmlDocument _xmlActionConfig;
        private bool _configured;
        private bool _isValid;

        /// <summary>
        /// Each new action gets a fresh id; the Id setter lets a loaded action replace it.
        /// </summary>
        public FoundationAction()
        {
            _id = Guid.NewGuid();
        }

        public Guid Id
        {
            get { return _id; }
            set { _id = value; }
        }

        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        /// <summary>
        /// The id of the action's control in generated pages; the name in Pascal case unless set.
        /// </summary>
        public string CssId
        {
            // An explicit value wins. Otherwise a null name counts as empty, so the result is
            // never null on this path; for example, "order list" gives "OrderList".
            get { return _cssId ?? (_name ?? string.Empty).GetPascalCaseName(); }
            set { _cssId = value; }
        }

        public ActionType ActionType
        {
            get { return _actionType; }
            set { _actionType = value; }
        }

        public IActionWizard Wizard
        {
            get { return _wizard; }
            set { _wizard = value; }
        }

        public XmlDocument XmlActionConfig
        {
            get { return _xmlActionConfig; }
            set { _xmlActionConfig = value; }
        }

        public bool Configured
        {
            get { return _configured; }
            set { _configured = value; }
        }

        public bool IsValid
        {
            get { return _isValid; }
            set { _isValid = value; }
        }

        /// <summary>
        /// Returns null when no name has been set.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
    }
}
