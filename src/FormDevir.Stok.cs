/*
 * Carries each material's stock balance from the company chosen on the form over to a new company
 * as opening-balance vouchers, one set per warehouse of the new company. StokDevir runs as
 * background work, reading balances and cost figures from the source company's document lines and
 * writing header and line records for the new company. All writes share one entity context inside
 * one transaction scope, so the carry-over commits as a whole or not at all. Progress goes back
 * through the worker's ReportProgress, and messages go to the form's list.
 */
using ErpEntityLibrary;
using Kutuphanem;
using System;
using System.Linq;
using System.Data;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Builds the new company's opening vouchers and rethrows any error after logging it; the
        /// caller relies on that exception to tell failure from success.
        /// </summary>
        private void StokDevir()
        {
            // Every written line uses this multiplier and unit order 1, so a line's Miktar and
            // AnaMiktari stay equal.
            int StokBirimCarpani = 1;
            try
            {
                #region MalzemeDevri
                // The source company whose balances are read; an empty lookup makes ToString
                // throw, which lands in the outer catch before anything is written.
                string deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                string yenisirketkodu = textEditYeniSirketNo.Text;
                int MaliYil = DateTime.Now.Year;
                // A year box that doesn't parse keeps the current year; for example "abc" gives
                // this year, "2025" gives 2025.
                try { MaliYil = Convert.ToInt32(textEditYil.Text); } catch { }

                // Required scope with a 15-minute timeout; the context below is created inside it,
                // so every SaveChanges across all warehouses joins this one transaction.
                using (System.Transactions.TransactionScope Ts = new System.Transactions.TransactionScope(System.Transactions.TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
                {
                    Erp_EntitiyEntities erp = new Erp_EntitiyEntities();


                    try
                    {
                        // This single date, derived from the fiscal year, is stamped on every
                        // header and every line.
                        DateTime Tarih = tarihsaatisle.belirli_YilinYilBasi_tarihi(MaliYil);
                        // Only materials whose Turu is in this set are carried over.
                        int[] listelenecekturler = new int[] { 0, 1, 2, 3, 7, 8, 9, 10 };
                        // Each warehouse of the new company gets its own vouchers; its AmbarKodu
                        // is matched against the source company's lines to find balances.
                        foreach (var ambar in erp.MalzemeAmbarlari.Where(a => a.SirketKodu == yenisirketkodu))
                        {
                            MalzemeFisleri MalzemeFis = new MalzemeFisleri();
                            #region KAYIT YAZ
                            try
                            {
                                // Number for voucher type 90 in the new database, advanced
                                // straight after; a failure in either call is swallowed here and
                                // the header is still saved.
                                MalzemeFis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                Erp.YeniKayitNumaraArtir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                            }
                            catch { }
                            MalzemeFis.Aciklama = Tarih.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                            MalzemeFis.BelgeNo = "";
                            MalzemeFis.AcilisKaydi = true;
                            // A new company without a department gets the voucher without one.
                            MalzemeFis.BolumKodu = erp.Bolumler.Where(f => f.SirketKodu == yenisirketkodu).FirstOrDefault()?.BolumKodu;
                            MalzemeFis.PlasiyerId = 0;
                            MalzemeFis.Tutar = 0;
                            MalzemeFis.Durumu = 0;
                            MalzemeFis.Ozelkod = "Devir";
                            MalzemeFis.SirketKodu = yenisirketkodu;
                            MalzemeFis.Tarih = Tarih;
                            MalzemeFis.Turu = 90;
                            MalzemeFis.AmbarId = ambar.ID;
                            MalzemeFis.GizliBelge = false;
                            MalzemeFis.EklemeZamani = DateTime.Now;
                            MalzemeFis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                            MalzemeFis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                            erp.MalzemeFisleri.Add(MalzemeFis);
                            // Saved at once so the header's Id is filled in before lines point to
                            // it through BelgeId.
                            erp.SaveChanges();
                            // At most this many lines go on one header before a new header is
                            // started.
                            int bsayi = 250;
                            int b = 0;
                            int yapilankayit = 0;
                            decimal belgetutari = 0;
                            #endregion
                            // One query per warehouse yields, per material, its balance here, four
                            // price figures and its counterpart id in the new company. A unit
                            // price is Net over AnaMiktari, with a zero quantity dividing by 1:
                            // Net 120 over 10 gives 12, Net 100 over 0 gives 100. The price
                            // lookups are not limited to a company or warehouse, while Bakiye
                            // counts only the source company's lines in this warehouse code, each
                            // base quantity times its GirisCikisKodu. YeniMalzemeId is the first
                            // new-company material whose DevirId points here, or 0 when there is
                            // none.
                            foreach (var stok in
                                from malzeme in erp.Malzemeler
                                where listelenecekturler.Contains(malzeme.Turu) && malzeme.SirketKodu == deviredileceksirket
                                select new
                                {
                                    Adi = malzeme.Adi,
                                    Kodu = malzeme.Kodu,
                                    MalzemeId = malzeme.MalzemeId,
                                    Brm1 = malzeme.Brm1,
                                    #region SonGirisFiyatlari
                                    SonAlisFiyati =
                                    (from har in erp.BelgeDetaylari
                                     where har.Turu == 1 && har.MalzemeId == malzeme.MalzemeId
                                     orderby har.Tarih descending
                                     select har)
                                    .Select(s => (s.Net) / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari))
                                    .FirstOrDefault(),
                                    SonUretimdenGirisFiyati =
                                    (from har in erp.BelgeDetaylari
                                     where har.Turu == 26 && har.MalzemeId == malzeme.MalzemeId
                                     orderby har.Tarih descending
                                     select har)
                                    .Select(s => (s.Net) / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari))
                                    .FirstOrDefault(),
                                    Bakiye =
                                    (from har in erp.BelgeDetaylari
                                     where har.AmbarKodu == ambar.AmbarKodu && har.SirketKodu == deviredileceksirket && har.MalzemeId == malzeme.MalzemeId
                                     select har)
                                    .Sum(har => har.AnaMiktari * har.GirisCikisKodu)
                                    ,
                                    SonGiris =
                                    (from har in erp.BelgeDetaylari
                                     where har.GirisCikisKodu == (int)Erp.EntityBankaGirisCikisKodu.Giris && har.MalzemeId == malzeme.MalzemeId
                                     orderby har.Tarih descending
                                     select har)
                                    .Select(s => (s.Net) / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari))
                                    .FirstOrDefault()
                                    ,
                                    GirislerinOrt =
                                    (from har in erp.BelgeDetaylari
                                     where har.GirisCikisKodu == (int)Erp.EntityBankaGirisCikisKodu.Giris && har.MalzemeId == malzeme.MalzemeId
                                     select har)
                                    .Average(s => (s.Net) / (s.AnaMiktari == 0 ? 1 : s.AnaMiktari))
                                    ,

                                    #endregion
                                    YeniMalzemeId = (erp.Malzemeler.Where(m => m.DevirId == malzeme.MalzemeId && m.SirketKodu == yenisirketkodu).Count() > 0 ? erp.Malzemeler.Where(m => m.DevirId == malzeme.MalzemeId && m.SirketKodu == yenisirketkodu).FirstOrDefault().MalzemeId : 0)
                                }
                            )
                            {
                                decimal Miktar = 0;
                                // A balance that can't be cast to decimal leaves Miktar at 0, so
                                // the material is skipped like one with no stock.
                                try { Miktar = (decimal)stok.Bakiye; } catch { }
                                if (Miktar != 0)
                                {
                                    // Materials with no counterpart in the new company get no
                                    // line; only a message is logged.
                                    if (stok.YeniMalzemeId > 0)
                                    {
                                        BelgeDetaylari BelgeHar = new BelgeDetaylari();
                                        BelgeHar.SirketKodu = MalzemeFis.SirketKodu;
                                        BelgeHar.BolumKodu = MalzemeFis.BolumKodu;
                                        BelgeHar.Turu = MalzemeFis.Turu;
                                        BelgeHar.Tarih = MalzemeFis.Tarih;
                                        BelgeHar.No = MalzemeFis.No;
                                        BelgeHar.BelgeId = MalzemeFis.Id;
                                        BelgeHar.MalzemeId = stok.YeniMalzemeId;
                                        BelgeHar.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
                                        BelgeHar.GizliBelge = false;
                                        BelgeHar.Miktar = Miktar;
                                        // The balance is in base quantity, so it is written with
                                        // the material's first unit.
                                        BelgeHar.Brm = stok.Brm1;
                                        BelgeHar.BrmCarpani = StokBirimCarpani;
                                        BelgeHar.BrmSira = 1;
                                        decimal fifodegeri = 0;
                                        try
                                        {
                                            // FIFO unit value of the source material in this
                                            // warehouse code as of now, in the source company; a
                                            // failure leaves 0.
                                            fifodegeri = Erp.StokFifoDegeriGetirBrmFiyat(stok.MalzemeId, DateTime.Now, ambar.AmbarKodu, "", false, deviredileceksirket);
                                        }
                                        catch { }
                                        decimal sonalisfiyati = 0;
                                        try { sonalisfiyati = (decimal)stok.SonAlisFiyati; }
                                        catch { }
                                        decimal sonuretimfiyati = 0;
                                        try { sonuretimfiyati = (decimal)stok.SonUretimdenGirisFiyati; }
                                        catch { }
                                        decimal songiris = 0;
                                        try { songiris = (decimal)stok.SonGiris; }
                                        catch { }
                                        decimal girisortmaliyet = 0;
                                        // GirislerinOrt is the average of per-line unit prices
                                        // over all entries. For example, entries priced 5 and 7
                                        // give 6.
                                        try { girisortmaliyet = (decimal)stok.GirislerinOrt; }
                                        catch { }
                                        // The combo picks the unit price: 0 FIFO, 1 last purchase,
                                        // 2 average entry, 3 the first positive of last purchase,
                                        // last production entry, FIFO, average entry and last
                                        // entry. For example, under 3 with last purchase 0 and
                                        // last production 8, the price is 8. If every candidate is
                                        // 0, or the combo has another index, BrmFiyati is left
                                        // unset.
                                        if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 0) { BelgeHar.BrmFiyati = fifodegeri; }
                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 1) { BelgeHar.BrmFiyati = sonalisfiyati; }
                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 2) { BelgeHar.BrmFiyati = girisortmaliyet; }
                                        else if (comboBoxEditMalzemedevirMaliyet.SelectedIndex == 3)
                                        {
                                            if (sonalisfiyati > 0) { BelgeHar.BrmFiyati = sonalisfiyati; }
                                            else if (sonuretimfiyati > 0) { BelgeHar.BrmFiyati = sonuretimfiyati; }
                                            else if (fifodegeri > 0) { BelgeHar.BrmFiyati = fifodegeri; }
                                            else if (girisortmaliyet > 0) { BelgeHar.BrmFiyati = girisortmaliyet; }
                                            else if (songiris > 0) { BelgeHar.BrmFiyati = songiris; }
                                        }
                                        BelgeHar.AnaMiktari = BelgeHar.Miktar;
                                        // For example, 40 units at 2.5 give 100; if the product
                                        // can't be computed, the gross is 0.
                                        try { BelgeHar.Brut = BelgeHar.Miktar * BelgeHar.BrmFiyati; } catch { BelgeHar.Brut = 0; }
                                        BelgeHar.Isk1 = 0;
                                        BelgeHar.Isk1Tutar = 0;
                                        BelgeHar.Isk2 = 0;
                                        BelgeHar.Isk2Tutar = 0;
                                        BelgeHar.Isk3 = 0;
                                        BelgeHar.Isk3Tutar = 0;
                                        BelgeHar.Isk4 = 0;
                                        BelgeHar.Isk4Tutar = 0;
                                        BelgeHar.Isk5 = 0;
                                        BelgeHar.Isk5Tutar = 0;
                                        BelgeHar.Isk6 = 0;
                                        BelgeHar.Isk6Tutar = 0;
                                        BelgeHar.Isk7 = 0;
                                        BelgeHar.Isk7Tutar = 0;
                                        BelgeHar.Isk8 = 0;
                                        BelgeHar.Isk8Tutar = 0;
                                        BelgeHar.IskTutari = 0;
                                        // No discounts, expenses or VAT apply, so Net and
                                        // GenelTutar both equal Brut.
                                        BelgeHar.Net = BelgeHar.Brut;
                                        BelgeHar.Masraf = 0;
                                        BelgeHar.EkKdv = 0;
                                        BelgeHar.GenelTutar = BelgeHar.Net;
                                        BelgeHar.AmbarKodu = ambar.AmbarKodu;
                                        BelgeHar.KdvOran = 0;
                                        BelgeHar.TeknikServisMalzemeId = 0; BelgeHar.CariHesapId = 0; BelgeHar.CariHesapSubeId = 0;
                                        BelgeHar.GenelIsk1 = 0;
                                        BelgeHar.GenelIsk2 = 0;
                                        BelgeHar.GenelIsk3 = 0;
                                        BelgeHar.GenelIskTutar1 = 0;
                                        BelgeHar.GenelIskTutar2 = 0;
                                        BelgeHar.GenelIskTutar3 = 0;
                                        BelgeHar.TevfikatPay = 0;
                                        BelgeHar.TevfikatPayda = 0;
                                        BelgeHar.TevfikatTutar = 0;
                                        BelgeHar.GizliBelge = false;
                                        BelgeHar.PersonelId = 0;
                                        erp.BelgeDetaylari.Add(BelgeHar);
                                        // Running total of the current header's lines; it becomes
                                        // that header's Tutar when the batch closes.
                                        belgetutari += Convert.ToDecimal(BelgeHar.GenelTutar);
                                        yapilankayit = yapilankayit + 1;
                                        // After 250 lines the header gets its total and is saved
                                        // with them, the counters reset and a fresh header is
                                        // saved for the next lines. For example, 600 balances in
                                        // one warehouse give headers of 250, 250 and 100 lines.
                                        if (yapilankayit == bsayi)
                                        {
                                            MalzemeFis.Tutar = belgetutari;
                                            erp.SaveChanges();
                                            belgetutari = 0;
                                            yapilankayit = 0;
                                            MalzemeFis = new MalzemeFisleri();
                                            #region KAYIT YAZ
                                            // Unlike the first header, a numbering failure here is
                                            // not caught, so it aborts the whole carry-over.
                                            MalzemeFis.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                            Erp.YeniKayitNumaraArtir(Erp.Modul.Malzeme, 90, textEditYeniDatabaseAdi.Text);
                                            MalzemeFis.Aciklama = Tarih.ToLongDateString() + " Tarihli Mali Yıl Açılış Kaydı";
                                            MalzemeFis.BelgeNo = "";
                                            MalzemeFis.BolumKodu = erp.Bolumler.FirstOrDefault(f => f.SirketKodu == yenisirketkodu)?.BolumKodu;
                                            MalzemeFis.PlasiyerId = 0;
                                            MalzemeFis.Tutar = 0;
                                            MalzemeFis.Durumu = 0;
                                            MalzemeFis.Ozelkod = "Devir";
                                            MalzemeFis.SirketKodu = yenisirketkodu;
                                            MalzemeFis.Tarih = Tarih;
                                            MalzemeFis.Turu = 90;
                                            MalzemeFis.AmbarId = ambar.ID;
                                            MalzemeFis.GizliBelge = false;
                                            MalzemeFis.EklemeZamani = DateTime.Now;
                                            MalzemeFis.EkleyenKullaniciAdiSoyadi = FormMenu.AktifKullanici.AdiSoyadi;
                                            MalzemeFis.EkleyenKullaniciId = FormMenu.AktifKullanici.ID;
                                            MalzemeFis.AcilisKaydi = true;
                                            erp.MalzemeFisleri.Add(MalzemeFis);
                                            erp.SaveChanges();
                                            #endregion
                                        }
                                        // b counts the lines written for this warehouse and
                                        // restarts at 0 for the next one; that count is what gets
                                        // reported.
                                        b = b + 1;
                                        backgroundWorkerstokDevir.ReportProgress(b);
                                    }
                                    else
                                    {
                                        // Logged for each warehouse that has a balance for the
                                        // material, so the same name can appear more than once.
                                        ListeyeEkle("Hata : " + stok.Adi + " İsimli Malzeme Devir Şirketinde Bulunamadı .");
                                    }
                                }
                            }
                            // Saves the lines left over from the last, partial batch of this
                            // warehouse with their header's total; a header left without lines
                            // (no balances, or a batch that ended on the last line) is deleted.
                            MalzemeFis.Tutar = belgetutari;
                            // The header was already saved, so removing it here deletes the row in
                            // this SaveChanges.
                            if (yapilankayit == 0)
                            {
                                erp.MalzemeFisleri.Remove(MalzemeFis);
                            }
                            erp.SaveChanges();
                        }
                    }
                    finally
                    {
                        // The context is disposed even when a warehouse fails, before the
                        // exception reaches the outer catch.
                        if (erp != null)
                            erp.Dispose();
                    }
                    // Reached only when every warehouse finished without an exception; only then
                    // is the transaction committed when the scope is disposed.
                    Ts.Complete();
                }
                #endregion
            }
            catch (Exception ex)
            {
                // The full exception text goes to the list, and the error is handed on to the
                // worker, whose Completed handler shows it instead of the success message. Since
                // Complete was not reached, the scope's disposal rolls the transaction back.
                ListeyeEkle("Malzeme Devri Hata Oluştu !" + ex.ToString());
                throw;
            }
        }
    }
}
