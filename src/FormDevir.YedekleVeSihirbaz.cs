/*
 * Backs up a SQL Server database through SMO, drives the company-transfer wizard, and copies a
 * company's balances and chart of accounts to a new company code. BackupDatabase builds the
 * connection, decides whether the server is local, picks a backup path, runs the backup, and
 * reports each step through ListeyeEkle. ListeyeEkle marshals every log line onto the UI thread,
 * so both the worker methods and the SMO event handlers can call it. The field DosyaYolu is empty
 * during a backup and holds the backup path only after a successful run. The transfer buttons
 * check their inputs first and then start background workers whose DoWork code reads the form's
 * controls directly.
 */
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.IO;
using System.Data.Common;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System.Transactions;
using System.Runtime.InteropServices;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Returns true only when SqlBackup returns without an exception and, for a local server,
        /// the file then exists and is not empty. Every caught exception is logged and shown in a
        /// message box. simpleButtonSirketKopyala is enabled again, and the method returns false
        /// instead of rethrowing.
        /// </summary>
        public bool BackupDatabase(string databaseName, string userName, string password, string serverName)
        {
            Microsoft.SqlServer.Management.Common.ServerConnection serverConnection = null;
            Microsoft.SqlServer.Management.Smo.Server sqlServer = null;
            Microsoft.SqlServer.Management.Smo.Backup backup = null;

            try
            {
                // Cleared first so that a failed run leaves DosyaYolu empty instead of holding an
                // earlier backup's path. It is assigned again only after every check has passed.
                DosyaYolu = "";

                // Input validation
                if (string.IsNullOrWhiteSpace(databaseName))
                {
                    // Like every other exception thrown inside this try, this one is caught by the
                    // general catch below, so the caller sees false and not the exception.
                    throw new ArgumentException("Veritabanı adı boş olamaz.");
                }

                if (string.IsNullOrWhiteSpace(serverName))
                {
                    throw new ArgumentException("Sunucu adı boş olamaz.");
                }

                ListeyeEkle("Sunucuya bağlanılıyor: " + serverName);

                // Use standardized connection builder
                serverConnection = BuildServerConnection(serverName, userName, password);

                // Set additional SMO-specific properties
                serverConnection.ConnectTimeout = 30;
                // A statement timeout of 0 sets no time limit, so a long BACKUP statement on a
                // large database is not cut off partway.
                serverConnection.StatementTimeout = 0;
                serverConnection.BatchSeparator = ";";

                ListeyeEkle("Backup: " + (FormMenu.SqlWindowsUserUse ? "Windows" : "SQL") + " Authentication kullanılıyor.");

                sqlServer = new Microsoft.SqlServer.Management.Smo.Server(serverConnection);

                // Ensure connection is open
                if (!sqlServer.ConnectionContext.IsOpen)
                {
                    // Connecting explicitly makes a login or network failure happen here, before
                    // any database lookup. It then ends in the SqlException or general catch.
                    sqlServer.ConnectionContext.Connect();
                }

                // Verify server connection
                ListeyeEkle("Sunucuya bağlandı. SQL Server Versiyonu: " + sqlServer.Information.Version?.ToString());

                // Check if database exists
                if (!sqlServer.Databases.Contains(databaseName))
                {
                    throw new Exception("Veritabanı bulunamadı: " + databaseName);
                }

                var db = sqlServer.Databases[databaseName];

                if (db == null)
                {
                    throw new Exception("Veritabanı nesnesi oluşturulamadı: " + databaseName);
                }

                // SMO reports Database.Size in megabytes. It is rounded to two decimals only for
                // the log line.
                ListeyeEkle(string.Format("Veritabanı bulundu: {0} (Boyut: {1} MB)",
                    databaseName, Math.Round(db.Size, 2)));

                // This decides whether the backup path can be reached as a file on this machine.
                // The comparison lower-cases the name, so "LOCALHOST\SQLEXPRESS" becomes
                // "localhost\sqlexpress", matches the "localhost\" prefix and counts as local. A
                // machine name, an IP address or "(local)\INST" does not match, so those are all
                // treated as remote.
                bool isLocalServer = serverName.ToLower() == "." ||
                                    serverName.ToLower() == "localhost" ||
                                    serverName.ToLower() == "(local)" ||
                                    serverName.ToLower().StartsWith("localhost\\") ||
                                    serverName.ToLower().StartsWith(".\\");

                // Build backup path with filename
                string backupPath = BuildBackupPathWithFilename(databaseName);
                string backupFilePath;

                // On a local server the SQL Server service and this process share a file system.
                // The directory is therefore created here before the backup runs, and the file can
                // be checked afterwards.
                if (isLocalServer)
                {
                    backupFilePath = backupPath;

                    // Ensure the directory exists
                    string directory = Path.GetDirectoryName(backupFilePath);
                    if (!Directory.Exists(directory))
                    {
                        try
                        {
                            Directory.CreateDirectory(directory);
                            ListeyeEkle("Yedek dizini oluşturuldu: " + directory);
                        }
                        catch (Exception dirEx)
                        {
                            throw new Exception("Yedek dizini oluşturulamadı: " + directory + ". Hata: " + dirEx.Message, dirEx);
                        }
                    }
                }
                else
                {
                    // Uzak sunucularda yedek, sunucunun varsayılan backup dizinine alınır.
                    // Tanımlı değilse master veritabanı dosyasının dizini kullanılır.

                    string serverDefaultBackupDir = sqlServer.Settings.BackupDirectory;
                    if (string.IsNullOrEmpty(serverDefaultBackupDir))
                    {
                        serverDefaultBackupDir = Path.GetDirectoryName(sqlServer.Databases["master"].FileGroups[0].Files[0].FileName);
                    }

                    // The name is the database name plus a timestamp down to the second. For
                    // example, database "Erp" gives "Erp_yyyyMMdd_HHmmss.bak" with the current
                    // values filled in, so two runs in different seconds never share a file.
                    string backupFileName = string.Format("{0}_{1}.bak", databaseName, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                    backupFilePath = Path.Combine(serverDefaultBackupDir, backupFileName);

                    ListeyeEkle("Uzak sunucu tespit edildi. Yedek sunucu dizinine alınacak: " + backupFilePath);
                }

                ListeyeEkle("Yedek Alınıyor: " + backupFilePath);

                // An old file is deleted only on a local server, because only there can this
                // process see it. On a remote server the timestamped name avoids reusing a file.
                if (isLocalServer && File.Exists(backupFilePath))
                {
                    try
                    {
                        File.Delete(backupFilePath);
                        ListeyeEkle("Mevcut yedek dosyası silindi: " + backupFilePath);
                    }
                    catch (Exception delEx)
                    {
                        throw new Exception("Mevcut yedek dosyası silinemedi: " + backupFilePath + ". Hata: " + delEx.Message, delEx);
                    }
                }

                backup = new Microsoft.SqlServer.Management.Smo.Backup();

                // This sets up a full database backup with page checksums. Initialize starts a
                // fresh backup set in the file, and ContinueAfterError = false makes a checksum
                // error stop the backup instead of being skipped.
                backup.Action = BackupActionType.Database;
                backup.BackupSetDescription = "ArchiveDataBase: " + DateTime.Now.ToShortDateString() + " " + DateTime.Now.ToLongTimeString();
                backup.BackupSetName = "Archive_" + DateTime.Now.ToString("yyyyMMdd_HHmmss");
                backup.Database = databaseName;
                backup.Initialize = true;
                backup.Checksum = true;
                backup.ContinueAfterError = false;
                backup.Incremental = false;

                try
                {
                    // Major >= 10 is SQL Server 2008+
                    if (sqlServer.Information.Version.Major >= 10)
                    {
                        backup.CompressionOption = BackupCompressionOptions.On;
                    }
                }
                catch
                {
                    // Ignore compression settings if unavailable on Express etc.
                }

                backup.ExpirationDate = DateTime.Now.AddDays(30);
                backup.LogTruncation = BackupTruncateLogType.Truncate;
                backup.FormatMedia = false;
                backup.CopyOnly = false;

                // The server reads this path, not the client. This is why the remote branch builds
                // the path from the server's own directories.
                var backupDevice = new Microsoft.SqlServer.Management.Smo.BackupDeviceItem(backupFilePath, DeviceType.File);
                backup.Devices.Add(backupDevice);

                // SMO can raise this event off the UI thread, so the handler marshals through
                // Invoke when needed. Values outside 0 to 100 are dropped before they are logged.
                backup.PercentComplete += new Microsoft.SqlServer.Management.Smo.PercentCompleteEventHandler((sender, e) =>
                {
                    if (e.Percent >= 0 && e.Percent <= 100)
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => ListeyeEkle(string.Format("Yedekleme ilerlemesi: %{0}", e.Percent))));
                        }
                        else
                        {
                            ListeyeEkle(string.Format("Yedekleme ilerlemesi: %{0}", e.Percent));
                        }
                    }
                });

                backup.Complete += new Microsoft.SqlServer.Management.Common.ServerMessageEventHandler((sender, e) =>
                {
                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() => ListeyeEkle("Yedekleme tamamlandı.")));
                    }
                    else
                    {
                        ListeyeEkle("Yedekleme tamamlandı.");
                    }
                });

                ListeyeEkle("Yedekleme işlemi başlatılıyor...");

                // SqlBackup blocks until the backup finishes or fails. The two timestamps around
                // it therefore measure the whole backup.
                DateTime startTime = DateTime.Now;
                backup.SqlBackup(sqlServer);
                DateTime endTime = DateTime.Now;
                TimeSpan duration = endTime - startTime;

                // Only a local file can be checked from here: it must exist and be non-empty
                // before the run counts as a success. A remote backup is trusted once SqlBackup
                // returns.
                if (isLocalServer)
                {
                    if (!File.Exists(backupFilePath))
                    {
                        throw new Exception("Yedek dosyası oluşturulamadı: " + backupFilePath);
                    }

                    var fileInfo = new FileInfo(backupFilePath);
                    if (fileInfo.Length == 0)
                    {
                        throw new Exception("Yedek dosyası boş oluşturuldu: " + backupFilePath);
                    }

                    ListeyeEkle("Yedek başarıyla tamamlandı!");
                    ListeyeEkle("Dosya: " + backupFilePath);
                    ListeyeEkle(string.Format("Boyut: {0} MB", Math.Round(fileInfo.Length / 1024.0 / 1024.0, 2)));
                }
                else
                {
                    ListeyeEkle("Yedek başarıyla tamamlandı!");
                    ListeyeEkle("Dosya sunucuda: " + backupFilePath);
                    ListeyeEkle("NOT: Uzak sunucudaki yedek dosyasını restore için kullanabilirsiniz.");
                }

                // For a remote server this path is on the server's disk, not on this machine.
                DosyaYolu = backupFilePath;
                // Whole minutes and the seconds left are shown. A backup of 1 h 2 min 5 s is
                // logged as "62 dakika 5 saniye".
                ListeyeEkle(string.Format("Süre: {0} dakika {1} saniye", (int)duration.TotalMinutes, duration.Seconds));
                return true;
            }
            catch (System.Data.SqlClient.SqlException sqlEx)
            {
                // A SqlException Number of 0 carries no server error code, so the code is added to
                // the message only when it is non-zero.
                string detailedError = "SQL Server Hatası: " + sqlEx.Message;
                if (sqlEx.Number != 0)
                {
                    detailedError += string.Format(" (Hata Kodu: {0})", sqlEx.Number);
                }

                ListeyeEkle("HATA: " + detailedError);
                FormMesaj.ShowBox(detailedError + "\n\nDetay: " + sqlEx.ToString(),
                    "SQL Server Hatası", FormMesaj.MesajTuru.Hata);
                // Each failure path enables the button again so the user can retry. The success
                // path leaves it as it was.
                simpleButtonSirketKopyala.Enabled = true;
                return false;
            }
            catch (Microsoft.SqlServer.Management.Smo.FailedOperationException foEx)
            {
                string detailedError = "Yedekleme işlemi başarısız: " + foEx.Message;
                ListeyeEkle("HATA: " + detailedError);
                FormMesaj.ShowBox(detailedError + "\n\nDetay: " + foEx.ToString(), "Yedekleme Hatası", FormMesaj.MesajTuru.Hata);
                simpleButtonSirketKopyala.Enabled = true;
                return false;
            }
            catch (Exception ex)
            {
                string detailedError = "Yedekleme sırasında hata oluştu: " + ex.Message;

                ListeyeEkle("HATA: " + detailedError);
                FormMesaj.ShowBox(detailedError + "\n\nDetay: " + ex.ToString(), "Hata", FormMesaj.MesajTuru.Hata);
                simpleButtonSirketKopyala.Enabled = true;
                return false;
            }
            finally
            {
                // Proper cleanup
                try
                {
                    // Each cleanup step has its own empty catch. A failing disconnect therefore
                    // cannot replace the true or false result that the try or catch blocks already
                    // returned.
                    if (backup != null)
                    {
                        backup.Devices.Clear();
                    }
                }
                catch { }

                try
                {
                    if (sqlServer != null && sqlServer.ConnectionContext != null)
                    {
                        if (sqlServer.ConnectionContext.IsOpen)
                        {
                            sqlServer.ConnectionContext.Disconnect();
                        }
                    }
                }
                catch { }

                try
                {
                    if (serverConnection != null)
                    {
                        serverConnection.Disconnect();
                    }
                }
                catch { }
            }
        }

        #region FormLoad
        /// <summary>
        /// Restores the wizard values from the previous run out of the registry. Each read has its
        /// own try, so a missing or unreadable value leaves only that one field empty.
        /// </summary>
        private void FormDevir_Load(object sender, EventArgs e)
        {
            // With this check off, worker threads can read controls such as
            // gridLookUpEditAktifSirket and textEditYeniSirketNo directly without an
            // InvalidOperationException. The DoWork methods below rely on this.
            CheckForIllegalCrossThreadCalls = false; // Progress viewda sikinti yaratalim diye

            try
            {
                textEditYeniSirketNo.Text = regeditislem.reg_oku(@"Software\Evrorel\ErpEntity", "DevirYeniSirket");
            }
            catch { }

            try
            {
                textEditYil.Text = regeditislem.reg_oku(@"Software\Evrorel\ErpEntity", "DevirYil");
            }
            catch { }

            try
            {
                textEditYeniDatabaseAdi.Text = regeditislem.reg_oku(@"Software\Evrorel\ErpEntity", "DevirYeniDatabase");
            }
            catch { }

            try
            {
                // The box is ticked only when the stored value is exactly "1". Any other value, or
                // none, leaves the designer default.
                if (regeditislem.reg_oku(@"Software\Evrorel\ErpEntity", "DevirFarkliDbOlacak") == "1")
                {
                    checkEditFarkliDbOlacak.Checked = true;
                }
            }
            catch { }

            textBoxSqlName.Text = FormMenu.SqlName;
            textBoxSqlUserName.Text = FormMenu.SqlUserName;
            textBoxSqkUserpas.Text = FormMenu.SqlUserPass;
            textBoxsqldatabase.Text = FormMenu.SqlDatabaseName;

            ListeyeEkle("SQL Sunucu: " + FormMenu.SqlName);
            ListeyeEkle("Authentication: " + (FormMenu.SqlWindowsUserUse ? "Windows" : "SQL Server"));
            ListeyeEkle("Database: " + FormMenu.SqlDatabaseName);

            // Both date ranges default to the span from one month ago up to now.
            this.dateEditAlinanBas.DateTime = DateTime.Now.AddMonths(-1);
            this.dateEditAlinanBit.DateTime = DateTime.Now;
            this.dateEditVerilenBas.DateTime = DateTime.Now.AddMonths(-1);
            this.dateEditVerilenBit.DateTime = DateTime.Now;

            try
            {
                DataTable dataTablesirket = new DataTable();
                // Birlesmis joins code and name, for example "01-Merkez", for display. ValueMember
                // is SirketKodu, so EditValue holds the company code string that the transfer
                // workers compare with Sirketler.SirketKodu. If the query fails, the lookup stays
                // empty.
                Datatable_islem.data_tablo_doldur_sql_d_source_met(dataTablesirket, "SELECT ID,SirketKodu,Adi,[Birlesmis]=SirketKodu+'-'+Adi,Yıl FROM  Sirketler ORDER BY Yıl,Adi");
                gridLookUpEditAktifSirket.Properties.DataSource = dataTablesirket;
                gridLookUpEditAktifSirket.Properties.DisplayMember = "Birlesmis";
                gridLookUpEditAktifSirket.Properties.ValueMember = "SirketKodu";
                gridLookUpEditAktifSirket.EditValue = FormMenu.SirketNo;
            }
            catch { }
        }
        #endregion

        private void simpleButtonKapat_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        // YEDEK ALMADAN KAYNAK ŞİRKETİ HEDEF ŞİRKETE KOPYALAR....ESKİDEN KALMADIR COPY DEVSATIM PATLADIĞI YERDE CALISTIRIP DEVAM EDİYORDU
        #region BackgroundWorker1 Methhodlar
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            SirketKopyala();
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// The success message is shown only when DevirHatasiGoster(e) returns false. The progress
        /// bar is reset and the copy button enabled again in both cases.
        /// </summary>
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Devir Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonSirketKopyala.Enabled = true;
        }
        #endregion

        /// <summary>
        /// Always goes through Invoke, so it works from worker threads and SMO callbacks. The
        /// caller waits until the UI thread has added the line. Selecting the last index keeps the
        /// newest line in view.
        /// </summary>
        private void ListeyeEkle(string satir)
        {
            EmptyDelegate myDelege = delegate
            {
                listBoxControl1.Items.Add(satir);
                listBoxControl1.SelectedIndex = listBoxControl1.Items.Count - 1;
            };
            this.Invoke(myDelege);
        }

        #region Sihirbaz Butonları
        /// <summary>
        /// The wizard buttons only switch tab pages and do no checks of their own.
        /// </summary>
        private void simpleButtonIleri1_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPage = xtraTabPage1;
        }

        private void simpleButtonIleri2_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPage = xtraTabPage2;
        }

        private void simpleButtonIleri3_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPage = xtraTabPage3;
        }

        private void simpleButtonIleri4_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPage = xtraTabPage4;
        }

        private void simpleButton5_Click(object sender, EventArgs e)
        {
            xtraTabControl1.SelectedTabPage = xtraTabPage5;
        }
        #endregion

        #region CARI DEVRİ
        /// <summary>
        /// Checks the source company, the new company code and the year before starting, so the
        /// worker can assume these fields are filled.
        /// </summary>
        private void simpleButtonCariDevri_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }

            // Only an empty string is rejected here. Text made of spaces passes and reaches the
            // worker as the company code.
            if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }

            if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }

            // The button is disabled before the worker starts. A second RunWorkerAsync while the
            // worker is busy would throw InvalidOperationException.
            simpleButtonCariDevri.Enabled = false;
            backgroundWorkercaridevir.RunWorkerAsync();
        }

        /// <summary>
        /// Sends the balances to the database transfer CariDevirDb when the target company uses a
        /// separate database that differs from the source's. In every other case it calls
        /// CariDevir. If the target company code is not in Sirketler, nothing is done and the
        /// Completed handler shows an error.
        /// </summary>
        private void backgroundWorkercaridevir_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities context = new Erp_EntitiyEntities())
            {
                // EditValue is already known to be non-null because the click handler checked it
                // before starting the worker.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                Sirketler sirketler = context.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                Sirketler aktifsirketler = context.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();
                if (sirketler != null)
                {
                    // A null DatabaseAyri counts as false. As a worked example, with target in
                    // database "B" and source in "A", the code calls CariDevirDb. With both in "A"
                    // it calls CariDevir. If the target's DatabaseAyri is false, it calls
                    // CariDevir whatever the source uses.
                    if (sirketler.DatabaseAyri.GetValueOrDefault())
                    {
                        if (aktifsirketler.DatabaseAyri.GetValueOrDefault())
                        {
                            if (sirketler.DatabaseAdi == aktifsirketler.DatabaseAdi)
                            {
                                CariDevir();
                            }
                            else
                            {
                                CariDevirDb();
                            }
                        }
                        else
                        {
                            CariDevirDb();
                        }
                    }
                    else
                    {
                        CariDevir();
                    }
                }
                else
                {
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }

        /// <summary>
        /// Copies the source company's chart of accounts to the new company code. DevirId stores
        /// the source row's Id so each copy can be traced back to its original. A failure is
        /// logged and handed on to the worker, whose Completed handler shows it.
        /// </summary>
        private void MuhasebeHesapKartiAktar()
        {
            try
            {
                // Runs on the worker thread, so the progress bar's Maximum is set through Invoke.
                Invoke(new Action(() => progressBarControl1.Properties.Maximum = 100));

                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int yil = DateTime.Now.Year;

                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch { }

                using Erp_EntitiyEntities context = new Erp_EntitiyEntities();

                // Two contexts are used: ctx only reads the source rows, while context inserts the
                // copies and saves them.
                using (Erp_EntitiyEntities ctx = new Erp_EntitiyEntities())
                {
                    // Read without tracking: the rows handed to context as new accounts are not
                    // also followed by ctx.
                    var hesaplar = ctx.MuhasebeHesapPlani.AsNoTracking()
                        .Where(car => car.SirketKodu == deviredileceksirket);

                    List<MuhasebeHesapPlani> yeniHesaplar = new List<MuhasebeHesapPlani>();

                    foreach (var hesap in hesaplar)
                    {
                        // Each row read from the source is changed in place to become the new
                        // company's account. DevirId is filled before the row is added, while Id
                        // still holds the source row's value.
                        hesap.SirketKodu = yenisirketkodu;
                        hesap.DevirId = hesap.Id;
                        yeniHesaplar.Add(hesap);
                    }

                    // Progress moves to 40 once reading is done and to 100 after the save. All
                    // copies go in one SaveChanges, which Entity Framework runs in a single
                    // transaction.
                    backgroundWorkerMuhasebeKarti.ReportProgress(40);

                    context.MuhasebeHesapPlani.AddRange(yeniHesaplar);
                    context.SaveChanges();
                    backgroundWorkerMuhasebeKarti.ReportProgress(100);
                    ListeyeEkle("Muhasebe Hesap Plani Kayıtları Ekleniyor..." + yeniHesaplar.Count().ToString() + " Adet Muhasebe Hesap Planı Kartı Eklendi.");
                }
            }
            catch (Exception ex)
            {
                ListeyeEkle("Muhasebe Hesap Planı Devri Hata Oluştu !" + ex.Message);
                // A bare throw keeps the original stack trace. This is the exception that the
                // worker's Completed handler receives in e.Error.
                throw;
            }
        }
        #endregion
    }
}
