// Stand-in for DevExpress WinForms (XtraEditors), which NuGet does not serve here.
// Only the members that frmError and Msg use, built on the Windows Forms controls.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum WordWrap
    {
        Wrap
    }
}

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode
    {
        None
    }

    public class XtraForm : Form
    {
    }

    public class SimpleButton : Button
    {
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            Appearance = new LabelAppearance(this);
        }

        public LabelAppearance Appearance { get; private set; }

        /// <summary>None: the label keeps the size it is given.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            set { AutoSize = value != LabelAutoSizeMode.None; }
        }
    }

    public class LabelAppearance
    {
        private readonly Label label;

        public LabelAppearance(Label label)
        {
            this.label = label;
            TextOptions = new LabelTextOptions(label);
        }

        public Color ForeColor
        {
            set { label.ForeColor = value; }
        }

        public LabelTextOptions TextOptions { get; private set; }
    }

    public class LabelTextOptions
    {
        private readonly Label label;

        public LabelTextOptions(Label label)
        {
            this.label = label;
        }

        /// <summary>Wrap: a label that does not size itself wraps its text within its width.</summary>
        public Utils.WordWrap WordWrap
        {
            set { label.AutoSize = value != Utils.WordWrap.Wrap; }
        }
    }

    public class MemoEdit : TextBox
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
            Properties = new MemoProperties(this);
        }

        public MemoProperties Properties { get; private set; }
    }

    public class MemoProperties : ISupportInitialize
    {
        private readonly TextBox memo;

        public MemoProperties(TextBox memo)
        {
            this.memo = memo;
        }

        public bool ReadOnly
        {
            set { memo.ReadOnly = value; }
        }

        public void BeginInit()
        {
            memo.SuspendLayout();
        }

        public void EndInit()
        {
            memo.ResumeLayout();
        }
    }
}
