/*
 * Runs a modal wizard that builds a SearchActionContext over five pages: action name, root Thing,
 * search fields, result fields and details view. A change of root Thing is pushed into both field
 * selectors, and the last page fills the link-attribute drop-down from the current result
 * selections. Finish copies the selectors' fields and the details-view choices into the context,
 * and SaveActionConfiguration persists that context as XML. LoadActionConfiguration does the
 * reverse, setting the root Thing before the selected fields so that the selectors' lists exist
 * first.
 */
using System;
using System.Xml;
using System.Windows.Forms;

using Solvovo.Foundations.UI;
using Solvovo.Foundations.UI.Forms;
using Solvovo.Foundations.FoundationBlocks.Actions;
using Solvovo.Foundations.Modules.NameValidationServiceModule.Interface;
using Solvovo.Foundations.Persisters;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Actions.Contexts;
using Solvovo.Foundations.Resources;
using Solvovo.Foundations.Modules.ContextServiceModule.Interface.Services;
using Solvovo.Foundations.Actions.Wizards.UI;

namespace Solvovo.Foundations.Actions.Wizards {
	public partial class SearchActionConfigurationWizard: AfForm, IActionWizard {
		private IContextService _contextService;
		private INameValidationService _nameValidationService;
		/// <summary>
		/// Supplies the current name for name validation and the IsValid flag that decides whether
		/// a loaded configuration is shown in the pages.
		/// </summary>
		private FoundationAction _ownerAction;

		/// <summary>
		/// Replaced wholesale by LoadActionConfiguration; Finish overwrites only its search,
		/// results, details and link parts.
		/// </summary>
		private SearchActionContext _searchActionContext;

		/// <summary>
		/// Last root Thing given to both selectors; ThingSelector_SelectedThingChanged compares
		/// against it so repeated notifications for the same Thing do not reset them.
		/// </summary>
		private Thing _rootThing;

		public SearchActionConfigurationWizard( IContextService contextService, INameValidationService nameValidationService, FoundationAction ownerAction ) {

			_contextService = contextService;
			_nameValidationService = nameValidationService;
			_ownerAction = ownerAction;

			// Both field contexts start from SelectedFields(null), so the property returns a
			// usable object even if neither Finish nor a load happens.
			_searchActionContext = new SearchActionContext( contextService.Domain, new SelectableFieldsActionContext( new SelectedFields( null ) ),
				new SelectableFieldsActionContext( new SelectedFields( null ) ) );

			InitializeComponent();

			this.pictureBox1.Image = Images.Action;

			// display a list of possible root Things
			this._thingSelector.LoadData( _contextService );
			this._thingSelector.SelectedThingChanged += new EventHandler( ThingSelector_SelectedThingChanged );
			this._thingSelector.Dock = DockStyle.Fill;

			// Taken right after LoadData, so the selectors start with whatever Thing is selected
			// then, which may still be the designer's null.
			this._rootThing = this._thingSelector.SelectedThing;

			this._searchStuffSelector.RootThing = this._rootThing;
			this._resultsStuffSelector.RootThing = this._rootThing;

			this.wizardControl1.CancelButton.Click += new EventHandler( CancelButton_Click );

			// The name page starts with Next disabled; txtActionName_TextChanged enables it once
			// the text has a non-blank character.
			this.wizardControlScreen1.NextEnabled = false;

			// Replaces the designer's display member, which includes literal quote characters.
			ddAttributes.DisplayMember = "Name";
		}

		public SearchActionContext SearchActionContext {
			get { return _searchActionContext; }
			set { _searchActionContext = value; }
		}

		private void CancelButton_Click( object sender, EventArgs e ) {
			DialogResult = DialogResult.Cancel;
			Close();
		}

		private void ThingSelector_SelectedThingChanged( object sender, EventArgs e ) {
			// Acts only when a different Thing is chosen; both selectors then receive it and the
			// details page label shows its name.
			if ( _thingSelector.SelectedThing != _rootThing ) {
				_rootThing = _thingSelector.SelectedThing;

				_searchStuffSelector.RootThing = this._rootThing;
				_resultsStuffSelector.RootThing = this._rootThing;

				lblRootThing.Text = _rootThing.Name;
			};
		}

