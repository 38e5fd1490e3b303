using System;
using CamadaAcessoDados;
using System.Data.OleDb;
using System.Data;

namespace ZALNONO 
{
	/// <summary>
	/// Business object for TBLPAIS, the country table in regras.mdb.
	/// </summary>
	public class BusTblPais:IDisposable, IBLLWBC 
	{
		private AcessoDados bd;

		/// <summary>
		/// Chave do registro
		/// </summary>
		private string pAISCODIGO;
		private string pAISDESCRICAO;
        /// <summary>
        /// Field initializers run before either constructor body, so these always read
        /// BusPermissoes. DiretorioDados is joined with no separator, so it must end in one.
        /// </summary>
        string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "regras.mdb";
        string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("regras.mdb");
		private bool disposed=false;
		private bool obteveRetorno=false;

		public BusTblPais()
		{
			
		}
		public BusTblPais(string caminhoBD) 
		{
			// Only the path changes here. senha still comes from BusPermissoes for regras.mdb.
			caminho = caminhoBD + "\\regras.mdb";
		}

		~BusTblPais() {
			//chama o dispose e diz que NÃO é pra dar o comando de finalizar ao garbage colector.
			//obviamente esse obejto não será mais acessivel já que esta no metodo destrutor.
			Dispose(false);
		}

		public void Dispose()
		{
			//chama o dispose e diz que SIM é pra dar o comando de finalizar ao garbage colector.
			Dispose(true);
			GC.SuppressFinalize(this);//da o comando
		}

		/// <summary>
		/// O param booleano disposing indica a origem da chamada.
		/// </summary>
		/// <param name="disposing">True se a chamada vem do próprio programa e
		/// false se veio do método destrutor
		/// </param>
		private void Dispose(bool disposing)
		{
			//verifica se é o garbage colector que esta chamando o metodo
			// ou o dispose.
			if (!this.disposed) 
			{
				if (disposing) 
				{
					//chamou o dispose
				}
			}
			//registra no obejto que o dispose ja foi chamado.
			disposed = true;
		}
		/// <summary>
		/// Indica se houve retorno de resultados nos campos após pesquisar algum registro.
		/// Só é válido após utilizar algum dos métodos de pesquisar.
		/// </summary>
		public bool ObteveRetorno
		{
			get { return obteveRetorno; }
		}
		/// <summary>
		/// Chave do registro
		/// </summary>
		public string PAISCODIGO
		{
			get { return pAISCODIGO; }
			set { pAISCODIGO = value; }
		}	
		public string PAISDESCRICAO
		{
			get { return pAISDESCRICAO;}
			set { pAISDESCRICAO = value;}
		}	
		/// <summary>
		/// Insere um novo registro
		/// </summary>
		public void Inserir()
		{
			// No required-field check runs here. PAISCODIGO is not sent, so the insert doesn't set
			// the key.
			bd = new AcessoDados(caminho,senha);
			String sqlExpr;
			sqlExpr = "insert into TBLPAIS(PAISDESCRICAO) values('"+
				Texto(PAISDESCRICAO) +
				"')";
			try
			{
				//quando da um insert nao retorna nada.
				bd.ExecutarSQL(sqlExpr);
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
		}
		/// <summary>
		/// Altera um registro existente
		/// </summary>
		public void Alterar()
		{
			String sqlExpr;
			if (ValidaCamposObrigatorios())
				throw (new Exception("Há campos obrigatórios não preenchidos."));
			bd = new AcessoDados(caminho,senha);
			sqlExpr = "update TBLPAIS set PAISDESCRICAO='" +
				Texto(PAISDESCRICAO) + 
				"' where PAISCODIGO=" + Numero(PAISCODIGO);
			try
			{
				bd.ExecutarSQL(sqlExpr);
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
		}
		/// <summary>
		/// Deleta o registro SOOOMENTE se a chave estiver preenchida.
		/// </summary>
		public void Excluir()
		{
			bd = new AcessoDados(caminho,senha);
			String sqlExpr;
			// There is no key check here. An empty or non-numeric code deletes nothing, because of
			// the same NULL comparison.
			sqlExpr = "delete * from TBLPAIS where PAISCODIGO=" + Numero(PAISCODIGO);
			try
			{
				bd.ExecutarSQL(sqlExpr);
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
		}
		public void Pesquisar()
		{
			bd = new AcessoDados(caminho,senha);
			String sqlExpr;
			OleDbDataReader read_Bd;
			// A miss, including a non-numeric code, sets ObteveRetorno to false and leaves the
			// properties as they were.
			sqlExpr = "select * from TBLPAIS where PAISCODIGO=" + Numero(PAISCODIGO);
			try
			{
				read_Bd = bd.ExecutarDataReader(sqlExpr);
				if (read_Bd.HasRows)
				{
					read_Bd.Read();
					obteveRetorno = true;
					PAISCODIGO = read_Bd["PAISCODIGO"].ToString();
					PAISDESCRICAO = read_Bd["PAISDESCRICAO"].ToString();
				}
				else 
				{
					obteveRetorno = false;
				}
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
			read_Bd.Close();
			read_Bd.Dispose();
		}
		public System.Data.DataSet Dados()
		{
			DataSet retorno = new DataSet();
			bd = new AcessoDados(caminho,senha);
			String sqlExpr;
			
			sqlExpr = "select * from TBLPAIS";
			try
			{
				retorno = bd.RetornaDataSet(sqlExpr);
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
			return retorno;
		}
		public System.Data.DataSet DadosByChave()
		{
			DataSet retorno = new DataSet();
			bd = new AcessoDados(caminho,senha);
			String sqlExpr;
			
			sqlExpr = "select * from TBLPAIS where PAISCODIGO=" + Numero(PAISCODIGO);
			try
			{
				retorno = bd.RetornaDataSet(sqlExpr);
			}
			catch (Exception ex)
			{
				throw (new Exception(ex.ToString()));
			}
			return retorno;
		}
		/// <summary>
		/// Testa se uma campos não possue valores válidos.
		/// </summary>
		private bool ValidaCamposObrigatorios() 
		{
			// PAISDESCRICAO must not be null, because Trim is called on it. Whitespace-only counts
			// as empty.
			if (PAISDESCRICAO.Trim() == String.Empty)
				return true;
			return false;
		}
		/// <summary>
		/// Duplica os apóstrofos de um texto usado entre aspas no SQL.
		/// </summary>
		private static string Texto(string valor)
		{
			return valor == null ? null : valor.Replace("'", "''");
		}
		/// <summary>
		/// Aceita somente um código numérico; qualquer outro valor vira NULL.
		/// </summary>
		private static string Numero(string valor)
		{
			long numero;
			// TryParse accepts surrounding spaces and a sign, so " 42 " becomes 42 and "-3" stays
			// -3. Null, "" and "4.2" give NULL.
			return long.TryParse(valor, out numero) ? numero.ToString() : "NULL";
		}
	}
}
