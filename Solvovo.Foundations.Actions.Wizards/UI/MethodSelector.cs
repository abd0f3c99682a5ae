/*
 * A user control for picking method decorators: the AvailableMethods list is shown as tree nodes,
 * each tagged with its decorator, and the user moves nodes into a list box with the arrow buttons
 * or by double-clicking. Picked nodes are kept in a dictionary keyed by their display path, which
 * blocks duplicates and is the source from which SelectedMethods is rebuilt on every read. Setting
 * SelectedMethods selects matching tree nodes and runs the same add handler as the right-arrow
 * button, so AvailableMethods must be set first or nothing will match. Resize and dock events
 * refit the tree, list and buttons to the parent.
 */
using System;
using System.Collections.Generic;

using System.Drawing;
using System.Windows.Forms;

using Solvovo.Foundations.Resources;
using Solvovo.Foundations.Infrastructure.Interface;
using Solvovo.Foundations.FoundationBlocks;
using Solvovo.Foundations.Infrastructure.Interface.BusinessEntities;

namespace Solvovo.Foundations.Actions.Wizards.UI
{
	/// <summary>
	/// Pairs the path text shown in the list box with the tree node it came from; the list box
	/// displays Name, and the node's Tag carries the decorator.
	/// </summary>
	class ListBoxItem
	{
		private string _name = null;
		private Syncfusion.Windows.Forms.Tools.TreeNodeAdv _node = null;

		public string Name
		{
			get
			{
				return _name;
			}
			set
			{
				_name = value;
			}
		}

		public Syncfusion.Windows.Forms.Tools.TreeNodeAdv Node
		{
			get
			{
				return _node;
			}
		}

		public ListBoxItem( string name, Syncfusion.Windows.Forms.Tools.TreeNodeAdv node )
		{
			_name = name;
			_node = node;
		}
	}

	public class MethodSelector : System.Windows.Forms.UserControl
	{
		#region Private data members

		/// <summary>
		/// Picked items keyed by display path; keys are unique, so two nodes with the same path
		/// text can never both be picked.
		/// </summary>
		private Dictionary<string, ListBoxItem>	_listBoxItems = null;

		private List<string>	_loadedNodes = null;

		private Dictionary<Syncfusion.Windows.Forms.Tools.TreeNodeAdv, IMethodDecorator>	_alreadySelectedNodes = null;

		private Solvovo.Foundations.UI.AfGradientPanel gradientPanel1;
		private Syncfusion.Windows.Forms.ButtonAdv buttonAdv2;
		private Syncfusion.Windows.Forms.ButtonAdv buttonAdv1;
		private Syncfusion.Windows.Forms.Tools.TreeViewAdv treeViewAdv1;
		private System.Windows.Forms.ListBox listBox1;
		private System.Windows.Forms.Label lblRootThing;
		private System.Windows.Forms.Label label1;

		#endregion

		#region Constructors

		public MethodSelector()
		{
			_listBoxItems = new Dictionary<string, ListBoxItem>();
			_loadedNodes = new List<string>();
			_alreadySelectedNodes = new Dictionary<Syncfusion.Windows.Forms.Tools.TreeNodeAdv, IMethodDecorator>();
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// The button images can only be set after InitializeComponent has created the buttons.
			buttonAdv1.Image = Images.ArrowRight;
			buttonAdv2.Image = Images.ArrowLeft;
		}

		#endregion

		#region Properties

		public Syncfusion.Windows.Forms.Tools.GradientPanel GradientPanel
		{
			get
			{
				return gradientPanel1;
			}
		}

		public Syncfusion.Windows.Forms.Tools.TreeViewAdv TreeViewAdv
		{
			get
			{
				return treeViewAdv1;
			}
		}

		public ListBox ListBox
		{
			get
			{
				return listBox1;
			}
		}

		private List<IMethodDecorator>		_selectedMethods = null;