		/// <summary>
		/// If no DropDownItem is selected in the drop-down, the context's existing LinkScalar is
		/// left unchanged.
		/// </summary>
		private void wizardControl1_FinishButton_Click(object sender, EventArgs e) {

			_searchActionContext.SearchContext = new SelectableFieldsActionContext( _searchStuffSelector.SelectedFields );
			_searchActionContext.ResultsContext = new SelectableFieldsActionContext( _resultsStuffSelector.SelectedFields );

			_searchActionContext.HasDetailsView = chkDetailsView.Checked;

			// setup the details view to have radio operation and use the thing on the results
			Thing detailsThing = null;
			// Follows the Child chain of the first result field only, down to its last link; for a
			// first field A whose child is B, the details Thing is B's Thing. With no result
			// fields, the results root Thing is used.
			if ( _searchActionContext.ResultsContext.SelectedFields.SelectedFieldsList.Count > 0 ) {
				SelectedField currSelectedField = _searchActionContext.ResultsContext.SelectedFields.SelectedFieldsList[0];
				while ( currSelectedField != null ) {
					detailsThing = currSelectedField.Thing;
					currSelectedField = currSelectedField.Child;
				}
			} else {
				detailsThing = _searchActionContext.ResultsContext.SelectedFields.RootThing;
			}

			// The details context is built whether or not HasDetailsView is set.
			_searchActionContext.DetailsViewContext = new DetailsViewActionContext( detailsThing );
			_searchActionContext.DetailsViewContext.CreateEvents = true;
			_searchActionContext.DetailsViewContext.Mode = DetailsViewMode.Radio;
			_searchActionContext.DetailsViewContext.Buttons.Add( DetailsViewButtonAction.SpecialRadioButton, "Edit" );

			// set the linked scalar to be the selected item
			if ( this.ddAttributes.SelectedItem != null && this.ddAttributes.SelectedItem as DropDownItem != null )
				_searchActionContext.LinkScalar = ( ddAttributes.SelectedItem as DropDownItem ).Scalar;

			DialogResult = DialogResult.OK;
		}


		/// <summary>
		/// Fields are copied from the selectors only on Finish, so saving before Finish returns the
		/// loaded or initial context.
		/// </summary>
		public XmlDocument SaveActionConfiguration() {
			return ContextPersister.PersistSearchContext( _searchActionContext );
		}

		public void LoadActionConfiguration( XmlDocument configuration ) {

			// The context is replaced even when the owner action is not valid; only the page
			// controls are left untouched then.
			_searchActionContext = ContextPersister.LoadSearchContext( configuration, _contextService.Domain );

			if ( _ownerAction.IsValid ) {

				// need to do this first also to trigger the events to load the lists correctly
				_rootThing = _searchActionContext.SearchContext.SelectedFields.RootThing;
				_thingSelector.SelectedThing = _rootThing;
				_searchStuffSelector.RootThing = this._rootThing;
				_resultsStuffSelector.RootThing = this._rootThing;

				// once they are all loaded, then go setup the selected fields
				_searchStuffSelector.SelectedFields = _searchActionContext.SearchContext.SelectedFields;
				_resultsStuffSelector.SelectedFields = _searchActionContext.ResultsContext.SelectedFields;

				chkDetailsView.Checked = _searchActionContext.HasDetailsView;
				// Called directly so that the drop-down's Enabled state matches the loaded flag
				// even when Checked did not actually change.
				this.chkDetailsView_CheckStateChanged( chkDetailsView, new EventArgs() );
				lblRootThing.Text = _searchActionContext.ResultsContext.SelectedFields.RootThing.Name;

				LoadAttributeDropDown( _searchActionContext.ResultsContext.SelectedFields );
			}
		}

