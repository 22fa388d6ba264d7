/*
 * Checks two rules directly, without the main window. DbConnectionOpener must open a closed
 * connection and close it again on dispose, but leave an already-open one open. A MetadataTreeNode
 * must run its expand handler once, and turn an exception into a single error child.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AdoNetMetadataExplorer.Tests {
    public class RulesTests {
        [Fact]
        public void OpenerClosesOnlyTheConnectionItOpened() {
            // An in-memory SQLite database needs no file, so the test can open and close it
            // freely.
            using (DbConnection connection = DbProviderFactories.GetFactory("Mono.Data.Sqlite").CreateConnection()) {
                connection.ConnectionString = "Data Source=:memory:";
                using (new DbConnectionOpener(connection)) {
                    Assert.Equal(ConnectionState.Open, connection.State);
                }
                Assert.Equal(ConnectionState.Closed, connection.State);

                connection.Open();
                using (new DbConnectionOpener(connection)) {
                }
                Assert.Equal(ConnectionState.Open, connection.State);
            }
        }

        [Fact]
        public void NodeRunsItsHandlerOnceAndShowsOneErrorWhenItThrows() {
            using (TreeView tree = new TreeView()) {
                int runs = 0;
                // Calling Expanding twice must run the handler once and keep its one child. A
                // handler that throws leaves a single child, "Error: " plus the message (here
                // "Error: boom"), and the second call adds no further error.
                MetadataTreeNode node = new MetadataTreeNode(tree, null, (sender, n) => {
                    runs++;
                    n.Nodes.Add("child");
                });
                node.Expanding();
                node.Expanding();
                Assert.Equal(1, runs);
                Assert.Single(node.Nodes.Cast<TreeNode>());

                MetadataTreeNode failing = new MetadataTreeNode(tree, null, (sender, n) => {
                    throw new InvalidOperationException("boom");
                });
                failing.Expanding();
                failing.Expanding();
                Assert.Equal("Error: boom", Assert.Single(failing.Nodes.Cast<TreeNode>()).Text);
            }
        }
    }
}
