/*
 * Starts the application on an STA thread with visual styles enabled and runs MainForm's message
 * loop.
 */
using System;
using System.Windows.Forms;

namespace AdoNetMetadataExplorer {
    internal static class Program {
        [STAThread]
        static void Main() {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new MainForm());
        }

    }
}
