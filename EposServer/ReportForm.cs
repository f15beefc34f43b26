/*
 * Shows the sales (X/Z) reading and the cash-in-till reading for one business day or shift in a
 * local ReportViewer, and lets the user close that period. BindCurrentReport fetches data for the
 * chosen report kind into _ds or _dsCash. SetReportFile then resets the viewer, loads the .rdlc
 * file that matches the paper style and report kind, and rebinds through BindRpData or
 * BindCashRpData. The sales data must be fetched first, because the cash binding reuses the
 * service-charge table and the Finish button state that the sales binding sets. The parameterised
 * constructor and the Shown handler therefore both start with the sales report. Finishing notifies
 * the local server over TCP, runs a progress dialog, closes the period and redraws the report.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Windows.Forms;
using EposServer.Biz;
using EposServer.Common;
using Microsoft.Reporting.WinForms;

namespace EposServer
{
    public partial class ReportForm : Form
    {
        /// <summary>
        /// 0 labels the report as a business day and any other value labels it as a shift, but
        /// BtFinishClick only closes a period for 0 or 1.
        /// </summary>
        private readonly int _type;
        /// <summary>
        /// Id of the business day or shift being reported; 0 makes Finish do nothing.
        /// </summary>
        private readonly int _id;
        public bool IsFinish = false;
        private readonly string _posName;

        private int _shopId;
        /// <summary>
        /// 1 for the sales reading, 2 for cash in till; it picks which fetch and bind run and
        /// whether the report file name gets the "_Cash" suffix.
        /// </summary>
        private int _currentReportType;
        /// <summary>
        /// Service-charge row that both bindings read through Rows[0]; only GetReportData fills it.
        /// </summary>
        private DataTable _dt = new DataTable();
 		private string _shopPwd="";
 		/// <summary>
 		/// Last chosen paper style, kept so that switching report kind reuses it; it stays "80"
 		/// until a style button is pressed.
 		/// </summary>
 		private string _reportFileType="80";
        private DataSet _ds=new DataSet();
        private delegate void SendMessageDelegate(string message);
        private delegate void delegateDeleData(int total, int num);

        private DataSet _dsCash=new DataSet();
        public ReportForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Loads the sales reading at once, so _ds, _dt and the Finish button state exist before
        /// the form is shown.
        /// </summary>
        public ReportForm(int id, int type, string posName)
        {
            InitializeComponent();
            _type = type; //机台或者总的来源
            _id = id; //报表ID
            _posName = posName;
            BindCurrentReport(1);
        }

        private void GetReportData()
        {
            _ds=BusinessBiz.GetReport(_id, _type);
            _dt = BusinessBiz.GetServiceCharge(_id, _type);
            // Both bindings read _dt.Rows[0] without a check, so an empty result gets one
            // placeholder row with zero charge and count.
            if (_dt.Rows.Count == 0)
            {
                DataRow dr = _dt.NewRow();
                dr["ServiceCharge"] = 0.0;
                dr["ServiceNum"] = 0;
                _dt.Rows.Add(dr);
            }
        }
        /// <summary>
        /// Binds at once into the current viewer; SetReportFile, which BindCurrentReport calls
        /// right after, resets the viewer and binds again with the chosen layout.
        /// </summary>
        private void GetCashReportData()
        {
            _dsCash = BusinessBiz.GetCashReport(_id, _type);
            BindCashRpData();
        }

        /// <summary>
        /// Closes the dialog with OK whatever happened; IsFinish is what tells the holder of the
        /// form whether a period was closed.
        /// </summary>
        private void BtExitClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void BtFinishClick(object sender, EventArgs e)
        {
            // An id of 0 means no report is loaded, so there is nothing to close.
            if (_id == 0)
            {
                return;
            }
            DialogResult dr = MessageBox.Show("Are you sure?", "", MessageBoxButtons.YesNo);
            if (dr != DialogResult.Yes)
            {
                return;
            }
			// Sending is asynchronous, so the server may receive this while the progress dialog
			// below is still open.
			SendMessage("105");
            // Blocks until ProgressForm closes, so the period is only closed after that dialog
            // ends.
            DeleteOrderData();
            // A business day (0) is closed and then a second notice is sent; a shift (1) is only
            // closed, with no further message.
            switch (_type)
            {
                case 0:
                    BusinessBiz.FinishBusiness(Common.Common.StaffId, _id);
                    SendMessage("103");
                    break;
                case 1:
                    BusinessBiz.FinishShift(Common.Common.StaffId, _id);
                    break;
            }

            // The re-read data now has EndTime set, so BindRpData disables Finish and shows a
            // Z-reading; this also switches the view back from cash to sales.
            BindCurrentReport(1);
            IsFinish = true;
            btFinish.Enabled = false;
        }
        /// <summary>
        /// Fire-and-forget: BeginInvoke runs SendMsg on a thread-pool thread, so a slow or absent
        /// listener never blocks the UI; EndInvoke is never called and no result comes back.
        /// </summary>
        private static void SendMessage(string message)
        {
                new SendMessageDelegate(SendMsg).BeginInvoke(message, null, null);
        }

        /// <summary>
        /// Opens a TCP connection to the loopback address on Common.GetServerPort, writes the
        /// message text with no terminator, and flushes before the using blocks dispose the stream
        /// and client.
        /// </summary>
        private static void SendMsg(string message)
        {
            // Any failure to connect or write is swallowed, so a finish goes ahead even when no
            // server is listening.
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", Common.Common.GetServerPort))
                {
                    using (NetworkStream ns = client.GetStream())
                    {
                        using (StreamWriter sw = new StreamWriter(ns))
                        {
                            sw.Write(message);
                            sw.Flush();
                            ns.Close();
                            client.Close();
                        }
                    }
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Each style button only passes its style code; SetReportFile picks the file and rebinds
        /// whichever report kind is showing.
        /// </summary>
        private void BtA4Click(object sender, EventArgs e)
        {
            SetReportFile("A4");
        }

        private void BtRpClick(object sender, EventArgs e)
        {
            SetReportFile("80");
        }

        /// <summary>
        /// Runs when the form first appears; SetReportFile inside BindCurrentReport replaces the
        /// path set here, and the sales data is fetched again with the remembered paper style.
        /// </summary>
        private void ReportFormShown(object sender, EventArgs e)
        {
            ReportViewRp.ProcessingMode = ProcessingMode.Local;
            ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath, "ReportFile\\ReportRp.rdlc");   
            BindCurrentReport(1);
        }

        private void btRp58_Click(object sender, EventArgs e)
        {
            SetReportFile("58");
        }

        private void btRp70_Click(object sender, EventArgs e)
        {
            SetReportFile("70");
        }

        private void btRp76_Click(object sender, EventArgs e)
        {
            SetReportFile("76");
        }

        /// <summary>
        /// Binds the five tables of _ds and the header parameters for the sales reading, and
        /// derives the Finish button state from the data.
        /// </summary>
        private void BindRpData()
        {
            string type = _type == 0 ? "Business Day" : "Shift";
            // A missing or empty result returns before touching Finish or the data sources.
            if (_ds == null || _ds.Tables[0].Rows.Count == 0)
            {
                return;
            }
            //判断结束时间
            if ((_ds.Tables[0].Rows[0]["EndTime"]).Equals(DBNull.Value))
            {
                // A null EndTime on the first row means the period is still open, so Finish is
                // offered and the reading is an X-reading.
                btFinish.Enabled = true;
            }
            else
            {
                btFinish.Enabled = false;
            }
            string status = btFinish.Enabled ? "In Progress" : "Finished";

            // Example: _type 0 with a null EndTime gives ReportType "Business Day X-Reading" and
            // Status "In Progress"; once EndTime is set it gives "Business Day Z-Reading" and
            // "Finished".
            string xz = btFinish.Enabled ? "X" : "Z";
            // The data source names must match the dataset names inside the .rdlc files, and the
            // tables are taken by position, so GetReport must return at least five tables in this
            // order.
            ReportViewRp.LocalReport.DataSources.Clear();
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet1_todaySalesDetail", _ds.Tables[0]));
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet2_Vat", _ds.Tables[1]));
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet3_Point", _ds.Tables[2]));
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet2_DepositTable", _ds.Tables[3]));
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet2_GiftCardTopup", _ds.Tables[4]));
            // Every parameter name must exist in the loaded report definition; ServiceCharge is
            // formatted with two decimals, so 3.5 becomes "3.50".
            ReportViewRp.LocalReport.SetParameters(new ReportParameter[]
                                                       {					
                                                           new ReportParameter("ReportType",
                                                                               type + " " + xz + "-Reading"),
                                                           new ReportParameter("Type",
                                                                               _type == 0 ? "Business ID" : "Shift"),
                                                           new ReportParameter("Status", status),

                                                           new ReportParameter("StoreNumber",
                                                                               ClientBiz.GetShopId().ToString()),
                                                           new ReportParameter("StoreName", BusinessBiz.GetShopName()),
                                                           new ReportParameter("StoreAddress",
                                                                               BusinessBiz.GetShopAddress()),
                                                           new ReportParameter("StorePhone", BusinessBiz.GetShopTel()),

                                                           new ReportParameter("ServiceCharge",
                                                                               string.Format("{0:F2}",
                                                                                             _dt.Rows[0]["ServiceCharge"
                                                                                                 ])),
                                                           new ReportParameter("ServiceQty",
                                                                               _dt.Rows[0]["ServiceQty"].ToString()),
                                                           new ReportParameter("ServiceNum",
                                                                               _dt.Rows[0]["ServiceNum"].ToString()),
                                                           new ReportParameter("PosName", _posName)
                                                       });
            ReportViewRp.RefreshReport();
        }

        /// <summary>
        /// The cash view binds only the first table of _dsCash, with the same header parameters as
        /// the sales view.
        /// </summary>
        private void BindCashRpData()
        {
            string type = _type == 0 ? "Business Day" : "Shift";
            if (_dsCash == null || _dsCash.Tables[0].Rows.Count == 0)
            {
                return;
            }
            // The Finish state is not worked out again here; it keeps whatever the last sales
            // binding set, and the constructor makes sure one has run.
            string status = btFinish.Enabled ? "In Progress" : "Finished";

            string xz = btFinish.Enabled ? "X" : "Z";
            ReportViewRp.LocalReport.DataSources.Clear();
            ReportViewRp.LocalReport.DataSources.Add(new ReportDataSource("DataSet1_todaySalesDetail", _dsCash.Tables[0]));
            ReportViewRp.LocalReport.SetParameters(new ReportParameter[]
                                                       {					
                                                           new ReportParameter("ReportType",
                                                                               type + " " + xz + "-Reading"),
                                                           new ReportParameter("Type",
                                                                               _type == 0 ? "Business ID" : "Shift"),
                                                           new ReportParameter("Status", status),

                                                           new ReportParameter("StoreNumber",
                                                                               ClientBiz.GetShopId().ToString()),
                                                           new ReportParameter("StoreName", BusinessBiz.GetShopName()),
                                                           new ReportParameter("StoreAddress",
                                                                               BusinessBiz.GetShopAddress()),
                                                           new ReportParameter("StorePhone", BusinessBiz.GetShopTel()),

                                                           new ReportParameter("ServiceCharge",
                                                                               string.Format("{0:F2}",
                                                                                             _dt.Rows[0]["ServiceCharge"
                                                                                                 ])),
                                                           new ReportParameter("ServiceQty",
                                                                               _dt.Rows[0]["ServiceQty"].ToString()),
                                                           new ReportParameter("ServiceNum",
                                                                               _dt.Rows[0]["ServiceNum"].ToString()),
                                                           new ReportParameter("PosName", _posName)
                                                       });
            ReportViewRp.RefreshReport();
        }
        /// <summary>
        /// ProgressForm does all the work; this call only shows it modally and returns when it
        /// closes.
        /// </summary>
        private void DeleteOrderData()
        {
            ProgressForm progressForm = new ProgressForm();
            progressForm.ShowDialog();
        }

        /// <summary>
        /// Stores the report kind, highlights its button in red, fetches its data, and then
        /// reapplies the stored paper style, which resets the viewer and binds.
        /// </summary>
        private void BindCurrentReport(int currentReportType)
        {
            _currentReportType = currentReportType;
            switch (currentReportType)
            {
                case 1:
                    btnZreading.BackColor = Color.Red;
                    btnCashInTill.BackColor = Color.DarkSlateBlue;
                    GetReportData();
                    break;
                case 2:
                    btnZreading.BackColor = Color.DarkSlateBlue;
                    btnCashInTill.BackColor = Color.Red;
                    GetCashReportData();
                    break;
            }
            // Must run after the fetch, because SetReportFile binds from _ds or _dsCash.
            SetReportFile(_reportFileType);
        }

        private void btnZreading_Click(object sender, EventArgs e)
        {
            BindCurrentReport(1);  
        }

        private void btnCashInTill_Click(object sender, EventArgs e)
        {
            // For a shift report the shift itself is checked, and the opening-balance prompt uses
            // the shift's own id.
            if (_type == 1)
            {
                if (!BusinessBiz.IsSetOpeningBalance(_id))
                {//每次进来都要判断是否录入金额，如果没有则弹窗
                    CashDrawerForm cashDrawerForm=new CashDrawerForm(_id);
                    cashDrawerForm.ShowDialog();
                }
            }
            else
            {
                // For a business day, the rows from GetShiftData decide the action: exactly one
                // row is checked by its ID, more than one only shows a message, and no rows
                // prompts nothing.
                DataTable dt = BusinessBiz.GetShiftData(_id);
                if (dt.Rows.Count == 1)
                {
                    int id= Common.Common.ToInt32(dt.Rows[0]["ID"]);
                    if (!BusinessBiz.IsSetOpeningBalance(id))
                    {//每次进来都要判断是否录入金额，如果没有则弹窗
                        CashDrawerForm cashDrawerForm = new CashDrawerForm(id);
                        cashDrawerForm.ShowDialog();
                    }
                }else
                {
                    if(dt.Rows.Count >1)
                    {
                        MessageBox.Show("You have multiple extensions that do not have Opening Balance set, check the extension reports and click “Cash in Till” to set the Opening Balance for the extensions.");
                    }
                }


			}
            // The cash view is shown whether or not an opening balance was entered.
            BindCurrentReport(2);
        }

        /// <summary>
        /// Example: the cash view with "58" loads ReportFile\ReportRP_58_Cash.rdlc, and the sales
        /// view with "A4" loads ReportFile\ReportA4.rdlc.
        /// </summary>
        private void SetReportFile(string reportFileType)
        {
            _reportFileType = reportFileType;
            string suffix = _currentReportType == 2 ? "_Cash" : "";
            switch (reportFileType)
            {
                case "A4":
                    btA4.BackColor = Color.Red;
                    btRp.BackColor = Color.DarkSlateBlue;
                    btRp58.BackColor = Color.DarkSlateBlue;
                    btRp70.BackColor = Color.DarkSlateBlue;
                    btRp76.BackColor = Color.DarkSlateBlue;
                    // Reset drops the loaded definition, data sources and parameters, which is why
                    // the second switch below must rebind; an unknown style skips the reset but
                    // still rebinds on the old definition.
                    ReportViewRp.Reset();
                    ReportViewRp.ProcessingMode = ProcessingMode.Local;
                    ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath,
                                                                       "ReportFile\\ReportA4" + suffix + ".rdlc");
                    break;
                case "80":
                    btRp.BackColor = Color.Red;
                    btA4.BackColor = Color.DarkSlateBlue;
                    btRp58.BackColor = Color.DarkSlateBlue;
                    btRp70.BackColor = Color.DarkSlateBlue;
                    btRp76.BackColor = Color.DarkSlateBlue;
                    ReportViewRp.Reset();
                    ReportViewRp.ProcessingMode = ProcessingMode.Local;
                    ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath,
                                                                       "ReportFile\\ReportRP" + suffix + ".rdlc");
                    break;
                case "58":
                    btRp58.BackColor = Color.Red;
                    btA4.BackColor = Color.DarkSlateBlue;
                    btRp.BackColor = Color.DarkSlateBlue;
                    btRp70.BackColor = Color.DarkSlateBlue;
                    btRp76.BackColor = Color.DarkSlateBlue;
                    ReportViewRp.Reset();
                    ReportViewRp.ProcessingMode = ProcessingMode.Local;
                    ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath,
                                                                       "ReportFile\\ReportRP_58" + suffix + ".rdlc");
                    break;
                case "70":
                    btRp70.BackColor = Color.Red;
                    btA4.BackColor = Color.DarkSlateBlue;
                    btRp58.BackColor = Color.DarkSlateBlue;
                    btRp.BackColor = Color.DarkSlateBlue;
                    btRp76.BackColor = Color.DarkSlateBlue;
                    ReportViewRp.Reset();
                    ReportViewRp.ProcessingMode = ProcessingMode.Local;
                    ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath,
                                                                       "ReportFile\\ReportRP_70" + suffix + ".rdlc");
                    break;
                case "76":
                    btRp76.BackColor = Color.Red;
                    btA4.BackColor = Color.DarkSlateBlue;
                    btRp58.BackColor = Color.DarkSlateBlue;
                    btRp70.BackColor = Color.DarkSlateBlue;
                    btRp.BackColor = Color.DarkSlateBlue;
                    ReportViewRp.Reset();
                    ReportViewRp.ProcessingMode = ProcessingMode.Local;
                    ReportViewRp.LocalReport.ReportPath = Path.Combine(Application.StartupPath,
                                                                       "ReportFile\\ReportRP_76" + suffix + ".rdlc");
                    break;
            }
            switch (_currentReportType)
            {
                case 1:
                           BindRpData(); 
                    break;
                case 2:
                    BindCashRpData(); 
                    break;
            } 
        }

        /// <summary>
        /// Opens the viewer's print dialog for the report now shown, in the chosen style.
        /// </summary>
        private void btnPrint_Click(object sender, EventArgs e)
        {
			ReportViewRp.PrintDialog();
        }
    }
}
