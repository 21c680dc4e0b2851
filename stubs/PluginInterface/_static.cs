// Stand-in for the Orion host's shared helpers (PluginInterface._static, not available here): images and grid click check.
using System.Drawing;
using System.Resources;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Grid;

namespace PluginInterface
{
    public static class _static
    {
        public static readonly ResourceManager rm = new PlaceholderImages();

        public static bool _MouseCheck(MouseEventArgs e, GridView view)
        {
            return e.Button == MouseButtons.Left && view.CalcHitInfo(e.Location).InRow;
        }

        // the host's image resources: blank placeholders of the names the plug-in asks for
        private class PlaceholderImages : ResourceManager
        {
            private static readonly string[] names = { "image_browse_new", "image_shaahgui", "ArrowLeft", "ArrowRight", "clsClose", "corner_grip" };

            public override object GetObject(string name)
            {
                return System.Array.IndexOf(names, name) < 0 ? null : new Bitmap(16, 16);
            }
        }
    }
}
