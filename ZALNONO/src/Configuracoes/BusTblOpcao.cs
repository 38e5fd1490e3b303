/*
 * Reads and writes rows of the tblOpcao table in the comum.mdb database through AcessoDados,
 * keeping one row's four text columns in the class's properties. Callers set the properties and
 * then call Inserir, Alterar or Excluir to write, or Pesquisar to load a row back into those same
 * properties and set ObteveRetorno. GetComumOpcaoChave returns one option's value, or a default
 * when there is none. Every query method builds a new AcessoDados from the path and password
 * fields and puts values into the SQL text after doubling their single quotes, and rethrows any
 * failure as a new Exception carrying the original's full text.
 */
using System;
using System.Data;
using System.Data.OleDb;
using System.Globalization;
using CamadaAcessoDados;

namespace ZALNONO.Configuracoes
{
	/// <summary>
	/// Classe Bll da tblOpcao - Camada de Dados
	/// </summary>
	public class BusTblOpcao : System.IDisposable,IBLLWBC
	{
		/// <summary>
		/// Replaced on every query method call, so it only refers to the connection object of the
		/// most recent operation.
		/// </summary>
		private CamadaAcessoDados.AcessoDados bd;
		
		#region Atributos
		private string opcaoChave;
		private string opcaoValor1;
		private string grupo;
		private string lista;
		/// <summary>
		/// Both path and password are computed once, when the instance is constructed.
		/// </summary>
		private string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados+"comum.mdb"; // cria caminho do banco de dados
		private string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("comum.mdb"); // captura Senha Zalrinex
		private bool disposed = false; // verifica se a clase foi destruidas por metodo Dispose
		private bool obteveRetorno = false;

		#endregion

		#region Construtor
		/// <summary>
		/// Construtor da classe BusTblOpcao - Bll da tblOpcao
		/// </summary>
		public BusTblOpcao()
		{
		}

