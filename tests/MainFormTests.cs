/*
 * Drives the explorer's main window end to end: each test builds a MainForm, shows it and finds
 * the tree, grid and status label by where they sit in the layout. It then selects or expands
 * nodes, or clicks File menu items, and checks what the tree, grid and status text show. The tests
 * depend on the DATA_SOURCES environment variable, which the DataSourcesStandIn enumerator reads,
 * and on the connection strings named Explorer test and Explorer broken. Because one test sets a
 * process-wide environment variable and each test creates a form, test parallelization is turned
 * off so the tests run one at a time.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AdoNetMetadataExplorer.Tests {
    /// <summary>
    /// Drives the main window as the program starts it, through its controls and menu.
    /// </summary>
    public sealed class MainFormTests : IDisposable {
        /// <summary>
        /// The constructor finds these by position, not by name, so moving a control in the layout
        /// breaks every test.
        /// </summary>
        MainForm m_form;
        TreeView m_tree;
        DataGridView m_grid;
        ToolStripStatusLabel m_statusLabel;

        /// <summary>
        /// DoEvents after Show handles pending window messages, so the form is fully up before its
        /// controls are looked up.
        /// </summary>
        public MainFormTests() {
            m_form = new MainForm();
            m_form.Show();
            Application.DoEvents();
            SplitContainer splitter = m_form.Controls.OfType<SplitContainer>().Single();
            m_tree = (TreeView)splitter.Panel1.Controls[0];
            m_grid = (DataGridView)splitter.Panel2.Controls[0];
            m_statusLabel = (ToolStripStatusLabel)m_form.Controls.OfType<StatusStrip>().Single().Items[0];
        }

        /// <summary>
        /// xUnit creates a new instance of this class for each test, so each test gets a fresh form
        /// and disposes it here.
        /// </summary>
        public void Dispose() {
            m_form.Dispose();
        }

        /// <summary>
        /// Single throws when no node has the text or when more than one does, so a missing or
        /// duplicated name fails the test.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text) {
            return nodes.Cast<TreeNode>().Single(n => n.Text == text);
        }

        /// <summary>
        /// The callers expect the children to be filled in by the time Expand returns.
        /// </summary>
        static TreeNode Expand(TreeNodeCollection nodes, string text) {
            TreeNode node = Find(nodes, text);
            node.Expand();
            return node;
        }

        static string[] Texts(TreeNodeCollection nodes) {
            return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
        }

        /// <summary>
        /// This assumes the File menu is the strip's first item. Item texts include their &amp;
        /// mnemonic, as in &amp;Refresh.
        /// </summary>
        void ClickMenu(string text) {
            ToolStripMenuItem fileMenu = (ToolStripMenuItem)m_form.MainMenuStrip.Items[0];
            fileMenu.DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == text).PerformClick();
        }

        [Fact]
        public void StartShowsTheTwoRoots() {
            Assert.Equal(new[] { "Provider Factories", "Connection Strings" }, Texts(m_tree.Nodes));
        }

        [Fact]
        public void ProviderFactoriesShowsTheFactoryTableAndOneChildEach() {
            DataTable factories = DbProviderFactories.GetFactoryClasses();
            // Selecting a node is enough to fill the grid. The status shows the row count, for
            // example "5 rows" for five factory rows.
            m_tree.SelectedNode = m_tree.Nodes[0];
            Assert.Equal(factories.Rows.Count, m_grid.Rows.Count);
            Assert.Equal(factories.Rows.Count + " rows", m_statusLabel.Text);

            // There is one child per factory row, in the table's order, named by InvariantName.
            // Later tests need Mono.Data.Sqlite to be among them.
            TreeNode root = Expand(m_tree.Nodes, "Provider Factories");
            Assert.Equal(factories.Rows.Cast<DataRow>().Select(r => (string)r["InvariantName"]), Texts(root.Nodes));
            Assert.Contains("Mono.Data.Sqlite", Texts(root.Nodes));
        }

        [Fact]
        public void ProviderNodeListsItsEnumeratorsDataSources() {
            // The enumerator splits this into alpha, beta\SQLEXPRESS and gamma\. The last entry
            // gives server gamma with an empty instance, which the test expects to show as just
            // gamma.
            Environment.SetEnvironmentVariable("DATA_SOURCES", @"alpha;beta\SQLEXPRESS;gamma\");
            TreeNode providers = Expand(m_tree.Nodes, "Provider Factories");
            Assert.Equal(new[] { "alpha", @"beta\SQLEXPRESS", "gamma" },
                Texts(Expand(providers.Nodes, "DataSourcesStandIn").Nodes));
            // A provider whose enumerator lists no sources is expected to expand with no children
            // at all.
            Assert.Empty(Texts(Expand(providers.Nodes, "Mono.Data.Sqlite").Nodes));
        }

        [Fact]
        public void NodesWithoutATableClearTheGridAndStatus() {
            TreeNode providers = Expand(m_tree.Nodes, "Provider Factories");
            TreeNode connectionStrings = Expand(m_tree.Nodes, "Connection Strings");
            // These selections alternate between nodes and end on two nodes that have no table.
            // The grid must then have no columns and the status must be empty, rather than still
            // showing an earlier table.
            m_tree.SelectedNode = providers;
            m_tree.SelectedNode = connectionStrings;
            m_tree.SelectedNode = Find(providers.Nodes, "Mono.Data.Sqlite");
            m_tree.SelectedNode = Find(connectionStrings.Nodes, "Explorer test");
            Assert.True(m_form.Visible);
            Assert.Empty(m_grid.Columns.Cast<DataGridViewColumn>());
            Assert.Equal("", m_statusLabel.Text);

            // Selecting the root again must bring its table back.
            m_tree.SelectedNode = providers;
            Assert.NotEmpty(m_grid.Columns.Cast<DataGridViewColumn>());
            Assert.Equal(m_grid.Rows.Count + " rows", m_statusLabel.Text);
        }

        [Fact]
        public void ConnectionStringShowsItsSchemaCollections() {
            // This creates the planets table in the Explorer test database first, so Tables has a
            // row to find. IF NOT EXISTS keeps a rerun against the same database from failing.
            ConnectionStringSettings settings = ConfigurationManager.ConnectionStrings["Explorer test"];
            using (DbConnection connection = DbProviderFactories.GetFactory(settings.ProviderName).CreateConnection()) {
                connection.ConnectionString = settings.ConnectionString;
                connection.Open();
                DbCommand command = connection.CreateCommand();
                command.CommandText = "CREATE TABLE IF NOT EXISTS planets (name TEXT)";
                command.ExecuteNonQuery();
            }

            TreeNode connectionNode = Expand(Expand(m_tree.Nodes, "Connection Strings").Nodes, "Explorer test");
            // A connection node has exactly one child, MetaDataCollections, whose children are the
            // collection names.
            Assert.Equal(new[] { "MetaDataCollections" }, Texts(connectionNode.Nodes));
            TreeNode collections = Expand(connectionNode.Nodes, "MetaDataCollections");
            Assert.Contains("Columns", Texts(collections.Nodes));

            m_tree.SelectedNode = Find(collections.Nodes, "Tables");
            // Grid rows are bound to DataRowViews, so TABLE_NAME is read through DataBoundItem.
            Assert.Contains(m_grid.Rows.Cast<DataGridViewRow>(),
                r => (string)((DataRowView)r.DataBoundItem)["TABLE_NAME"] == "planets");
            Assert.Equal(m_grid.Rows.Count + " rows", m_statusLabel.Text);
        }

        [Fact]
        public void ConnectionThatCannotOpenShowsOneErrorAndTheTreeStillWorks() {
            // The failed open must show as exactly one child node whose text starts with "Error:
            // ". The provider root is expanded afterward to show the tree still works.
            TreeNode broken = Expand(Expand(m_tree.Nodes, "Connection Strings").Nodes, "Explorer broken");
            Assert.StartsWith("Error: ", Assert.Single(Texts(broken.Nodes)));

            Assert.NotEmpty(Expand(m_tree.Nodes, "Provider Factories").Nodes);
        }

        [Fact]
        public void RefreshRebuildsTheTree() {
            // Refresh must replace the roots with new node objects, both collapsed, even though
            // the old root was expanded.
            TreeNode oldRoot = Expand(m_tree.Nodes, "Provider Factories");
            ClickMenu("&Refresh");
            Assert.Equal(new[] { "Provider Factories", "Connection Strings" }, Texts(m_tree.Nodes));
            Assert.NotSame(oldRoot, m_tree.Nodes[0]);
            Assert.All(m_tree.Nodes.Cast<TreeNode>(), n => Assert.False(n.IsExpanded));
        }

        [Fact]
        public void ExitClosesTheWindow() {
            // Closing a form that was shown non-modally disposes it, so IsDisposed shows that Exit
            // closed the window.
            ClickMenu("E&xit");
            Assert.True(m_form.IsDisposed);
        }
    }
}
