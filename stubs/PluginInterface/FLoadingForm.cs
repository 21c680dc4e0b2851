// Stand-in for the Orion host's loading window (PluginInterface.dll, not available here).
using System.Drawing;
using System.Windows.Forms;

namespace PluginInterface
{
    public class FLoadingForm : Form
    {
        public delegate void TheProcess(ref string errMsg, ref string errLog);
        public delegate void TheActionIfSucceed();

        private readonly Label lbMsg = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };

        public FLoadingForm(string message)
        {
            Text = message ?? "";
            lbMsg.Text = Text;
            ClientSize = new Size(320, 60);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            TopMost = true;
            Controls.Add(lbMsg);
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void SetMsg(string msg)
        {
            lbMsg.Text = msg;
            lbMsg.Refresh();
        }
    }
}
