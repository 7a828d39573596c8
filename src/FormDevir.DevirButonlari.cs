/*
 * Runs the year-end carry-over steps of the transfer form: cheques, notes, orders received and
 * given, stock, bank, personnel and credit balances, plus accounting closing and opening slips.
 * Every click handler with a body checks that a source company, a new company code and a year are
 * filled in, disables its own button and starts a BackgroundWorker. Most DoWork handlers here look
 * up both companies in Sirketler and use DatabaseAyri and DatabaseAdi to choose between a plain
 * transfer method and its Db variant. All workers write to one shared progress bar. Each Completed
 * handler resets the bar, shows the worker's error or a success message, and re-enables a button.
 */
using ErpEntityLibrary;
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualBasic;

namespace Quantum_Erp_Devir
{
    public partial class FormDevir : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Shows the error a step's worker ended with, such as a new company code that matches no
        /// company, and returns true; returns false when the worker ended without one.
        /// </summary>
        private bool DevirHatasiGoster(RunWorkerCompletedEventArgs e)
        {
            // BackgroundWorker catches any exception thrown in DoWork, such as the not-found
            // exception below, and passes it here as e.Error. A null Error means DoWork returned
            // normally.
            if (e.Error == null)
            {
                return false;
            }
            // The worker's exception message is shown unchanged, with the error title and the Hata
            // message type.
            FormMesaj.ShowBox(e.Error.Message, "Devir Hatası!", 999, FormMesaj.MesajTuru.Hata);
            return true;
        }

        #region cekdevir

