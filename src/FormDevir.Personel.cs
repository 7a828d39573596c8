/*
 * Carries each employee's balance from the company chosen in gridLookUpEditAktifSirket into the
 * new company code as an opening entry for the year typed in textEditYil. One voucher header is
 * created and saved first. Each source employee's movements are then summed as debit minus credit,
 * and every nonzero balance becomes one movement on the matching employee of the new company.
 * Those movements are saved in a second call together with the header's total. Progress goes to
 * backgroundWorkerPersonel with one step per employee, and messages go through ListeyeEkle.
 */
using Kutuphanem;
using System;
using System.Linq;
using System.Windows.Forms;
using ErpEntityLibrary;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        void PersonelDevri()
        {
            // Rate written as DovizKuru on every movement, since all of them are TL.
            int tlkuru = 1;
            var f = new
            {
                deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString(),
                yenisirketkodu = textEditYeniSirketNo.Text
            };
            // Defaults to the current year. If textEditYil is empty or not a number,
            // Convert.ToInt32 throws, the exception is swallowed and this value stays.
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch (Exception exp)
            { }

            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // Dates the header and every movement, and its long date form goes into the
                // description.
                DateTime tarih = tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                // A deferred query that runs once for Count and again for the foreach below.
                var lstPersonel = from personel in db.Personel where personel.SirketKodu == f.deviredileceksirket select new { personel.Aciklama, personel.Adi, personel.Adres, personel.Aktif, personel.PersonelId, personel.Kodu };
                // The bar is set on the UI thread.
                int personelSayisi = lstPersonel.Count();
                Invoke(new Action(() => progressBarControl1.Properties.Maximum = personelSayisi));
                var p = new PersonelHareketFisleri();
                // The number is read first and then incremented for the Personel module, type 90,
                // in the database named in textEditYeniDatabaseAdi, so the next voucher of this
                // type gets the following number.
                p.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Personel, 90, textEditYeniDatabaseAdi.Text);
                Erp.YeniKayitNumaraArtir(Erp.Modul.Personel, 90, textEditYeniDatabaseAdi.Text);
                p.Aciklama = tarih.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                p.BelgeNo = "";
                // A new company without a department gets the voucher without one.
                p.BolumKodu = db.Bolumler.Where(b => b.SirketKodu == f.yenisirketkodu).FirstOrDefault()?.BolumKodu;
                p.PlasiyerId = 0;
                // Starts at zero and is replaced by the summed total before the second save.
                p.Tutar = 0;
                p.Durumu = 0;
                p.Ozelkod = "Devir";
                p.SirketKodu = f.yenisirketkodu;
                p.Tarih = tarih;
                p.Turu = 90;
                p.GizliBelge = false;
                db.PersonelHareketFisleri.Add(p);
                // Saved before the loop so the movements can point to it through p.ID.
                db.SaveChanges();

                decimal fistutari = 0;
                int say = 0;
                foreach (var personel in lstPersonel)
                {


                    {
                        // Filtered only by employee ID, so all of that employee's movements count
                        // toward the balance.
                        var lstPersonelHareketleri = from hareket in db.PersonelHareketleri where hareket.PersonelId == personel.PersonelId select hareket;


                        decimal bakiye = 0;
                        {
                            foreach (var personelhareketi in lstPersonelHareketleri)
                            {
                                // A null Borc makes the cast throw, and the empty catch skips that
                                // side. For example, Borc 100 and Alacak null add 100.
                                try
                                {
                                    bakiye += (decimal)personelhareketi.Borc;
                                }
                                catch (Exception exp)
                                { }
                                try
                                {
                                    bakiye -= (decimal)personelhareketi.Alacak;
                                }
                                catch (Exception exp)
                                { }

                            }
                        }
                        try
                        {
                            // A zero balance adds no movement but still counts as a progress step.
                            if (bakiye != 0)
                            {
                                // Looks first for the new-company employee whose DevirId points to
                                // this one, and falls back to the same Kodu in the new company.
                                var personeldevir = db.Personel.Where(c => c.DevirId == personel.PersonelId && c.SirketKodu == f.yenisirketkodu).FirstOrDefault();
                                if (personeldevir == null)
                                {
                                    personeldevir = db.Personel.Where(c => c.Kodu == personel.Kodu && c.SirketKodu == f.yenisirketkodu).FirstOrDefault();
                                }
                                var ph = new PersonelHareketleri();
                                ph.HareketBelgeId = p.ID;
                                ph.HareketModul = (int)Erp.Modul.Personel;
                                ph.KayitTarihi = DateTime.Now;
                                ph.PlasiyerId = p.PlasiyerId;
                                {
                                    // If neither match is found this throws; the catch below
                                    // reports it, and that employee gets no entry.
                                    ph.PersonelId = personeldevir.PersonelId;
                                }
                                ph.Tarih = p.Tarih;
                                ph.No = p.No;
                                ph.Turu = p.Turu;
                                ph.SirketKodu = p.SirketKodu;
                                ph.BolumKodu = p.BolumKodu;
                                ph.Aciklama = p.Aciklama;
                                // The sign picks the side. For example, a balance of -250 gives
                                // Alacak 250 and Borc 0.
                                if (bakiye > 0)
                                {
                                    ph.Borc = bakiye;
                                    ph.Alacak = 0;
                                }
                                else
                                {
                                    ph.Alacak = bakiye * -1;
                                    ph.Borc = 0;
                                }


                                ph.DovizTuru = (int)DovizTipi.TL;

                                // One side is always zero, so Tutar is the absolute balance.
                                ph.Tutar = ph.Borc + ph.Alacak;
                                if (ph.DovizTuru == (int)DovizTipi.TL)
                                {
                                    ph.DovizTutar = ph.Tutar;
                                    ph.DovizKuru = tlkuru;
                                }
                                // Debit balances are marked Cikis and credit balances Giris, while
                                // a zero-amount entry cannot reach here.
                                if (ph.Borc > 0)
                                {
                                    ph.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                                }
                                else if (ph.Alacak > 0)
                                {
                                    ph.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                                }




                                db.PersonelHareketleri.Add(ph);

                                // Sums absolute values, so balances of +100 and -250 give a header
                                // total of 350.
                                fistutari += (decimal)ph.Tutar;


                            }
                        }
                        catch (Exception ex)
                        {
                            ListeyeEkle("Hata : " + personel.Kodu + " Kodlu Personel Devredilemedi ! " + ex.Message);
                        }
                        // Counts every employee, including skipped and failed ones, so the count
                        // can reach the Maximum set above.
                        say++;
                        backgroundWorkerPersonel.ReportProgress(say);
                    }
                }
                // Movements are saved together here, with the header's total; the header saved
                // earlier stays even if this fails.
                p.Tutar = fistutari;
                db.SaveChanges();

                ListeyeEkle("Personel Kayıtları Devredildi.");
                // Pauses one second after the final message before the context is disposed.
                System.Threading.Thread.Sleep(1000);
            }
        }
    }
}
