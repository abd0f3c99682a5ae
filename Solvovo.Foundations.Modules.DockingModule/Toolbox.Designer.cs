namespace Solvovo.Foundations.Modules.DockingModule
{
    partial class Toolbox
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Toolbox));
            this.paletteGroupBar1 = new Syncfusion.Windows.Forms.Diagram.Controls.PaletteGroupBar();
            this.groupActions = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.groupThings = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.groupActions)).BeginInit();
            this.SuspendLayout();
            // 
            // paletteGroupBar1
            // 
            this.paletteGroupBar1.CanEdit = false;
            this.paletteGroupBar1.Dock = System.Windows.Forms.DockStyle.Top;
            this.paletteGroupBar1.Location = new System.Drawing.Point(0, 0);
            this.paletteGroupBar1.Name = "paletteGroupBar1";
            this.paletteGroupBar1.Size = new System.Drawing.Size(208, 408);
            this.paletteGroupBar1.TabIndex = 0;
            this.paletteGroupBar1.NodeSelected += new Syncfusion.Windows.Forms.Diagram.Controls.NodeEventHandler(this.paletteGroupBar1_NodeSelected);
            // 
            // groupActions
            // 
            this.groupActions.DefaultGroup = null;
            this.groupActions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupActions.Location = new System.Drawing.Point(0, 0);
            this.groupActions.Name = "groupActions";
            this.groupActions.NavigationPaneText = "Toolbox";
            this.groupActions.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Custom;
            this.groupActions.SelectedGroup = null;
            this.groupActions.Size = new System.Drawing.Size(208, 150);
            this.groupActions.TabIndex = 3;
            this.groupActions.Visible = false;
            // 
            // groupThings
            // 
            this.groupThings.DefaultGroup = null;
            this.groupThings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupThings.Location = new System.Drawing.Point(0, 0);
            this.groupThings.Name = "groupThings";
            this.groupThings.NavigationPaneText = "Toolbox";
            this.groupThings.Office2007ColorScheme = Syncfusion.Windows.Forms.Office2007Theme.Custom;
            this.groupThings.SelectedGroup = null;
            this.groupThings.Size = new System.Drawing.Size(208, 150);
            this.groupThings.TabIndex = 4;
            this.groupThings.Visible = false;
            // 
            // imageList1
            // 
            // The image stream is missing: two blank placeholder images take its place.
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "");
            this.imageList1.Images.SetKeyName(1, "");
            // 
            // Toolbox
            // 
            this.Controls.Add(this.groupActions);
            this.Controls.Add(this.groupThings);
            this.Controls.Add(this.paletteGroupBar1);
            this.Name = "Toolbox";
            ((System.ComponentModel.ISupportInitialize)(this.groupActions)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion

        private Syncfusion.Windows.Forms.Diagram.Controls.PaletteGroupBar paletteGroupBar1;
        private Syncfusion.Windows.Forms.Tools.GroupBar groupActions;
        private System.Windows.Forms.ImageList imageList1;
        private Syncfusion.Windows.Forms.Tools.GroupBar groupThings;
    }
}