        #region Buttonlar ve Event
        /// <summary>
        /// Starts the cheque transfer. The three checks run in a fixed order and stop at the first
        /// gap, so the user only sees the first missing value.
        /// </summary>
        private void simpleButtonCekDevri_Click(object sender, EventArgs e)
        {
            // With no source company chosen, only this message appears, even if the code and year
            // boxes are also empty.
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                // An empty new company code is reported with the "period" wording. Only an exactly
                // empty string counts as missing, so a code of spaces passes on to the Sirketler
                // lookup.
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                // The year box is only checked for emptiness. No handler here reads its value.
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // The button is disabled before starting because BackgroundWorker throws
            // InvalidOperationException if RunWorkerAsync is called while it is still busy. The
            // Completed handler turns it back on.
            simpleButtonCekDevri.Enabled = false;
            // RunWorkerAsync returns at once. DoWork then runs on a thread-pool thread, so the
            // form stays responsive.
            backgroundWorkercekdevir.RunWorkerAsync();
        }
        /// <summary>
        /// Progress handler for the current-account worker. Like every other progress handler here,
        /// it writes to progressBarControl1.
        /// </summary>
        private void backgroundWorkercaridevir_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // ProgressChanged is raised on the UI thread, so the control can be set directly. The
            // bar is shared, so two steps running together would overwrite each other's
            // percentage.
            progressBarControl1.EditValue = e.ProgressPercentage;
        }
        /// <summary>
        /// Finishes the current-account worker in the same pattern as the other Completed handlers.
        /// The button it re-enables is simpleButtonCariDevri.
        /// </summary>
        private void backgroundWorkercaridevir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar is reset before any message, so it is empty again whether the step succeeded
            // or failed.
            progressBarControl1.EditValue = 0;
            // The success dialog appears only when DevirHatasiGoster found no error and has
            // already returned false.
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Devir Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }

            // The button is re-enabled after both success and failure, so a failed step can be run
            // again.
            simpleButtonCariDevri.Enabled = true;
            return;
        }
        #endregion
        /// <summary>
        /// Picks the cheque transfer method for the chosen pair of companies. The new company
        /// decides first, and the source company matters only when the new one has its own
        /// database.
        /// </summary>
        private void backgroundWorkercekdevir_DoWork(object sender, DoWorkEventArgs e)
        {
            // This context is used only for the two company lookups. The transfer methods are
            // called without it, and the using block disposes it after they return or throw.
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                // The lookup's EditValue is turned into the source company code that is matched
                // against SirketKodu.
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // FirstOrDefault gives null when no row has this code. If several rows share it,
                // the first one the query returns is used.
                var yencekdevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                // The source row is only read on the path where the new company has DatabaseAyri
                // set.
                var eskicekdetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();



                // If the new company code matches no row, nothing is transferred, and the
                // Completed handler shows that as an error.
                if (yencekdevdetay != null)
                {
                    // Worked cases: new separate in "A" and source separate in "A" go to CekDevir.
                    // New separate in "A" and source separate in "B" go to CekDevirDb. New
                    // separate and source not separate go to CekDevirDb. New not separate always
                    // goes to CekDevir.
                    if (yencekdevdetay.DatabaseAyri == true)
                    {
                        if (eskicekdetay.DatabaseAyri == true)
                        {
                            // This is C# string equality, which is ordinal and case-sensitive, so
                            // "A" and "a" count as different databases and take the Db path.
                            if (yencekdevdetay.DatabaseAdi == eskicekdetay.DatabaseAdi)
                            {
                                // Both companies keep their data in the same separate database, so
                                // the plain method is used.
                                CekDevir();
                            }
                            else
                            {
                                // The databases are named differently, so the Db variant moves the
                                // data across.
                                CekDevirDb();
                            }
                        }
                        else
                        {
                            // Only the new company has its own database, so the data also has to
                            // cross databases.
                            CekDevirDb();
                        }
                    }
                    else
                    {
                        // A new company without its own database uses the plain method whatever
                        // the source company's settings are.
                        CekDevir();
                    }
                }
                else
                {
                    // The exception ends DoWork. The message carries the code that was typed, e.g.
                    // "Yeni Şirket Bulunamadı: S02", so the dialog shows which code failed.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }

        /// <summary>
        /// Reports the cheque worker's percentage to the shared bar.
        /// </summary>
        private void backgroundWorkercekdevir_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }
        /// <summary>
        /// Closes the cheque step and re-enables simpleButtonCekDevri, the button its click handler
        /// disabled.
        /// </summary>
        private void backgroundWorkercekdevir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The bar goes back to zero before the result dialog.
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Devir Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonCekDevri.Enabled = true;
            return;
        }
        #endregion

        #region Senetdevir
        /// <summary>
        /// Progress handler for the notes worker, which simpleButtonSenet_Click starts further
        /// down.
        /// </summary>
        private void backgroundWorkersenetdevir_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }
        /// <summary>
        /// Uses the same routing as the cheque step, choosing between SenetDevir and SenetDevirDb
        /// from the two companies' DatabaseAyri and DatabaseAdi values.
        /// </summary>
        private void backgroundWorkersenetdevir_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // FirstOrDefault returns null for an unknown code, which leads to the exception
                // branch below.
                var yenisendet = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskisendet = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();



                // If the new company code is not found, no notes are transferred, and the
                // Completed handler shows that as an error.
                if (yenisendet != null)
                {
                    // Worked case: new company separate in "A" and source company not separate go
                    // to SenetDevirDb. New company not separate goes to SenetDevir.
                    if (yenisendet.DatabaseAyri == true)
                    {
                        if (eskisendet.DatabaseAyri == true)
                        {
                            // Same ordinal, case-sensitive name comparison as in the cheque step.
                            if (yenisendet.DatabaseAdi == eskisendet.DatabaseAdi)
                            {
                                SenetDevir();
                            }
                            else
                            {
                                SenetDevirDb();
                            }
                        }
                        else
                        {
                            SenetDevirDb();
                        }
                    }
                    else
                    {
                        SenetDevir();
                    }
                }
                else
                {
                    // The exception text includes the typed code, and Completed shows it through
                    // DevirHatasiGoster.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        /// <summary>
        /// Closes the notes step and re-enables simpleButtonSenet, the button its click handler
        /// disabled.
        /// </summary>
        private void backgroundWorkersenetdevir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Devir Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonSenet.Enabled = true;
            return;
        }
        #endregion

        #region SiparişDevri
        /// <summary>
        /// Starts the received-orders transfer after the shared three-field validation.
        /// </summary>
        private void simpleButtonSiparis_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Disabled until backgroundWorkerAlinanSiparisDevri_RunWorkerCompleted turns it back
            // on, so the busy worker cannot be started twice.
            simpleButtonSiparis.Enabled = false;
            backgroundWorkerAlinanSiparisDevri.RunWorkerAsync();
        }
        /// <summary>
        /// Chooses between AlinanSiparisDevri and AlinanSiparisDevriDb with the same company lookup
        /// and database-name rules as the cheque step.
        /// </summary>
        private void backgroundWorkerAlinanSiparisDevri_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // A null result here means the typed new company code matches no company.
                var yensipdevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskisipdetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();



                // When no company has the new code, nothing is transferred and the throw below
                // becomes e.Error in the Completed handler.
                if (yensipdevdetay != null)
                {
                    if (yensipdevdetay.DatabaseAyri == true)
                    {
                        if (eskisipdetay.DatabaseAyri == true)
                        {
                            // The same separate database on both sides keeps the plain method. A
                            // different name switches to the Db variant.
                            if (yensipdevdetay.DatabaseAdi == eskisipdetay.DatabaseAdi)
                            {
                                AlinanSiparisDevri();
                            }
                            else
                            {
                                AlinanSiparisDevriDb();
                            }
                        }
                        else
                        {
                            AlinanSiparisDevriDb();
                        }

                    }
                    else
                    {
                        AlinanSiparisDevri();
                    }

                }
                else
                {
                    // The message includes the code that could not be found.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        private void backgroundWorkerAlinanSiparisDevri_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Unlike the generic cheque and notes messages, the success text here names the
        /// received-orders step.
        /// </summary>
        private void backgroundWorkerAlinanSiparisDevri_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Alınan Sipariş Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }

            // Re-enabled whether the transfer succeeded or failed.
            simpleButtonSiparis.Enabled = true;
            return;
        }

        #endregion

        #region verilenSiparisDevri
        /// <summary>
        /// Starts the given-orders transfer once the source company, new code and year are filled
        /// in.
        /// </summary>
        private void simpleButtonVerilenSiparisDevri_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // The button stays disabled while backgroundWorkerVerilenSiparisDevri is busy.
            simpleButtonVerilenSiparisDevri.Enabled = false;
            backgroundWorkerVerilenSiparisDevri.RunWorkerAsync();
        }
        /// <summary>
        /// Routes to VerilenSiparisDevri or VerilenSiparisDevriDb by the same rules as the other
        /// steps: Db whenever the new company has its own database that the source company does not
        /// share.
        /// </summary>
        private void backgroundWorkerVerilenSiparisDevri_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // Looks up the new company by the typed code. Null leads to the exception branch.
                var yensipdevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskisipdetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();



                if (yensipdevdetay != null)
                {
                    if (yensipdevdetay.DatabaseAyri == true)
                    {
                        if (eskisipdetay.DatabaseAyri == true)
                        {
                            // Worked case: both separate in "A" go to VerilenSiparisDevri.
                            // Separate in "A" and "B" go to VerilenSiparisDevriDb.
                            if (yensipdevdetay.DatabaseAdi == eskisipdetay.DatabaseAdi)
                            {
                                VerilenSiparisDevri();
                            }
                            else
                            {
                                VerilenSiparisDevriDb();
                            }
                        }
                        else
                        {
                            VerilenSiparisDevriDb();
                        }

                    }
                    else
                    {
                        VerilenSiparisDevri();
                    }
                }
                else
                {
                    // This exception reaches the Completed handler as e.Error and is shown there
                    // instead of the success message.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        private void backgroundWorkerVerilenSiparisDevri_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Resets the bar, shows the given-orders result and re-enables its button.
        /// </summary>
        private void backgroundWorkerVerilenSiparisDevri_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Verilen Sipariş Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }

            simpleButtonVerilenSiparisDevri.Enabled = true;
            return;


        }
        #endregion

        #region StokDevri
        /// <summary>
        /// The material button starts the stock worker, backgroundWorkerstokDevir, after the usual
        /// checks.
        /// </summary>
        private void simpleButtonMalzemeDevri_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Disabled here and re-enabled in backgroundWorkerstokDevir_RunWorkerCompleted.
            simpleButtonMalzemeDevri.Enabled = false;
            backgroundWorkerstokDevir.RunWorkerAsync();
        }
        /// <summary>
        /// Chooses StokDevir or StokDevirDb from the two companies' database settings, using the
        /// same decision order as the other steps.
        /// </summary>
        private void backgroundWorkerstokDevir_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // A null result here means no company has the typed new code.
                var yenstokdevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskistokdetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();




                if (yenstokdevdetay != null)
                {
                    if (yenstokdevdetay.DatabaseAyri == true)
                    {
                        if (eskistokdetay.DatabaseAyri == true)
                        {
                            // Only matching database names on two separate-database companies keep
                            // the plain StokDevir.
                            if (yenstokdevdetay.DatabaseAdi == eskistokdetay.DatabaseAdi)
                            {
                                StokDevir();
                            }
                            else
                            {
                                StokDevirDb();
                            }
                        }
                        else
                        {
                            StokDevirDb();
                        }

                    }
                    else
                    {
                        StokDevir();
                    }



                }
                else
                {
                    // Ends the stock step with an error that names the missing code.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        private void backgroundWorkerstokDevir_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// The success text names the material stock step. Any error from the worker is shown
        /// instead.
        /// </summary>
        private void backgroundWorkerstokDevir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Malzeme Stok Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonMalzemeDevri.Enabled = true;
            return;
        }
        #endregion


        #region SenetDevri
        /// <summary>
        /// Starts the notes worker that is defined in the Senetdevir region above, after the same
        /// three checks.
        /// </summary>
        private void simpleButtonSenet_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Re-enabled by backgroundWorkersenetdevir_RunWorkerCompleted.
            simpleButtonSenet.Enabled = false;
            backgroundWorkersenetdevir.RunWorkerAsync();
        }
        #endregion
        #region banka
        /// <summary>
        /// Starts the bank transfer worker after the shared validation.
        /// </summary>
        private void simpleButtonBanka_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            simpleButtonBanka.Enabled = false;
            backgroundWorkerBankaDevri.RunWorkerAsync();

        }
        #endregion


        /// <summary>
        /// Starts the accounting closing-slip worker, with the same three required fields as the
        /// transfer steps.
        /// </summary>
        private void simpleButtonMuhasebeKapanis_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Kept disabled while backgroundWorkerMuhasebeKapanisFisi is running.
            simpleButtonMuhasebeKapanis.Enabled = false;
            backgroundWorkerMuhasebeKapanisFisi.RunWorkerAsync();

        }

        /// <summary>
        /// Starts the accounting opening-slip worker after the same checks.
        /// </summary>
        private void simpleButtonMuhasebeAcilis_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            simpleButtonMuhasebeAcilis.Enabled = false;
            backgroundWorkerMuhasebeAcilisFisi.RunWorkerAsync();

        }

        private void simpleButtonDemirbasAmortisman_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Starts the personnel balance worker once the three fields are filled in.
        /// </summary>
        private void simpleButtonPersonelBakiye_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Re-enabled by backgroundWorkerPersonel_RunWorkerCompleted after success or failure.
            simpleButtonPersonelBakiye.Enabled = false;

            backgroundWorkerPersonel.RunWorkerAsync();
        }
        /// <summary>
        /// Chooses BankaDevri or BankaDevriDb. The new company without its own database always gets
        /// BankaDevri, and otherwise the Db variant runs unless both companies sit in the same
        /// named database.
        /// </summary>
        private void backgroundWorkerBankaDevri_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // Null here sends the step to the not-found exception below.
                var yenbankadevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskibankadetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();


                if (yenbankadevdetay != null)
                {
                    if (yenbankadevdetay.DatabaseAyri == true)
                    {
                        if (eskibankadetay.DatabaseAyri == true)
                        {
                            // Worked case: new company separate in "A" and source company separate
                            // in "A" go to BankaDevri.
                            if (yenbankadevdetay.DatabaseAdi == eskibankadetay.DatabaseAdi)
                            {
                                BankaDevri();
                            }
                            else
                            {
                                BankaDevriDb();
                            }
                        }
                        else
                        {
                            BankaDevriDb();
                        }

                    }
                    else
                    {
                        BankaDevri();
                    }



                }
                else
                {
                    // The message names the missing code and is shown by the Completed handler.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        private void backgroundWorkerBankaDevri_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Resets the bar, reports the bank step's outcome and re-enables simpleButtonBanka.
        /// </summary>
        private void backgroundWorkerBankaDevri_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Banka Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonBanka.Enabled = true;
            return;


        }

        /// <summary>
        /// Chooses PersonelDevri or PersonelDevriDb with the same lookup and database-name rules as
        /// the other steps.
        /// </summary>
        private void backgroundWorkerPersonel_DoWork(object sender, DoWorkEventArgs e)
        {
            using (Erp_EntitiyEntities db = new Erp_EntitiyEntities())
            {
                var deviredileceksirket = gridLookUpEditAktifSirket.EditValue.ToString();
                var yenisirketkodu = textEditYeniSirketNo.Text;

                // A null result means no company has the typed new code, and the exception branch
                // runs.
                var yenpersdevdetay = db.Sirketler.Where(sir => sir.SirketKodu == yenisirketkodu).FirstOrDefault();
                var eskipersdetay = db.Sirketler.Where(sir => sir.SirketKodu == deviredileceksirket).FirstOrDefault();


                if (yenpersdevdetay != null)
                {
                    if (yenpersdevdetay.DatabaseAyri == true)
                    {
                        if (eskipersdetay.DatabaseAyri == true)
                        {
                            // Equal database names on two separate-database companies keep the
                            // plain personnel method.
                            if (yenpersdevdetay.DatabaseAdi == eskipersdetay.DatabaseAdi)
                            {
                                PersonelDevri();
                            }
                            else
                            {
                                PersonelDevriDb();
                            }
                        }
                        else
                        {
                            PersonelDevriDb();
                        }

                    }
                    else
                    {
                        PersonelDevri();
                    }
                }
                else
                {
                    // The exception text carries the code that matched no company.
                    throw new Exception("Yeni Şirket Bulunamadı: " + yenisirketkodu);
                }
            }
        }
        private void backgroundWorkerPersonel_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Resets the bar, shows the personnel result and re-enables simpleButtonPersonelBakiye.
        /// </summary>
        private void backgroundWorkerPersonel_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Personel Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonPersonelBakiye.Enabled = true;
            return;


        }

        /// <summary>
        /// Unlike the other workers, this one looks up no company and has no Db variant to choose.
        /// KrediDevri is called directly, and an error reaches the Completed handler only if
        /// KrediDevri throws.
        /// </summary>
        private void backgroundWorkerKrediDevir_DoWork(object sender, DoWorkEventArgs e)
        {
            KrediDevri();
        }

        private void backgroundWorkerKrediDevir_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBarControl1.EditValue = e.ProgressPercentage;
        }

        /// <summary>
        /// Resets the bar, shows the credit step's error or success and re-enables
        /// simpleButtonKredi.
        /// </summary>
        private void backgroundWorkerKrediDevir_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            progressBarControl1.EditValue = 0;
            if (!DevirHatasiGoster(e))
            {
                FormMesaj.ShowBox("Kredi Devri Tamamlandı.", "İşlem Ok!", 999, FormMesaj.MesajTuru.Ok);
            }
            simpleButtonKredi.Enabled = true;
            return;

        }

        /// <summary>
        /// Starts the credit worker after the shared checks. The checks are the same as the other
        /// steps, even though this worker reads neither field itself.
        /// </summary>
        private void simpleButtonKredi_Click(object sender, EventArgs e)
        {
            if (gridLookUpEditAktifSirket.EditValue == null)
            {
                FormMesaj.ShowBox("Devir Edilecek Şirketi Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYeniSirketNo.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Dönemini Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            else if (textEditYil.Text == "")
            {
                FormMesaj.ShowBox("Yeni Şirketi Yılını Seçiniz!", "Seçim Hatası!", 999, FormMesaj.MesajTuru.Hata);
                return;
            }
            // Re-enabled in backgroundWorkerKrediDevir_RunWorkerCompleted, so the busy worker
            // cannot be started twice.
            simpleButtonKredi.Enabled = false;
            backgroundWorkerKrediDevir.RunWorkerAsync();

        }
    }
}