		~BusTblOpcao()
		{
			Dispose(false);
		}
		#endregion
		#region Propriedades
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// No resource is released here; the method only sets the disposed flag.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
				}
			}
			disposed = true;
		}

		/// <summary>
		/// Only Pesquisar sets this, so it stays false until Pesquisar first runs.
		/// </summary>
		public bool ObteveRetorno
		{
			get{return obteveRetorno;}
		}
				/// <summary>
		/// Propriedade Chave da Opção
		/// </summary>
		public string OpcaoChave
		{
			set{opcaoChave = value;}
			get{return opcaoChave;}
		}
		/// <summary>
		/// Propriedade Valor da Opção
		/// </summary>
		public string OpcaoValor1
		{
			set{opcaoValor1 = value;}
			get{return opcaoValor1;}
		}
		/// <summary>
		/// Propriedade Grupo da Opção
		/// </summary>
		public string Grupo
		{
			set{grupo = value;}
			get{return grupo;}
		}
		/// <summary>
		/// Propriedade Lista da Opção
		/// </summary>
		public string Lista
		{
			set{lista = value;}
			get{return lista;}
		}
	
		#endregion

		#region Assinaturas dos Métodos
		public void Inserir()
		{
			// ValidaCamposObrigatorios returns true when a field is missing, so true means the
			// insert is refused.
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");
			bd = new AcessoDados(caminho,senha);
			string query = "insert into tblOpcao(OpcaoChave, OpcaoValor1, grupo, lista) "+
								"values('"+Escapar(OpcaoChave)+"','"+Escapar(OpcaoValor1)+"','"+Escapar(Grupo)+"','"+Escapar(Lista)+"')";
			try
			{
				bd.ExecutarSQL(query);
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
		}
		public void Alterar()
		{
			// Only an empty key is rejected here; a null key reaches ChaveNumerica, which throws
			// its own exception.
			if(this.OpcaoChave == string.Empty)
				throw new Exception("Informe a chave do registro a ser alterado.");
			
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");
				
			bd = new AcessoDados(caminho,senha);			
			string query = "update tblOpcao set OpcaoValor1='"+Escapar(this.OpcaoValor1)+"',"+
							"grupo='"+Escapar(this.Grupo)+"',lista='"+Escapar(this.Lista)+"' "+
							"where OpcaoChave="+ChaveNumerica();
			
			try
			{
				bd.ExecutarSQL(query);
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
		}
		public void Excluir()
		{
			if(this.OpcaoChave == string.Empty)
				throw new Exception("Informe a chave do registro a ser excluido.");				

			bd = new AcessoDados(caminho,senha);			
			// The "delete * from" form is the Access/Jet SQL dialect.
			string query = "delete * from tblOpcao where OpcaoChave="+ChaveNumerica();
			
			try
			{
				bd.ExecutarSQL(query);
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
		}

		public void Pesquisar()
		{
			if(this.OpcaoChave == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			
			bd = new AcessoDados(caminho,senha);	

			string sqlPesquisa = "select * from tblOpcao where OpcaoChave="+ChaveNumerica();
			OleDbDataReader dr;
			try
			{
				// The connection is opened before the reader is executed and closed after the row
				// has been copied; the reader itself is closed only after that.
				bd.AbreConexao();

				dr = bd.ExecutarDataReader(sqlPesquisa);

				if(dr.HasRows)
				{
					dr.Read();
					obteveRetorno = true;
					// ToString turns a DBNull column into an empty string, so a null column
					// overwrites the property with "".
					this.OpcaoChave = dr["OpcaoChave"].ToString();
					this.OpcaoValor1 = dr["OpcaoValor1"].ToString();
					this.Grupo = dr["grupo"].ToString();
					this.Lista = dr["lista"].ToString();
				}
				else
				{
					// The properties then keep their previous values.
					obteveRetorno = false;
				}

				bd.FechaConexao();
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}

			dr.Close();
			dr.Dispose();
		}

		/// <summary>
		/// Returns every row of the table; the empty DataSet created first is replaced by the one
		/// RetornaDataSet returns.
		/// </summary>
		public DataSet Dados()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho,senha);	

			string sqlPesquisa = "select * from tblOpcao";
			try
			{
				ds = bd.RetornaDataSet(sqlPesquisa);
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
			
			return ds;
		}

		
		public DataSet DadosByChave()
		{
			DataSet ds = new DataSet();
			bd = new AcessoDados(caminho,senha);	

			if(this.OpcaoChave == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sqlPesquisa = "select * from tblOpcao where OpcaoChave="+ChaveNumerica();
			try
			{
				ds = bd.RetornaDataSet(sqlPesquisa);
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
			
			return ds;
		}
		/// <summary>
		/// The key is compared as quoted text and only the first matching row is read; for example,
		/// with no row for the key and sPadrao "0", the method returns "0".
		/// </summary>
		public string GetComumOpcaoChave(string sChave, string sPadrao, string sGrupo)
		{
		string sResult = sPadrao;
			bd = new AcessoDados(caminho,senha);	

			string query = "select * from tblOpcao where opcaochave='" + Escapar(sChave) +
							"'";
			
			OleDbDataReader dr;
			try
			{
				bd.AbreConexao();

				dr = bd.ExecutarDataReader(query);
				// With no matching row, or a null value, sPadrao is returned.
				if(dr.HasRows)
				{
					dr.Read();
					if(dr["OpcaoValor1"] != System.DBNull.Value)
						sResult = dr["OpcaoValor1"].ToString();
					else
						sResult = sPadrao;
				}

				bd.FechaConexao();
			}
			catch(Exception e)
			{
				throw new Exception(e.ToString());
			}
			
			dr.Close();
			dr.Dispose();
			return sResult;
}

		#endregion
		# region Métodos Auxiliares

		/*
		 * Método que verifica se existem campos obrigatórios não preenchidos
		 * @return true Campo não preenchido; false todos os campos preenchido
		 */
		private bool ValidaCamposObrigatorios()
		{
			// Returns true if any of the three value fields is blank after trimming, such as "  ";
			// a null field makes Trim throw a NullReferenceException instead.
			if(this.OpcaoValor1.Trim() == string.Empty ||
				this.Grupo.Trim() == string.Empty ||
				this.Lista.Trim() == string.Empty)
				return true;
			else
				return false;
		}

		/*
		 * Método que duplica as aspas simples de um valor usado em literal SQL
		 */
		private static string Escapar(string valor)
		{
			// Null passes through unchanged, and concatenating it between quotes gives '', so a
			// null property is stored as an empty string.
			if(valor == null)
				return valor;
			return valor.Replace("'", "''");
		}

		/*
		 * Método que retorna a chave do registro (texto) como literal SQL
		 */
		private string ChaveNumerica()
		{
			if(this.OpcaoChave == null)
				throw new Exception("Chave do registro inválida.");
			// The key is always sent as a quoted text literal; for example, O'K becomes 'O''K'.
			return "'" + Escapar(this.OpcaoChave) + "'";
		}
		#endregion
	}
}
