/*
 * Carries account balances from one database into another as a single opening journal entry dated
 * to the start of a chosen year. Non-closing movements of the selected company are summed per
 * account in the source database. Each nonzero balance becomes one debit or credit line under a
 * header entry saved first in the target database. The header total is updated with the line
 * amounts at the end.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using ErpEntityLibrary;
using Kutuphanem;

namespace Quantum_Erp_Devir
{
	public partial class FormDevir : XtraForm
	{
		private void MuhasebeAcilisFisiDevirDb()
		{
			// Fixed rate of one, written as the exchange rate on every line because all amounts
			// are recorded in TL.
			double _kur = 1.0;
			var sirketBilgisi = new { deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString(), yenisirketkodu = textEditYeniSirketNo.Text };
			// Falls back to the current year when the year text cannot be parsed, since the empty
			// catch keeps this value.
			int year = DateTime.Now.Year;
			try
			{
				year = Convert.ToInt32(textEditYil.Text);
			}
			catch
			{
			}
			using (Erp_EntitiyEntities _Target = new Erp_EntitiyEntities())
			{
				string hedefBaglanti = _Target.Database.Connection.ConnectionString;
				// The two patterns differ only in case, so the catalog name is swapped whichever
				// casing the connection string uses; only the run of word characters after the
				// equals sign is replaced.
				hedefBaglanti = new Regex("(?<=initial catalog=)\\w+").Replace(hedefBaglanti, textEditYeniDatabaseAdi.Text);
				hedefBaglanti = new Regex("(?<=Initial Catalog=)\\w+").Replace(hedefBaglanti, textEditYeniDatabaseAdi.Text);
				_Target.Database.Connection.ConnectionString = hedefBaglanti;
				using Erp_EntitiyEntities erpkaynak = new Erp_EntitiyEntities();
				string kaynakBaglanti = erpkaynak.Database.Connection.ConnectionString;
				kaynakBaglanti = new Regex("(?<=initial catalog=)\\w+").Replace(kaynakBaglanti, textBoxsqldatabase.Text);
				kaynakBaglanti = new Regex("(?<=Initial Catalog=)\\w+").Replace(kaynakBaglanti, textBoxsqldatabase.Text);
				erpkaynak.Database.Connection.ConnectionString = kaynakBaglanti;
				using (Erp_EntitiyEntities erp = new Erp_EntitiyEntities())
				{
					var devirTarihi = tarihsaatisle.belirli_YilinYilBasi_tarihi(year);
					// Groups each account's movements by account, leaving out closing entries, and
					// sums debit minus credit. For example, debits of 500 and credits of 200 give
					// a balance of 300. DefaultIfEmpty keeps accounts with no movements in the
					// result.
					var sonuc =
						from muhasebe in erpkaynak.MuhasebeHesapPlani
						from hareket in erpkaynak.MuhasebeFisDetaylari
							.Where(har => har.HesapId == muhasebe.Id && har.Turu != (int)MuhasebeKaydiTuru.KapanisKaydi && har.SirketKodu == sirketBilgisi.deviredileceksirket)
							.DefaultIfEmpty()
							.GroupBy(har => har.HesapId)
						where muhasebe.SirketKodu == sirketBilgisi.deviredileceksirket
						select new
						{
							Adi = muhasebe.Adi,
							Kod = muhasebe.Kod,
							Id = muhasebe.Id,
							Bakiye = hareket.Sum(har => har.Borc - har.Alacak)
						};
					// Invoke runs the clearing on the form's UI thread, because this method
					// reports progress through a background worker.
					this.Invoke(new EmptyDelegate(MuhasebeFisleriTemizle));
					MuhasebeFisleri m = new MuhasebeFisleri();
					try
					{
						// Takes the next number for entry type 90 and then advances the counter.
						// If either call throws, the fixed number in the catch is used.
						m.No = Erp.YeniKayitNumarasiGetir(Erp.Modul.Muhasebe, 90, textEditYeniDatabaseAdi.Text);
						Erp.YeniKayitNumaraArtir(Erp.Modul.Muhasebe, 90, textEditYeniDatabaseAdi.Text);
					}
					catch
					{
						m.No = "AÇILIŞ";
					}
					m.Aciklama = devirTarihi.ToLongDateString() + " Tarihli Önceki Mali Yıldan";
					m.BelgeNo = "";
					// The department comes from the new database the entry is written to; without
					// one there, the entry gets none.
					m.BolumKodu = (from f in _Target.Bolumler
						where f.SirketKodu == sirketBilgisi.yenisirketkodu
						select f).FirstOrDefault()?.BolumKodu;
					m.Tutar = 0m;
					m.Durumu = 0;
					m.Ozelkod = "Açılış Kaydı";
					m.SirketKodu = sirketBilgisi.yenisirketkodu;
					m.Tarih = devirTarihi;
					m.Turu = 90;
					m.KayitTarihi = DateTime.Now;
					m.Kaydeden = FormMenu.AktifKullanici.AdiSoyadi;
					m.EdefterBelgeYok = true;
					m.EdefterOdemeKaydiDegil = true;
					// Saving the header before the loop gives m.Id a value, which each line stores
					// as FisId.
					_Target.MuhasebeFisleri.Add(m);
					_Target.SaveChanges();
					int sayac = 0;
					decimal toplamTutar = 0m;
					int ilerleme = 0;
					foreach (var muhasebe in sonuc)
					{
						try
						{
							decimal bakiye = 0m;
							try
							{
								bakiye = Convert.ToDecimal(muhasebe.Bakiye);
							}
							catch
							{
							}
							if (bakiye != 0m)
							{
								// By default the target account is matched by Id; with the
								// checkbox set it is matched by Kod instead.
								MuhasebeHesapPlani muhasebeHesapPlani = (from c in _Target.MuhasebeHesapPlani
									where c.Id == muhasebe.Id && c.SirketKodu == sirketBilgisi.yenisirketkodu
									select c).FirstOrDefault();
								if (checkEditMuhasebeAnaHesapKodIleAktar.Checked)
								{
									muhasebeHesapPlani = (from c in _Target.MuhasebeHesapPlani
										where c.Kod == muhasebe.Kod && c.SirketKodu == sirketBilgisi.yenisirketkodu
										select c).FirstOrDefault();
								}
								// If the preferred key finds nothing, the other key is tried. If
								// neither matches, the line is written with HesapId 0.
								if (muhasebeHesapPlani == null)
								{
									if (checkEditMuhasebeAnaHesapKodIleAktar.Checked)
									{
										muhasebeHesapPlani = (from c in _Target.MuhasebeHesapPlani
											where c.Id == muhasebe.Id && c.SirketKodu == sirketBilgisi.yenisirketkodu
											select c).FirstOrDefault();
									}
									else
									{
										muhasebeHesapPlani = (from c in _Target.MuhasebeHesapPlani
											where c.Kod == muhasebe.Kod && c.SirketKodu == sirketBilgisi.yenisirketkodu
											select c).FirstOrDefault();
									}
								}
								MuhasebeFisDetaylari muhasebeFisDetaylari = new MuhasebeFisDetaylari();
								if (muhasebeHesapPlani != null)
								{
									muhasebeFisDetaylari.HesapId = muhasebeHesapPlani.Id;
								}
								else
								{
									muhasebeFisDetaylari.HesapId = 0;
								}
								muhasebeFisDetaylari.SirketKodu = m.SirketKodu;
								muhasebeFisDetaylari.BolumKodu = m.BolumKodu;
								muhasebeFisDetaylari.Turu = m.Turu;
								muhasebeFisDetaylari.Tarih = m.Tarih;
								muhasebeFisDetaylari.KaynakBelgeTuru = 11;
								muhasebeFisDetaylari.KaynakBelgeReferans = -1;
								muhasebeFisDetaylari.KayitTarihi = DateTime.Now;
								muhasebeFisDetaylari.KayıtEden = FormMenu.AktifKullanici.AdiSoyadi;
								muhasebeFisDetaylari.Durumu = m.Durumu;
								muhasebeFisDetaylari.MasrafMerkeziId = 0;
								muhasebeFisDetaylari.ProjeKoduId = 0;
								muhasebeFisDetaylari.FisId = m.Id;
								muhasebeFisDetaylari.Aciklama = m.Aciklama;
								// A positive balance is booked as a debit and a negative one as a
								// credit of its absolute value. For example, −750 gives Alacak
								// 750, Borc 0 and Tutar 750.
								if (bakiye > 0m)
								{
									muhasebeFisDetaylari.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
									muhasebeFisDetaylari.Borc = bakiye;
									muhasebeFisDetaylari.Alacak = 0m;
								}
								else
								{
									muhasebeFisDetaylari.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
									muhasebeFisDetaylari.Alacak = bakiye * -1m;
									muhasebeFisDetaylari.Borc = 0m;
								}
								muhasebeFisDetaylari.Tutar = muhasebeFisDetaylari.Borc + muhasebeFisDetaylari.Alacak;
								muhasebeFisDetaylari.DovizTuru = (int)DovizTipi.TL;
								muhasebeFisDetaylari.DovizTutari = muhasebeFisDetaylari.Tutar;
								muhasebeFisDetaylari.DovizKuru = (decimal)_kur;
								if (muhasebeFisDetaylari.Borc > 0m)
								{
									muhasebeFisDetaylari.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Cikis;
								}
								else if (muhasebeFisDetaylari.Alacak > 0m)
								{
									muhasebeFisDetaylari.GirisCikisKodu = (int)Erp.EntityBankaGirisCikisKodu.Giris;
								}
								_Target.MuhasebeFisDetaylari.Add(muhasebeFisDetaylari);
								// The header total adds debits and credits alike, so a 300 debit
								// line and a 750 credit line make a total of 1050.
								toplamTutar += muhasebeFisDetaylari.Tutar.Value;
							}
							// Counters advance for zero-balance accounts too, so progress counts
							// accounts read, not lines written.
							sayac++;
							ilerleme++;
							backgroundWorkerMuhasebeAcilisFisi.ReportProgress(ilerleme);
						}
						catch (Exception ex)
						{
							// A failure logs the error and moves on to the next account. A line
							// that failed before Add is not written.
							ListeyeEkle("Hata !" + ex.ToString());
						}
					}
					// The second save writes all added lines together with the final total.
					m.Tutar = toplamTutar;
					_Target.SaveChanges();
				}
			}
		}
	}
}
