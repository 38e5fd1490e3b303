// Stand-in for the ComponentOne C1FlexGrid control: a DataGridView with only the members the
// project calls (Cols by name, Cols.Move and the BeforeEdit event, which can cancel an edit).
using System;
using System.Windows.Forms;

namespace C1.Win.C1FlexGrid
{
    public class RowColEventArgs : EventArgs
    {
        public int Row { get; set; }
        public int Col { get; set; }
        public bool Cancel { get; set; }
    }

    public delegate void RowColEventHandler(object sender, RowColEventArgs e);

    public class C1FlexGrid : DataGridView
    {
        public C1FlexGrid()
        {
            CellBeginEdit += (o, e) =>
            {
                var antes = new RowColEventArgs { Row = e.RowIndex, Col = e.ColumnIndex };
                if (BeforeEdit != null)
                    BeforeEdit(this, antes);
                e.Cancel = antes.Cancel;
            };
        }

        public event RowColEventHandler BeforeEdit;

        public ColunasFlex Cols { get { return new ColunasFlex(this); } }
    }

    public class ColunasFlex
    {
        private readonly DataGridView grid;
        internal ColunasFlex(DataGridView grid) { this.grid = grid; }

        public Column this[string nome] { get { return new Column(grid.Columns[nome]); } }

        /// <summary>Moves the column shown at position 'de' to position 'para'.</summary>
        public void Move(int de, int para)
        {
            // Only the column's display position changes here, so its Index stays the same. In
            // C1FlexGrid, Move reorders the column collection itself, which shifts the indexes of
            // the columns between the two positions.
            grid.Columns[de].DisplayIndex = para;
        }
    }

    public class Column
    {
        private readonly DataGridViewColumn coluna;
        internal Column(DataGridViewColumn coluna) { this.coluna = coluna; }

        public string Caption
        {
            get { return coluna.HeaderText; }
            set { coluna.HeaderText = value; }
        }

        public int Width
        {
            get { return coluna.Width; }
            set { coluna.Width = value; }
        }

        public bool Visible
        {
            get { return coluna.Visible; }
            set { coluna.Visible = value; }
        }

        public int Index { get { return coluna.Index; } }
    }
}
