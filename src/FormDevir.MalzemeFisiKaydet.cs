/*
 * Saves a material slip into a database whose catalog name is typed into textEditYeniDatabaseAdi,
 * then returns the slip's Id.
 */
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using System;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : XtraForm
    {
        private int MalzemeFisiKaydet(MalzemeFisleri fis)
        {
            using (var context = new Erp_EntitiyEntities())
            {
                string currentConnectionString = context.Database.Connection.ConnectionString;
                // Regex matching is case-sensitive by default, hence one pattern per casing; the
                // lookbehind replaces only the name, so "Initial Catalog=Erp2023;" with text
                // Erp2024 becomes "Initial Catalog=Erp2024;".
                System.Text.RegularExpressions.Regex re = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
                System.Text.RegularExpressions.Regex re2 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
                var updatedConnectionString = re.Replace(currentConnectionString, textEditYeniDatabaseAdi.Text);
                updatedConnectionString = re2.Replace(updatedConnectionString, textEditYeniDatabaseAdi.Text);

                // Assigned before Add and SaveChanges, which are the first steps here that reach
                // the database.
                context.Database.Connection.ConnectionString = updatedConnectionString;
                context.Configuration.ProxyCreationEnabled = false;
                context.Configuration.LazyLoadingEnabled = false;
                context.Database.CommandTimeout = 180;
                context.MalzemeFisleri.Add(fis);
                context.SaveChanges();
                // Read after SaveChanges, so a store-generated key is already copied back onto
                // fis.
                return fis.Id;
            }
        }
    }
}
