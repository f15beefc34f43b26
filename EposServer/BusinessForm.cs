using System;
using System.Data;
using System.Windows.Forms;
using EposServer.Biz;

namespace EposServer
{
    /// <summary>
    /// Lists the open trading days and the newest one, each day's shifts above its summary row,
    /// and opens the reading of the row whose Report button is pressed.
    /// </summary>
    public partial class BusinessForm : Form
    {
        public BusinessForm()
        {
            InitializeComponent();
        }

        private void BusinessFormLoad(object sender, EventArgs e)
        {
            LoadBusiness();
        }

        private void BtnRefreshClick(object sender, EventArgs e)
        {
            LoadBusiness();
        }

        /// <summary>
        /// GetBusinessReport gives null when there is no trading day; the list is then empty.
        /// </summary>
        private void LoadBusiness()
        {
            dgvBusiness.DataSource = BusinessBiz.GetBusinessReport();
        }

        /// <summary>
        /// A day's summary row has ID 0 and opens as a business day (type 0) by its BusinessId;
        /// any other row is a shift (type 1). A finished reading changes the statuses, so the list
        /// is then reloaded.
        /// </summary>
        private void DgvBusinessCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex != colReport.Index)
            {
                return;
            }
            var row = ((DataRowView)dgvBusiness.Rows[e.RowIndex].DataBoundItem).Row;
            var id = Convert.ToInt32(row["ID"]);
            var posName = row["PosName"].ToString();
            using (var reportForm = id == 0
                ? new ReportForm(Convert.ToInt32(row["BusinessId"]), 0, posName)
                : new ReportForm(id, 1, posName))
            {
                reportForm.ShowDialog();
                if (reportForm.IsFinish)
                {
                    LoadBusiness();
                }
            }
        }
    }
}
