namespace F4_PRO
{
    partial class fDataPrepea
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
            this.CB_Def = new System.Windows.Forms.CheckBox();
            this.cbCorrelClear = new System.Windows.Forms.CheckBox();
            this.cbNolSglag = new System.Windows.Forms.CheckBox();
            this.cBVar = new System.Windows.Forms.CheckBox();
            this.lKvartVerh = new System.Windows.Forms.Label();
            this.tbKvartVerh = new System.Windows.Forms.TextBox();
            this.lKvartNiz = new System.Windows.Forms.Label();
            this.tbKvartNiz = new System.Windows.Forms.TextBox();
            this.rBPeriod = new System.Windows.Forms.RadioButton();
            this.lValidPeriodCount = new System.Windows.Forms.Label();
            this.tBValidPeriodCount = new System.Windows.Forms.TextBox();
            this.rBValidPeriod = new System.Windows.Forms.RadioButton();
            this.lValidPeriod = new System.Windows.Forms.Label();
            this.tbValidPeriod = new System.Windows.Forms.TextBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // CB_Def
            // 
            this.CB_Def.AutoSize = true;
            this.CB_Def.Location = new System.Drawing.Point(12, 12);
            this.CB_Def.Name = "CB_Def";
            this.CB_Def.Size = new System.Drawing.Size(244, 17);
            this.CB_Def.TabIndex = 0;
            this.CB_Def.Text = "Заменять выбросы перед прогнозом";
            this.CB_Def.UseVisualStyleBackColor = true;
            // 
            // cbCorrelClear
            // 
            this.cbCorrelClear.AutoSize = true;
            this.cbCorrelClear.Location = new System.Drawing.Point(12, 35);
            this.cbCorrelClear.Name = "cbCorrelClear";
            this.cbCorrelClear.Size = new System.Drawing.Size(272, 17);
            this.cbCorrelClear.TabIndex = 1;
            this.cbCorrelClear.Text = "Очищать данные перед подбором модели";
            this.cbCorrelClear.UseVisualStyleBackColor = true;
            // 
            // cbNolSglag
            // 
            this.cbNolSglag.AutoSize = true;
            this.cbNolSglag.Location = new System.Drawing.Point(12, 58);
            this.cbNolSglag.Name = "cbNolSglag";
            this.cbNolSglag.Size = new System.Drawing.Size(195, 17);
            this.cbNolSglag.TabIndex = 2;
            this.cbNolSglag.Text = "Отмечать нулевые значения";
            this.cbNolSglag.UseVisualStyleBackColor = true;
            // 
            // cBVar
            // 
            this.cBVar.AutoSize = true;
            this.cBVar.Location = new System.Drawing.Point(12, 81);
            this.cBVar.Name = "cBVar";
            this.cBVar.Size = new System.Drawing.Size(160, 17);
            this.cBVar.TabIndex = 3;
            this.cBVar.Text = "Коэффициент вариации";
            this.cBVar.UseVisualStyleBackColor = true;
            // 
            // lKvartVerh
            // 
            this.lKvartVerh.AutoSize = true;
            this.lKvartVerh.Location = new System.Drawing.Point(12, 104);
            this.lKvartVerh.Name = "lKvartVerh";
            this.lKvartVerh.Size = new System.Drawing.Size(210, 13);
            this.lKvartVerh.TabIndex = 4;
            this.lKvartVerh.Text = "Квартильный коэффициент сверху";
            // 
            // tbKvartVerh
            // 
            this.tbKvartVerh.Location = new System.Drawing.Point(12, 120);
            this.tbKvartVerh.Name = "tbKvartVerh";
            this.tbKvartVerh.Size = new System.Drawing.Size(300, 20);
            this.tbKvartVerh.TabIndex = 5;
            // 
            // lKvartNiz
            // 
            this.lKvartNiz.AutoSize = true;
            this.lKvartNiz.Location = new System.Drawing.Point(12, 149);
            this.lKvartNiz.Name = "lKvartNiz";
            this.lKvartNiz.Size = new System.Drawing.Size(203, 13);
            this.lKvartNiz.TabIndex = 6;
            this.lKvartNiz.Text = "Квартильный коэффициент снизу";
            // 
            // tbKvartNiz
            // 
            this.tbKvartNiz.Location = new System.Drawing.Point(12, 165);
            this.tbKvartNiz.Name = "tbKvartNiz";
            this.tbKvartNiz.Size = new System.Drawing.Size(300, 20);
            this.tbKvartNiz.TabIndex = 7;
            // 
            // rBPeriod
            // 
            this.rBPeriod.AutoSize = true;
            this.rBPeriod.Location = new System.Drawing.Point(12, 194);
            this.rBPeriod.Name = "rBPeriod";
            this.rBPeriod.Size = new System.Drawing.Size(300, 17);
            this.rBPeriod.TabIndex = 8;
            this.rBPeriod.TabStop = true;
            this.rBPeriod.Text = "Проверочный участок: число последних периодов";
            this.rBPeriod.UseVisualStyleBackColor = true;
            // 
            // lValidPeriodCount
            // 
            this.lValidPeriodCount.AutoSize = true;
            this.lValidPeriodCount.Location = new System.Drawing.Point(12, 217);
            this.lValidPeriodCount.Name = "lValidPeriodCount";
            this.lValidPeriodCount.Size = new System.Drawing.Size(98, 13);
            this.lValidPeriodCount.TabIndex = 9;
            this.lValidPeriodCount.Text = "Число периодов";
            // 
            // tBValidPeriodCount
            // 
            this.tBValidPeriodCount.Location = new System.Drawing.Point(12, 233);
            this.tBValidPeriodCount.Name = "tBValidPeriodCount";
            this.tBValidPeriodCount.Size = new System.Drawing.Size(300, 20);
            this.tBValidPeriodCount.TabIndex = 10;
            // 
            // rBValidPeriod
            // 
            this.rBValidPeriod.AutoSize = true;
            this.rBValidPeriod.Location = new System.Drawing.Point(12, 262);
            this.rBValidPeriod.Name = "rBValidPeriod";
            this.rBValidPeriod.Size = new System.Drawing.Size(230, 17);
            this.rBValidPeriod.TabIndex = 11;
            this.rBValidPeriod.TabStop = true;
            this.rBValidPeriod.Text = "Проверочный участок: доля ряда";
            this.rBValidPeriod.UseVisualStyleBackColor = true;
            // 
            // lValidPeriod
            // 
            this.lValidPeriod.AutoSize = true;
            this.lValidPeriod.Location = new System.Drawing.Point(12, 285);
            this.lValidPeriod.Name = "lValidPeriod";
            this.lValidPeriod.Size = new System.Drawing.Size(63, 13);
            this.lValidPeriod.TabIndex = 12;
            this.lValidPeriod.Text = "Доля ряда";
            // 
            // tbValidPeriod
            // 
            this.tbValidPeriod.Location = new System.Drawing.Point(12, 301);
            this.tbValidPeriod.Name = "tbValidPeriod";
            this.tbValidPeriod.Size = new System.Drawing.Size(300, 20);
            this.tbValidPeriod.TabIndex = 13;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(156, 340);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 14;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(243, 340);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 15;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // fDataPrepea
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(330, 375);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.tbValidPeriod);
            this.Controls.Add(this.lValidPeriod);
            this.Controls.Add(this.rBValidPeriod);
            this.Controls.Add(this.tBValidPeriodCount);
            this.Controls.Add(this.lValidPeriodCount);
            this.Controls.Add(this.rBPeriod);
            this.Controls.Add(this.tbKvartNiz);
            this.Controls.Add(this.lKvartNiz);
            this.Controls.Add(this.tbKvartVerh);
            this.Controls.Add(this.lKvartVerh);
            this.Controls.Add(this.cBVar);
            this.Controls.Add(this.cbNolSglag);
            this.Controls.Add(this.cbCorrelClear);
            this.Controls.Add(this.CB_Def);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "fDataPrepea";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Подготовка данных";
            this.Load += new System.EventHandler(this.fDataPrepea_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox CB_Def;
        private System.Windows.Forms.CheckBox cbCorrelClear;
        private System.Windows.Forms.CheckBox cbNolSglag;
        private System.Windows.Forms.CheckBox cBVar;
        private System.Windows.Forms.Label lKvartVerh;
        private System.Windows.Forms.TextBox tbKvartVerh;
        private System.Windows.Forms.Label lKvartNiz;
        private System.Windows.Forms.TextBox tbKvartNiz;
        private System.Windows.Forms.RadioButton rBPeriod;
        private System.Windows.Forms.Label lValidPeriodCount;
        private System.Windows.Forms.TextBox tBValidPeriodCount;
        private System.Windows.Forms.RadioButton rBValidPeriod;
        private System.Windows.Forms.Label lValidPeriod;
        private System.Windows.Forms.TextBox tbValidPeriod;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
