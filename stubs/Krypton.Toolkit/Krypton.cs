/*
 * Stand-in for the Krypton toolkit, whose package is not served here. Each Krypton control is the
 * matching Windows Forms control with only the members this project calls; the label colour maps
 * onto ForeColor and the other palette settings are kept as values.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Krypton.Toolkit
{
    public enum InheritBool { Inherit, True, False }

    public enum PaletteRelativeAlign { Inherit, Near, Center, Far }

    public enum PaletteDrawBorders { Inherit, None, All }

    public class KryptonForm : Form
    {
        public bool AlwaysActive { get; set; }

        /// <summary>
        /// Mono's ShowDialog disables every other open form, forms hosted inside this one too,
        /// which Windows keeps enabled; they are enabled again here.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            foreach (var hosted in Controls.OfType<Form>()) hosted.Enabled = true;
            base.OnLoad(e);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public FormState StateCommon { get; } = new FormState();

        public class FormState
        {
            public BorderState Border { get; } = new BorderState();
            public HeaderState HeaderForm { get; } = new HeaderState();
        }

        public class BorderState
        {
            public Color Color1 { get; set; }
            public Color Color2 { get; set; }
            public InheritBool Draw { get; set; }
            public float Rounding { get; set; }
            public int Width { get; set; }
        }

        public class HeaderState
        {
            public PaletteRelativeAlign TextAlignH { get; set; }
        }
    }

    public class KryptonLabel : Label
    {
        public KryptonLabel()
        {
            AutoSize = true;
            StateCommon = new LabelState(this);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public LabelState StateCommon { get; }

        public class LabelState
        {
            internal LabelState(Control owner) => ShortText = new TextState(owner);
            public TextState ShortText { get; }
        }

        public class TextState
        {
            readonly Control owner;
            internal TextState(Control owner) => this.owner = owner;
            public Color Color1 { get => owner.ForeColor; set => owner.ForeColor = value; }
        }
    }

    public class KryptonProgressBar : ProgressBar
    {
        public PaletteDrawBorders DrawMode { get; set; }
        public string ProgressText { get; set; }
    }

    public static class KryptonMessageBox
    {
        public static DialogResult Show(string text) => MessageBox.Show(text);

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon) => MessageBox.Show(text, caption, buttons, icon);
    }

    public class KryptonManager : Component { }
    public class KryptonBorderEdge : Panel { }
    public class KryptonPanel : Panel { }
    public class KryptonGroupBox : GroupBox { }
    public class KryptonButton : Button { }
    public class KryptonDropButton : Button { }
    public class KryptonComboBox : ComboBox { }
    public class KryptonTextBox : TextBox { }
    public class KryptonNumericUpDown : NumericUpDown { }
    public class KryptonDataGridView : DataGridView { }
}
