namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(FormDevir));
            this.formAssistant1 = new DevExpress.XtraBars.FormAssistant();
            this.xtraTabControl1 = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPage7 = new DevExpress.XtraTab.XtraTabPage();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.simpleButton1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonAracOlustur = new DevExpress.XtraEditors.SimpleButton();
            this.panelControl1 = new DevExpress.XtraEditors.PanelControl();
            this.textBoxSqlName = new System.Windows.Forms.TextBox();
            this.textBoxsqldatabase = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxSqlUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxSqkUserpas = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.simpleButtonIleri1 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSirketKopyala = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.checkEdit1 = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEticaretCarileriDevirEdilmesin = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCariDEvirGizlibelgeleriayir = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditEskicariDevrisil = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonKredi = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonFirmaKrediKartıDevri = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonBanka = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonSenet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCekDevri = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonCariDevri = new DevExpress.XtraEditors.SimpleButton();
            this.comboBoxEditcaridevirtipi = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonIleri2 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.dateEditVerilenBit = new DevExpress.XtraEditors.DateEdit();
            this.dateEditAlinanBit = new DevExpress.XtraEditors.DateEdit();
            this.dateEditVerilenBas = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonVerilenSiparisDevri = new DevExpress.XtraEditors.SimpleButton();
            this.dateEditAlinanBas = new DevExpress.XtraEditors.DateEdit();
            this.simpleButtonSiparis = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl8 = new DevExpress.XtraEditors.LabelControl();
            this.simpleButtonEmanet = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMalzemeDevri = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl7 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxEditMalzemedevirMaliyet = new DevExpress.XtraEditors.ComboBoxEdit();
            this.simpleButtonIleri3 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage3 = new DevExpress.XtraTab.XtraTabPage();
            this.simpleButtonPersonelBakiye = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonIleri4 = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage4 = new DevExpress.XtraTab.XtraTabPage();
            this.simpleButton5 = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonDemirbasAmortisman = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPage5 = new DevExpress.XtraTab.XtraTabPage();
            this.checkEditMuhasebeAnaHesapKodIleAktar = new DevExpress.XtraEditors.CheckEdit();
            this.simpleButtonHesapPlaniAktar = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMuhasebeKapanis = new DevExpress.XtraEditors.SimpleButton();
            this.simpleButtonMuhasebeAcilis = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.textEditYil = new DevExpress.XtraEditors.TextEdit();
            this.textEditYeniSirketNo = new DevExpress.XtraEditors.TextEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.gridLookUpEditAktifSirket = new DevExpress.XtraEditors.GridLookUpEdit();
            this.gridLookUpEdit1View = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.simpleButtonKapat = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl4 = new DevExpress.XtraEditors.LabelControl();
            this.listBoxControl1 = new DevExpress.XtraEditors.ListBoxControl();
            this.progressBarControl1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.backgroundWorkerSirketKopyalam = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkercaridevir = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkercekdevir = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkersenetdevir = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerAlinanSiparisDevri = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerVerilenSiparisDevri = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerstokDevir = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerBankaDevri = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerPersonel = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerKrediDevir = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerMuhasebeKarti = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerMuhasebeKapanisFisi = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorkerMuhasebeAcilisFisi = new System.ComponentModel.BackgroundWorker();
            this.labelControl9 = new DevExpress.XtraEditors.LabelControl();
            this.checkEditFarkliDbOlacak = new DevExpress.XtraEditors.CheckEdit();
            this.textEditYeniDatabaseAdi = new DevExpress.XtraEditors.TextEdit();
            this.labelControl10 = new DevExpress.XtraEditors.LabelControl();
            this.BackgroundworkerYedekleGeriYukle = new System.ComponentModel.BackgroundWorker();
            this.BackgroundworkerYedekleGeriYukle2 = new System.ComponentModel.BackgroundWorker();
            this.BackgroundworkerYedekleGeriYukle3 = new System.ComponentModel.BackgroundWorker();
            this.memoEdit1 = new DevExpress.XtraEditors.MemoEdit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).BeginInit();
            this.xtraTabControl1.SuspendLayout();
            this.xtraTabPage7.SuspendLayout();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).BeginInit();
            this.panelControl1.SuspendLayout();
            this.xtraTabPage1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEticaretCarileriDevirEdilmesin.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCariDEvirGizlibelgeleriayir.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEskicariDevrisil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditcaridevirtipi.Properties)).BeginInit();
            this.xtraTabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBas.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBas.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBas.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMalzemedevirMaliyet.Properties)).BeginInit();
            this.xtraTabPage3.SuspendLayout();
            this.xtraTabPage4.SuspendLayout();
            this.xtraTabPage5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMuhasebeAnaHesapKodIleAktar.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYil.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYeniSirketNo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditAktifSirket.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFarkliDbOlacak.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYeniDatabaseAdi.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // xtraTabControl1
            // 
            this.xtraTabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right));
            this.xtraTabControl1.Location = new System.Drawing.Point(3, 72);
            this.xtraTabControl1.Name = "xtraTabControl1";
            this.xtraTabControl1.SelectedTabPage = this.xtraTabPage7;
            this.xtraTabControl1.Size = new System.Drawing.Size(971, 241);
            this.xtraTabControl1.TabIndex = 0;
            this.xtraTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPage7,
            this.xtraTabPage1,
            this.xtraTabPage2,
            this.xtraTabPage3,
            this.xtraTabPage4,
            this.xtraTabPage5});
            // 
            // xtraTabPage7
            // 
            this.xtraTabPage7.Controls.Add(this.groupBox1);
            this.xtraTabPage7.Controls.Add(this.panelControl1);
            this.xtraTabPage7.Controls.Add(this.simpleButtonIleri1);
            this.xtraTabPage7.Controls.Add(this.simpleButtonSirketKopyala);
            this.xtraTabPage7.Name = "xtraTabPage7";
            this.xtraTabPage7.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage7.Text = "1-Şirket Kopyalama";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.simpleButton1);
            this.groupBox1.Controls.Add(this.simpleButtonAracOlustur);
            this.groupBox1.Location = new System.Drawing.Point(592, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(157, 197);
            this.groupBox1.TabIndex = 81;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Araçlar";
            // 
            // simpleButton1
            // 
            this.simpleButton1.Location = new System.Drawing.Point(16, 57);
            this.simpleButton1.Name = "simpleButton1";
            this.simpleButton1.Size = new System.Drawing.Size(135, 33);
            this.simpleButton1.TabIndex = 79;
            this.simpleButton1.Text = "Elle Yedek Dön. Db Temizle\r\nHareket Sil";
            this.simpleButton1.Click += new System.EventHandler(this.simpleButton1_Click_1);
            // 
            // simpleButtonAracOlustur
            // 
            this.simpleButtonAracOlustur.Location = new System.Drawing.Point(16, 20);
            this.simpleButtonAracOlustur.Name = "simpleButtonAracOlustur";
            this.simpleButtonAracOlustur.Size = new System.Drawing.Size(99, 23);
            this.simpleButtonAracOlustur.TabIndex = 79;
            this.simpleButtonAracOlustur.Text = "Şirket Db Oluştur.";
            this.simpleButtonAracOlustur.Click += new System.EventHandler(this.simpleButtonAracOlustur_Click);
            // 
            // panelControl1
            // 
            this.panelControl1.Controls.Add(this.textBoxSqlName);
            this.panelControl1.Controls.Add(this.textBoxsqldatabase);
            this.panelControl1.Controls.Add(this.label4);
            this.panelControl1.Controls.Add(this.textBoxSqlUserName);
            this.panelControl1.Controls.Add(this.label3);
            this.panelControl1.Controls.Add(this.textBoxSqkUserpas);
            this.panelControl1.Controls.Add(this.label2);
            this.panelControl1.Controls.Add(this.label5);
            this.panelControl1.Controls.Add(this.label1);
            this.panelControl1.Location = new System.Drawing.Point(195, 22);
            this.panelControl1.Name = "panelControl1";
            this.panelControl1.Size = new System.Drawing.Size(384, 81);
            this.panelControl1.TabIndex = 80;
            // 
            // textBoxSqlName
            // 
            this.textBoxSqlName.Location = new System.Drawing.Point(79, 19);
            this.textBoxSqlName.Name = "textBoxSqlName";
            this.textBoxSqlName.ReadOnly = true;
            this.textBoxSqlName.Size = new System.Drawing.Size(100, 21);
            this.textBoxSqlName.TabIndex = 0;
            // 
            // textBoxsqldatabase
            // 
            this.textBoxsqldatabase.Location = new System.Drawing.Point(79, 45);
            this.textBoxsqldatabase.Name = "textBoxsqldatabase";
            this.textBoxsqldatabase.ReadOnly = true;
            this.textBoxsqldatabase.Size = new System.Drawing.Size(100, 21);
            this.textBoxsqldatabase.TabIndex = 1;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(185, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(37, 13);
            this.label4.TabIndex = 4;
            this.label4.Text = "Parola";
            // 
            // textBoxSqlUserName
            // 
            this.textBoxSqlUserName.Location = new System.Drawing.Point(256, 19);
            this.textBoxSqlUserName.Name = "textBoxSqlUserName";
            this.textBoxSqlUserName.ReadOnly = true;
            this.textBoxSqlUserName.Size = new System.Drawing.Size(100, 21);
            this.textBoxSqlUserName.TabIndex = 2;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(185, 22);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(44, 13);
            this.label3.TabIndex = 4;
            this.label3.Text = "Kullanıcı";
            // 
            // textBoxSqkUserpas
            // 
            this.textBoxSqkUserpas.Location = new System.Drawing.Point(256, 45);
            this.textBoxSqkUserpas.Name = "textBoxSqkUserpas";
            this.textBoxSqkUserpas.PasswordChar = '*';
            this.textBoxSqkUserpas.ReadOnly = true;
            this.textBoxSqkUserpas.Size = new System.Drawing.Size(100, 21);
            this.textBoxSqkUserpas.TabIndex = 3;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 48);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "Database";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(162)));
            this.label5.Location = new System.Drawing.Point(5, 1);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(123, 13);
            this.label5.TabIndex = 4;
            this.label5.Text = "Devir Edilecek Şirket";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(39, 13);
            this.label1.TabIndex = 4;
            this.label1.Text = "Sql Adı";
            // 
            // simpleButtonIleri1
            // 
            this.simpleButtonIleri1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonIleri1.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonIleri1.ImageOptions.Image")));
            this.simpleButtonIleri1.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonIleri1.Location = new System.Drawing.Point(869, 150);
            this.simpleButtonIleri1.Name = "simpleButtonIleri1";
            this.simpleButtonIleri1.Size = new System.Drawing.Size(72, 43);
            this.simpleButtonIleri1.TabIndex = 79;
            this.simpleButtonIleri1.Click += new System.EventHandler(this.simpleButtonIleri1_Click);
            // 
            // simpleButtonSirketKopyala
            // 
            this.simpleButtonSirketKopyala.Location = new System.Drawing.Point(8, 22);
            this.simpleButtonSirketKopyala.Name = "simpleButtonSirketKopyala";
            this.simpleButtonSirketKopyala.Size = new System.Drawing.Size(181, 40);
            this.simpleButtonSirketKopyala.TabIndex = 79;
            this.simpleButtonSirketKopyala.Text = "Şirket Kopyala \r\nYeni Şirket Aç";
            this.simpleButtonSirketKopyala.Click += new System.EventHandler(this.simpleButton1_Click);
            // 
            // xtraTabPage1
            // 
            this.xtraTabPage1.Controls.Add(this.checkEdit1);
            this.xtraTabPage1.Controls.Add(this.checkEditEticaretCarileriDevirEdilmesin);
            this.xtraTabPage1.Controls.Add(this.checkEditCariDEvirGizlibelgeleriayir);
            this.xtraTabPage1.Controls.Add(this.checkEditEskicariDevrisil);
            this.xtraTabPage1.Controls.Add(this.labelControl5);
            this.xtraTabPage1.Controls.Add(this.simpleButtonKredi);
            this.xtraTabPage1.Controls.Add(this.simpleButtonFirmaKrediKartıDevri);
            this.xtraTabPage1.Controls.Add(this.simpleButtonBanka);
            this.xtraTabPage1.Controls.Add(this.simpleButtonSenet);
            this.xtraTabPage1.Controls.Add(this.simpleButtonCekDevri);
            this.xtraTabPage1.Controls.Add(this.simpleButtonCariDevri);
            this.xtraTabPage1.Controls.Add(this.comboBoxEditcaridevirtipi);
            this.xtraTabPage1.Controls.Add(this.simpleButtonIleri2);
            this.xtraTabPage1.Name = "xtraTabPage1";
            this.xtraTabPage1.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage1.Text = "2-Finans";
            // 
            // checkEdit1
            // 
            this.checkEdit1.EditValue = true;
            this.checkEdit1.Location = new System.Drawing.Point(525, 48);
            this.checkEdit1.Name = "checkEdit1";
            this.checkEdit1.Properties.Caption = "E-ticaret Carileri Devir Edilmesin";
            this.checkEdit1.Size = new System.Drawing.Size(178, 20);
            this.checkEdit1.TabIndex = 84;
            // 
            // checkEditEticaretCarileriDevirEdilmesin
            // 
            this.checkEditEticaretCarileriDevirEdilmesin.EditValue = true;
            this.checkEditEticaretCarileriDevirEdilmesin.Location = new System.Drawing.Point(341, 48);
            this.checkEditEticaretCarileriDevirEdilmesin.Name = "checkEditEticaretCarileriDevirEdilmesin";
            this.checkEditEticaretCarileriDevirEdilmesin.Properties.Caption = "E-ticaret Carileri Devir Edilmesin";
            this.checkEditEticaretCarileriDevirEdilmesin.Size = new System.Drawing.Size(178, 20);
            this.checkEditEticaretCarileriDevirEdilmesin.TabIndex = 84;
            // 
            // checkEditCariDEvirGizlibelgeleriayir
            // 
            this.checkEditCariDEvirGizlibelgeleriayir.EditValue = true;
            this.checkEditCariDEvirGizlibelgeleriayir.Location = new System.Drawing.Point(216, 48);
            this.checkEditCariDEvirGizlibelgeleriayir.Name = "checkEditCariDEvirGizlibelgeleriayir";
            this.checkEditCariDEvirGizlibelgeleriayir.Properties.Caption = "Gizli Belgeleri Ayır";
            this.checkEditCariDEvirGizlibelgeleriayir.Size = new System.Drawing.Size(142, 20);
            this.checkEditCariDEvirGizlibelgeleriayir.TabIndex = 84;
            // 
            // checkEditEskicariDevrisil
            // 
            this.checkEditEskicariDevrisil.EditValue = true;
            this.checkEditEskicariDevrisil.Location = new System.Drawing.Point(86, 48);
            this.checkEditEskicariDevrisil.Name = "checkEditEskicariDevrisil";
            this.checkEditEskicariDevrisil.Properties.Caption = "Eski Cari Devirleri Sil";
            this.checkEditEskicariDevrisil.Size = new System.Drawing.Size(160, 20);
            this.checkEditEskicariDevrisil.TabIndex = 84;
            // 
            // labelControl5
            // 
            this.labelControl5.Location = new System.Drawing.Point(8, 26);
            this.labelControl5.Name = "labelControl5";
            this.labelControl5.Size = new System.Drawing.Size(72, 13);
            this.labelControl5.TabIndex = 83;
            this.labelControl5.Text = "Cari Devir Türü";
            // 
            // simpleButtonKredi
            // 
            this.simpleButtonKredi.Location = new System.Drawing.Point(249, 87);
            this.simpleButtonKredi.Name = "simpleButtonKredi";
            this.simpleButtonKredi.Size = new System.Drawing.Size(130, 23);
            this.simpleButtonKredi.TabIndex = 82;
            this.simpleButtonKredi.Text = "Kredi Devri Yap";
            this.simpleButtonKredi.Click += new System.EventHandler(this.simpleButtonKredi_Click);
            // 
            // simpleButtonFirmaKrediKartıDevri
            // 
            this.simpleButtonFirmaKrediKartıDevri.Location = new System.Drawing.Point(249, 170);
            this.simpleButtonFirmaKrediKartıDevri.Name = "simpleButtonFirmaKrediKartıDevri";
            this.simpleButtonFirmaKrediKartıDevri.Size = new System.Drawing.Size(130, 23);
            this.simpleButtonFirmaKrediKartıDevri.TabIndex = 82;
            this.simpleButtonFirmaKrediKartıDevri.Text = "Firma Kredi Kartı Devri";
            this.simpleButtonFirmaKrediKartıDevri.Click += new System.EventHandler(this.simpleButtonFirmaKrediKartıDevri_Click);
            // 
            // simpleButtonBanka
            // 
            this.simpleButtonBanka.Location = new System.Drawing.Point(86, 170);
            this.simpleButtonBanka.Name = "simpleButtonBanka";
            this.simpleButtonBanka.Size = new System.Drawing.Size(130, 23);
            this.simpleButtonBanka.TabIndex = 82;
            this.simpleButtonBanka.Text = "Banka Devri Yap";
            this.simpleButtonBanka.Click += new System.EventHandler(this.simpleButtonBanka_Click);
            // 
            // simpleButtonSenet
            // 
            this.simpleButtonSenet.Location = new System.Drawing.Point(86, 127);
            this.simpleButtonSenet.Name = "simpleButtonSenet";
            this.simpleButtonSenet.Size = new System.Drawing.Size(130, 23);
            this.simpleButtonSenet.TabIndex = 82;
            this.simpleButtonSenet.Text = "Senet Devri Yap";
            this.simpleButtonSenet.Click += new System.EventHandler(this.simpleButtonSenet_Click);
            // 
            // simpleButtonCekDevri
            // 
            this.simpleButtonCekDevri.Location = new System.Drawing.Point(86, 87);
            this.simpleButtonCekDevri.Name = "simpleButtonCekDevri";
            this.simpleButtonCekDevri.Size = new System.Drawing.Size(130, 23);
            this.simpleButtonCekDevri.TabIndex = 82;
            this.simpleButtonCekDevri.Text = "Çek Devri Yap";
            this.simpleButtonCekDevri.Click += new System.EventHandler(this.simpleButtonCekDevri_Click);
            // 
            // simpleButtonCariDevri
            // 
            this.simpleButtonCariDevri.Location = new System.Drawing.Point(364, 21);
            this.simpleButtonCariDevri.Name = "simpleButtonCariDevri";
            this.simpleButtonCariDevri.Size = new System.Drawing.Size(101, 23);
            this.simpleButtonCariDevri.TabIndex = 82;
            this.simpleButtonCariDevri.Text = "Cari Devri Yap";
            this.simpleButtonCariDevri.Click += new System.EventHandler(this.simpleButtonCariDevri_Click);
            // 
            // comboBoxEditcaridevirtipi
            // 
            this.comboBoxEditcaridevirtipi.EditValue = "Toplam Bakiye Devri";
            this.comboBoxEditcaridevirtipi.Location = new System.Drawing.Point(86, 23);
            this.comboBoxEditcaridevirtipi.Name = "comboBoxEditcaridevirtipi";
            this.comboBoxEditcaridevirtipi.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditcaridevirtipi.Properties.Items.AddRange(new object[] {
            "Toplam Bakiye Devri",
            "Yaşlandırma Üzerinden  Açık Kalanlar Devri İşlem Tarihi Yıl Başı",
            "Yaşlandırma Üzerinden  Açık Kalanlar Devri İşlem Tarihi Eski Tarihi"});
            this.comboBoxEditcaridevirtipi.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditcaridevirtipi.Size = new System.Drawing.Size(272, 20);
            this.comboBoxEditcaridevirtipi.TabIndex = 81;
            // 
            // simpleButtonIleri2
            // 
            this.simpleButtonIleri2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonIleri2.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonIleri2.ImageOptions.Image")));
            this.simpleButtonIleri2.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonIleri2.Location = new System.Drawing.Point(628, 144);
            this.simpleButtonIleri2.Name = "simpleButtonIleri2";
            this.simpleButtonIleri2.Size = new System.Drawing.Size(72, 43);
            this.simpleButtonIleri2.TabIndex = 80;
            this.simpleButtonIleri2.Click += new System.EventHandler(this.simpleButtonIleri2_Click);
            // 
            // xtraTabPage2
            // 
            this.xtraTabPage2.Controls.Add(this.dateEditVerilenBit);
            this.xtraTabPage2.Controls.Add(this.dateEditAlinanBit);
            this.xtraTabPage2.Controls.Add(this.dateEditVerilenBas);
            this.xtraTabPage2.Controls.Add(this.simpleButtonVerilenSiparisDevri);
            this.xtraTabPage2.Controls.Add(this.dateEditAlinanBas);
            this.xtraTabPage2.Controls.Add(this.simpleButtonSiparis);
            this.xtraTabPage2.Controls.Add(this.labelControl8);
            this.xtraTabPage2.Controls.Add(this.simpleButtonEmanet);
            this.xtraTabPage2.Controls.Add(this.simpleButtonMalzemeDevri);
            this.xtraTabPage2.Controls.Add(this.labelControl7);
            this.xtraTabPage2.Controls.Add(this.labelControl6);
            this.xtraTabPage2.Controls.Add(this.comboBoxEditMalzemedevirMaliyet);
            this.xtraTabPage2.Controls.Add(this.simpleButtonIleri3);
            this.xtraTabPage2.Name = "xtraTabPage2";
            this.xtraTabPage2.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage2.Text = "3-Malzeme ,Sipariş";
            // 
            // dateEditVerilenBit
            // 
            this.dateEditVerilenBit.EditValue = null;
            this.dateEditVerilenBit.Location = new System.Drawing.Point(223, 137);
            this.dateEditVerilenBit.Name = "dateEditVerilenBit";
            this.dateEditVerilenBit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditVerilenBit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditVerilenBit.Size = new System.Drawing.Size(100, 20);
            this.dateEditVerilenBit.TabIndex = 87;
            // 
            // dateEditAlinanBit
            // 
            this.dateEditAlinanBit.EditValue = null;
            this.dateEditAlinanBit.Location = new System.Drawing.Point(223, 102);
            this.dateEditAlinanBit.Name = "dateEditAlinanBit";
            this.dateEditAlinanBit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAlinanBit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAlinanBit.Size = new System.Drawing.Size(100, 20);
            this.dateEditAlinanBit.TabIndex = 87;
            // 
            // dateEditVerilenBas
            // 
            this.dateEditVerilenBas.EditValue = null;
            this.dateEditVerilenBas.Location = new System.Drawing.Point(117, 137);
            this.dateEditVerilenBas.Name = "dateEditVerilenBas";
            this.dateEditVerilenBas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditVerilenBas.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditVerilenBas.Size = new System.Drawing.Size(100, 20);
            this.dateEditVerilenBas.TabIndex = 87;
            // 
            // simpleButtonVerilenSiparisDevri
            // 
            this.simpleButtonVerilenSiparisDevri.Location = new System.Drawing.Point(329, 135);
            this.simpleButtonVerilenSiparisDevri.Name = "simpleButtonVerilenSiparisDevri";
            this.simpleButtonVerilenSiparisDevri.Size = new System.Drawing.Size(134, 23);
            this.simpleButtonVerilenSiparisDevri.TabIndex = 86;
            this.simpleButtonVerilenSiparisDevri.Text = "Verilen Sipariş Devri Yap";
            this.simpleButtonVerilenSiparisDevri.Click += new System.EventHandler(this.simpleButtonVerilenSiparisDevri_Click);
            // 
            // dateEditAlinanBas
            // 
            this.dateEditAlinanBas.EditValue = null;
            this.dateEditAlinanBas.Location = new System.Drawing.Point(117, 102);
            this.dateEditAlinanBas.Name = "dateEditAlinanBas";
            this.dateEditAlinanBas.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAlinanBas.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.dateEditAlinanBas.Size = new System.Drawing.Size(100, 20);
            this.dateEditAlinanBas.TabIndex = 87;
            // 
            // simpleButtonSiparis
            // 
            this.simpleButtonSiparis.Location = new System.Drawing.Point(329, 100);
            this.simpleButtonSiparis.Name = "simpleButtonSiparis";
            this.simpleButtonSiparis.Size = new System.Drawing.Size(134, 23);
            this.simpleButtonSiparis.TabIndex = 86;
            this.simpleButtonSiparis.Text = "Alınan Sipariş Devri Yap";
            this.simpleButtonSiparis.Click += new System.EventHandler(this.simpleButtonSiparis_Click);
            // 
            // labelControl8
            // 
            this.labelControl8.Location = new System.Drawing.Point(8, 140);
            this.labelControl8.Name = "labelControl8";
            this.labelControl8.Size = new System.Drawing.Size(90, 13);
            this.labelControl8.TabIndex = 85;
            this.labelControl8.Text = "Sipariş Tarih Aralığı";
            // 
            // simpleButtonEmanet
            // 
            this.simpleButtonEmanet.Location = new System.Drawing.Point(329, 59);
            this.simpleButtonEmanet.Name = "simpleButtonEmanet";
            this.simpleButtonEmanet.Size = new System.Drawing.Size(101, 23);
            this.simpleButtonEmanet.TabIndex = 86;
            this.simpleButtonEmanet.Text = "Emanet Devri Yap";
            this.simpleButtonEmanet.Click += new System.EventHandler(this.simpleButtonEmanet_Click);
            // 
            // simpleButtonMalzemeDevri
            // 
            this.simpleButtonMalzemeDevri.Location = new System.Drawing.Point(329, 27);
            this.simpleButtonMalzemeDevri.Name = "simpleButtonMalzemeDevri";
            this.simpleButtonMalzemeDevri.Size = new System.Drawing.Size(101, 23);
            this.simpleButtonMalzemeDevri.TabIndex = 86;
            this.simpleButtonMalzemeDevri.Text = "Malzeme Devri Yap";
            this.simpleButtonMalzemeDevri.Click += new System.EventHandler(this.simpleButtonMalzemeDevri_Click);
            // 
            // labelControl7
            // 
            this.labelControl7.Location = new System.Drawing.Point(8, 105);
            this.labelControl7.Name = "labelControl7";
            this.labelControl7.Size = new System.Drawing.Size(90, 13);
            this.labelControl7.TabIndex = 85;
            this.labelControl7.Text = "Sipariş Tarih Aralığı";
            // 
            // labelControl6
            // 
            this.labelControl6.Location = new System.Drawing.Point(8, 32);
            this.labelControl6.Name = "labelControl6";
            this.labelControl6.Size = new System.Drawing.Size(103, 13);
            this.labelControl6.TabIndex = 85;
            this.labelControl6.Text = "Malzeme Maliyet Türü";
            // 
            // comboBoxEditMalzemedevirMaliyet
            // 
            this.comboBoxEditMalzemedevirMaliyet.EditValue = "Fifo Maliyet";
            this.comboBoxEditMalzemedevirMaliyet.Location = new System.Drawing.Point(117, 29);
            this.comboBoxEditMalzemedevirMaliyet.Name = "comboBoxEditMalzemedevirMaliyet";
            this.comboBoxEditMalzemedevirMaliyet.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.comboBoxEditMalzemedevirMaliyet.Properties.Items.AddRange(new object[] {
            "Fifo Maliyet",
            "Son Alış Fiyatlı",
            "Net Ortalama Değer",
            "Son Alış Yoksa ->Üretimden Girşi Yoksa ->Fifo ->Yoksa Net"});
            this.comboBoxEditMalzemedevirMaliyet.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxEditMalzemedevirMaliyet.Size = new System.Drawing.Size(206, 20);
            this.comboBoxEditMalzemedevirMaliyet.TabIndex = 84;
            // 
            // simpleButtonIleri3
            // 
            this.simpleButtonIleri3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonIleri3.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonIleri3.ImageOptions.Image")));
            this.simpleButtonIleri3.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonIleri3.Location = new System.Drawing.Point(869, 149);
            this.simpleButtonIleri3.Name = "simpleButtonIleri3";
            this.simpleButtonIleri3.Size = new System.Drawing.Size(72, 43);
            this.simpleButtonIleri3.TabIndex = 81;
            this.simpleButtonIleri3.Click += new System.EventHandler(this.simpleButtonIleri3_Click);
            // 
            // xtraTabPage3
            // 
            this.xtraTabPage3.Controls.Add(this.simpleButtonPersonelBakiye);
            this.xtraTabPage3.Controls.Add(this.simpleButtonIleri4);
            this.xtraTabPage3.Name = "xtraTabPage3";
            this.xtraTabPage3.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage3.Text = "4-Personel";
            // 
            // simpleButtonPersonelBakiye
            // 
            this.simpleButtonPersonelBakiye.Location = new System.Drawing.Point(3, 14);
            this.simpleButtonPersonelBakiye.Name = "simpleButtonPersonelBakiye";
            this.simpleButtonPersonelBakiye.Size = new System.Drawing.Size(191, 45);
            this.simpleButtonPersonelBakiye.TabIndex = 87;
            this.simpleButtonPersonelBakiye.Text = "Personel Bakiye Devri";
            this.simpleButtonPersonelBakiye.Click += new System.EventHandler(this.simpleButtonPersonelBakiye_Click);
            // 
            // simpleButtonIleri4
            // 
            this.simpleButtonIleri4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonIleri4.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButtonIleri4.ImageOptions.Image")));
            this.simpleButtonIleri4.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButtonIleri4.Location = new System.Drawing.Point(545, 151);
            this.simpleButtonIleri4.Name = "simpleButtonIleri4";
            this.simpleButtonIleri4.Size = new System.Drawing.Size(72, 43);
            this.simpleButtonIleri4.TabIndex = 82;
            this.simpleButtonIleri4.Click += new System.EventHandler(this.simpleButtonIleri4_Click);
            // 
            // xtraTabPage4
            // 
            this.xtraTabPage4.Controls.Add(this.simpleButton5);
            this.xtraTabPage4.Controls.Add(this.simpleButtonDemirbasAmortisman);
            this.xtraTabPage4.Name = "xtraTabPage4";
            this.xtraTabPage4.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage4.Text = "5-Demirbaş";
            // 
            // simpleButton5
            // 
            this.simpleButton5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButton5.ImageOptions.Image = ((System.Drawing.Image)(resources.GetObject("simpleButton5.ImageOptions.Image")));
            this.simpleButton5.ImageOptions.Location = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
            this.simpleButton5.Location = new System.Drawing.Point(570, 170);
            this.simpleButton5.Name = "simpleButton5";
            this.simpleButton5.Size = new System.Drawing.Size(72, 43);
            this.simpleButton5.TabIndex = 89;
            this.simpleButton5.Click += new System.EventHandler(this.simpleButton5_Click);
            // 
            // simpleButtonDemirbasAmortisman
            // 
            this.simpleButtonDemirbasAmortisman.Location = new System.Drawing.Point(8, 13);
            this.simpleButtonDemirbasAmortisman.Name = "simpleButtonDemirbasAmortisman";
            this.simpleButtonDemirbasAmortisman.Size = new System.Drawing.Size(178, 45);
            this.simpleButtonDemirbasAmortisman.TabIndex = 88;
            this.simpleButtonDemirbasAmortisman.Text = "Demirbaş Amortisman Devri";
            this.simpleButtonDemirbasAmortisman.Click += new System.EventHandler(this.simpleButtonDemirbasAmortisman_Click);
            // 
            // xtraTabPage5
            // 
            this.xtraTabPage5.Controls.Add(this.checkEditMuhasebeAnaHesapKodIleAktar);
            this.xtraTabPage5.Controls.Add(this.simpleButtonHesapPlaniAktar);
            this.xtraTabPage5.Controls.Add(this.simpleButtonMuhasebeKapanis);
            this.xtraTabPage5.Controls.Add(this.simpleButtonMuhasebeAcilis);
            this.xtraTabPage5.Name = "xtraTabPage5";
            this.xtraTabPage5.Size = new System.Drawing.Size(969, 216);
            this.xtraTabPage5.Text = "6- Genel Muhasebe";
            // 
            // checkEditMuhasebeAnaHesapKodIleAktar
            // 
            this.checkEditMuhasebeAnaHesapKodIleAktar.EditValue = true;
            this.checkEditMuhasebeAnaHesapKodIleAktar.Location = new System.Drawing.Point(329, 56);
            this.checkEditMuhasebeAnaHesapKodIleAktar.Name = "checkEditMuhasebeAnaHesapKodIleAktar";
            this.checkEditMuhasebeAnaHesapKodIleAktar.Properties.Caption = "Id Yerine İlk Olarak Hesap Kodu İle Eşleştir";
            this.checkEditMuhasebeAnaHesapKodIleAktar.Size = new System.Drawing.Size(295, 20);
            this.checkEditMuhasebeAnaHesapKodIleAktar.TabIndex = 90;
            // 
            // simpleButtonHesapPlaniAktar
            // 
            this.simpleButtonHesapPlaniAktar.Location = new System.Drawing.Point(8, 25);
            this.simpleButtonHesapPlaniAktar.Name = "simpleButtonHesapPlaniAktar";
            this.simpleButtonHesapPlaniAktar.Size = new System.Drawing.Size(147, 23);
            this.simpleButtonHesapPlaniAktar.TabIndex = 89;
            this.simpleButtonHesapPlaniAktar.Text = "Hesap Planı Aktar";
            this.simpleButtonHesapPlaniAktar.Click += new System.EventHandler(this.simpleButtonHesapPlaniAktar_Click);
            // 
            // simpleButtonMuhasebeKapanis
            // 
            this.simpleButtonMuhasebeKapanis.Location = new System.Drawing.Point(161, 25);
            this.simpleButtonMuhasebeKapanis.Name = "simpleButtonMuhasebeKapanis";
            this.simpleButtonMuhasebeKapanis.Size = new System.Drawing.Size(147, 23);
            this.simpleButtonMuhasebeKapanis.TabIndex = 89;
            this.simpleButtonMuhasebeKapanis.Text = "Muhasebe Kapanış Fişi";
            this.simpleButtonMuhasebeKapanis.Click += new System.EventHandler(this.simpleButtonMuhasebeKapanis_Click);
            // 
            // simpleButtonMuhasebeAcilis
            // 
            this.simpleButtonMuhasebeAcilis.Location = new System.Drawing.Point(161, 54);
            this.simpleButtonMuhasebeAcilis.Name = "simpleButtonMuhasebeAcilis";
            this.simpleButtonMuhasebeAcilis.Size = new System.Drawing.Size(147, 23);
            this.simpleButtonMuhasebeAcilis.TabIndex = 89;
            this.simpleButtonMuhasebeAcilis.Text = "Muhasebe Açılış Fişi ";
            this.simpleButtonMuhasebeAcilis.Click += new System.EventHandler(this.simpleButtonMuhasebeAcilis_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Location = new System.Drawing.Point(333, 41);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(33, 13);
            this.labelControl3.TabIndex = 78;
            this.labelControl3.Text = "Yeni Yıl";
            // 
            // labelControl2
            // 
            this.labelControl2.Location = new System.Drawing.Point(333, 15);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new System.Drawing.Size(66, 13);
            this.labelControl2.TabIndex = 78;
            this.labelControl2.Text = "Yeni Sirket No";
            // 
            // textEditYil
            // 
            this.textEditYil.Location = new System.Drawing.Point(443, 38);
            this.textEditYil.Name = "textEditYil";
            this.textEditYil.Properties.Mask.EditMask = "9999";
            this.textEditYil.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.Simple;
            this.textEditYil.Size = new System.Drawing.Size(100, 20);
            this.textEditYil.TabIndex = 77;
            this.textEditYil.EditValueChanged += new System.EventHandler(this.textEditYil_EditValueChanged);
            // 
            // textEditYeniSirketNo
            // 
            this.textEditYeniSirketNo.Location = new System.Drawing.Point(443, 12);
            this.textEditYeniSirketNo.Name = "textEditYeniSirketNo";
            this.textEditYeniSirketNo.Size = new System.Drawing.Size(100, 20);
            this.textEditYeniSirketNo.TabIndex = 77;
            this.textEditYeniSirketNo.EditValueChanged += new System.EventHandler(this.textEditYeniSirketNo_EditValueChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(6, 15);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(117, 13);
            this.labelControl1.TabIndex = 76;
            this.labelControl1.Text = "Devir Edilecek Eski Şirket";
            // 
            // gridLookUpEditAktifSirket
            // 
            this.gridLookUpEditAktifSirket.EditValue = "Şirket Seçiniz";
            this.gridLookUpEditAktifSirket.Location = new System.Drawing.Point(129, 12);
            this.gridLookUpEditAktifSirket.Name = "gridLookUpEditAktifSirket";
            this.gridLookUpEditAktifSirket.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.gridLookUpEditAktifSirket.Properties.NullText = "Şirket Seçiniz";
            this.gridLookUpEditAktifSirket.Properties.PopupView = this.gridLookUpEdit1View;
            this.gridLookUpEditAktifSirket.Size = new System.Drawing.Size(179, 20);
            this.gridLookUpEditAktifSirket.TabIndex = 75;
            this.gridLookUpEditAktifSirket.EditValueChanged += new System.EventHandler(this.gridLookUpEditAktifSirket_EditValueChanged);
            // 
            // gridLookUpEdit1View
            // 
            this.gridLookUpEdit1View.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridColumn4,
            this.gridColumn5,
            this.gridColumn6});
            this.gridLookUpEdit1View.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            this.gridLookUpEdit1View.Name = "gridLookUpEdit1View";
            this.gridLookUpEdit1View.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridLookUpEdit1View.OptionsView.ShowGroupPanel = false;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Kodu";
            this.gridColumn4.FieldName = "SirketKodu";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 0;
            this.gridColumn4.Width = 128;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Adı";
            this.gridColumn5.FieldName = "Adi";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 1;
            this.gridColumn5.Width = 150;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Yılı";
            this.gridColumn6.FieldName = "Yıl";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 2;
            this.gridColumn6.Width = 106;
            // 
            // simpleButtonKapat
            // 
            this.simpleButtonKapat.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.simpleButtonKapat.Location = new System.Drawing.Point(872, 517);
            this.simpleButtonKapat.Name = "simpleButtonKapat";
            this.simpleButtonKapat.Size = new System.Drawing.Size(101, 45);
            this.simpleButtonKapat.TabIndex = 79;
            this.simpleButtonKapat.Text = "Kapat";
            this.simpleButtonKapat.Click += new System.EventHandler(this.simpleButtonKapat_Click);
            // 
            // labelControl4
            // 
            this.labelControl4.Location = new System.Drawing.Point(3, 319);
            this.labelControl4.Name = "labelControl4";
            this.labelControl4.Size = new System.Drawing.Size(29, 13);
            this.labelControl4.TabIndex = 81;
            this.labelControl4.Text = "Rapor";
            // 
            // listBoxControl1
            // 
            this.listBoxControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.listBoxControl1.Cursor = System.Windows.Forms.Cursors.Default;
            this.listBoxControl1.Location = new System.Drawing.Point(3, 338);
            this.listBoxControl1.Name = "listBoxControl1";
            this.listBoxControl1.Size = new System.Drawing.Size(796, 224);
            this.listBoxControl1.TabIndex = 82;
            this.listBoxControl1.SelectedIndexChanged += new System.EventHandler(this.listBoxControl1_SelectedIndexChanged);
            // 
            // progressBarControl1
            // 
            this.progressBarControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.progressBarControl1.Location = new System.Drawing.Point(4, 568);
            this.progressBarControl1.Name = "progressBarControl1";
            this.progressBarControl1.Size = new System.Drawing.Size(444, 29);
            this.progressBarControl1.TabIndex = 83;
            // 
            // backgroundWorkerSirketKopyalam
            // 
            this.backgroundWorkerSirketKopyalam.WorkerReportsProgress = true;
            this.backgroundWorkerSirketKopyalam.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorkerSirketKopyalam.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorker1_ProgressChanged);
            this.backgroundWorkerSirketKopyalam.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // backgroundWorkercaridevir
            // 
            this.backgroundWorkercaridevir.WorkerReportsProgress = true;
            this.backgroundWorkercaridevir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkercaridevir_DoWork);
            this.backgroundWorkercaridevir.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkercaridevir_ProgressChanged);
            this.backgroundWorkercaridevir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkercaridevir_RunWorkerCompleted);
            // 
            // backgroundWorkercekdevir
            // 
            this.backgroundWorkercekdevir.WorkerReportsProgress = true;
            this.backgroundWorkercekdevir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkercekdevir_DoWork);
            this.backgroundWorkercekdevir.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkercekdevir_ProgressChanged);
            this.backgroundWorkercekdevir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkercekdevir_RunWorkerCompleted);
            // 
            // backgroundWorkersenetdevir
            // 
            this.backgroundWorkersenetdevir.WorkerReportsProgress = true;
            this.backgroundWorkersenetdevir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkersenetdevir_DoWork);
            this.backgroundWorkersenetdevir.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkersenetdevir_ProgressChanged);
            this.backgroundWorkersenetdevir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkersenetdevir_RunWorkerCompleted);
            // 
            // backgroundWorkerAlinanSiparisDevri
            // 
            this.backgroundWorkerAlinanSiparisDevri.WorkerReportsProgress = true;
            this.backgroundWorkerAlinanSiparisDevri.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerAlinanSiparisDevri_DoWork);
            this.backgroundWorkerAlinanSiparisDevri.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerAlinanSiparisDevri_ProgressChanged);
            this.backgroundWorkerAlinanSiparisDevri.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerAlinanSiparisDevri_RunWorkerCompleted);
            // 
            // backgroundWorkerVerilenSiparisDevri
            // 
            this.backgroundWorkerVerilenSiparisDevri.WorkerReportsProgress = true;
            this.backgroundWorkerVerilenSiparisDevri.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerVerilenSiparisDevri_DoWork);
            this.backgroundWorkerVerilenSiparisDevri.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerVerilenSiparisDevri_ProgressChanged);
            this.backgroundWorkerVerilenSiparisDevri.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerVerilenSiparisDevri_RunWorkerCompleted);
            // 
            // backgroundWorkerstokDevir
            // 
            this.backgroundWorkerstokDevir.WorkerReportsProgress = true;
            this.backgroundWorkerstokDevir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerstokDevir_DoWork);
            this.backgroundWorkerstokDevir.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerstokDevir_ProgressChanged);
            this.backgroundWorkerstokDevir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerstokDevir_RunWorkerCompleted);
            // 
            // backgroundWorkerBankaDevri
            // 
            this.backgroundWorkerBankaDevri.WorkerReportsProgress = true;
            this.backgroundWorkerBankaDevri.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerBankaDevri_DoWork);
            this.backgroundWorkerBankaDevri.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerBankaDevri_ProgressChanged);
            this.backgroundWorkerBankaDevri.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerBankaDevri_RunWorkerCompleted);
            // 
            // backgroundWorkerPersonel
            // 
            this.backgroundWorkerPersonel.WorkerReportsProgress = true;
            this.backgroundWorkerPersonel.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerPersonel_DoWork);
            this.backgroundWorkerPersonel.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerPersonel_ProgressChanged);
            this.backgroundWorkerPersonel.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerPersonel_RunWorkerCompleted);
            // 
            // backgroundWorkerKrediDevir
            // 
            this.backgroundWorkerKrediDevir.WorkerReportsProgress = true;
            this.backgroundWorkerKrediDevir.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerKrediDevir_DoWork);
            this.backgroundWorkerKrediDevir.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerKrediDevir_ProgressChanged);
            this.backgroundWorkerKrediDevir.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerKrediDevir_RunWorkerCompleted);
            // 
            // backgroundWorkerMuhasebeKarti
            // 
            this.backgroundWorkerMuhasebeKarti.WorkerReportsProgress = true;
            this.backgroundWorkerMuhasebeKarti.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerMuhasebeKarti_DoWork);
            this.backgroundWorkerMuhasebeKarti.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerMuhasebeKarti_ProgressChanged);
            this.backgroundWorkerMuhasebeKarti.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerMuhasebeKarti_RunWorkerCompleted);
            // 
            // backgroundWorkerMuhasebeKapanisFisi
            // 
            this.backgroundWorkerMuhasebeKapanisFisi.WorkerReportsProgress = true;
            this.backgroundWorkerMuhasebeKapanisFisi.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerMuhasebeKapanisFisi_DoWork);
            this.backgroundWorkerMuhasebeKapanisFisi.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerMuhasebeKapanisFisi_ProgressChanged);
            this.backgroundWorkerMuhasebeKapanisFisi.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerMuhasebeKapanisFisi_RunWorkerCompleted);
            // 
            // backgroundWorkerMuhasebeAcilisFisi
            // 
            this.backgroundWorkerMuhasebeAcilisFisi.WorkerReportsProgress = true;
            this.backgroundWorkerMuhasebeAcilisFisi.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerMuhasebeAcilisFisi_DoWork);
            this.backgroundWorkerMuhasebeAcilisFisi.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.backgroundWorkerMuhasebeAcilisFisi_ProgressChanged);
            this.backgroundWorkerMuhasebeAcilisFisi.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerMuhasebeAcilisFisi_RunWorkerCompleted);
            // 
            // labelControl9
            // 
            this.labelControl9.Location = new System.Drawing.Point(563, 15);
            this.labelControl9.Name = "labelControl9";
            this.labelControl9.Size = new System.Drawing.Size(127, 13);
            this.labelControl9.TabIndex = 78;
            this.labelControl9.Text = "Yeni Sirket Farklı Database";
            // 
            // checkEditFarkliDbOlacak
            // 
            this.checkEditFarkliDbOlacak.Location = new System.Drawing.Point(696, 12);
            this.checkEditFarkliDbOlacak.Name = "checkEditFarkliDbOlacak";
            this.checkEditFarkliDbOlacak.Properties.Caption = "Farklı Database Olacak";
            this.checkEditFarkliDbOlacak.Size = new System.Drawing.Size(136, 20);
            this.checkEditFarkliDbOlacak.TabIndex = 84;
            this.checkEditFarkliDbOlacak.CheckedChanged += new System.EventHandler(this.checkEditFarkliDbOlacak_CheckedChanged);
            // 
            // textEditYeniDatabaseAdi
            // 
            this.textEditYeniDatabaseAdi.Location = new System.Drawing.Point(696, 38);
            this.textEditYeniDatabaseAdi.Name = "textEditYeniDatabaseAdi";
            this.textEditYeniDatabaseAdi.Size = new System.Drawing.Size(100, 20);
            this.textEditYeniDatabaseAdi.TabIndex = 77;
            this.textEditYeniDatabaseAdi.EditValueChanged += new System.EventHandler(this.textEditYeniDatabaseAdi_EditValueChanged);
            // 
            // labelControl10
            // 
            this.labelControl10.Location = new System.Drawing.Point(563, 41);
            this.labelControl10.Name = "labelControl10";
            this.labelControl10.Size = new System.Drawing.Size(87, 13);
            this.labelControl10.TabIndex = 78;
            this.labelControl10.Text = "Yeni Database Adı";
            // 
            // BackgroundworkerYedekleGeriYukle
            // 
            this.BackgroundworkerYedekleGeriYukle.WorkerReportsProgress = true;
            this.BackgroundworkerYedekleGeriYukle.WorkerSupportsCancellation = true;
            this.BackgroundworkerYedekleGeriYukle.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundworkerYedekleGeriYukle_DoWork);
            this.BackgroundworkerYedekleGeriYukle.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundworkerYedekleGeriYukle_ProgressChanged);
            this.BackgroundworkerYedekleGeriYukle.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundworkerYedekleGeriYukle_RunWorkerCompleted);
            // 
            // BackgroundworkerYedekleGeriYukle2
            // 
            this.BackgroundworkerYedekleGeriYukle2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundworkerYedekleGeriYukle2_DoWork);
            this.BackgroundworkerYedekleGeriYukle2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.BackgroundworkerYedekleGeriYukle2_ProgressChanged);
            this.BackgroundworkerYedekleGeriYukle2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundworkerYedekleGeriYukle2_RunWorkerCompleted);
            // 
            // BackgroundworkerYedekleGeriYukle3
            // 
            this.BackgroundworkerYedekleGeriYukle3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.BackgroundworkerYedekleGeriYukle3_DoWork);
            this.BackgroundworkerYedekleGeriYukle3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.BackgroundworkerYedekleGeriYukle3_RunWorkerCompleted);
            // 
            // memoEdit1
            // 
            this.memoEdit1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.memoEdit1.Location = new System.Drawing.Point(805, 338);
            this.memoEdit1.Name = "memoEdit1";
            this.memoEdit1.Size = new System.Drawing.Size(167, 173);
            this.memoEdit1.TabIndex = 85;
            // 
            // FormDevir
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 599);
            this.Controls.Add(this.memoEdit1);
            this.Controls.Add(this.checkEditFarkliDbOlacak);
            this.Controls.Add(this.progressBarControl1);
            this.Controls.Add(this.listBoxControl1);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.labelControl4);
            this.Controls.Add(this.labelControl9);
            this.Controls.Add(this.labelControl10);
            this.Controls.Add(this.labelControl2);
            this.Controls.Add(this.simpleButtonKapat);
            this.Controls.Add(this.textEditYil);
            this.Controls.Add(this.xtraTabControl1);
            this.Controls.Add(this.textEditYeniDatabaseAdi);
            this.Controls.Add(this.textEditYeniSirketNo);
            this.Controls.Add(this.gridLookUpEditAktifSirket);
            this.Controls.Add(this.labelControl1);
            this.Name = "FormDevir";
            this.Text = "Devir ";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormDevir_FormClosing);
            this.Load += new System.EventHandler(this.FormDevir_Load);
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl1)).EndInit();
            this.xtraTabControl1.ResumeLayout(false);
            this.xtraTabPage7.ResumeLayout(false);
            this.groupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.panelControl1)).EndInit();
            this.panelControl1.ResumeLayout(false);
            this.panelControl1.PerformLayout();
            this.xtraTabPage1.ResumeLayout(false);
            this.xtraTabPage1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.checkEdit1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEticaretCarileriDevirEdilmesin.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCariDEvirGizlibelgeleriayir.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditEskicariDevrisil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditcaridevirtipi.Properties)).EndInit();
            this.xtraTabPage2.ResumeLayout(false);
            this.xtraTabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBas.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditVerilenBas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBas.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateEditAlinanBas.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxEditMalzemedevirMaliyet.Properties)).EndInit();
            this.xtraTabPage3.ResumeLayout(false);
            this.xtraTabPage4.ResumeLayout(false);
            this.xtraTabPage5.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.checkEditMuhasebeAnaHesapKodIleAktar.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYil.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYeniSirketNo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEditAktifSirket.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridLookUpEdit1View)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.listBoxControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.progressBarControl1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditFarkliDbOlacak.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditYeniDatabaseAdi.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.memoEdit1.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