		/// <summary>
		/// Each read clears and refills the same list instance from the picked items, so a list
		/// kept by a caller changes on the next read.
		/// </summary>
		public List<IMethodDecorator> SelectedMethods
		{
			get
			{
				if(_selectedMethods == null)
					_selectedMethods = new List<IMethodDecorator>();

				FillSelectedMethods();
				return _selectedMethods;
			}
			// Adds to the current picks rather than replacing them.
			set
			{
				LoadSelectedMethods(value);
			}
		}

		private List<IMethodDecorator>		_availableMethods = null;

		public List<IMethodDecorator> AvailableMethods
		{
			get
			{
				return this._availableMethods;
			}
			// Setting rebuilds the tree from scratch; the list must not be null, since the tree
			// loader enumerates it. Picks already in the list box are not cleared.
			set
			{
				_availableMethods = value;
				PopulateTree();
			}
		}

		#endregion

		#region Private Functions

		private void LoadSelectedMethods( List<IMethodDecorator> methods )
		{
			if(methods != null)
			{
				foreach (IMethodDecorator oneMethod in methods)
				{
					foreach (Syncfusion.Windows.Forms.Tools.TreeNodeAdv oneNode in treeViewAdv1.Nodes)
					{
						// Only top-level leaf nodes are scanned, and a match is by runtime type,
						// not by instance, so the tree's own decorator object is the one that gets
						// picked.
						if(oneNode.HasChildren == false && (oneNode.Tag as IMethodDecorator).GetType().Equals(oneMethod.GetType()))
						{
							treeViewAdv1.SelectedNode = oneNode;
							// Reuses the add handler, which also clears the tree selection
							// afterwards.
							this.buttonAdv1_Click(this, new EventArgs());
						}
					}
				}
			}
		}

		private void FillSelectedMethods()
		{
			_selectedMethods.Clear();
			foreach (ListBoxItem li in _listBoxItems.Values)
			{
				_selectedMethods.Add(li.Node.Tag as IMethodDecorator);
			}
		}

		private void PopulateTree()
		{
			treeViewAdv1.Nodes.Clear();
			_loadedNodes.Clear();
			LoadTreeLevel(treeViewAdv1.Root, _availableMethods);
		}

		/// <summary>
		/// Adds one child per decorator under the given node, titled with the decorator's type
		/// name, so two decorators of the same type get the same text.
		/// </summary>
		private void LoadTreeLevel( Syncfusion.Windows.Forms.Tools.TreeNodeAdv node,  List<IMethodDecorator> methods)
		{
			foreach (IMethodDecorator method in methods)
			{
				Syncfusion.Windows.Forms.Tools.TreeNodeAdv childNode = new Syncfusion.Windows.Forms.Tools.TreeNodeAdv(method.GetType().Name);
				childNode.Tag = method;
				node.Nodes.Add(childNode);
			}
		}

		#endregion

		/// <summary>
		/// Walks up from the node once per level, prefixing each ancestor's text: a level-2 node
		/// "B" under "A" gives "A &gt; B". A node at level 0 gives an empty string.
		/// </summary>
		private string CreateDisplayString(Syncfusion.Windows.Forms.Tools.TreeNodeAdv node)
		{
			string retString = "";
			int level = node.Level;
			while(level > 0)
			{
				if(retString == "")
					retString = node.Text;
				else
					retString = node.Text + " > " + retString;

				node = node.Parent;
				level--;
			}

			return retString;
		}

		private void buttonAdv1_Click(object sender, System.EventArgs e)
		{
			if(treeViewAdv1.SelectedNode != null)
			{
				string displayString = this.CreateDisplayString(treeViewAdv1.SelectedNode);

				// A path already picked is ignored, which also makes repeated calls from
				// LoadSelectedMethods harmless.
				if(_listBoxItems.ContainsKey(displayString) == false)
				{
					ListBoxItem item = new ListBoxItem(displayString, treeViewAdv1.SelectedNode);
					listBox1.Items.Add(item);
					listBox1.DisplayMember = "Name";
					_listBoxItems.Add(displayString, item);
				}
			}
			// Cleared even when nothing was added, so another click needs a fresh selection.
			treeViewAdv1.SelectedNode = null;
		}

