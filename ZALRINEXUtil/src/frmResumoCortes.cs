/*
 * Builds a summary of budget detail rows, one line per distinct cut, group and subgroup key. On
 * load, CalcularCorte reads the rows from busOrcdet and fills the in-memory "detalhes" table with
 * the average, minimum, maximum, sum and count for each key, adding each key's sum to nTotalGeral.
 * The load handler then binds that table to the grid, shows the grand total, applies the language
 * and sets the column layout. Typing in the search box rebuilds a RowFilter on the table's default
 * view, and the toolbar exports the grid to an .xls file named after the database file.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace ZALRINEXUtil
{
    public partial class frmResumoCortes : Form
    {
        private C1.Win.C1TrueDBGrid.C1TrueDBGrid dbgDados;
       

        private ZALNONO.Orcamentos.BusOrcdet busOrcdet;

        private ConfigIdioma.ConfigIdioma configIdioma;

        private FuncoesUteis.Funcoes funcoes;

        /// <summary>
        /// dsDados holds only the "detalhes" table, which is why the search handler can reach it as
        /// Tables[0]; dt is set to that table by CriarTabela.
        /// </summary>
        DataSet dsDados = new DataSet();
        System.Data.DataTable dt;
        /// <summary>
        /// The second constructor fills caminhoBD, and it is read twice: to open busOrcdet and to
        /// name the exported file.
        /// </summary>
        String caminhoBD = "";

        private TextBox txtPesquisa;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSair;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripLabel tslProcurar;
        private Label lbTotal;
        private Label lbTotalValor;
        /// <summary>
        /// Sums every key's total in CalcularCorte and is never reset, so it is right only while
        /// CalcularCorte runs once per form.
        /// </summary>
        Decimal nTotalGeral = 0;
        String[] camposTabela = { "orcdet.orcdet_corte","orcdet.orcdet_grupo","orcdet.orcdet_subgrupo",
                                    "orcdet.orcdet_item","orcdet.orcdet_nr_seq_crt" };
        private ToolStripButton tsbExportarExcel;
        private FolderBrowserDialog folderBrowserDialog1;

        public frmResumoCortes()
        {
            InitializeComponent();
        }
        /// <summary>
        /// caminhoBD is stored here but only used later, when the Load event runs CalcularCorte.
        /// </summary>
        public frmResumoCortes(String banco)
        {
            caminhoBD = banco;
            InitializeComponent();
        }


        /// <summary>
        /// Must run only once per DataSet, because adding a second table named "detalhes" throws.
        /// The column names must match those used by MontarGrid and the search filter.
        /// </summary>
        void CriarTabela()
        {
            dsDados.Tables.Add("detalhes");
            dt = dsDados.Tables["detalhes"];

            DataColumn dtcCorte = new DataColumn();
            dtcCorte.DataType = System.Type.GetType("System.String");
            dtcCorte.ColumnName = "corte";
            dtcCorte.ReadOnly = false;
            dt.Columns.Add(dtcCorte);

            DataColumn dtcMedio = new DataColumn();
            dtcMedio.DataType = System.Type.GetType("System.Decimal");
            dtcMedio.ColumnName = "medio";
            dtcMedio.ReadOnly = false;
            dt.Columns.Add(dtcMedio);

            DataColumn dtcMinimo = new DataColumn();
            dtcMinimo.DataType = System.Type.GetType("System.Decimal");
            dtcMinimo.ColumnName = "minimo";
            dtcMinimo.ReadOnly = false;
            dt.Columns.Add(dtcMinimo);

            DataColumn dtcMaximo = new DataColumn();
            dtcMaximo.DataType = System.Type.GetType("System.Decimal");
            dtcMaximo.ColumnName = "maximo";
            dtcMaximo.ReadOnly = false;
            dt.Columns.Add(dtcMaximo);

            DataColumn dtcTotal = new DataColumn();
            dtcTotal.DataType = System.Type.GetType("System.Decimal");
            dtcTotal.ColumnName = "total";
            dtcTotal.ReadOnly = false;
            dt.Columns.Add(dtcTotal);

            DataColumn dtcQtde = new DataColumn();
            dtcQtde.DataType = System.Type.GetType("System.Int32");
            dtcQtde.ColumnName = "qtde";
            dtcQtde.ReadOnly = false;
            dt.Columns.Add(dtcQtde);

            DataColumn dtcGrupo = new DataColumn();
            dtcGrupo.DataType = System.Type.GetType("System.String");
            dtcGrupo.ColumnName = "grupo";
            dtcGrupo.ReadOnly = false;
            dt.Columns.Add(dtcGrupo);
        }

        /// <summary>
        /// Runs after the load handler has set DataSource, so the columns named here are found.
        /// With the "###,###,###,###.00" format, 1234.5 shows as 1,234.50 under a comma-grouping
        /// culture, and 0.5 shows as .50 because '#' drops the leading zero.
        /// </summary>
        void MontarGrid()
        {
            dbgDados.Splits[0].DisplayColumns["corte"].Width = 130;
            dbgDados.Splits[0].DisplayColumns["medio"].Width = 70;
            dbgDados.Splits[0].DisplayColumns["minimo"].Width = 70;
            dbgDados.Splits[0].DisplayColumns["maximo"].Width = 70;
            dbgDados.Splits[0].DisplayColumns["total"].Width = 100;
            dbgDados.Splits[0].DisplayColumns["qtde"].Width = 50;
            dbgDados.Splits[0].DisplayColumns["grupo"].Width = 110;

            dbgDados.Splits[0].DisplayColumns["medio"].DataColumn.NumberFormat = "###,###,###,###.00";
            dbgDados.Splits[0].DisplayColumns["minimo"].DataColumn.NumberFormat = "###,###,###,###.00";
            dbgDados.Splits[0].DisplayColumns["maximo"].DataColumn.NumberFormat = "###,###,###,###.00";
            dbgDados.Splits[0].DisplayColumns["total"].DataColumn.NumberFormat = "###,###,###,###.00";
        }
        /// <summary>
        /// Stores the language in BusPermissoes.Linguagem, switches the culture, then reloads the
        /// form title and the close button text from the message resources.
        /// </summary>
        void MudarIdioma(String idioma)
        {
            BLLControleUsuarioAplicacao.BusPermissoes.Linguagem = idioma;
            configIdioma = new ConfigIdioma.ConfigIdioma();
            configIdioma.MudaCultura(idioma);
            this.Text = configIdioma.RetornaMensagem("frmResumoCortes_titulo");
            tsbSair.Text = configIdioma.RetornaMensagem("frmResumoCortes_tsbSair");
        }

        /// <summary>
        /// Groups rows by comparing each row k with every row i, which costs n² comparisons. When a
        /// match turns up at i &lt; k, the key was already summarised at its first row. Example:
        /// keys A, B, A with totals 10, 5, 30 give A (count 2, sum 40, min 10, max 30, average 20)
        /// at k=0, B (count 1, sum 5) at k=1, and nothing at k=2. nTotalGeral ends at 45.
        /// </summary>
        private void CalcularCorte()
        {
            int k = 0; int i = 0; decimal nMenor = 0; decimal nMaior = 0; decimal nMedio = 0; decimal nAux = 0; decimal nValorMedio = 0;
            int nQtdeCorte = 0;
            String sCorte = ""; String sGrupo = ""; String sSubGrupo = "";
            bool bDev = false;

            CriarTabela();
            busOrcdet = new ZALNONO.Orcamentos.BusOrcdet(caminhoBD);
            DataSet ds = busOrcdet.DadosCorteResumo();

            for (k = 0; k < ds.Tables[0].Rows.Count; k++)
            {
                // Starts at a large value so that the first matching total replaces it.
                nMenor = 999999999999.99m;
                nMedio = 0;
                nMaior = 0;
                nAux = 0;
                nQtdeCorte = 0;
                // Keys are compared as ToString values, so a DBNull cell and an empty string fall
                // into the same group.
                sCorte = ds.Tables[0].Rows[k]["orcdet_corte"].ToString();
                sGrupo = ds.Tables[0].Rows[k]["orcdet_grupo"].ToString();
                sSubGrupo = ds.Tables[0].Rows[k]["orcdet_subgrupo"].ToString();

                for (i = 0; i < ds.Tables[0].Rows.Count; i++)
                {
                    bDev = false;

                    if (sCorte != ds.Tables[0].Rows[i]["orcdet_corte"].ToString())
                        bDev = true;
                    if (sGrupo != ds.Tables[0].Rows[i]["orcdet_grupo"].ToString())
                        bDev = true;
                    if (sSubGrupo != ds.Tables[0].Rows[i]["orcdet_subgrupo"].ToString())
                        bDev = true;

                    // A key already met in an earlier row was summarised there, so it is skipped.
                    if (!bDev && i < k)
                        break;

                    if (!bDev)
                    {
                        nQtdeCorte++;
                        // An empty total, such as DBNull, counts as 0: it still adds to the count,
                        // lowers the average and can pull the minimum down to 0.
                        if (ds.Tables[0].Rows[i]["total"].ToString() == string.Empty)
                            nAux = 0;
                        else
                            nAux = Convert.ToDecimal(ds.Tables[0].Rows[i]["total"]);

                        nMedio += nAux;

                        if (nMenor > nAux)
                            nMenor = nAux;
                        if (nMaior < nAux)
                            nMaior = nAux;
                    }
                }
                // nQtdeCorte is 0 here only when an earlier row has the same key. Otherwise row k
                // matches its own key, so the division cannot hit zero.
                if (nQtdeCorte > 0)
                {
                    nTotalGeral += nMedio;
                    // nMedio holds the sum at this point; the average is that sum divided by the
                    // number of matching rows.
                    nValorMedio = nMedio / nQtdeCorte;

                    DataRow dr = dt.NewRow();
                    dr["corte"] = sCorte;
                    dr["medio"] = nValorMedio;
                    dr["minimo"] = nMenor;
                    dr["maximo"] = nMaior;
                    dr["total"] = nMedio;
                    dr["qtde"] = nQtdeCorte;
                    // The grid shows group and subgroup joined by a dot, so "3" and "07" appear as
                    // "3.07".
                    dr["grupo"] = sGrupo + "." + sSubGrupo;
                    dt.Rows.Add(dr); 
                }
                
            }
        }

        /// <summary>
        /// The order matters: the table is filled before binding, and binding comes before
        /// MontarGrid. Any exception is shown in a message box, and configIdioma is created if the
        /// failure came before MudarIdioma.
        /// </summary>
        private void frmResumoCortes_Load(object sender, EventArgs e)
        {
            try
            {
                CalcularCorte();
                dbgDados.DataSource = dsDados.Tables["detalhes"];

                lbTotalValor.Text = nTotalGeral.ToString("###,###,###,###.00");
                
                MudarIdioma(BLLControleUsuarioAplicacao.BusPermissoes.Linguagem);

                MontarGrid();
            }
            catch (Exception erro)
            {
                if (configIdioma == null)
                    configIdioma = new ConfigIdioma.ConfigIdioma();
                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"),
                    configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), erro.ToString());
            }
        }

        /// <summary>
        /// Puts the localised placeholder back when the box is left empty. Setting Text fires
        /// TextChanged, which leaves the filter alone when the text equals that placeholder.
        /// </summary>
        private void txtPesquisa_Leave(object sender, EventArgs e)
        {
            configIdioma = new ConfigIdioma.ConfigIdioma();
            if (txtPesquisa.Text == string.Empty)
            {
                txtPesquisa.Text = configIdioma.RetornaMensagem("frmBaseCadastro_txtPesquisa");
                txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);
                txtPesquisa.ForeColor = Color.LightGray;
            }
        }

        /// <summary>
        /// Empties the box every time it gets focus, including text the user typed. The Clear fires
        /// TextChanged with empty text, and the resulting Like '%%' pattern lets every row through.
        /// </summary>
        private void txtPesquisa_Enter(object sender, EventArgs e)
        {
            txtPesquisa.Clear();
            txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            txtPesquisa.ForeColor = Color.Black;
        }

        /// <summary>
        /// Doubles single quotes, then escapes Like wildcards for the two text columns. The numeric
        /// tests use the quote-doubled text without Like escaping. For "12" the filter becomes
        /// corte Like '%12%' OR grupo Like '%12%', plus medio/minimo/maximo/total = '12' and
        /// qtde=12 when ValidaDecimal and ValidaInteiro accept it.
        /// </summary>
        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            String sFiltro = "";
            string sCampo;
            funcoes = new FuncoesUteis.Funcoes();

            sCampo = funcoes.TrocaValor(txtPesquisa.Text, "'", "''");

            string sLike = funcoes.EscaparLike(sCampo);

            sFiltro = "corte Like '%" + sLike + "%'";

            sFiltro = sFiltro + " OR grupo Like '%" + sLike + "%'";

            if (funcoes.ValidaDecimal(sCampo))
            {
                sFiltro = sFiltro + " OR medio ='" + sCampo + "'";
                sFiltro = sFiltro + " OR minimo ='" + sCampo + "'";
                sFiltro = sFiltro + " OR maximo ='" + sCampo + "'";
                sFiltro = sFiltro + " OR total ='" + sCampo + "'";
            }

            if (funcoes.ValidaInteiro(sCampo))
                sFiltro = sFiltro + " OR qtde=" + sCampo;
            

            configIdioma = new ConfigIdioma.ConfigIdioma();
            // Skips filtering while the box holds the placeholder, so the placeholder is not
            // searched for as text.
            if (txtPesquisa.Text != configIdioma.RetornaMensagem("frmBaseCadastro_txtPesquisa"))
                dsDados.Tables[0].DefaultView.RowFilter = sFiltro;

            // Reads the grid's visible row count after filtering. No match turns the box red with
            // white italic text, and any match restores black on white.
            if (dbgDados.Splits[0].Rows.Count < 1)
            {
                txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Italic);
                txtPesquisa.ForeColor = Color.White;
                txtPesquisa.BackColor = Color.Red;
            }
            else
            {
                txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
                txtPesquisa.ForeColor = Color.Black;
                txtPesquisa.BackColor = Color.White;
            }
        }

        private void tsbSair_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Does nothing if the folder dialog is cancelled. The base name is the last backslash
        /// segment of caminhoBD cut at its first dot, so C:\dados\obra.2.mdb gives "obra" and the
        /// file becomes &lt;folder&gt;\ResumoCortes_obra.xls.
        /// </summary>
        private void tsbExportarExcel_Click(object sender, EventArgs e)
        {
            configIdioma = new ConfigIdioma.ConfigIdioma();
            try
            {

                DialogResult gr = folderBrowserDialog1.ShowDialog();
                if (gr == DialogResult.OK)
                {
                    String caminho = caminhoBD;
                    String[] nomeArquivo = caminho.Split('\\');
                    String nome = nomeArquivo[((caminho.Split('\\')).Length) - 1];
                    String[] nomeB = nome.Split('.');
                    String nomeBanco = nomeB[0];

                    String sCaminho = folderBrowserDialog1.SelectedPath + @"\ResumoCortes_" + nomeBanco + ".xls";
                    dbgDados.ExportToExcel(sCaminho);
                    MessageBox.Show(configIdioma.RetornaMensagem("frmBaseCadastro_msgSucessoAcao"), configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }

            }
            catch (Exception erro)
            {
                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"), configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), erro.ToString());
            }
        }
    }
}
