// Stand-in for the full program's main menu and sign-in (FormMenu), which this tool does not include:
// only the session values the form reads, filled by Program from App.config and the OS account.
using ErpEntityLibrary;

namespace Quantum_Erp_Devir
{
    /// <summary>
    /// The session state the full program's main menu holds. The menu itself is not rebuilt:
    /// Program.Main fills these from the config and the operating-system account.
    /// </summary>
    public static class FormMenu
    {
        public static Sirketler AktifSirket;
        public static string SqlName;
        public static string SqlDatabaseName;
        public static string SqlUserName;
        public static string SqlUserPass;
        public static bool SqlWindowsUserUse;
        public static string SirketNo;
        public static string BolumNo;
        public static Kullanici AktifKullanici = new Kullanici();

        public class Kullanici
        {
            public int ID;
            public string AdiSoyadi;
        }
    }
}
