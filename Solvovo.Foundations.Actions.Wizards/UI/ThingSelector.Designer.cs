namespace Solvovo.Foundations.Actions.Wizards.UI
{
    partial class ThingSelector
    {
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.gradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.ddThingViews = new Syncfusion.Windows.Forms.Tools.ComboBoxAdv();
            this.label1 = new System.Windows.Forms.Label();
            this.gbThings = new Syncfusion.Windows.Forms.Tools.GroupBar();
            this.groupView1 = new Syncfusion.Windows.Forms.Tools.GroupView();
            this.gbiThings = new Syncfusion.Windows.Forms.Tools.GroupBarItem();
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).BeginInit();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddThingViews)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbThings)).BeginInit();
            this.gbThings.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.Vertical, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
            this.gradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.gradientPanel1.Controls.Add(this.ddThingViews);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.gbThings);
            this.gradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.gradientPanel1.Name = "gradientPanel1";
            this.gradientPanel1.Size = new System.Drawing.Size(729, 497);
            this.gradientPanel1.TabIndex = 1;
            // 
            // ddThingViews
            // 
            this.ddThingViews.AllowNewText = false;
            this.ddThingViews.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(242)))), ((int)(((byte)(251)))));
            this.ddThingViews.IgnoreThemeBackground = true;
            this.ddThingViews.Location = new System.Drawing.Point(371, 423);
            this.ddThingViews.MaxDropDownItems = 100;
            this.ddThingViews.Name = "ddThingViews";
            this.ddThingViews.Size = new System.Drawing.Size(216, 21);
            this.ddThingViews.Style = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook;
            this.ddThingViews.SuppressDropDownEvent = false;
            this.ddThingViews.TabIndex = 6;
            this.ddThingViews.SelectedIndexChanged += new System.EventHandler(this.ddThingViews_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Location = new System.Drawing.Point(368, 400);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(134, 13);
            this.label1.TabIndex = 5;
            this.label1.Text = "Filter Things by ThingView:";
            // 
            // gbThings
            // 
            this.gbThings.AllowDrop = true;
            this.gbThings.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.gbThings.Controls.Add(this.groupView1);
            this.gbThings.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.gbThings.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(33)))), ((int)(((byte)(77)))), ((int)(((byte)(140)))));
            this.gbThings.GroupBarItems.AddRange(new Syncfusion.Windows.Forms.Tools.GroupBarItem[] {
            this.gbiThings});
            this.gbThings.Location = new System.Drawing.Point(29, 28);
            this.gbThings.Name = "gbThings";
            this.gbThings.SelectedItem = 0;
            this.gbThings.Size = new System.Drawing.Size(303, 420);
            this.gbThings.TabIndex = 3;
            this.gbThings.Text = "groupBar2";
            this.gbThings.VisualStyle = Syncfusion.Windows.Forms.VisualStyle.Office2007Outlook;
            // 
            // groupView1
            // 
            this.groupView1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(240)))));
            this.groupView1.ButtonView = true;
            this.groupView1.LargeImageList = null;
            this.groupView1.Location = new System.Drawing.Point(1, 23);
            this.groupView1.Name = "groupView1";
            this.groupView1.Size = new System.Drawing.Size(301, 396);
            this.groupView1.SmallImageList = null;
            this.groupView1.TabIndex = 0;
            this.groupView1.Text = "groupView1";
            this.groupView1.GroupViewItemSelected += new System.EventHandler(this.groupView1_GroupViewItemSelected);
            // 
            // gbiThings
            // 
            this.gbiThings.Client = this.groupView1;
            this.gbiThings.Text = "Things";
            // 
            // ThingSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.Name = "ThingSelector";
            this.Size = new System.Drawing.Size(729, 497);
            this.DockChanged += new System.EventHandler(this.ThingSelector_DockChanged);
            this.SizeChanged += new System.EventHandler(this.ThingSelector_SizeChanged);
            ((System.ComponentModel.ISupportInitialize)(this.gradientPanel1)).EndInit();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ddThingViews)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gbThings)).EndInit();
            this.gbThings.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private Solvovo.Foundations.UI.AfGradientPanel gradientPanel1;
        private Syncfusion.Windows.Forms.Tools.GroupBar gbThings;
        private Syncfusion.Windows.Forms.Tools.GroupBarItem gbiThings;
        private System.Windows.Forms.Label label1;
        private Syncfusion.Windows.Forms.Tools.GroupView groupView1;
        private Syncfusion.Windows.Forms.Tools.ComboBoxAdv ddThingViews;
    }
}
