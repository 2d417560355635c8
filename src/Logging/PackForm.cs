using System.Windows.Forms;

namespace AppLib.Logging
{
    /// <summary>
    /// Progress window that Zip.Pack shows while it packs.
    /// </summary>
    public class PackForm : Form
    {
        public PackForm(string targetFilename)
        {
            Text = "Packing";
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            StartPosition = FormStartPosition.CenterScreen;
            Controls.Add(new Label() { Text = "Packing to " + targetFilename, AutoSize = true, Margin = new Padding(10) });
        }

        /// <summary>
        /// Shows the form modeless and paints it at once, since packing blocks the message loop.
        /// </summary>
        public static PackForm Show(string targetFilename)
        {
            var form = new PackForm(targetFilename);
            form.Show();
            form.Refresh();
            return form;
        }
    }
}
