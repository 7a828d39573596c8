namespace Quantum_Erp_Devir
{


    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Private callback type for methods taking no arguments and returning nothing.
        /// </summary>
        delegate void EmptyDelegate();

        /// <summary>
        /// Set while the opening entry's balances are being computed; nothing reads it back.
        /// </summary>
        private bool degerhesaplaniyor;

        /// <summary>
        /// Saves the layout of the form's grids. This form shows no grid whose layout is kept, so
        /// there is nothing to save.
        /// </summary>
        private void GridAyarKaydet()
        {
        }

        /// <summary>
        /// Clears the list of ledger vouchers on screen. This form has no such list.
        /// </summary>
        private void MuhasebeFisleriTemizle()
        {
        }

        /// <summary>
        /// Held goods (emanet) rollover. Nothing in the program (no table, number template, option
        /// or comment) says what it carries, so it writes nothing.
        /// </summary>
        private void EmanetDevir()
        {
        }

        /// <summary>
        /// Held goods (emanet) rollover into a separate database; see EmanetDevir.
        /// </summary>
        private void EmanetDevirDb()
        {
        }
    }

    /// <summary>
    /// The source and new company codes of an order rollover.
    /// </summary>
    public class SiparisDevirObject
    {
        public string deviredileceksirket;
        public string yenisirketkodu;
    }

    /// <summary>
    /// What the order rollover works on: the company codes and the date range.
    /// </summary>
    public class Background_devirObject
    {
        public SiparisDevirObject _siparisDevirObject;
        public System.DateTime baslangic;
        public System.DateTime bitis;
    }
}
