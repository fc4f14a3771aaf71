using Krypton.Toolkit;
using System.Drawing;
using System.Windows.Forms;

namespace AllInOneEmail
{
    /// <summary>
    /// The about box: the program's name and version.
    /// </summary>
    public class FrmAbout : KryptonForm
    {
        public FrmAbout()
        {
            Text = "About";
            ClientSize = new Size(320, 120);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new KryptonLabel { Text = $"{Application.ProductName}{System.Environment.NewLine}Version {Application.ProductVersion}", Location = new Point(20, 20) });
            var ok = new KryptonButton { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(220, 80) };
            Controls.Add(ok);
            AcceptButton = ok;
        }
    }
}
