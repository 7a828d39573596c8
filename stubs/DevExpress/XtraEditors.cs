// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors): built on the nearest
// WinForms control, with only the members FormDevir uses.
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class XtraForm : Form
    {
        private bool closing;

        /// <summary>
        /// Mono's Application.Exit raises FormClosing again on the form whose FormClosing handler
        /// calls it (FormDevir does); the nested raise is let through without running the handler
        /// twice, as on .NET Framework.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (closing)
            {
                return;
            }
            closing = true;
            try
            {
                base.OnFormClosing(e);
            }
            finally
            {
                closing = false;
            }
        }
    }

    public enum ImageLocation
    {
        MiddleLeft
    }

    public class SimpleButtonImageOptions
    {
        private readonly Button owner;
        private ImageLocation location;

        internal SimpleButtonImageOptions(Button owner)
        {
            this.owner = owner;
        }

        public Image Image
        {
            get { return owner.Image; }
            set { owner.Image = value; }
        }

        public ImageLocation Location
        {
            get { return location; }
            set
            {
                location = value;
                owner.ImageAlign = ContentAlignment.MiddleLeft;
            }
        }
    }

    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            ImageOptions = new SimpleButtonImageOptions(this);
        }

        public SimpleButtonImageOptions ImageOptions { get; }
    }

    public class LabelControl : Label
    {
        public LabelControl()
        {
            AutoSize = true;
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        public PanelControl()
        {
            BorderStyle = BorderStyle.FixedSingle;
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit();
        }

        public RepositoryItemTextEdit Properties { get; }

        public event EventHandler EditValueChanged;

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = ScrollBars.Vertical;
        }
    }

    /// <summary>Checked and EditValue are one value: EditValue true/false is Checked.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool b && b; }
        }
    }

    /// <summary>
    /// The value is EditValue; SelectedIndex is its position among Properties.Items (-1 when it
    /// is not one of them), so it can be read from any thread.
    /// </summary>
    public class ComboBoxEdit : ComboBox
    {
        private object editValue;
        private bool syncing;

        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                ShowEditValue();
            }
        }

        public new int SelectedIndex
        {
            get { return editValue == null ? -1 : Items.IndexOf(editValue); }
        }

        internal void ShowEditValue()
        {
            syncing = true;
            base.SelectedIndex = SelectedIndex;
            syncing = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            if (!syncing && base.SelectedIndex >= 0)
            {
                editValue = Items[base.SelectedIndex];
            }
            base.OnSelectedIndexChanged(e);
        }
    }

    /// <summary>EditValue is null or a DateTime; DateTime reads it (MinValue when null).</summary>
    public class DateEdit : DateTimePicker
    {
        private object editValue;
        private bool syncing;

        public DateEdit()
        {
            Format = DateTimePickerFormat.Short;
            Properties = new RepositoryItemDateEdit();
        }

        public RepositoryItemDateEdit Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                if (value is DateTime d && d >= MinDate && d <= MaxDate)
                {
                    syncing = true;
                    Value = d;
                    syncing = false;
                }
            }
        }

        public DateTime DateTime
        {
            get { return editValue is DateTime d ? d : DateTime.MinValue; }
            set { EditValue = value; }
        }

        protected override void OnValueChanged(EventArgs eventargs)
        {
            if (!syncing)
            {
                editValue = Value;
            }
            base.OnValueChanged(eventargs);
        }
    }

    /// <summary>
    /// Lists the rows of Properties.DataSource (a DataTable) by DisplayMember. EditValue is the
    /// chosen row's ValueMember value; a value set in code selects the row holding it (or none,
    /// keeping the value, when no row does), and null means nothing chosen.
    /// </summary>
    public class GridLookUpEdit : ComboBox
    {
        private object editValue;
        private bool syncing;

        public GridLookUpEdit()
        {
            Properties = new RepositoryItemGridLookUpEdit(this);
        }

        public RepositoryItemGridLookUpEdit Properties { get; }

        public event EventHandler EditValueChanged;

        public object EditValue
        {
            get { return editValue; }
            set
            {
                bool changed = !Equals(editValue, value);
                editValue = value;
                ShowEditValue();
                if (changed)
                {
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        internal void FillRows()
        {
            syncing = true;
            Items.Clear();
            DataTable table = Properties.DataSource as DataTable;
            if (table != null && Properties.DisplayMember != null && Properties.ValueMember != null
                && table.Columns.Contains(Properties.DisplayMember) && table.Columns.Contains(Properties.ValueMember))
            {
                foreach (DataRow row in table.Rows)
                {
                    Items.Add(new Row(row[Properties.DisplayMember], row[Properties.ValueMember]));
                }
            }
            syncing = false;
            ShowEditValue();
        }

        internal void ShowEditValue()
        {
            int index = -1;
            for (int i = 0; i < Items.Count; i++)
            {
                if (Equals(((Row)Items[i]).Value, editValue))
                {
                    index = i;
                    break;
                }
            }
            syncing = true;
            SelectedIndex = index;
            if (index < 0)
            {
                Text = Properties.NullText;
            }
            syncing = false;
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            if (!syncing && SelectedIndex >= 0)
            {
                object value = ((Row)Items[SelectedIndex]).Value;
                if (!Equals(editValue, value))
                {
                    editValue = value;
                    EditValueChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        private sealed class Row
        {
            private readonly string display;

            public Row(object display, object value)
            {
                this.display = display == DBNull.Value ? "" : Convert.ToString(display);
                Value = value == DBNull.Value ? null : value;
            }

            public object Value { get; }

            public override string ToString()
            {
                return display;
            }
        }
    }

    /// <summary>Setting SelectedIndex raises SelectedIndexChanged (ListBox does this).</summary>
    public class ListBoxControl : ListBox, ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>EditValue (an int) is the bar's position, held within 0..Properties.Maximum.</summary>
    public class ProgressBarControl : ProgressBar
    {
        private object editValue;

        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }

        public object EditValue
        {
            get { return editValue; }
            set
            {
                editValue = value;
                int position = value == null ? Minimum : Convert.ToInt32(value);
                Value = Math.Max(Minimum, Math.Min(Maximum, position));
            }
        }
    }
}
