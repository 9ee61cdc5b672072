using System.Drawing;
using System.Windows.Forms;
using Sunny.UI;

namespace Obsalin
{
    partial class FrmNlbuysellComSetting
    {
        private void InitializeComponent()
        {
            Tab1 = new UITabControl { Dock = DockStyle.Fill };
            TabOptions = new TabPage();
            TabFilters = new TabPage();

            LblLogin = new UILabel { Bounds = new Rectangle(10, 10, 500, 23) };
            LblUsername = new UILabel { Bounds = new Rectangle(20, 40, 110, 23) };
            Username = new UITextBox { Bounds = new Rectangle(130, 40, 220, 23) };
            LblPassword = new UILabel { Bounds = new Rectangle(20, 70, 110, 23) };
            Password = new UITextBox { Bounds = new Rectangle(130, 70, 220, 23), PasswordChar = '*' };

            LblOptions = new UILabel { Bounds = new Rectangle(10, 105, 500, 23) };
            IsSaveOnlyHasPhone = new UICheckBox { Bounds = new Rectangle(20, 130, 480, 23) };
            LblPhoneFormat = new UILabel { Bounds = new Rectangle(20, 160, 110, 23), Text = "Phone format" };
            PhoneFormat = new UIComboBox { Bounds = new Rectangle(130, 160, 220, 23), DropDownStyle = ComboBoxStyle.DropDownList };
            PhoneFormat.Items.AddRange(new object[] { "International (+31)", "National (0)" });
            LblFilterPhoneInitial = new UILabel { Bounds = new Rectangle(20, 190, 110, 23), Text = "Phone initials" };
            FilterPhoneInitial = new UITextBox { Bounds = new Rectangle(130, 190, 220, 23) };
            FilterPhoneInitialInfo = new UILabel { Bounds = new Rectangle(130, 215, 380, 23) };

            LblInterval = new UILabel { Bounds = new Rectangle(10, 245, 500, 23) };
            LblIntervalList = new UILabel { Bounds = new Rectangle(20, 275, 110, 23) };
            IntervalListMin = new UITextBox { Bounds = new Rectangle(130, 275, 50, 23) };
            LblDash1 = new UILabel { Bounds = new Rectangle(185, 275, 20, 23), Text = "-" };
            IntervalListMax = new UITextBox { Bounds = new Rectangle(205, 275, 50, 23) };
            LblSecond1 = new UILabel { Bounds = new Rectangle(260, 275, 100, 23) };
            LblIntervalNextPage = new UILabel { Bounds = new Rectangle(20, 305, 110, 23) };
            IntervalNextPageMin = new UITextBox { Bounds = new Rectangle(130, 305, 50, 23) };
            LblDash2 = new UILabel { Bounds = new Rectangle(185, 305, 20, 23), Text = "-" };
            IntervalNextPageMax = new UITextBox { Bounds = new Rectangle(205, 305, 50, 23) };
            LblSecond2 = new UILabel { Bounds = new Rectangle(260, 305, 100, 23) };
            LblIntervalDetail = new UILabel { Bounds = new Rectangle(20, 335, 110, 23) };
            IntervalDetailMin = new UITextBox { Bounds = new Rectangle(130, 335, 50, 23) };
            LblDash3 = new UILabel { Bounds = new Rectangle(185, 335, 20, 23), Text = "-" };
            IntervalDetailMax = new UITextBox { Bounds = new Rectangle(205, 335, 50, 23) };
            LblSecond3 = new UILabel { Bounds = new Rectangle(260, 335, 100, 23) };
            BtnReset = new UISymbolButton { Bounds = new Rectangle(130, 370, 150, 29) };

            LblFilterUrls = new UILabel { Bounds = new Rectangle(10, 10, 500, 23) };
            FilterUrls = new UITextBox { Bounds = new Rectangle(10, 40, 510, 350), Multiline = true, ScrollBars = ScrollBars.Vertical };

            TabOptions.Controls.AddRange(new Control[] {
                LblLogin, LblUsername, Username, LblPassword, Password,
                LblOptions, IsSaveOnlyHasPhone, LblPhoneFormat, PhoneFormat, LblFilterPhoneInitial, FilterPhoneInitial, FilterPhoneInitialInfo,
                LblInterval, LblIntervalList, IntervalListMin, LblDash1, IntervalListMax, LblSecond1,
                LblIntervalNextPage, IntervalNextPageMin, LblDash2, IntervalNextPageMax, LblSecond2,
                LblIntervalDetail, IntervalDetailMin, LblDash3, IntervalDetailMax, LblSecond3, BtnReset });
            TabFilters.Controls.AddRange(new Control[] { LblFilterUrls, FilterUrls });
            Tab1.TabPages.AddRange(new[] { TabOptions, TabFilters });

            ClientSize = new Size(550, 490);
            Controls.Add(Tab1);

            Load += FrmNlbuysellComSetting_Load;
            PhoneFormat.SelectedIndexChanged += PhoneFormat_SelectedIndexChanged;
            FilterPhoneInitial.TextChanged += FilterPhoneInitial_TextChanged;
            IsSaveOnlyHasPhone.CheckedChanged += IsSaveOnlyHasPhone_CheckedChanged;
            BtnReset.Click += BtnReset_Click;
            btnOK.Click += btnOK_Click;
        }
    }
}
