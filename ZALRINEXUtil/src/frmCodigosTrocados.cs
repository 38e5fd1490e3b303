/*
 * Shows the records returned by BusAcoes for the database at caminhoBD in a grid, where the user
 * can filter, delete, print, export them to a pipe-delimited text file and import rows from such a
 * file. Loading the form starts the background worker: DoWork fetches the DataSet, and the
 * completion handler binds it, applies the language, hides the command columns and sets processo
 * so the search box starts filtering. Delete and import write through new BusAcoes instances and
 * then rerun the same worker, so the grid is rebuilt from a fresh DataSet.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Collections;

namespace ZALRINEXUtil
{
    public partial class frmCodigosTrocados : Form
    {
        /// <summary>
        /// Helper object that the handlers replace freely; MudarIdioma sets its Banco before
        /// customizing the grid.
        /// </summary>
        FuncoesUteis.Funcoes funcoes;
        ConfigIdioma.ConfigIdioma configIdioma;
        /// <summary>
        /// Shared by the worker and the UI handlers; each operation assigns a fresh instance before
        /// use.
        /// </summary>
        ZALNONO.Orcamentos.BusAcoes busAcoes;
        string caminhoBD = "";
        /// <summary>
        /// Stays false until the first load completes, so TextChanged fired by the designer's
        /// initial text cannot touch Tables[0] before it exists.
        /// </summary>
        bool processo = false;
        /// <summary>
        /// Replaced wholesale by each DoWork run; RowFilter and the grid binding always refer to
        /// the current instance.
        /// </summary>
        DataSet dsDados = new DataSet();
        /// <summary>
        /// Passed to CustomizarDBGrid in MudarIdioma.
        /// </summary>
        string[] camposTabela = { "acoes.sequencial", "acoes.descricao" };

        public frmCodigosTrocados()
        {
            InitializeComponent();
        }
        /// <summary>
        /// caminho is the database path; BusAcoes uses it, and the export builds its file name from
        /// it.
        /// </summary>
        public frmCodigosTrocados(string caminho)
        {
            InitializeComponent();
            this.caminhoBD = caminho;
        }
        private void bgw_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so nothing here touches controls; the completion handler
            // does the binding on the UI thread.
            busAcoes = new ZALNONO.Orcamentos.BusAcoes(caminhoBD);
            dsDados = busAcoes.Dados();
        }

        private void bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // On failure the grid keeps its previous source, and processo is left unchanged.
            if (e.Error != null)
            {
                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(new ConfigIdioma.ConfigIdioma().RetornaMensagem("frmBaseCadastro_msgErroAcao"), new ConfigIdioma.ConfigIdioma().RetornaMensagem("frmBaseCadastro_msgAtencao"), e.Error.ToString());
                return;
            }
            this.processo = true;
            // Binding must come before MontarGrid, which looks up display columns by name.
            dbgDados.DataSource = dsDados.Tables[0];
            // Reapplies the current language, which also writes it back to the same static
            // setting.
            MudarIdioma(BLLControleUsuarioAplicacao.BusPermissoes.Linguagem);
            MontarGrid();
            this.lbStatus.Visible = false;
        }

        private void frmCodigosTrocados_Load(object sender, EventArgs e)
        {
            bgw.RunWorkerAsync();
        }

        private void MudarIdioma(string idioma)
        {
            BLLControleUsuarioAplicacao.BusPermissoes.Linguagem = idioma;
            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            configIdioma.MudaCultura(idioma);

            #region Controles de Texto
            this.Text = configIdioma.RetornaMensagem("frmCodigosTrocados_titulo");
            this.tsbSair.Text = configIdioma.RetornaMensagem("frmCodigosTrocados_tsbSair");
            #endregion

            this.funcoes = new FuncoesUteis.Funcoes();
            this.funcoes.Banco = caminhoBD;
            this.funcoes.CustomizarDBGrid(dbgDados, this.camposTabela, true);
        }
        /// <summary>
        /// Hides the four command columns, which stay in the data for search and export, and sizes
        /// the two remaining visible columns to their content.
        /// </summary>
        private void MontarGrid()
        {
            dbgDados.Splits[0].DisplayColumns["comando1"].Visible = false;
            dbgDados.Splits[0].DisplayColumns["comando2"].Visible = false;
            dbgDados.Splits[0].DisplayColumns["cancelar1"].Visible = false;
            dbgDados.Splits[0].DisplayColumns["cancelar2"].Visible = false;

            dbgDados.Splits[0].DisplayColumns["sequencial"].AutoSize();
            dbgDados.Splits[0].DisplayColumns["descricao"].AutoSize();
        }

        private void excluirToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.configIdioma = new ConfigIdioma.ConfigIdioma();

            if (System.Windows.Forms.MessageBox.Show(
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgExclusao"),
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
            {
                try
                {
                    // Each pass moves the current row to a selected row so that DataColumn.Text
                    // reads that row's sequencial; a conversion or delete error stops the loop,
                    // and rows already deleted stay deleted.
                    for (int i = 0; i < dbgDados.SelectedRows.Count; ++i)
                    {
                        dbgDados.Row = dbgDados.SelectedRows[i];

                        this.busAcoes = new ZALNONO.Orcamentos.BusAcoes(this.caminhoBD);

                        this.busAcoes.SEQUENCIAL = Convert.ToInt32(dbgDados.Splits[0].DisplayColumns["sequencial"].DataColumn.Text);

                        this.busAcoes.Excluir();
                    }
                }
                catch (Exception ex)
                {
                    ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"),
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                    ex.ToString());

                    return;
                }
                System.Windows.Forms.MessageBox.Show(
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgSucessoAcao"),
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);

                this.lbStatus.Visible = true;
                // Reloads the grid from the database after the deletions.
                this.bgw.RunWorkerAsync();
            }
        }

        private void tsmiSalvar_Click(object sender, EventArgs e)
        {
            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            try
            {
                if (this.folderBrowserDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    // Takes the last path segment and keeps the text before its first dot, e.g.
                    // C:\dados\loja.mdb gives loja and the file CodigosTrocados_loja.txt.
                    string banco = this.caminhoBD.Split('\\')[this.caminhoBD.Split('\\').Length - 1].Split('.')[0];
                    string caminho = this.folderBrowserDialog1.SelectedPath + "\\CodigosTrocados_" + banco + ".txt";

                    // Deletes any earlier export of the same database before writing the new one.
                    if (File.Exists(caminho)) File.Delete(caminho);

                    // The command columns are shown only around the export so that the file
                    // carries the fields the grid normally hides.
                    dbgDados.Splits[0].DisplayColumns["comando1"].Visible = true;
                    dbgDados.Splits[0].DisplayColumns["comando2"].Visible = true;
                    dbgDados.Splits[0].DisplayColumns["cancelar1"].Visible = true;
                    dbgDados.Splits[0].DisplayColumns["cancelar2"].Visible = true;

                    this.dbgDados.ExportToDelimitedFile(caminho, C1.Win.C1TrueDBGrid.RowSelectorEnum.AllRows, "|");

                    dbgDados.Splits[0].DisplayColumns["comando1"].Visible = false;
                    dbgDados.Splits[0].DisplayColumns["comando2"].Visible = false;
                    dbgDados.Splits[0].DisplayColumns["cancelar1"].Visible = false;
                    dbgDados.Splits[0].DisplayColumns["cancelar2"].Visible = false;

                    System.Windows.Forms.MessageBox.Show(
                       this.configIdioma.RetornaMensagem("frmBaseCadastro_msgSucessoAcao"),
                       this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Hides the columns again in case the exception came after they were made visible.
                dbgDados.Splits[0].DisplayColumns["comando1"].Visible = false;
                dbgDados.Splits[0].DisplayColumns["comando2"].Visible = false;
                dbgDados.Splits[0].DisplayColumns["cancelar1"].Visible = false;
                dbgDados.Splits[0].DisplayColumns["cancelar2"].Visible = false;

                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"),
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                    ex.ToString());
            }
        }
        private void tsmiAbrir_Click(object sender, EventArgs e)
        {
            string caminho = "";
            string[] linha = new string[0];
            this.funcoes = new FuncoesUteis.Funcoes();
            try
            {
                OpenFileDialog openFileDialog1 = new OpenFileDialog();
                openFileDialog1.Filter = "TXT|*.txt";
                if (openFileDialog1.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                    caminho = openFileDialog1.FileName;
                else
                    return;
                StreamReader objReader = new StreamReader(caminho);

                string sLine = "";
                ArrayList arrText = new ArrayList();

                // Collects every line before inserting anything, so the file is closed before any
                // database writes start.
                while (sLine != null)
                {
                    sLine = objReader.ReadLine();
                    if (sLine != null)
                        arrText.Add(sLine);
                }

                objReader.Close();

                foreach (string sOutput in arrText)
                {

                    // Field 0 is not read; fields 1 to 5 fill the description and the four command
                    // values, so a line with fewer than six fields throws into the catch, ending
                    // the import with earlier lines already inserted.
                    linha = sOutput.Split('|');

                    busAcoes = new ZALNONO.Orcamentos.BusAcoes(this.caminhoBD);

                    // BusAcoes doubles the single quotes when it writes the row.
                    busAcoes.DESCRICAO = linha[1];
                    busAcoes.COMANDO1 = linha[2];
                    busAcoes.COMANDO2 = linha[3];
                    busAcoes.CANCELAR1 = linha[4];
                    busAcoes.CANCELAR2 = linha[5];

                    // Each line becomes a new row, so importing the same file twice inserts its
                    // rows twice.
                    busAcoes.Inserir();
                }
            }
            catch (Exception ex)
            {
                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"),
                    this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                    ex.ToString());
                return;
            }
            System.Windows.Forms.MessageBox.Show(
                this.configIdioma.RetornaMensagem("frmBaseCadastro_msgSucessoAcao"),
                this.configIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"),
                MessageBoxButtons.OK,
                MessageBoxIcon.Information);
            this.lbStatus.Visible = true;
            // Reloads the grid so the imported rows appear.
            this.bgw.RunWorkerAsync();
        }

        private void txtPesquisa_Enter(object sender, EventArgs e)
        {
            // Clearing fires TextChanged with empty text, which, once data is loaded, sets a
            // filter that matches every row with a sequencial above -1 or any row through the
            // empty Like patterns.
            this.txtPesquisa.Clear();
            this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
            this.txtPesquisa.ForeColor = System.Drawing.Color.Black;
        }

        private void txtPesquisa_Leave(object sender, EventArgs e)
        {
            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            // Restores the placeholder only when the box is left empty; the TextChanged raised by
            // restoring it skips filtering because the text equals the placeholder.
            if (this.txtPesquisa.Text == string.Empty)
            {
                this.txtPesquisa.Text = this.configIdioma.RetornaMensagem("frmBaseCadastro_txtPesquisa");
                this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic);
                this.txtPesquisa.ForeColor = System.Drawing.Color.LightGray;
            }
        }

        private void txtPesquisa_TextChanged(object sender, EventArgs e)
        {
            string chaveBuscar = "";
            string valor = "";
            this.funcoes = new FuncoesUteis.Funcoes();

            // Single quotes are doubled so they can sit inside the quoted literals of the filter
            // expression.
            valor = this.funcoes.TrocaValor(txtPesquisa.Text, "'", "''");
            // Numeric text matches sequencial exactly, e.g. 12 gives sequencial = '12'; any other
            // non-empty text uses sequencial = -1 so only the Like clauses can match, and empty
            // text uses sequencial > -1.
            if (this.funcoes.ValidaInteiro(valor))
                chaveBuscar = "sequencial = '" + valor + "'";
            else
            {
                if (valor != string.Empty)
                    chaveBuscar = "sequencial = -1";
                else
                    chaveBuscar = "sequencial > -1";
            }
            // The escaped value is placed between % wildcards in each of the five text-column Like
            // clauses, all joined with OR.
            string valorLike = this.funcoes.EscaparLike(valor);
            chaveBuscar += " OR DESCRICAO Like '%" + valorLike + "%'";
            chaveBuscar += " OR COMANDO1 Like '%" + valorLike + "%'";
            chaveBuscar += " OR COMANDO2 Like '%" + valorLike + "%'";
            chaveBuscar += " OR CANCELAR1 Like '%" + valorLike + "%'";
            chaveBuscar += " OR CANCELAR2 Like '%" + valorLike + "%'";

            this.configIdioma = new ConfigIdioma.ConfigIdioma();
            // Filters only once data is loaded and the box holds real input rather than the
            // placeholder.
            if (this.txtPesquisa.Text != this.configIdioma.RetornaMensagem("frmBaseCadastro_txtPesquisa") && this.processo)
            {
                this.dsDados.Tables[0].DefaultView.RowFilter = chaveBuscar;

                // A red box signals that the filter left no visible rows; otherwise the normal
                // look is restored.
                if (dbgDados.Splits[0].Rows.Count < 1)
                {
                    this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Italic);
                    this.txtPesquisa.ForeColor = System.Drawing.Color.White;
                    this.txtPesquisa.BackColor = System.Drawing.Color.Red;
                }
                else
                {
                    this.txtPesquisa.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Regular);
                    this.txtPesquisa.ForeColor = System.Drawing.Color.Black;
                    this.txtPesquisa.BackColor = System.Drawing.Color.White;
                }
            }
        }

        private void tsbSair_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void tsmiImprimir_Click(object sender, EventArgs e)
        {
            // Hands the grid itself to the print form, which is shown modally.
            frmImpressaoDBGrid frmImprimir = new frmImpressaoDBGrid(dbgDados); 
            frmImprimir.ShowDialog();
        }

        private void cmsPrincipal_Opening(object sender, CancelEventArgs e)
        {
            // Excluir is enabled only when at least one grid row is selected, since the delete
            // loop works from SelectedRows.
            if (dbgDados.SelectedRows.Count == 0)
                tsmiExcluir.Enabled = false;
            else
                tsmiExcluir.Enabled = true;
        }
    }
}
