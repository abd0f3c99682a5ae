/*
 * Four-page wizard form that gathers the settings of a list action (its name, a root Thing, how
 * grid items link to other screens, a delete column, and add-new behaviour) and turns them into,
 * or reads them back from, an XML document through GridActionContext and ContextPersister. The
 * constructor hands the services to the Thing selector and the two add-new-screen pieces and fills
 * both screen dropdowns. When the chosen Thing changes, the field dropdown is refilled and the
 * add-new texts are renamed. Checkboxes and radio buttons show or hide their option panels. The
 * name is checked when focus leaves the box.
 */
using System;
using System.Windows.Forms;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;

namespace Solvovo.Foundations.Actions.Wizards
{
    using System.Xml;

    using Solvovo.Foundations.UI.Forms;

    public partial class GridActionWizard : AfForm, IActionWizard
    {
        readonly IContextService _contextService;
        readonly INameValidationService _nameValidationService;
        /// <summary>
        /// The action being configured: its Name is passed as the current name to the name check,
        /// and its IsValid decides whether a saved configuration is applied.
        /// </summary>
        readonly FoundationAction _ownerAction;
        

        public GridActionWizard(IContextService contextService, INameValidationService nameValidationService, FoundationAction ownerAction)
        {
            _contextService = contextService;
            _nameValidationService = nameValidationService;
            _ownerAction = ownerAction;
            InitializeComponent();

            // Subscribed before LoadData, so a selection change raised while loading still reaches
            // the handler.
            thingSelector1.SelectedThingChanged += thingSelector1_SelectedThingChanged;

            thingSelector1.LoadData(_contextService);

			addNewScreen1.NameValidationService = nameValidationService;
			addNewScreen1.ContextService = contextService;
			addNewScreen2.NameValidationService = nameValidationService;
			addNewScreen2.ContextService = contextService;
            LoadScreens();

            // The master screen is not listed, so the lists can be empty while Screens is not.
            if (ddGridItemScreen.Items.Count > 0)
            {
                // Both dropdowns are filled from the same loop in LoadScreens, so checking the
                // count of one covers the other.
                ddGridItemScreen.SelectedIndex = 0;
                ddAddNewDiffScreen.SelectedIndex = 0;
            }

			// A screen added from either piece reloads both dropdowns, keeping their current
			// selections.
			addNewScreen1.NewScreenAdded += addNewScreen_NewScreenAdded;
			addNewScreen2.NewScreenAdded += addNewScreen_NewScreenAdded;

            // Without this, Cancel would first run txtActionName_Validating, and a blank or
            // clashing name would block closing the wizard.
            wizardControl1.CancelButton.CausesValidation = false;
        }

        void addNewScreen_NewScreenAdded(object sender, EventArgs e)
        {
            LoadScreens();
        }

        void thingSelector1_SelectedThingChanged(object sender, EventArgs e)
        {
            // With no Thing selected, LoadScalars does nothing and the three texts below keep
            // their previous wording.
            LoadScalars(thingSelector1.SelectedThing);

            if (thingSelector1.SelectedThing != null)
            {
                chkAllowAddNew.Text = "Show a button to add a new " + thingSelector1.SelectedThing.Name;
                lblHowAdd.Text = "How would you like to add a new " +  thingSelector1.SelectedThing.Name + "?";
                lblAddNewDiffScreen.Text = "Which screen do you want to use to add a new " + thingSelector1.SelectedThing.Name + "?";
            }
        }

        public string ActionName
        {
            get { return txtActionName.Text; }
            // Setting the name raises TextChanged, so a non-blank value also enables Next on the
            // first page.
            set { txtActionName.Text = value; }
        }

        public Form WizardForm
        {
            get { return this; }
        }

