// Other half of OrionLUE.DropDownForm: resize the drop-down by its corner grip; the close icon closes it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sto_Order_Buy
{
    public partial class OrionLUE
    {
        internal sealed partial class DropDownForm
        {
            private Point m_resize_start;
            private Size m_resize_size;

            private void corner_grip_MouseDown(object sender, EventArgs e)
            {
                // the close icon shares this handler and must not start a resize
                if (sender == panel_close)
                {
                    Close();
                    return;
                }
                m_resizing = true;
                m_resize_start = Cursor.Position;
                m_resize_size = Size;
            }

            private void corner_grip_MouseMove(object sender, MouseEventArgs e)
            {
                if (!m_resizing) return;
                Point p = Cursor.Position;
                // screen deltas, not e.Location, since the form grows under the cursor; e.g.
                // 300x200 dragged +40,-10 gives 340x190
                Size = new Size(m_resize_size.Width + p.X - m_resize_start.X, m_resize_size.Height + p.Y - m_resize_start.Y);
            }

            // the owner keeps the keyboard while the drop-down shows (Owner.Activate in OnShown does not hand it back under Mono)
            protected override void OnVisibleChanged(EventArgs e)
            {
                base.OnVisibleChanged(e);
                Control c = Owner.ActiveControl;
                while (c is ContainerControl && ((ContainerControl)c).ActiveControl != null) c = ((ContainerControl)c).ActiveControl;
                // deferred so focus is set after the show finishes
                if (Visible && c != null) BeginInvoke((MethodInvoker)delegate { c.Focus(); });
            }

            private void corner_grip_MouseUp(object sender, MouseEventArgs e)
            {
                m_resizing = false;
            }
        }
    }
}
