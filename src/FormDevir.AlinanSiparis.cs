/*
 * Copies open sales orders and their lines from one company into a new company code inside a
 * single database transaction. Reference tables in the new company are read first into lookup maps
 * from their DevirId to their own key, so that customer, warehouse, sales rep and material
 * references on the copied rows point at the new company's records. Each header is saved at once
 * to get its generated key, while its lines are only staged and are saved in batches. The method
 * reports progress through backgroundWorkerAlinanSiparisDevri and calls Invoke for the progress
 * bar, so it expects to run off the UI thread while the form is still alive.
 */
using ErpEntityLibrary;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Transactions;
using System.Windows.Forms;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {

        #region "ALINAN SİPARİŞ DEVRİ"
        /// <summary>
        /// Reads the source company, the new company code and the date range from the form, then
        /// does the whole copy in one transaction. Any exception that reaches the outer catch is
        /// rethrown, so the caller sees the failure and nothing from this run is committed.
        /// </summary>
        private void AlinanSiparisDevri()
        {
            // Holds the source company code (deviredileceksirket) and the target code
            // (yenisirketkodu). All of the queries and the new rows below take their company codes
            // from this object.
            SiparisDevirObject _devirObject = new SiparisDevirObject();
            // If no company is selected, EditValue is null and this call throws before any
            // database work starts.
            _devirObject.deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
            _devirObject.yenisirketkodu = textEditYeniSirketNo.Text;
            int yil = DateTime.Now.Year;
            try
            {
                yil = Convert.ToInt32(textEditYil.Text);
            }
            catch (Exception)
            {
            }

            // Carries the company codes together with the date range that the order query filters
            // on.
            Background_devirObject bDevirObject = new Background_devirObject();
            bDevirObject._siparisDevirObject = _devirObject; // Aynı referansta olduğu için ileride işlem yapıldığında iki tarafta da güncellenmiş oluyor.

            // The start is cut back to midnight, so a start date picked as the 1st at 14:00 still
            // takes in orders from 00:00 on the 1st.
            bDevirObject.baslangic = dateEditAlinanBas.DateTime.Date;
            // This makes the end date inclusive for the whole day. For example, an end date of the
            // 10th becomes the last tick of the 10th, so an order at 18:30 or at 23:59:59.5 that
            // day still matches the Tarih <= bitis filter.
            bDevirObject.bitis = dateEditAlinanBit.DateTime.Date.AddDays(1).AddTicks(-1);


            // Every SaveChanges inside this block only commits if trans.Complete() is reached. If
            // an exception escapes to the outer catch, Complete is skipped and everything written
            // so far is rolled back when the scope is disposed. The scope may run 15 minutes, as a
            // few hundred orders saved one by one outlast the default of one minute.
            using (TransactionScope trans = new TransactionScope(TransactionScopeOption.Required, new TimeSpan(0, 15, 0)))
            {
                // The context is created inside the scope, so its connection enlists in the
                // ambient transaction and every SaveChanges below is held until Complete is
                // called.
                using (Erp_EntitiyEntities erpContext = new Erp_EntitiyEntities())
                {
                    // Any exception not caught per order, such as one from the reference loads or
                    // the final save, lands in the catch below.
                    try
                    {
                        // This status message goes out before the four reference loads, which may
                        // take a while on large tables.
                        ListeyeEkle("Referans tabloları yükleniyor...");
                        // Maps a source-company customer id, as stored in DevirId on the copied
                        // customer, to that customer's CariId in the new company. For example, a
                        // row with DevirId 17 and CariId 402 turns an order's CariId of 17 into
                        // 402. If two rows share a DevirId, ToDictionary throws and the whole
                        // transfer stops in the outer catch.
                        Dictionary<int, int> _cariAliasler = erpContext.Cariler
                            .Where(c => c.SirketKodu == bDevirObject._siparisDevirObject.yenisirketkodu && c.DevirId != null)
                            .ToDictionary(c => c.DevirId.Value, c => c.CariId);

                        // Same mapping for warehouses, from DevirId to the new warehouse's ID. It
                        // is used for the header's AmbarId only; the lines' AmbarKodu is not
                        // remapped.
                        Dictionary<int, int> _ambarAliasler = erpContext.MalzemeAmbarlari
                            .Where(c => c.SirketKodu == bDevirObject._siparisDevirObject.yenisirketkodu && c.DevirId != null)
                            .ToDictionary(c => c.DevirId.Value, c => c.ID);

                        // Same mapping for sales reps, from DevirId to PlasiyerId. It is used both
                        // on the header and on each line.
                        Dictionary<int, int> _plasiyerAliasler = erpContext.Plasiyer
                            .Where(c => c.SirketKodu == bDevirObject._siparisDevirObject.yenisirketkodu && c.DevirId != null)
                            .ToDictionary(c => c.DevirId.Value, c => c.PlasiyerId);

                        // Same mapping for materials, from DevirId to MalzemeId. It is used only
                        // on the order lines.
                        Dictionary<int, int> _malzemeAliaslari = erpContext.Malzemeler
                            .Where(c => c.SirketKodu == bDevirObject._siparisDevirObject.yenisirketkodu && c.DevirId != null)
                            .ToDictionary(c => c.DevirId.Value, c => c.MalzemeId);

                        // The status message is sent before the order query, which loads every
                        // matching header into memory at once.
                        ListeyeEkle("Siparişler sorgulanıyor...");
                        // Selects the source company's sales-type orders that are not in the
                        // realised state, fall within the inclusive date range and are not flagged
                        // as merged. ToList loads them all up front, so the later inserts into the
                        // same table cannot change what the loop walks over.
                        var siparisler = erpContext.Siparisler.Where(car => car.SirketKodu == bDevirObject._siparisDevirObject.deviredileceksirket && car.Turu == (int)FiyatTuru.Satis && car.GerceklesmeDurumu != (int)UrunGerceklesmeDurumu.Gercellesti && car.Tarih >= bDevirObject.baslangic && car.Tarih <= bDevirObject.bitis && car.Birlestirilmis != true).ToList();


                        // The maximum is the number of orders found, which lines up with the
                        // processedCount values sent through ReportProgress. If no orders are
                        // found, the maximum is zero and the loop body never runs. The bar is set
                        // on the UI thread.
                        Invoke(new Action(() => progressBarControl1.Properties.Maximum = siparisler.Count));
                        // The count sent here is the number of orders found, not the number that
                        // end up copied.
                        ListeyeEkle($"Toplam {siparisler.Count} sipariş bulundu. Aktarılıyor...");

                        // processedCount counts orders whose header and lines were staged without
                        // error. currentBatchCount counts orders since the last bulk save. With a
                        // batchSize of 50 and 120 orders, bulk saves happen after the 50th and
                        // 100th orders, and the last 20 are saved after the loop.
                        int processedCount = 0;
                        int batchSize = 50;
                        int currentBatchCount = 0;

                        // A failure on one order is logged and the loop moves on to the next one.
                        // The rows still waiting to be saved are dropped from the context, so they
                        // are not written again and do not make the next SaveChanges throw.
                        foreach (var sip in siparisler)
                        {
                            // The new header takes the target company code. CariId, AmbarId and
                            // PlasiyerId go through the alias maps and become null when the source
                            // value is null or has no counterpart in the new company. TeklifId is
                            // reset to 0, and every other field is copied unchanged.
                            try
                            {
                                // 1. SIPARISLER 
                                Siparisler siparis = new Siparisler
                                {
                                    Turu = sip.Turu,
                                    SirketKodu = bDevirObject._siparisDevirObject.yenisirketkodu,
                                    BolumKodu = sip.BolumKodu,
                                    Durumu = sip.Durumu,
                                    Tarih = sip.Tarih,
                                    No = sip.No,
                                    Ozelkod = sip.Ozelkod,
                                    BelgeNo = sip.BelgeNo,
                                    CariId = (sip.CariId.HasValue && _cariAliasler.TryGetValue(sip.CariId.Value, out int cariId)) ? (int?)cariId : null,
                                    Brut = sip.Brut,
                                    Isk = sip.Isk,
                                    Net = sip.Net,
                                    Masraf = sip.Masraf,
                                    Kdv = sip.Kdv,
                                    EkKdv = sip.EkKdv,
                                    GenelToplam = sip.GenelToplam,
                                    Aciklama = sip.Aciklama,
                                    AmbarId = (sip.AmbarId.HasValue && _ambarAliasler.TryGetValue(sip.AmbarId.Value, out int ambarId)) ? (int?)ambarId : null,
                                    MiktarNetKg = sip.MiktarNetKg,
                                    MiktarBrutKg = sip.MiktarBrutKg,
                                    MiktarHacimDs = sip.MiktarHacimDs,
                                    PlasiyerId = (sip.PlasiyerId.HasValue && _plasiyerAliasler.TryGetValue(sip.PlasiyerId.Value, out int plasiyerId)) ? (int?)plasiyerId : null,
                                    Vade = sip.Vade,
                                    OdemeTipId = sip.OdemeTipId,
                                    GerceklesmeDurumu = sip.GerceklesmeDurumu,
                                    EkBelge1 = sip.EkBelge1,
                                    EkBelge2 = sip.EkBelge2,
                                    EkBelge3 = sip.EkBelge3,
                                    EkBelge4 = sip.EkBelge4,
                                    EkBelge5 = sip.EkBelge5,
                                    CariSubeId = sip.CariSubeId,
                                    DovizKuru = sip.DovizKuru,
                                    DovizTuru = sip.DovizTuru,
                                    DovizGenelToplam = sip.DovizGenelToplam,
                                    GenelIsk1 = sip.GenelIsk1,
                                    GenelIsk2 = sip.GenelIsk2,
                                    GenelIsk3 = sip.GenelIsk3,
                                    GenelIskTutar1 = sip.GenelIskTutar1,
                                    GenelIskTutar2 = sip.GenelIskTutar2,
                                    GenelIskTutar3 = sip.GenelIskTutar3,
                                    TevfikatTutar = sip.TevfikatTutar,
                                    TeslimatSekli = sip.TeslimatSekli,
                                    TeslimatSekliAciklama = sip.TeslimatSekliAciklama,
                                    TasimaSekli = sip.TasimaSekli,
                                    TasimaSekliAciklama = sip.TasimaSekliAciklama,
                                    YonetimOnayladi = sip.YonetimOnayladi,
                                    YonetimOnaylayan = sip.YonetimOnaylayan,
                                    YonetimOnayZamani = sip.YonetimOnayZamani,
                                    AracId = sip.AracId,
                                    ToplamKg = sip.ToplamKg,
                                    AracKg = sip.AracKg,
                                    ToplamM3 = sip.ToplamM3,
                                    AracM3 = sip.AracM3,
                                    DolulukYuzde = sip.DolulukYuzde,
                                    TicariProgramAktarildi = sip.TicariProgramAktarildi,
                                    TicariProgramFisNo = sip.TicariProgramFisNo,
                                    OdemeOnayGerekli = sip.OdemeOnayGerekli,
                                    OdemeOnayladi = sip.OdemeOnayladi,
                                    OdemeOnaylayan = sip.OdemeOnaylayan,
                                    OdemeOnayZamani = sip.OdemeOnayZamani,
                                    IhracatOlustu = sip.IhracatOlustu,
                                    IstenilenTeslimTarihi = sip.IstenilenTeslimTarihi,
                                    UretimTamamlanmaTarihi = sip.UretimTamamlanmaTarihi,
                                    PlanlananDepoCikisZamani = sip.PlanlananDepoCikisZamani,
                                    PlanlananGumrukCikisZamani = sip.PlanlananGumrukCikisZamani,
                                    SevkPlanlayan = sip.SevkPlanlayan,
                                    SevkPlanlamaZamani = sip.SevkPlanlamaZamani,
                                    SevkEdilemez = sip.SevkEdilemez,
                                    SevkEdilemezNotu = sip.SevkEdilemezNotu,
                                    YurtIciSevkiyatFirması = sip.YurtIciSevkiyatFirması,
                                    YurtIciSevkiyatTutari = sip.YurtIciSevkiyatTutari,
                                    YurtDisiSevkiyatFirması = sip.YurtDisiSevkiyatFirması,
                                    YurtDisiSevkiyatTutari = sip.YurtDisiSevkiyatTutari,
                                    UretimPlanlandi = sip.UretimPlanlandi,
                                    UretimPlanlananBaslama = sip.UretimPlanlananBaslama,
                                    UretimPlanlananBitirme = sip.UretimPlanlananBitirme,
                                    UretimPlanlayan = sip.UretimPlanlayan,
                                    UretimPlanlamaZamani = sip.UretimPlanlamaZamani,
                                    UretimPlanAciklamasi = sip.UretimPlanAciklamasi,
                                    TeslimEdilecekGumrukKapisi = sip.TeslimEdilecekGumrukKapisi,
                                    OdemeTipi = sip.OdemeTipi,
                                    OdemeGunu = sip.OdemeGunu,
                                    OdemeTipiId = sip.OdemeTipiId,
                                    TeklifId = 0,
                                    TeklifDurumunda = sip.TeklifDurumunda,
                                    SiparisDurumunda = sip.SiparisDurumunda,
                                    OdemeSekliDetayi = sip.OdemeSekliDetayi,
                                    YeniCariHesap = sip.YeniCariHesap,
                                    TeslimEdilecekYer = sip.TeslimEdilecekYer,
                                    PostaKodu = sip.PostaKodu,
                                    VergiNo = sip.VergiNo,
                                    BankaAdi = sip.BankaAdi,
                                    BankaSubesi = sip.BankaSubesi,
                                    BankaHesapNo = sip.BankaHesapNo,
                                    BankaSubeNo = sip.BankaSubeNo,
                                    BankaIbanNo = sip.BankaIbanNo,
                                    BankaSwiftCode = sip.BankaSwiftCode,
                                    BankaDigerAciklama = sip.BankaDigerAciklama,
                                    GenelIndirimOran = sip.GenelIndirimOran,
                                    GenelIndirimTutar = sip.GenelIndirimTutar,
                                    FinansUretilebilir = sip.FinansUretilebilir,
                                    FinansYuklenebilir = sip.FinansYuklenebilir,
                                    FinansYuklenebilirOnayZamani = sip.FinansYuklenebilirOnayZamani,
                                    FinansUretilebilirOnayZamani = sip.FinansUretilebilirOnayZamani,
                                    SurecDepertman = sip.SurecDepertman,
                                    SurecDepertmanAdi = sip.SurecDepertmanAdi,
                                    OncelikSira = sip.OncelikSira,
                                    TeslimAciklamasi = sip.TeslimAciklamasi,
                                    TeslimCariAdi = sip.TeslimCariAdi,
                                    TeslimAdres = sip.TeslimAdres,
                                    TeslimUlke = sip.TeslimUlke,
                                    TeslimVergiNo = sip.TeslimVergiNo,
                                    TeslimTelNo = sip.TeslimTelNo,
                                    SigortaTutari = sip.SigortaTutari,
                                    NavlunTutar = sip.NavlunTutar,
                                    SevkiyatDisTicaretNotu = sip.SevkiyatDisTicaretNotu,
                                    UretimDurumTuru = sip.UretimDurumTuru,
                                    UretimDurumu = sip.UretimDurumu,
                                    TeslimEdildiKapandi = sip.TeslimEdildiKapandi,
                                    Ulke = sip.Ulke,
                                    Adres = sip.Adres,
                                    Sehir = sip.Sehir,
                                    Ilce = sip.Ilce,
                                    Tel = sip.Tel,
                                    OncelikDurumTuru = sip.OncelikDurumTuru,
                                    OncelikDurum = sip.OncelikDurum,
                                    TerminTarihi = sip.TerminTarihi,
                                    Ihracat = sip.Ihracat,
                                    IthalatOlustu = sip.IthalatOlustu,
                                    Ithalat = sip.Ithalat,
                                    DinamikNumaraSablonuId = sip.DinamikNumaraSablonuId,
                                    EkleyenKullaniciAdiSoyadi = sip.EkleyenKullaniciAdiSoyadi,
                                    EkleyenKullaniciId = sip.EkleyenKullaniciId,
                                    EklemeZamani = sip.EklemeZamani,
                                    DuzeltenKullaniciAdiSoyadi = sip.DuzeltenKullaniciAdiSoyadi,
                                    DuzeltenKullaniciId = sip.DuzeltenKullaniciId,
                                    DuzeltmeZamani = sip.DuzeltmeZamani,
                                    MobilSiparis = sip.MobilSiparis,
                                    Onaylandi = sip.Onaylandi,
                                    OnayGerekli = sip.OnayGerekli,
                                    Onaylayan = sip.Onaylayan,
                                    OnayTarihi = sip.OnayTarihi,
                                    MobilSistemeGelisTarihi = sip.MobilSistemeGelisTarihi,
                                    YazdirlimaSayisi = sip.YazdirlimaSayisi,
                                    YazdirmaZamani = sip.YazdirmaZamani,
                                    RezerveEdilsin = sip.RezerveEdilsin
                                };
                                // After this SaveChanges, EF writes the database-generated key
                                // back into siparis.SiparisId. The lines below need that key,
                                // which is why the header cannot wait for the batch save.
                                erpContext.Siparisler.Add(siparis);
                                erpContext.SaveChanges(); // KRİTİK: Yeni SiparisId'yi alabilmek (FK) için anlık kaydet

                                // 2. SIPARIS DETAYLARI
                                var detaylar = erpContext.SiparisDetaylari.Where(d => d.SiparisId == sip.SiparisId).ToList();
                                // The lines are read from the database with the source order's old
                                // SiparisId, so only lines that already existed are copied.
                                // MalzemeId is mapped through the material aliases and becomes
                                // null when it has no match, and TeklifDetayId is reset to 0.
                                foreach (var d in detaylar)
                                {
                                    // The company, department and date on each line are taken from
                                    // the new header, so they follow the new company code. The
                                    // line's PlasiyerId is mapped like the header's; AmbarKodu is
                                    // copied as it is.
                                    SiparisDetaylari detay = new SiparisDetaylari
                                    {
                                        SiparisId = siparis.SiparisId, // Yeni oluşan master ID
                                        SirketKodu = siparis.SirketKodu,
                                        BolumKodu = siparis.BolumKodu,
                                        Turu = d.Turu,
                                        Tarih = siparis.Tarih,
                                        No = d.No,
                                        MalzemeId = (d.MalzemeId.HasValue && _malzemeAliaslari.TryGetValue(d.MalzemeId.Value, out int malzemeId)) ? (int?)malzemeId : null,
                                        GirisCikisKodu = d.GirisCikisKodu,
                                        Miktar = d.Miktar,
                                        GerceklesenMiktar = d.GerceklesenMiktar,
                                        Brm = d.Brm,
                                        BrmCarpani = d.BrmCarpani,
                                        BrmSira = d.BrmSira,
                                        AnaMiktari = d.AnaMiktari,
                                        GerceklesenAnaMiktar = d.GerceklesenAnaMiktar,
                                        BrmFiyati = d.BrmFiyati,
                                        Brut = d.Brut,
                                        Isk1 = d.Isk1,
                                        Isk2 = d.Isk2,
                                        Isk3 = d.Isk3,
                                        Isk4 = d.Isk4,
                                        Isk5 = d.Isk5,
                                        Isk6 = d.Isk6,
                                        Isk7 = d.Isk7,
                                        Isk8 = d.Isk8,
                                        IskTutari = d.IskTutari,
                                        Net = d.Net,
                                        Masraf = d.Masraf,
                                        Kdv = d.Kdv,
                                        EkKdv = d.EkKdv,
                                        GenelTutar = d.GenelTutar,
                                        Aciklama = d.Aciklama,
                                        AmbarKodu = d.AmbarKodu,
                                        MiktarNetKg = d.MiktarNetKg,
                                        MiktarBrutKg = d.MiktarBrutKg,
                                        MiktarHacimDs = d.MiktarHacimDs,
                                        PlasiyerId = (d.PlasiyerId.HasValue && _plasiyerAliasler.TryGetValue(d.PlasiyerId.Value, out int satirPlasiyerId)) ? (int?)satirPlasiyerId : null,
                                        AmbarFisAltSatiri = d.AmbarFisAltSatiri,
                                        KayitTarihi = d.KayitTarihi,
                                        TeklifDetayId = 0,
                                        OdemeId = d.OdemeId,
                                        RenkId = d.RenkId,
                                        BedenId = d.BedenId,
                                        DetayAciklama = d.DetayAciklama,
                                        DovizKuru = d.DovizKuru,
                                        DovizTuru = d.DovizTuru,
                                        DovizGenelTutar = d.DovizGenelTutar,
                                        DovizBirimFiyat = d.DovizBirimFiyat,
                                        KdvOran = d.KdvOran,
                                        GenelIsk1 = d.GenelIsk1,
                                        GenelIsk2 = d.GenelIsk2,
                                        GenelIsk3 = d.GenelIsk3,
                                        GenelIskTutar1 = d.GenelIskTutar1,
                                        GenelIskTutar2 = d.GenelIskTutar2,
                                        GenelIskTutar3 = d.GenelIskTutar3,
                                        TevfikatPay = d.TevfikatPay,
                                        TevfikatPayda = d.TevfikatPayda,
                                        TevfikatTutar = d.TevfikatTutar,
                                        Isk1Tutar = d.Isk1Tutar,
                                        Isk2Tutar = d.Isk2Tutar,
                                        Isk3Tutar = d.Isk3Tutar,
                                        Isk4Tutar = d.Isk4Tutar,
                                        Isk5Tutar = d.Isk5Tutar,
                                        Isk6Tutar = d.Isk6Tutar,
                                        Isk7Tutar = d.Isk7Tutar,
                                        Isk8Tutar = d.Isk8Tutar,
                                        KdvMuafiyetKodu = d.KdvMuafiyetKodu,
                                        RezerveEdilsin = d.RezerveEdilsin
                                    };
                                    // Add only stages the line in the context; it is written at
                                    // the next batch save or at the final save after the loop.
                                    erpContext.SiparisDetaylari.Add(detay);
                                }

                                // Both counters move only after the header has been saved and
                                // every line has been staged, so an order that throws earlier is
                                // not counted.
                                currentBatchCount++;
                                processedCount++;

                                // Her batch sonunda toplu kaydet
                                if (currentBatchCount >= batchSize)
                                {
                                    // Writes every line staged since the last bulk save in one
                                    // call. With a batch size of 50 this covers the lines of up to
                                    // 50 orders.
                                    erpContext.SaveChanges();
                                    // The batch counter goes back to zero only after a successful
                                    // save. If the save throws, the per-order catch handles the
                                    // order that was being processed at that moment.
                                    currentBatchCount = 0;
                                }

                                // processedCount rises by one per copied order and lines up with
                                // the bar's Maximum. When some orders fail, the bar stops short of
                                // the end.
                                backgroundWorkerAlinanSiparisDevri.ReportProgress(processedCount);
                            }
                            catch (Exception ex_sip)
                            {
                                // The message names the order by its No and gives only the
                                // exception message, not the stack trace. The loop then goes on to
                                // the next order.
                                ListeyeEkle($"Sipariş Hata: {sip.No} - {ex_sip.Message}");
                                erpContext.ChangeTracker.Entries().Where(g => g.State == EntityState.Added).ToList().ForEach(g => g.State = EntityState.Detached);
                            }
                        }
                        // Flushes whatever the last partial batch left staged, for example the
                        // final 20 lines' worth of orders out of 120. When nothing is pending,
                        // there is nothing to write.
                        erpContext.SaveChanges();

                        // This is the number of orders copied; orders that failed are not counted.
                        ListeyeEkle($"Sipariş Kayıtları Devrediliyor...{processedCount.ToString()} Adet Sipariş Kaydı Eklendi.");
                        // Marks the scope to commit. The actual commit happens when the using
                        // block disposes the scope, after the context has been disposed.
                        trans.Complete();
                    }
                    catch (Exception ex)
                    {
                        // A failure that reaches this catch is logged in full and handed on to
                        // the worker, whose Completed handler shows it instead of the success
                        // message. The transaction is then rolled back, because Complete was never
                        // called.
                        ListeyeEkle("Sipariş Devri Hata Oluştu !" + ex.ToString());
                        // A bare throw keeps the original stack trace. When the exception passes
                        // out through the using blocks, the context and then the uncompleted scope
                        // are disposed.
                        throw;
                    }
                }
            }
        }

        #endregion
    }
}
