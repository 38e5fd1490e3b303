/*
 * Loads the list of products without a price into the grid on Load, then applies the current
 * language's texts and the grid layout. The search box works as a placeholder: Leave puts back a
 * localized hint in gray italics when the box is empty, and Enter clears it. TextChanged builds a
 * RowFilter over the first table's DefaultView. It then paints the box red when no rows remain.
 * dsDados is shared between Load and TextChanged, so filtering relies on Load having filled it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

// ZALRINEX
using ConfigIdioma;
using BLLControleUsuarioAplicacao;
using FuncoesUteis;

namespace ZALRINEXUtil
{
    /// <summary>
    /// Form para Listar os produtos sem preço.
    /// </summary>
    public partial class frmProdutosSemPreco : Form
    {
        /// <summary>
        /// Stays empty when the parameterless constructor is used. It is passed both to BusOrcGrid
        /// and to Funcoes.Banco.
        /// </summary>
        string caminhoBD = "";
        ZALNONO.Orcamentos.BusOrcGrid busOrcGrid;
        ConfigIdioma.ConfigIdioma configIdioma;
        FuncoesUteis.Funcoes funcoes;
        DataSet dsDados;
        /// <summary>
        /// Columns handed to CustomizarDBGrid. The filter in TextChanged refers to the same columns
        /// by their bare names, without the table prefix.
        /// </summary>
        string[] camposTabela = { "orcgrid.codigo", 
                                  "orcmat.orcmat_descricao", 
                                  "orcgrid.cor", 
                                  "orcgrid.n_grupo",
                                  "orcgrid.n_subgrupo",
                                  "orcgrid.item", 
                                  "orcgrid.corte", 
                                  "orcgrid.id_cad", 
                                  "orcgrid.conjunto",
                                  "orcmat.orcmat_preco_lista",
                                  "orcgrid.MATERIALEXTRA",
                                  "orcgrid.OrcGridTipoProduto",
                                  "orcmat.ORCMATSITUACAO" };

        public frmProdutosSemPreco()
        {
            InitializeComponent();
        }

        public frmProdutosSemPreco(string banco)
        {
            caminhoBD = banco;
            InitializeComponent();
        }

        private void frmProdutosSemPreco_Load(object sender, EventArgs e)
        {
            busOrcGrid = new ZALNONO.Orcamentos.BusOrcGrid(caminhoBD);
            // dsDados is kept in a field so TextChanged can filter Tables[0].DefaultView, the same
            // table the grid shows.
            dsDados = busOrcGrid.DadosSemPreco();
            dbgDados.DataSource = dsDados.Tables[0];

            MudarIdioma(BusPermissoes.Linguagem);
        }

        /// <summary>
        /// Writes the language back to the shared BusPermissoes.Linguagem before changing culture,
        /// so later lookups read the same language.
        /// </summary>
        private void MudarIdioma(string idioma)
        {
            BusPermissoes.Linguagem = idioma;
            configIdioma = new ConfigIdioma.ConfigIdioma();

            configIdioma.MudaCultura(idioma);

            this.Text = configIdioma.RetornaMensagem("frmProdutosSemPreco_titulo");
            tsbSair.Text = configIdioma.RetornaMensagem("frmProdutosSemPreco_tsbSair");

            funcoes = new FuncoesUteis.Funcoes();
            funcoes.Banco = caminhoBD;
            funcoes.CustomizarDBGrid(dbgDados, camposTabela, true);          
        }

        private void tsbSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Setting the hint text here raises TextChanged, which recognizes the hint and leaves the
        /// current filter in place.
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

        private void txtPesquisa_Enter(object sender, EventArgs e)
        {
            // Clearing raises TextChanged with an empty search, so every LIKE becomes Like '%%'
            // and the filter no longer narrows the text columns.
            txtPesquisa.Clear();
            txtPesquisa.Font = new Font("Microsoft Sans Serif", 8, FontStyle.Regular);
            txtPesquisa.ForeColor = Color.Black;
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            string filtro = "", pesquisa = "";
            funcoes = new FuncoesUteis.Funcoes();
            // Quotes are doubled for the filter string literal before LIKE escaping, for example
            // O'Neil becomes O''Neil.
            pesquisa = funcoes.EscaparLike(funcoes.TrocaValor(txtPesquisa.Text, "'", "''"));

            filtro = "codigo Like '%" + pesquisa + "%'";
            filtro = filtro + " OR orcmat_descricao Like '%" + pesquisa + "%'";
            filtro = filtro + " OR cor Like '%" + pesquisa + "%'";
            filtro = filtro + " OR n_grupo Like '%" + pesquisa + "%'";
            filtro = filtro + " OR n_subgrupo Like '%" + pesquisa + "%'";
            filtro = filtro + " OR corte Like '%" + pesquisa + "%'";
            filtro = filtro + " OR id_cad Like '%" + pesquisa + "%'";
            filtro = filtro + " OR conjunto Like '%" + pesquisa + "%'";
            filtro = filtro + " OR OrcGridTipoProduto Like '%" + pesquisa + "%'";
            filtro = filtro + " OR ORCMATSITUACAO Like '%" + pesquisa + "%'";

            // Numeric columns cannot use LIKE, so they are added only when the text parses. For
            // example, "12" adds item=12 and MATERIALEXTRA=12.
            if (funcoes.ValidaDecimal(pesquisa))
                filtro = filtro + " OR orcmat_preco_lista ='" + pesquisa + "'";

            if (funcoes.ValidaInteiro(pesquisa))
            {
                filtro = filtro + " OR item=" + pesquisa;
                filtro = filtro + " OR MATERIALEXTRA=" + pesquisa;
            }

            configIdioma = new ConfigIdioma.ConfigIdioma();
            // Skips filtering while the box shows the localized hint, which would otherwise match
            // nothing.
            if (txtPesquisa.Text != configIdioma.RetornaMensagem("frmBaseCadastro_txtPesquisa"))
                dsDados.Tables[0].DefaultView.RowFilter = filtro;

            // Counts the rows visible after filtering. Zero rows turns the box red with white
            // italic text; otherwise normal colors return.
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
    }
}
