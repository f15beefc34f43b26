using System;
using System.Windows.Forms;
using EposServer.Biz;

namespace EposServer
{
    /// <summary>
    /// Staff login. One instance is created with its owner and shown again for every check, so it
    /// touches no database until OK is pressed, and it is only hidden, never disposed, on close.
    /// </summary>
    public partial class CheckAccessForm : Form
    {
        public CheckAccessForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Each showing starts empty, with the name box bound to the on-screen keyboard. Shown comes
        /// only once in a form's life, so this follows VisibleChanged.
        /// </summary>
        private void CheckAccessFormVisibleChanged(object sender, EventArgs e)
        {
            if (!Visible)
            {
                return;
            }
            txtName.Text = "";
            txtPassword.Text = "";
            lbError.Visible = false;
            txtName.Focus();
        }

        /// <summary>
        /// Only a staff member whose role holds access control 11 or 12 gets in, and becomes the
        /// StaffId that the day and shift closes are recorded under. A wrong name or password gives
        /// no row, so CheckAccess throws, as it does when the database cannot be reached: either
        /// way the dialog stays open with a message.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            int staffId;
            try
            {
                staffId = BusinessBiz.CheckAccess(txtName.Text, txtPassword.Text);
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("CheckAccess error:" + ex.Message, "test.log");
                staffId = 0;
            }
            if (staffId <= 0)
            {
                lbError.Text = "Access denied.";
                lbError.Visible = true;
                txtPassword.Text = "";
                return;
            }
            Common.Common.StaffId = staffId;
            DialogResult = DialogResult.OK;
        }
    }
}
