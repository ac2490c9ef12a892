// Stand-in for the gallery's control libraries (LimitedL10N and OneVoice): thin subclasses of the
// WinForms controls with the few members the plug-in sets.
using System;
using System.Windows.Forms;

namespace IXVEVO.CUE.Windows.Controls.LimitedL10N
{
    public class UserControl : System.Windows.Forms.UserControl { }
    public class Form : System.Windows.Forms.Form { }
    public class Label : System.Windows.Forms.Label { }
    public class ComboBox : System.Windows.Forms.ComboBox { }
    public class RadioButton : System.Windows.Forms.RadioButton { }
    public class CheckBox : System.Windows.Forms.CheckBox { }
    public class Button : System.Windows.Forms.Button { }
    public class Panel : System.Windows.Forms.Panel { }
    public class NumericUpDown : System.Windows.Forms.NumericUpDown { }
}

namespace IXVEVO.CUE.Windows.Controls.OneVoice
{
    public enum CommandButtonStyleEnum
    {
        Default,
        Normal,
        Flat,
        PlainText
    }

    public class CommandButton : IXVEVO.CUE.Windows.Controls.LimitedL10N.Button
    {
        private CommandButtonStyleEnum _Style = CommandButtonStyleEnum.Default;

        public CommandButtonStyleEnum CommandButtonStyle
        {
            get { return _Style; }
            set
            {
                _Style = value;
                FlatStyle = (value == CommandButtonStyleEnum.Flat || value == CommandButtonStyleEnum.PlainText) ? FlatStyle.Flat : FlatStyle.Standard;
            }
        }

        /// <summary>
        /// When false the button is never narrower than 75 pixels.
        /// </summary>
        public bool OverrideMinimumWidth { get; set; }

        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            if (!OverrideMinimumWidth && width < 75)
            {
                width = 75;
            }
            base.SetBoundsCore(x, y, width, height, specified);
        }
    }

    /// <summary>
    /// A progress bar whose Current value is kept within Minimum and Maximum.
    /// </summary>
    public class ProgressBar : System.Windows.Forms.ProgressBar
    {
        public int Current
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }
    }

    public static class MessageDialog
    {
        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons)
        {
            return Show(owner, text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            if (owner == null)
            {
                return MessageBox.Show(text, caption, buttons, icon);
            }
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
