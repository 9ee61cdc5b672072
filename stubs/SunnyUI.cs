// Stand-in for Sunny.UI (SunnyUI), which isn't served here: its controls as thin subclasses of the
// Windows Forms ones, and UIEditForm, a form with OK and Cancel buttons at its foot.
using System.Drawing;
using System.Windows.Forms;

namespace Sunny.UI
{
    public class UITabControl : TabControl { }
    public class UITextBox : TextBox { }
    public class UILabel : Label { }
    public class UISymbolButton : Button { }
    public class UICheckBox : CheckBox { }
    public class UIComboBox : ComboBox { }

    public class UIEditForm : Form
    {
        protected Button btnOK = new Button { Text = "OK", DialogResult = DialogResult.OK };
        protected Button btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public UIEditForm()
        {
            Padding = new Padding(0, 0, 0, 45);
            btnOK.Bounds = new Rectangle(ClientSize.Width - 190, ClientSize.Height - 37, 85, 29);
            btnCancel.Bounds = new Rectangle(ClientSize.Width - 95, ClientSize.Height - 37, 85, 29);
            btnOK.Anchor = btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }
    }
}
