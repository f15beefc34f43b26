namespace EposServer
{
    partial class CashDrawerForm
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
            this.lbTitle = new System.Windows.Forms.Label();
            this.txtAmount = new EposServer.STextBox();
            this.lbError = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnSkip = new System.Windows.Forms.Button();
            this.softKeyBoard1 = new EposServer.SoftKeyBoard();
            this.SuspendLayout();
            // 
            // lbTitle
            // 
            this.lbTitle.AutoSize = true;
            this.lbTitle.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Bold);
            this.lbTitle.Location = new System.Drawing.Point(20, 22);
            this.lbTitle.Name = "lbTitle";
            this.lbTitle.Size = new System.Drawing.Size(160, 22);
            this.lbTitle.TabIndex = 0;
            this.lbTitle.Text = "Opening Balance";
            // 
            // txtAmount
            // 
            this.txtAmount.Font = new System.Drawing.Font("Arial", 14.25F);
            this.txtAmount.Location = new System.Drawing.Point(24, 63);
            this.txtAmount.Name = "txtAmount";
            this.txtAmount.Size = new System.Drawing.Size(300, 29);
            this.txtAmount.TabIndex = 1;
            // 
            // lbError
            // 
            this.lbError.AutoSize = true;
            this.lbError.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lbError.ForeColor = System.Drawing.Color.Red;
            this.lbError.Location = new System.Drawing.Point(24, 102);
            this.lbError.Name = "lbError";
            this.lbError.Size = new System.Drawing.Size(0, 19);
            this.lbError.TabIndex = 2;
            this.lbError.Visible = false;
            // 
            // btnOK
            // 
            this.btnOK.Font = new System.Drawing.Font("Arial", 14.25F);
            this.btnOK.Location = new System.Drawing.Point(640, 18);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(147, 62);
            this.btnOK.TabIndex = 3;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.BtnOkClick);
            // 
            // btnSkip
            // 
            this.btnSkip.Font = new System.Drawing.Font("Arial", 14.25F);
            this.btnSkip.Location = new System.Drawing.Point(800, 18);
            this.btnSkip.Name = "btnSkip";
            this.btnSkip.Size = new System.Drawing.Size(147, 62);
            this.btnSkip.TabIndex = 4;
            this.btnSkip.Text = "Skip";
            this.btnSkip.UseVisualStyleBackColor = true;
            this.btnSkip.Click += new System.EventHandler(this.BtnSkipClick);
            // 
            // softKeyBoard1
            // 
            this.softKeyBoard1.Location = new System.Drawing.Point(10, 130);
            this.softKeyBoard1.Name = "softKeyBoard1";
            this.softKeyBoard1.Size = new System.Drawing.Size(940, 195);
            this.softKeyBoard1.TabIndex = 5;
            this.softKeyBoard1.TabStop = false;
            // 
            // CashDrawerForm
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(960, 335);
            this.Controls.Add(this.softKeyBoard1);
            this.Controls.Add(this.btnSkip);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.lbError);
            this.Controls.Add(this.txtAmount);
            this.Controls.Add(this.lbTitle);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CashDrawerForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Cash in Till";
            this.Shown += new System.EventHandler(this.CashDrawerFormShown);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lbTitle;
        private EposServer.STextBox txtAmount;
        private System.Windows.Forms.Label lbError;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnSkip;
        private EposServer.SoftKeyBoard softKeyBoard1;
    }
}
