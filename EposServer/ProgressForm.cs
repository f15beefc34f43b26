using System;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using EposServer.Biz;

namespace EposServer
{
    /// <summary>
    /// Clears the order data of old trading days before a day or shift is closed. Its callers wait
    /// on ShowDialog, so it closes itself when the work ends, also after a failure.
    /// </summary>
    public partial class ProgressForm : Form
    {
        private delegate void delegateDeleData(int total, int num);

        public ProgressForm()
        {
            InitializeComponent();
        }

        private void ProgressFormShown(object sender, EventArgs e)
        {
            new Thread(DeleteData) { IsBackground = true }.Start();
        }

        /// <summary>
        /// GetBusiness lists the ended days already uploaded; each is deleted in turn, and the
        /// orders gone so far are shown against the count at the start. The database log is then
        /// shrunk. The day being closed has no EndTime yet, so it is never in the list.
        /// </summary>
        private void DeleteData()
        {
            try
            {
                var total = BusinessBiz.GetOrderNum();
                ShowProgress(total, 0);
                var business = BusinessBiz.GetBusiness();
                if (business != null)
                {
                    foreach (DataRow row in business.Rows)
                    {
                        BusinessBiz.DeleteShiftOrder(Convert.ToInt32(row["ID"]));
                        ShowProgress(total, total - BusinessBiz.GetOrderNum());
                    }
                }
                BusinessBiz.ClearDataLog();
            }
            catch (Exception ex)
            {
                Common.Common.SaveLog("DeleteOrderData error:" + ex.Message, "test.log");
            }
            Invoke(new MethodInvoker(Close));
        }

        private void ShowProgress(int total, int num)
        {
            if (InvokeRequired)
            {
                Invoke(new delegateDeleData(ShowProgress), total, num);
                return;
            }
            if (total > 0)
            {
                progressBar1.Style = ProgressBarStyle.Continuous;
                progressBar1.Maximum = total;
                progressBar1.Value = Math.Min(Math.Max(num, 0), total);
            }
            lbCount.Text = num + " / " + total;
        }
    }
}
