namespace F4_PRO
{
    partial class F4PRO : Microsoft.Office.Tools.Ribbon.RibbonBase
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public F4PRO()
            : base(Globals.Factory.GetRibbonFactory())
        {
            this.InitializeComponent();
        }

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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tab1 = this.Factory.CreateRibbonTab();
            this.Данны = this.Factory.CreateRibbonGroup();
            this.FStart = this.Factory.CreateRibbonButton();
            this.Расчет = this.Factory.CreateRibbonGroup();
            this.QueryBuilder = this.Factory.CreateRibbonGroup();
            this.TBPer = this.Factory.CreateRibbonEditBox();
            this.CB_Period = this.Factory.CreateRibbonComboBox();
            this.CBTimeCycle = this.Factory.CreateRibbonEditBox();
            this.CmdBForc = this.Factory.CreateRibbonComboBox();
            this.TB_Sigma = this.Factory.CreateRibbonEditBox();
            this.CB_okrug = this.Factory.CreateRibbonComboBox();
            this.CBDashboard = this.Factory.CreateRibbonButton();
            this.menu1 = this.Factory.CreateRibbonMenu();
            this.CBOneRangeForecast = this.Factory.CreateRibbonButton();
            this.separator1 = this.Factory.CreateRibbonSeparator();
            this.BChartDataForecast = this.Factory.CreateRibbonButton();
            this.BSesons = this.Factory.CreateRibbonButton();
            this.BDataForecastLight = this.Factory.CreateRibbonButton();
            this.BDinamika = this.Factory.CreateRibbonButton();
            this.group3 = this.Factory.CreateRibbonGroup();
            this.group4 = this.Factory.CreateRibbonGroup();
            this.CB_Dopfact = this.Factory.CreateRibbonToggleButton();
            this.CB_PoshagNaList = this.Factory.CreateRibbonToggleButton();
            this.CB_ForGraf = this.Factory.CreateRibbonToggleButton();
            this.separator5 = this.Factory.CreateRibbonSeparator();
            this.button3 = this.Factory.CreateRibbonButton();
            this.button2 = this.Factory.CreateRibbonButton();
            this.RegExcelButton = this.Factory.CreateRibbonButton();
            this.group2 = this.Factory.CreateRibbonGroup();
            this.BAvtoForecast = this.Factory.CreateRibbonToggleButton();
            this.ButtonPrepeared = this.Factory.CreateRibbonButton();
            this.buttonPrepearedDdata = this.Factory.CreateRibbonButton();
            this.menu2 = this.Factory.CreateRibbonMenu();
            this.buttonDataPreparethion = this.Factory.CreateRibbonButton();
            this.bDashSalesAnalyse = this.Factory.CreateRibbonButton();
            this.menu3 = this.Factory.CreateRibbonMenu();
            this.menu4 = this.Factory.CreateRibbonMenu();
            this.bVibros = this.Factory.CreateRibbonButton();
            this.buttonDataPreparethionOne = this.Factory.CreateRibbonButton();
            this.menu6 = this.Factory.CreateRibbonMenu();
            this.menu7 = this.Factory.CreateRibbonMenu();
            this.tBase = this.Factory.CreateRibbonToggleButton();
            this.menu8 = this.Factory.CreateRibbonMenu();
            this.bAboutNovo = this.Factory.CreateRibbonButton();
            this.tBdopFactUm = this.Factory.CreateRibbonToggleButton();
            this.menu9 = this.Factory.CreateRibbonMenu();
            this.menu10 = this.Factory.CreateRibbonMenu();
            this.BPlan = this.Factory.CreateRibbonButton();
            this.tBminusToNull = this.Factory.CreateRibbonToggleButton();
            this.group5 = this.Factory.CreateRibbonGroup();
            this.AbcButton = this.Factory.CreateRibbonButton();
            this.bXYZ = this.Factory.CreateRibbonButton();
            this.ABCXYZbutton = this.Factory.CreateRibbonButton();
            this.group6 = this.Factory.CreateRibbonGroup();
            this.box3 = this.Factory.CreateRibbonBox();
            this.label1 = this.Factory.CreateRibbonLabel();
            this.aaEditBox = this.Factory.CreateRibbonEditBox();
            this.aEditBox = this.Factory.CreateRibbonEditBox();
            this.bEditBox = this.Factory.CreateRibbonEditBox();
            this.cEditBox = this.Factory.CreateRibbonEditBox();
            this.dEditBox = this.Factory.CreateRibbonEditBox();
            this.box1 = this.Factory.CreateRibbonBox();
            this.aaToggleButton = this.Factory.CreateRibbonToggleButton();
            this.dToggleButton = this.Factory.CreateRibbonToggleButton();
            this.eToggleButton = this.Factory.CreateRibbonToggleButton();
            this.cBABC = this.Factory.CreateRibbonComboBox();
            this.tbDola = this.Factory.CreateRibbonToggleButton();
            this.box2 = this.Factory.CreateRibbonBox();
            this.label2 = this.Factory.CreateRibbonLabel();
            this.xxEditBox = this.Factory.CreateRibbonEditBox();
            this.xEditBox = this.Factory.CreateRibbonEditBox();
            this.yEditBox = this.Factory.CreateRibbonEditBox();
            this.zEditBox = this.Factory.CreateRibbonEditBox();
            this.CB_NewBook2 = this.Factory.CreateRibbonToggleButton();
            this.CB_List2 = this.Factory.CreateRibbonToggleButton();
            this.group7 = this.Factory.CreateRibbonGroup();
            this.bDefault = this.Factory.CreateRibbonButton();
            this.CB_NewBook = this.Factory.CreateRibbonToggleButton();
            this.CB_List = this.Factory.CreateRibbonToggleButton();
            this.ToNewBook2 = this.Factory.CreateRibbonToggleButton();
            this.ToNewList2 = this.Factory.CreateRibbonToggleButton();
            this.bError = this.Factory.CreateRibbonButton();
            this.b_doppokazatali = this.Factory.CreateRibbonButton();
            this.BPrepeaData = this.Factory.CreateRibbonButton();
            this.tBForecastModelError = this.Factory.CreateRibbonToggleButton();
            this.tab1.SuspendLayout();
            this.Данны.SuspendLayout();
            this.Расчет.SuspendLayout();
            this.QueryBuilder.SuspendLayout();
            this.group3.SuspendLayout();
            this.group4.SuspendLayout();
            this.group2.SuspendLayout();
            this.group5.SuspendLayout();
            this.group6.SuspendLayout();
            this.box3.SuspendLayout();
            this.box1.SuspendLayout();
            this.box2.SuspendLayout();
            this.group7.SuspendLayout();
            this.SuspendLayout();
            // 
            // tab1
            // 
            this.tab1.ControlId.ControlIdType = Microsoft.Office.Tools.Ribbon.RibbonControlIdType.Office;
            this.tab1.Groups.Add(this.Расчет);
            this.tab1.Groups.Add(this.Данны);
            this.tab1.Groups.Add(this.group5);
            this.tab1.Groups.Add(this.group6);
            this.tab1.Groups.Add(this.group7);
            this.tab1.Groups.Add(this.group4);
            this.tab1.Groups.Add(this.group2);
            this.tab1.Groups.Add(this.group3);
            this.tab1.Label = "Novo-Forecast";
            this.tab1.Name = "tab1";
            // 
            // Данны
            // 
            this.Данны.Items.Add(this.FStart);
            this.Данны.Items.Add(this.bVibros);
            this.Данны.Label = "Данные";
            this.Данны.Name = "Данны";
            // 
            // FStart
            // 
            this.FStart.Image = global::F4_PRO.Properties.Resources.Число;
            this.FStart.ImageName = "Число";
            this.FStart.Label = "Загрузка данных";
            this.FStart.Name = "FStart";
            this.FStart.ShowImage = true;
            this.FStart.SuperTip = "Ввод параметров и загрузка исходных данных.";
            this.FStart.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.FStart_Click);
            // 
            // Расчет
            // 
            this.tab1.Groups.Add(this.QueryBuilder);
            this.Расчет.Label = "Расчет";
            this.Расчет.Name = "Расчет";
            // 
            // QueryBuilder
            // 
            this.QueryBuilder.Items.Add(this.TBPer);
            this.QueryBuilder.Items.Add(this.CB_Period);
            this.QueryBuilder.Items.Add(this.CBTimeCycle);
            this.QueryBuilder.Items.Add(this.CmdBForc);
            this.QueryBuilder.Items.Add(this.TB_Sigma);
            this.QueryBuilder.Items.Add(this.CB_okrug);
            this.QueryBuilder.Items.Add(this.CBDashboard);
            this.QueryBuilder.Items.Add(this.menu1);
            this.QueryBuilder.Items.Add(this.CBOneRangeForecast);
            this.QueryBuilder.Items.Add(this.separator1);
            this.QueryBuilder.Items.Add(this.BChartDataForecast);
            this.QueryBuilder.Items.Add(this.BSesons);
            this.QueryBuilder.Items.Add(this.BDataForecastLight);
            this.QueryBuilder.Items.Add(this.BDinamika);
            this.QueryBuilder.Label = "Расчет";
            this.QueryBuilder.Name = "QueryBuilder";
            // 
            // TBPer
            // 
            this.TBPer.Label = "Период расчета";
            this.TBPer.Name = "TBPer";
            this.TBPer.SuperTip = "Укажите период расчета. Если не указать - будет взято по умолчанию 6.";
            this.TBPer.Text = null;
            this.TBPer.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.TBPer_TextChanged);
            // 
            // CB_Period
            // 
            foreach (string choice in new string[] { global::F4_PRO.Properties.Resources.CiklAuto, global::F4_PRO.Properties.Resources.CiklDay, global::F4_PRO.Properties.Resources.CiklMonth, global::F4_PRO.Properties.Resources.CiklQater, global::F4_PRO.Properties.Resources.CiklSvoi })
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item = this.Factory.CreateRibbonDropDownItem();
                item.Label = choice;
                this.CB_Period.Items.Add(item);
            }
            this.CB_Period.Name = "CB_Period";
            this.CB_Period.SuperTip = "Выберите тип периода: месяц/квартал/период внутри цикла";
            this.CB_Period.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_Period_TextChanged);
            // 
            // CBTimeCycle
            // 
            this.CBTimeCycle.Label = "Период цикла";
            this.CBTimeCycle.Name = "CBTimeCycle";
            this.CBTimeCycle.SuperTip = "Укажите предполагаемый период цикличности";
            this.CBTimeCycle.Text = null;
            this.CBTimeCycle.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CBTimeCycle_TextChanged);
            // 
            // CmdBForc
            // 
            foreach (string choice in new string[] { global::F4_PRO.Properties.Resources.StForSes, global::F4_PRO.Properties.Resources.StSes, global::F4_PRO.Properties.Resources.GranicaVerh, global::F4_PRO.Properties.Resources.GranicaNiz, global::F4_PRO.Properties.Resources.TR })
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item = this.Factory.CreateRibbonDropDownItem();
                item.Label = choice;
                this.CmdBForc.Items.Add(item);
            }
            this.CmdBForc.Name = "CmdBForc";
            this.CmdBForc.SuperTip = "Какой результат прогноза Вам нужен: среднее ожидаемое, в зоне определенной вероятн" +
                "ости или среднее по 3 алгоритмам";
            this.CmdBForc.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CmdBForc_TextChanged);
            // 
            // TB_Sigma
            // 
            this.TB_Sigma.Label = "Сигма";
            this.TB_Sigma.Name = "TB_Sigma";
            this.TB_Sigma.SuperTip = "Укажите в какой зоне должен лежать прогноз (3 дает 99,7%, 2,9 - 95%, 1,6 - 90%)";
            this.TB_Sigma.Text = null;
            this.TB_Sigma.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.TB_Sigma_TextChanged);
            // 
            // CB_okrug
            // 
            foreach (string choice in new string[] { global::F4_PRO.Properties.Resources.StBezOkrug, global::F4_PRO.Properties.Resources.Okrug1, global::F4_PRO.Properties.Resources.Okrug2, global::F4_PRO.Properties.Resources.Okrug3, global::F4_PRO.Properties.Resources.Okrug4, global::F4_PRO.Properties.Resources.Okrug5, global::F4_PRO.Properties.Resources.Okrug6, global::F4_PRO.Properties.Resources.Okrug7, global::F4_PRO.Properties.Resources.Okrug8, global::F4_PRO.Properties.Resources.Okrug9 })
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item = this.Factory.CreateRibbonDropDownItem();
                item.Label = choice;
                this.CB_okrug.Items.Add(item);
            }
            this.CB_okrug.Name = "CB_okrug";
            this.CB_okrug.SuperTip = "Укажите с каким округлением выдавать прогноз: без округления, точность до 2 знако" +
                "в, точность до целых";
            this.CB_okrug.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_okrug_TextChanged);
            // 
            // CBDashboard
            // 
            this.CBDashboard.Label = "Мини прогноз";
            this.CBDashboard.Name = "CBDashboard";
            this.CBDashboard.ScreenTip = "Мини прогноз";
            this.CBDashboard.SuperTip = "Формируется прогноз на следующий шаг по всем временным рядам в операции";
            this.CBDashboard.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CBDashboard_Click);
            // 
            // menu1
            // 
            this.menu1.Items.Add(this.bDashSalesAnalyse);
            this.menu1.Label = "Дашборд";
            this.menu1.Name = "menu1";
            // 
            // CBOneRangeForecast
            // 
            this.CBOneRangeForecast.Label = "Общий мини";
            this.CBOneRangeForecast.Name = "CBOneRangeForecast";
            this.CBOneRangeForecast.ScreenTip = "Рассчитать прогноз для одной операции";
            this.CBOneRangeForecast.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CBOneRangeForecast_Click);
            // 
            // separator1
            // 
            this.separator1.Name = "separator1";
            // 
            // BChartDataForecast
            // 
            this.BChartDataForecast.Image = global::F4_PRO.Properties.Resources.Прогноз;
            this.BChartDataForecast.Label = "Расчет по точкам";
            this.BChartDataForecast.Name = "BChartDataForecast";
            this.BChartDataForecast.ScreenTip = "Определить нужное количество данных для прогнозирования.";
            this.BChartDataForecast.SuperTip = "Формируется множество прогнозов по временному ряду с разным количеством точек да" +
                "нных с целью определить какое наименьшее количество данных позволяет получить т" +
                "очность в пределах заданных рамок.";
            this.BChartDataForecast.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BChartDataForecast_Click);
            // 
            // BSesons
            // 
            this.BSesons.Image = global::F4_PRO.Properties.Resources.Сезон;
            this.BSesons.Label = "Сезонность";
            this.BSesons.Name = "BSesons";
            this.BSesons.ScreenTip = "Определить наличие сезонного влияния в многомерных данных.";
            this.BSesons.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BSesons_Click);
            // 
            // BDataForecastLight
            // 
            this.BDataForecastLight.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.BDataForecastLight.Image = global::F4_PRO.Properties.Resources.Sales1;
            this.BDataForecastLight.Label = "Ограниченный прогноз";
            this.BDataForecastLight.Name = "BDataForecastLight";
            this.BDataForecastLight.ScreenTip = "Сформировать прогноз объемов продаж для магазина на год.";
            this.BDataForecastLight.ShowImage = true;
            this.BDataForecastLight.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BDataForecastLight_Click);
            // 
            // BDinamika
            // 
            this.BDinamika.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.BDinamika.Image = global::F4_PRO.Properties.Resources.Динамика;
            this.BDinamika.Label = "Динамика";
            this.BDinamika.Name = "BDinamika";
            this.BDinamika.ScreenTip = "Определить тренды с разной длительностью периода.";
            this.BDinamika.SuperTip = "Строится прямая, показывающая линейный тренд на множестве участков заданной длины" +
                " для одномерного ряда данных.";
            this.BDinamika.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BDinamika_Click);
            // 
            // group3
            // 
            this.group3.DialogLauncher = this.Factory.CreateRibbonDialogLauncher();
            this.group3.Items.Add(this.CB_Dopfact);
            this.group3.Items.Add(this.menu9);
            this.group3.Items.Add(this.CB_PoshagNaList);
            this.group3.Items.Add(this.CB_ForGraf);
            this.group3.Items.Add(this.separator5);
            this.group3.Items.Add(this.button3);
            this.group3.Items.Add(this.button2);
            this.group3.Items.Add(this.RegExcelButton);
            this.group3.Items.Add(this.menu8);
            this.group3.Label = "Сервис";
            this.group3.Name = "group3";
            this.group3.DialogLauncherClick += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.group3_DialogLauncherClick);
            // 
            // group4
            // 
            this.group4.Items.Add(this.CB_NewBook);
            this.group4.Items.Add(this.CB_List);
            this.group4.Label = "Вывод данных";
            this.group4.Name = "group4";
            // 
            // CB_Dopfact
            // 
            this.CB_Dopfact.Image = global::F4_PRO.Properties.Resources.доп;
            this.CB_Dopfact.Label = "Дополнительные факторы";
            this.CB_Dopfact.Name = "CB_Dopfact";
            this.CB_Dopfact.ScreenTip = "Учитывать корректирующие факторы";
            this.CB_Dopfact.ShowImage = true;
            this.CB_Dopfact.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_Dopfact_Click);
            // 
            // CB_PoshagNaList
            // 
            this.CB_PoshagNaList.Image = global::F4_PRO.Properties.Resources.Мини;
            this.CB_PoshagNaList.Label = "Прогнозировать на  шаг прогнозирования";
            this.CB_PoshagNaList.Name = "CB_PoshagNaList";
            this.CB_PoshagNaList.ScreenTip = "При мини и CJM - прогнозирование будет выполняться только на число месяцев равеное" +
                " шагу прогнирования.";
            this.CB_PoshagNaList.ShowImage = true;
            this.CB_PoshagNaList.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_PoshagNaList_Click);
            // 
            // CB_ForGraf
            // 
            this.CB_ForGraf.Image = global::F4_PRO.Properties.Resources.График;
            this.CB_ForGraf.Label = "Вывод прогноза на диаграмму";
            this.CB_ForGraf.Name = "CB_ForGraf";
            this.CB_ForGraf.ScreenTip = "Будет сформирована стандартная диаграмма Excel с выводом прогнозных данных.";
            this.CB_ForGraf.ShowImage = true;
            this.CB_ForGraf.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_ForGraf_Click);
            // 
            // separator5
            // 
            this.separator5.Name = "separator5";
            // 
            // button3
            // 
            this.button3.Image = global::F4_PRO.Properties.Resources.Помощь;
            this.button3.Label = "Инструкцию прочитать";
            this.button3.Name = "button3";
            this.button3.ScreenTip = "Ссылка на инструкцию";
            this.button3.ShowImage = true;
            this.button3.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button3_Click);
            // 
            // button2
            // 
            this.button2.Image = global::F4_PRO.Properties.Resources.Обновление;
            this.button2.Label = "Обновление";
            this.button2.Name = "button2";
            this.button2.ScreenTip = "Поиск обновления";
            this.button2.ShowImage = true;
            this.button2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.button2_Click);
            // 
            // RegExcelButton
            // 
            this.RegExcelButton.Image = global::F4_PRO.Properties.Resources.Регистрация;
            this.RegExcelButton.Label = "Регистрация";
            this.RegExcelButton.Name = "RegExcelButton";
            this.RegExcelButton.ScreenTip = "Управление регистрацией";
            this.RegExcelButton.SuperTip = "Ввод серийного номера, подписка на обновления и техническую поддержку, а так же " +
                "просмотр данных о регистрации.";
            this.RegExcelButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.RegExcelButton_Click);
            // 
            // group2
            // 
            this.group2.Items.Add(this.BAvtoForecast);
            this.group2.Items.Add(this.ButtonPrepeared);
            this.group2.Items.Add(this.buttonPrepearedDdata);
            this.group2.Items.Add(this.menu3);
            this.group2.Items.Add(this.menu2);
            this.group2.Items.Add(this.menu4);
            this.group2.Label = "Интеграция";
            this.group2.Name = "group2";
            // 
            // BAvtoForecast
            // 
            this.BAvtoForecast.Image = global::F4_PRO.Properties.Resources.SalesAnalyticsTM;
            this.BAvtoForecast.Label = "Авто прогноз АПМ";
            this.BAvtoForecast.Name = "BAvtoForecast";
            this.BAvtoForecast.ScreenTip = "Прогноз для импорта в АПМ-Планирование";
            this.BAvtoForecast.SuperTip = "По данным из текущей книги формируется прогноз с заменой старых данных в бд на но" +
                "вые. Импорт в бд идет о 01.01.2017";
            this.BAvtoForecast.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BAvtoForecast_Click);
            // 
            // ButtonPrepeared
            // 
            this.ButtonPrepeared.Image = global::F4_PRO.Properties.Resources.labChart;
            this.ButtonPrepeared.Label = "Подготовка исх.данных в базу для SYNERGY";
            this.ButtonPrepeared.Name = "ButtonPrepeared";
            this.ButtonPrepeared.ScreenTip = "Подготовка данных прогноза для импорта в SYNERGY ";
            this.ButtonPrepeared.SuperTip = "Подготовка данных прогноза для импорта в SYNERGY  - файл .xlsx (с добавлением ном" +
                "енклатуры). \r\nДля подготовки импорта 1С в SYNERGY  - файл .xlsx без номенклатур" +
                "ы. Вставить импортируемые данные 1С (не больше 50000 строк)";
            this.ButtonPrepeared.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ButtonPrepeared_Click);
            // 
            // buttonPrepearedDdata
            // 
            this.buttonPrepearedDdata.Image = global::F4_PRO.Properties.Resources.Абвгд;
            this.buttonPrepearedDdata.Label = "Подготовка данных из выдачи 1С для импорта в Редактор баз";
            this.buttonPrepearedDdata.Name = "buttonPrepearedDdata";
            this.buttonPrepearedDdata.ScreenTip = "Если выделить ячейку не таблицы, будет формироваться пустая таблица";
            this.buttonPrepearedDdata.SuperTip = "Пропишутся регионы";
            this.buttonPrepearedDdata.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonPrepearedDdata_Click);
            // 
            // menu2
            // 
            this.menu2.Items.Add(this.buttonDataPreparethion);
            this.menu2.Items.Add(this.buttonDataPreparethionOne);
            this.menu2.Label = "Подготовка данных 1С";
            this.menu2.Name = "menu2";
            // 
            // buttonDataPreparethion
            // 
            this.buttonDataPreparethion.Image = global::F4_PRO.Properties.Resources.labChart;
            this.buttonDataPreparethion.Label = "Подготовка данных";
            this.buttonDataPreparethion.Name = "buttonDataPreparethion";
            this.buttonDataPreparethion.ScreenTip = "Подготовка данных  для последующего расчета";
            this.buttonDataPreparethion.SuperTip = "Убрать в ячейках буквы, пробелы, знак минут и знак рубля.";
            this.buttonDataPreparethion.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonDataPreparethion_Click);
            // 
            // bDashSalesAnalyse
            // 
            this.bDashSalesAnalyse.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.bDashSalesAnalyse.Image = global::F4_PRO.Properties.Resources.JM;
            this.bDashSalesAnalyse.Label = "CJM";
            this.bDashSalesAnalyse.Name = "bDashSalesAnalyse";
            this.bDashSalesAnalyse.ScreenTip = "Customer journey mapping - построить диаграмму и простой прогноз.";
            this.bDashSalesAnalyse.ShowImage = true;
            this.bDashSalesAnalyse.SuperTip = "Построение в Excel в каждой строке диаграммы с последующим прогнозом для каждого" +
                " временного ряда с учетом ожидаемой цены и издержек. ";
            this.bDashSalesAnalyse.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bDashSalesAnalyse_Click);
            // 
            // menu3
            // 
            this.menu3.Label = "APM в prognoz.ru";
            this.menu3.Name = "menu3";
            // 
            // menu4
            // 
            this.menu4.Items.Add(this.tBase);
            this.menu4.Items.Add(this.menu10);
            this.menu4.Label = "Параметры 1С";
            this.menu4.Name = "menu4";
            // 
            // bVibros
            // 
            this.bVibros.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.bVibros.Image = global::F4_PRO.Properties.Resources.ВЫБРОСЫ;
            this.bVibros.Label = "  Выбросы в ВР";
            this.bVibros.Name = "bVibros";
            this.bVibros.ScreenTip = "Ищет выбросы во временных рядах";
            this.bVibros.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bVibros_Click);
            // 
            // buttonDataPreparethionOne
            // 
            this.buttonDataPreparethionOne.Image = global::F4_PRO.Properties.Resources.Допфирилитико;
            this.buttonDataPreparethionOne.Label = "Подготовка данных из выдачи \'\'Показатели по номенклатуре\'\'";
            this.buttonDataPreparethionOne.Name = "buttonDataPreparethionOne";
            this.buttonDataPreparethionOne.ScreenTip = "Выгрузка данных для прогонирования ";
            this.buttonDataPreparethionOne.SuperTip = "Если выделить ячейку не таблицы, будет формироваться пустая таблица";
            this.buttonDataPreparethionOne.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.buttonDataPreparethionOne_Click);
            // 
            // menu6
            // 
            this.menu6.Label = "Подготовка данных ИЗ 1С";
            this.menu6.Name = "menu6";
            // 
            // menu7
            // 
            this.menu7.Label = "Trends   ";
            this.menu7.Name = "menu7";
            // 
            // tBase
            // 
            this.tBase.Image = global::F4_PRO.Properties.Resources._1С;
            this.tBase.Label = "Пересчет уровня 1С";
            this.tBase.Name = "tBase";
            this.tBase.ScreenTip = "Учитывать внутренний пересчет уровня в 1С";
            this.tBase.ShowImage = true;
            this.tBase.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tBase_Click);
            // 
            // menu8
            // 
            this.menu8.Items.Add(this.bAboutNovo);
            this.menu8.Label = "О программе";
            this.menu8.Name = "menu8";
            // 
            // bAboutNovo
            // 
            this.bAboutNovo.Image = global::F4_PRO.Properties.Resources.информация;
            this.bAboutNovo.Label = "Информация о программе";
            this.bAboutNovo.Name = "bAboutNovo";
            this.bAboutNovo.ScreenTip = "Общие сведения о разработчике и программном обеспечении.";
            this.bAboutNovo.SuperTip = "Информация обо всех правообладателях, авторских правах, а так же уникальный комп" +
                "ьютерный индентификатор и серийный номер.";
            this.bAboutNovo.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bAboutNovo_Click);
            // 
            // tBdopFactUm
            // 
            this.tBdopFactUm.Image = global::F4_PRO.Properties.Resources.умные;
            this.tBdopFactUm.Label = "Учитывать дополнительные факторы на количество";
            this.tBdopFactUm.Name = "tBdopFactUm";
            this.tBdopFactUm.ScreenTip = "Учитывать дополнительные факторы на Количество";
            this.tBdopFactUm.ShowImage = true;
            this.tBdopFactUm.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tBdopFactUm_Click);
            // 
            // menu9
            // 
            this.menu9.Items.Add(this.tBdopFactUm);
            this.menu9.Label = "Доп.факторы";
            this.menu9.Name = "menu9";
            // 
            // menu10
            // 
            this.menu10.Label = "Брать из 1С";
            this.menu10.Name = "menu10";
            // 
            // BPlan
            // 
            this.BPlan.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.BPlan.Image = global::F4_PRO.Properties.Resources.Sales1;
            this.BPlan.Label = "Планирование";
            this.BPlan.Name = "BPlan";
            this.BPlan.ScreenTip = "Автоматический расчет Плана таблице АПМ Планирование";
            this.BPlan.ShowImage = true;
            this.BPlan.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BPlan_Click);
            // 
            // tBminusToNull
            // 
            this.tBminusToNull.Image = global::F4_PRO.Properties.Resources.до0;
            this.tBminusToNull.Label = "Отрицательное заменять на 0";
            this.tBminusToNull.Name = "tBminusToNull";
            this.tBminusToNull.ScreenTip = "Пересчитывать данные который ушли в минус на 0";
            this.tBminusToNull.ShowImage = true;
            this.tBminusToNull.SuperTip = "Пересчитывать данные который ушли в минус на 0";
            this.tBminusToNull.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tBminusToNull_Click);
            // 
            // group5
            // 
            this.group5.Items.Add(this.AbcButton);
            this.group5.Items.Add(this.bXYZ);
            this.group5.Items.Add(this.ABCXYZbutton);
            this.group5.Label = "АВС и XYZ";
            this.group5.Name = "group5";
            // 
            // AbcButton
            // 
            this.AbcButton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.AbcButton.Image = global::F4_PRO.Properties.Resources.Abc1;
            this.AbcButton.Label = "ABC-анализ";
            this.AbcButton.Name = "AbcButton";
            this.AbcButton.ScreenTip = "ABC-анализ";
            this.AbcButton.SuperTip = "ABC-анализ. Ранжирование объектов анализа на три группы по доле каждого объекта в" +
                " общем объеме продаж.";
            this.AbcButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.AbcButton_Click);
            // 
            // bXYZ
            // 
            this.bXYZ.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.bXYZ.Image = global::F4_PRO.Properties.Resources.XYZ;
            this.bXYZ.Label = "XYZ-анализ";
            this.bXYZ.Name = "bXYZ";
            this.bXYZ.ScreenTip = "XYZ-анализ";
            this.bXYZ.SuperTip = "XYZ-анализ. Проводиться детальное изучение устойчивости каждой позиции покупаемого" +
                " объекта анализа.";
            this.bXYZ.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bXYZ_Click);
            // 
            // ABCXYZbutton
            // 
            this.ABCXYZbutton.ControlSize = Microsoft.Office.Core.RibbonControlSize.RibbonControlSizeLarge;
            this.ABCXYZbutton.Image = global::F4_PRO.Properties.Resources.АВС_XYZ;
            this.ABCXYZbutton.Label = "ABC / XYZ";
            this.ABCXYZbutton.Name = "ABCXYZbutton";
            this.ABCXYZbutton.ScreenTip = "ABCXYZbutton";
            this.ABCXYZbutton.ShowImage = true;
            this.ABCXYZbutton.SuperTip = "ABCXYZbutton   ";
            this.ABCXYZbutton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ABCXYZbutton_Click_1);
            // 
            // group6
            // 
            this.group6.Items.Add(this.box3);
            this.group6.Items.Add(this.box1);
            this.group6.Items.Add(this.box2);
            this.group6.Items.Add(this.bDefault);
            this.group6.Label = "Параметры  А(B)C(X)Z";
            this.group6.Name = "group6";
            // 
            // box3
            // 
            this.box3.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.box3.Items.Add(this.label1);
            this.box3.Items.Add(this.aaEditBox);
            this.box3.Items.Add(this.aEditBox);
            this.box3.Items.Add(this.bEditBox);
            this.box3.Items.Add(this.cEditBox);
            this.box3.Items.Add(this.dEditBox);
            this.box3.Name = "box3";
            // 
            // label1
            // 
            this.label1.Label = "Границы классов";
            this.label1.Name = "label1";
            // 
            // aaEditBox
            // 
            this.aaEditBox.Label = "AA";
            this.aaEditBox.Name = "aaEditBox";
            this.aaEditBox.SuperTip = "А+ от  процентов  ";
            this.aaEditBox.Text = null;
            this.aaEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.aaEditBox_TextChanged);
            // 
            // aEditBox
            // 
            this.aEditBox.Label = "A";
            this.aEditBox.Name = "aEditBox";
            this.aEditBox.Text = null;
            this.aEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.aEditBox_TextChanged);
            // 
            // bEditBox
            // 
            this.bEditBox.Label = "B";
            this.bEditBox.Name = "bEditBox";
            this.bEditBox.Text = null;
            this.bEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bEditBox_TextChanged);
            // 
            // cEditBox
            // 
            this.cEditBox.Label = "C";
            this.cEditBox.Name = "cEditBox";
            this.cEditBox.Text = null;
            this.cEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cEditBox_TextChanged);
            // 
            // dEditBox
            // 
            this.dEditBox.Label = "D";
            this.dEditBox.Name = "dEditBox";
            this.dEditBox.Text = null;
            this.dEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dEditBox_TextChanged);
            // 
            // box1
            // 
            this.box1.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.box1.Items.Add(this.aaToggleButton);
            this.box1.Items.Add(this.dToggleButton);
            this.box1.Items.Add(this.eToggleButton);
            this.box1.Items.Add(this.cBABC);
            this.box1.Items.Add(this.tbDola);
            this.box1.Name = "box1";
            // 
            // aaToggleButton
            // 
            this.aaToggleButton.Label = "Учитывать A+";
            this.aaToggleButton.Name = "aaToggleButton";
            this.aaToggleButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.aaToggleButton_Click);
            // 
            // dToggleButton
            // 
            this.dToggleButton.Label = "Учитывать D";
            this.dToggleButton.Name = "dToggleButton";
            this.dToggleButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.dToggleButton_Click);
            // 
            // eToggleButton
            // 
            this.eToggleButton.Label = "Учитывать E";
            this.eToggleButton.Name = "eToggleButton";
            this.eToggleButton.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.eToggleButton_Click);
            // 
            // cBABC
            // 
            foreach (string choice in new string[] { global::F4_PRO.Properties.Resources.sum, global::F4_PRO.Properties.Resources.mean })
            {
                Microsoft.Office.Tools.Ribbon.RibbonDropDownItem item = this.Factory.CreateRibbonDropDownItem();
                item.Label = choice;
                this.cBABC.Items.Add(item);
            }
            this.cBABC.Name = "cBABC";
            this.cBABC.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.cBABC_TextChanged);
            // 
            // tbDola
            // 
            this.tbDola.Label = "в долях";
            this.tbDola.Name = "tbDola";
            this.tbDola.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tbDola_Click);
            // 
            // box2
            // 
            this.box2.BoxStyle = Microsoft.Office.Tools.Ribbon.RibbonBoxStyle.Vertical;
            this.box2.Items.Add(this.label2);
            this.box2.Items.Add(this.xxEditBox);
            this.box2.Items.Add(this.xEditBox);
            this.box2.Items.Add(this.yEditBox);
            this.box2.Items.Add(this.zEditBox);
            this.box2.Name = "box2";
            // 
            // label2
            // 
            this.label2.Label = "Границы классов";
            this.label2.Name = "label2";
            // 
            // xxEditBox
            // 
            this.xxEditBox.Label = "XX";
            this.xxEditBox.Name = "xxEditBox";
            this.xxEditBox.Text = null;
            this.xxEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.xxEditBox_TextChanged);
            // 
            // xEditBox
            // 
            this.xEditBox.Label = "X";
            this.xEditBox.Name = "xEditBox";
            this.xEditBox.Text = null;
            this.xEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.xEditBox_TextChanged);
            // 
            // yEditBox
            // 
            this.yEditBox.Label = "Y";
            this.yEditBox.Name = "yEditBox";
            this.yEditBox.Text = null;
            this.yEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.yEditBox_TextChanged);
            // 
            // zEditBox
            // 
            this.zEditBox.Label = "Z";
            this.zEditBox.Name = "zEditBox";
            this.zEditBox.Text = null;
            this.zEditBox.TextChanged += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.zEditBox_TextChanged);
            // 
            // CB_NewBook2
            // 
            this.CB_NewBook2.Label = "Новая книга";
            this.CB_NewBook2.Name = "CB_NewBook2";
            // 
            // CB_List2
            // 
            this.CB_List2.Label = "Новый лист";
            this.CB_List2.Name = "CB_List2";
            // 
            // group7
            // 
            this.group7.Items.Add(this.ToNewBook2);
            this.group7.Items.Add(this.ToNewList2);
            this.group7.Items.Add(this.bError);
            this.group7.Items.Add(this.b_doppokazatali);
            this.group7.Items.Add(this.BPlan);
            this.group7.Items.Add(this.tBminusToNull);
            this.group7.Items.Add(this.BPrepeaData);
            this.group7.Items.Add(this.tBForecastModelError);
            this.group7.Label = "Прогногия ";
            this.group7.Name = "group7";
            // 
            // bDefault
            // 
            this.bDefault.Image = global::F4_PRO.Properties.Resources.Абвгд;
            this.bDefault.Label = "Восстановить первоначальные настройки";
            this.bDefault.Name = "bDefault";
            this.bDefault.ScreenTip = "Все интервалы устанавливаются по умолчанию";
            this.bDefault.ShowImage = true;
            this.bDefault.SuperTip = "Восстановить первоначальные настройки";
            this.bDefault.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bDefault_Click);
            // 
            // CB_NewBook
            // 
            this.CB_NewBook.Image = global::F4_PRO.Properties.Resources.Книга;
            this.CB_NewBook.Label = "Новая книга";
            this.CB_NewBook.Name = "CB_NewBook";
            this.CB_NewBook.ScreenTip = "Результаты прогнозирования будут выводиться в новую книгу";
            this.CB_NewBook.ShowImage = true;
            this.CB_NewBook.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_NewBook_Click_1);
            // 
            // CB_List
            // 
            this.CB_List.Image = global::F4_PRO.Properties.Resources.Лист;
            this.CB_List.Label = "Новый лист";
            this.CB_List.Name = "CB_List";
            this.CB_List.ScreenTip = "Результаты прогнозирования будут выводиться на новый лист . После формирования, им" +
                "енно на новом листе от него и предлагается отталкиваться при последукющем ";
            this.CB_List.ShowImage = true;
            this.CB_List.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.CB_List_Click_1);
            // 
            // ToNewBook2
            // 
            this.ToNewBook2.Image = global::F4_PRO.Properties.Resources.Книга;
            this.ToNewBook2.Label = "Новая книга";
            this.ToNewBook2.Name = "ToNewBook2";
            this.ToNewBook2.ScreenTip = "Результаты прогнозирования будут выводиться в новую книгу";
            this.ToNewBook2.ShowImage = true;
            this.ToNewBook2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ToNewBook2_Click);
            // 
            // ToNewList2
            // 
            this.ToNewList2.Image = global::F4_PRO.Properties.Resources.Лист;
            this.ToNewList2.Label = "Новый лист";
            this.ToNewList2.Name = "ToNewList2";
            this.ToNewList2.ScreenTip = "Результаты прогнозирования будут выводиться на новый лист . После формирования, им" +
                "енно на новом листе от него и предлагается отталкиваться при последукющем ";
            this.ToNewList2.ShowImage = true;
            this.ToNewList2.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.ToNewList2_Click);
            // 
            // bError
            // 
            this.bError.Image = global::F4_PRO.Properties.Resources.error;
            this.bError.Label = "Параметры для ТЗ";
            this.bError.Name = "bError";
            this.bError.ScreenTip = "Параметры для ТЗ";
            this.bError.ShowImage = true;
            this.bError.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.bError_Click);
            // 
            // b_doppokazatali
            // 
            this.b_doppokazatali.Image = global::F4_PRO.Properties.Resources.доп;
            this.b_doppokazatali.Label = "Доп.показатели";
            this.b_doppokazatali.Name = "b_doppokazatali";
            this.b_doppokazatali.ScreenTip = "Доп.показатели/факторы";
            this.b_doppokazatali.ShowImage = true;
            this.b_doppokazatali.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.b_doppokazatali_Click);
            // 
            // BPrepeaData
            // 
            this.BPrepeaData.Image = global::F4_PRO.Properties.Resources.подготовка;
            this.BPrepeaData.Label = "Подготовка данных для учета в прогнозе";
            this.BPrepeaData.Name = "BPrepeaData";
            this.BPrepeaData.ScreenTip = "Подготовка данных для учета в прогнозе";
            this.BPrepeaData.ShowImage = true;
            this.BPrepeaData.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.BPrepeaData_Click);
            // 
            // tBForecastModelError
            // 
            this.tBForecastModelError.Checked = global::F4_PRO.Properties.Settings.Default.tBForecastModelError;
            this.tBForecastModelError.Image = global::F4_PRO.Properties.Resources.иконка2;
            this.tBForecastModelError.Label = "Расчет точности прогноза";
            this.tBForecastModelError.Name = "tBForecastModelError";
            this.tBForecastModelError.ScreenTip = "Включить оценку точности прогноза";
            this.tBForecastModelError.ShowImage = true;
            this.tBForecastModelError.SuperTip = "Включает расчет точности прогноза - полезно для анализа точности метода";
            this.tBForecastModelError.Click += new Microsoft.Office.Tools.Ribbon.RibbonControlEventHandler(this.tBForecastModelError_Click);
            // 
            // F4PRO
            // 
            this.Name = "F4PRO";
            this.RibbonType = "Microsoft.Excel.Workbook";
            this.Tabs.Add(this.tab1);
            this.Load += new Microsoft.Office.Tools.Ribbon.RibbonUIEventHandler(this.F4PRO_Load);
            this.tab1.ResumeLayout(false);
            this.tab1.PerformLayout();
            this.Данны.ResumeLayout(false);
            this.Данны.PerformLayout();
            this.Расчет.ResumeLayout(false);
            this.Расчет.PerformLayout();
            this.QueryBuilder.ResumeLayout(false);
            this.QueryBuilder.PerformLayout();
            this.group3.ResumeLayout(false);
            this.group3.PerformLayout();
            this.group4.ResumeLayout(false);
            this.group4.PerformLayout();
            this.group2.ResumeLayout(false);
            this.group2.PerformLayout();
            this.group5.ResumeLayout(false);
            this.group5.PerformLayout();
            this.group6.ResumeLayout(false);
            this.group6.PerformLayout();
            this.box3.ResumeLayout(false);
            this.box3.PerformLayout();
            this.box1.ResumeLayout(false);
            this.box1.PerformLayout();
            this.box2.ResumeLayout(false);
            this.box2.PerformLayout();
            this.group7.ResumeLayout(false);
            this.group7.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        internal Microsoft.Office.Tools.Ribbon.RibbonTab tab1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton FStart;
        public Microsoft.Office.Tools.Ribbon.RibbonGroup Данны;
        public Microsoft.Office.Tools.Ribbon.RibbonGroup Расчет;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup QueryBuilder;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox TBPer;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox CB_Period;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox CBTimeCycle;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox CmdBForc;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox TB_Sigma;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox CB_okrug;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CBDashboard;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton CBOneRangeForecast;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator1;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BChartDataForecast;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BSesons;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BDataForecastLight;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BDinamika;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group3;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group4;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_Dopfact;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_PoshagNaList;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_ForGraf;
        internal Microsoft.Office.Tools.Ribbon.RibbonSeparator separator5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button3;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton button2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton RegExcelButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton BAvtoForecast;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ButtonPrepeared;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonPrepearedDdata;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonDataPreparethion;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bDashSalesAnalyse;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu3;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu4;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bVibros;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton buttonDataPreparethionOne;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu6;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu7;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton tBase;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu8;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bAboutNovo;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton tBdopFactUm;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu9;
        internal Microsoft.Office.Tools.Ribbon.RibbonMenu menu10;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BPlan;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton tBminusToNull;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group5;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton AbcButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bXYZ;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton ABCXYZbutton;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group6;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box3;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label1;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox aaEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox aEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox bEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox cEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox dEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box1;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton aaToggleButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton dToggleButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton eToggleButton;
        internal Microsoft.Office.Tools.Ribbon.RibbonComboBox cBABC;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton tbDola;
        internal Microsoft.Office.Tools.Ribbon.RibbonBox box2;
        internal Microsoft.Office.Tools.Ribbon.RibbonLabel label2;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox xxEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox xEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox yEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonEditBox zEditBox;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_NewBook2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_List2;
        internal Microsoft.Office.Tools.Ribbon.RibbonGroup group7;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bDefault;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_NewBook;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton CB_List;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToNewBook2;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton ToNewList2;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton bError;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton b_doppokazatali;
        internal Microsoft.Office.Tools.Ribbon.RibbonButton BPrepeaData;
        internal Microsoft.Office.Tools.Ribbon.RibbonToggleButton tBForecastModelError;
    }

    partial class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonReadOnlyCollection
    {
        internal F4PRO F4PRO
        {
            get { return this.GetRibbon<F4PRO>(); }
        }
    }
}
