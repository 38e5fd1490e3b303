/*
 * Adds a special product line to a budget database. On load, the group nomenclatures read from
 * comum.mdb fill the group combo. Choosing a group finds that group's product database and loads
 * its colours into the colour combo. OK validates the fields and refuses a code that already
 * exists in the product database. It then deletes budget rows with the same key, builds orcgrid
 * and orcdet rows through BusCriarOrcamento, records the material in orcmat and saves both tables.
 * The budget database path comes from the second constructor, while the product database name
 * comes from the group selection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using ZALNONO.IxteLix;
using System.Data.OleDb;

namespace ZALRINEXUtil
{
    public partial class frmProdutoEspecial : Form
    {
        private ZALNONO.BusPrdgrp busPrdgrp;
        private BusGenAcab busGenAcab;
        private ConfigIdioma.ConfigIdioma configIdioma;
        private FuncoesUteis.Funcoes funcoes;

        /// <summary>
        /// Holds the raw "nomenclature^database" lines from the group query. The selection handler
        /// searches them again to map the chosen combo text back to its database.
        /// </summary>
        private List<string> listaGrupo = new List<string>(); //lista do grupo
        /// <summary>
        /// Budget database path, used by every budget-table object in btnOk_Click; the
        /// parameterless constructor leaves it empty.
        /// </summary>
        private string caminhoBD = ""; //caminho do banco
        /// <summary>
        /// Product database name without the ".mdb" extension, set when a group is selected and
        /// reused by btnOk_Click for the duplicate-code check.
        /// </summary>
        private string bancoUsar = ""; //caminho do banco a usar

        public frmProdutoEspecial()
        {
            InitializeComponent();
        }
        //--------------------------------------------------------------------  
        //!construtor 2
        //--------------------------------------------------------------------
        public frmProdutoEspecial(string banco)
        {
            // Stored before InitializeComponent, so the path is already set when the Load handler
            // and the OK handler run.
            this.caminhoBD = banco;

            InitializeComponent();
        }
        //--------------------------------------------------------------------  
        //!método para desenhar o formulário
        //--------------------------------------------------------------------
        private void frmProdutoEspecial_Paint(object sender, PaintEventArgs e)
        {
            // The rectangle covers the whole form, so the horizontal Gray-to-WhiteSmoke gradient
            // is painted behind all controls on each repaint.
            Rectangle rec = new Rectangle(0, 0, this.Width - 1, this.Height - 1);
            Brush br = new LinearGradientBrush(rec, Color.Gray, Color.WhiteSmoke, LinearGradientMode.Horizontal);

            e.Graphics.FillRectangle(br, rec);
        }
        //--------------------------------------------------------------------  
        //!método para evento do botão cancelar
        //--------------------------------------------------------------------
        private void btnCancelar_Click(object sender, EventArgs e)
        {
            Close();
        }
        //--------------------------------------------------------------------  
        //!método para evento de carregar dados do grupo no formulário
        //--------------------------------------------------------------------
        private void frmProdutoEspecial_Load(object sender, EventArgs e)
        {
            busPrdgrp = new ZALNONO.BusPrdgrp("comum.mdb");
            // Each returned line is split on '^': part 0 is the nomenclature shown in the combo
            // and part 1 is the database name used later.
            listaGrupo = busPrdgrp.DadosComboExtra();

            foreach (string ln in listaGrupo)
            {
                //monta um vetor com as nomeclaturas
                string[] schar = ln.Split('^');

                // Pads a one-digit prefix so entries sort and compare consistently; for example
                // "5.10" becomes "05.10", while "12.10" (dot at index 2) is left unchanged.
                if (schar[0].IndexOf('.') == 1) schar[0] = "0" + schar[0];

                cbGrupo.Items.Add(schar[0]);//coloca no combo
            }
        }
        //--------------------------------------------------------------------  
        //!método para buscar o produto e carregar o combo de cores
        //--------------------------------------------------------------------
        private void cbGrupo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The combo is Sorted, so its indices do not match listaGrupo's order; the match is
            // therefore made on text, with the same zero-padding applied so it equals what Load
            // put in the combo.
            string[] schar;
            //agora procura qual é a nomeclatura selecionada e pega o respectivo banco
            foreach (string ln in listaGrupo)
            {
                schar = ln.Split('^');

                if (schar[0].IndexOf('.') == 1) schar[0] = "0" + schar[0];

                if (schar[0] == cbGrupo.Text)
                {
                    // If no line matches, bancoUsar keeps its previous value (initially empty).
                    bancoUsar = schar[1];
                    break;
                }
            }

            busGenAcab = new BusGenAcab(bancoUsar + ".mdb");
            cbCor.DisplayMember = "Nome";
            // Only the "Nome" column is displayed; btnOk_Click later reads the third column of the
            // selected row as the colour code that is saved.
            cbCor.DataSource = busGenAcab.Dados().Tables[0];
        }
        //--------------------------------------------------------------------  
        //!método para validar se os digito no campo quantidade e só numérico
        //--------------------------------------------------------------------  
        private void txtQtde_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Marking the event handled drops the keystroke, so only characters for which
            // Char.IsNumber is true reach the box.
            if (!Char.IsNumber(e.KeyChar)) e.Handled = true;
        }
        //--------------------------------------------------------------------  
        //!método para evento do botão Ok
        //--------------------------------------------------------------------
        private void btnOk_Click(object sender, EventArgs e)
        {
            OleDbDataAdapter oDa = new OleDbDataAdapter();
            OleDbDataAdapter oDb = new OleDbDataAdapter();

            ConfigIdioma.ConfigIdioma funIdioma = new ConfigIdioma.ConfigIdioma();
            // Must be created before ValidaCampos runs, because ValidaCampos calls ValidaInteiro
            // and ValidaDecimal on this field.
            this.funcoes = new FuncoesUteis.Funcoes();

            double iAltura = 0, iComprimento = 0, iProfundidade = 0, iPeso = 0;

            err.Clear();

            // ValidaCampos returns true when at least one field failed, so any error stops here
            // with its markers already shown.
            if (this.ValidaCampos()) return;

            // Splits the combo text at the dot. For example, "05.12ABC" gives group "05", and the
            // first two characters after the dot, "12", become the model.
            string sGrupo = cbGrupo.SelectedItem.ToString().Split('.')[0];
            string sMod = cbGrupo.SelectedItem.ToString().Split('.')[1].Substring(0, 2);
            // The description goes into the DataSet as typed; BusOrcMat doubles its quotes for SQL.
            string sDescricao = txtDescricao.Text;
            int iQtde = Convert.ToInt32(txtQtde.Text);
            int iItem = Convert.ToInt32(txtItem.Text);
            string sCorte = txtCorte.Text;
            string sCodigo = txtCodigo.Text;
            System.Data.DataRowView oRow = (System.Data.DataRowView)cbCor.SelectedItem;
            string sCor = oRow[2].ToString();
            string sPreco = txtValor.Text;
            // Blank dimension or weight fields stay 0; ValidaCampos only checked the ones that
            // were filled in.
            if (txtAltura.Text != string.Empty) iAltura = Convert.ToDouble(txtAltura.Text);
            if (txtComprimento.Text != string.Empty) iComprimento = Convert.ToDouble(txtComprimento.Text);
            if (txtProfundidade.Text != string.Empty) iProfundidade = Convert.ToDouble(txtProfundidade.Text);
            if (txtPeso.Text != string.Empty) iPeso = Convert.ToDouble(txtPeso.Text);
            bool bImprimir = chkImprimir.Checked;
            string tipoProd = txtTipoProduto.Text;

            try
            {
                //pesquisa se existe um produto cadastrado com mesmo código
                ZALNONO.IxteLix.BusPrdorc prdorc = new ZALNONO.IxteLix.BusPrdorc(bancoUsar + ".mdb");

                prdorc.Produto = sCodigo;
                prdorc.Pesquisar();

                // A code already registered in the group's product database is rejected before any
                // budget table is touched.
                if (prdorc.ObteveRetorno)
                {
                    MessageBox.Show(funIdioma.RetornaMensagem("frmProdutoEspecial_msgProdutoExistente"),
                                        funIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                //delete os dados para evitar duplicidade
                ZALNONO.Orcamentos.BusOrcdet orcdet = new ZALNONO.Orcamentos.BusOrcdet(caminhoBD);
                // Removing rows with the same group, model, item, cut, code and colour first means
                // re-adding the same item replaces it instead of duplicating it.
                orcdet.Excluir(sGrupo, sMod, iItem, sCorte, sCodigo, sCor);

                ZALNONO.Orcamentos.BusOrcGrid grid = new ZALNONO.Orcamentos.BusOrcGrid(caminhoBD);
                grid.Excluir(sGrupo, sMod, iItem, sCorte, sCodigo, sCor);

                //pesquisa o orcamento antes de inserir
                grid = new ZALNONO.Orcamentos.BusOrcGrid(caminhoBD);
                grid.Acessorio = " ";
                //apenas para obter paramentro
                System.Data.DataTable tabOrcgrid = grid.DadosByChave().Tables[0];
                // The tables are renamed because CriarOrcGrid and OrcSalvarDados address them by
                // the names "orcgrid" and "orcdet".
                tabOrcgrid.TableName = "orcgrid";

                orcdet = new ZALNONO.Orcamentos.BusOrcdet(caminhoBD);
                orcdet.Orcdet_grupo = 0;
                System.Data.DataTable tabOrcdet = orcdet.DadosByChave().Tables[0];    //apenas para obter paramentro
                tabOrcdet.TableName = "orcdet";

                System.Data.DataSet orcamento = new System.Data.DataSet();
                // Copies are added because a DataTable that already belongs to one DataSet cannot
                // be added to another.
                orcamento.Tables.Add(tabOrcgrid.Copy());
                orcamento.Tables.Add(tabOrcdet.Copy());

                // ------------------- OBJETO DE INSERÇÃO ORCGRID  --------------------

                CriarOrcamento.BusCriarOrcamento criOrc = new CriarOrcamento.BusCriarOrcamento();
                criOrc.CaminhoOrcamento = this.caminhoBD;

                //retorna os dados do orcamento ORCDET
                oDa = criOrc.OrcRetornarDados("orcdet");
                //retorna dados da ORCGRID
                oDb = criOrc.OrcRetornarDados("orcgrid");

                //criar o dataset da grid e orcdet                    
                orcamento = criOrc.CriarOrcGrid(orcamento, sGrupo, iItem, sCorte, "ESPECIAL", sDescricao, 0, iQtde, sCodigo,
                                                                    sCor, "", "", "", sPreco, iAltura, iComprimento, iProfundidade, bImprimir, sGrupo,
                                                                    sMod, "", "DEPARTAMENTO", "SETOR", "UTILIZACAO", "", "", "", "", 0, "", "", "", false, false, false,
                                                                     0, 0, 0, iPeso, tipoProd,
                                                                    "NADA", "", Convert.ToDecimal(sPreco), "", 0, 1, "", "", 0, "MATEXTRA");

                //grava o material de referencia na tabela orcmat
                ZALNONO.Orcamentos.BusOrcMat orcmat = new ZALNONO.Orcamentos.BusOrcMat(caminhoBD);
                // Writes the material record with the colour passed in two argument positions.
                orcmat.Inserir(sCodigo, sCor, sDescricao, sCor);

                //salva os dados das tabelas
                criOrc.OrcSalvarDados(oDa, orcamento, "orcdet");
                criOrc.OrcSalvarDados(oDb, orcamento, "orcgrid");
            }
            catch (Exception ex)
            {
                // Any failure in the lookup, delete, build or save steps shows the exception
                // details and keeps the form open; steps that already ran are not reverted here.
                ComponentesWorkBench.ZALRINEXMessageBox.ShowBox(funIdioma.RetornaMensagem("frmBaseCadastro_msgErroAcao"),
                                                funIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), ex.ToString());
                return;
            }

            MessageBox.Show(funIdioma.RetornaMensagem("frmBaseCadastro_msgSucessoAcao"),
                           funIdioma.RetornaMensagem("frmBaseCadastro_msgAtencao"), MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The form closes only after a successful save.
            Close();
        }
        //--------------------------------------------------------------------  
        //!método para validar os campos
        //--------------------------------------------------------------------
        private bool ValidaCampos()
        {
            // Every check runs even after one fails, so all invalid fields get their error markers
            // in a single pass; true means "has errors".
            bool retorno = false;

            if (cbGrupo.SelectedIndex == -1)
            {
                err.SetError(lbGrupo, "Escolha o grupo");
                retorno = true;
            }
            if (txtCodigo.Text == string.Empty)
            {
                err.SetError(lbCodigo, "Preencha o código");
                retorno = true;
            }
            if (txtDescricao.Text == string.Empty)
            {
                err.SetError(lbDescricao, "Preencha a descrição");
                retorno = true;
            }
            // A colour is required because btnOk_Click casts the selected item to a DataRowView
            // and reads its third column.
            if (cbCor.SelectedIndex == -1)
            {
                err.SetError(lbCor, "Escolha a cor");
                retorno = true;
            }
            // Only emptiness is checked here; the KeyPress handler limits typed characters to
            // numbers before btnOk_Click converts the value with Convert.ToInt32.
            if (txtQtde.Text == string.Empty)
            {
                err.SetError(lbQtde, "Preencha a quantidade");
                retorno = true;
            }
            if (!this.funcoes.ValidaInteiro(txtItem.Text))
            {
                err.SetError(lbItem, "Preencha o item");
                retorno = true;
            }
            if (txtValor.Text == string.Empty)
            {
                err.SetError(lbPrecoLista, "Preencha o valor unitário");
                retorno = true;
            }
            else
            {
                // The price must pass ValidaDecimal because btnOk_Click passes it both as text and
                // through Convert.ToDecimal.
                if (!this.funcoes.ValidaDecimal(txtValor.Text))
                {
                    err.SetError(lbPrecoLista, "Valor inválido");
                    retorno = true;
                }
            }
            // The dimension and weight fields are optional, and they are validated only when they
            // contain text.
            if (txtAltura.Text != string.Empty)
            {
                if (!this.funcoes.ValidaDecimal(txtAltura.Text))
                {
                    err.SetError(lbAltura, "Valor inválido");
                    retorno = true;
                }
            }
            if (txtComprimento.Text != string.Empty)
            {
                if (!this.funcoes.ValidaDecimal(txtComprimento.Text))
                {
                    err.SetError(lbComprimento, "Valor inválido");
                    retorno = true;
                }
            }
            if (txtProfundidade.Text != string.Empty)
            {
                if (!this.funcoes.ValidaDecimal(txtProfundidade.Text))
                {
                    err.SetError(lbProfundidade, "Valor inválido");
                    retorno = true;
                }
            }
            if (txtPeso.Text != string.Empty)
            {
                if (!this.funcoes.ValidaDecimal(txtPeso.Text))
                {
                    err.SetError(lbPeso, "Valor inválido");
                    retorno = true;
                }
            }

            return retorno;
        }
    }
}
