// Stand-in for the DevExpress WinForms controls (DevExpress.XtraBars): FormAssistant, which the
// Designer creates and nothing uses.
using System.ComponentModel;

namespace DevExpress.XtraBars
{
    public class FormAssistant : Component
    {
    }
}
