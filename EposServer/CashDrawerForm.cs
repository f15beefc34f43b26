using System;
using System.Globalization;
using System.Windows.Forms;
using EposServer.Biz;

namespace EposServer
{
    /// <summary>
    /// Asks for the opening balance of one shift before its cash-in-till report is shown.
    /// </summary>
    public partial class CashDrawerForm : Form
    {
        private readonly int _shiftId;

        public CashDrawerForm(int shiftId)
        {
            InitializeComponent();
            _shiftId = shiftId;
            lbTitle.Text = "Opening Balance (Shift " + shiftId + ")";
        }

        private void CashDrawerFormShown(object sender, EventArgs e)
        {
            txtAmount.Focus();
        }

        /// <summary>
        /// The keyboard's "." key types '.', so the amount is read in the invariant culture. It
        /// must be zero or more. If it cannot be saved, the dialog stays open.
        /// </summary>
        private void BtnOkClick(object sender, EventArgs e)
        {
            decimal amount;
            if (!decimal.TryParse(txtAmount.Text, NumberStyles.Number, CultureInfo.InvariantCulture, out amount) || amount < 0)
            {
                lbError.Text = "Please enter an amount.";
                lbError.Visible = true;
                return;
            }
            if (!BusinessBiz.SetOpeingBalance(_shiftId, amount))
            {
                lbError.Text = "The opening balance could not be saved.";
                lbError.Visible = true;
                return;
            }
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Skipping leaves the balance unset, so the prompt comes back on the next Cash in Till.
        /// </summary>
        private void BtnSkipClick(object sender, EventArgs e)
        {
            BusinessBiz.SkipOpeingBalance(_shiftId);
            DialogResult = DialogResult.Cancel;
        }
    }
}
