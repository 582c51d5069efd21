namespace F4_PRO
{
    partial class opportunity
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
            this.cbABC_data = new System.Windows.Forms.CheckBox();
            this.cbABC_farecast = new System.Windows.Forms.CheckBox();
            this.Cb_ABCFD = new System.Windows.Forms.CheckBox();
            this.cBXYZfact = new System.Windows.Forms.CheckBox();
            this.cBXYZforecast = new System.Windows.Forms.CheckBox();
            this.cBXYZfactforecast = new System.Windows.Forms.CheckBox();
            this.cBABCXYZfactforecast = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // cbABC_data
            // 
            this.cbABC_data.AutoSize = true;
            this.cbABC_data.Location = new System.Drawing.Point(12, 12);
            this.cbABC_data.Name = "cbABC_data";
            this.cbABC_data.Size = new System.Drawing.Size(76, 17);
            this.cbABC_data.TabIndex = 0;
            this.cbABC_data.Text = "ABC факт";
            this.cbABC_data.UseVisualStyleBackColor = true;
            // 
            // cbABC_farecast
            // 
            this.cbABC_farecast.AutoSize = true;
            this.cbABC_farecast.Location = new System.Drawing.Point(12, 35);
            this.cbABC_farecast.Name = "cbABC_farecast";
            this.cbABC_farecast.Size = new System.Drawing.Size(97, 17);
            this.cbABC_farecast.TabIndex = 1;
            this.cbABC_farecast.Text = "ABC прогноз";
            this.cbABC_farecast.UseVisualStyleBackColor = true;
            // 
            // Cb_ABCFD
            // 
            this.Cb_ABCFD.AutoSize = true;
            this.Cb_ABCFD.Location = new System.Drawing.Point(12, 58);
            this.Cb_ABCFD.Name = "Cb_ABCFD";
            this.Cb_ABCFD.Size = new System.Drawing.Size(146, 17);
            this.Cb_ABCFD.TabIndex = 2;
            this.Cb_ABCFD.Text = "ABC факт и прогноз";
            this.Cb_ABCFD.UseVisualStyleBackColor = true;
            // 
            // cBXYZfact
            // 
            this.cBXYZfact.AutoSize = true;
            this.cBXYZfact.Location = new System.Drawing.Point(12, 81);
            this.cBXYZfact.Name = "cBXYZfact";
            this.cBXYZfact.Size = new System.Drawing.Size(76, 17);
            this.cBXYZfact.TabIndex = 3;
            this.cBXYZfact.Text = "XYZ факт";
            this.cBXYZfact.UseVisualStyleBackColor = true;
            // 
            // cBXYZforecast
            // 
            this.cBXYZforecast.AutoSize = true;
            this.cBXYZforecast.Location = new System.Drawing.Point(12, 104);
            this.cBXYZforecast.Name = "cBXYZforecast";
            this.cBXYZforecast.Size = new System.Drawing.Size(97, 17);
            this.cBXYZforecast.TabIndex = 4;
            this.cBXYZforecast.Text = "XYZ прогноз";
            this.cBXYZforecast.UseVisualStyleBackColor = true;
            // 
            // cBXYZfactforecast
            // 
            this.cBXYZfactforecast.AutoSize = true;
            this.cBXYZfactforecast.Location = new System.Drawing.Point(12, 127);
            this.cBXYZfactforecast.Name = "cBXYZfactforecast";
            this.cBXYZfactforecast.Size = new System.Drawing.Size(146, 17);
            this.cBXYZfactforecast.TabIndex = 5;
            this.cBXYZfactforecast.Text = "XYZ факт и прогноз";
            this.cBXYZfactforecast.UseVisualStyleBackColor = true;
            // 
            // cBABCXYZfactforecast
            // 
            this.cBABCXYZfactforecast.AutoSize = true;
            this.cBABCXYZfactforecast.Location = new System.Drawing.Point(12, 150);
            this.cBABCXYZfactforecast.Name = "cBABCXYZfactforecast";
            this.cBABCXYZfactforecast.Size = new System.Drawing.Size(181, 17);
            this.cBABCXYZfactforecast.TabIndex = 6;
            this.cBABCXYZfactforecast.Text = "ABC&&XYZ факт и прогноз";
            this.cBABCXYZfactforecast.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(96, 183);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 7;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(183, 183);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 8;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // opportunity
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(270, 218);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.cBABCXYZfactforecast);
            this.Controls.Add(this.cBXYZfactforecast);
            this.Controls.Add(this.cBXYZforecast);
            this.Controls.Add(this.cBXYZfact);
            this.Controls.Add(this.Cb_ABCFD);
            this.Controls.Add(this.cbABC_farecast);
            this.Controls.Add(this.cbABC_data);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "opportunity";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Доп.показатели";
            this.Load += new System.EventHandler(this.opportunity_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox cbABC_data;
        private System.Windows.Forms.CheckBox cbABC_farecast;
        private System.Windows.Forms.CheckBox Cb_ABCFD;
        private System.Windows.Forms.CheckBox cBXYZfact;
        private System.Windows.Forms.CheckBox cBXYZforecast;
        private System.Windows.Forms.CheckBox cBXYZfactforecast;
        private System.Windows.Forms.CheckBox cBABCXYZfactforecast;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
