using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;
namespace ZALNONO.IxteLix
{
	/// <summary>
	/// Business object for the prccab table. The database file is chosen by the constructor
	/// argument, and the Lista column is the key.
	/// </summary>
	public class BusPrccab:IDisposable,IBLLWBC
	{
		//Instancia a classe AcessoDados
		AcessoDados bd;
		//Declaração de Variáveis
		
		string caminho="";
        /// <summary>
        /// The parameterless constructor sets no database path or password. Only BusPrccab(string
        /// banco) fills them.
        /// </summary>
        string senha="";
		//Variáveis para armazenar os campos da tabela
		String lista;
		String observacao;
		String lista_produto;
		String lista_fator;
		DateTime criacao;
		DateTime utilizacao_ini;
		DateTime utilizacao_fim;
		String cliente;
		DateTime importacao;
		String moeda;
		String prcCabListaCor;
		String iNTEGRACAO;
		String pRCVAL_CODIGO;
		/// <summary>
		/// Método vazio
		/// </summary>
		//Método construtor
		public BusPrccab()
		{
		}
        public BusPrccab(string banco)
        {
            // The file name is appended to the data directory, and the same name is used to look
            // up its password.
            caminho = BusPermissoes.DiretorioDados + banco;
            senha = BusPermissoes.RetornaSenhaBanco(banco);
        }
        ~BusPrccab()
        {
            //	Call Dispose(bool disposing) with false as paramater.
            Dispose(false);
        }
        #region Para fazer o dispose
        // Track whether Dispose has been called.
        private bool disposed = false;
        private bool obteveRetorno = false;

