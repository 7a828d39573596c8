// Stand-in for the DevExpress WinForms controls (DevExpress.XtraGrid): the GridView and columns
// the Designer gives a GridLookUpEdit as its popup; they hold settings and draw nothing.
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;

namespace DevExpress.XtraGrid.Columns
{
    public class GridColumn
    {
        public string Caption { get; set; }

        public string FieldName { get; set; }

        public string Name { get; set; }

        public bool Visible { get; set; }

        public int VisibleIndex { get; set; }

        public int Width { get; set; }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle
    {
        RowFocus
    }

    public class GridOptionsSelection
    {
        public bool EnableAppearanceFocusedCell { get; set; }
    }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; }
    }

    public class GridView : Component, ISupportInitialize
    {
        public List<GridColumn> Columns { get; } = new List<GridColumn>();

        public DrawFocusRectStyle FocusRectStyle { get; set; }

        public string Name { get; set; }

        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();

        public GridOptionsView OptionsView { get; } = new GridOptionsView();

        /// <summary>
        /// BeginInit and EndInit do nothing in this stub, unlike DevExpress, where the view holds
        /// back updates until EndInit.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}
