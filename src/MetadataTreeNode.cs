/*
 * Tree node that carries an arbitrary metadata object and builds its children lazily. When a
 * handler is given, a dummy child makes the expand button appear; Expanding later clears it and
 * runs the handler once, turning any exception into an error-text child. A connection set on one
 * node serves its whole subtree.
 */
using System;
using System.Windows.Forms;
using System.Data.Common;

namespace AdoNetMetadataExplorer {
    internal delegate void FirstExpansionEventHandler(object sender, MetadataTreeNode node);

    internal class MetadataTreeNode : TreeNode {
        TreeView m_tree;
        object m_metadata;
        FirstExpansionEventHandler m_handler;
        bool m_everExpanded;
        DbConnection m_connection;

        public MetadataTreeNode(TreeView tree, object metadata,
            FirstExpansionEventHandler handler) {
            m_tree = tree;
            m_metadata = metadata;
            m_handler = handler;

            // If there's a handler to be run on the first expansion,
            // then add a dummy subnode, so the expansion button will
            // appear in the tree view.
            if (handler != null) {
                this.Nodes.Add(new TreeNode());
            }
        }

        public object Metadata {
            get {
                return m_metadata;
            }
        }

        /// <summary>
        /// The getter returns this node's own connection or, if there is none, walks up the
        /// parents, stopping at the first parent that is not a MetadataTreeNode; a node with no
        /// such ancestor gets null.
        /// </summary>
        public DbConnection Connection {
            get {
                DbConnection connection = m_connection;
                if (connection == null) {
                    MetadataTreeNode parentNode = this.Parent as MetadataTreeNode;
                    if (parentNode != null) {
                        connection = parentNode.Connection;
                    }
                }
                return connection;
            }
            set {
                m_connection = value;
            }
        }

        /// <summary>
        /// m_everExpanded is set even after a failed handler, so collapsing and reopening the node
        /// keeps the error text instead of retrying.
        /// </summary>
        public void Expanding() {
            if (!m_everExpanded) {
                using (new WaitCursor(m_tree)) {
                    this.Nodes.Clear();
                    if (m_handler != null) {
                        try {
                            m_handler(m_tree, this);
                        }
                        catch (Exception ex) {
                            this.Nodes.Add(GetExceptionText(ex));
                        }
                    }
                    m_everExpanded = true;
                }
            }
        }

        public static string GetExceptionText(Exception ex) {
            return Properties.Resources.ErrorPrefix + ex.Message;
        }
    }
}
