using System.Data;
using CamadaAcessoDados;

namespace ZALNONO.Configuracoes
{
	/// <summary>
	/// Classe de negócios do comum.Tab_cadastros
	/// </summary>
	public class BusComumTabCadastros
	{
		private int indice;
		private string descrUsu;
		private string tabela;
		private string tipoUsar;
        private AcessoDados bd;
        /// <summary>
        /// Stays empty when the parameterless constructor is used; DadosArvore and Dados then pass
        /// an empty path to AcessoDados.
        /// </summary>
        private string caminho = "";
		/// <summary>
		/// Construtor da classe
		/// </summary>
		public BusComumTabCadastros()
		{
		}

        /// <summary>
        /// Construtor da classe que recebe o caminho do banco de dados
        /// </summary>
        public BusComumTabCadastros(string caminhoBD)
        {
            // Appends the file name to the given folder, so caminhoBD should be a folder without a
            // trailing backslash; "C:\\dados" gives "C:\\dados\\comum.mdb".
            caminho = caminhoBD + "\\comum.mdb";
        }

		/// <summary>
		/// Propriedade que retorna/recebe o código do indice
		/// </summary>
		public int Indice
		{
			get{ return indice;}
			set{ indice=value;}
		}

		/// <summary>
		/// Propriedade que retorna/recebe o código do descr_usu
		/// </summary>
		public string DescrUsu
		{
			get{ return descrUsu;}
			set{	descrUsu=value;}
		}

		/// <summary>
		/// Propriedade que retorna/recebe o código do tabela
		/// </summary>
		public string Tabela
		{
			get{ return tabela;}
			set{	tabela=value;}
		}

		/// <summary>
		/// Propriedade que retorna/recebe o código do tipo_usar
		/// </summary>
		public string TipoUsar
		{
			get{ return tipoUsar;}
			set{	tipoUsar=value;}
		}
		
		/// <summary>
		/// Metodo que retorna dados para a arvore.
		/// </summary>
		public DataTable DadosArvore()
		{
			//obtem dados da tabela comum.tab_cadastros com fins de montar arvore
            bd = new AcessoDados(1, caminho);
			// Sorting by tipo_usar first keeps each group's rows together, so the tree can start a
			// new node whenever tipo_usar changes.
			DataSet ds=bd.RetornaDataSet("select "+
				"tipo_usar, descr_usu from tab_cadastros "+
				"order by tipo_usar, descr_usu");
			return ds.Tables[0];
		}

        /// <summary>
        /// Método que retorna DataSet da tabela tab_cadastros
        /// </summary>
        public DataSet Dados()
        {
            // Builds a new AcessoDados on each call and replaces the one kept in bd.
            bd = new AcessoDados(1, caminho);
            DataSet ds = bd.RetornaDataSet("select * from tab_cadastros order by indice");
            return ds;
        }
	}
}
