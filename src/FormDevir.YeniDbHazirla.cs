/*
 * Runs a company's year-end transfer from one form: each button checks its selections and then
 * starts a BackgroundWorker that does the work off the UI thread. When a worker finishes, it
 * resets the progress bar and reports the result. A three-step worker chain backs up the current
 * database and restores it under a new name. It then deletes the old period's movements, rewrites
 * company codes in the restored copy, and finally offers to shrink the database. The field
 * DosyaYolu connects the backup step to the restore step. Edits to the new company, year, database
 * name and separate-database option are saved to the registry as they change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.Mail;

using System.Net.Mime;
using Kutuphanem;
using ErpEntityLibrary;
using System.Data.Entity;
using System.Threading;
using System.Threading.Tasks;




namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {                
      
        /// <summary>
        /// Checks run in order: company, then period, then year. Only the first missing value is
        /// reported, and nothing starts until all three are filled.
        /// </summary>
        private void simpleButtonHesapPlaniAktar_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
                
            else if (textEditYeniSirketNo.Text=="")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
            }
            else
            {
                // Disabling the button stops a second click from calling RunWorkerAsync while the
                // worker is still busy. The Completed handler turns the button back on.
                simpleButtonHesapPlaniAktar.Enabled = false;
                backgroundWorkerMuhasebeKarti.RunWorkerAsync();
            }
        }


        private void backgroundWorkerMuhasebeKarti_DoWork(object sender, DoWorkEventArgs e)
        {
            // Any exception thrown here does not crash the form; the worker passes it to
            // RunWorkerCompleted as e.Error.
            MuhasebeHesapKartiAktar();
        }

        private void backgroundWorkerMuhasebeKarti_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // BackgroundWorker raises ProgressChanged on the UI thread, so the bar can be set
            // directly without Invoke.
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        private void backgroundWorkerMuhasebeKarti_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is reset first, so it returns to zero even when the transfer failed.
            progressBarControl1.EditValue = 0;
            // The success message appears only when DevirHatasiGoster returns false. The button is
            // re-enabled either way.
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Muhasebe Hesap Kartı Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonHesapPlaniAktar.Enabled = true;
        }

      

        private void backgroundWorkerMuhasebeKapanisFisi_DoWork(object sender, DoWorkEventArgs e)
        {
           MuhasebeKapanisFisiOlustur();
        }

        private void backgroundWorkerMuhasebeKapanisFisi_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        private void backgroundWorkerMuhasebeKapanisFisi_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            // Uses the same completion pattern as the account card transfer, with the closing
            // voucher button re-enabled at the end.
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Muhasebe Kapanış Fişi Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonMuhasebeKapanis.Enabled = true;
        }

        private void backgroundWorkerMuhasebeAcilisFisi_DoWork(object sender, DoWorkEventArgs e)
        {   
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;

                // FirstOrDefault returns null when no company has the entered code, and that null
                // leads to the else branch below.
                Sirketler YeniSirket = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                Sirketler EskiSirket = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();

                if (YeniSirket != null)
                {

                    // The Db variant is chosen when the new company has its own database and the
                    // old one either shares the main database or uses a different database name;
                    // otherwise the same-database variant runs. If the new company is not found,
                    // nothing is written and the Completed handler shows an error.
                    if (YeniSirket.DatabaseAyri == true)
                    {
                        if (EskiSirket.DatabaseAyri == true)
                        {

                            // For example, if both companies are separate and both name the same
                            // database, the same-database variant runs. If the names differ, the
                            // Db variant runs.
                            if (YeniSirket.DatabaseAdi == EskiSirket.DatabaseAdi)
                            {
                                MuhasebeAcilisFisiDevir();
                            }
                            else
                            {
                                MuhasebeAcilisFisiDevirDb();
                            }
                        }
                        else
                        {
                            MuhasebeAcilisFisiDevirDb();
                        }
                    }
                    else
                    {
                        MuhasebeAcilisFisiDevir();
                    }

                }
                else
                {
                    // The thrown message includes the code that was typed, so the user can see
                    // which company lookup failed.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }

            }

        private void backgroundWorkerMuhasebeAcilisFisi_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        private void backgroundWorkerMuhasebeAcilisFisi_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            // Shows the success message only if DevirHatasiGoster returns false, then re-enables
            // the opening voucher button.
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Muhasebe Açılış Fişi Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonMuhasebeAcilis.Enabled = true;
        }

        private void BackgroundworkerYedekleGeriYukle_DoWork(object sender, DoWorkEventArgs e)
        {
            // Step 1 of the chain: the backup sets DosyaYolu, the restore runs only when that path
            // is non-empty, then, after a restore that succeeded, the cleanup runs in worker 3.
            BackupDatabase(textBoxsqldatabase.Text, textBoxSqlUserName.Text, textBoxSqkUserpas.Text, textBoxSqlName.Text);
        }

        private void BackgroundworkerYedekleGeriYukle_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        private void BackgroundworkerYedekleGeriYukle_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // If the path is null or empty, the chain stops here without any message: no restore,
            // no cleanup and no shrink prompt.
            if (DosyaYolu!=null)
            {
                if (DosyaYolu!="")
                {
                    BackgroundworkerYedekleGeriYukle2.RunWorkerAsync();                
                }

            }
            
        }

        private void BackgroundworkerYedekleGeriYukle2_DoWork(object sender, DoWorkEventArgs e)
        {
            // The path is checked again inside the worker, so a restore never runs with an empty
            // path. In that case e.Result stays null.
            if (DosyaYolu != null)
            {
                if (DosyaYolu != "")
                {
                    // The value returned by SqlGeriYukle becomes e.Result. The Completed handler
                    // compares it with a boxed true.
                    e.Result = SqlGeriYukle(textEditYeniDatabaseAdi.Text, textBoxSqlName.Text, textBoxSqlUserName.Text, textBoxSqkUserpas.Text, DosyaYolu);
                }
            }
           
        }

        private void BackgroundworkerYedekleGeriYukle2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {

        }

        /// <summary>
        /// Step 3 starts only after a restore that succeeded; a failed restore has shown its error
        /// and turned the copy button back on.
        /// </summary>
        private void BackgroundworkerYedekleGeriYukle2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Equals(object, object) accepts a null Result. A missing or false result therefore
            // fails the test, and so does any error.
            if (e.Error == null && Equals(e.Result, true))
            {
                BackgroundworkerYedekleGeriYukle3.RunWorkerAsync();
            }
        }

       
        /// <summary>
        /// Bir sonraki bütçe döneminde kullanılmayacak verileri siler.
        /// Paralel çalıştırma ile performans optimize edildi.
        /// </summary>
        private void YeniDbdenHareketleriSil()
        {
            // Each setting is logged before connecting, so the log shows where a later connection
            // error came from.
            ListeyeEkle("SQL Sunucu: " + textBoxSqlName.Text);
            ListeyeEkle("SQL Kullanıcı: " + textBoxSqlUserName.Text);
            ListeyeEkle("Hedef Database: " + textEditYeniDatabaseAdi.Text);
            ListeyeEkle("Authentication: " + (FormMenu.SqlWindowsUserUse ? "Windows" : "SQL Server"));

            // Connection string oluştur (Windows Auth desteği ile)
            string connectionStringDelete = BuildConnectionString(textBoxSqlName.Text, textEditYeniDatabaseAdi.Text, textBoxSqlUserName.Text, textBoxSqkUserpas.Text);
            // This connection is only used to test that the database can be reached. The deletes
            // themselves use one connection per thread.
            SqlConnection conn = new SqlConnection(connectionStringDelete);

            // Bir kez bağlantı test et
            try
            {
                // ClearPool empties the pool for this connection string. The Open that follows
                // then makes a new physical connection instead of reusing a pooled one.
                SqlConnection.ClearPool(conn);
                conn.Open();
                ListeyeEkle("Yeni database'e bağlantı başarılı.");
            }
            catch (Exception ex)
            {
                ListeyeEkle("Yeni database'e bağlantı hatası: " + ex.Message);
                // The exception is rethrown to the worker 3 DoWork handler. That handler logs it,
                // shows it, and skips the company code update.
                throw;
            }

            // These values come from controls and this method runs on a worker thread, so each one
            // is read through Invoke on the UI thread.
            string dvrdsirketkod = (string)Invoke(new Func<string>(() => gridLookUpEditAktifSirket.EditValue.ToString()));
            string donem = (string)Invoke(new Func<string>(() => textEditYeniSirketNo.Text));
            string yil = (string)Invoke(new Func<string>(() => textEditYil.Text));

            var komutlar = new List<string>();
            // Style 103 reads the string as dd-mm-yyyy. With @yil set to 2024, the cutoff is 1
            // January 2024, and every row dated earlier is removed.
            komutlar.Add("delete from [Log] where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from ST_TABLO_LOGLARHATA where TARIH<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from BankaHareketleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from BankaFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from BelgeDetaylari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from Belgeler where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from BelgeMasrafDagitma where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            // Child tables without a date column are cleaned by orphan checks against their
            // parent. This only works once the parent delete has finished, so the loop below runs
            // them after all the other commands.
            komutlar.Add("delete from BelgeMasrafDagilimTablosu  where BelgeId not in(select BelgeId from Belgeler)");
            komutlar.Add("delete from BelgeMasrafDagitilanHizmetFaturalari  where BelgeId not in(select BelgeId from Belgeler)");
            komutlar.Add("delete from CariHareketFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from CariHareketleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from CekSenetBordrolari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from CekSenetHareketleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from DemirbasBelgeleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from DemirbasAmortisman where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from DisTicaretIhracatFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from DisTicaretIthalatFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from Efaturalar where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from EfaturalarGelen where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from EIrsaliyeler where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from EIrsaliyelerGelen where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from EMustahsilMakbuzu where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from EAdisyon where IssueDate<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from KrediKartHarcama where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from KrediKartHarcamaDetay where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from MalzemeFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from MalzemeSayimları where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from MalzemeSayimDetaylari  where SayimId not in(select Id from MalzemeSayimları)");
            komutlar.Add("delete from MuhasebeFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from MuhasebeFisDetaylari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from OdemeHareketleri where IslemTarihi<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from KasaFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from PersonelHareketFisleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from PersonelHareketleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from Siparisler where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from SiparisDetaylari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from Teklifler where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from TeklifDetaylari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from TeknikServisFisi where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from TeknikServisFisDetaylari  where FisId not in(select Id from TeknikServisFisi)");
            komutlar.Add("delete from Uretimler where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from UretimDetaylari  where UretimId not in(select UretimId from Uretimler)");
            komutlar.Add("delete from UretimDetaylariMasraflar  where UretimId not in(select UretimId from Uretimler)");
            komutlar.Add("delete from UretimIsEmirleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from UretimIsEmriDetaylari  where IsEmriId not in(select IsEmriId from UretimIsEmirleri)");
            komutlar.Add("delete from UretimIsEmriAsamalari  where IsEmriId not in(select IsEmriId from UretimIsEmirleri)");
            komutlar.Add("delete from UretimAsamalari  where IsEmriId not in(select IsEmriId from UretimIsEmirleri)");
            komutlar.Add("delete from YuklemeEmirleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from YuklemeemirDetaylari where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from YuklemeemirBelgeleri where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from BildirimMerkezi where Tarih<Convert(datetime,'01-01-' + @yil,103)");
            komutlar.Add("delete from Sirketler ");    
            // @sirketkod holds the company being transferred. These commands keep only that
            // company's rows in tables that have a SirketKodu column.
            komutlar.Add("Delete from Malzemeler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Belgeler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from BelgeDetaylari where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Cariler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from CariHareketleri where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from CariHareketFisleri where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Fiyatlar where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Efaturalar where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from EfaturalarGelen where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from EIrsaliyeler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from EIrsaliyelerGelen where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from CariSube where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Cekler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Senetler where SirketKodu<>@sirketkod ");
            komutlar.Add("Delete from Cekler where SirketKodu=@sirketkod ");
            komutlar.Add("Delete from Senetler where SirketKodu=@sirketkod ");
            komutlar.Add("Delete from CekSenetBordrolari where SirketKodu=@sirketkod ");
            komutlar.Add("Delete from CekSenetHareketleri where SirketKodu=@sirketkod ");


            // The commands run on up to 4 threads at once, so their order in the list is not their
            // execution order; the orphan checks ("not in") run as a second group, after the rest.
            // Each thread opens its own connection because a single SqlConnection cannot be shared
            // between threads.
            int toplamKomut = komutlar.Count;
            // sayac counts finished commands across all threads and is only changed inside the
            // lock below.
            int sayac = 0;
            object lockObj = new object();
            // The test connection is closed before the parallel loop starts, because none of the
            // threads use it.
            conn.Close();

            // Her thread kendi bağlantısını oluşturacak (max 4 paralel)
            foreach (var grup in komutlar.GroupBy(k => k.Contains(" not in(")).OrderBy(g => g.Key))
            Parallel.ForEach(grup, new ParallelOptions { MaxDegreeOfParallelism = 4 }, (sorgu) =>
            {
                try
                {
                    using (SqlConnection threadConn = new SqlConnection(connectionStringDelete))
                    {
                        // Each command opens and disposes its own connection, so at most four are
                        // open at a time.
                        threadConn.Open();
                        using (SqlCommand cmd = new SqlCommand())
                        {
                            // A CommandTimeout of 0 means the command waits without limit, so a
                            // large delete is never cut off by a timeout.
                            cmd.CommandTimeout = 0;
                            cmd.Connection = threadConn;
                            cmd.CommandText = sorgu;
                            // Both parameters are added to every command; a command that uses only
                            // one of them ignores the other.
                            cmd.Parameters.AddWithValue("@yil", yil);
                            cmd.Parameters.AddWithValue("@sirketkod", dvrdsirketkod);
                            cmd.ExecuteNonQuery();
                        }
                    }

                    // The lock keeps the counter, the percentage and the log line together for one
                    // command. Invoke then blocks inside the lock until the UI thread has updated
                    // the bar.
                    lock (lockObj)
                    {
                        sayac++;
                        // Multiplying by 100.0 avoids integer truncation before the division. With
                        // 70 commands, the 35th one to finish gives 50.
                        int yuzde = (int)((sayac * 100.0) / toplamKomut);
                        try
                        {
                            // Splitting on spaces puts the table name at index 2; for example,
                            // "delete from [Log] where ..." yields "[Log]". If that lookup or the
                            // UI update fails, the empty catch ignores it.
                            string[] parcalar = sorgu.Split(Convert.ToChar(" "));
                            string tabloAdi = parcalar[2];
                            ListeyeEkle(tabloAdi + " Güncelleştiriliyor... %" + yuzde.ToString());
                            Invoke(new Action(() => progressBarControl1.EditValue = yuzde));
                        }
                        catch { }
                    }
                }
                catch (Exception ex)
                {
                    // Errors saying a table does not exist are skipped silently. Any other error
                    // is shown for that command, and the other commands keep running.
                    if (!ex.Message.Contains("Invalid object name"))
                    {
                        Invoke(new Action(() => MessageBox.Show(sorgu + " \nSorgusunda Hata! :\n  " + ex.Message.ToString())));
                    }
                }
            });
        }

        /// <summary>
        /// Şirket kodlarını günceller ve bir sonraki dönem sadece aynı şirketler kalacak şekilde siler.
        /// Optimize edilmiş sürüm - progress bar, DataAdapter kullanımı ve ek loglar eklendi.
        /// </summary>
        private void SirketKodlariniGuncelle()
        {
            ListeyeEkle("Şirket kodları güncelleme işlemi başlıyor...");

            string connectionStringyeni = BuildConnectionString(textBoxSqlName.Text, textEditYeniDatabaseAdi.Text, textBoxSqlUserName.Text, textBoxSqkUserpas.Text);

            SqlConnection conna = new SqlConnection(connectionStringyeni);

            try
            {
                // As in the delete step, the pool is cleared so the Open makes a fresh connection
                // to the restored database.
                SqlConnection.ClearPool(conna);
                conna.Open();
                ListeyeEkle("Database bağlantısı açıldı.");
            }
            catch (Exception ex)
            {
                // A connection failure here is only logged, not rethrown. The catalog query below
                // then fails, the table list stays empty, and the method does nothing more than
                // log a count of 0.
                ListeyeEkle("Bağlantı hatası: " + ex.Message);
            }

            // This also runs on the worker thread, so, as in the delete step, the control values
            // are read through Invoke.
            string dvrdsirketkod = (string)Invoke(new Func<string>(() => gridLookUpEditAktifSirket.EditValue.ToString()));
            string yenisirketkod = (string)Invoke(new Func<string>(() => textEditYeniSirketNo.Text));

            ListeyeEkle("Eski şirket kodu: " + dvrdsirketkod + " → Yeni şirket kodu: " + yenisirketkod);

            // SirketNo ve SirketKodu alanları olan tüm tabloları bul
            string query = "select tab.name as table_name,     col.name as column_name,     t.name as data_type   from sys.tables as tab";
            query = query + "    inner join sys.columns as col  on tab.object_id = col.object_id";
            query = query + "    left join sys.types as t    on col.user_type_id = t.user_type_id";
            query = query + "\twhere col.name like 'SirketNo' or col.name like 'SirketKodu'";
            query = query + " order by table_name, column_id;";

            // DataAdapter kullanarak performansı artır
            SqlDataAdapter daTablolar = new SqlDataAdapter(query, conna);
            // A timeout of 0 removes the time limit, as in the delete commands.
            daTablolar.SelectCommand.CommandTimeout = 0;
            DataTable dtTablolar = new DataTable();
            try
            {
                try
                {
                    // If Fill fails, dtTablolar keeps no rows. The null Dispose in the finally
                    // block throws, and its own catch swallows that.
                    daTablolar.Fill(dtTablolar);
                }
                catch
                {
                    daTablolar = null;
                }
            }
            finally
            {
                try { daTablolar.Dispose(); } catch { }
                daTablolar = null;
            }

            // When toplamTablo is 0 the loop never runs, so the percentage below never divides by
            // zero.
            int toplamTablo = dtTablolar.Rows.Count;
            int siraTablo = 0;
            ListeyeEkle(string.Format("Toplam {0} tablo güncellenecek.", toplamTablo));

            // Her tabloyu güncelle
            foreach (DataRow dr in dtTablolar.Rows)
            {
                siraTablo++;
                // For example, the 3rd of 12 table-column pairs gives (3 × 100.0) / 12 = 25.
                int yuzde = (int)((siraTablo * 100.0) / toplamTablo);

                try
                {
                    string tabloAdi = dr[0].ToString();
                    string kolonAdi = dr[1].ToString();

                    // Şirket kodunu güncelle
                    SqlCommand sqlupd_s = new SqlCommand();
                    sqlupd_s.CommandTimeout = 0;
                    sqlupd_s.Connection = conna;
                    // Table and column names come from sys.columns and are joined into the text,
                    // while the two code values go in as parameters.
                    sqlupd_s.CommandText = "Update  " + tabloAdi + " Set " + kolonAdi + "=@yenisirketkod where " + kolonAdi + "=@eskisirketkod";
                    sqlupd_s.Parameters.AddWithValue("@yenisirketkod", yenisirketkod);
                    sqlupd_s.Parameters.AddWithValue("@eskisirketkod", dvrdsirketkod);
                    // With old code A and new code B, every A row in this column becomes B.
                    int updatedRows = sqlupd_s.ExecuteNonQuery();
                    sqlupd_s.Dispose();                    
                    // Adds half a second for each table-column pair; 40 pairs add about 20 seconds
                    // in total.
                    Thread.Sleep(500);

                    // Yeni şirkete ait olmayan verileri sil
                    SqlCommand sqlupddel = new SqlCommand();
                    sqlupddel.CommandTimeout = 0;
                    sqlupddel.Connection = conna;
                    // After the update, any row whose code is not B is deleted, including rows
                    // left from other companies. Under SQL comparison rules, rows where the column
                    // is NULL do not match <> and are kept.
                    sqlupddel.CommandText = "Delete  from  " + tabloAdi + " where " + kolonAdi + "<>@yenisirketkod";
                    sqlupddel.Parameters.AddWithValue("@yenisirketkod", yenisirketkod);
                    int deletedRows = sqlupddel.ExecuteNonQuery();
                    sqlupddel.Dispose();

                    // Log ve progress güncelle
                    try
                    {
                        // The counts are added to the log line only when at least one row was
                        // updated or deleted.
                        string logDetay = (updatedRows > 0 || deletedRows > 0) ? string.Format(" ({0} güncellendi, {1} silindi)", updatedRows, deletedRows) : "";
                        ListeyeEkle(string.Format("[{0}/{1}] {2} %", siraTablo, toplamTablo, tabloAdi) + yuzde.ToString() + logDetay);
                        Invoke(new Action(() => progressBarControl1.EditValue = yuzde));
                    }
                    catch { }
                }
                catch (Exception ex)
                {
                    // An error on one table shows its message, and the loop moves on to the next
                    // table.
                    MessageBox.Show(ex.Message.ToString());
                }

            }

            try
            {
                // The single connection used for every table is closed here; any error while
                // closing is ignored.
                conna.Close();
            }
            catch { }
        }


        /// <summary>
        /// Aktif şirket değiştiğinde database adını otomatik günceller
        /// </summary>
        private void gridLookUpEditAktifSirket_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // A null EditValue or an unknown company throws here, and the empty catch leaves
                // the fields as they were.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    FormMenu.AktifSirket = db.Sirketler.Where(s => s.SirketKodu == deviredileceksirket).FirstOrDefault();
                    // The database name field is only filled when the company is marked as having
                    // a separate database. Otherwise textBoxsqldatabase keeps its previous text.
                    if (FormMenu.AktifSirket.DatabaseAyri != null)
                    {
                        if (FormMenu.AktifSirket.DatabaseAyri == true)
                        {
                            FormMenu.SqlDatabaseName = FormMenu.AktifSirket.SqlDatabaseName;
                            textBoxsqldatabase.Text = FormMenu.SqlDatabaseName;
                        }
                    }
                }
            }
            catch { }
        }

        private void FormDevir_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closing this form ends the whole application, not just the form.
            Application.Exit();
        }

        private void BackgroundworkerYedekleGeriYukle3_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The delete step always runs before the company code update, because the second
                // step depends on data the first one has already cleared.
                ListeyeEkle("Delete işlemleri başlatılıyor...");
                YeniDbdenHareketleriSil();

                ListeyeEkle("Şirket kodları güncelleniyor...");
                SirketKodlariniGuncelle();

                ListeyeEkle("İşlemler tamamlandı.");
            }
            catch (Exception ex)
            {
                ListeyeEkle("HATA: " + ex.Message);
                // Because every exception is caught here, e.Error in RunWorkerCompleted is null.
                // The next handler therefore runs even when these steps failed.
                Invoke(new Action(() => FormMesaj.ShowBox("İşlem sırasında hata: " + ex.Message, "Hata", FormMesaj.MesajTuru.Hata)));
            }
        }

        private void BackgroundworkerYedekleGeriYukle3_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // This runs on the UI thread after step 3 and re-enables the copy button once it
            // returns.
            SirketKopyalaDbDevri();
            ListeyeEkle("Yeni Database Sirket Kopyalama Tamamlandı.");
            simpleButtonSirketKopyala.Enabled = true;

            // Shrink işlemi sor
            string result = FormMesaj.ShowBox("Devir işlemi tamamlandı!\n\nSilinen veriler nedeniyle database boyutunu küçültmek için\nSHRINK işlemi yapmak ister misiniz?\n\n(Bu işlem birkaç dakika sürebilir)",
                "Database Shrink", 999, System.Drawing.Color.Blue, "Evet", "Hayır", FormMesaj.MesajTuru.Soru);

            // Only a result of "1" starts the shrink; any other answer skips it.
            if (result == "1")
            {
                try
                {
                    ListeyeEkle("Database SHRINK işlemi başlatılıyor...");
                    // The shrink connects to the new database, the same one the delete and update
                    // steps worked on.
                    string connShrink = BuildConnectionString(textBoxSqlName.Text, textEditYeniDatabaseAdi.Text, textBoxSqlUserName.Text, textBoxSqkUserpas.Text);
                    using (SqlConnection shrinkConn = new SqlConnection(connShrink))
                    {
                        shrinkConn.Open();
                        // The name is put inside square brackets, with each ] doubled. A name such
                        // as a]b becomes [a]]b], which SQL Server reads as one identifier.
                        using (SqlCommand cmdShrink = new SqlCommand("DBCC SHRINKDATABASE ([" + textEditYeniDatabaseAdi.Text.Replace("]", "]]") + "])", shrinkConn))
                        {
                            // Shrinking can take minutes, so the timeout is turned off.
                            cmdShrink.CommandTimeout = 0;
                            cmdShrink.ExecuteNonQuery();
                        }
                        ListeyeEkle("Database SHRINK işlemi tamamlandı.");

                        // Boyut kontrolü
                        using (SqlCommand cmdSize = new SqlCommand("SELECT SUM(size * 8 / 1024) as SizeMB FROM sys.database_files", shrinkConn))
                        {
                            var result2 = cmdSize.ExecuteScalar();
                            // ExecuteScalar can return null or DBNull, and the size is logged only
                            // when a real value comes back.
                            if (result2 != null && result2 != DBNull.Value)
                            {
                                ListeyeEkle(string.Format("Yeni database boyutu: {0} MB", result2));
                            }
                        }
                    }
                    // This success message is shown only after both the shrink and the size query
                    // have finished without an exception.
                    FormMesaj.ShowBox("Database SHRINK işlemi başarıyla tamamlandı!", "Başarılı", FormMesaj.MesajTuru.Ok);
                }
                catch (Exception ex)
                {
                    ListeyeEkle("SHRINK hatası: " + ex.Message);
                    // A shrink failure is logged and shown, but it does not undo the transfer that
                    // has already finished.
                    FormMesaj.ShowBox("SHRINK işlemi sırasında hata oluştu:\n" + ex.Message, "Hata", FormMesaj.MesajTuru.Hata);
                }
            }
        }

        private void simpleButtonAracOlustur_Click(object sender, EventArgs e)
        {
            // Runs the copy step straight away on the UI thread, without the backup, restore and
            // cleanup chain.
            SirketKopyalaDbDevri();
        }

        private void textEditYeniSirketNo_EditValueChanged(object sender, EventArgs e)
        {
            try
            { 
                // Every edit writes the current text to the registry value DevirYeniSirket. Any
                // write error is ignored.
                regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "DevirYeniSirket", textEditYeniSirketNo.Text);
            }
            catch
            {
            }
            
        }

        private void textEditYil_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The year is saved the same way under DevirYil, so the value is stored again on
                // every change.
                regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "DevirYil", textEditYil.Text);
            }
            catch
            {
            }
        }

        private void textEditYeniDatabaseAdi_EditValueChanged(object sender, EventArgs e)
        {
            try
            {
                // The new database name is saved under DevirYeniDatabase on every edit.
                regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "DevirYeniDatabase", textEditYeniDatabaseAdi.Text);
            }
            catch
            {
            }
            
        }

        private void checkEditFarkliDbOlacak_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // The checkbox is saved as the string "1" when checked and "0" when cleared.
                if (checkEditFarkliDbOlacak.Checked == true)
                {
                    regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "DevirFarkliDbOlacak", "1");
                }
                else
                {
                    regeditislem.reg_yaz("Software\\Evrorel\\ErpEntity", "DevirFarkliDbOlacak", "0");
                }
            }
            catch
            {
            }
           
        }

        private void simpleButtonEmanet_Click(object sender, EventArgs e)
        {
            // Uses the same three checks, in the same order, as the account plan button.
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
                // The button is disabled before the transfer, and the transfer then runs directly
                // on the UI thread instead of in a BackgroundWorker.
                simpleButtonEmanet.Enabled = false;
                using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
                {
                    string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                    string yenisirketkodu = textEditYeniSirketNo.Text;

                    Sirketler YeniSirket = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                    Sirketler EskiSirket = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();

                    // If the new company code is not found, nothing runs and no message is shown.
                    if (YeniSirket != null)
                    {
                        // The choice between the same-database and Db variants follows the same
                        // rules as the opening voucher worker.
                        if (YeniSirket.DatabaseAyri == true)
                        {
                            if (EskiSirket.DatabaseAyri == true)
                            {
                                if (YeniSirket.DatabaseAdi == EskiSirket.DatabaseAdi)
                                {
                                    EmanetDevir();
                                }
                                else
                                {
                                    EmanetDevirDb();
                                }
                            }
                            else
                            {
                                EmanetDevirDb();
                            }
                        }
                        else
                        {
                            EmanetDevir();
                        }
                    }
                }
            }
        }
    }
}
