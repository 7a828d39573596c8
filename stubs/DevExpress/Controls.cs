// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Controls and .Mask):
// the editor button, text-style and mask values FormDevir's Designer sets.
namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum TextEditStyles
    {
        DisableTextEditor
    }

    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind)
        {
            Kind = kind;
        }

        public ButtonPredefines Kind { get; }
    }
}

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType
    {
        Simple
    }

    public class MaskProperties
    {
        public string EditMask { get; set; }

        public MaskType MaskType { get; set; }
    }
}
