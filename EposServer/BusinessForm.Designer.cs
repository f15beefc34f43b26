namespace EposServer
{
    partial class BusinessForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dgvBusiness = new System.Windows.Forms.DataGridView();
            this.colStatus = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPosName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndTime = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colStartStaff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colEndStaff = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderNum = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderCancelQuantity = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colOrderCancelCost = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReport = new System.Windows.Forms.DataGridViewButtonColumn();
            this.btnRefresh = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusiness)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvBusiness
            // 
            this.dgvBusiness.AllowUserToAddRows = false;
            this.dgvBusiness.AllowUserToDeleteRows = false;
            this.dgvBusiness.AutoGenerateColumns = false;
            this.dgvBusiness.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colStatus,
            this.colPosName,
            this.colStartTime,
            this.colEndTime,
            this.colStartStaff,
            this.colEndStaff,
            this.colOrderNum,
            this.colOrderCost,
            this.colOrderCancelQuantity,
            this.colOrderCancelCost,
            this.colReport});
            this.dgvBusiness.Location = new System.Drawing.Point(12, 12);
            this.dgvBusiness.MultiSelect = false;
            this.dgvBusiness.Name = "dgvBusiness";
            this.dgvBusiness.ReadOnly = true;
            this.dgvBusiness.RowHeadersVisible = false;
            this.dgvBusiness.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvBusiness.Size = new System.Drawing.Size(1180, 560);
            this.dgvBusiness.TabIndex = 0;
            this.dgvBusiness.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.DgvBusinessCellContentClick);
            // 
            // colStatus
            // 
            this.colStatus.DataPropertyName = "Status";
            this.colStatus.HeaderText = "Status";
            this.colStatus.Name = "colStatus";
            this.colStatus.ReadOnly = true;
            this.colStatus.Width = 90;
            // 
            // colPosName
            // 
            this.colPosName.DataPropertyName = "PosName";
            this.colPosName.HeaderText = "POS";
            this.colPosName.Name = "colPosName";
            this.colPosName.ReadOnly = true;
            this.colPosName.Width = 90;
            // 
            // colStartTime
            // 
            this.colStartTime.DataPropertyName = "StartTime";
            this.colStartTime.HeaderText = "Start Time";
            this.colStartTime.Name = "colStartTime";
            this.colStartTime.ReadOnly = true;
            this.colStartTime.Width = 150;
            // 
            // colEndTime
            // 
            this.colEndTime.DataPropertyName = "EndTime";
            this.colEndTime.HeaderText = "End Time";
            this.colEndTime.Name = "colEndTime";
            this.colEndTime.ReadOnly = true;
            this.colEndTime.Width = 150;
            // 
            // colStartStaff
            // 
            this.colStartStaff.DataPropertyName = "StartStaff";
            this.colStartStaff.HeaderText = "Start Staff";
            this.colStartStaff.Name = "colStartStaff";
            this.colStartStaff.ReadOnly = true;
            this.colStartStaff.Width = 100;
            // 
            // colEndStaff
            // 
            this.colEndStaff.DataPropertyName = "EndStaff";
            this.colEndStaff.HeaderText = "End Staff";
            this.colEndStaff.Name = "colEndStaff";
            this.colEndStaff.ReadOnly = true;
            this.colEndStaff.Width = 100;
            // 
            // colOrderNum
            // 
            this.colOrderNum.DataPropertyName = "OrderNum";
            this.colOrderNum.HeaderText = "Orders";
            this.colOrderNum.Name = "colOrderNum";
            this.colOrderNum.ReadOnly = true;
            this.colOrderNum.Width = 70;
            // 
            // colOrderCost
            // 
            this.colOrderCost.DataPropertyName = "OrderCost";
            this.colOrderCost.HeaderText = "Sales";
            this.colOrderCost.Name = "colOrderCost";
            this.colOrderCost.ReadOnly = true;
            this.colOrderCost.Width = 80;
            // 
            // colOrderCancelQuantity
            // 
            this.colOrderCancelQuantity.DataPropertyName = "OrderCancelQuantity";
            this.colOrderCancelQuantity.HeaderText = "Cancelled";
            this.colOrderCancelQuantity.Name = "colOrderCancelQuantity";
            this.colOrderCancelQuantity.ReadOnly = true;
            this.colOrderCancelQuantity.Width = 80;
            // 
            // colOrderCancelCost
            // 
            this.colOrderCancelCost.DataPropertyName = "OrderCancelCost";
            this.colOrderCancelCost.HeaderText = "Cancelled Sales";
            this.colOrderCancelCost.Name = "colOrderCancelCost";
            this.colOrderCancelCost.ReadOnly = true;
            this.colOrderCancelCost.Width = 90;
            // 
            // colReport
            // 
            this.colReport.DataPropertyName = "Report";
            this.colReport.HeaderText = "Report";
            this.colReport.Name = "colReport";
            this.colReport.ReadOnly = true;
            this.colReport.Width = 160;
            // 
            // btnRefresh
            // 
            this.btnRefresh.Location = new System.Drawing.Point(890, 585);
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.Size = new System.Drawing.Size(147, 62);
            this.btnRefresh.TabIndex = 1;
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.UseVisualStyleBackColor = true;
            this.btnRefresh.Click += new System.EventHandler(this.BtnRefreshClick);
            // 
            // btnExit
            // 
            this.btnExit.BackColor = System.Drawing.Color.Red;
            this.btnExit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnExit.Location = new System.Drawing.Point(1045, 585);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(147, 62);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = false;
            // 
            // BusinessForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnExit;
            this.ClientSize = new System.Drawing.Size(1204, 660);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.btnRefresh);
            this.Controls.Add(this.dgvBusiness);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BusinessForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Today Sales";
            this.Load += new System.EventHandler(this.BusinessFormLoad);
            ((System.ComponentModel.ISupportInitialize)(this.dgvBusiness)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DataGridView dgvBusiness;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStatus;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPosName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndTime;
        private System.Windows.Forms.DataGridViewTextBoxColumn colStartStaff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colEndStaff;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderNum;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderCost;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderCancelQuantity;
        private System.Windows.Forms.DataGridViewTextBoxColumn colOrderCancelCost;
        private System.Windows.Forms.DataGridViewButtonColumn colReport;
        private System.Windows.Forms.Button btnRefresh;
        private System.Windows.Forms.Button btnExit;
    }
}
