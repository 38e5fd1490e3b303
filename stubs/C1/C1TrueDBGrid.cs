// Stand-in for the ComponentOne C1TrueDBGrid control: a DataGridView with only the members the
// project calls. Splits[0] is the grid itself; ExportToExcel writes the rows tab-separated and
// ExportToDelimitedFile with the given delimiter.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Windows.Forms;

namespace C1.Win.C1TrueDBGrid
{
    public enum VisualStyle { System }

    public enum DataViewEnum { Normal, GroupBy }

    public enum RowSelectorEnum { AllRows }

    public class RowColChangeEventArgs : EventArgs { }

    public delegate void RowColChangeEventHandler(object sender, RowColChangeEventArgs e);

    public class C1TrueDBGrid : DataGridView
    {
        public C1TrueDBGrid()
        {
            Images = new List<Image>();
            PreviewInfo = new PreviewInfo();
            PrintInfo = new PrintInfo();
            Splits = new[] { new Split(this) };
            AllowUserToAddRows = false;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CurrentCellChanged += (o, e) => { if (RowColChange != null) RowColChange(this, new RowColChangeEventArgs()); };
        }

        public event RowColChangeEventHandler RowColChange;

        public int CaptionHeight { get; set; }
        public List<Image> Images { get; private set; }
        public PreviewInfo PreviewInfo { get; private set; }
        public PrintInfo PrintInfo { get; private set; }
        public VisualStyle VisualStyle { get; set; }
        public string PropBag { get; set; }
        public DataViewEnum DataView { get; set; }
        /// <summary>
        /// Only stored here; in C1, setting FilterBar to true shows a row for typing column filters
        /// under the headers, which this stub never draws.
        /// </summary>
        public bool FilterBar { get; set; }
        public string GroupByCaption { get; set; }
        public bool GroupByAreaVisible { get { return DataView == DataViewEnum.GroupBy; } }
        public Split[] Splits { get; private set; }

        public new C1DataColumnCollection Columns { get { return new C1DataColumnCollection(this); } }

        /// <summary>A column by its field name, which the grid matches ignoring case.</summary>
        internal DataGridViewColumn Coluna(string nome)
        {
            return base.Columns.Cast<DataGridViewColumn>().First(c => string.Equals(c.Name, nome, StringComparison.OrdinalIgnoreCase));
        }

        public new LinhasSelecionadas SelectedRows { get { return new LinhasSelecionadas(this); } }

        /// <summary>Index of the current row, -1 when there is none; moving it keeps the selection.</summary>
        public int Row
        {
            get { return CurrentCell == null ? -1 : CurrentCell.RowIndex; }
            set
            {
                var selecionadas = base.SelectedRows.Cast<DataGridViewRow>().ToList();
                DataGridViewColumn coluna = base.Columns.Cast<DataGridViewColumn>().FirstOrDefault(c => c.Visible);
                if (coluna != null)
                    CurrentCell = this[coluna.Index, value];
                ClearSelection();
                foreach (DataGridViewRow linha in selecionadas)
                    linha.Selected = true;
            }
        }

        public void ExportToExcel(string arquivo)
        {
            // In C1, this writes a file in Excel's own format; here the file holds tab-separated
            // text.
            ExportToDelimitedFile(arquivo, RowSelectorEnum.AllRows, "\t");
        }

        public void ExportToDelimitedFile(string arquivo, RowSelectorEnum linhas, string separador)
        {
            var visiveis = base.Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            // The row-selector argument is never read, so every row is written. That matches what
            // AllRows, the only value defined here, asks for in C1.
            using (var saida = new StreamWriter(arquivo))
                foreach (DataGridViewRow linha in Rows)
                    saida.WriteLine(string.Join(separador, visiveis.Select(c => Convert.ToString(linha.Cells[c.Index].FormattedValue))));
        }
    }

    public class LinhasSelecionadas
    {
        private readonly DataGridView grid;
        internal LinhasSelecionadas(DataGridView grid) { this.grid = grid; }
        public int Count { get { return grid.SelectedRows.Count; } }
        public int this[int i] { get { return grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.Index).OrderBy(r => r).ElementAt(i); } }
    }

    public class PreviewInfo
    {
        public Point Location { get; set; }
        public Size Size { get; set; }
        public double ZoomFactor { get; set; }
    }

    public class PrintInfo
    {
        public PageSettings PageSettings { get; set; }
    }

    public class Split
    {
        private readonly C1TrueDBGrid grid;
        internal Split(C1TrueDBGrid grid) { this.grid = grid; }

        public bool Locked
        {
            get { return grid.ReadOnly; }
            set { grid.ReadOnly = value; }
        }

        public DataGridViewRowCollection Rows { get { return grid.Rows; } }

        public C1DisplayColumnCollection DisplayColumns { get { return new C1DisplayColumnCollection(grid); } }
    }

    public class C1DataColumnCollection
    {
        private readonly C1TrueDBGrid grid;
        internal C1DataColumnCollection(C1TrueDBGrid grid) { this.grid = grid; }
        public C1DataColumn this[string nome] { get { return new C1DataColumn(grid, grid.Coluna(nome)); } }
    }

    public class C1DisplayColumnCollection
    {
        private readonly C1TrueDBGrid grid;
        internal C1DisplayColumnCollection(C1TrueDBGrid grid) { this.grid = grid; }
        public C1DisplayColumn this[string nome] { get { return new C1DisplayColumn(grid, grid.Coluna(nome)); } }
    }

    public class C1DataColumn
    {
        private readonly C1TrueDBGrid grid;
        private readonly DataGridViewColumn coluna;
        internal C1DataColumn(C1TrueDBGrid grid, DataGridViewColumn coluna) { this.grid = grid; this.coluna = coluna; }

        public string Caption
        {
            get { return coluna.HeaderText; }
            set { coluna.HeaderText = value; }
        }

        public string NumberFormat
        {
            get { return coluna.DefaultCellStyle.Format; }
            set { coluna.DefaultCellStyle.Format = value; }
        }

        /// <summary>The text of this column in the current row.</summary>
        public string Text
        {
            get { return grid.Row < 0 ? "" : Convert.ToString(grid.Rows[grid.Row].Cells[coluna.Index].FormattedValue); }
        }
    }

    public class C1DisplayColumn
    {
        private readonly DataGridViewColumn coluna;
        internal C1DisplayColumn(C1TrueDBGrid grid, DataGridViewColumn coluna)
        {
            this.coluna = coluna;
            DataColumn = new C1DataColumn(grid, coluna);
        }

        public C1DataColumn DataColumn { get; private set; }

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

        public bool Locked
        {
            get { return coluna.ReadOnly; }
            set { coluna.ReadOnly = value; }
        }

        /// <summary>As wide as the widest of its header and cell texts (Mono gives no preferred width).</summary>
        public void AutoSize()
        {
            DataGridView grade = coluna.DataGridView;
            int largura = TextRenderer.MeasureText(coluna.HeaderText, grade.Font).Width;
            foreach (DataGridViewRow linha in grade.Rows)
                largura = Math.Max(largura, TextRenderer.MeasureText(Convert.ToString(linha.Cells[coluna.Index].FormattedValue), grade.Font).Width);
            coluna.Width = largura + 10;
        }
    }
}
