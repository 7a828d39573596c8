/*
 * Declares the fields of a DevExpress XtraForm: a string, a Boolean, many control fields (tab
 * pages, lookup, text, date, check and combo editors, buttons, a list box, a progress bar, several
 * BackgroundWorker instances) and a components container. The only code shown is the constructor,
 * which runs InitializeComponent. Nothing in this part reads or writes the two plain fields, and
 * no event handler is attached here.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{

    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        private string DosyaYolu;
        /// <summary>
        /// As a C# bool field it starts as false until some code sets it.
        /// </summary>
        private Boolean Basarili;

        private DevExpress.XtraBars.FormAssistant formAssistant1;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage1;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage2;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage3;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage4;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage7;
        /// <summary>
        /// A GridLookUpEdit shows its drop-down rows through a GridView, so gridLookUpEdit1View and
        /// the three grid columns after it belong to this editor's drop-down, not to a separate
        /// grid on the form.
        /// </summary>
        private GridLookUpEdit gridLookUpEditAktifSirket;
        private DevExpress.XtraGrid.Views.Grid.GridView gridLookUpEdit1View;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private TextEdit textEditYeniSirketNo;
        private LabelControl labelControl1;
        private LabelControl labelControl3;
        private TextEdit textEditYil;
        private SimpleButton simpleButtonKapat;
        private SimpleButton simpleButtonSirketKopyala;
        private LabelControl labelControl4;
        private ListBoxControl listBoxControl1;
        /// <summary>
        /// BackgroundWorker code must not touch this control directly from its DoWork thread,
        /// because WinForms controls may only be updated on the UI thread. Progress is normally
        /// passed through ReportProgress and handled in ProgressChanged.
        /// </summary>
        private ProgressBarControl progressBarControl1;
        /// <summary>
        /// Each BackgroundWorker runs its own DoWork handler on a thread-pool thread. A worker
        /// started again with RunWorkerAsync while it is still busy throws
        /// InvalidOperationException, so each long job has its own instance.
        /// </summary>
        private BackgroundWorker backgroundWorkerSirketKopyalam;
        private SimpleButton simpleButtonIleri1;
        private SimpleButton simpleButtonIleri2;
        private SimpleButton simpleButtonIleri3;
        private SimpleButton simpleButtonIleri4;
        private LabelControl labelControl5;
        private SimpleButton simpleButtonCariDevri;
        private ComboBoxEdit comboBoxEditcaridevirtipi;
        private SimpleButton simpleButtonSenet;
        private SimpleButton simpleButtonCekDevri;
        private SimpleButton simpleButtonBanka;
        private SimpleButton simpleButtonMalzemeDevri;
        private LabelControl labelControl6;
        private ComboBoxEdit comboBoxEditMalzemedevirMaliyet;
        private SimpleButton simpleButtonPersonelBakiye;
        private SimpleButton simpleButtonDemirbasAmortisman;
        private SimpleButton simpleButton5;
        private DevExpress.XtraTab.XtraTabPage xtraTabPage5;
        private SimpleButton simpleButtonSiparis;
        private LabelControl labelControl7;
        /// <summary>
        /// The four DateEdit fields form two pairs, one ending in Bit and one in Bas for each
        /// group. They are declared together but nothing here checks how the two dates in a pair
        /// relate.
        /// </summary>
        private DateEdit dateEditAlinanBit;
        private DateEdit dateEditAlinanBas;
        private DateEdit dateEditVerilenBit;
        private DateEdit dateEditVerilenBas;
        private SimpleButton simpleButtonVerilenSiparisDevri;
        private LabelControl labelControl8;
        private SimpleButton simpleButtonMuhasebeKapanis;
        private SimpleButton simpleButtonMuhasebeAcilis;
        private BackgroundWorker backgroundWorkercaridevir;
        private BackgroundWorker backgroundWorkercekdevir;
        private BackgroundWorker backgroundWorkersenetdevir;
        private BackgroundWorker backgroundWorkerAlinanSiparisDevri;
        private BackgroundWorker backgroundWorkerVerilenSiparisDevri;
        private CheckEdit checkEditEskicariDevrisil;
        private CheckEdit checkEditCariDEvirGizlibelgeleriayir;
        private BackgroundWorker backgroundWorkerstokDevir;
        private BackgroundWorker backgroundWorkerBankaDevri;
        private BackgroundWorker backgroundWorkerPersonel;
        private BackgroundWorker backgroundWorkerKrediDevir;
        private SimpleButton simpleButtonKredi;
        private BackgroundWorker backgroundWorkerMuhasebeKarti;
        private SimpleButton simpleButtonHesapPlaniAktar;
        private BackgroundWorker backgroundWorkerMuhasebeKapanisFisi;
        private BackgroundWorker backgroundWorkerMuhasebeAcilisFisi;
        private LabelControl labelControl9;
        private CheckEdit checkEditFarkliDbOlacak;
        private TextEdit textEditYeniDatabaseAdi;
        private LabelControl labelControl10;
        /// <summary>
        /// Three separate workers share the YedekleGeriYukle name, which lets those jobs run as
        /// independent background operations without reusing one busy instance.
        /// </summary>
        private BackgroundWorker BackgroundworkerYedekleGeriYukle;
        private BackgroundWorker BackgroundworkerYedekleGeriYukle2;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        /// <summary>
        /// These are plain System.Windows.Forms TextBox and Label controls, not DevExpress editors,
        /// so they expose the standard Text property.
        /// </summary>
        private TextBox textBoxSqlName;
        private TextBox textBoxsqldatabase;
        private Label label4;
        private TextBox textBoxSqlUserName;
        private Label label3;
        private TextBox textBoxSqkUserpas;
        private Label label2;
        private Label label1;
        private BackgroundWorker BackgroundworkerYedekleGeriYukle3;
        private SimpleButton simpleButtonAracOlustur;
        private GroupBox groupBox1;
        private CheckEdit checkEditEticaretCarileriDevirEdilmesin;
        private SimpleButton simpleButtonEmanet;
        private SimpleButton simpleButtonFirmaKrediKartıDevri;
        private CheckEdit checkEditMuhasebeAnaHesapKodIleAktar;
        private Label label5;
        private SimpleButton simpleButton1;
        private MemoEdit memoEdit1;
        private CheckEdit checkEdit1;
        /// <summary>
        /// Starts as null. Once a container is created and components are added to it, disposing
        /// the container disposes each of those components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public FormDevir()
        {
            // Must run before any other constructor code uses a control field, because every
            // reference field above is null until it is assigned.
            InitializeComponent();
        }
    }
}
