using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;
namespace ZALNONO
{
	/// <summary>
	/// Business object for the Pesvnd table in mob_usuario.mdb. Each data method creates a new
	/// AcessoDados, so no connection is kept between calls.
	/// </summary>
	public class BusPesvnd:IDisposable,IBLLWBC
	{
		//Instancia a classe AcessoDados
		AcessoDados bd;
		//Declaração de Variáveis
		String caminho = BusPermissoes.DiretorioDados+"mob_usuario.mdb";
		/// <summary>
		/// The path and password are fixed when the object is created, and the password is looked
		/// up by the same file name as the path.
		/// </summary>
		String senha=BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
		//Variáveis para armazenar os campos da tabela
		int pesvnd_codigo;
		bool pesvnd_comis_flag;
		String pesvnd_comis_tipo;
		double pesvnd_comis_percentual;
		String pesvnd_tipo;
		bool pesvnd_desabilitado;
		String pESVND_CARGO;
		String pESVND_IMAGEM;
        String pescab_nome;
		/// <summary>
		/// Método vazio
		/// </summary>
		//Método construtor
		public BusPesvnd()
		{
		}
        ~BusPesvnd()
        {
            //	Call Dispose(bool disposing) with false as paramater.
            Dispose(false);
        }
        #region Para fazer o dispose
        // Track whether Dispose has been called.
        private bool disposed = false;
        /// <summary>
        /// Only Pesquisar sets this flag. It stays false until the first lookup and then reflects
        /// only the most recent one.
        /// </summary>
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
        /// <summary>
        /// The disposing branch has nothing to release, so repeated calls change only the disposed
        /// flag.
        /// </summary>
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
        public int Pesvnd_codigo
		{
			get
			{
                return pesvnd_codigo;
			}
			set
			{
                pesvnd_codigo = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public bool Pesvnd_comis_flag
		{
			get
			{
                return pesvnd_comis_flag;
			}
			set
			{
                pesvnd_comis_flag = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Pesvnd_comis_tipo
		{
			get
			{
                return pesvnd_comis_tipo;
			}
			set
			{
                pesvnd_comis_tipo = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public double Pesvnd_comis_percentual
		{
			get
			{
                return pesvnd_comis_percentual;
			}
			set
			{
                pesvnd_comis_percentual = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String Pesvnd_tipo
		{
			get
			{
                return pesvnd_tipo;
			}
			set
			{
                pesvnd_tipo = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public bool Pesvnd_desabilitado
		{
			get
			{
                return pesvnd_desabilitado;
			}
			set
			{
                pesvnd_desabilitado = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String PESVND_CARGO
		{
			get
			{
                return pESVND_CARGO;
			}
			set
			{
                pESVND_CARGO = value;
			}
		}
		
		/// <summary>
		/// Propriedade
		/// </summary>
		public String PESVND_IMAGEM
		{
			get
			{
                return pESVND_IMAGEM;
			}
			set
			{
                pESVND_IMAGEM = value;
			}
		}

        public String Pescab_nome
        {
            get
            {
                return pescab_nome;
            }
            set
            {
                pescab_nome = value;
            }
        }
        #endregion
        #region Métodos de tratamento
        /// <summary>
		/// Método de Inserir na tabela Pesvnd
		/// </summary>
        public void Inserir()
		{
			//Verifica campos obrigatorios
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			bd = new AcessoDados(caminho,senha);
			//Comando a ser executado
            String cmdSQL = "insert into Pesvnd" +
                            "(pesvnd_codigo, pesvnd_comis_flag, pesvnd_comis_tipo, pesvnd_comis_percentual, pesvnd_tipo, pesvnd_desabilitado, PESVND_CARGO, PESVND_IMAGEM) " +
                            "values(" +
                            Pesvnd_codigo + "," + Pesvnd_comis_flag + ",'" + EscapaTexto(Pesvnd_comis_tipo) + "'," + Pesvnd_comis_percentual.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",'" + EscapaTexto(Pesvnd_tipo) + "'," + Pesvnd_desabilitado + ",'" + EscapaTexto(PESVND_CARGO) + "','" + EscapaTexto(PESVND_IMAGEM) + "')";
			try
			{
				// The booleans are concatenated as bool.ToString() text, and the percentage is a
				// number in the invariant culture, so 2.5 stays 2.5 under a comma-decimal culture.
				bd.ExecutarSQL(cmdSQL);
			}
			catch (Exception ex)
			{
				// The message carries the original exception's full ToString(), including its
				// stack trace. The original is not attached as InnerException.
				throw new Exception(ex.ToString());
			}
		}
		/// <summary>
		/// Método de Alterar na tabela Pesvnd
		/// </summary>
        public void Alterar()
		{
			//Verifica se os dados foram carregados
			if (Pesvnd_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser alterado.");
			//Verifica campos obrigatorios
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");
			// The key and required-field checks run before any database object is created, so
			// invalid input throws without touching the file.
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
            String 	cmdSQL = "update Pesvnd set pesvnd_comis_flag=" + Pesvnd_comis_flag + ",pesvnd_comis_tipo='" + EscapaTexto(Pesvnd_comis_tipo) + "',pesvnd_comis_percentual=" + Pesvnd_comis_percentual.ToString(System.Globalization.CultureInfo.InvariantCulture) + ",pesvnd_tipo='" + EscapaTexto(Pesvnd_tipo) + "',pesvnd_desabilitado=" + Pesvnd_desabilitado + ",PESVND_CARGO='" + EscapaTexto(PESVND_CARGO) + "',PESVND_IMAGEM='" + EscapaTexto(PESVND_IMAGEM) + "' where Pesvnd_codigo=" + Pesvnd_codigo + "";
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
		/// Método de Excluir na tabela Pesvnd
		/// </summary>
        public void Excluir()
		{
			//Verifica se os dados foram carregados
			if (Pesvnd_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser excluido.");
			bd = new AcessoDados(caminho,senha);
            //Comando a ser executado
            String cmdSQL = "delete * from Pesvnd where Pesvnd_codigo=" + Pesvnd_codigo;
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
			//Verifica se foi passada a chave
            if (Pesvnd_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
			bd = new AcessoDados (caminho,senha);
			//Comando a ser executado
            String cmdSQL = "select * from Pesvnd where Pesvnd_codigo=" + Pesvnd_codigo;
            
			
			OleDbDataReader dr;
			try
			{
				dr = bd.ExecutarDataReader(cmdSQL);
				//verifica se a consulta retornou resultado
				if (dr.HasRows)
				{
					// Only the first row is read. When no row matches, the properties keep
					// whatever values they held before, and only ObteveRetorno signals the miss.
					dr.Read();
					//variável de controle
					obteveRetorno = true;
                    // Popula as propriedades
                    Pesvnd_codigo = Convert.ToInt32(dr["pesvnd_codigo"]);
                    Pesvnd_comis_flag = Convert.ToBoolean(dr["pesvnd_comis_flag"]);
                    Pesvnd_comis_tipo = dr["pesvnd_comis_tipo"].ToString();
                    Pesvnd_comis_percentual = Convert.ToDouble(dr["pesvnd_comis_percentual"]);
                    Pesvnd_tipo = dr["pesvnd_tipo"].ToString();
                    Pesvnd_desabilitado = Convert.ToBoolean(dr["pesvnd_desabilitado"]);
                    PESVND_CARGO = dr["PESVND_CARGO"].ToString();
                    // Pescab_nome is not filled here, because that column exists only in the
                    // joined query in Dados.
                    PESVND_IMAGEM = dr["PESVND_IMAGEM"].ToString();
				}
				else
				{
					obteveRetorno=false;
				}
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
            // The inner join drops salespeople with no Pescab row whose pescab_codigo equals their
            // code. The alias pescab_nome holds pescab_codinome, while the sort uses the real
            // pescab_nome column.
            cmdSQL = "select Pesvnd.*, Pescab.pescab_codinome as pescab_nome from Pesvnd INNER JOIN Pescab ON Pescab.pescab_codigo = Pesvnd.Pesvnd_codigo order by Pescab.pescab_nome";
			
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
			if (Pesvnd_codigo <= 0)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            String cmdSQL = "select * from Pesvnd where Pesvnd_codigo=" + Pesvnd_codigo;
			try
			{
				// Returns an empty table, not an exception, when no row matches the key.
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
            // A true result means something is missing. bool and double ToString() are never
            // empty, so only the five text fields are really checked. A null text field throws
            // NullReferenceException from Trim before the friendly message is reached.
            if (Pesvnd_comis_flag.ToString().Trim() != String.Empty && Pesvnd_comis_tipo.Trim() != String.Empty && Pesvnd_comis_percentual.ToString().Trim() != String.Empty && Pesvnd_tipo.Trim() != String.Empty && Pesvnd_desabilitado.ToString().Trim() != String.Empty && PESVND_CARGO.Trim() != String.Empty && PESVND_IMAGEM.Trim() != String.Empty)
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
			// O'Neil becomes O''Neil. Null passes through, and string concatenation turns it into
			// an empty literal ''.
			return valor == null ? null : valor.Replace("'", "''");
		}
        #endregion
	}
}
