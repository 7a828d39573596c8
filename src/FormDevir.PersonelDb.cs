/*
 * Carries each employee's running balance from one database into another as a single opening
 * voucher dated at the start of the chosen year. Two contexts are involved: db is repointed at the
 * database named in textEditYeniDatabaseAdi and receives all writes, and db2 is repointed at
 * textBoxsqldatabase and supplies the source employees and their movements. The voucher is saved
 * first, then one line per employee with a nonzero balance is added. A second save writes those
 * lines together with the voucher's total. Progress goes to backgroundWorkerPersonel and messages
 * go to ListeyeEkle.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Linq.Expressions;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {

        private void PersonelDevriDb()
        {
            int varsayilanKur = 1;
            // The active company lookup must have a value, because calling ToString on a null
            // EditValue throws before anything is read or written.
            var sirketBilgisi = new
            {
                deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString(),
                yenisirketkodu = textEditYeniSirketNo.Text
            };

            int yil = DateTime.Now.Year;
            try
            {
                // If the year box does not hold a valid integer, the conversion throws and the
                // current year is kept, so "abc" behaves like leaving the box unchanged.
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch { }

            using ErpEntityLibrary.Erp_EntitiyEntities db = new ErpEntityLibrary.Erp_EntitiyEntities();
            string connection = db.Database.Connection.ConnectionString;
            // Regex matching is case-sensitive, so two patterns cover both spellings of the
            // keyword. Each replaces only the database name after it: "initial catalog=A;" with
            // the box holding B becomes "initial catalog=B;".
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
            System.Text.RegularExpressions.Regex regex5 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
            string newConnectionString = regex.Replace(connection, textEditYeniDatabaseAdi.Text);
            newConnectionString = regex5.Replace(newConnectionString, textEditYeniDatabaseAdi.Text);
            // From here db targets the new database, so every record added below is written there.
            db.Database.Connection.ConnectionString = newConnectionString;

            using ErpEntityLibrary.Erp_EntitiyEntities db2 = new ErpEntityLibrary.Erp_EntitiyEntities();
            string connection2 = db2.Database.Connection.ConnectionString;
            System.Text.RegularExpressions.Regex regex22 = new System.Text.RegularExpressions.Regex(@"(?<=initial catalog=)\w+");
            System.Text.RegularExpressions.Regex regex52 = new System.Text.RegularExpressions.Regex(@"(?<=Initial Catalog=)\w+");
            string newConnectionString2 = regex22.Replace(connection2, textBoxsqldatabase.Text);
            newConnectionString2 = regex52.Replace(newConnectionString2, textBoxsqldatabase.Text);
            // From here db2 targets the source database, so every balance is read from there.
            db2.Database.Connection.ConnectionString = newConnectionString2;



            using (ErpEntityLibrary.Erp_EntitiyEntities db3 = new ErpEntityLibrary.Erp_EntitiyEntities())
            {
                // This date is the cutoff for balances, since only movements strictly before it
                // count. It is also the date given to the voucher and to each line.
                var yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                // The query is deferred, so both Count() and the foreach below run it against db2.
                var islenecekkayitlar = db2.Personel.Where(personel => personel.SirketKodu == sirketBilgisi.deviredileceksirket).Select(
                    personel => new
                    {
                        personel.Aciklama,
                        personel.Adi,
                        personel.Adres,
                        personel.Aktif,
                        personel.PersonelId,
                        personel.Kodu
                    });
                // The bar maximum equals the number of employees, and ReportProgress sends the
                // running count, so the bar reaches full only when every employee has been
                // handled. The bar is set on the UI thread.
                int personelSayisi = islenecekkayitlar.Count();
                Invoke(new Action(() => progressBarControl1.Properties.Maximum = personelSayisi));

                ErpEntityLibrary.PersonelHareketFisleri yenikayit = new ErpEntityLibrary.PersonelHareketFisleri();
                // The voucher number is read from the new database's counter for this module and
                // type 90, and the counter is then advanced. Turu is set to the same 90 below.
                yenikayit.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Personel, 90, textEditYeniDatabaseAdi.Text);
                Erp.YeniKayitNumaraArtir(Erp.Modul.Personel, 90, textEditYeniDatabaseAdi.Text);
                yenikayit.Aciklama = yilbasi.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                yenikayit.BelgeNo = "";
                // This takes the first department of the new company in the new database. If that
                // company has none there, the voucher gets no department.
                yenikayit.BolumKodu = db.Bolumler.Where(f => f.SirketKodu == sirketBilgisi.yenisirketkodu).FirstOrDefault()?.BolumKodu;
                yenikayit.PlasiyerId = 0;
                yenikayit.Tutar = 0;
                yenikayit.Durumu = 0;
                yenikayit.Ozelkod = "Devir";
                yenikayit.SirketKodu = sirketBilgisi.yenisirketkodu;
                yenikayit.Tarih = yilbasi;
                yenikayit.Turu = 90;
                yenikayit.GizliBelge = false;

                db.PersonelHareketFisleri.Add(yenikayit);
                // Saving here gives yenikayit.ID its stored value before any line copies it into
                // HareketBelgeId.
                db.SaveChanges();

                decimal fistutari = 0;
                int islemsayaci = 0;
                foreach (var personel in islenecekkayitlar)
                {

                    var personelhareketleri = db2.PersonelHareketleri.Where(har => har.PersonelId == personel.PersonelId && har.Tarih < yilbasi);
                    decimal bakiye = 0;
                    // Reading .Value on a null Borc or Alacak throws, and the empty catches turn
                    // that into "counts as zero". For example, Borc 100 with Alacak null adds 100.
                    foreach (ErpEntityLibrary.PersonelHareketleri hareket in personelhareketleri)
                    {
                        try
                        {
                            bakiye += hareket.Borc.Value;
                        }
                        catch { }
                        try
                        {
                            bakiye -= hareket.Alacak.Value;
                        }
                        catch { }
                    }
                    try
                    {


                        // An employee whose debits and credits cancel out gets no line, but still
                        // advances the progress count.
                        if (bakiye != 0)
                        {


                            // The employee is matched by ID in the new company first and by code
                            // second. If neither matches, p is null and the catch below reports and
                            // skips this employee.
                            var p = db.Personel.Where(c => c.PersonelId == personel.PersonelId && c.SirketKodu == sirketBilgisi.yenisirketkodu).FirstOrDefault();
                            if (p == null)
                            {
                                p = db.Personel.Where(c => c.Kodu == personel.Kodu && c.SirketKodu == sirketBilgisi.yenisirketkodu).FirstOrDefault();
                            }

                            ErpEntityLibrary.PersonelHareketleri yenipersonelhareketi = new ErpEntityLibrary.PersonelHareketleri();
                            yenipersonelhareketi.HareketBelgeId = yenikayit.ID;
                            yenipersonelhareketi.HareketModul = (int)Erp.Modul.Personel;
                            yenipersonelhareketi.KayitTarihi = DateTime.Now;
                            yenipersonelhareketi.PlasiyerId = yenikayit.PlasiyerId;
                            yenipersonelhareketi.PersonelId = p.PersonelId;
                            yenipersonelhareketi.Tarih = yenikayit.Tarih;
                            yenipersonelhareketi.No = yenikayit.No;
                            yenipersonelhareketi.Turu = yenikayit.Turu;
                            yenipersonelhareketi.SirketKodu = yenikayit.SirketKodu;
                            yenipersonelhareketi.BolumKodu = yenikayit.BolumKodu;
                            yenipersonelhareketi.Aciklama = yenikayit.Aciklama;

                            // The sign picks the side. A balance of 250 gives Borc 250 and Alacak
                            // 0, and a balance of -80 gives Alacak 80 and Borc 0.
                            if (bakiye > 0)
                            {
                                yenipersonelhareketi.Borc = bakiye;
                                yenipersonelhareketi.Alacak = 0;
                            }
                            else
                            {
                                yenipersonelhareketi.Alacak = bakiye * -1;
                                yenipersonelhareketi.Borc = 0;
                            }

                            yenipersonelhareketi.DovizTuru = (int)ErpEntityLibrary.DovizTipi.TL;
                            // One side is always zero, so Tutar is the absolute balance, for
                            // example 80 in the credit case.
                            yenipersonelhareketi.Tutar = yenipersonelhareketi.Borc + yenipersonelhareketi.Alacak;
                            // DovizTuru was set to TL just above, so this branch runs for every
                            // line: the foreign amount equals Tutar and the rate is varsayilanKur,
                            // which is 1.
                            if (yenipersonelhareketi.DovizTuru == (int)ErpEntityLibrary.DovizTipi.TL)
                            {
                                yenipersonelhareketi.DovizTutar = yenipersonelhareketi.Tutar;
                                yenipersonelhareketi.DovizKuru = varsayilanKur;
                            }
                            // Because bakiye is nonzero here, exactly one branch applies: debit
                            // lines get Cikis and credit lines get Giris.
                            if (yenipersonelhareketi.Borc > 0)
                            {
                                yenipersonelhareketi.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                            }
                            else if (yenipersonelhareketi.Alacak > 0)
                            {
                                yenipersonelhareketi.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                            }

                            db.PersonelHareketleri.Add(yenipersonelhareketi);
                            // The total adds absolute amounts, so a debit line of 250 and a credit
                            // line of 80 give a voucher total of 330.
                            fistutari += yenipersonelhareketi.Tutar.Value;
                        }
                    }
                    catch (Exception ex)
                    {
                        // The exception can come from a null p or from reading the balance side.
                        // The line is not added in that case, and the loop moves on to the next
                        // employee.
                        ListeyeEkle("Hata : " + personel.Kodu + " Kodlu Personel Devredilemedi ! " + ex.Message);
                    }
                    islemsayaci += 1;
                    // The count rises once per employee, whether that employee was written,
                    // skipped for a zero balance, or failed.
                    backgroundWorkerPersonel.ReportProgress(islemsayaci);
                }
                // Lines are only added in memory inside the loop and are written together in this
                // single save, with the voucher's total.
                yenikayit.Tutar = fistutari;
                db.SaveChanges();

                ListeyeEkle("Personel Kayıtları Devredildi.");
                System.Threading.Thread.Sleep(1000);
            }


        }
    }
}
