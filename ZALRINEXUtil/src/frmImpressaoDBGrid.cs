/*
 * Turns the grid's visible columns and rows into text lines and paints them onto fixed-size page
 * bitmaps, with one PictureBox per page stacked in the scrolling panel.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace ZALRINEXUtil
{
    /// <summary>
    /// Visualização de impressão das linhas de uma grade: páginas A4 com as colunas visíveis, na ordem
    /// em que aparecem.
    /// </summary>
    public partial class frmImpressaoDBGrid : Form
    {
        /// <summary>
        /// 827 by 1169 pixels is 8.27 by 11.69 inches at 100 pixels per inch; the margin is kept at
        /// top and bottom and is also the left edge.
        /// </summary>
        private const int Largura = 827, Altura = 1169, Margem = 60;

        public frmImpressaoDBGrid(C1.Win.C1TrueDBGrid.C1TrueDBGrid grade)
        {
            InitializeComponent();
            // Text follows DisplayIndex order, matching what the user sees, while cells are
            // fetched by each column's Index.
            var colunas = ((DataGridView)grade).Columns.Cast<DataGridViewColumn>().Where(c => c.Visible).OrderBy(c => c.DisplayIndex).ToList();
            string cabecalho = string.Join("   ", colunas.Select(c => c.HeaderText));
            var linhas = grade.Rows.Cast<DataGridViewRow>().Select(l => string.Join("   ", colunas.Select(c => Convert.ToString(l.Cells[c.Index].FormattedValue)))).ToList();
            using (Font fonte = new Font("Microsoft Sans Serif", 8))
            {
                // Gives the lines that fit between the margins, minus two for the header and the
                // blank line after it. A 13-pixel line gives 1049 / 13 = 80.7, which truncates to
                // 80, so 78 rows fit per page.
                int porPagina = (int)((Altura - 2 * Margem) / fonte.GetHeight()) - 2;
                // The inicio == 0 test still produces one page holding only the header when there
                // are no rows.
                for (int inicio = 0; inicio == 0 || inicio < linhas.Count; inicio += porPagina)
                    flpPaginas.Controls.Add(new PictureBox { Size = new Size(Largura, Altura), Image = Pagina(cabecalho, linhas.Skip(inicio).Take(porPagina), fonte) });
            }
        }

        /// <summary>Uma página: o cabeçalho e as linhas, em preto sobre branco.</summary>
        private static Bitmap Pagina(string cabecalho, System.Collections.Generic.IEnumerable<string> linhas, Font fonte)
        {
            var pagina = new Bitmap(Largura, Altura);
            using (Graphics g = Graphics.FromImage(pagina))
            {
                g.Clear(Color.White);
                float y = Margem;
                g.DrawString(cabecalho, fonte, Brushes.Black, Margem, y);
                // Skipping two line heights leaves a blank line below the header, which is why
                // porPagina subtracts two.
                y += fonte.GetHeight() * 2;
                foreach (string linha in linhas)
                {
                    g.DrawString(linha, fonte, Brushes.Black, Margem, y);
                    y += fonte.GetHeight();
                }
            }
            return pagina;
        }
    }
}
