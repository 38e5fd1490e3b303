/*
 * A modal product picker. A ShowPesquisa method loads a product table, and ShowDialog shows it in
 * the grid. Typing in the search box narrows the table's default view with a row filter over
 * several columns. Moving the grid cursor records the current product code. The Selecionar button
 * sets flag and closes the form, and the caller then gets that code, or an empty string or empty
 * table when flag stayed false.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ZALNONO.Configuracoes;
using ZALNONO.IxteLix;
using BLLControleUsuarioAplicacao;
using ConfigIdioma;
using FuncoesUteis;

namespace ZALRINEXUtil
{
    public partial class frmMaterialExtra : Form
    {
        #region Variáveis
        private BusTblBase busTblBase;
        private BusPrdorc busPrdorc;

        private ConfigIdioma.ConfigIdioma configIdioma;
        private FuncoesUteis.Funcoes funcoes;

        //DataSets
        private DataSet dsResultado, dsResultadoBase;
        //DataTables
        private DataTable dtProdutos, dtResultado;

        //Codigo do Produto
        private string codigo = "0", bancoUsar = "";
        /// <summary>
        /// Set to true only by tsbtnSelecionar_Click and cbBase_Click. The ShowPesquisa methods
        /// read it after ShowDialog returns to decide whether codigo is handed back.
        /// </summary>
        private bool flag = false;

        //Campos para Customizar o DBGrid
        string[] camposTabela = new string[7] { "prdorc.produto", "prdorc.descricao", "PrcPrd.Sigla_Cor", "PrcPrd.Preco"
                                                , "prdorc.unidade", "prdorc.situacao", "prdorc.comprimento"};
        #endregion
        #region Funções
        public frmMaterialExtra()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The database name is the table name plus ".mdb". For example, a table named "Produtos"
        /// gives "Produtos.mdb".
        /// </summary>
        public string ShowPesquisa(IWin32Window Owner, DataTable dt)
        {
            dtProdutos = dt;
            bancoUsar = dtProdutos.TableName + ".mdb";

            // ShowDialog blocks until the form closes, so flag and codigo hold their final values
            // on the next line.
            ShowDialog(Owner);
            if (flag)
                return codigo;
            else
                return "";
        }

        /// <summary>
        /// On selection this queries again for the chosen product and returns the first result
        /// table. Otherwise it returns a new DataTable with no columns or rows.
        /// </summary>
        public DataTable ShowPesquisaCAD(IWin32Window Owner, string bancoUsar)
        {
            DataTable _dt = new DataTable();
            BusPrdorc _busPrdorc = new BusPrdorc(bancoUsar);
            dtProdutos = _busPrdorc.DadosGrid().Tables[0];
            ShowDialog(Owner);
            if (flag)
            {
                _busPrdorc = new BusPrdorc(bancoUsar);
                _busPrdorc.Produto = codigo;
                _dt = _busPrdorc.DadosByProduto().Tables[0];
            }
            return _dt;
        }

        /// <summary>
        /// The bancoUsar parameter shadows the field of the same name, so the field is not changed
        /// here.
        /// </summary>
        public string ShowPesquisa(IWin32Window Owner, string bancoUsar)
        {
                BusPrdorc _busPrdorc = new BusPrdorc(bancoUsar);
                dtProdutos = _busPrdorc.DadosGrid().Tables[0];
                ShowDialog(Owner);

            if (flag)
                return codigo;
            else
                return "";
        }
        /// <summary>
        /// Puts back the localized placeholder text in grey italics when the box is left empty.
        /// </summary>
        private void txtPesquisa_Leave(object sender, EventArgs e)
        {
            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            if (txtPesquisa.Text == String.Empty)
            {
                txtPesquisa.Text = configIdioma.RetornaMensagem("frmOrcamentos_txtPesquisa");
                txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic);
                txtPesquisa.ForeColor = Color.LightGray;
            }
        }

        private void txtPesquisa_Enter(object sender, EventArgs e)
        {
            // Clearing fires TextChanged, which rebuilds the filter from empty text.
            txtPesquisa.Clear();
            txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
            txtPesquisa.ForeColor = Color.Black;
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            string texto = "";
            string txtPesq = "";

            funcoes = new FuncoesUteis.Funcoes();
            // Doubling single quotes keeps a typed apostrophe from ending the string literal in
            // the RowFilter expression. For example, d'agua becomes d''agua.
            txtPesq = funcoes.TrocaValor(txtPesquisa.Text, "'", "''");
            string txtLike = funcoes.EscaparLike(txtPesq);

            //Concatenando para o filtro
            texto = "produto Like '%" + txtLike + "%'";
            texto += " OR descricao Like '%" + txtLike + "%'";
            texto += " OR Sigla_Cor Like '%" + txtLike + "%'";

            // Preco and comprimento are compared by equality, and only when the text passes the
            // matching numeric check. For input 12, each clause is added only if its check accepts
            // "12".
            if (funcoes.ValidaDecimal(txtPesq))
                texto += " OR Preco ='" + txtPesq + "'";

            texto += " OR unidade Like '%" + txtLike + "%'";
            texto += " OR situacao Like '%" + txtLike + "%'";

            if (funcoes.ValidaInteiro(txtPesq))
                texto += " OR comprimento=" + txtPesq + "";

            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            // Skips filtering when the box shows the placeholder, so the filter from the last real
            // search stays in place.
            if (txtPesquisa.Text != configIdioma.RetornaMensagem("frmOrcamentos_txtPesquisa"))
                dtProdutos.DefaultView.RowFilter = texto;

            // Zero visible rows in the grid's first split turn the box red with white text to show
            // that nothing matched.
            if (dbgDados.Splits[0].Rows.Count < 1)
            {
                txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic);
                txtPesquisa.ForeColor = Color.White;
                txtPesquisa.BackColor = Color.Red;
            }
            else
            {
                txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
                txtPesquisa.ForeColor = Color.Black;
                txtPesquisa.BackColor = Color.White;
            }
        }


        #endregion

        private void frmMaterialExtra_Load(object sender, EventArgs e)
        {
            cbBase.Visible = false;
            // dtProdutos must already be set by a ShowPesquisa method before the form is shown, or
            // the grid binds to null.
            dbgDados.DataSource = dtProdutos;
            MudarIdioma(BusPermissoes.Linguagem);
        }

        private void MudarIdioma(string idioma)
        {
            // Writes the language back to the shared BusPermissoes setting as well as applying it
            // to this form.
            BusPermissoes.Linguagem = idioma;

            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            this.configIdioma.MudaCultura(idioma);

            this.Text = this.configIdioma.RetornaMensagem("frmMaterialExtra_titulo");

            if (dbgDados.GroupByAreaVisible)
                this.dbgDados.GroupByCaption = this.configIdioma.RetornaMensagem("dgvDados_Grupo");

            funcoes = new Funcoes();
            // Grid column customization is read from the ixtelix database in the data directory.
            funcoes.Banco = BusPermissoes.DiretorioDados + "ixtelix.mdb";
            funcoes.CustomizarDBGrid(dbgDados, camposTabela, true);
        }

        private void cbBase_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only reloads after cbBase_Click has set flag, so index changes before any click are
            // ignored.
            if (flag)
            {
                bancoUsar = cbBase.SelectedValue.ToString() + ".mdb";
                busPrdorc = new BusPrdorc(bancoUsar);
                dsResultado = busPrdorc.DadosGrid();
                dbgDados.DataSource = dsResultado.Tables[0];
            }
        }

        private void cbBase_Click(object sender, EventArgs e)
        {
            flag = true;
        }

        private void tsbtnSelecionar_Click(object sender, EventArgs e)
        {
            flag = true;
            this.Close();
        }

        private void dbgDados_RowColChange(object sender, C1.Win.C1TrueDBGrid.RowColChangeEventArgs e)
        {
                // codigo changes only on a real row with a non-empty produto cell. Otherwise the
                // previous code, or the initial "0", is kept.
                if (dbgDados.Row > -1)
                    if (dbgDados.Splits[0].DisplayColumns["produto"].DataColumn.Text != String.Empty)
                    {
                        tsbtnSelecionar.Enabled = true;
                        codigo = dbgDados.Splits[0].DisplayColumns["produto"].DataColumn.Text;
                    }

        }
    }
}
