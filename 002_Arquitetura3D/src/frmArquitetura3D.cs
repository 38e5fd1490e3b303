using System;
using System.Configuration;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;
using GenericoAlterar;
using VectorDraw.Professional.vdObjects;
using ZALRINEXUtil;

namespace Arquitetura3d
{
    /// <summary>
    /// Janela principal: le as pastas do App.config, carrega as senhas dos bancos e mostra o desenho ativo.
    /// </summary>
    public partial class frmArquitetura3D : Form
    {
        public frmArquitetura3D()
        {
            InitializeComponent();
            IniciarConfiguracoes();
            VariaveisGlobais.DesenhoAtivo = new vdDocument();
            VariaveisGlobais.IniciarCad(VariaveisGlobais.DesenhoAtivo);
            cnvDesenho.Document = VariaveisGlobais.DesenhoAtivo;
        }

        /// <summary>
        /// Le as pastas do App.config e carrega a lista de bancos e senhas de comum.mdb.
        /// </summary>
        private void IniciarConfiguracoes()
        {
            BusPermissoes.DiretorioDados = ConfigurationManager.AppSettings["DiretorioDados"];
            BusPermissoes.DiretorioAplicacao = ConfigurationManager.AppSettings["DiretorioAplicacao"];
            VariaveisGlobais.Wcaminho = ConfigurationManager.AppSettings["Wcaminho"];
            VariaveisGlobais.CaminhoOrcamento = ConfigurationManager.AppSettings["CaminhoOrcamento"];
            VariaveisGlobais.DwgPadrao = ConfigurationManager.AppSettings["DwgPadrao"];
            VariaveisGlobais.WbancoEscritorio = ConfigurationManager.AppSettings["WbancoEscritorio"];
            VariaveisGlobais.WbancoExpositor = ConfigurationManager.AppSettings["WbancoExpositor"];
            VariaveisGlobais.WbancoMobilias = ConfigurationManager.AppSettings["WbancoMobilias"];
            VariaveisGlobais.WbancoGondolas = ConfigurationManager.AppSettings["WbancoGondolas"];
            VariaveisGlobais.WbancoTubulacao = ConfigurationManager.AppSettings["WbancoTubulacao"];
            VariaveisGlobais.WbancoMaquinas = ConfigurationManager.AppSettings["WbancoMaquinas"];
            VariaveisGlobais.WbancoCamaras = ConfigurationManager.AppSettings["WbancoCamaras"];
            BusPermissoes.RetornaBancosSenhas();
        }

        /// <summary>
        /// Arquivo do orcamento aberto.
        /// </summary>
        private string BancoOrcamento
        {
            get { return VariaveisGlobais.CaminhoOrcamento + VariaveisGlobais.NumeroOrcamento + ".mdb"; }
        }

        private void tsmiAbrirOrcamento_Click(object sender, EventArgs e)
        {
            string numero = new frmOrcamentoConsulta().ShowPesquisa(this);
            if (numero == string.Empty)
                return;
            VariaveisGlobais.NumeroOrcamento = numero;
            Text = "Arquitetura 3D - " + numero;
            foreach (ToolStripItem item in tsmiOrcamento.DropDownItems)
                item.Enabled = true;
        }

        private void tsmiProdutosSemPreco_Click(object sender, EventArgs e)
        {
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
            new frmMaterialExtra().ShowPesquisa(this, "ixtelix.mdb");
        }
    }
}