        /// <summary>
        /// Each radio pair is stored as one flag: GridItemSelect false means the custom column was
        /// chosen, and AddNewUseDetailsView false means another screen was chosen.
        /// </summary>
        public XmlDocument SaveActionConfiguration()
        {
            var context = new GridActionContext();
            context.RootThing = thingSelector1.SelectedThing;
            context.UseDeleteColumn = chkDeleteColumn.Checked;
            context.UseGridItemLink = chkLinkGridItems.Checked;
            context.GridItemSelect = radUseSelectColum.Checked;
            // Screen and attribute ids are read even when linking or add-new is off; an empty
            // dropdown (no screen yet, a Thing without fields) gives Guid.Empty.
            context.GridItemScreenId = SelectedId(ddGridItemScreen.SelectedItem as Infrastructure.Interface.BusinessEntities.ScreenDocumentContainer);
            // The cast holds because LoadScalars binds this list to the Thing's scalar fields.
            context.GridItemAttributeId = ddThingScalars.SelectedItem == null ? Guid.Empty : ((Scalar) ddThingScalars.SelectedItem).Id;
            context.UseAddNew = chkAllowAddNew.Checked;
            context.AddNewUseDetailsView = radUseDetailsView.Checked;
            context.AddNewScreenId = SelectedId(ddAddNewDiffScreen.SelectedItem as Infrastructure.Interface.BusinessEntities.ScreenDocumentContainer);


            return ContextPersister.PersistGridContext(context);

        }

        static Guid SelectedId(Infrastructure.Interface.BusinessEntities.ScreenDocumentContainer screen)
        {
            // Guid.Empty stands for "no screen selected".
            return screen == null ? Guid.Empty : screen.Id;
        }

        /// <summary>
        /// The screen with that id, or null when it is gone (or none was chosen).
        /// </summary>
        Infrastructure.Interface.BusinessEntities.ScreenDocumentContainer GetScreen(Guid id)
        {
            Infrastructure.Interface.BusinessEntities.ScreenDocumentContainer screen;
            // When the id is not found, for example Guid.Empty saved from an empty dropdown,
            // TryGetValue leaves screen null.
            _contextService.Screens.TryGetValue(id, out screen);
            return screen;
        }

        public void LoadActionConfiguration(XmlDocument configuration)
        {
            // The configuration is always parsed, but when the owner action is not valid nothing
            // is applied and the form keeps its constructor defaults.
            var context = ContextPersister.LoadGridContext(configuration.FirstChild, _contextService.Domain);

            if (_ownerAction.IsValid)
            {
                // The Thing list is reloaded first, so the saved Thing is available to select.
                thingSelector1.LoadData(_contextService);
                thingSelector1.SelectedThing = context.RootThing;
                // Setting the selection raises no change event, so the field list is filled here.
                thingSelector1_SelectedThingChanged(thingSelector1, EventArgs.Empty);
                chkDeleteColumn.Checked = context.UseDeleteColumn;
                chkLinkGridItems.Checked = context.UseGridItemLink;
                radUseSelectColum.Checked = context.GridItemSelect;
                radCustomColumn.Checked = !context.GridItemSelect;
                // A screen deleted since saving resolves to null, which clears the selection.
                ddGridItemScreen.SelectedItem = GetScreen(context.GridItemScreenId);
                // The saved field id is looked up on the Thing just selected, whose fields were
                // bound by the handler call above.
                ddThingScalars.SelectedItem = thingSelector1.SelectedThing.GetScalar(context.GridItemAttributeId);
                chkAllowAddNew.Checked = context.UseAddNew;
                radUseDetailsView.Checked = context.AddNewUseDetailsView;
                radUseAnotherScreen.Checked = !context.AddNewUseDetailsView;
                ddAddNewDiffScreen.SelectedItem = GetScreen(context.AddNewScreenId);
                // Setting Checked in code raises no CheckStateChanged on Mono: the panels follow here.
                chkLinkGridItems_CheckStateChanged(chkLinkGridItems, EventArgs.Empty);
                chkAllowAddNew_CheckStateChanged(chkAllowAddNew, EventArgs.Empty);
            }
        }