		/// <summary>
		/// Lists the root Thing's scalars by name, then the scalars of each link in each result
		/// field's Child chain, labelled with the relation path. The item whose scalar Id matches
		/// the stored LinkScalar is selected, and a later match overrides an earlier one.
		/// </summary>
		private void LoadAttributeDropDown( SelectedFields selectedFields ) {
			ddAttributes.Items.Clear();

			Scalar origScalar = _searchActionContext.LinkScalar;
			foreach ( Scalar scalar in selectedFields.RootThingScalarFields.Values ) {
				DropDownItem item = new DropDownItem( scalar, scalar.Name );
				this.ddAttributes.Items.Add( item );
				if ( origScalar != null && item.Scalar.Id == origScalar.Id ) {
					this.ddAttributes.SelectedItem = item;
				}
			}

			foreach ( SelectedField selected in selectedFields.SelectedFieldsList ) {
				SelectedField curr = selected;

				string relationStr = String.Empty;
				// Relation names add up along the chain; relations Owner then Address with scalar
				// City give "Owner > Address > City".
				while ( curr != null ) {
					if ( relationStr.Trim().Length > 0 ) {
						relationStr = relationStr + " > " + curr.Relation.Name;
					} else {
						relationStr = curr.Relation.Name;
					}

					foreach ( Scalar scalar in curr.ScalarFields.Values ) {
						DropDownItem item = new DropDownItem( scalar, relationStr + " > " + scalar.Name );
						this.ddAttributes.Items.Add( item );
						if ( origScalar != null && item.Scalar.Id == origScalar.Id ) {
							this.ddAttributes.SelectedItem = item;
						}
					}
					curr = curr.Child;
				}
			}

			// The first entry is the default when no stored link scalar matches a listed field
			// (with no result fields the list stays empty).
			if ( this.ddAttributes.SelectedItem == null && this.ddAttributes.Items.Count > 0 ) {
				ddAttributes.SelectedIndex = 0;
			}
		}

		public string ActionName {
			get { return txtActionName.Text; }
			set { txtActionName.Text = value; }
		}

		public Form WizardForm {
			get { return this; }
		}

		private void txtActionName_Validating( object sender, System.ComponentModel.CancelEventArgs e ) {
			// The service runs before the blank check, so it is called for blank names too;
			// setting e.Cancel keeps focus in the text box until the name passes.
			NameValidationError error = _nameValidationService.CheckNewName( _ownerAction.Name, txtActionName.Text, _ownerAction );
			if ( this.txtActionName.Text.Trim().Length == 0 ) {
				e.Cancel = true;
				this.lblActionName.Text = "Please give the Action a name.";
				this.lblActionName.Visible = true;
				return;
			}

			if ( error.HasError ) {
				e.Cancel = true;
				this.lblActionName.Text = error.Message;
				this.lblActionName.Visible = true;
				return;
			}

			this.lblActionName.Visible = false;
		}

		/// <summary>
		/// Any edit hides the previous validation message; only a blank name disables Next.
		/// </summary>
		private void txtActionName_TextChanged( object sender, EventArgs e ) {
			this.lblActionName.Visible = false;
			if ( this.txtActionName.Text.Trim().Length == 0 ) {
				this.wizardControlScreen1.NextEnabled = false;
			} else {
				this.wizardControlScreen1.NextEnabled = true;
			}
		}

		/// <summary>
		/// Blocks leaving the search-fields page unless the selector reports a scalar chosen from
		/// the root Thing.
		/// </summary>
		private void wizardControlScreen3_ValidatePage(object sender, System.ComponentModel.CancelEventArgs e) {
			if ( !_searchStuffSelector.RootThingScalarSelected ) {
				e.Cancel = true;
				AfMessageBox.Show( "You must select at least one attribute from the Root Thing to search on, or select a different Root Thing.", "",
					MessageBoxButtons.OK, MessageBoxIcon.Warning );
			}
		}

		private void chkDetailsView_CheckStateChanged( object sender, EventArgs e ) {
			this.ddAttributes.Enabled = this.chkDetailsView.Checked;
		}

		/// <summary>
		/// Runs each time the page is shown, so the list reflects the current result selections.
		/// </summary>
		private void wizardControlScreen6_PageLoad( object sender, EventArgs e ) {
			this.LoadAttributeDropDown( _resultsStuffSelector.SelectedFields );
		}

		private void wizardControlScreen3_PageLoad( object sender, EventArgs e ) {
			if ( this._thingSelector.SelectedThing != null ) {
				// Plural is formed by appending "s" to the Thing's name.
				this.wizardControlScreen3.Description = "Please select the attributes to use to find " + this._thingSelector.SelectedThing.Name + "s.";
			}
		}
	}
}
