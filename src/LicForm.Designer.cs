namespace F4_PRO
{
    partial class LicForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lInfo = new System.Windows.Forms.Label();
            this.lMachineCodeTitle = new System.Windows.Forms.Label();
            this.tbMachineCode = new System.Windows.Forms.TextBox();
            this.lSubscribtionTitle = new System.Windows.Forms.Label();
            this.lSubscribtion = new System.Windows.Forms.Label();
            this.lLicenseCodeTitle = new System.Windows.Forms.Label();
            this.tbLicenseCode = new System.Windows.Forms.TextBox();
            this.bRegister = new System.Windows.Forms.Button();
            this.bClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lInfo
            // 
            this.lInfo.AutoSize = true;
            this.lInfo.Location = new System.Drawing.Point(12, 12);
            this.lInfo.Name = "lInfo";
            this.lInfo.Size = new System.Drawing.Size(56, 13);
            this.lInfo.TabIndex = 0;
            this.lInfo.Text = "Лицензия";
            // 
            // lMachineCodeTitle
            // 
            this.lMachineCodeTitle.AutoSize = true;
            this.lMachineCodeTitle.Location = new System.Drawing.Point(12, 40);
            this.lMachineCodeTitle.Name = "lMachineCodeTitle";
            this.lMachineCodeTitle.Size = new System.Drawing.Size(98, 13);
            this.lMachineCodeTitle.TabIndex = 1;
            this.lMachineCodeTitle.Text = "Код компьютера";
            // 
            // tbMachineCode
            // 
            this.tbMachineCode.Location = new System.Drawing.Point(12, 56);
            this.tbMachineCode.Name = "tbMachineCode";
            this.tbMachineCode.Size = new System.Drawing.Size(360, 20);
            this.tbMachineCode.TabIndex = 2;
            this.tbMachineCode.ReadOnly = true;
            // 
            // lSubscribtionTitle
            // 
            this.lSubscribtionTitle.AutoSize = true;
            this.lSubscribtionTitle.Location = new System.Drawing.Point(12, 86);
            this.lSubscribtionTitle.Name = "lSubscribtionTitle";
            this.lSubscribtionTitle.Size = new System.Drawing.Size(105, 13);
            this.lSubscribtionTitle.TabIndex = 3;
            this.lSubscribtionTitle.Text = "Подписка, дней:";
            // 
            // lSubscribtion
            // 
            this.lSubscribtion.AutoSize = true;
            this.lSubscribtion.Location = new System.Drawing.Point(130, 86);
            this.lSubscribtion.Name = "lSubscribtion";
            this.lSubscribtion.Size = new System.Drawing.Size(7, 13);
            this.lSubscribtion.TabIndex = 4;
            this.lSubscribtion.Text = "0";
            // 
            // lLicenseCodeTitle
            // 
            this.lLicenseCodeTitle.AutoSize = true;
            this.lLicenseCodeTitle.Location = new System.Drawing.Point(12, 110);
            this.lLicenseCodeTitle.Name = "lLicenseCodeTitle";
            this.lLicenseCodeTitle.Size = new System.Drawing.Size(112, 13);
            this.lLicenseCodeTitle.TabIndex = 5;
            this.lLicenseCodeTitle.Text = "Лицензионный код";
            // 
            // tbLicenseCode
            // 
            this.tbLicenseCode.Location = new System.Drawing.Point(12, 126);
            this.tbLicenseCode.Name = "tbLicenseCode";
            this.tbLicenseCode.Size = new System.Drawing.Size(360, 20);
            this.tbLicenseCode.TabIndex = 6;
            // 
            // bRegister
            // 
            this.bRegister.Location = new System.Drawing.Point(12, 156);
            this.bRegister.Name = "bRegister";
            this.bRegister.Size = new System.Drawing.Size(130, 23);
            this.bRegister.TabIndex = 7;
            this.bRegister.Text = "Зарегистрировать";
            this.bRegister.UseVisualStyleBackColor = true;
            this.bRegister.Click += new System.EventHandler(this.bRegister_Click);
            // 
            // bClose
            // 
            this.bClose.Location = new System.Drawing.Point(297, 156);
            this.bClose.Name = "bClose";
            this.bClose.Size = new System.Drawing.Size(75, 23);
            this.bClose.TabIndex = 8;
            this.bClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bClose.Text = "Закрыть";
            this.bClose.UseVisualStyleBackColor = true;
            // 
            // LicForm
            // 
            this.AcceptButton = this.bRegister;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bClose;
            this.ClientSize = new System.Drawing.Size(384, 191);
            this.Controls.Add(this.bClose);
            this.Controls.Add(this.bRegister);
            this.Controls.Add(this.tbLicenseCode);
            this.Controls.Add(this.lLicenseCodeTitle);
            this.Controls.Add(this.lSubscribtion);
            this.Controls.Add(this.lSubscribtionTitle);
            this.Controls.Add(this.tbMachineCode);
            this.Controls.Add(this.lMachineCodeTitle);
            this.Controls.Add(this.lInfo);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LicForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Регистрация";
            this.Load += new System.EventHandler(this.LicForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lInfo;
        private System.Windows.Forms.Label lMachineCodeTitle;
        private System.Windows.Forms.TextBox tbMachineCode;
        private System.Windows.Forms.Label lSubscribtionTitle;
        private System.Windows.Forms.Label lSubscribtion;
        private System.Windows.Forms.Label lLicenseCodeTitle;
        private System.Windows.Forms.TextBox tbLicenseCode;
        private System.Windows.Forms.Button bRegister;
        private System.Windows.Forms.Button bClose;
    }
}
