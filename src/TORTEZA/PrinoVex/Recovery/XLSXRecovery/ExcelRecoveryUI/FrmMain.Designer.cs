namespace TORTEZA.PrinoVex.Recovery.XLSXRecovery.ExcelRecoveryUI
{
    partial class FrmMain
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmMain));
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Header = new System.Windows.Forms.Panel();
            this.panel_ToolStrip = new System.Windows.Forms.Panel();
            this.toolStrip = new System.Windows.Forms.ToolStrip();
            this.toolStripBtn_Load = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Export = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Help = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_AboutUs = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator4 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Exit = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
            this.label_Note = new System.Windows.Forms.Label();
            this.toolStripBtn_Buy = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripBtn_Support = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
            this.tableLayoutPanel.SuspendLayout();
            this.panel_ToolStrip.SuspendLayout();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(1, 150);
            this.tabControl.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(782, 411);
            this.tabControl.TabIndex = 3;
            this.tabControl.Selected += new System.Windows.Forms.TabControlEventHandler(this.tabControl_Selected);
            // 
            // tableLayoutPanel
            // 
            this.tableLayoutPanel.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel.ColumnCount = 1;
            this.tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel.Controls.Add(this.tabControl, 0, 3);
            this.tableLayoutPanel.Controls.Add(this.panel_Header, 0, 0);
            this.tableLayoutPanel.Controls.Add(this.panel_ToolStrip, 0, 1);
            this.tableLayoutPanel.Controls.Add(this.label_Note, 0, 2);
            this.tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel.Name = "tableLayoutPanel";
            this.tableLayoutPanel.RowCount = 4;
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 63.50365F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 36.49635F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 15F));
            this.tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 410F));
            this.tableLayoutPanel.Size = new System.Drawing.Size(784, 562);
            this.tableLayoutPanel.TabIndex = 4;
            // 
            // panel_Header
            // 
            this.panel_Header.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Header.BackgroundImage")));
            this.panel_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Header.Location = new System.Drawing.Point(1, 1);
            this.panel_Header.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Header.Name = "panel_Header";
            this.panel_Header.Size = new System.Drawing.Size(782, 83);
            this.panel_Header.TabIndex = 4;
            // 
            // panel_ToolStrip
            // 
            this.panel_ToolStrip.Controls.Add(this.toolStrip);
            this.panel_ToolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_ToolStrip.Location = new System.Drawing.Point(1, 85);
            this.panel_ToolStrip.Margin = new System.Windows.Forms.Padding(0);
            this.panel_ToolStrip.Name = "panel_ToolStrip";
            this.panel_ToolStrip.Size = new System.Drawing.Size(782, 48);
            this.panel_ToolStrip.TabIndex = 5;
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStrip.GripMargin = new System.Windows.Forms.Padding(0);
            this.toolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripBtn_Load,
            this.toolStripSeparator1,
            this.toolStripBtn_Export,
            this.toolStripSeparator2,
            this.toolStripBtn_Help,
            this.toolStripSeparator3,
            this.toolStripBtn_AboutUs,
            this.toolStripSeparator6,
            this.toolStripBtn_Buy,
            this.toolStripSeparator4,
            this.toolStripBtn_Support,
            this.toolStripSeparator7,
            this.toolStripBtn_Exit,
            this.toolStripSeparator5});
            this.toolStrip.Location = new System.Drawing.Point(0, 0);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new System.Drawing.Size(782, 48);
            this.toolStrip.TabIndex = 0;
            this.toolStrip.Text = "toolStrip";
            // 
            // toolStripBtn_Load
            // 
            this.toolStripBtn_Load.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Load.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Load.Image")));
            this.toolStripBtn_Load.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Load.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripBtn_Load.Name = "toolStripBtn_Load";
            this.toolStripBtn_Load.Size = new System.Drawing.Size(38, 48);
            this.toolStripBtn_Load.Text = "Load";
            this.toolStripBtn_Load.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Load.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
            this.toolStripBtn_Load.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Load.Click += new System.EventHandler(this.toolStripBtn_Load_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripBtn_Export
            // 
            this.toolStripBtn_Export.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Export.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Export.Image")));
            this.toolStripBtn_Export.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Export.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripBtn_Export.Name = "toolStripBtn_Export";
            this.toolStripBtn_Export.Size = new System.Drawing.Size(48, 48);
            this.toolStripBtn_Export.Text = "Export";
            this.toolStripBtn_Export.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Export.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Export.Click += new System.EventHandler(this.toolStripBtn_Export_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripBtn_Help
            // 
            this.toolStripBtn_Help.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Help.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Help.Image")));
            this.toolStripBtn_Help.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Help.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripBtn_Help.Name = "toolStripBtn_Help";
            this.toolStripBtn_Help.Size = new System.Drawing.Size(36, 48);
            this.toolStripBtn_Help.Text = "Help";
            this.toolStripBtn_Help.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Help.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Help.Click += new System.EventHandler(this.toolStripBtn_Help_Click);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripBtn_AboutUs
            // 
            this.toolStripBtn_AboutUs.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_AboutUs.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_AboutUs.Image")));
            this.toolStripBtn_AboutUs.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_AboutUs.Margin = new System.Windows.Forms.Padding(0);
            this.toolStripBtn_AboutUs.Name = "toolStripBtn_AboutUs";
            this.toolStripBtn_AboutUs.Size = new System.Drawing.Size(62, 48);
            this.toolStripBtn_AboutUs.Text = "About Us";
            this.toolStripBtn_AboutUs.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_AboutUs.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_AboutUs.Click += new System.EventHandler(this.toolStripBtn_AboutUs_Click);
            // 
            // toolStripSeparator4
            // 
            this.toolStripSeparator4.Name = "toolStripSeparator4";
            this.toolStripSeparator4.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripBtn_Exit
            // 
            this.toolStripBtn_Exit.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripBtn_Exit.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Exit.Image")));
            this.toolStripBtn_Exit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Exit.Name = "toolStripBtn_Exit";
            this.toolStripBtn_Exit.Size = new System.Drawing.Size(32, 45);
            this.toolStripBtn_Exit.Text = "Exit";
            this.toolStripBtn_Exit.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Exit.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Exit.Click += new System.EventHandler(this.toolStripBtn_Exit_Click);
            // 
            // toolStripSeparator5
            // 
            this.toolStripSeparator5.Name = "toolStripSeparator5";
            this.toolStripSeparator5.Size = new System.Drawing.Size(6, 48);
            // 
            // label_Note
            // 
            this.label_Note.AutoSize = true;
            this.label_Note.Dock = System.Windows.Forms.DockStyle.Fill;
            this.label_Note.ForeColor = System.Drawing.Color.Red;
            this.label_Note.Location = new System.Drawing.Point(4, 134);
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size(776, 15);
            this.label_Note.TabIndex = 6;
            this.label_Note.Text = "Note : Preview only support text";
            // 
            // toolStripBtn_Buy
            // 
            this.toolStripBtn_Buy.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Buy.Image")));
            this.toolStripBtn_Buy.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Buy.Name = "toolStripBtn_Buy";
            this.toolStripBtn_Buy.Size = new System.Drawing.Size(34, 45);
            this.toolStripBtn_Buy.Text = "Buy";
            this.toolStripBtn_Buy.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Buy.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Buy.Click += new System.EventHandler(this.toolStripBtn_Buy_Click);
            // 
            // toolStripSeparator6
            // 
            this.toolStripSeparator6.Name = "toolStripSeparator6";
            this.toolStripSeparator6.Size = new System.Drawing.Size(6, 48);
            // 
            // toolStripBtn_Support
            // 
            this.toolStripBtn_Support.Image = ((System.Drawing.Image)(resources.GetObject("toolStripBtn_Support.Image")));
            this.toolStripBtn_Support.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripBtn_Support.Name = "toolStripBtn_Support";
            this.toolStripBtn_Support.Size = new System.Drawing.Size(61, 45);
            this.toolStripBtn_Support.Text = "Support";
            this.toolStripBtn_Support.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.toolStripBtn_Support.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.toolStripBtn_Support.Click += new System.EventHandler(this.toolStripBtn_Support_Click);
            // 
            // toolStripSeparator7
            // 
            this.toolStripSeparator7.Name = "toolStripSeparator7";
            this.toolStripSeparator7.Size = new System.Drawing.Size(6, 48);
            // 
            // FrmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.Controls.Add(this.tableLayoutPanel);
            this.Font = new System.Drawing.Font("Verdana", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4, 3, 4, 3);
            this.MaximizeBox = false;
            this.Name = "FrmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "PrinoVex XLSX Recovery";
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FrmMain_FormClosing);
            this.tableLayoutPanel.ResumeLayout(false);
            this.tableLayoutPanel.PerformLayout();
            this.panel_ToolStrip.ResumeLayout(false);
            this.panel_ToolStrip.PerformLayout();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Panel panel_Header;
        private System.Windows.Forms.Panel panel_ToolStrip;
        private System.Windows.Forms.ToolStrip toolStrip;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Load;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Export;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Help;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripButton toolStripBtn_AboutUs;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Exit;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.Label label_Note;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Buy;
        private System.Windows.Forms.ToolStripButton toolStripBtn_Support;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
    }
}
