namespace F4_PRO
{
    partial class Parametrs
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
            this.CB_summ = new System.Windows.Forms.CheckBox();
            this.CB_pre = new System.Windows.Forms.CheckBox();
            this.CB_toch = new System.Windows.Forms.CheckBox();
            this.CB_toch2 = new System.Windows.Forms.CheckBox();
            this.cbMAPE = new System.Windows.Forms.CheckBox();
            this.cbAMAPE = new System.Windows.Forms.CheckBox();
            this.cbSMAPE = new System.Windows.Forms.CheckBox();
            this.cbMRPE = new System.Windows.Forms.CheckBox();
            this.cbMPE = new System.Windows.Forms.CheckBox();
            this.cbMSE = new System.Windows.Forms.CheckBox();
            this.cbMAD = new System.Windows.Forms.CheckBox();
            this.cBKoefVar = new System.Windows.Forms.CheckBox();
            this.CB_BTOpis = new System.Windows.Forms.CheckBox();
            this.cBFormulaTrend = new System.Windows.Forms.CheckBox();
            this.cbInXPtoList = new System.Windows.Forms.CheckBox();
            this.CB_Formula = new System.Windows.Forms.CheckBox();
            this.cBPodpisComment = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CB_summ
            // 
            this.CB_summ.AutoSize = true;
            this.CB_summ.Location = new System.Drawing.Point(12, 12);
            this.CB_summ.Name = "CB_summ";
            this.CB_summ.Size = new System.Drawing.Size(237, 17);
            this.CB_summ.TabIndex = 0;
            this.CB_summ.Text = "Суммы: до, прогноз и прогноз/до";
            this.CB_summ.UseVisualStyleBackColor = true;
            // 
            // CB_pre
            // 
            this.CB_pre.AutoSize = true;
            this.CB_pre.Location = new System.Drawing.Point(12, 35);
            this.CB_pre.Name = "CB_pre";
            this.CB_pre.Size = new System.Drawing.Size(300, 17);
            this.CB_pre.TabIndex = 1;
            this.CB_pre.Text = "Сравнение прогноза с предыдущим периодом";
            this.CB_pre.UseVisualStyleBackColor = true;
            // 
            // CB_toch
            // 
            this.CB_toch.AutoSize = true;
            this.CB_toch.Location = new System.Drawing.Point(12, 58);
            this.CB_toch.Name = "CB_toch";
            this.CB_toch.Size = new System.Drawing.Size(76, 17);
            this.CB_toch.TabIndex = 2;
            this.CB_toch.Text = "Точность";
            this.CB_toch.UseVisualStyleBackColor = true;
            // 
            // CB_toch2
            // 
            this.CB_toch2.AutoSize = true;
            this.CB_toch2.Location = new System.Drawing.Point(12, 81);
            this.CB_toch2.Name = "CB_toch2";
            this.CB_toch2.Size = new System.Drawing.Size(132, 17);
            this.CB_toch2.TabIndex = 3;
            this.CB_toch2.Text = "Средняя точность";
            this.CB_toch2.UseVisualStyleBackColor = true;
            // 
            // cbMAPE
            // 
            this.cbMAPE.AutoSize = true;
            this.cbMAPE.Location = new System.Drawing.Point(12, 104);
            this.cbMAPE.Name = "cbMAPE";
            this.cbMAPE.Size = new System.Drawing.Size(48, 17);
            this.cbMAPE.TabIndex = 4;
            this.cbMAPE.Text = "MAPE";
            this.cbMAPE.UseVisualStyleBackColor = true;
            // 
            // cbAMAPE
            // 
            this.cbAMAPE.AutoSize = true;
            this.cbAMAPE.Location = new System.Drawing.Point(12, 127);
            this.cbAMAPE.Name = "cbAMAPE";
            this.cbAMAPE.Size = new System.Drawing.Size(55, 17);
            this.cbAMAPE.TabIndex = 5;
            this.cbAMAPE.Text = "AMAPE";
            this.cbAMAPE.UseVisualStyleBackColor = true;
            // 
            // cbSMAPE
            // 
            this.cbSMAPE.AutoSize = true;
            this.cbSMAPE.Location = new System.Drawing.Point(12, 150);
            this.cbSMAPE.Name = "cbSMAPE";
            this.cbSMAPE.Size = new System.Drawing.Size(55, 17);
            this.cbSMAPE.TabIndex = 6;
            this.cbSMAPE.Text = "SMAPE";
            this.cbSMAPE.UseVisualStyleBackColor = true;
            // 
            // cbMRPE
            // 
            this.cbMRPE.AutoSize = true;
            this.cbMRPE.Location = new System.Drawing.Point(12, 173);
            this.cbMRPE.Name = "cbMRPE";
            this.cbMRPE.Size = new System.Drawing.Size(48, 17);
            this.cbMRPE.TabIndex = 7;
            this.cbMRPE.Text = "MRPE";
            this.cbMRPE.UseVisualStyleBackColor = true;
            // 
            // cbMPE
            // 
            this.cbMPE.AutoSize = true;
            this.cbMPE.Location = new System.Drawing.Point(12, 196);
            this.cbMPE.Name = "cbMPE";
            this.cbMPE.Size = new System.Drawing.Size(41, 17);
            this.cbMPE.TabIndex = 8;
            this.cbMPE.Text = "MPE";
            this.cbMPE.UseVisualStyleBackColor = true;
            // 
            // cbMSE
            // 
            this.cbMSE.AutoSize = true;
            this.cbMSE.Location = new System.Drawing.Point(12, 219);
            this.cbMSE.Name = "cbMSE";
            this.cbMSE.Size = new System.Drawing.Size(41, 17);
            this.cbMSE.TabIndex = 9;
            this.cbMSE.Text = "MSE";
            this.cbMSE.UseVisualStyleBackColor = true;
            // 
            // cbMAD
            // 
            this.cbMAD.AutoSize = true;
            this.cbMAD.Location = new System.Drawing.Point(12, 242);
            this.cbMAD.Name = "cbMAD";
            this.cbMAD.Size = new System.Drawing.Size(41, 17);
            this.cbMAD.TabIndex = 10;
            this.cbMAD.Text = "MAD";
            this.cbMAD.UseVisualStyleBackColor = true;
            // 
            // cBKoefVar
            // 
            this.cBKoefVar.AutoSize = true;
            this.cBKoefVar.Location = new System.Drawing.Point(12, 265);
            this.cBKoefVar.Name = "cBKoefVar";
            this.cBKoefVar.Size = new System.Drawing.Size(160, 17);
            this.cBKoefVar.TabIndex = 11;
            this.cBKoefVar.Text = "Коэффициент вариации";
            this.cBKoefVar.UseVisualStyleBackColor = true;
            // 
            // CB_BTOpis
            // 
            this.CB_BTOpis.AutoSize = true;
            this.CB_BTOpis.Location = new System.Drawing.Point(12, 288);
            this.CB_BTOpis.Name = "CB_BTOpis";
            this.CB_BTOpis.Size = new System.Drawing.Size(125, 17);
            this.CB_BTOpis.TabIndex = 12;
            this.CB_BTOpis.Text = "Название модели";
            this.CB_BTOpis.UseVisualStyleBackColor = true;
            // 
            // cBFormulaTrend
            // 
            this.cBFormulaTrend.AutoSize = true;
            this.cBFormulaTrend.Location = new System.Drawing.Point(12, 311);
            this.cBFormulaTrend.Name = "cBFormulaTrend";
            this.cBFormulaTrend.Size = new System.Drawing.Size(118, 17);
            this.cBFormulaTrend.TabIndex = 13;
            this.cBFormulaTrend.Text = "Формула модели";
            this.cBFormulaTrend.UseVisualStyleBackColor = true;
            // 
            // cbInXPtoList
            // 
            this.cbInXPtoList.AutoSize = true;
            this.cbInXPtoList.Location = new System.Drawing.Point(12, 334);
            this.cbInXPtoList.Name = "cbInXPtoList";
            this.cbInXPtoList.Size = new System.Drawing.Size(139, 17);
            this.cbInXPtoList.TabIndex = 14;
            this.cbInXPtoList.Text = "Период сезонности";
            this.cbInXPtoList.UseVisualStyleBackColor = true;
            // 
            // CB_Formula
            // 
            this.CB_Formula.AutoSize = true;
            this.CB_Formula.Location = new System.Drawing.Point(12, 357);
            this.CB_Formula.Name = "CB_Formula";
            this.CB_Formula.Size = new System.Drawing.Size(265, 17);
            this.CB_Formula.TabIndex = 15;
            this.CB_Formula.Text = "Продолжать формулы данных в прогноз";
            this.CB_Formula.UseVisualStyleBackColor = true;
            // 
            // cBPodpisComment
            // 
            this.cBPodpisComment.AutoSize = true;
            this.cBPodpisComment.Location = new System.Drawing.Point(12, 380);
            this.cBPodpisComment.Name = "cBPodpisComment";
            this.cBPodpisComment.Size = new System.Drawing.Size(300, 17);
            this.cBPodpisComment.TabIndex = 16;
            this.cBPodpisComment.Text = "Подписи над столбцами (иначе в примечаниях)";
            this.cBPodpisComment.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(156, 413);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 17;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(243, 413);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 18;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // Parametrs
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(330, 448);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.cBPodpisComment);
            this.Controls.Add(this.CB_Formula);
            this.Controls.Add(this.cbInXPtoList);
            this.Controls.Add(this.cBFormulaTrend);
            this.Controls.Add(this.CB_BTOpis);
            this.Controls.Add(this.cBKoefVar);
            this.Controls.Add(this.cbMAD);
            this.Controls.Add(this.cbMSE);
            this.Controls.Add(this.cbMPE);
            this.Controls.Add(this.cbMRPE);
            this.Controls.Add(this.cbSMAPE);
            this.Controls.Add(this.cbAMAPE);
            this.Controls.Add(this.cbMAPE);
            this.Controls.Add(this.CB_toch2);
            this.Controls.Add(this.CB_toch);
            this.Controls.Add(this.CB_pre);
            this.Controls.Add(this.CB_summ);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Parametrs";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры для ТЗ";
            this.Load += new System.EventHandler(this.Parametrs_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox CB_summ;
        private System.Windows.Forms.CheckBox CB_pre;
        private System.Windows.Forms.CheckBox CB_toch;
        private System.Windows.Forms.CheckBox CB_toch2;
        private System.Windows.Forms.CheckBox cbMAPE;
        private System.Windows.Forms.CheckBox cbAMAPE;
        private System.Windows.Forms.CheckBox cbSMAPE;
        private System.Windows.Forms.CheckBox cbMRPE;
        private System.Windows.Forms.CheckBox cbMPE;
        private System.Windows.Forms.CheckBox cbMSE;
        private System.Windows.Forms.CheckBox cbMAD;
        private System.Windows.Forms.CheckBox cBKoefVar;
        private System.Windows.Forms.CheckBox CB_BTOpis;
        private System.Windows.Forms.CheckBox cBFormulaTrend;
        private System.Windows.Forms.CheckBox cbInXPtoList;
        private System.Windows.Forms.CheckBox CB_Formula;
        private System.Windows.Forms.CheckBox cBPodpisComment;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
