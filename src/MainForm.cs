/*
 * Browses ADO.NET metadata in a tree whose two roots hold the registered provider factories and
 * the configured connection strings, and RefreshView rebuilds both when the form is first shown
 * and from the refresh menu. Each node carries a metadata object and, optionally, a handler that
 * fills its children on first expansion, so providers, data sources and schema collections are
 * only queried when the user opens them. A connection-string node creates a connection and stores
 * it on itself. The schema-collection nodes beneath it reach that connection through the parent
 * chain and open it only while their GetSchema calls run. Selecting a node shows its metadata in
 * the grid when that metadata is a DataTable.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.Common;
using System.Configuration;
using System.Text;

namespace AdoNetMetadataExplorer {
    public partial class MainForm : Form {
        public MainForm() {
            InitializeComponent();
        }

        private void m_exitMenu_Click(object sender, EventArgs e) {
            this.Close();
        }

        private void m_refreshMenu_Click(object sender, EventArgs e) {
            this.RefreshView();
        }

        private void MainForm_Shown(object sender, EventArgs e) {
            this.RefreshView();
        }

        /// <summary>
        /// Rebinds the grid to the selected node's metadata; placeholder children are plain
        /// TreeNodes, and rows or connection-string settings are not DataTables, so all of these
        /// leave the grid and the status text empty.
        /// </summary>
        void m_tree_AfterSelect(object sender, TreeViewEventArgs e) {
            using (new WaitCursor(this)) {
                MetadataTreeNode node = e.Node as MetadataTreeNode;

                object metadata = null;
                if (node != null) {
                    metadata = node.Metadata;
                }

                DataTable table = metadata as DataTable;
                // Auto-generation is turned off and the old columns are cleared before the new
                // source is set, so the grid shows only the columns built below, one per DataTable
                // column, each bound by name.
                m_grid.AutoGenerateColumns = false;
                m_grid.Columns.Clear();
                // A null source, from a node whose metadata is not a DataTable or a placeholder
                // child, clears the grid.
                m_grid.DataSource = table;
                if (table != null) {
                    foreach (DataColumn column in table.Columns) {
                        DataGridViewColumn uiColumn;
                        if (column.DataType == typeof(bool)) {
                            // Passing true makes the check box three-state, so a DBNull in a
                            // boolean schema column shows as indeterminate rather than unchecked.
                            uiColumn = new DataGridViewCheckBoxColumn(true);
                        }
                        else {
                            uiColumn = new DataGridViewTextBoxColumn();
                        }
                        uiColumn.DataPropertyName = column.ColumnName;
                        uiColumn.HeaderText = column.ColumnName;
                        uiColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                        uiColumn.Resizable = DataGridViewTriState.True;
                        m_grid.Columns.Add(uiColumn);
                    }
                    m_grid.AutoResizeColumns();

                    // A table of 12 rows shows "12" followed by the RowsSuffix resource.
                    m_statusLabel.Text = Convert.ToString(table.Rows.Count)
                        + Properties.Resources.RowsSuffix;
                }
                else {
                    m_statusLabel.Text = "";
                }
            }
        }

        void m_tree_BeforeExpand(object sender, TreeViewCancelEventArgs e) {
            MetadataTreeNode node = e.Node as MetadataTreeNode;
            if (node != null) {
                node.Expanding();
            }
        }

        /// <summary>
        /// Setting ThrowException makes a cell value the grid cannot format surface as an exception
        /// instead of the grid's default error dialog.
        /// </summary>
        private void m_grid_DataError(object sender, DataGridViewDataErrorEventArgs e) {
            e.Cancel = true;
            e.ThrowException = true;
        }

        /// <summary>
        /// EndUpdate sits in finally so the tree redraws again even when reading the provider list
        /// or the configuration throws.
        /// </summary>
        private void RefreshView() {
            m_tree.BeginUpdate();
            try {
                m_tree.Nodes.Clear();

                AddMetadataNode(m_tree.Nodes,
                    Properties.Resources.ProviderFactories,
                    DbProviderFactories.GetFactoryClasses(),
                    HandleProviderFactoriesExpansion);

                AddMetadataNode(m_tree.Nodes,
                    Properties.Resources.ConnectionStrings,
                    ConfigurationManager.ConnectionStrings,
                    HandleConnectionStringsExpansion);
            }
            finally {
                m_tree.EndUpdate();
            }
        }

        /// <summary>
        /// A null handler gives a leaf: no placeholder child, so no expand button.
        /// </summary>
        private void AddMetadataNode(TreeNodeCollection nodes,
            string nodeName, object metadata,
            FirstExpansionEventHandler handler) {
            MetadataTreeNode newNode = new MetadataTreeNode(m_tree, metadata, handler);
            newNode.Text = nodeName;
            nodes.Add(newNode);
        }

        void HandleProviderFactoriesExpansion(object sender, MetadataTreeNode node) {
            DataTable providerFactories = (DataTable)node.Metadata;

            foreach (DataRow row in providerFactories.Rows) {
                AddMetadataNode(node.Nodes, (string)(row["InvariantName"]),
                    row, HandleProviderFactoryExpansion);
            }
        }

        /// <summary>
        /// Children appear only when the provider can enumerate data sources; otherwise the node
        /// expands to nothing. Each data source becomes a leaf holding its row.
        /// </summary>
        void HandleProviderFactoryExpansion(object sender, MetadataTreeNode node) {
            DataRow factoryMetadata = (DataRow)node.Metadata;
            DbProviderFactory factory = DbProviderFactories.GetFactory(factoryMetadata);
            if (factory.CanCreateDataSourceEnumerator) {
                DbDataSourceEnumerator enumerator = factory.CreateDataSourceEnumerator();
                foreach (DataRow row in enumerator.GetDataSources().Rows) {
                    StringBuilder buffer = new StringBuilder((string)(row["ServerName"]));
                    object instanceName = row["InstanceName"];
                    // An instance name of DBNull or empty means the default instance, shown as the
                    // bare server name; otherwise it reads as "server\instance".
                    if (instanceName != DBNull.Value) {
                        string s = (string)instanceName;
                        if (!string.IsNullOrEmpty(s)) {
                            buffer.Append("\\").Append(s);
                        }
                    }
                    AddMetadataNode(node.Nodes, buffer.ToString(), row, null);
                }
            }
        }

        void HandleConnectionStringsExpansion(object sender, MetadataTreeNode node) {
            ConnectionStringSettingsCollection connectionStrings
                = (ConnectionStringSettingsCollection)node.Metadata;

            foreach (ConnectionStringSettings connectionString in connectionStrings) {
                AddMetadataNode(node.Nodes, connectionString.Name, connectionString,
                    HandleConnectionStringExpansion);
            }
        }

        /// <summary>
        /// The connection is created closed and stored on this node so descendants can reach it.
        /// The opener opens it just for the GetSchema call and closes it again. A bad provider name
        /// or a failed open propagates to Expanding, which shows it as an error child.
        /// </summary>
        void HandleConnectionStringExpansion(object sender, MetadataTreeNode node) {
            ConnectionStringSettings connectionStringSettings = (ConnectionStringSettings)node.Metadata;
            DbProviderFactory factory = DbProviderFactories.GetFactory(
                connectionStringSettings.ProviderName);
            DbConnection connection = factory.CreateConnection();
            connection.ConnectionString = connectionStringSettings.ConnectionString;
            node.Connection = connection;
            using (new DbConnectionOpener(connection)) {
                AddMetadataNode(node.Nodes,
                    DbMetaDataCollectionNames.MetaDataCollections,
                    connection.GetSchema(DbMetaDataCollectionNames.MetaDataCollections),
                    HandleMetaDataCollectionsExpansion);
            }
        }

        void HandleMetaDataCollectionsExpansion(object sender, MetadataTreeNode node) {
            DataTable metaDataCollections = (DataTable)node.Metadata;

            DbConnection connection = node.Connection;
            // One opener spans the loop, so the connection is opened once for all collections. The
            // MetaDataCollections entry is skipped because this node already holds it, and each
            // collection's failure is caught separately, so it becomes one error line while the
            // others still load.
            using (new DbConnectionOpener(connection)) {
                foreach (DataRow row in metaDataCollections.Rows) {
                    string name = (string)(row["CollectionName"]);
                    if (name != DbMetaDataCollectionNames.MetaDataCollections) {
                        try {
                            AddMetadataNode(node.Nodes, name, connection.GetSchema(name), null);
                        }
                        catch (Exception ex) {
                            node.Nodes.Add(MetadataTreeNode.GetExceptionText(ex));
                        }
                    }
                }
            }
        }
    }
}
