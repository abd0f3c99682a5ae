namespace Solvovo.Foundations.Actions.Wizards.UI_Pieces
{
    partial class ActionSelector
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.model1 = new Syncfusion.Windows.Forms.Diagram.Model(this.components);
            this.afGradientPanel1 = new Solvovo.Foundations.UI.AfGradientPanel();
            this.autoLabel1 = new Syncfusion.Windows.Forms.Tools.AutoLabel();
            this.listBox1 = new System.Windows.Forms.ListBox();
            this.diagram1 = new Syncfusion.Windows.Forms.Diagram.Controls.Diagram(this.components);
            this.btnCreateNew = new Syncfusion.Windows.Forms.ButtonAdv();
            ((System.ComponentModel.ISupportInitialize)(this.model1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).BeginInit();
            this.afGradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).BeginInit();
            this.SuspendLayout();
            // 
            // model1
            // 
            this.model1.BackgroundStyle.Color = System.Drawing.Color.White;
            this.model1.BackgroundStyle.PathBrushStyle = Syncfusion.Windows.Forms.Diagram.PathGradientBrushStyle.Target;
            this.model1.CanUngroup = false;
            this.model1.RenderingStyle.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
            this.model1.RenderingStyle.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
            this.model1.RenderingStyle.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
            this.model1.ShadowStyle.Color = System.Drawing.Color.DimGray;
            this.model1.ShadowStyle.ForeColor = System.Drawing.Color.DimGray;
            // 
            // afGradientPanel1
            // 
            this.afGradientPanel1.BackgroundColor = new Syncfusion.Drawing.BrushInfo(Syncfusion.Drawing.GradientStyle.ForwardDiagonal, System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(244))))), System.Drawing.Color.FromArgb(((int)(((byte)(195)))), ((int)(((byte)(217)))), ((int)(((byte)(240))))));
            this.afGradientPanel1.BorderColor = System.Drawing.Color.Black;
            this.afGradientPanel1.Controls.Add(this.autoLabel1);
            this.afGradientPanel1.Controls.Add(this.diagram1);
            this.afGradientPanel1.Controls.Add(this.btnCreateNew);
            this.afGradientPanel1.Controls.Add(this.listBox1);
            this.afGradientPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.afGradientPanel1.Location = new System.Drawing.Point(0, 0);
            this.afGradientPanel1.Name = "afGradientPanel1";
            this.afGradientPanel1.Size = new System.Drawing.Size(990, 515);
            this.afGradientPanel1.TabIndex = 0;
            // 
            // autoLabel1
            // 
            this.autoLabel1.BackColor = System.Drawing.Color.Transparent;
            this.autoLabel1.DX = 0;
            this.autoLabel1.DY = -17;
            this.autoLabel1.LabeledControl = this.listBox1;
            this.autoLabel1.Location = new System.Drawing.Point(15, 16);
            this.autoLabel1.Name = "autoLabel1";
            this.autoLabel1.Position = Syncfusion.Windows.Forms.Tools.AutoLabelPosition.Top;
            this.autoLabel1.Size = new System.Drawing.Size(58, 13);
            this.autoLabel1.TabIndex = 3;
            this.autoLabel1.Text = "All Actions:";
            // 
            // listBox1
            // 
            this.listBox1.AllowDrop = true;
            this.listBox1.FormattingEnabled = true;
            this.listBox1.Location = new System.Drawing.Point(15, 33);
            this.listBox1.Name = "listBox1";
            this.listBox1.Size = new System.Drawing.Size(181, 433);
            this.listBox1.TabIndex = 0;
            this.listBox1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseMove);
            this.listBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.listBox1_MouseDown);
            // 
            // diagram1
            // 
            this.diagram1.AllowDrop = true;
            this.diagram1.Controller.PasteOffset = new System.Drawing.SizeF(10F, 10F);
            this.diagram1.LayoutManager = null;
            this.diagram1.Location = new System.Drawing.Point(216, 16);
            this.diagram1.Model = this.model1;
            this.diagram1.Name = "diagram1";
            this.diagram1.ScrollGranularity = 0.1F;
            this.diagram1.ShowRulers = false;
            this.diagram1.Size = new System.Drawing.Size(750, 479);
            this.diagram1.SmartSizeBox = false;
            this.diagram1.TabIndex = 2;
            this.diagram1.Text = "diagram1";
            this.diagram1.View.Grid.HorizontalSpacing = 10F;
            this.diagram1.View.Grid.VerticalSpacing = 10F;
            this.diagram1.View.Grid.Visible = false;
            this.diagram1.View.MouseTrackingEnabled = false;
            this.diagram1.DragDrop += new System.Windows.Forms.DragEventHandler(this.diagram1_DragDrop);
            this.diagram1.DragEnter += new System.Windows.Forms.DragEventHandler(this.diagram1_DragEnter);
            // 
            // btnCreateNew
            // 
            this.btnCreateNew.Appearance = Syncfusion.Windows.Forms.ButtonAppearance.Office2010;
            this.btnCreateNew.Location = new System.Drawing.Point(42, 472);
            this.btnCreateNew.Name = "btnCreateNew";
            this.btnCreateNew.Size = new System.Drawing.Size(133, 23);
            this.btnCreateNew.TabIndex = 1;
            this.btnCreateNew.Text = "Create New Action...";
            this.btnCreateNew.UseVisualStyle = true;
            this.btnCreateNew.Click += new System.EventHandler(this.btnCreateNew_Click);
            // 
            // ActionSelector
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.afGradientPanel1);
            this.Name = "ActionSelector";
            this.Size = new System.Drawing.Size(990, 515);
            ((System.ComponentModel.ISupportInitialize)(this.model1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.afGradientPanel1)).EndInit();
            this.afGradientPanel1.ResumeLayout(false);
            this.afGradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.diagram1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Solvovo.Foundations.UI.AfGradientPanel afGradientPanel1;
        private System.Windows.Forms.ListBox listBox1;
        private Syncfusion.Windows.Forms.ButtonAdv btnCreateNew;
        private Syncfusion.Windows.Forms.Diagram.Controls.Diagram diagram1;
        private Syncfusion.Windows.Forms.Diagram.Model model1;
        private Syncfusion.Windows.Forms.Tools.AutoLabel autoLabel1;
    }
}