		private void buttonAdv2_Click(object sender, System.EventArgs e)
		{
			if(listBox1.SelectedItem != null)
			{
				// The name is read before removal because it is the dictionary key.
				string name = (listBox1.SelectedItem as ListBoxItem).Name;
				listBox1.Items.Remove(listBox1.SelectedItem);
				_listBoxItems.Remove(name);
			}
		}

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo treeNodeAdvStyleInfo = new Syncfusion.Windows.Forms.Tools.TreeNodeAdvStyleInfo();
			this.gradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
			this.lblRootThing = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.listBox1 = new System.Windows.Forms.ListBox();
			this.buttonAdv2 = new Syncfusion.Windows.Forms.ButtonAdv();
			this.buttonAdv1 = new Syncfusion.Windows.Forms.ButtonAdv();
			this.treeViewAdv1 = new Syncfusion.Windows.Forms.Tools.TreeViewAdv();
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
			this.gradientPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdv1)).BeginInit();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.lblRootThing);
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.listBox1);
			this.gradientPanel1.Controls.Add(this.buttonAdv2);
			this.gradientPanel1.Controls.Add(this.buttonAdv1);
			this.gradientPanel1.Controls.Add(this.treeViewAdv1);
			this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
			this.gradientPanel1.Name = "gradientPanel1";
			this.gradientPanel1.Size = new System.Drawing.Size(755, 488);
			this.gradientPanel1.TabIndex = 0;
			// 
			// lblRootThing
			// 
			this.lblRootThing.AutoSize = true;
			this.lblRootThing.BackColor = System.Drawing.Color.Transparent;
			this.lblRootThing.Location = new System.Drawing.Point(87, 11);
			this.lblRootThing.Name = "lblRootThing";
			this.lblRootThing.Size = new System.Drawing.Size(0, 13);
			this.lblRootThing.TabIndex = 5;
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Location = new System.Drawing.Point(18, 11);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(63, 13);
			this.label1.TabIndex = 4;
			this.label1.Text = "Root Thing:";
			// 
			// listBox1
			// 
			this.listBox1.FormattingEnabled = true;
			this.listBox1.Location = new System.Drawing.Point(475, 35);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new System.Drawing.Size(249, 420);
			this.listBox1.TabIndex = 3;
			this.listBox1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDoubleClick);
			// 
			// buttonAdv2
			// 
			this.buttonAdv2.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.buttonAdv2.KeepFocusRectangle = false;
			this.buttonAdv2.Location = new System.Drawing.Point(362, 251);
			this.buttonAdv2.Name = "buttonAdv2";
			this.buttonAdv2.Size = new System.Drawing.Size(75, 23);
			this.buttonAdv2.TabIndex = 2;
			this.buttonAdv2.UseVisualStyle = true;
			this.buttonAdv2.Click += new System.EventHandler(this.buttonAdv2_Click);
			// 
			// buttonAdv1
			// 
			this.buttonAdv1.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Metro;
			this.buttonAdv1.KeepFocusRectangle = false;
			this.buttonAdv1.Location = new System.Drawing.Point(362, 191);
			this.buttonAdv1.Name = "buttonAdv1";
			this.buttonAdv1.Size = new System.Drawing.Size(75, 23);
			this.buttonAdv1.TabIndex = 1;
			this.buttonAdv1.UseVisualStyle = true;
			this.buttonAdv1.Click += new System.EventHandler(this.buttonAdv1_Click);
			// 
			// treeViewAdv1
			// 
			treeNodeAdvStyleInfo.EnsureDefaultOptionedChild = true;
			this.treeViewAdv1.BaseStylePairs.AddRange(new Syncfusion.Windows.Forms.Tools.StyleNamePair[] {
            new Syncfusion.Windows.Forms.Tools.StyleNamePair("Standard", treeNodeAdvStyleInfo)});
			// 
			// 
			// 
			this.treeViewAdv1.HelpTextControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewAdv1.HelpTextControl.Location = new System.Drawing.Point(0, 0);
			this.treeViewAdv1.HelpTextControl.Name = "helpText";
			this.treeViewAdv1.HelpTextControl.Size = new System.Drawing.Size(55, 16);
			this.treeViewAdv1.HelpTextControl.TabIndex = 0;
			this.treeViewAdv1.HelpTextControl.Text = "help text";
			this.treeViewAdv1.HideSelection = false;
			this.treeViewAdv1.InactiveSelectedNodeBackground = new Syncfusion.Drawing.BrushInfo(System.Drawing.SystemColors.Highlight);
			this.treeViewAdv1.InactiveSelectedNodeForeColor = System.Drawing.SystemColors.HighlightText;
			this.treeViewAdv1.Location = new System.Drawing.Point(18, 35);
			this.treeViewAdv1.Name = "treeViewAdv1";
			this.treeViewAdv1.Size = new System.Drawing.Size(312, 410);
			this.treeViewAdv1.TabIndex = 0;
			this.treeViewAdv1.Text = "treeViewAdv1";
			// 
			// 
			// 
			this.treeViewAdv1.ToolTipControl.BackColor = System.Drawing.SystemColors.Info;
			this.treeViewAdv1.ToolTipControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewAdv1.ToolTipControl.Location = new System.Drawing.Point(0, 0);
			this.treeViewAdv1.ToolTipControl.Name = "toolTip";
			this.treeViewAdv1.ToolTipControl.Size = new System.Drawing.Size(46, 16);
			this.treeViewAdv1.ToolTipControl.TabIndex = 1;
			this.treeViewAdv1.ToolTipControl.Text = "toolTip";
			this.treeViewAdv1.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.treeViewAdv1_MouseDoubleClick);
			// 
			// MethodSelector
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.Name = "StuffSelector";
			this.Size = new System.Drawing.Size(755, 488);
			this.DockChanged += new System.EventHandler(this.MethodSelector_DockChanged);
			this.SizeChanged += new System.EventHandler(this.MethodSelector_SizeChanged);
			((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.treeViewAdv1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		private void MethodSelector_SizeChanged(object sender, System.EventArgs e)
		{
			// Without a parent there is no height to fit to.
			if (this.Parent == null)
				return;
			// Tree and list heights follow the parent, and the buttons sit 30 pixels above and
			// below this control's middle; at height 488 they land at 214 and 274.
			treeViewAdv1.Height = this.Parent.Height - 64;
			listBox1.Height = this.Parent.Height - 54;
			buttonAdv1.Location = new Point(buttonAdv1.Location.X, (this.Height / 2) - 30);
			buttonAdv2.Location = new Point(buttonAdv2.Location.X, (this.Height / 2 ) + 30);
		}

		private void MethodSelector_DockChanged(object sender, System.EventArgs e)
		{
			if (this.Parent == null)
				return;
			treeViewAdv1.Height = this.Parent.Height - 64;
			listBox1.Height = this.Parent.Height - 54;
			buttonAdv1.Location = new Point(buttonAdv1.Location.X, (this.Height / 2) - 30);
			buttonAdv2.Location = new Point(buttonAdv2.Location.X, (this.Height / 2 ) + 30);
		}

		private void treeViewAdv1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			// Double-clicking a tree node picks it, as the right-arrow button does.
			buttonAdv1_Click(sender, new EventArgs());
		}

		private void listBox1_MouseDoubleClick(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			buttonAdv2_Click(sender, new EventArgs());
		}
	}
}
