namespace Quantum_Erp_Devir
{


    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Private callback type for methods taking no arguments and returning nothing.
        /// </summary>
        delegate void EmptyDelegate();
    }
}
