/*
 * Main CAD window. At construction it copies folder and database settings from the application
 * config into shared static state, creates a fresh drawing and binds it to the canvas and the
 * layer combo. The menu handlers then work on that shared drawing. Walls are drawn as lines on the
 * ZALRINEX_PAREDES layer from two picked points and the bar measurements, and are later converted
 * to 3D with the door and window catalogues. The budget menus open dialogs on a database file
 * whose name is built from the chosen budget number. The budget submenu items are enabled once a
 * number has been chosen, so BancoOrcamento has a number to build on.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;
using CriarFiltros;
using GenericoAlterar;
using MELBEVIK;
using RenderFormats;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using ZALRINEXUtil;

namespace Arquitetura3d
{
    /// <summary>
    /// Janela principal: le as pastas do App.config, carrega as senhas dos bancos e mostra o desenho ativo.
    /// </summary>
    public partial class frmArquitetura3D : Form
    {
        /// <summary>
        /// One Arquitetura3D instance serves every drawing handler on this form. Catalogue reads
        /// and the wall, 3D, ceiling, floor and texture operations all go through it.
        /// </summary>
        private Arquitetura3D.Arquitetura3D arquitetura = new Arquitetura3D.Arquitetura3D();

        public frmArquitetura3D()
        {
            InitializeComponent();
            // Settings are read before the drawing is created, so every static path and database
            // name is already assigned when the new document is handed to IniciarCad.
            IniciarConfiguracoes();
            // The document is kept in VariaveisGlobais.DesenhoAtivo, which the handlers here and
            // the filter dialog read. The canvas, the layer combo and those handlers therefore
            // share one drawing.
            VariaveisGlobais.DesenhoAtivo = new vdDocument();
            VariaveisGlobais.IniciarCad(VariaveisGlobais.DesenhoAtivo);
            cnvDesenho.Document = VariaveisGlobais.DesenhoAtivo;
            cbCamadas.ApplicationsMainForm = this;
            cbCamadas.LayersDocument = VariaveisGlobais.DesenhoAtivo;
        }

        /// <summary>
        /// Le as pastas e a legenda do formato do App.config e carrega a lista de bancos e senhas de comum.mdb.
        /// </summary>
        private void IniciarConfiguracoes()
        {
            // AppSettings gives null for a key that is absent from the config file, so each of
            // these values depends on its key being present.
            BusPermissoes.DiretorioDados = ConfigurationManager.AppSettings["DiretorioDados"];
            BusPermissoes.DiretorioAplicacao = ConfigurationManager.AppSettings["DiretorioAplicacao"];
            VariaveisGlobais.Wcaminho = ConfigurationManager.AppSettings["Wcaminho"];
            VariaveisGlobais.CaminhoOrcamento = ConfigurationManager.AppSettings["CaminhoOrcamento"];
            VariaveisGlobais.DwgPadrao = ConfigurationManager.AppSettings["DwgPadrao"];
            DadosProjeto.Projeto.LegendaFormato = ConfigurationManager.AppSettings["LegendaFormato"];
            VariaveisGlobais.WbancoEscritorio = ConfigurationManager.AppSettings["WbancoEscritorio"];
            VariaveisGlobais.WbancoExpositor = ConfigurationManager.AppSettings["WbancoExpositor"];
            VariaveisGlobais.WbancoMobilias = ConfigurationManager.AppSettings["WbancoMobilias"];
            VariaveisGlobais.WbancoGondolas = ConfigurationManager.AppSettings["WbancoGondolas"];
            VariaveisGlobais.WbancoTubulacao = ConfigurationManager.AppSettings["WbancoTubulacao"];
            VariaveisGlobais.WbancoMaquinas = ConfigurationManager.AppSettings["WbancoMaquinas"];
            VariaveisGlobais.WbancoCamaras = ConfigurationManager.AppSettings["WbancoCamaras"];
            // Called last, so every setting above is already assigned when it runs.
            BusPermissoes.RetornaBancosSenhas();
        }

        /// <summary>
        /// Arquivo do orcamento aberto.
        /// </summary>
        private string BancoOrcamento
        {
            // The parts are joined with nothing between them. For example, a folder "orc\" and
            // number "1234" give "orc\1234.mdb", so the configured folder must end with its own
            // separator.
            get { return VariaveisGlobais.CaminhoOrcamento + VariaveisGlobais.NumeroOrcamento + ".mdb"; }
        }

        private void tsmiAbrirOrcamento_Click(object sender, EventArgs e)
        {
            // An empty result means the search closed without a choice. The current budget number,
            // the window title and the menu state then stay as they were.
            string numero = new frmOrcamentoConsulta().ShowPesquisa(this);
            if (numero == string.Empty)
                return;
            VariaveisGlobais.NumeroOrcamento = numero;
            Text = "Arquitetura 3D - " + numero;
            // Every item of the budget submenu is enabled here, once a number exists for
            // BancoOrcamento to use.
            foreach (ToolStripItem item in tsmiOrcamento.DropDownItems)
                item.Enabled = true;
        }

        private void tsmiProdutosSemPreco_Click(object sender, EventArgs e)
        {
            // Each report dialog gets the database path of the open budget, which is computed
            // again from the current number at click time.
            new frmProdutosSemPreco(BancoOrcamento).ShowDialog(this);
        }

        private void tsmiResumoCortes_Click(object sender, EventArgs e)
        {
            new frmResumoCortes(BancoOrcamento).ShowDialog(this);
        }

        private void tsmiProdutoEspecial_Click(object sender, EventArgs e)
        {
            new frmProdutoEspecial(BancoOrcamento).ShowDialog(this);
        }

        private void tsmiCodigosTrocados_Click(object sender, EventArgs e)
        {
            new frmCodigosTrocados(BancoOrcamento).ShowDialog(this);
        }

        private void tsmiMaterialExtra_Click(object sender, EventArgs e)
        {
            // This dialog uses a fixed database name rather than the open budget's file.
            new frmMaterialExtra().ShowPesquisa(this, "ixtelix.mdb");
        }

        /// <summary>
        /// Abre o programa de detalhes do orcamento, atualizando-o quando ha figuras selecionadas.
        /// </summary>
        private void tsmiDetalhesOrcamento_Click(object sender, EventArgs e)
        {
            // The grips of the active layout are held in a named selection whose name is built
            // from the "VDGRIPSET_" prefix and the layout handle. FindName gives null when that
            // selection does not exist, so both null and an empty set count as nothing selected.
            vdSelection grips = VariaveisGlobais.DesenhoAtivo.Selections.FindName("VDGRIPSET_" + VariaveisGlobais.DesenhoAtivo.ActiveLayOut.Handle.ToStringValue());
            new VariaveisGlobais().IniciarTelaOrcamentos(grips != null && grips.Count > 0);
        }
    
        /// <summary>
        /// As referencias do catalogo arq_janela_porta para o tipo escolhido, mais "Vao".
        /// </summary>
        private void cbTipo_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbReferencia.Items.Clear();
            // Only PORTA and JANELA have a catalogue. Any other type leaves the list empty, and
            // the text then becomes a single space.
            if (cbTipo.Text == "PORTA" || cbTipo.Text == "JANELA")
            {
                DataSet catalogo = cbTipo.Text == "PORTA" ? arquitetura.Retorna_Registro_arq_porta() : arquitetura.Retorna_Registro_arq_janela();
                foreach (DataRow linha in catalogo.Tables[0].Rows)
                    cbReferencia.Items.Add(linha["descricao"].ToString());
                // "Vao" is appended after the catalogue rows, so it is always the last entry. The
                // first entry is a catalogue item whenever the catalogue has rows.
                cbReferencia.Items.Add("Vao");
            }
            // The first item becomes the current choice, so changing the type always resets the
            // reference.
            cbReferencia.Text = cbReferencia.Items.Count > 0 ? cbReferencia.Items[0].ToString() : " ";
        }

        /// <summary>
        /// Desenha a linha da parede entre dois pontos indicados, com as medidas da barra.
        /// </summary>
        private void tsmiParede_Click(object sender, EventArgs e)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            gPoint inicio, fim;
            doc.Prompt("Indique o ponto inicial");
            // A cancelled pick leaves the point null, which ends the command before anything is
            // drawn.
            doc.ActionUtility.getUserPoint(out inicio);
            if (inicio == null)
                return;
            doc.Prompt("Indique o ponto final");
            // The second pick is taken with inicio as its reference. A cancel here also ends the
            // command, and nothing is drawn.
            doc.ActionUtility.getUserRefPoint(inicio, out fim);
            if (fim == null)
                return;
            // The bar measurements are passed as raw text, and only the colour is converted here.
            // A non-numeric txtCor therefore throws before InserirLinha runs. An empty reference
            // is replaced with a single space.
            arquitetura.InserirLinha(doc, inicio, fim, "ZALRINEX_PAREDES", txtAlturaParede.Text, txtEspessuraParede.Text, txtComprimentoParede.Text,
                txtAlturaPorta.Text, txtComprimentoPorta.Text, txtAlturaJanela.Text, txtComprimentoJanela.Text, txtPeitoril.Text,
                cbReferencia.Text == "" ? " " : cbReferencia.Text, Convert.ToInt32(txtCor.Text), cbTipo.Text);
            doc.Redraw(true);
        }

        /// <summary>
        /// Converte em 3D cada linha de parede do desenho, com os catalogos de portas e janelas.
        /// </summary>
        private void tsmiConverter3D_Click(object sender, EventArgs e)
        {
            // Both catalogues are read once and shared by every wall converted in the loop.
            DataView portas = arquitetura.Retorna_Registro_arq_porta().Tables[0].DefaultView;
            DataView janelas = arquitetura.Retorna_Registro_arq_janela().Tables[0].DefaultView;
            // ToList takes the matching walls first, so the loop never enumerates the live entity
            // collection while each wall is being converted. Lines with no layer are skipped.
            foreach (vdLine parede in VariaveisGlobais.DesenhoAtivo.ActiveLayOut.Entities.OfType<vdLine>().Where(l => l.Layer != null && l.Layer.Name == "ZALRINEX_PAREDES").ToList())
                arquitetura.Converter3dArquitetura(parede, janelas, portas);
        }

        private void tsmiApagar3D_Click(object sender, EventArgs e)
        {
            arquitetura.Apagar3dArq();
        }

        /// <summary>
        /// Espelha o modelo de porta ou janela indicado no desenho.
        /// </summary>
        private void tsmiEspelhar_Click(object sender, EventArgs e)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            doc.Prompt("Selecione a porta ou janela");
            vdSelection escolha = doc.ActionUtility.getUserSelection();
            // Only a pick whose first item is a block insert goes on. Any other pick ends the
            // command without a message.
            if (escolha == null || escolha.Count == 0 || !(escolha[0] is vdInsert))
                return;
            vdInsert modelo = (vdInsert)escolha[0];
            // The length comes from the type combo, not from the picked block, so cbTipo must
            // match the kind of item that was picked.
            string comprimento = cbTipo.Text == "JANELA" ? txtComprimentoJanela.Text : txtComprimentoPorta.Text;
            arquitetura.espelharPorJan(modelo, comprimento, txtEspessuraParede.Text, modelo.Rotation.ToString());
            doc.Redraw(true);
        }

        private void tsmiTeto_Click(object sender, EventArgs e)
        {
            // The ceiling and the floor both receive the wall height text.
            arquitetura.TetoPisoArquitetura("TETO", txtAlturaParede.Text);
            VariaveisGlobais.DesenhoAtivo.Redraw(true);
        }

        private void tsmiPiso_Click(object sender, EventArgs e)
        {
            arquitetura.TetoPisoArquitetura("PISO", txtAlturaParede.Text);
            VariaveisGlobais.DesenhoAtivo.Redraw(true);
        }

        private void tsmiTextura_Click(object sender, EventArgs e)
        {
            arquitetura.InserirMaterial("ZALRINEX_PAREDES");
        }

        /// <summary>
        /// Grava o desenho ativo num arquivo PDF.
        /// </summary>
        private void tsmiExportarPdf_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog after the export.
            using (SaveFileDialog dialogo = new SaveFileDialog { Filter = "PDF (*.pdf)|*.pdf", DefaultExt = "pdf" })
            {
                // Cancelling the dialog exports nothing.
                if (dialogo.ShowDialog(this) != DialogResult.OK)
                    return;
                new PdfRender().Exportar(VariaveisGlobais.DesenhoAtivo.ActiveLayOut, dialogo.FileName);
            }
        }

        private void tsmiFiltros_Click(object sender, EventArgs e)
        {
            frmCriarFiltros filtros = new frmCriarFiltros();
            // The dialog receives the temp_filts selection, which can be null before the first
            // filter run. The dialog finds or creates that selection again itself when it filters.
            filtros.Initialize(VariaveisGlobais.DesenhoAtivo, VariaveisGlobais.DesenhoAtivo.Selections.FindName("temp_filts"));
            // Show rather than ShowDialog keeps the dialog modeless, so the drawing stays usable
            // while it is open.
            filtros.Show(this);
        }

        /// <summary>
        /// Edita os atalhos de comandos do arquivo do usuario.
        /// </summary>
        private void tsmiAtalhos_Click(object sender, EventArgs e)
        {
            // The file name joins the folder, "Atalhos", the user name and the extension. For
            // example, a folder "cfg\" and user "u1" give "cfg\Atalhosu1.zalrinex".
            string arquivo = VariaveisGlobais.Wcaminho + "Atalhos" + VariaveisGlobais.Wusuario + ".zalrinex";
            FrmAtalhos atalhos = new FrmAtalhos();
            // When the user has no shortcut file, the editor starts with an empty list.
            atalhos.ReceberLista(new ArrayList(File.Exists(arquivo) ? File.ReadAllLines(arquivo) : new string[0]));
            atalhos.ShowDialog(this);
        }
    }
}
