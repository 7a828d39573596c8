// Test helper: runs the program's form (FormDevir) on its own UI thread as the start does, sets its
// fields, clicks its buttons and answers its message boxes; and reads and writes test rows.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using MySqlConnector;

namespace Quantum_Erp_Devir.Tests
{
    public sealed class FormHost : IDisposable
    {
        public FormDevir Form { get; private set; }
        private readonly Thread thread;

        public FormHost()
        {
            ErpEntityLibrary.Baglanti.ConnectionAdi = ErpEntityLibrary.Baglanti.VarsayilanConnectionAdi;
            Program.FormMenuDoldur();
            ManualResetEventSlim shown = new ManualResetEventSlim();
            thread = new Thread(() =>
            {
                // Mono's WindowsFormsSynchronizationContext posts to one control made on the first UI
                // thread of the process, so the BackgroundWorker events of a later form never ran.
                WindowsFormsSynchronizationContext.AutoInstall = false;
                Form = new FormDevir();
                SynchronizationContext.SetSynchronizationContext(new FormContext(Form));
                Form.Shown += (s, e) => shown.Set();
                Application.Run(Form);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            if (!shown.Wait(60000))
            {
                throw new TimeoutException("FormDevir did not open.");
            }
        }

        /// <summary>Runs posted work (a BackgroundWorker's events) on the form's own thread.</summary>
        private sealed class FormContext : SynchronizationContext
        {
            private readonly Control control;

            public FormContext(Control control)
            {
                this.control = control;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                control.BeginInvoke(d, new object[] { state });
            }

            public override void Send(SendOrPostCallback d, object state)
            {
                control.Invoke(d, new object[] { state });
            }

            public override SynchronizationContext CreateCopy()
            {
                return this;
            }
        }

        /// <summary>A control or other field of the form, by its name in the Designer.</summary>
        public T Get<T>(string name)
        {
            return (T)typeof(FormDevir).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Form);
        }

        public void Ui(Action action)
        {
            Form.Invoke(action);
        }

        public void Text(string name, string text)
        {
            Ui(() => Get<Control>(name).Text = text);
        }

        /// <summary>Fills the three common fields: the source company, the new code and the year.</summary>
        public void Ortak(string eskiSirket, string yeniSirket, string yil, string yeniDatabase = "")
        {
            Ui(() =>
            {
                Get<DevExpress.XtraEditors.GridLookUpEdit>("gridLookUpEditAktifSirket").EditValue = eskiSirket;
                Get<Control>("textEditYeniSirketNo").Text = yeniSirket;
                Get<Control>("textEditYil").Text = yil;
                Get<Control>("textEditYeniDatabaseAdi").Text = yeniDatabase;
                Get<DevExpress.XtraEditors.CheckEdit>("checkEditFarkliDbOlacak").Checked = yeniDatabase != "";
            });
        }

        /// <summary>Clicks a button; the click runs on the UI thread and may open a message box.</summary>
        public void Click(string button)
        {
            Form.BeginInvoke(new Action(() => Get<Button>(button).PerformClick()));
        }

        /// <summary>Waits for the next message box, answers it with button 1 or 2 and returns its text.</summary>
        public string Mesaj(int buton = 1, int saniye = 300)
        {
            DateTime son = DateTime.Now.AddSeconds(saniye);
            while (DateTime.Now < son)
            {
                Form mesaj = null;
                try
                {
                    mesaj = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f is FormMesaj && f.Visible);
                }
                catch (InvalidOperationException)
                {
                }
                if (mesaj != null)
                {
                    string text = (string)mesaj.Invoke(new Func<string>(() => mesaj.Controls["labelControlMesaj"].Text));
                    mesaj.BeginInvoke(new Action(() => ((Button)mesaj.Controls["simpleButton" + buton]).PerformClick()));
                    while (mesaj.Visible && DateTime.Now < son)
                    {
                        Thread.Sleep(50);
                    }
                    return text;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException("No message box appeared.");
        }

        /// <summary>The lines of the "Rapor" list.</summary>
        public List<string> Rapor()
        {
            List<string> lines = null;
            Ui(() => lines = Get<ListBox>("listBoxControl1").Items.Cast<object>().Select(o => o.ToString()).ToList());
            return lines;
        }

        public void Dispose()
        {
            try
            {
                Form.BeginInvoke(new Action(() => Form.Dispose()));
            }
            catch (InvalidOperationException)
            {
            }
            thread.Join(10000);
        }

        /// <summary>Runs SQL with @p0, @p1, ... on the configured database and returns the first value.</summary>
        public static object Sql(string sql, params object[] values)
        {
            return SqlOn(null, sql, values);
        }

        public static object SqlOn(string database, string sql, params object[] values)
        {
            MySqlConnectionStringBuilder builder = new MySqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["Erp_EntitiyEntities"].ConnectionString);
            if (database != null)
            {
                builder.Database = database;
            }
            using (MySqlConnection connection = new MySqlConnection(builder.ConnectionString))
            using (MySqlCommand command = new MySqlCommand(sql, connection))
            {
                for (int i = 0; i < values.Length; i++)
                {
                    command.Parameters.AddWithValue("@p" + i, values[i]);
                }
                connection.Open();
                object result = command.ExecuteScalar();
                return result is DBNull ? null : result;
            }
        }

        /// <summary>A company code no other test uses.</summary>
        public static string YeniKod()
        {
            return "T" + Guid.NewGuid().ToString("N").Substring(0, 8);
        }
    }
}