        public void Dispose()
        {
            Dispose(true);
            // This object will be cleaned up by the Dispose method.
            // Therefore, you should call GC.SupressFinalize to
            // take this object off the finalization queue
            // and prevent finalization code for this object
            // from executing a second time.
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!this.disposed)
            {
                // If disposing equals true, dispose all managed 
                // and unmanaged resources.
                if (disposing)
                {
                }
            }
            disposed = true;
        }
        #endregion
        #region Propriedades
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }
        /// <summary>
		/// Propriedade
		/// </summary>
		public String Lista
		{
			get
			{
                return lista;
			}
			set
			{
                lista = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Observacao
		{
			get
			{
                return observacao;
			}
			set
			{
                observacao = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Lista_produto
		{
			get
			{
                return lista_produto;
			}
			set
			{
                lista_produto = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Lista_fator
		{
			get
			{
                return lista_fator;
			}
			set
			{
                lista_fator = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public DateTime Criacao
		{
			get
			{
                return criacao;
			}
			set
			{
                criacao = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public DateTime Utilizacao_ini
		{
			get
			{
                return utilizacao_ini;
			}
			set
			{
                utilizacao_ini = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public DateTime Utilizacao_fim
		{
			get
			{
                return utilizacao_fim;
			}
			set
			{
                utilizacao_fim = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Cliente
		{
			get
			{
                return cliente;
			}
			set
			{
                cliente = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public DateTime Importacao
		{
			get
			{
                return importacao;
			}
			set
			{
                importacao = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Moeda
		{
			get
			{
                return moeda;
			}
			set
			{
                moeda = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String PrcCabListaCor
		{
			get
			{
                return prcCabListaCor;
			}
			set
			{
                prcCabListaCor = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String INTEGRACAO
		{
			get
			{
                return iNTEGRACAO;
			}
			set
			{
                iNTEGRACAO = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String PRCVAL_CODIGO
		{
			get
			{
                return pRCVAL_CODIGO;
			}
			set
			{
                pRCVAL_CODIGO = value;
			}
		}
		#endregion
		#region Métodos de tratamento
		/// <summary>
		/// Método de Inserir na tabela Prccab
		/// </summary>
        public void Inserir()
		{
			//Verifica campos obrigatorios
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			// Lista is not in the column list, so the key property is never written by an insert.
			// The dates are quoted yyyy-MM-dd HH:mm:ss text in the invariant culture.
			bd = new AcessoDados(caminho,senha);
			//Comando a ser executado
			String cmdSQL = "insert into prccab"+
                            "(observacao, lista_produto, lista_fator, criacao, utilizacao_ini, utilizacao_fim, cliente, importacao, moeda, PrcCabListaCor, INTEGRACAO, PRCVAL_CODIGO) " +
                            "values('" + EscapaTexto(Observacao) + "','" + EscapaTexto(Lista_produto) + "','" + EscapaTexto(Lista_fator) + "','" + Criacao.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','" + Utilizacao_ini.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','" + Utilizacao_fim.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','" + EscapaTexto(Cliente) + "','" + Importacao.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "','" + EscapaTexto(Moeda) + "','" + EscapaTexto(PrcCabListaCor) + "','" + EscapaTexto(INTEGRACAO) + "','" + EscapaTexto(PRCVAL_CODIGO) + "')";

			try
			{
				bd.ExecutarSQL(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}
		/// <summary>
		/// Método de Alterar na tabela Prccab
		/// </summary>
        public void Alterar()
		{
					
			//Verifica campos obrigatorios
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");
			// There is no check on Lista before this point. ChaveLista rejects a non-numeric key
			// only when the command is built.
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
            String cmdSQL = "update prccab set observacao='" + EscapaTexto(Observacao) + "',lista_produto='" + EscapaTexto(Lista_produto) + "',lista_fator='" + EscapaTexto(Lista_fator) + "',criacao='" + Criacao.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "',utilizacao_ini='" + Utilizacao_ini.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "',utilizacao_fim='" + Utilizacao_fim.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "',cliente='" + EscapaTexto(Cliente) + "',importacao='" + Importacao.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) + "',moeda='" + EscapaTexto(Moeda) + "',PrcCabListaCor='" + EscapaTexto(PrcCabListaCor) + "',INTEGRACAO='" + EscapaTexto(INTEGRACAO) + "',PRCVAL_CODIGO='" + EscapaTexto(PRCVAL_CODIGO) + "' where Lista=" + ChaveLista(Lista) + "";
			try
			{
				bd.ExecutarSQL(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}
		/// <summary>
		/// Método de Excluir na tabela Prccab
		/// </summary>
        public void Excluir()
		{
			// Unlike Alterar, nothing is validated here. An invalid Lista throws from ChaveLista
			// after AcessoDados is created.
			bd = new AcessoDados(caminho,senha);
			//Comando a ser executado
			String cmdSQL = "delete * from prccab where Lista=" + ChaveLista(Lista);
			try
			{
				bd.ExecutarSQL(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}
		/// <summary>
		/// Método para ler a tabela pela chave primária
		/// </summary>
        public void Pesquisar()
		{
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
			String cmdSQL = "select * from prccab where Lista=" + ChaveLista(Lista);
            
			
			OleDbDataReader dr;
			try
			{
                // The connection is opened explicitly around the reader, and every field is copied
                // into the properties before FechaConexao.
                bd.AbreConexao();
				dr = bd.ExecutarDataReader(cmdSQL);
				//verifica se a consulta retornou resultado
				if (dr.HasRows)
				{
					dr.Read();
					//variável de controle
					obteveRetorno = true;
					// Popula as propriedades
					Lista = dr["lista"].ToString();								
					Observacao = dr["observacao"].ToString();								
					Lista_produto = dr["lista_produto"].ToString();								
					Lista_fator = dr["lista_fator"].ToString();								
					// Convert.ToDateTime throws on DBNull, so a row with any null date column
					// fails the lookup. Null text columns become empty strings.
					Criacao = Convert.ToDateTime(dr["criacao"]);								
					Utilizacao_ini = Convert.ToDateTime(dr["utilizacao_ini"]);								
					Utilizacao_fim = Convert.ToDateTime(dr["utilizacao_fim"]);								
					Cliente = dr["cliente"].ToString();								
					Importacao = Convert.ToDateTime(dr["importacao"]);								
					Moeda = dr["moeda"].ToString();								
					PrcCabListaCor = dr["PrcCabListaCor"].ToString();								
					INTEGRACAO = dr["INTEGRACAO"].ToString();								
					PRCVAL_CODIGO = dr["PRCVAL_CODIGO"].ToString();								
				}
				else
				{
					// On a miss the properties keep their previous values, and only ObteveRetorno
					// tells the caller.
					obteveRetorno=false;
				}
                bd.FechaConexao();
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			dr.Close();
			dr.Dispose();
		}
        /// <summary>
        /// Método para retornar todos os dados da tabela
        /// </summary>
        /// <returns></returns>
        public System.Data.DataSet Dados()
		{
			System.Data.DataSet ds=new DataSet();
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
			
			String cmdSQL;
			cmdSQL = "select * from prccab";
			
			try
			{
				ds = bd.RetornaDataSet(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}
		/// <summary>
		/// Método que retorna a melhor lista de preço a ser utilizada
		/// </summary>
		/// <returns></returns>
		public System.Data.DataSet DadosListaPrecoValida()
		{
			System.Data.DataSet ds=new DataSet();
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
			
			String cmdSQL;
			// now() includes the time of day, and between is inclusive at both ends. An
			// utilizacao_fim stored with a midnight time stops matching just after that midnight.
			// Every matching row is returned unordered, so choosing among several is left to the
			// caller.
			cmdSQL = "select * from prccab where now() between utilizacao_ini and utilizacao_fim";
			
			try
			{
				ds = bd.RetornaDataSet(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}
		public System.Data.DataSet DadosByChave()
		{
			System.Data.DataSet ds=new DataSet();
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
			String cmdSQL = "select * from prccab where Lista=" + ChaveLista(Lista);
			try
			{
				ds = bd.RetornaDataSet(cmdSQL);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}
		
		/// <summary>
		/// Método para Validar os campos obrigatórios
		/// </summary>
		/// <returns></returns>
        private bool ValidaCamposObrigatorios()
		{
            // A true result means something is missing. DateTime.ToString() is never empty, so a
            // default DateTime passes. A null text field throws NullReferenceException from Trim.
            if (Observacao.Trim() != String.Empty && Lista_produto.Trim() != String.Empty && Lista_fator.Trim() != String.Empty && Criacao.ToString().Trim() != String.Empty && Utilizacao_ini.ToString().Trim() != String.Empty && Utilizacao_fim.ToString().Trim() != String.Empty && Cliente.Trim() != String.Empty && Importacao.ToString().Trim() != String.Empty && Moeda.Trim() != String.Empty && PrcCabListaCor.Trim() != String.Empty && INTEGRACAO.Trim() != String.Empty && PRCVAL_CODIGO.Trim() != String.Empty)
				return false;
			else
				return true;
		}

		/// <summary>
		/// Duplica as aspas simples de um texto usado no comando SQL
		/// </summary>
		private static String EscapaTexto(String valor)
		{
			// Doubles each single quote so the value stays inside its SQL literal. For example,
			// a'b becomes a''b. Null passes through and concatenates as an empty literal.
			return valor == null ? null : valor.Replace("'", "''");
		}

		/// <summary>
		/// Converte a chave da lista para o formato numérico usado no comando SQL
		/// </summary>
		private static String ChaveLista(String valor)
		{
			// The key is parsed with the invariant culture and written back unquoted, so it is
			// compared as a number. For example, " 42 " becomes 42 and "-7" becomes -7. Null,
			// empty, "4a" or 9223372036854775808 (past long.MaxValue) make TryParse fail, and the
			// method throws.
			long numero;
			if (!long.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out numero))
				throw new Exception("Informe uma chave de registro válida.");
			return numero.ToString(CultureInfo.InvariantCulture);
		}
        #endregion
	}
}
