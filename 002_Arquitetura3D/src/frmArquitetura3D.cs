using System;
using System.Configuration;
using System.Windows.Forms;
using BLLControleUsuarioAplicacao;

namespace Arquitetura3d
{
    /// <summary>
    /// Janela principal: le as pastas do App.config, carrega as senhas dos bancos e mostra a area de desenho.
    /// </summary>
    public partial class frmArquitetura3D : Form
    {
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
            BusPermissoes.RetornaBancosSenhas();
        }
    }
}
