namespace F4_PRO
{
    partial class ModelParams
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
            this.gbModels = new System.Windows.Forms.GroupBox();
            this.CB_APMlanraRexTM = new System.Windows.Forms.CheckBox();
            this.lModelFull = new System.Windows.Forms.Label();
            this.CBModelFull = new System.Windows.Forms.ComboBox();
            this.lModelNotFull = new System.Windows.Forms.Label();
            this.CBModelNotFull = new System.Windows.Forms.ComboBox();
            this.cBDefaultModel = new System.Windows.Forms.CheckBox();
            this.lModelDefault = new System.Windows.Forms.Label();
            this.CBModelDefault = new System.Windows.Forms.ComboBox();
            this.lMinErrorDefMod = new System.Windows.Forms.Label();
            this.tbMinErrorDefMod = new System.Windows.Forms.TextBox();
            this.cbABCForecast = new System.Windows.Forms.CheckBox();
            this.cBfullPeriodABC = new System.Windows.Forms.CheckBox();
            this.lABCPeriod = new System.Windows.Forms.Label();
            this.tBABCPeriod = new System.Windows.Forms.TextBox();
            this.gbABC = new System.Windows.Forms.GroupBox();
            this.lAAFull = new System.Windows.Forms.Label();
            this.cbAAFull = new System.Windows.Forms.ComboBox();
            this.lAAnotFull = new System.Windows.Forms.Label();
            this.cbAAnotFull = new System.Windows.Forms.ComboBox();
            this.lAFull = new System.Windows.Forms.Label();
            this.cbAFull = new System.Windows.Forms.ComboBox();
            this.lAnotFull = new System.Windows.Forms.Label();
            this.cbAnotFull = new System.Windows.Forms.ComboBox();
            this.lBFull = new System.Windows.Forms.Label();
            this.cbBFull = new System.Windows.Forms.ComboBox();
            this.lBnotFull = new System.Windows.Forms.Label();
            this.cbBnotFull = new System.Windows.Forms.ComboBox();
            this.lCFull = new System.Windows.Forms.Label();
            this.cbCFull = new System.Windows.Forms.ComboBox();
            this.lCnotFull = new System.Windows.Forms.Label();
            this.cbCnotFull = new System.Windows.Forms.ComboBox();
            this.lDFull = new System.Windows.Forms.Label();
            this.cbDFull = new System.Windows.Forms.ComboBox();
            this.lDnotFull = new System.Windows.Forms.Label();
            this.cbDnotFull = new System.Windows.Forms.ComboBox();
            this.lEFull = new System.Windows.Forms.Label();
            this.cbEFull = new System.Windows.Forms.ComboBox();
            this.lEnotFull = new System.Windows.Forms.Label();
            this.cbEnotFull = new System.Windows.Forms.ComboBox();
            this.gbExceptions = new System.Windows.Forms.GroupBox();
            this.cbTRS = new System.Windows.Forms.CheckBox();
            this.cbMAS = new System.Windows.Forms.CheckBox();
            this.cbMA2S = new System.Windows.Forms.CheckBox();
            this.cbMedS = new System.Windows.Forms.CheckBox();
            this.cbHV = new System.Windows.Forms.CheckBox();
            this.cbTR = new System.Windows.Forms.CheckBox();
            this.cbMA = new System.Windows.Forms.CheckBox();
            this.cbMA2 = new System.Windows.Forms.CheckBox();
            this.cbMed = new System.Windows.Forms.CheckBox();
            this.cbE = new System.Windows.Forms.CheckBox();
            this.cbH = new System.Windows.Forms.CheckBox();
            this.cbB = new System.Windows.Forms.CheckBox();
            this.cbLA = new System.Windows.Forms.CheckBox();
            this.cbMP = new System.Windows.Forms.CheckBox();
            this.bOK = new System.Windows.Forms.Button();
            this.bCancel = new System.Windows.Forms.Button();
            this.gbModels.SuspendLayout();
            this.gbABC.SuspendLayout();
            this.gbExceptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // gbModels
            // 
            this.gbModels.Controls.Add(this.tBABCPeriod);
            this.gbModels.Controls.Add(this.lABCPeriod);
            this.gbModels.Controls.Add(this.cBfullPeriodABC);
            this.gbModels.Controls.Add(this.cbABCForecast);
            this.gbModels.Controls.Add(this.tbMinErrorDefMod);
            this.gbModels.Controls.Add(this.lMinErrorDefMod);
            this.gbModels.Controls.Add(this.CBModelDefault);
            this.gbModels.Controls.Add(this.lModelDefault);
            this.gbModels.Controls.Add(this.cBDefaultModel);
            this.gbModels.Controls.Add(this.CBModelNotFull);
            this.gbModels.Controls.Add(this.lModelNotFull);
            this.gbModels.Controls.Add(this.CBModelFull);
            this.gbModels.Controls.Add(this.lModelFull);
            this.gbModels.Controls.Add(this.CB_APMlanraRexTM);
            this.gbModels.Location = new System.Drawing.Point(12, 12);
            this.gbModels.Name = "gbModels";
            this.gbModels.Size = new System.Drawing.Size(280, 565);
            this.gbModels.TabIndex = 0;
            this.gbModels.Text = "Модели";
            // 
            // CB_APMlanraRexTM
            // 
            this.CB_APMlanraRexTM.AutoSize = true;
            this.CB_APMlanraRexTM.Location = new System.Drawing.Point(10, 20);
            this.CB_APMlanraRexTM.Name = "CB_APMlanraRexTM";
            this.CB_APMlanraRexTM.Size = new System.Drawing.Size(260, 17);
            this.CB_APMlanraRexTM.TabIndex = 0;
            this.CB_APMlanraRexTM.Text = "Авто прогноз АПМ (автовыбор модели)";
            this.CB_APMlanraRexTM.UseVisualStyleBackColor = true;
            // 
            // lModelFull
            // 
            this.lModelFull.AutoSize = true;
            this.lModelFull.Location = new System.Drawing.Point(10, 43);
            this.lModelFull.Name = "lModelFull";
            this.lModelFull.Size = new System.Drawing.Size(224, 13);
            this.lModelFull.TabIndex = 1;
            this.lModelFull.Text = "Модель для рядов не короче цикла";
            // 
            // CBModelFull
            // 
            this.CBModelFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBModelFull.FormattingEnabled = true;
            this.CBModelFull.Location = new System.Drawing.Point(10, 59);
            this.CBModelFull.Name = "CBModelFull";
            this.CBModelFull.Size = new System.Drawing.Size(260, 21);
            this.CBModelFull.TabIndex = 2;
            // 
            // lModelNotFull
            // 
            this.lModelNotFull.AutoSize = true;
            this.lModelNotFull.Location = new System.Drawing.Point(10, 88);
            this.lModelNotFull.Name = "lModelNotFull";
            this.lModelNotFull.Size = new System.Drawing.Size(203, 13);
            this.lModelNotFull.TabIndex = 3;
            this.lModelNotFull.Text = "Модель для рядов короче цикла";
            // 
            // CBModelNotFull
            // 
            this.CBModelNotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBModelNotFull.FormattingEnabled = true;
            this.CBModelNotFull.Location = new System.Drawing.Point(10, 104);
            this.CBModelNotFull.Name = "CBModelNotFull";
            this.CBModelNotFull.Size = new System.Drawing.Size(260, 21);
            this.CBModelNotFull.TabIndex = 4;
            // 
            // cBDefaultModel
            // 
            this.cBDefaultModel.AutoSize = true;
            this.cBDefaultModel.Location = new System.Drawing.Point(10, 133);
            this.cBDefaultModel.Name = "cBDefaultModel";
            this.cBDefaultModel.Size = new System.Drawing.Size(260, 17);
            this.cBDefaultModel.TabIndex = 5;
            this.cBDefaultModel.Text = "Модель по умолчанию при большой ошибке";
            this.cBDefaultModel.UseVisualStyleBackColor = true;
            // 
            // lModelDefault
            // 
            this.lModelDefault.AutoSize = true;
            this.lModelDefault.Location = new System.Drawing.Point(10, 156);
            this.lModelDefault.Name = "lModelDefault";
            this.lModelDefault.Size = new System.Drawing.Size(133, 13);
            this.lModelDefault.TabIndex = 6;
            this.lModelDefault.Text = "Модель по умолчанию";
            // 
            // CBModelDefault
            // 
            this.CBModelDefault.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.CBModelDefault.FormattingEnabled = true;
            this.CBModelDefault.Location = new System.Drawing.Point(10, 172);
            this.CBModelDefault.Name = "CBModelDefault";
            this.CBModelDefault.Size = new System.Drawing.Size(260, 21);
            this.CBModelDefault.TabIndex = 7;
            // 
            // lMinErrorDefMod
            // 
            this.lMinErrorDefMod.AutoSize = true;
            this.lMinErrorDefMod.Location = new System.Drawing.Point(10, 201);
            this.lMinErrorDefMod.Name = "lMinErrorDefMod";
            this.lMinErrorDefMod.Size = new System.Drawing.Size(203, 13);
            this.lMinErrorDefMod.TabIndex = 8;
            this.lMinErrorDefMod.Text = "Допустимая ошибка MAPE (доля)";
            // 
            // tbMinErrorDefMod
            // 
            this.tbMinErrorDefMod.Location = new System.Drawing.Point(10, 217);
            this.tbMinErrorDefMod.Name = "tbMinErrorDefMod";
            this.tbMinErrorDefMod.Size = new System.Drawing.Size(260, 20);
            this.tbMinErrorDefMod.TabIndex = 9;
            // 
            // cbABCForecast
            // 
            this.cbABCForecast.AutoSize = true;
            this.cbABCForecast.Location = new System.Drawing.Point(10, 246);
            this.cbABCForecast.Name = "cbABCForecast";
            this.cbABCForecast.Size = new System.Drawing.Size(160, 17);
            this.cbABCForecast.TabIndex = 10;
            this.cbABCForecast.Text = "Модель по классу ABC";
            this.cbABCForecast.UseVisualStyleBackColor = true;
            // 
            // cBfullPeriodABC
            // 
            this.cBfullPeriodABC.AutoSize = true;
            this.cBfullPeriodABC.Location = new System.Drawing.Point(10, 269);
            this.cBfullPeriodABC.Name = "cBfullPeriodABC";
            this.cBfullPeriodABC.Size = new System.Drawing.Size(139, 17);
            this.cBfullPeriodABC.TabIndex = 11;
            this.cBfullPeriodABC.Text = "ABC по всему ряду";
            this.cBfullPeriodABC.UseVisualStyleBackColor = true;
            // 
            // lABCPeriod
            // 
            this.lABCPeriod.AutoSize = true;
            this.lABCPeriod.Location = new System.Drawing.Point(10, 292);
            this.lABCPeriod.Name = "lABCPeriod";
            this.lABCPeriod.Size = new System.Drawing.Size(231, 13);
            this.lABCPeriod.TabIndex = 12;
            this.lABCPeriod.Text = "ABC по последним периодам (число)";
            // 
            // tBABCPeriod
            // 
            this.tBABCPeriod.Location = new System.Drawing.Point(10, 308);
            this.tBABCPeriod.Name = "tBABCPeriod";
            this.tBABCPeriod.Size = new System.Drawing.Size(260, 20);
            this.tBABCPeriod.TabIndex = 13;
            // 
            // gbABC
            // 
            this.gbABC.Controls.Add(this.cbEnotFull);
            this.gbABC.Controls.Add(this.lEnotFull);
            this.gbABC.Controls.Add(this.cbEFull);
            this.gbABC.Controls.Add(this.lEFull);
            this.gbABC.Controls.Add(this.cbDnotFull);
            this.gbABC.Controls.Add(this.lDnotFull);
            this.gbABC.Controls.Add(this.cbDFull);
            this.gbABC.Controls.Add(this.lDFull);
            this.gbABC.Controls.Add(this.cbCnotFull);
            this.gbABC.Controls.Add(this.lCnotFull);
            this.gbABC.Controls.Add(this.cbCFull);
            this.gbABC.Controls.Add(this.lCFull);
            this.gbABC.Controls.Add(this.cbBnotFull);
            this.gbABC.Controls.Add(this.lBnotFull);
            this.gbABC.Controls.Add(this.cbBFull);
            this.gbABC.Controls.Add(this.lBFull);
            this.gbABC.Controls.Add(this.cbAnotFull);
            this.gbABC.Controls.Add(this.lAnotFull);
            this.gbABC.Controls.Add(this.cbAFull);
            this.gbABC.Controls.Add(this.lAFull);
            this.gbABC.Controls.Add(this.cbAAnotFull);
            this.gbABC.Controls.Add(this.lAAnotFull);
            this.gbABC.Controls.Add(this.cbAAFull);
            this.gbABC.Controls.Add(this.lAAFull);
            this.gbABC.Location = new System.Drawing.Point(304, 12);
            this.gbABC.Name = "gbABC";
            this.gbABC.Size = new System.Drawing.Size(280, 565);
            this.gbABC.TabIndex = 1;
            this.gbABC.Text = "Модели по классам ABC";
            // 
            // lAAFull
            // 
            this.lAAFull.AutoSize = true;
            this.lAAFull.Location = new System.Drawing.Point(10, 20);
            this.lAAFull.Name = "lAAFull";
            this.lAAFull.Size = new System.Drawing.Size(168, 13);
            this.lAAFull.TabIndex = 0;
            this.lAAFull.Text = "AA: ряды не короче цикла";
            // 
            // cbAAFull
            // 
            this.cbAAFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAAFull.FormattingEnabled = true;
            this.cbAAFull.Location = new System.Drawing.Point(10, 36);
            this.cbAAFull.Name = "cbAAFull";
            this.cbAAFull.Size = new System.Drawing.Size(260, 21);
            this.cbAAFull.TabIndex = 1;
            // 
            // lAAnotFull
            // 
            this.lAAnotFull.AutoSize = true;
            this.lAAnotFull.Location = new System.Drawing.Point(10, 65);
            this.lAAnotFull.Name = "lAAnotFull";
            this.lAAnotFull.Size = new System.Drawing.Size(147, 13);
            this.lAAnotFull.TabIndex = 2;
            this.lAAnotFull.Text = "AA: ряды короче цикла";
            // 
            // cbAAnotFull
            // 
            this.cbAAnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAAnotFull.FormattingEnabled = true;
            this.cbAAnotFull.Location = new System.Drawing.Point(10, 81);
            this.cbAAnotFull.Name = "cbAAnotFull";
            this.cbAAnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbAAnotFull.TabIndex = 3;
            // 
            // lAFull
            // 
            this.lAFull.AutoSize = true;
            this.lAFull.Location = new System.Drawing.Point(10, 110);
            this.lAFull.Name = "lAFull";
            this.lAFull.Size = new System.Drawing.Size(161, 13);
            this.lAFull.TabIndex = 4;
            this.lAFull.Text = "A: ряды не короче цикла";
            // 
            // cbAFull
            // 
            this.cbAFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAFull.FormattingEnabled = true;
            this.cbAFull.Location = new System.Drawing.Point(10, 126);
            this.cbAFull.Name = "cbAFull";
            this.cbAFull.Size = new System.Drawing.Size(260, 21);
            this.cbAFull.TabIndex = 5;
            // 
            // lAnotFull
            // 
            this.lAnotFull.AutoSize = true;
            this.lAnotFull.Location = new System.Drawing.Point(10, 155);
            this.lAnotFull.Name = "lAnotFull";
            this.lAnotFull.Size = new System.Drawing.Size(140, 13);
            this.lAnotFull.TabIndex = 6;
            this.lAnotFull.Text = "A: ряды короче цикла";
            // 
            // cbAnotFull
            // 
            this.cbAnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbAnotFull.FormattingEnabled = true;
            this.cbAnotFull.Location = new System.Drawing.Point(10, 171);
            this.cbAnotFull.Name = "cbAnotFull";
            this.cbAnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbAnotFull.TabIndex = 7;
            // 
            // lBFull
            // 
            this.lBFull.AutoSize = true;
            this.lBFull.Location = new System.Drawing.Point(10, 200);
            this.lBFull.Name = "lBFull";
            this.lBFull.Size = new System.Drawing.Size(161, 13);
            this.lBFull.TabIndex = 8;
            this.lBFull.Text = "B: ряды не короче цикла";
            // 
            // cbBFull
            // 
            this.cbBFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBFull.FormattingEnabled = true;
            this.cbBFull.Location = new System.Drawing.Point(10, 216);
            this.cbBFull.Name = "cbBFull";
            this.cbBFull.Size = new System.Drawing.Size(260, 21);
            this.cbBFull.TabIndex = 9;
            // 
            // lBnotFull
            // 
            this.lBnotFull.AutoSize = true;
            this.lBnotFull.Location = new System.Drawing.Point(10, 245);
            this.lBnotFull.Name = "lBnotFull";
            this.lBnotFull.Size = new System.Drawing.Size(140, 13);
            this.lBnotFull.TabIndex = 10;
            this.lBnotFull.Text = "B: ряды короче цикла";
            // 
            // cbBnotFull
            // 
            this.cbBnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBnotFull.FormattingEnabled = true;
            this.cbBnotFull.Location = new System.Drawing.Point(10, 261);
            this.cbBnotFull.Name = "cbBnotFull";
            this.cbBnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbBnotFull.TabIndex = 11;
            // 
            // lCFull
            // 
            this.lCFull.AutoSize = true;
            this.lCFull.Location = new System.Drawing.Point(10, 290);
            this.lCFull.Name = "lCFull";
            this.lCFull.Size = new System.Drawing.Size(161, 13);
            this.lCFull.TabIndex = 12;
            this.lCFull.Text = "C: ряды не короче цикла";
            // 
            // cbCFull
            // 
            this.cbCFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCFull.FormattingEnabled = true;
            this.cbCFull.Location = new System.Drawing.Point(10, 306);
            this.cbCFull.Name = "cbCFull";
            this.cbCFull.Size = new System.Drawing.Size(260, 21);
            this.cbCFull.TabIndex = 13;
            // 
            // lCnotFull
            // 
            this.lCnotFull.AutoSize = true;
            this.lCnotFull.Location = new System.Drawing.Point(10, 335);
            this.lCnotFull.Name = "lCnotFull";
            this.lCnotFull.Size = new System.Drawing.Size(140, 13);
            this.lCnotFull.TabIndex = 14;
            this.lCnotFull.Text = "C: ряды короче цикла";
            // 
            // cbCnotFull
            // 
            this.cbCnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbCnotFull.FormattingEnabled = true;
            this.cbCnotFull.Location = new System.Drawing.Point(10, 351);
            this.cbCnotFull.Name = "cbCnotFull";
            this.cbCnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbCnotFull.TabIndex = 15;
            // 
            // lDFull
            // 
            this.lDFull.AutoSize = true;
            this.lDFull.Location = new System.Drawing.Point(10, 380);
            this.lDFull.Name = "lDFull";
            this.lDFull.Size = new System.Drawing.Size(161, 13);
            this.lDFull.TabIndex = 16;
            this.lDFull.Text = "D: ряды не короче цикла";
            // 
            // cbDFull
            // 
            this.cbDFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDFull.FormattingEnabled = true;
            this.cbDFull.Location = new System.Drawing.Point(10, 396);
            this.cbDFull.Name = "cbDFull";
            this.cbDFull.Size = new System.Drawing.Size(260, 21);
            this.cbDFull.TabIndex = 17;
            // 
            // lDnotFull
            // 
            this.lDnotFull.AutoSize = true;
            this.lDnotFull.Location = new System.Drawing.Point(10, 425);
            this.lDnotFull.Name = "lDnotFull";
            this.lDnotFull.Size = new System.Drawing.Size(140, 13);
            this.lDnotFull.TabIndex = 18;
            this.lDnotFull.Text = "D: ряды короче цикла";
            // 
            // cbDnotFull
            // 
            this.cbDnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDnotFull.FormattingEnabled = true;
            this.cbDnotFull.Location = new System.Drawing.Point(10, 441);
            this.cbDnotFull.Name = "cbDnotFull";
            this.cbDnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbDnotFull.TabIndex = 19;
            // 
            // lEFull
            // 
            this.lEFull.AutoSize = true;
            this.lEFull.Location = new System.Drawing.Point(10, 470);
            this.lEFull.Name = "lEFull";
            this.lEFull.Size = new System.Drawing.Size(161, 13);
            this.lEFull.TabIndex = 20;
            this.lEFull.Text = "E: ряды не короче цикла";
            // 
            // cbEFull
            // 
            this.cbEFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEFull.FormattingEnabled = true;
            this.cbEFull.Location = new System.Drawing.Point(10, 486);
            this.cbEFull.Name = "cbEFull";
            this.cbEFull.Size = new System.Drawing.Size(260, 21);
            this.cbEFull.TabIndex = 21;
            // 
            // lEnotFull
            // 
            this.lEnotFull.AutoSize = true;
            this.lEnotFull.Location = new System.Drawing.Point(10, 515);
            this.lEnotFull.Name = "lEnotFull";
            this.lEnotFull.Size = new System.Drawing.Size(140, 13);
            this.lEnotFull.TabIndex = 22;
            this.lEnotFull.Text = "E: ряды короче цикла";
            // 
            // cbEnotFull
            // 
            this.cbEnotFull.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbEnotFull.FormattingEnabled = true;
            this.cbEnotFull.Location = new System.Drawing.Point(10, 531);
            this.cbEnotFull.Name = "cbEnotFull";
            this.cbEnotFull.Size = new System.Drawing.Size(260, 21);
            this.cbEnotFull.TabIndex = 23;
            // 
            // gbExceptions
            // 
            this.gbExceptions.Controls.Add(this.cbMP);
            this.gbExceptions.Controls.Add(this.cbLA);
            this.gbExceptions.Controls.Add(this.cbB);
            this.gbExceptions.Controls.Add(this.cbH);
            this.gbExceptions.Controls.Add(this.cbE);
            this.gbExceptions.Controls.Add(this.cbMed);
            this.gbExceptions.Controls.Add(this.cbMA2);
            this.gbExceptions.Controls.Add(this.cbMA);
            this.gbExceptions.Controls.Add(this.cbTR);
            this.gbExceptions.Controls.Add(this.cbHV);
            this.gbExceptions.Controls.Add(this.cbMedS);
            this.gbExceptions.Controls.Add(this.cbMA2S);
            this.gbExceptions.Controls.Add(this.cbMAS);
            this.gbExceptions.Controls.Add(this.cbTRS);
            this.gbExceptions.Location = new System.Drawing.Point(596, 12);
            this.gbExceptions.Name = "gbExceptions";
            this.gbExceptions.Size = new System.Drawing.Size(300, 565);
            this.gbExceptions.TabIndex = 2;
            this.gbExceptions.Text = "Исключить из автовыбора";
            // 
            // cbTRS
            // 
            this.cbTRS.AutoSize = true;
            this.cbTRS.Location = new System.Drawing.Point(10, 20);
            this.cbTRS.Name = "cbTRS";
            this.cbTRS.Size = new System.Drawing.Size(153, 17);
            this.cbTRS.TabIndex = 0;
            this.cbTRS.Text = "Тренд с сезонностью";
            this.cbTRS.UseVisualStyleBackColor = true;
            // 
            // cbMAS
            // 
            this.cbMAS.AutoSize = true;
            this.cbMAS.Location = new System.Drawing.Point(10, 43);
            this.cbMAS.Name = "cbMAS";
            this.cbMAS.Size = new System.Drawing.Size(244, 17);
            this.cbMAS.TabIndex = 1;
            this.cbMAS.Text = "Скользящее среднее с сезонностью";
            this.cbMAS.UseVisualStyleBackColor = true;
            // 
            // cbMA2S
            // 
            this.cbMA2S.AutoSize = true;
            this.cbMA2S.Location = new System.Drawing.Point(10, 66);
            this.cbMA2S.Name = "cbMA2S";
            this.cbMA2S.Size = new System.Drawing.Size(280, 17);
            this.cbMA2S.TabIndex = 2;
            this.cbMA2S.Text = "Двойное скользящее среднее с сезонностью";
            this.cbMA2S.UseVisualStyleBackColor = true;
            // 
            // cbMedS
            // 
            this.cbMedS.AutoSize = true;
            this.cbMedS.Location = new System.Drawing.Point(10, 89);
            this.cbMedS.Name = "cbMedS";
            this.cbMedS.Size = new System.Drawing.Size(244, 17);
            this.cbMedS.TabIndex = 3;
            this.cbMedS.Text = "Скользящая медиана с сезонностью";
            this.cbMedS.UseVisualStyleBackColor = true;
            // 
            // cbHV
            // 
            this.cbHV.AutoSize = true;
            this.cbHV.Location = new System.Drawing.Point(10, 112);
            this.cbHV.Name = "cbHV";
            this.cbHV.Size = new System.Drawing.Size(111, 17);
            this.cbHV.TabIndex = 4;
            this.cbHV.Text = "Хольт-Винтерс";
            this.cbHV.UseVisualStyleBackColor = true;
            // 
            // cbTR
            // 
            this.cbTR.AutoSize = true;
            this.cbTR.Location = new System.Drawing.Point(10, 135);
            this.cbTR.Name = "cbTR";
            this.cbTR.Size = new System.Drawing.Size(55, 17);
            this.cbTR.TabIndex = 5;
            this.cbTR.Text = "Тренд";
            this.cbTR.UseVisualStyleBackColor = true;
            // 
            // cbMA
            // 
            this.cbMA.AutoSize = true;
            this.cbMA.Location = new System.Drawing.Point(10, 158);
            this.cbMA.Name = "cbMA";
            this.cbMA.Size = new System.Drawing.Size(146, 17);
            this.cbMA.TabIndex = 6;
            this.cbMA.Text = "Скользящее среднее";
            this.cbMA.UseVisualStyleBackColor = true;
            // 
            // cbMA2
            // 
            this.cbMA2.AutoSize = true;
            this.cbMA2.Location = new System.Drawing.Point(10, 181);
            this.cbMA2.Name = "cbMA2";
            this.cbMA2.Size = new System.Drawing.Size(202, 17);
            this.cbMA2.TabIndex = 7;
            this.cbMA2.Text = "Двойное скользящее среднее";
            this.cbMA2.UseVisualStyleBackColor = true;
            // 
            // cbMed
            // 
            this.cbMed.AutoSize = true;
            this.cbMed.Location = new System.Drawing.Point(10, 204);
            this.cbMed.Name = "cbMed";
            this.cbMed.Size = new System.Drawing.Size(146, 17);
            this.cbMed.TabIndex = 8;
            this.cbMed.Text = "Скользящая медиана";
            this.cbMed.UseVisualStyleBackColor = true;
            // 
            // cbE
            // 
            this.cbE.AutoSize = true;
            this.cbE.Location = new System.Drawing.Point(10, 227);
            this.cbE.Name = "cbE";
            this.cbE.Size = new System.Drawing.Size(216, 17);
            this.cbE.TabIndex = 9;
            this.cbE.Text = "Экспоненциальное сглаживание";
            this.cbE.UseVisualStyleBackColor = true;
            // 
            // cbH
            // 
            this.cbH.AutoSize = true;
            this.cbH.Location = new System.Drawing.Point(10, 250);
            this.cbH.Name = "cbH";
            this.cbH.Size = new System.Drawing.Size(55, 17);
            this.cbH.TabIndex = 10;
            this.cbH.Text = "Хольт";
            this.cbH.UseVisualStyleBackColor = true;
            // 
            // cbB
            // 
            this.cbB.AutoSize = true;
            this.cbB.Location = new System.Drawing.Point(10, 273);
            this.cbB.Name = "cbB";
            this.cbB.Size = new System.Drawing.Size(76, 17);
            this.cbB.TabIndex = 11;
            this.cbB.Text = "Бутстрэп";
            this.cbB.UseVisualStyleBackColor = true;
            // 
            // cbLA
            // 
            this.cbLA.AutoSize = true;
            this.cbLA.Location = new System.Drawing.Point(10, 296);
            this.cbLA.Name = "cbLA";
            this.cbLA.Size = new System.Drawing.Size(104, 17);
            this.cbLA.TabIndex = 12;
            this.cbLA.Text = "Линеаризация";
            this.cbLA.UseVisualStyleBackColor = true;
            // 
            // cbMP
            // 
            this.cbMP.AutoSize = true;
            this.cbMP.Location = new System.Drawing.Point(10, 319);
            this.cbMP.Name = "cbMP";
            this.cbMP.Size = new System.Drawing.Size(202, 17);
            this.cbMP.TabIndex = 13;
            this.cbMP.Text = "Поиск совпадающих участков";
            this.cbMP.UseVisualStyleBackColor = true;
            // 
            // bOK
            // 
            this.bOK.Location = new System.Drawing.Point(734, 587);
            this.bOK.Name = "bOK";
            this.bOK.Size = new System.Drawing.Size(75, 23);
            this.bOK.TabIndex = 3;
            this.bOK.Text = "OK";
            this.bOK.UseVisualStyleBackColor = true;
            this.bOK.Click += new System.EventHandler(this.bOK_Click);
            // 
            // bCancel
            // 
            this.bCancel.Location = new System.Drawing.Point(821, 587);
            this.bCancel.Name = "bCancel";
            this.bCancel.Size = new System.Drawing.Size(75, 23);
            this.bCancel.TabIndex = 4;
            this.bCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.bCancel.Text = "Отмена";
            this.bCancel.UseVisualStyleBackColor = true;
            // 
            // ModelParams
            // 
            this.AcceptButton = this.bOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.bCancel;
            this.ClientSize = new System.Drawing.Size(908, 622);
            this.Controls.Add(this.bCancel);
            this.Controls.Add(this.bOK);
            this.Controls.Add(this.gbExceptions);
            this.Controls.Add(this.gbABC);
            this.Controls.Add(this.gbModels);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ModelParams";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Параметры моделей";
            this.Load += new System.EventHandler(this.ModelParams_Load);
            this.gbModels.ResumeLayout(false);
            this.gbModels.PerformLayout();
            this.gbABC.ResumeLayout(false);
            this.gbABC.PerformLayout();
            this.gbExceptions.ResumeLayout(false);
            this.gbExceptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox gbModels;
        private System.Windows.Forms.CheckBox CB_APMlanraRexTM;
        private System.Windows.Forms.Label lModelFull;
        private System.Windows.Forms.ComboBox CBModelFull;
        private System.Windows.Forms.Label lModelNotFull;
        private System.Windows.Forms.ComboBox CBModelNotFull;
        private System.Windows.Forms.CheckBox cBDefaultModel;
        private System.Windows.Forms.Label lModelDefault;
        private System.Windows.Forms.ComboBox CBModelDefault;
        private System.Windows.Forms.Label lMinErrorDefMod;
        private System.Windows.Forms.TextBox tbMinErrorDefMod;
        private System.Windows.Forms.CheckBox cbABCForecast;
        private System.Windows.Forms.CheckBox cBfullPeriodABC;
        private System.Windows.Forms.Label lABCPeriod;
        private System.Windows.Forms.TextBox tBABCPeriod;
        private System.Windows.Forms.GroupBox gbABC;
        private System.Windows.Forms.Label lAAFull;
        private System.Windows.Forms.ComboBox cbAAFull;
        private System.Windows.Forms.Label lAAnotFull;
        private System.Windows.Forms.ComboBox cbAAnotFull;
        private System.Windows.Forms.Label lAFull;
        private System.Windows.Forms.ComboBox cbAFull;
        private System.Windows.Forms.Label lAnotFull;
        private System.Windows.Forms.ComboBox cbAnotFull;
        private System.Windows.Forms.Label lBFull;
        private System.Windows.Forms.ComboBox cbBFull;
        private System.Windows.Forms.Label lBnotFull;
        private System.Windows.Forms.ComboBox cbBnotFull;
        private System.Windows.Forms.Label lCFull;
        private System.Windows.Forms.ComboBox cbCFull;
        private System.Windows.Forms.Label lCnotFull;
        private System.Windows.Forms.ComboBox cbCnotFull;
        private System.Windows.Forms.Label lDFull;
        private System.Windows.Forms.ComboBox cbDFull;
        private System.Windows.Forms.Label lDnotFull;
        private System.Windows.Forms.ComboBox cbDnotFull;
        private System.Windows.Forms.Label lEFull;
        private System.Windows.Forms.ComboBox cbEFull;
        private System.Windows.Forms.Label lEnotFull;
        private System.Windows.Forms.ComboBox cbEnotFull;
        private System.Windows.Forms.GroupBox gbExceptions;
        private System.Windows.Forms.CheckBox cbTRS;
        private System.Windows.Forms.CheckBox cbMAS;
        private System.Windows.Forms.CheckBox cbMA2S;
        private System.Windows.Forms.CheckBox cbMedS;
        private System.Windows.Forms.CheckBox cbHV;
        private System.Windows.Forms.CheckBox cbTR;
        private System.Windows.Forms.CheckBox cbMA;
        private System.Windows.Forms.CheckBox cbMA2;
        private System.Windows.Forms.CheckBox cbMed;
        private System.Windows.Forms.CheckBox cbE;
        private System.Windows.Forms.CheckBox cbH;
        private System.Windows.Forms.CheckBox cbB;
        private System.Windows.Forms.CheckBox cbLA;
        private System.Windows.Forms.CheckBox cbMP;
        private System.Windows.Forms.Button bOK;
        private System.Windows.Forms.Button bCancel;
    }
}