        void wizardControlPage3_PageLoad(object sender, EventArgs e)
        {
            // This page's Thing is chosen on the previous page, and its Name is read here without
            // a null check.
            radCustomColumn.Text = "Use an attribute of " + thingSelector1.SelectedThing.Name + " as the link:";
            
        }

        void wizardControl1_CancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        void wizardControl1_FinishButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            Close();
        }

        void txtActionName_TextChanged(object sender, EventArgs e)
        {
            // Any edit hides the previous validation message until the next check.
            lblActionName.Visible = false;

            // A name of only spaces counts as empty, so Next stays disabled for it.
            if(txtActionName.Text.Trim().Length == 0)
            {
                wizardControlPage1.NextEnabled = false;
            }
            else
            {
                wizardControlPage1.NextEnabled = true;
            }
        }

        void chkLinkGridItems_CheckStateChanged(object sender, EventArgs e)
        {
            pnlGridItems.Visible = chkLinkGridItems.Checked;
        }

        /// <summary>
        /// Binds the field dropdown to the Thing's scalar fields, shown by Name; a null Thing
        /// leaves the current list unchanged.
        /// </summary>
        void LoadScalars(Thing thing)
        {
            if (thing != null)
            {
                ddThingScalars.DisplayMember = "Name";
                ddThingScalars.DataSource = thing.GetScalarFields();
                // A Thing without fields leaves the list empty and nothing selected.
                ddThingScalars.SelectedIndex = ddThingScalars.Items.Count > 0 ? 0 : -1;
            }
        }

        /// <summary>
        /// Rebuilds both screen lists from the context service, keeping every screen except master
        /// ones; for example, with a master screen A and screens B and C, each list becomes B, C.
        /// The selections taken before clearing are put back afterwards.
        /// </summary>
        void LoadScreens()
        {
            ddGridItemScreen.DisplayMember = "Name";
            ddAddNewDiffScreen.DisplayMember = "Name";

            var gridSelectedItem = ddGridItemScreen.SelectedItem;
            var addNewSelectedItem = ddAddNewDiffScreen.SelectedItem;

            ddGridItemScreen.Items.Clear();
            ddAddNewDiffScreen.Items.Clear();

            foreach (var screen in _contextService.Screens.Values)
            {
                if (!screen.IsMaster)
                {
                    ddGridItemScreen.Items.Add(screen);
                    ddAddNewDiffScreen.Items.Add(screen);
                }
            }

            ddGridItemScreen.SelectedItem = gridSelectedItem;
            ddAddNewDiffScreen.SelectedItem = addNewSelectedItem;
        }

        void radUseAnotherScreen_GroupCheckChanged(object sender, EventArgs e)
        {
            // The dropdown for a different screen is shown only while that option is checked.
            pnlAddNewDiffScreen.Visible = radUseAnotherScreen.Checked;
        }

        void chkAllowAddNew_CheckStateChanged(object sender, EventArgs e)
        {
            // Hides the whole add-new section, including the nested different-screen panel.
            pnlAddNew.Visible = chkAllowAddNew.Checked;
        }

        void txtActionName_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The service check runs before the blank check, but a blank name gets the blank
            // message first; e.Cancel keeps focus in the box until the name passes.
            var error = _nameValidationService.CheckNewName(_ownerAction.Name, txtActionName.Text, _ownerAction);

            if (txtActionName.Text.Trim().Length == 0)
            {
                e.Cancel = true;
                lblActionName.Text = "Please give the Action a name.";
                lblActionName.Visible = true;
            }
            else if (error.HasError)
            {
                e.Cancel = true;
                lblActionName.Text = error.Message;
                lblActionName.Visible = true;
            }
            else
            {
                lblActionName.Visible = false;
            }

        }

        
    }
}
