/*
 * Copies an existing company record into a new company, either in the current database or in a
 * separate database. The click handler checks the inputs and starts one of three background
 * workers: a restore into a new database, continuing on a database that already exists, or a copy
 * within the current database. SirketKopyalaDbDevri reads the source company and copies its
 * properties by reflection into a new row with a "Merkez" department in the target database. When
 * a separate database is used, it also mirrors the company into the default context's database and
 * writes a connection entry to the program's config file. SqlGeriYukle restores a backup with SMO
 * and puts the new files beside the current database's data file. The steps share state through
 * the static FormMenu fields, Baglanti.ConnectionAdi and the copy button's Enabled flag.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using System.Reflection;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Drawing;
using ErpEntityLibrary;
using Kutuphanem;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {

        #region Şirket Kopya

        /// <summary>
        /// Reads the UI values, loads the source company, checks that the new code is free in the
        /// target and saves the new company and its department there. Each early return re-enables
        /// the button first, and nothing has been written before any of these returns. The company
        /// and the department are saved by two separate SaveChanges calls on the same target
        /// context.
        /// </summary>
        private void SirketKopyalaDbDevri()
        {
            try
            {

                // Throws when nothing is selected, and the outer catch reports it; the click
                // handler rejects a null selection before any worker starts.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                // The year defaults to the current year, and any parse failure keeps that default.
                // For example, an empty box, "20x5" or a value too large for Int32 all give the
                // current year.
                int yil = DateTime.Now.Year;
                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch { }
                try
                {
                    // Sets the shared connection name and FormMenu.AktifSirket before the default
                    // context is used. Every failure in this block is swallowed, so the copy goes
                    // on with whatever names were set before the failure.
                    Baglanti.ConnectionAdi = "Erp_EntitiyEntities";
                    using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                    {
                        FormMenu.AktifSirket = (from s in db.Sirketler where s.SirketKodu == deviredileceksirket select s).FirstOrDefault();
                    }
                    // Only a stored true switches the names; null and false both leave the default
                    // connection name in place.
                    if (FormMenu.AktifSirket.DatabaseAyri.HasValue)
                    {
                        if (FormMenu.AktifSirket.DatabaseAyri.Value == true)
                        {
                            Baglanti.ConnectionAdi = FormMenu.AktifSirket.DatabaseAdi;
                            FormMenu.SqlDatabaseName = FormMenu.AktifSirket.SqlDatabaseName;
                        }
                    }

                }
                catch { }


                // Owns the target context for the whole method. When the separate-database option
                // is on, its catalog is switched to the new database before any query, so the
                // duplicate check, the company insert and the department insert all go to the new
                // database. It is disposed when the method ends.
                using var dbc = new Erp_EntitiyEntities();
                // Both conditions must hold. When the box is checked but the name is blank, dbc
                // keeps the default catalog.
                if (checkEditFarkliDbOlacak.Checked && !string.IsNullOrWhiteSpace(textEditYeniDatabaseAdi.Text))
                {
                    // Yeni database'in connection string'ini ayarla
                    try
                    {
                        var currentConnectionString = dbc.Database.Connection.ConnectionString;
                        // This builder is used only for the log line, with its password replaced,
                        // so the logged text does not show the password. The real switch below
                        // uses a second builder made from the unmasked string.
                        var gizliConn = new SqlConnectionStringBuilder(currentConnectionString);
                        if (!string.IsNullOrEmpty(gizliConn.Password)) gizliConn.Password = "*****";
                        ListeyeEkle("Mevcut connection string: " + gizliConn.ConnectionString);
                        var sqlConn = new SqlConnectionStringBuilder(currentConnectionString);
                        sqlConn.InitialCatalog = textEditYeniDatabaseAdi.Text;
                        // This must happen before the first query on dbc, because a
                        // SqlConnection's connection string cannot be changed while it is open.
                        // Only the catalog changes; server and credentials stay as they were.
                        dbc.Database.Connection.ConnectionString = sqlConn.ConnectionString;
                        ListeyeEkle("Hedef veritabanı ayarlandı: " + textEditYeniDatabaseAdi.Text);
                    }
                    catch (Exception ex)
                    {
                        // Nothing has been written yet, so returning here leaves both databases
                        // unchanged.
                        FormMesaj.ShowBox("Hedef veritabanı connection string'i ayarlanırken hata oluştu:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                        simpleButtonSirketKopyala.Enabled = true;
                        return;
                    }
                }

                using (var db = new Erp_EntitiyEntities())
                {
                    if (checkEditFarkliDbOlacak.Checked && !string.IsNullOrWhiteSpace(textEditYeniDatabaseAdi.Text))
                    {
                        // Yeni database'in connection string'ini ayarla
                        var currentConnectionString = db.Database.Connection.ConnectionString;
                        var sqlConn = new SqlConnectionStringBuilder(currentConnectionString);
                        sqlConn.InitialCatalog = textEditYeniDatabaseAdi.Text;
                        db.Database.Connection.ConnectionString = sqlConn.ConnectionString;
                    }

                    var list = from s in db.Malzemeler select s;
                    int toplamrecord = list.Count();
                }

                // Kaynak DB'den şirket kaydını al
                Sirketler kaynakSirket = null;
                // The source row is read through a fresh default context, not through dbc, so it
                // comes from the default catalog even when dbc points at the new database.
                using (var db = new Erp_EntitiyEntities())
                {
                    kaynakSirket = (from sir in db.Sirketler where sir.SirketKodu == deviredileceksirket select sir).FirstOrDefault();
                    if (kaynakSirket == null)
                    {
                        FormMesaj.ShowBox("Kaynak şirket bulunamadı: " + deviredileceksirket, "Şirket Bulunamadı!", 999, FormMesaj.MesajTuru.Hata);
                        simpleButtonSirketKopyala.Enabled = true;
                        return;
                    }
                }

                // Target DB'de kontrol et (zaten connection string ayarlanmış durumda)
                try
                {
                    // The duplicate check runs on dbc, which is the new database when the option
                    // is on and the default database otherwise. Any query failure, for example an
                    // unreachable target catalog, stops the copy before anything is written.
                    var existingCompany = (from sir in dbc.Sirketler where sir.SirketKodu == yenisirketkodu select sir).FirstOrDefault();
                    if (existingCompany != null)
                    {
                        FormMesaj.ShowBox("Yeni Şirket Numarası hedef veritabanında zaten kullanılıyor: " + yenisirketkodu, "Şirket Kayıtlı!", 999, FormMesaj.MesajTuru.Hata);
                        simpleButtonSirketKopyala.Enabled = true;
                        return;
                    }
                }
                catch (Exception ex)
                {
                    FormMesaj.ShowBox("Hedef veritabanında şirket kontrolü yapılırken hata oluştu:\n" + ex.Message, "Kontrol Hatası", FormMesaj.MesajTuru.Hata);
                    simpleButtonSirketKopyala.Enabled = true;
                    return;
                }

                // Yeni şirket objesi oluştur - tüm özellikleri kopyala
                var yeniSirket = new Sirketler();
                // The code and year are set before the loop, and the loop skips these two names,
                // so the source's values do not overwrite them.
                yeniSirket.SirketKodu = yenisirketkodu;
                yeniSirket.Yıl = yil;

                // Reflection ile tüm public property'leri kopyala (bilinmeyen alanlar dahil)
                var props = typeof(Sirketler).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                // Each public instance property that can be both read and written is copied,
                // except Id, so the new row does not carry the source's key. A setter that throws
                // only skips that one property.
                foreach (var prop in props)
                {
                    // Aşağıdaki alanlar kopyalanmıyor
                    if (prop.Name.Equals("Id", StringComparison.OrdinalIgnoreCase)) continue;
                    if (prop.Name.Equals("SirketKodu", StringComparison.OrdinalIgnoreCase)) continue;
                    if (prop.Name.Equals("Yıl", StringComparison.OrdinalIgnoreCase)) continue;
                    // Diğer tüm alanlar — kopyalanacak
                    if (prop.CanRead && prop.CanWrite)
                    {
                        try
                        {
                            var val = prop.GetValue(kaynakSirket);
                            prop.SetValue(yeniSirket, val);
                        }
                        catch { } // property set hatasları kopyalamayı durdurmasın
                    }
                }

                // Önemli: kullanıcı seçim alanları override edilebilir
                if (checkEditFarkliDbOlacak.Checked)
                {
                    // Inside this branch Checked is true, so DatabaseAyri becomes true, and both
                    // database name fields get the name typed for the new database.
                    yeniSirket.DatabaseAyri = checkEditFarkliDbOlacak.Checked;
                    yeniSirket.DatabaseAdi = textEditYeniDatabaseAdi.Text;
                    yeniSirket.SqlDatabaseName = textEditYeniDatabaseAdi.Text;
                }
                else
                {
                    // Kaynak şirketin database ayarlarını koru
                    yeniSirket.DatabaseAyri = kaynakSirket.DatabaseAyri;
                    // The loop has already copied these three values unless one of their setters
                    // threw; these lines set them again from the source.
                    yeniSirket.DatabaseAdi = kaynakSirket.DatabaseAdi;
                    yeniSirket.SqlDatabaseName = kaynakSirket.SqlDatabaseName;
                }

                // Target DB'ye kaydet (Connection string zaten ayarlanmış durumda)
                dbc.Sirketler.Add(yeniSirket);
                // The company is written first. If the department save below fails, the company
                // row stays in the target.
                dbc.SaveChanges();
                ListeyeEkle("Yeni Şirket Açıldı (Hedef Database)");
                // This runs on the UI thread, not on a worker: the bar is set directly, since
                // reporting on the copy worker throws once that worker has run.
                progressBarControl1.EditValue = 10;

                // Each new company gets one department with code "0" and name "Merkez", tied to it
                // only by SirketKodu.
                var yeniBolum = new Bolumler();
                yeniBolum.Aciklama = "Merkez";
                yeniBolum.Adi = "Merkez";
                yeniBolum.BolumKodu = "0";
                yeniBolum.SirketKodu = yenisirketkodu;
                dbc.Bolumler.Add(yeniBolum);
                dbc.SaveChanges();

                ListeyeEkle("Yeni Bölüm Açıldı (Hedef Database)");
                progressBarControl1.EditValue = 12;

                // Şimdi sistem database'inde de şirket kaydı oluştur (eğer gerekliyse)
                if (checkEditFarkliDbOlacak.Checked)
                {
                    try
                    {
                        // App.config'i güncelle
                        ListeyeEkle(YeniDbTargetAyarla(textEditYeniDatabaseAdi.Text) ? "Config'e yeni database bağlantı bilgisi eklendi" : "Config'e yeni database bağlantı bilgisi eklenemedi");

                        // Sistem database'inde kontrol et
                        using (var dbSistem = new Erp_EntitiyEntities())
                        {
                            // This context keeps the default catalog. If the code already exists
                            // there, neither the company nor the department is added.
                            var existingInSystem = (from sir in dbSistem.Sirketler where sir.SirketKodu == yenisirketkodu select sir).FirstOrDefault();
                            if (existingInSystem == null)
                            {
                                // Yeni şirket objesi oluştur - tüm özellikleri kopyala (sistem DB'ye)
                                var yeniSirketSistem = new Sirketler();

                                // Reflection ile tüm public property'leri kopyala
                                var propsSistem = typeof(Sirketler).GetProperties(BindingFlags.Public | BindingFlags.Instance);
                                // The source here is yeniSirket, not kaynakSirket, so the new
                                // code, the year and the overridden database fields are mirrored
                                // as well. Only Id is skipped.
                                foreach (var prop in propsSistem)
                                {
                                    if (prop.Name.Equals("Id", StringComparison.OrdinalIgnoreCase)) continue;
                                    if (prop.CanRead && prop.CanWrite)
                                    {
                                        try
                                        {
                                            var val = prop.GetValue(yeniSirket);
                                            prop.SetValue(yeniSirketSistem, val);
                                        }
                                        catch { }
                                    }
                                }

                                dbSistem.Sirketler.Add(yeniSirketSistem);
                                dbSistem.SaveChanges();
                                ListeyeEkle("Yeni Şirket Açıldı (Sistem Database)");

                                // The department is copied field by field from the target's
                                // department, so both databases hold the same code, names and
                                // company code.
                                var yeniBolumSistem = new Bolumler();
                                yeniBolumSistem.Aciklama = yeniBolum.Aciklama;
                                yeniBolumSistem.Adi = yeniBolum.Adi;
                                yeniBolumSistem.BolumKodu = yeniBolum.BolumKodu;
                                yeniBolumSistem.SirketKodu = yeniBolum.SirketKodu;
                                dbSistem.Bolumler.Add(yeniBolumSistem);
                                dbSistem.SaveChanges();
                                ListeyeEkle("Yeni Bölüm Açıldı (Sistem Database)");
                            }
                            else
                            {
                                ListeyeEkle("Sistem database'inde şirket kaydı zaten mevcut");
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Errors in the mirroring step are only logged. The target rows saved
                        // above stay, and the method ends normally.
                        ListeyeEkle("Sistem database işlemlerinde hata: " + ex.Message);
                    }
                }

                Thread.Sleep(1000);
            }
            catch (Exception ex)
            {
                // A failure, for example a department that cannot be written after the company was,
                // is shown, and the button is turned back on.
                FormMesaj.ShowBox(ex.ToString(), FormMesaj.MesajTuru.Hata);
                simpleButtonSirketKopyala.Enabled = true;
            }
        }

        /// <summary>
        /// Builds an entity connection string and writes it to the config under connectionName.
        /// target picks the model name, "ErpEntityModelTarget" or "ErpEntityModel". The string is
        /// first built with the Windows-login flag false and rebuilt with true when
        /// sqlwindowsbaglan is set, so the result matches passing sqlwindowsbaglan directly.
        /// Returns ChangeConnectionString's result.
        /// </summary>
        public bool ConnStringEkleVeyaDegistir(string connectionName, string sqldatabase, string sqladi, string sqlkuladi, string sqlsifresi, string sqltimeout, bool sqlwindowsbaglan, bool target)
        {
            if (target)
            {
                var conn = Kutuphanem.EntityGerecleri.EntityconnectionStringAyarla("ErpEntityModelTarget", sqldatabase, sqladi, false, sqlkuladi, sqlsifresi, sqltimeout);
                if (sqlwindowsbaglan)
                {
                    conn = Kutuphanem.EntityGerecleri.EntityconnectionStringAyarla("ErpEntityModelTarget", sqldatabase, sqladi, true, sqlkuladi, sqlsifresi, sqltimeout);
                }

                // The config file name comes from Application.ProductName, so it follows the
                // product name rather than the executable's file name.
                return ChangeConnectionString(connectionName, conn, "System.Data.EntityClient", Application.ProductName);
            }
            else
            {
                var conn = Kutuphanem.EntityGerecleri.EntityconnectionStringAyarla("ErpEntityModel", sqldatabase, sqladi, false, sqlkuladi, sqlsifresi, sqltimeout);
                if (sqlwindowsbaglan)
                {
                    conn = Kutuphanem.EntityGerecleri.EntityconnectionStringAyarla("ErpEntityModel", sqldatabase, sqladi, true, sqlkuladi, sqlsifresi, sqltimeout);
                }

                return ChangeConnectionString(connectionName, conn, "System.Data.EntityClient", Application.ProductName);
            }
        }

        /// <summary>
        /// Loads the config as XML, finds the connectionStrings/add entry whose name matches
        /// exactly, case-sensitive, and updates it or appends a new one. Then it saves the file.
        /// Any exception gives false, for example a missing file, a missing connectionStrings
        /// element, or an existing entry without a connectionString or providerName attribute.
        /// </summary>
        public bool ChangeConnectionString(string Name, string connstringvalue, string providerName, string AppName)
        {
            bool result = false;
            try
            {
                // The path is <program folder>/<AppName>.exe.Config. For example, with product name
                // "Quantum_Erp_Devir" the file is Quantum_Erp_Devir.exe.Config.
                var appConfigPath = ConfigDosyasi(AppName.Trim() + ".exe.Config");
                // The resolver is cleared so that external DTDs or entities named in the file are
                // not fetched while it loads.
                using var reader = new XmlTextReader(appConfigPath);
                reader.XmlResolver = null;

                var m_tempXmlDoc = new XmlDocument();
                m_tempXmlDoc.Load(reader);
                // The reader is closed before Save writes to the same path, so the file is no
                // longer held open when it is overwritten.
                reader.Close();

                // The path is relative to the root element, so only add elements that are direct
                // children of a top-level connectionStrings element are found.
                var xpath = "connectionStrings/add";
                XmlNode m_testNode = null;

                var m_rootNode = m_tempXmlDoc.DocumentElement;
                var m_nodeList = m_rootNode.SelectNodes(xpath);
                // The loop stops at the first match and clears m_testNode after each miss, so it
                // ends as null when no entry matches. When names repeat, only the first entry is
                // changed.
                for (int i = 0; i < m_nodeList.Count; i++)
                {
                    m_testNode = m_nodeList[i];
                    if (m_testNode.Attributes["name"].Value.Equals(Name))
                        break;
                    m_testNode = null;
                }

                if (m_testNode == null)
                {
                    var yeniElement = m_tempXmlDoc.CreateElement("add");
                    yeniElement.SetAttribute("name", Name);
                    yeniElement.SetAttribute("connectionString", connstringvalue);
                    yeniElement.SetAttribute("providerName", providerName);
                    // When the file has no connectionStrings section, this returns null and the
                    // append throws, so the method returns false.
                    m_rootNode.SelectSingleNode("connectionStrings").AppendChild(yeniElement);
                }
                else
                {
                    m_testNode.Attributes["connectionString"].Value = connstringvalue;
                    m_testNode.Attributes["providerName"].Value = providerName;
                }


                // The whole document is written back. Because PreserveWhitespace is not set, the
                // file's layout may be re-indented.
                m_tempXmlDoc.Save(appConfigPath);
                result = true;
            }
            catch (Exception)
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// A file in the program's folder. File names are case-sensitive here and the build writes
        /// the config as ".exe.config", so a file whose name differs only in case is taken.
        /// </summary>
        private static string ConfigDosyasi(string dosyaAdi)
        {
            // The exact name is tried first. Only when it does not exist is the folder scanned for
            // a file whose name differs only in case, and the first such file is used. If none
            // matches, the exact path is returned anyway and the caller's load fails.
            string klasor = ProgramKlasoru();
            string yol = Path.Combine(klasor, dosyaAdi);
            if (!File.Exists(yol) && Directory.Exists(klasor))
            {
                string ayni = Directory.GetFiles(klasor).FirstOrDefault(f => string.Equals(Path.GetFileName(f), dosyaAdi, StringComparison.OrdinalIgnoreCase));
                if (ayni != null)
                {
                    yol = ayni;
                }
            }
            return yol;
        }

        // Hedef (yeni) DB için config entry oluşturur: Erp_EntitiyEntitiesTarget
        private bool YeniDbTargetAyarla(string Database)
        {
            // The timeout is passed as empty, and the server and credentials come from FormMenu,
            // not from the text boxes. False when the config could not be written.
            return ConnStringEkleVeyaDegistir("Erp_EntitiyEntitiesTarget", Database, FormMenu.SqlName, FormMenu.SqlUserName, FormMenu.SqlUserPass, "", FormMenu.SqlWindowsUserUse, true);
        }

        // Mevcut DB için config entry'sini günceller: Erp_EntitiyEntities
        private void MevcutDbAyarla(string Database)
        {
            // Rewrites the default entry with the "ErpEntityModel" model. The server and
            // credentials come from FormMenu, and the boolean result is dropped, so a failed write
            // is not reported.
            ConnStringEkleVeyaDegistir("Erp_EntitiyEntities", Database, FormMenu.SqlName, FormMenu.SqlUserName, FormMenu.SqlUserPass, "", FormMenu.SqlWindowsUserUse, false);
        }

        /// <summary>
        /// Runs the checks in order, and each failure shows a message and stops. Each return before
        /// the button is disabled can leave it as it is. Branches: a new database goes through name
        /// checks, a second duplicate check and a database-existence check before a restore worker
        /// starts; otherwise the same-database copy worker starts.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            string yenisirketkodu;
            progressBarControl1.Properties.Maximum = 100;

            // This null check guards the ToString call below.
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                yenisirketkodu = textEditYeniSirketNo.Text;

                using (var db = new Erp_EntitiyEntities())
                {
                    // This check runs in the default context before the button is disabled, so its
                    // return needs no re-enable.
                    var mevcutsirket = (from sir in db.Sirketler where sir.SirketKodu == yenisirketkodu select sir).FirstOrDefault();
                    if (mevcutsirket != null)
                    {
                        FormMesaj.ShowBox("Yeni Şirketi Numarası Kullanılmış Veya Zaten Yeni Şirket Kopyalanmış!", "Şirket Kayıtlı!", 999, FormMesaj.MesajTuru.Hata);
                        return;
                    }
                }

                // The button stays disabled while a worker runs. Every early return after this
                // point must re-enable it.
                simpleButtonSirketKopyala.Enabled = false;

                if (checkEditFarkliDbOlacak.Checked)
                {
                    if (textEditYeniDatabaseAdi.Text == "")
                    {
                        FormMesaj.ShowBox("Yeni Şirketi Database İsmi Giriniz!", "Database Girilmemiş !", 999, FormMesaj.MesajTuru.Hata);
                        simpleButtonSirketKopyala.Enabled = true;
                    }
                    else if (string.Equals(textEditYeniDatabaseAdi.Text, textBoxsqldatabase.Text, StringComparison.OrdinalIgnoreCase))
                    {
                        FormMesaj.ShowBox("Yeni Şirketi Database Eski Database İle Aynı Olamaz!!", "Database Aynı Olamaz !", 999, FormMesaj.MesajTuru.Hata);
                        simpleButtonSirketKopyala.Enabled = true;
                    }
                    else
                    {
                        int yil = DateTime.Now.Year;
                        try
                        {
                            yil = Convert.ToInt32(textEditYil.Text);
                        }
                        catch { }

                        // önce şirket kodu kontrol et (mevcut davranış)
                        using (var db = new Erp_EntitiyEntities())
                        {
                            var mevcutsirket = (from sir in db.Sirketler where sir.SirketKodu == yenisirketkodu select sir).FirstOrDefault();
                            if (mevcutsirket != null)
                            {
                                FormMesaj.ShowBox("Yeni Şirketi Numarası Kullanılmış Veya Zaten Yeni Şirket Kopyalanmış!", "Şirket Kayıtlı!", 999, FormMesaj.MesajTuru.Hata);
                                simpleButtonSirketKopyala.Enabled = true;
                                return;
                            }
                        }

                        // Şimdi hedef database'in var olup olmadığını kontrol et
                        bool hedefDbVarMi = false;
                        try
                        {
                            // Connects to master on the server typed in the form, with a 10-second
                            // timeout. The login type comes from FormMenu.SqlWindowsUserUse, while
                            // the user name and password come from the text boxes.
                            using (SqlConnection testConnection = new SqlConnection("Data Source=" + textBoxSqlName.Text + ";Initial Catalog=master;" + (FormMenu.SqlWindowsUserUse ? "Integrated Security=True" : "User Id=" + textBoxSqlUserName.Text + ";Password=" + textBoxSqkUserpas.Text) + ";Connection Timeout=10"))
                            {
                                testConnection.Open();
                                string checkDbQuery = "SELECT database_id FROM sys.databases WHERE name = @name";
                                using (SqlCommand cmd = new SqlCommand(checkDbQuery, testConnection))
                                {
                                    cmd.Parameters.AddWithValue("@name", textEditYeniDatabaseAdi.Text);
                                    // ExecuteScalar returns null when no row matches, so a
                                    // non-null result means a database with that name exists. Any
                                    // failure in this block, such as a wrong login, is swallowed
                                    // and counts as "does not exist", so the new-database path
                                    // runs.
                                    var result = cmd.ExecuteScalar();
                                    hedefDbVarMi = (result != null);
                                }
                            }
                        }
                        catch { }

                        if (hedefDbVarMi)
                        {
                            string result = FormMesaj.ShowBox("'" + textEditYeniDatabaseAdi.Text + "' database'i zaten mevcut!\n\n" +
                                                             "Mevcut database üzerinde devam etmek için 'Devam Et',\n" +
                                                             "İşlemi iptal etmek için 'İptal' butonuna tıklayın.",
                                                             "Database Mevcut!", 999, Color.Orange, "Devam Et", "İptal", FormMesaj.MesajTuru.Soru);

                            // Only the result "1" continues on the existing database; any other
                            // result cancels and re-enables the button.
                            if (result == "1") // Devam Et
                            {
                                ListeyeEkle("Mevcut database üzerinde devam ediliyor: " + textEditYeniDatabaseAdi.Text);
                                // RunWorkerAsync throws if this worker is already running; the
                                // button, disabled above, keeps a second click from reaching this
                                // call.
                                BackgroundworkerYedekleGeriYukle3.RunWorkerAsync();
                            }
                            else // İptal
                            {
                                simpleButtonSirketKopyala.Enabled = true;
                                return;
                            }
                        }
                        else
                        {
                            ListeyeEkle("Yeni Şirket Yeni Database Oluşturmaya Başlandı");
                            BackgroundworkerYedekleGeriYukle.RunWorkerAsync();
                        }
                    }
                }
                else
                {
                    // The same-database copy starts without the database-name and existence
                    // checks.
                    backgroundWorkerSirketKopyalam.RunWorkerAsync();
                }
            }
        }

        /// <summary>
        /// Builds the backup file path: the database name, an underscore, today's date as eight
        /// yyyyMMdd digits and ".bak", in the DevirDatabase folder. The folder is not created here.
        /// Two calls on the same day give the same path.
        /// </summary>
        private string BuildBackupPathWithFilename(string databaseName)
        {
            // Dosya adı: <DatabaseName>_YYYYMMDD.bak
            string backupFileName = string.Format("{0}_{1}.bak", databaseName, DateTime.Now.ToString("yyyyMMdd"));
            // Backup dizini: the DevirDatabase folder beside the program.
            string backupDir = Path.Combine(ProgramKlasoru(), "DevirDatabase");
            return Path.Combine(backupDir, backupFileName);
        }

        /// <summary>
        /// The folder of the program's own file. When the program runs by itself this is
        /// Application.StartupPath; when another process hosts the form (a test runner), it is still
        /// the program's folder, not the host's.
        /// </summary>
        private static string ProgramKlasoru()
        {
            return Path.GetDirectoryName(typeof(FormDevir).Assembly.Location);
        }

        // Connection string oluştur
        private string BuildConnectionString(string serverName, string databaseName, string userName, string password)
        {
            // The login type follows FormMenu.SqlWindowsUserUse, not the parameters, so with
            // Windows login userName and password are ignored. Both forms turn on
            // MultipleActiveResultSets and use a 30-second connection timeout.
            if (FormMenu.SqlWindowsUserUse)
            {
                return "Data Source=" + serverName + ";Initial Catalog=" + databaseName + ";Integrated Security=True;MultipleActiveResultSets=True;Connection Timeout=30";
            }
            else
            {
                return "workstation id=Quantum;packet size=4096;user id=" + userName + ";password=" + password +
                       ";data source=" + serverName + ";persist security info=False;Trusted_Connection=False;initial catalog=" + databaseName + ";MultipleActiveResultSets=True;Connection Timeout=30";
            }
        }

        // Server connection oluştur
        private ServerConnection BuildServerConnection(string serverName, string userName, string password)
        {
            // The same FormMenu flag picks the login type as in BuildConnectionString. LoginSecure
            // uses the Windows identity of the running process, and the other branch uses the SQL
            // login passed in.
            ServerConnection myServerCon;
            if (FormMenu.SqlWindowsUserUse)
            {
                myServerCon = new ServerConnection(serverName);
                myServerCon.LoginSecure = true;
            }
            else
            {
                myServerCon = new ServerConnection(serverName, userName, password);
            }
            return myServerCon;
        }

        // Yardımcı method: Backup dosyasından gerçek logical name'i al
        private static string getRealLogicalName(string fileName, bool isLogFile, ServerConnection serverConn)
        {
            // Reads the backup's file list from the server and returns the LogicalName of the
            // first row whose Type is "D" (data) or "L" (log), as isLogFile asks. Returns an empty
            // string when no row of that type exists. Only the first match is named, so one data
            // file and one log file are relocated.
            var result = "";
            var sqlServer = new Server(serverConn);
            var restore = new Restore();

            restore.Devices.AddDevice(fileName, DeviceType.File);
            DataTable backupFileListTable = restore.ReadFileList(sqlServer);
            for (int i = 0; i < backupFileListTable.Rows.Count; i++)
            {
                if (isLogFile && backupFileListTable.Rows[i]["Type"].ToString() == "L")
                {
                    result = backupFileListTable.Rows[i]["LogicalName"].ToString();
                    break;
                }
                else if (!isLogFile && backupFileListTable.Rows[i]["Type"].ToString() == "D")
                {
                    result = backupFileListTable.Rows[i]["LogicalName"].ToString();
                    break;
                }
            }
            return result;
        }

        // SQL Geri Yükle
        private bool SqlGeriYukle(string Dbname, string Sqlname, string SqlUser, string SqlParola, string Dosyayolu)
        {
            // Restores the backup at Dosyayolu as database Dbname, moving its files into the
            // current database's data folder. Returns true on success. On any failure it shows the
            // error, re-enables the button and returns false.
            try
            {
                ListeyeEkle("Yeni Şirket Oluşturuluyor." + Dbname);

                // Restore objesi oluştur
                var restore = new Restore();
                restore.Database = Dbname;
                restore.Action = RestoreActionType.Database;
                restore.Devices.AddDevice(Dosyayolu, DeviceType.File);
                // An existing database named Dbname is overwritten instead of making the restore
                // fail.
                restore.ReplaceDatabase = true; // Mevcut database'in üzerine yaz
                // Recovery runs at the end, so the restored database comes online and can be used
                // at once.
                restore.NoRecovery = false; // Database'i recovery moduna getir

                // Progress event handler
                restore.PercentComplete += delegate (object sender, PercentCompleteEventArgs e)
                {
                    ListeyeEkle(string.Format("Restore İlerlemesi: %{0}", e.Percent));
                };

                // Connection oluştur
                ServerConnection serverConnection = BuildServerConnection(Sqlname, SqlUser, SqlParola);
                // ConnectTimeout is in seconds. A StatementTimeout of 0 removes the limit, so a
                // long restore is not cut off.
                serverConnection.ConnectTimeout = 100000;
                serverConnection.StatementTimeout = 0;
                ListeyeEkle("Restore: " + (FormMenu.SqlWindowsUserUse ? "Windows" : "SQL") + " Authentication kullanılıyor.");

                // Server objesi
                var server = new Server(serverConnection);

                // Relocate dosyaları için path'leri belirle
                var rfmdf = new RelocateFile();
                var rfldf = new RelocateFile();

                // The data folder is taken from the first file of the first filegroup of the
                // current database named in the form. If that database is not on the server, this
                // throws and the method returns false. For example, a file at C:\Data\Old.mdf
                // gives the folder C:\Data.
                string originalDataFilePath = server.Databases[textBoxsqldatabase.Text].FileGroups[0].Files[0].FileName;
                // The logical names must match those stored in the backup, because the restore
                // moves each file by its logical name.
                string realLogicalName = getRealLogicalName(Dosyayolu, false, serverConnection);
                string realLogLogicalName = getRealLogicalName(Dosyayolu, true, serverConnection);

                rfmdf.LogicalFileName = realLogicalName;
                rfldf.LogicalFileName = realLogLogicalName;

                // File paths - veri dizininde oluştur
                string targetDir = Path.GetDirectoryName(originalDataFilePath);
                // These paths are on the SQL Server machine, because the server creates the files.
                // For Dbname NewDb and the folder C:\Data they are C:\Data\NewDb.mdf and
                // C:\Data\NewDb_Log.ldf.
                rfmdf.PhysicalFileName = targetDir + @"\" + Dbname + ".mdf";
                rfldf.PhysicalFileName = targetDir + @"\" + Dbname + "_Log.ldf";


                restore.RelocateFiles.Add(rfmdf);
                restore.RelocateFiles.Add(rfldf);

                ListeyeEkle("Yeni Şirket Db Oluşturuluyor." + targetDir + @"\" + Dbname + ".mdf");
                ListeyeEkle("Yeni Şirket Db Log Oluşturuluyor." + targetDir + @"\" + Dbname + "_Log.ldf");

                // Restore işlemini başlat
                ListeyeEkle("Restore işlemi başlatılıyor...");
                var serverForRestore = new Server(serverConnection);
                // Runs the restore on a second Server object over the same connection, and returns
                // only when the restore has finished or thrown.
                restore.SqlRestore(serverForRestore);

                ListeyeEkle("Restore tamamlandı.");
                ListeyeEkle("Yeni Şirket Db Oluşturuldu.Database : " + Dbname);

                return true;
            }
            catch (Exception ex)
            {
                FormMesaj.ShowBox(ex.ToString(), FormMesaj.MesajTuru.Hata);
                simpleButtonSirketKopyala.Enabled = true;
                return false;
            }
        }
        #endregion
    }
}
