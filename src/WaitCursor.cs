using System.Windows.Forms;

namespace AdoNetMetadataExplorer {
    internal sealed class WaitCursor : System.IDisposable {
        Cursor m_Previous;
        Control m_Control;

        //Pushes new cursor on constructor and pops it on Dispose()
        public WaitCursor(Control Ctrl) {
            m_Control = Ctrl;

            if (m_Control != null) {
                Form F = m_Control.FindForm();
                if (F == null) F = Form.ActiveForm;

                if (F != null) {
                    m_Control = F;
                    //Trap-door technique - In edge cases (ex: if you're inside
                    // a modal loop) you actually
                    //need to set the cursor in the parent control, since the
                    // control you're in might be deeply nested.
                    //Happens enough that this seems important.
                }
            }
            else {
                m_Control = Form.ActiveForm;
            }

            // With no form to own the cursor, the global current cursor is saved instead so it can
            // be restored later.
            if (m_Control == null) m_Previous = Cursor.Current;
            else m_Previous = m_Control.Cursor;

            Refresh(); //Have to update after setting current variables.
        }

        /// <summary>
        /// Restores original cursor.
        /// </summary>
        public void Close() {
            // If the saved cursor was the wait cursor, as in a nested WaitCursor, the wait state
            // is kept rather than cleared.
            bool useWait = (m_Previous == Cursors.WaitCursor);
            if (m_Control != null) {
                m_Control.Cursor = m_Previous;
                m_Control.UseWaitCursor = useWait;
            }
            Cursor.Current = m_Previous;
            // The application-wide flag is always reset, even when the cursor was set on a
            // control.
            Application.UseWaitCursor = useWait;
        }

        public void Refresh() {
            if (m_Control != null) {
                m_Control.Cursor = Cursors.WaitCursor;
                m_Control.UseWaitCursor = true;
            }
            Cursor.Current = Cursors.WaitCursor;
            Application.UseWaitCursor = true;
        }

        public void Dispose() {
            Close();
        }
    }
}
