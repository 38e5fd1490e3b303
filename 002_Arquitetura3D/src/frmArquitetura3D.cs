using System;
using System.Configuration;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;
using ZALRINEXUtil;

namespace Arquitetura3d
{
    /// <summary>
    /// Janela principal: le as pastas do App.config, carrega as senhas dos bancos e mostra a area de desenho.
    /// </summary>
    public partial class frmArquitetura3D : Form
    {
        //pasta dos arquivos de orcamento e numero do orcamento aberto
        private string caminhoOrcamento = "";
        private string numeroOrcamento = "";

        public frmArquitetura3D()
        {
            InitializeComponent();
            IniciarConfiguracoes();
        }

        /// <summary>
        /// Le as pastas do App.config e carrega a lista de bancos e senhas de comum.mdb.
        /// </summary>
        private void IniciarConfiguracoes()
        {
            BusPermissoes.DiretorioDados = ConfigurationManager.AppSettings["DiretorioDados"];
            BusPermissoes.DiretorioAplicacao = ConfigurationManager.AppSettings["DiretorioAplicacao"];
            caminhoOrcamento = ConfigurationManager.AppSettings["CaminhoOrcamento"];
            BusPermissoes.RetornaBancosSenhas();
        }

        /// <summary>
        /// Arquivo do orcamento aberto.
        /// </summary>
        private string BancoOrcamento
        {
            get { return caminhoOrcamento + numeroOrcamento + ".mdb"; }
        }

        private void tsmiAbrirOrcamento_Click(object sender, EventArgs e)
        {
            string numero = new frmOrcamentoConsulta().ShowPesquisa(this);
            if (numero == string.Empty)
                return;
            numeroOrcamento = numero;
            Text = "Arquitetura 3D - " + numeroOrcamento;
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
