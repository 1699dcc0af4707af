namespace S1Plot {
    partial class FFile {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FFile));
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.Fname = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Sub = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Depth = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Style = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.Width = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.transferSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whenOpeningAFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionWhenAFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.calculationLineToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saarchBarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.whenOperitingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.restoreNameRToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.stylesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defDToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.solidSToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.dashDToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.ldashLToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotDToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.widthDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.defDToolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem13 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem14 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem15 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem16 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem17 = new System.Windows.Forms.ToolStripMenuItem();
            this.colorDepthCToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip2 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.defDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.solidSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dashDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.lDashDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dotDToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip3 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.defDToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem4 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem8 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStrip4 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.colorDepthCToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.contextMenuStrip2.SuspendLayout();
            this.contextMenuStrip3.SuspendLayout();
            this.contextMenuStrip4.SuspendLayout();
            this.SuspendLayout();
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowDrop = true;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.BackColor = System.Drawing.Color.LightCyan;
            this.dataGridView1.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Fname,
            this.Sub,
            this.Depth,
            this.Style,
            this.Width});
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.EnableHeadersVisualStyles = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.CellBeginEdit += new System.Windows.Forms.DataGridViewCellCancelEventHandler(this.dataGridView1_CellBeginEdit);
            this.dataGridView1.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellDoubleClick);
            this.dataGridView1.CellParsing += new System.Windows.Forms.DataGridViewCellParsingEventHandler(this.dataGridView1_CellParsing);
            this.dataGridView1.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGridView1_CellValueChanged);
            this.dataGridView1.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dataGridView1_DataError);
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            this.dataGridView1.CurrentCellDirtyStateChanged += new System.EventHandler(this.dataGridView1_CurrentCellDirtyStateChanged);
            this.dataGridView1.Sorted += new System.EventHandler(this.dataGridView1_Sorted);
            this.dataGridView1.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragDrop);
            this.dataGridView1.DragOver += new System.Windows.Forms.DragEventHandler(this.dataGridView1_DragOver);
            this.dataGridView1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseDown);
            this.dataGridView1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseMove);
            this.dataGridView1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.dataGridView1_MouseUp);
            // 
            // Fname
            // 
            resources.ApplyResources(this.Fname, "Fname");
            this.Fname.Name = "Fname";
            // 
            // Sub
            // 
            resources.ApplyResources(this.Sub, "Sub");
            this.Sub.Name = "Sub";
            this.Sub.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Depth
            // 
            resources.ApplyResources(this.Depth, "Depth");
            this.Depth.Name = "Depth";
            this.Depth.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // Style
            // 
            resources.ApplyResources(this.Style, "Style");
            this.Style.Name = "Style";
            this.Style.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // Width
            // 
            resources.ApplyResources(this.Width, "Width");
            this.Width.Name = "Width";
            this.Width.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.transferSettingsToolStripMenuItem});
            resources.ApplyResources(this.menuStrip1, "menuStrip1");
            this.menuStrip1.Name = "menuStrip1";
            // 
            // transferSettingsToolStripMenuItem
            // 
            this.transferSettingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.whenOpeningAFileToolStripMenuItem,
            this.optionWhenAFileToolStripMenuItem,
            this.whenOperitingToolStripMenuItem});
            this.transferSettingsToolStripMenuItem.Name = "transferSettingsToolStripMenuItem";
            resources.ApplyResources(this.transferSettingsToolStripMenuItem, "transferSettingsToolStripMenuItem");
            // 
            // whenOpeningAFileToolStripMenuItem
            // 
            this.whenOpeningAFileToolStripMenuItem.Checked = true;
            this.whenOpeningAFileToolStripMenuItem.CheckOnClick = true;
            this.whenOpeningAFileToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.whenOpeningAFileToolStripMenuItem.Name = "whenOpeningAFileToolStripMenuItem";
            resources.ApplyResources(this.whenOpeningAFileToolStripMenuItem, "whenOpeningAFileToolStripMenuItem");
            this.whenOpeningAFileToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.whenOpeningAFileToolStripMenuItem_CheckStateChanged);
            // 
            // optionWhenAFileToolStripMenuItem
            // 
            this.optionWhenAFileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calculationLineToolStripMenuItem,
            this.saarchBarToolStripMenuItem});
            this.optionWhenAFileToolStripMenuItem.Name = "optionWhenAFileToolStripMenuItem";
            resources.ApplyResources(this.optionWhenAFileToolStripMenuItem, "optionWhenAFileToolStripMenuItem");
            // 
            // calculationLineToolStripMenuItem
            // 
            this.calculationLineToolStripMenuItem.Checked = true;
            this.calculationLineToolStripMenuItem.CheckOnClick = true;
            this.calculationLineToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.calculationLineToolStripMenuItem.Name = "calculationLineToolStripMenuItem";
            resources.ApplyResources(this.calculationLineToolStripMenuItem, "calculationLineToolStripMenuItem");
            this.calculationLineToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.calculationLineToolStripMenuItem_CheckStateChanged);
            // 
            // saarchBarToolStripMenuItem
            // 
            this.saarchBarToolStripMenuItem.CheckOnClick = true;
            this.saarchBarToolStripMenuItem.Name = "saarchBarToolStripMenuItem";
            resources.ApplyResources(this.saarchBarToolStripMenuItem, "saarchBarToolStripMenuItem");
            this.saarchBarToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.saarchBarToolStripMenuItem_CheckStateChanged);
            // 
            // whenOperitingToolStripMenuItem
            // 
            this.whenOperitingToolStripMenuItem.Checked = true;
            this.whenOperitingToolStripMenuItem.CheckOnClick = true;
            this.whenOperitingToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.whenOperitingToolStripMenuItem.Name = "whenOperitingToolStripMenuItem";
            resources.ApplyResources(this.whenOperitingToolStripMenuItem, "whenOperitingToolStripMenuItem");
            this.whenOperitingToolStripMenuItem.CheckStateChanged += new System.EventHandler(this.whenOperitingToolStripMenuItem_CheckStateChanged);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.deleteToolStripMenuItem,
            this.toolStripSeparator1,
            this.restoreNameRToolStripMenuItem,
            this.toolStripSeparator2,
            this.stylesToolStripMenuItem,
            this.widthDToolStripMenuItem,
            this.colorDepthCToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            resources.ApplyResources(this.deleteToolStripMenuItem, "deleteToolStripMenuItem");
            this.deleteToolStripMenuItem.Click += new System.EventHandler(this.deleteToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            // 
            // restoreNameRToolStripMenuItem
            // 
            this.restoreNameRToolStripMenuItem.Name = "restoreNameRToolStripMenuItem";
            resources.ApplyResources(this.restoreNameRToolStripMenuItem, "restoreNameRToolStripMenuItem");
            this.restoreNameRToolStripMenuItem.Click += new System.EventHandler(this.restoreNameRToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            // 
            // stylesToolStripMenuItem
            // 
            this.stylesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defDToolStripMenuItem2,
            this.solidSToolStripMenuItem1,
            this.dashDToolStripMenuItem1,
            this.ldashLToolStripMenuItem,
            this.dotDToolStripMenuItem1});
            this.stylesToolStripMenuItem.Name = "stylesToolStripMenuItem";
            resources.ApplyResources(this.stylesToolStripMenuItem, "stylesToolStripMenuItem");
            // 
            // defDToolStripMenuItem2
            // 
            this.defDToolStripMenuItem2.Name = "defDToolStripMenuItem2";
            resources.ApplyResources(this.defDToolStripMenuItem2, "defDToolStripMenuItem2");
            this.defDToolStripMenuItem2.Click += new System.EventHandler(this.defDToolStripMenuItem_Click);
            // 
            // solidSToolStripMenuItem1
            // 
            this.solidSToolStripMenuItem1.Name = "solidSToolStripMenuItem1";
            resources.ApplyResources(this.solidSToolStripMenuItem1, "solidSToolStripMenuItem1");
            this.solidSToolStripMenuItem1.Click += new System.EventHandler(this.solidSToolStripMenuItem_Click);
            // 
            // dashDToolStripMenuItem1
            // 
            this.dashDToolStripMenuItem1.Name = "dashDToolStripMenuItem1";
            resources.ApplyResources(this.dashDToolStripMenuItem1, "dashDToolStripMenuItem1");
            this.dashDToolStripMenuItem1.Click += new System.EventHandler(this.dashDToolStripMenuItem_Click);
            // 
            // ldashLToolStripMenuItem
            // 
            this.ldashLToolStripMenuItem.Name = "ldashLToolStripMenuItem";
            resources.ApplyResources(this.ldashLToolStripMenuItem, "ldashLToolStripMenuItem");
            this.ldashLToolStripMenuItem.Click += new System.EventHandler(this.lDashDToolStripMenuItem_Click);
            // 
            // dotDToolStripMenuItem1
            // 
            this.dotDToolStripMenuItem1.Name = "dotDToolStripMenuItem1";
            resources.ApplyResources(this.dotDToolStripMenuItem1, "dotDToolStripMenuItem1");
            this.dotDToolStripMenuItem1.Click += new System.EventHandler(this.dotDToolStripMenuItem_Click);
            // 
            // widthDToolStripMenuItem
            // 
            this.widthDToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defDToolStripMenuItem3,
            this.toolStripMenuItem10,
            this.toolStripMenuItem11,
            this.toolStripMenuItem12,
            this.toolStripMenuItem13,
            this.toolStripMenuItem14,
            this.toolStripMenuItem15,
            this.toolStripMenuItem16,
            this.toolStripMenuItem17});
            this.widthDToolStripMenuItem.Name = "widthDToolStripMenuItem";
            resources.ApplyResources(this.widthDToolStripMenuItem, "widthDToolStripMenuItem");
            // 
            // defDToolStripMenuItem3
            // 
            this.defDToolStripMenuItem3.Name = "defDToolStripMenuItem3";
            resources.ApplyResources(this.defDToolStripMenuItem3, "defDToolStripMenuItem3");
            this.defDToolStripMenuItem3.Click += new System.EventHandler(this.defDToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem10
            // 
            this.toolStripMenuItem10.Name = "toolStripMenuItem10";
            resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
            this.toolStripMenuItem10.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem11
            // 
            this.toolStripMenuItem11.Name = "toolStripMenuItem11";
            resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
            this.toolStripMenuItem11.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem12
            // 
            this.toolStripMenuItem12.Name = "toolStripMenuItem12";
            resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
            this.toolStripMenuItem12.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem13
            // 
            this.toolStripMenuItem13.Name = "toolStripMenuItem13";
            resources.ApplyResources(this.toolStripMenuItem13, "toolStripMenuItem13");
            this.toolStripMenuItem13.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem14
            // 
            this.toolStripMenuItem14.Name = "toolStripMenuItem14";
            resources.ApplyResources(this.toolStripMenuItem14, "toolStripMenuItem14");
            this.toolStripMenuItem14.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem15
            // 
            this.toolStripMenuItem15.Name = "toolStripMenuItem15";
            resources.ApplyResources(this.toolStripMenuItem15, "toolStripMenuItem15");
            this.toolStripMenuItem15.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem16
            // 
            this.toolStripMenuItem16.Name = "toolStripMenuItem16";
            resources.ApplyResources(this.toolStripMenuItem16, "toolStripMenuItem16");
            this.toolStripMenuItem16.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem17
            // 
            this.toolStripMenuItem17.Name = "toolStripMenuItem17";
            resources.ApplyResources(this.toolStripMenuItem17, "toolStripMenuItem17");
            this.toolStripMenuItem17.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // colorDepthCToolStripMenuItem1
            // 
            this.colorDepthCToolStripMenuItem1.Name = "colorDepthCToolStripMenuItem1";
            resources.ApplyResources(this.colorDepthCToolStripMenuItem1, "colorDepthCToolStripMenuItem1");
            this.colorDepthCToolStripMenuItem1.Click += new System.EventHandler(this.colorDepthCToolStripMenuItem_Click);
            // 
            // contextMenuStrip2
            // 
            this.contextMenuStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defDToolStripMenuItem,
            this.solidSToolStripMenuItem,
            this.dashDToolStripMenuItem,
            this.lDashDToolStripMenuItem,
            this.dotDToolStripMenuItem});
            this.contextMenuStrip2.Name = "contextMenuStrip2";
            resources.ApplyResources(this.contextMenuStrip2, "contextMenuStrip2");
            // 
            // defDToolStripMenuItem
            // 
            this.defDToolStripMenuItem.Name = "defDToolStripMenuItem";
            resources.ApplyResources(this.defDToolStripMenuItem, "defDToolStripMenuItem");
            this.defDToolStripMenuItem.Click += new System.EventHandler(this.defDToolStripMenuItem_Click);
            // 
            // solidSToolStripMenuItem
            // 
            this.solidSToolStripMenuItem.Name = "solidSToolStripMenuItem";
            resources.ApplyResources(this.solidSToolStripMenuItem, "solidSToolStripMenuItem");
            this.solidSToolStripMenuItem.Click += new System.EventHandler(this.solidSToolStripMenuItem_Click);
            // 
            // dashDToolStripMenuItem
            // 
            this.dashDToolStripMenuItem.Name = "dashDToolStripMenuItem";
            resources.ApplyResources(this.dashDToolStripMenuItem, "dashDToolStripMenuItem");
            this.dashDToolStripMenuItem.Click += new System.EventHandler(this.dashDToolStripMenuItem_Click);
            // 
            // lDashDToolStripMenuItem
            // 
            this.lDashDToolStripMenuItem.Name = "lDashDToolStripMenuItem";
            resources.ApplyResources(this.lDashDToolStripMenuItem, "lDashDToolStripMenuItem");
            this.lDashDToolStripMenuItem.Click += new System.EventHandler(this.lDashDToolStripMenuItem_Click);
            // 
            // dotDToolStripMenuItem
            // 
            this.dotDToolStripMenuItem.Name = "dotDToolStripMenuItem";
            resources.ApplyResources(this.dotDToolStripMenuItem, "dotDToolStripMenuItem");
            this.dotDToolStripMenuItem.Click += new System.EventHandler(this.dotDToolStripMenuItem_Click);
            // 
            // contextMenuStrip3
            // 
            this.contextMenuStrip3.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.defDToolStripMenuItem1,
            this.toolStripMenuItem2,
            this.toolStripMenuItem3,
            this.toolStripMenuItem4,
            this.toolStripMenuItem5,
            this.toolStripMenuItem6,
            this.toolStripMenuItem7,
            this.toolStripMenuItem8,
            this.toolStripMenuItem9});
            this.contextMenuStrip3.Name = "contextMenuStrip3";
            resources.ApplyResources(this.contextMenuStrip3, "contextMenuStrip3");
            // 
            // defDToolStripMenuItem1
            // 
            this.defDToolStripMenuItem1.Name = "defDToolStripMenuItem1";
            resources.ApplyResources(this.defDToolStripMenuItem1, "defDToolStripMenuItem1");
            this.defDToolStripMenuItem1.Click += new System.EventHandler(this.defDToolStripMenuItem1_Click);
            // 
            // toolStripMenuItem2
            // 
            this.toolStripMenuItem2.Name = "toolStripMenuItem2";
            resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
            this.toolStripMenuItem2.Click += new System.EventHandler(this.toolStripMenuItem2_Click);
            // 
            // toolStripMenuItem3
            // 
            this.toolStripMenuItem3.Name = "toolStripMenuItem3";
            resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
            this.toolStripMenuItem3.Click += new System.EventHandler(this.toolStripMenuItem3_Click);
            // 
            // toolStripMenuItem4
            // 
            this.toolStripMenuItem4.Name = "toolStripMenuItem4";
            resources.ApplyResources(this.toolStripMenuItem4, "toolStripMenuItem4");
            this.toolStripMenuItem4.Click += new System.EventHandler(this.toolStripMenuItem4_Click);
            // 
            // toolStripMenuItem5
            // 
            this.toolStripMenuItem5.Name = "toolStripMenuItem5";
            resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
            this.toolStripMenuItem5.Click += new System.EventHandler(this.toolStripMenuItem5_Click);
            // 
            // toolStripMenuItem6
            // 
            this.toolStripMenuItem6.Name = "toolStripMenuItem6";
            resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
            this.toolStripMenuItem6.Click += new System.EventHandler(this.toolStripMenuItem6_Click);
            // 
            // toolStripMenuItem7
            // 
            this.toolStripMenuItem7.Name = "toolStripMenuItem7";
            resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
            this.toolStripMenuItem7.Click += new System.EventHandler(this.toolStripMenuItem7_Click);
            // 
            // toolStripMenuItem8
            // 
            this.toolStripMenuItem8.Name = "toolStripMenuItem8";
            resources.ApplyResources(this.toolStripMenuItem8, "toolStripMenuItem8");
            this.toolStripMenuItem8.Click += new System.EventHandler(this.toolStripMenuItem8_Click);
            // 
            // toolStripMenuItem9
            // 
            this.toolStripMenuItem9.Name = "toolStripMenuItem9";
            resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
            this.toolStripMenuItem9.Click += new System.EventHandler(this.toolStripMenuItem9_Click);
            // 
            // contextMenuStrip4
            // 
            this.contextMenuStrip4.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.colorDepthCToolStripMenuItem});
            this.contextMenuStrip4.Name = "contextMenuStrip4";
            resources.ApplyResources(this.contextMenuStrip4, "contextMenuStrip4");
            // 
            // colorDepthCToolStripMenuItem
            // 
            this.colorDepthCToolStripMenuItem.Name = "colorDepthCToolStripMenuItem";
            resources.ApplyResources(this.colorDepthCToolStripMenuItem, "colorDepthCToolStripMenuItem");
            this.colorDepthCToolStripMenuItem.Click += new System.EventHandler(this.colorDepthCToolStripMenuItem_Click);
            // 
            // FFile
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.menuStrip1);
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "FFile";
            this.Load += new System.EventHandler(this.FFile_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.contextMenuStrip2.ResumeLayout(false);
            this.contextMenuStrip3.ResumeLayout(false);
            this.contextMenuStrip4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Fname;
        private System.Windows.Forms.DataGridViewComboBoxColumn Sub;
        private System.Windows.Forms.DataGridViewTextBoxColumn Depth;
        private System.Windows.Forms.DataGridViewComboBoxColumn Style;
        private System.Windows.Forms.DataGridViewComboBoxColumn Width;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem transferSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whenOpeningAFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem whenOperitingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem optionWhenAFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem calculationLineToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saarchBarToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem restoreNameRToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip2;
        private System.Windows.Forms.ToolStripMenuItem solidSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dashDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem lDashDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dotDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem defDToolStripMenuItem;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem7;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem8;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem9;
        private System.Windows.Forms.ToolStripMenuItem defDToolStripMenuItem1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip4;
        private System.Windows.Forms.ToolStripMenuItem colorDepthCToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem stylesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem widthDToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem colorDepthCToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem defDToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem solidSToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem dashDToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem ldashLToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dotDToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem defDToolStripMenuItem3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem10;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem11;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem12;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem13;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem14;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem15;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem16;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem17;
    }
}
