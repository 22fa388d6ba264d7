namespace AdoNetMetadataExplorer {
    partial class MainForm {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.m_mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.m_mainMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_refreshMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_separatorMain1 = new System.Windows.Forms.ToolStripSeparator();
            this.m_exitMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.m_statusStrip = new System.Windows.Forms.StatusStrip();
            this.m_statusLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.m_splitter = new System.Windows.Forms.SplitContainer();
            this.m_tree = new System.Windows.Forms.TreeView();
            this.m_grid = new System.Windows.Forms.DataGridView();
            this.m_mainMenuStrip.SuspendLayout();
            this.m_statusStrip.SuspendLayout();
            this.m_splitter.Panel1.SuspendLayout();
            this.m_splitter.Panel2.SuspendLayout();
            this.m_splitter.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).BeginInit();
            this.SuspendLayout();
            // 
            // m_mainMenuStrip
            // 
            this.m_mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_mainMenu});
            resources.ApplyResources(this.m_mainMenuStrip, "m_mainMenuStrip");
            this.m_mainMenuStrip.Name = "m_mainMenuStrip";
            // 
            // m_mainMenu
            // 
            this.m_mainMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_refreshMenu,
            this.m_separatorMain1,
            this.m_exitMenu});
            this.m_mainMenu.Name = "m_mainMenu";
            resources.ApplyResources(this.m_mainMenu, "m_mainMenu");
            // 
            // m_refreshMenu
            // 
            this.m_refreshMenu.Name = "m_refreshMenu";
            resources.ApplyResources(this.m_refreshMenu, "m_refreshMenu");
            this.m_refreshMenu.Click += new System.EventHandler(this.m_refreshMenu_Click);
            // 
            // m_separatorMain1
            // 
            this.m_separatorMain1.Name = "m_separatorMain1";
            resources.ApplyResources(this.m_separatorMain1, "m_separatorMain1");
            // 
            // m_exitMenu
            // 
            this.m_exitMenu.Name = "m_exitMenu";
            resources.ApplyResources(this.m_exitMenu, "m_exitMenu");
            this.m_exitMenu.Click += new System.EventHandler(this.m_exitMenu_Click);
            // 
            // m_statusStrip
            // 
            this.m_statusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_statusLabel});
            resources.ApplyResources(this.m_statusStrip, "m_statusStrip");
            this.m_statusStrip.Name = "m_statusStrip";
            // 
            // m_statusLabel
            // 
            this.m_statusLabel.Name = "m_statusLabel";
            resources.ApplyResources(this.m_statusLabel, "m_statusLabel");
            this.m_statusLabel.Spring = true;
            // 
            // m_splitter
            // 
            resources.ApplyResources(this.m_splitter, "m_splitter");
            this.m_splitter.Name = "m_splitter";
            // 
            // m_splitter.Panel1
            // 
            this.m_splitter.Panel1.Controls.Add(this.m_tree);
            // 
            // m_splitter.Panel2
            // 
            this.m_splitter.Panel2.Controls.Add(this.m_grid);
            // 
            // m_tree
            // 
            resources.ApplyResources(this.m_tree, "m_tree");
            this.m_tree.HideSelection = false;
            this.m_tree.Name = "m_tree";
            this.m_tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.m_tree_AfterSelect);
            this.m_tree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.m_tree_BeforeExpand);
            // 
            // m_grid
            // 
            this.m_grid.AllowUserToAddRows = false;
            this.m_grid.AllowUserToDeleteRows = false;
            this.m_grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.AllCells;
            this.m_grid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            resources.ApplyResources(this.m_grid, "m_grid");
            this.m_grid.MultiSelect = false;
            this.m_grid.Name = "m_grid";
            this.m_grid.ReadOnly = true;
            this.m_grid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.m_grid.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.m_grid_DataError);
            // 
            // MainForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_splitter);
            this.Controls.Add(this.m_statusStrip);
            this.Controls.Add(this.m_mainMenuStrip);
            this.MainMenuStrip = this.m_mainMenuStrip;
            this.Name = "MainForm";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.m_mainMenuStrip.ResumeLayout(false);
            this.m_mainMenuStrip.PerformLayout();
            this.m_statusStrip.ResumeLayout(false);
            this.m_statusStrip.PerformLayout();
            this.m_splitter.Panel1.ResumeLayout(false);
            this.m_splitter.Panel2.ResumeLayout(false);
            this.m_splitter.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip m_mainMenuStrip;
        private System.Windows.Forms.StatusStrip m_statusStrip;
        private System.Windows.Forms.ToolStripStatusLabel m_statusLabel;
        private System.Windows.Forms.ToolStripMenuItem m_mainMenu;
        private System.Windows.Forms.ToolStripMenuItem m_refreshMenu;
        private System.Windows.Forms.ToolStripSeparator m_separatorMain1;
        private System.Windows.Forms.ToolStripMenuItem m_exitMenu;
        private System.Windows.Forms.SplitContainer m_splitter;
        private System.Windows.Forms.TreeView m_tree;
        private System.Windows.Forms.DataGridView m_grid;
    }
}
