// Stand-in for the DevExpress WinForms controls (DevExpress.XtraEditors.Repository): the
// editors' Properties objects, with only the members FormDevir uses.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public MaskProperties Mask { get; } = new MaskProperties();
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        public List<EditorButton> Buttons { get; } = new List<EditorButton>();
    }

    public class RepositoryItemCheckEdit : RepositoryItem
    {
        private readonly CheckEdit owner;

        internal RepositoryItemCheckEdit(CheckEdit owner)
        {
            this.owner = owner;
        }

        public string Caption
        {
            get { return owner.Text; }
            set { owner.Text = value; }
        }
    }

    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBoxEdit owner;
        private TextEditStyles textEditStyle;

        internal RepositoryItemComboBox(ComboBoxEdit owner)
        {
            this.owner = owner;
            Items = new ItemCollection(owner);
        }

        public ItemCollection Items { get; }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set
            {
                textEditStyle = value;
                owner.DropDownStyle = ComboBoxStyle.DropDownList;
                owner.ShowEditValue();
            }
        }

        public class ItemCollection
        {
            private readonly ComboBoxEdit owner;

            internal ItemCollection(ComboBoxEdit owner)
            {
                this.owner = owner;
            }

            public void AddRange(object[] items)
            {
                owner.Items.AddRange(items);
                owner.ShowEditValue();
            }
        }
    }

    public class RepositoryItemDateEdit : RepositoryItemButtonEdit
    {
        public RepositoryItemButtonEdit CalendarTimeProperties { get; } = new RepositoryItemButtonEdit();
    }

    public class RepositoryItemGridLookUpEdit : RepositoryItemButtonEdit
    {
        private readonly GridLookUpEdit owner;
        private object dataSource;
        private string displayMember;
        private string valueMember;
        private string nullText;

        internal RepositoryItemGridLookUpEdit(GridLookUpEdit owner)
        {
            this.owner = owner;
        }

        public GridView PopupView { get; set; }

        public string NullText
        {
            get { return nullText; }
            set
            {
                nullText = value;
                owner.ShowEditValue();
            }
        }

        public object DataSource
        {
            get { return dataSource; }
            set
            {
                dataSource = value;
                owner.FillRows();
            }
        }

        public string DisplayMember
        {
            get { return displayMember; }
            set
            {
                displayMember = value;
                owner.FillRows();
            }
        }

        public string ValueMember
        {
            get { return valueMember; }
            set
            {
                valueMember = value;
                owner.FillRows();
            }
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        private readonly ProgressBarControl owner;

        internal RepositoryItemProgressBar(ProgressBarControl owner)
        {
            this.owner = owner;
        }

        public int Maximum
        {
            get { return owner.Maximum; }
            set { owner.Maximum = value; }
        }
    }
}
