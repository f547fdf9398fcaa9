/*
 * A login dialog that collects a QQ number and, in QQ Zone mode, a page count. Confirm packs these
 * into Tag, and OK closes the dialog.
 */
using System;
using System.Windows.Forms;

namespace QQZoneApplicantion
{
    public partial class Login : Form
    {
        public Login()
        {
            InitializeComponent();
        }

        private void Reset_Click(object sender, EventArgs e)
        {
            this._txtQQNumber.Text = "";
            this._txtBlogPages.Text = "";
        }

        private void Cancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void Confirm_Click(object sender, EventArgs e)
        {
            string qqNumber = this._txtQQNumber.Text.Trim();
            if (radQZone.Checked)
            {
                // In QQ Zone mode, the values are joined with a comma. For example, "12345" and
                // "3" give Tag "12345,3". In the other mode, Tag holds only the number.
                Tag = qqNumber + "," + this._txtBlogPages.Text.Trim();
            }
            else
            {
                Tag = qqNumber;
            }
            // Setting DialogResult closes the form when it was opened with ShowDialog.
            this.DialogResult = DialogResult.OK;
        }

        private void Login_Load(object sender, EventArgs e)
        {
            // Selects QQ Zone mode by default when the form loads.
            this.radQZone.Checked = true;
        }

    }
}
