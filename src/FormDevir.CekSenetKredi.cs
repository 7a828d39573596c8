/*
 * Carries the open cheques, promissory notes and unclosed loans of the company picked in
 * gridLookUpEditAktifSirket over to the code typed in textEditYeniSirketNo, and builds opening
 * vouchers with their current-account lines. A record already moved to the new company keeps the
 * old row's id in DevirId. Each transfer therefore finds a new id by matching DevirId plus the new
 * company code, and leaves the field as it was when nothing matches. Opening entries need a set
 * order: FisOlusturYeni saves a zero-total voucher, CariDevirHareketiOlustur builds lines from its
 * ID, and FisToplamGuncelle writes the final total. Progress and per-record errors go to
 * ListeyeEkle.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Transactions;

using ErpEntityLibrary;

using Kutuphanem;
namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Sets the final total of a saved voucher. If FisId does not exist, fis is null and the
        /// assignment throws. database names the new company's own database, null the default one.
        /// </summary>
        void FisToplamGuncelle(int FisId, decimal Toplam, string database = null)
        {
            using (Erp_EntitiyEntities db = DevirContext(database))
            {
                CariHareketFisleri fis = db.CariHareketFisleri.Where(f => f.ID == FisId).FirstOrDefault();
                {
                    fis.Tutar = Toplam;
                    // Only Tutar is changed on the tracked voucher, so this save updates just that
                    // value.
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Creates and saves a type 90 opening voucher with a zero total. FisToplamGuncelle fills
        /// the total in later. The record number is read and then incremented in the new database,
        /// so two runs at once can get the same number. database names the new company's own
        /// database, null the default one.
        /// </summary>
        CariHareketFisleri FisOlusturYeni(DateTime yilbasi ,string yenisirketkodu, string database = null)
        {
            using (Erp_EntitiyEntities db = DevirContext(database))
            {
                CariHareketFisleri fis = new CariHareketFisleri();
                {
                    // The number comes from the numbering of the database named in
                    // textEditYeniDatabaseAdi, even when database is null and the voucher itself
                    // goes to the default database.
                    fis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Cari,90,textEditYeniDatabaseAdi.Text);
                    Erp.YeniKayitNumaraArtir(Erp.Modul.Cari, 90, textEditYeniDatabaseAdi.Text);
                    fis.Aciklama = yilbasi.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                    fis.BelgeNo = "";
                    // Takes the first department of the new company. If the company has none,
                    // the voucher gets none.
                    fis.BolumKodu = db.Bolumler.Where(f => f.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu;
                    fis.PlasiyerId = 0;
                    fis.Tutar = 0;
                    fis.Durumu = 0;
                    fis.Ozelkod = "Devir";
                    fis.SirketKodu = yenisirketkodu;
                    fis.Tarih = yilbasi;
                    fis.Turu = 90;
                    fis.GizliBelge = false;
                    fis.EklemeZamani = DateTime.Now;
                    // The audit fields come from FormMenu.AktifKullanici, so it must be set before
                    // a voucher is created.
                    fis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                    fis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                    fis.AcilisKaydi = true;
                    db.CariHareketFisleri.Add(fis);
                    db.SaveChanges();
                }
                // fis is returned after saving, so callers can put its ID into each line's
                // HareketBelgeId.
                return fis;
            }
        }
        /// <summary>
        /// Builds one current-account line under voucher fis and returns it unsaved, for the caller
        /// to add and save. It copies the voucher's type, company, department, salesperson, secrecy
        /// flag and number. TryTutar goes to Borc when borc is true and to Alacak otherwise, with
        /// the other side zero. Tutar therefore equals TryTutar, and AcikTutar starts at the full
        /// amount. The Tarih argument replaces the voucher date only when the third entry (index 2)
        /// of comboBoxEditcaridevirtipi is selected.
        /// </summary>
        CariHareketleri CariDevirHareketiOlustur(CariHareketFisleri fis, DateTime Tarih, DateTime Vade, int CariId, bool borc, string No, string Aciklama, decimal DovizTutar, decimal TryTutar, short DovizTuru, decimal DovizKuru)
        {
            {
                CariHareketleri ch = new CariHareketleri();
                ch.CariId = CariId;
                ch.HareketBelgeId = fis.ID;
                ch.GizliBelge = fis.GizliBelge;
                ch.HareketModul = (int)Erp.Modul.Cari;
                ch.KayitTarihi = DateTime.Now;
                ch.PlasiyerId = fis.PlasiyerId;
                ch.Tarih = fis.Tarih;
                ch.BelgeOzelKodu = Tarih.ToShortDateString();
                if (comboBoxEditcaridevirtipi.SelectedIndex == 2)
                {
                    ch.Tarih = Tarih;
                }
                ch.No = No;
                ch.Turu = fis.Turu;
                ch.SirketKodu = fis.SirketKodu;
                ch.BolumKodu = fis.BolumKodu;
                ch.Aciklama = Aciklama;
                if (borc)
                {
                    ch.Borc = TryTutar;
                    ch.Alacak = 0;
                }
                else
                {
                    ch.Alacak = TryTutar;
                    ch.Borc = 0;
                }
                ch.AcikTutar = TryTutar;
                ch.DovizKuru = DovizKuru;
                ch.DovizTuru = DovizTuru;
                ch.DovizTutar = DovizTutar;
                // BelgeOzelKodu ends up as the voucher's Ozelkod, so the date text set from Tarih
                // earlier does not survive.
                ch.BelgeOzelKodu = fis.Ozelkod;
                ch.BelgeNo = fis.No;
                ch.AmbarId = -1;
                // Example: borc true and TryTutar 250 give Borc 250, Alacak 0 and Tutar 250, and
                // the line is marked Cikis below.
                ch.Tutar = ch.Borc + ch.Alacak;
                try
                {
                    ch.Vade = Vade;
                }
                catch
                {
                    ch.Vade = ch.Tarih;
                }
                // A debit line is Cikis and a credit line is Giris. When neither Borc nor Alacak
                // is positive (a zero or negative TRY amount), a positive DovizTutar gives Giris
                // and anything else gives Cikis.
                if(ch.Borc>0)
                {
                    ch.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                }
                else if(ch.Alacak>0)
                {
                    ch.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                }
                else if(ch.DovizTutar > 0)
                {
                    ch.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                }
                else
                {
                    ch.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
                }
                return ch;
            }
        }
        /// <summary>
        /// Copies cheques of the source company with status 0 to 5 into the new company inside the
        /// default database. Each copy is added to the same context that reads the originals, and
        /// all copies are saved at once at the end.
        /// </summary>
        private void CekDevir()
        {
            try
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int yil = DateTime.Now.Year;
                try
                {
                    // An empty or non-numeric year leaves the current year in place.
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch
                {

                }
                using (Erp_EntitiyEntities emi = new Erp_EntitiyEntities())
                {
                    DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                    short[] durumkodlari = { 0,1,2,3,4,5 };
                    // Only status codes 0 to 5 are carried. The filter runs in the query, and the
                    // cast lets the short array match Durumu.
                    IQueryable<Cekler> sorgu = emi.Cekler.Where(c => c.SirketKodu == deviredileceksirket && durumkodlari.Contains((short)c.Durumu));
                    int i = 0;
                    foreach (Cekler cek in sorgu)
                    {
                        try
                        {
                            Cekler ch = new Cekler();
                            ch.Tur = cek.Tur;
                            ch.No = cek.No;
                            ch.SirketKodu = yenisirketkodu;
                            ch.Vade = cek.Vade;
                            ch.Ozelkod = cek.Ozelkod;
                            ch.Tutar = cek.Tutar;
                            ch.DovizTutari = cek.DovizTutari;
                            ch.DovizTuru = cek.DovizTuru;
                            ch.SeriNo = cek.SeriNo;
                            ch.Banka = cek.Banka;
                            try
                            {
                                // When no bank account of the new company carries this old id in
                                // DevirId, b is null. The empty catch then swallows the error, and
                                // BankaId stays at the value a new Cekler has.
                                BankaHesaplari b = emi.BankaHesaplari.Where(h => h.DevirId == cek.BankaId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                                ch.BankaId = b.ID;
                            }
                            catch
                            {

                            }
                            ch.BankaHesapNo = cek.BankaHesapNo;
                            ch.BankaIBAN = cek.BankaIBAN;
                            ch.BorcluAdi = cek.BorcluAdi;
                            ch.BorcluVergiNoTckNo = cek.BorcluVergiNoTckNo;
                            ch.Aciklama = cek.Aciklama;
                            ch.Durumu = cek.Durumu;
                            ch.Ciro = cek.Ciro;
                            ch.OdemeYeri = cek.OdemeYeri;
                            ch.Resim = cek.Resim;
                            try
                            {
                                // The collection bank account and, below, the giving and receiving
                                // current accounts are remapped the same way, with the same silent
                                // fallback.
                                BankaHesaplari ban = emi.BankaHesaplari.Where(h => h.DevirId == cek.TahsileCikilanBankaHesapId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                                ch.TahsileCikilanBankaHesapId = ban.ID;
                            }
                            catch
                            {

                            }

                            try
                            {
                                Cari ver = emi.Cariler.Where(h => h.DevirId == cek.VerenCariId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                                ch.VerenCariId = ver.CariId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                Cari ver = emi.Cariler.Where(h => h.DevirId == cek.VerilenCariId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                                ch.VerilenCariId = ver.CariId;
                            }
                            catch
                            {
                            }
                            // DevirId keeps the source cheque's Id, which is what later lookups
                            // match to find this copy.
                            ch.DevirId = cek.Id;
                            ch.ProjeId = cek.ProjeId;
                            // The audit fields are copied from the source cheque rather than
                            // stamped with the current user.
                            ch.EkleyenKullaniciAdiSoyadi = cek.EkleyenKullaniciAdiSoyadi;
                            ch.EkleyenKullaniciId = cek.EkleyenKullaniciId;
                            ch.EklemeZamani = cek.EklemeZamani;
                            ch.DuzeltenKullaniciAdiSoyadi = cek.DuzeltenKullaniciAdiSoyadi;
                            ch.DuzeltenKullaniciId = cek.DuzeltenKullaniciId;
                            ch.DuzeltmeZamani = cek.DuzeltmeZamani;
                            ch.DisProgramFizikselKod = cek.DisProgramFizikselKod;
                            emi.Cekler.Add(ch);
                            // i counts cheques queued for saving. It is logged only after
                            // SaveChanges succeeds.
                            i++;

                        }
                        catch (Exception xx)
                        {
                            // A failure while building one cheque is logged and that cheque is
                            // skipped; the remaining cheques still go through.
                            ListeyeEkle(cek.No + " Numaralı Çek Devri Hata Oluştu !" + xx.ToString());
                        }
                    }
                    // A single SaveChanges writes every queued cheque. If it throws, no count is
                    // logged and the outer catch logs the error and rethrows it.
                    emi.SaveChanges();
                    ListeyeEkle(i.ToString() + " Adet Çek Yeni Şirkete Devir Edildi.");

                }

            }
            catch (Exception xx)
            {
                // Logged, and handed on to the worker, whose Completed handler shows the error
                // instead of the success message.
                ListeyeEkle("Çek Devri Hata Oluştu !" + xx.ToString());
                throw;
            }
        }
        /// <summary>
        /// Does the same copy as CekDevir, but across databases. It reads from the database named
        /// in textBoxsqldatabase and writes to the one named in textEditYeniDatabaseAdi. Referenced
        /// ids are copied unchanged instead of being remapped through DevirId.
        /// </summary>
        private void CekDevirDb()
        {
            try
            {
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int yil = DateTime.Now.Year;
                try
                {
                    yil = Convert.ToInt32(textEditYil.Text);
                }
                catch
                {

                }
                using Erp_EntitiyEntities db = new Erp_EntitiyEntities();
                // The catalog name in the default connection string is swapped by regex. The two
                // patterns cover the all-lower-case and capitalised key; any other spelling is
                // left as it is.
                string hedefBaglanti = db.Database.Connection.ConnectionString;
                Regex hedefKucuk = new Regex("(?<=initial catalog=)\\w+");
                Regex hedefBuyuk = new Regex("(?<=Initial Catalog=)\\w+");
                // Example: "Initial Catalog=Eski;" with Hedef typed becomes "Initial
                // Catalog=Hedef;", because \w+ stops at the semicolon. An existing name containing
                // non-word characters is replaced only up to the first of them.
                string yeniHedefBaglanti = hedefKucuk.Replace(hedefBaglanti, textEditYeniDatabaseAdi.Text);
                yeniHedefBaglanti = hedefBuyuk.Replace(yeniHedefBaglanti, textEditYeniDatabaseAdi.Text);
                // This is set before any query, since a connection's string can only be changed
                // while the connection is closed.
                db.Database.Connection.ConnectionString = yeniHedefBaglanti;
                using Erp_EntitiyEntities emi1 = new Erp_EntitiyEntities();
                string kaynakBaglanti = emi1.Database.Connection.ConnectionString;
                Regex kaynakKucuk = new Regex("(?<=initial catalog=)\\w+");
                Regex kaynakBuyuk = new Regex("(?<=Initial Catalog=)\\w+");
                string yeniKaynakBaglanti = kaynakKucuk.Replace(kaynakBaglanti, textBoxsqldatabase.Text);
                yeniKaynakBaglanti = kaynakBuyuk.Replace(yeniKaynakBaglanti, textBoxsqldatabase.Text);
                // emi1 now points at the source database and db at the target, so reads and writes
                // never share a context.
                emi1.Database.Connection.ConnectionString = yeniKaynakBaglanti;
                // This context is never used; reads go through emi1 and writes through db, which
                // are disposed when the method ends.
                using (new Erp_EntitiyEntities())
                {

                    DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                    short[] durumkodlari = { 0,1,2,3,4,5 };
                    IQueryable<Cekler> sorgu = emi1.Cekler.Where(c => c.SirketKodu == deviredileceksirket && durumkodlari.Contains((short)c.Durumu));
                    int i = 0;
                    foreach (Cekler cek in sorgu)
                    {
                        try
                        {
                            Cekler ch = new Cekler();
                            ch.Tur = cek.Tur;
                            ch.No = cek.No;
                            ch.SirketKodu = yenisirketkodu;
                            ch.Vade = cek.Vade;
                            ch.Ozelkod = cek.Ozelkod;
                            ch.Tutar = cek.Tutar;
                            ch.DovizTutari = cek.DovizTutari;
                            ch.DovizTuru = cek.DovizTuru;
                            ch.SeriNo = cek.SeriNo;
                            ch.Banka = cek.Banka;
                            try
                            {
                                // The bank, collection-account and current-account ids are copied
                                // as they are. They therefore refer to rows with those same ids in
                                // the target database.
                                ch.BankaId = cek.BankaId;
                            }
                            catch
                            {

                            }
                            ch.BankaHesapNo = cek.BankaHesapNo;
                            ch.BankaIBAN = cek.BankaIBAN;
                            ch.BorcluAdi = cek.BorcluAdi;
                            ch.BorcluVergiNoTckNo = cek.BorcluVergiNoTckNo;
                            ch.Aciklama = cek.Aciklama;
                            ch.Durumu = cek.Durumu;
                            ch.Ciro = cek.Ciro;
                            ch.OdemeYeri = cek.OdemeYeri;
                            ch.Resim = cek.Resim;
                            try
                            {
                                ch.TahsileCikilanBankaHesapId = cek.TahsileCikilanBankaHesapId;
                            }
                            catch
                            {

                            }
                            try
                            {
                                // Unlike CekDevir, the Zimmet fields are also carried here.
                                ch.ZimmetAciklamasi = cek.ZimmetAciklamasi;
                                ch.ZimmetPlasiyerId = cek.ZimmetPlasiyerId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                ch.VerenCariId = cek.VerenCariId;
                            }
                            catch
                            {
                            }
                            try
                            {
                                ch.VerilenCariId = cek.VerilenCariId;
                            }
                            catch
                            {
                            }
                            ch.DevirId = cek.Id;
                            ch.ProjeId = cek.ProjeId;
                            ch.EkleyenKullaniciAdiSoyadi = cek.EkleyenKullaniciAdiSoyadi;
                            ch.EkleyenKullaniciId = cek.EkleyenKullaniciId;
                            ch.EklemeZamani = cek.EklemeZamani;
                            ch.DuzeltenKullaniciAdiSoyadi = cek.DuzeltenKullaniciAdiSoyadi;
                            ch.DuzeltenKullaniciId = cek.DuzeltenKullaniciId;
                            ch.DuzeltmeZamani = cek.DuzeltmeZamani;
                            ch.DisProgramFizikselKod = cek.DisProgramFizikselKod;
                            // Copies go to db while the loop still reads from emi1.
                            db.Cekler.Add(ch);
                            i++;

                        }
                        catch (Exception xx)
                        {
                            ListeyeEkle(cek.No + " Numaralı Çek Devri Hata Oluştu !" + xx.ToString());
                        }
                    }
                    db.SaveChanges();
                    ListeyeEkle(i.ToString() + " Adet Çek Yeni Şirkete Devir Edildi.");

                }

            }
            catch (Exception xx)
            {
                ListeyeEkle("Çek Devri Hata Oluştu !" + xx.ToString());
                throw;
            }
        }
        /// <summary>
        /// Copies every unclosed loan of the source company, and then those loans' payment-plan
        /// rows, to the new company in the default database. There is no catch around the whole
        /// method, so any error outside the per-field catches reaches the caller. Loans and plan
        /// rows are saved by two separate SaveChanges calls, so if the second one fails the loans
        /// are already written.
        /// </summary>
        void KrediDevri()
        {
            string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            string yenisirketkodu = textEditYeniSirketNo.Text;
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch
            {

            }
            // db receives the new rows and emi does all the reading; both use the default
            // connection.
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                List<Kredi> krediler = new List<Kredi>();
                List<KrediOdemePlani> odemeplanlari = new List<KrediOdemePlani>();
                using (Erp_EntitiyEntities emi = new Erp_EntitiyEntities())
                {
                    DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);

                    // Only loans not yet closed (Kapandi == false) are carried. The year-start
                    // date computed above is not used to filter anything. The loans and plan rows
                    // are read without tracking, so the objects changed and added to db below are
                    // not also followed by emi.
                    IQueryable<Kredi> sorgu = emi.Kredi.AsNoTracking().Where(c => c.SirketKodu == deviredileceksirket && c.Kapandi == false);
                    IQueryable<KrediOdemePlani> ko;
                    foreach (Kredi kredi in sorgu)
                    {
                        // ss is the loan as read, which emi does not follow; it gets the new
                        // company code and the remapped ids and is added to db as a new loan.
                        Kredi ss = kredi;
                        ss.SirketKodu = yenisirketkodu;

                        try
                        {
                            BankaHesaplari b = emi.BankaHesaplari.Where(h => h.DevirId == kredi.BankaHesapId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                            // ss starts with the source loan's values, so each remap here and
                            // below falls back to the old id when the new company has no matching
                            // row.
                            ss.BankaHesapId = b.ID;
                        }
                        catch
                        {

                        }

                        try
                        {
                            Malzeme hizmetkarti = emi.Malzemeler.Where(h => h.DevirId == kredi.HizmetKartiIdFaiz && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ss.HizmetKartiIdFaiz = hizmetkarti.MalzemeId;
                        }
                        catch
                        {
                        }
                        try
                        {
                            Malzeme hizmetkarti = emi.Malzemeler.Where(h => h.DevirId == kredi.HizmetKartiIdKkdf && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ss.HizmetKartiIdKkdf = hizmetkarti.MalzemeId;
                        }
                        catch
                        {
                        }
                        try
                        {
                            Malzeme hizmetkarti = emi.Malzemeler.Where(h => h.DevirId == kredi.HizmetKartiIdVergi && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ss.HizmetKartiIdVergi = hizmetkarti.MalzemeId;
                        }
                        catch
                        {
                        }

                        // DevirId holds the source loan's Id; the plan-row filter below depends on
                        // it.
                        ss.DevirId = kredi.Id;
                        krediler.Add(ss);
                    }
                    db.Kredi.AddRange(krediler);
                    db.SaveChanges();
                    // Plan rows are read only after the loans are saved, because their KrediId has
                    // to be matched against loans whose DevirId holds the old loan id. Only the
                    // plan rows of the loans carried above are taken; closed loans' rows stay.
                    List<int?> tasinanKrediler = krediler.Select(k => k.DevirId).ToList();
                    ko = emi.KrediOdemePlani.AsNoTracking().Where(k => k.SirketKodu == deviredileceksirket && tasinanKrediler.Contains(k.KrediId));
                    foreach (KrediOdemePlani krediop in ko)
                    {
                        KrediOdemePlani ss = krediop;
                        // Each plan row is the untracked object read from emi, moved to the new
                        // company and added to db as a new row.
                        ss.SirketKodu = yenisirketkodu;
                        try
                        {
                            // This lookup goes through emi, where the carried-over loans were
                            // never added, so it finds a loan only if one already exists in the
                            // database with this DevirId under the new company code; db saved the
                            // carried loans above. Otherwise yenikredi is null, the catch swallows the
                            // error, and KrediId keeps the old loan's id.
                            Kredi yenikredi = emi.Kredi.Where(h => h.DevirId == krediop.KrediId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                            ss.KrediId = yenikredi.Id;
                        }
                        catch
                        {

                        }
                        // Instalments already linked to a bank movement (id above zero) get the
                        // fixed value shown and the Devirden flag. Rows with zero or less keep
                        // their value.
                        if (ss.OdemeBankaHareketId > 0)
                        {
                            ss.OdemeBankaHareketId = 999999999;
                            ss.Devirden = true;
                        }
                        odemeplanlari.Add(ss);
                    }
                    db.KrediOdemePlani.AddRange(odemeplanlari);
                    // The second save writes all collected plan rows together.
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Copies notes of the source company with status 0 to 7 into the new company in the
        /// default database. The giving and receiving accounts and the collection bank account are
        /// remapped through DevirId, as for cheques. The copy gets no DevirId of its own. There is
        /// no catch outside the per-field ones, so any other error stops the loop before
        /// SaveChanges and no note is written.
        /// </summary>
        void SenetDevir()
        {
            string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            string yenisirketkodu = textEditYeniSirketNo.Text;
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch
            {

            }
            using (Erp_EntitiyEntities emi = new Erp_EntitiyEntities())
            {
                DateTime yilbasi = Kutuphanem.tarihsaatisle.belirli_YilinYilBasi_tarihi(yil);
                // Two more status codes, 6 and 7, are carried than for cheques.
                short[] durumkodlari = { 0, 1, 2, 3, 4, 5, 6, 7 };
                IQueryable<Senetler> sorgu = emi.Senetler.Where(c => c.SirketKodu == deviredileceksirket && durumkodlari.Contains((short)c.Durumu));
                foreach (Senetler senet in sorgu)
                {
                    Senetler s1 = new Senetler();
                    s1.Tur = senet.Tur;
                    s1.No = senet.No;
                    s1.SirketKodu = yenisirketkodu;
                    s1.Ozelkod = senet.Ozelkod;
                    s1.Vade = senet.Vade;
                    s1.Tutar = senet.Tutar;
                    s1.DovizTutari = senet.DovizTutari;
                    s1.DovizTuru = senet.DovizTuru;
                    s1.BorcluAdi = senet.BorcluAdi;
                    s1.BorcluVergiNoTckNo = senet.BorcluVergiNoTckNo;
                    s1.SeriNo = senet.SeriNo;
                    s1.Aciklama = senet.Aciklama;
                    s1.Durumu = senet.Durumu;
                    s1.Ciro = senet.Ciro;
                    s1.OdemeYeri = senet.OdemeYeri;
                    s1.Kefil1 = senet.Kefil1;
                    s1.Kefil2 = senet.Kefil2;
                    s1.Pul = senet.Pul;
                    s1.Resim = senet.Resim;
                    s1.ParcaliTahsilati = senet.ParcaliTahsilati;
                    try
                    {
                        Cari ver = emi.Cariler.Where(h => h.DevirId == senet.VerenCariId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                        // When no current account of the new company matches, ver is null, the
                        // catch swallows the error and VerenCariId stays unset on the new note.
                        s1.VerenCariId = ver.CariId;
                    }
                    catch
                    {

                    }
                    try
                    {
                        BankaHesaplari b = emi.BankaHesaplari.Where(h => h.DevirId == senet.TahsileCikilanBankaHesapId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                        s1.TahsileCikilanBankaHesapId = b.ID;
                    }
                    catch
                    {

                    }
                    try
                    {
                        Cari ver = emi.Cariler.Where(h => h.DevirId == senet.VerilenCariId && h.SirketKodu == yenisirketkodu).FirstOrDefault();
                        s1.VerilenCariId = ver.CariId;
                    }
                    catch
                    {
                    }
                    s1.ProjeId = senet.ProjeId;
                    s1.EkleyenKullaniciAdiSoyadi = senet.EkleyenKullaniciAdiSoyadi;
                    s1.EkleyenKullaniciId = senet.EkleyenKullaniciId;
                    // Audit fields keep the source note's user and times.
                    s1.EklemeZamani = senet.EklemeZamani;
                    s1.DuzeltenKullaniciAdiSoyadi = senet.DuzeltenKullaniciAdiSoyadi;
                    s1.DuzeltenKullaniciId = senet.DuzeltenKullaniciId;
                    s1.DuzeltmeZamani = senet.DuzeltmeZamani;
                    s1.DisProgramFizikselKod = senet.DisProgramFizikselKod;

                    emi.Senetler.Add(s1);
                }
                // All notes are written by this single save at the end.
                emi.SaveChanges();
            }
        }
    }
}
