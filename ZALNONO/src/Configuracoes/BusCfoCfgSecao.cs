/*
 * Maps rows of the cfocfgsecao table, keyed by group and section, to an object whose properties
 * hold one row's fields. It runs insert, update, delete and lookup statements against a database
 * file whose path is fixed by the constructor. Each action builds a new AcessoDados on that path
 * and composes SQL text from the properties, with single quotes doubled by TrataAspas. Any failure
 * is wrapped in a new Exception carrying the original's full text. Callers fill Grupo (and Secao
 * for the narrower lookup) before Pesquisar or PesquisarPorGrupoSecao, then read ObteveRetorno to
 * learn whether the properties were loaded from a row.
 */
namespace ZALNONO.Configuracoes
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using CamadaAcessoDados;
    using BLLControleUsuarioAplicacao;

    public class BusCfoCfgSecao : IDisposable, IBLLWBC
	{
		/// <summary>
		/// Replaced on every action, so it only refers to the connection object of the latest call.
		/// </summary>
		private AcessoDados bd;
		private string grupo;
		private string secao;
		private string imprimir;
		private int ordem_impressao;
		private string texto_indice;

		/// <summary>
		/// Stays empty with the parameterless constructor, so every AcessoDados created then
		/// receives an empty path.
		/// </summary>
		private string caminho = "";
		private bool disposed = false;
		/// <summary>
		/// Set only by the two lookup methods and stays false until one of them runs.
		/// </summary>
		private bool obteveRetorno = false;

		/// <summary>
		/// Define o caminho do banco de dados padrão
		/// </summary>
		public BusCfoCfgSecao()
		{
		}

		/// <summary>
		/// Define o caminho do banco de dados informado
		/// </summary>
		/// <param name="banco">Informe o banco deste caminho</param>
		public BusCfoCfgSecao(string banco)
		{
			// Concatenated with no separator added, so DiretorioDados must end with one; banco
			// "x.mdb" yields DiretorioDados followed by "cfocfg\x.mdb".
			caminho = BusPermissoes.DiretorioDados + "cfocfg\\" + banco ;
		}

		/// <summary>
		/// Define o caminho do banco de dados informado
		/// </summary>
		/// <param name="pasta">Informe a pasta do banco de dados</param>
		/// <param name="banco">Informe o banco deste caminho</param>
		public BusCfoCfgSecao(string pasta, string banco)
		{
			// pasta needs its own trailing separator: "C:\d\" plus "x.mdb" gives "C:\d\x.mdb",
			// while "C:\d" gives "C:\dx.mdb".
			caminho = pasta + banco ;
		}

		~BusCfoCfgSecao()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);			
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposing branch holds no work, so both the finalizer and Dispose only set the flag,
		/// and a second call changes nothing.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if(!this.disposed)
			{				
				if(disposing)
				{
				}

			}
			this.disposed = true;
		}
		public bool ObteveRetorno{ get { return obteveRetorno; } }		

		public string Grupo { get { return grupo;  } set { grupo = value; }} 
				
		public string Secao { get { return secao;  } set { secao = value; }} 
				
		public string Imprimir { get { return imprimir;  } set { imprimir = value; }} 
				
		public int Ordem_impressao { get { return ordem_impressao;  } set { ordem_impressao = value; }} 
				
		public string Texto_indice { get { return texto_indice;  } set { texto_indice = value; }} 
				
		//Métodos de ação        
		public void Inserir()
		{            
			// The helper returns true when a required field is blank, so a true result aborts
			// before any connection object is created.
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			bd = new AcessoDados(caminho);            
			// Ordem_impressao is quoted like the text columns; a Grupo of "d'agua" is written into
			// the statement as 'd''agua'.
			string SQLString = "insert into cfocfgsecao(grupo, secao, imprimir, ordem_impressao, texto_indice) values('" + TrataAspas(this.Grupo) + "','" + TrataAspas(this.Secao) + "','" + TrataAspas(this.Imprimir) + "','" + this.Ordem_impressao + "','" + TrataAspas(this.Texto_indice) + "')";

			try
			{                
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				// ex.ToString() places the original message and stack text inside the new message,
				// but callers receive a plain Exception rather than the original type.
				throw new Exception(ex.ToString());
			}
		}

		public void Alterar()
		{
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			bd = new AcessoDados(caminho);            
			// Secao appears in both SET and WHERE with the same value, so the row is located by
			// its current group and section and only imprimir, ordem_impressao and texto_indice
			// take new values.
			string SQLString =			
				"update cfocfgsecao set "+
				"secao='"+TrataAspas(Secao)+"',"+
				"imprimir='"+TrataAspas(Imprimir)+"',"+
				"ordem_impressao='"+Ordem_impressao+"',"+
				"texto_indice='"+TrataAspas(Texto_indice)+"'"+
				" where "+
				"Grupo='"+TrataAspas(Grupo)+"' and secao='"+TrataAspas(Secao)+"'";

			try
			{                
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}
		}        

		public void Alterar(string vGrupo, string vSecao, string vOrdem)
		{
			// A null field passes the guard.
			if(vGrupo == string.Empty || vSecao == string.Empty)
				throw new Exception("Informe a chave do registro a ser alterado.");

			bd = new AcessoDados(caminho);            
			// vOrdem arrives as text and is quoted without a numeric check; only the print order
			// of the matching row changes.
			string SQLString =
				"update cfocfgsecao set "+
				"ordem_impressao='"+ TrataAspas(vOrdem) +"'"+
				" where "+
				"grupo='"+TrataAspas(vGrupo)+"' and secao='" + TrataAspas(vSecao) + "'";

			try
			{                
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}
		}

		public void Excluir()
		{            
			bd = new AcessoDados(caminho);            
			// Filters on Grupo alone, so every section of the group is removed in one statement.
			string SQLString = "delete * from cfocfgsecao where Grupo='" + TrataAspas(Grupo) + "'";

			try
			{                
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}
		}

		public void Pesquisar()
		{            
			bool vRetorno = false;

			// Compares without trimming, so a group made of spaces still runs a query.
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);            

			string SQLString = "select * from cfocfgsecao where Grupo='"+TrataAspas(Grupo)+"'";
			OleDbDataReader vDataReader;

			try
			{                
				bd.AbreConexao();                
				vDataReader = bd.ExecutarDataReader(SQLString);

				// When rows exist only the first one read is loaded; the query has no ordering, so
				// with several sections in a group the row returned depends on the database.
				vRetorno = vDataReader.HasRows;

				if(vRetorno) 
				{
					vDataReader.Read();                    
					this.obteveRetorno = true;

					this.Grupo = vDataReader["grupo"].ToString();
					this.Secao = vDataReader["secao"].ToString();
					this.Imprimir = vDataReader["imprimir"].ToString();
					// Read through its text form, so a null column becomes "" and ToInt32 throws
					// FormatException, which the catch below wraps.
					this.Ordem_impressao = System.Convert.ToInt32(vDataReader["ordem_impressao"].ToString());
					this.Texto_indice = vDataReader["texto_indice"].ToString();
				}    
				else 
				{
					this.obteveRetorno = false;
				}
				// Reached only on the success path, after the row's values have been copied into
				// the properties.
				bd.FechaConexao();
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}

			vDataReader.Close();
			vDataReader.Dispose();
		}

		public void PesquisarPorGrupoSecao()
		{
			bool vRetorno = false;

			if(this.Grupo == string.Empty || this.Secao == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);            

			// Both key parts narrow the match to the row for that group and section pair, unlike
			// Pesquisar.
			string SQLString = "select * from cfocfgsecao where Grupo='"+TrataAspas(Grupo)+"' and Secao='"+TrataAspas(Secao)+"'";
			OleDbDataReader vDataReader;

			try
			{                
				bd.AbreConexao();                
				vDataReader = bd.ExecutarDataReader(SQLString);

				vRetorno = vDataReader.HasRows;

				if(vRetorno) 
				{
					vDataReader.Read();                    
					this.obteveRetorno = true;

					this.Grupo = vDataReader["grupo"].ToString();
					this.Secao = vDataReader["secao"].ToString();
					this.Imprimir = vDataReader["imprimir"].ToString();
					this.Ordem_impressao = System.Convert.ToInt32(vDataReader["ordem_impressao"].ToString());
					this.Texto_indice = vDataReader["texto_indice"].ToString();
				}    
				else 
				{
					this.obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}

			vDataReader.Close();
			vDataReader.Dispose();
		}

		public DataSet Dados()
		{
			DataSet vDataSet = new DataSet();
			bd = new AcessoDados(caminho);            
			string SQLString = "select * from cfocfgsecao";

			try
			{                
				vDataSet = bd.RetornaDataSet(SQLString);
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}            

			return vDataSet;
		}

		public DataSet DadosImpressao()
		{
			DataSet vDataSet = new DataSet();
			bd = new AcessoDados(caminho);            
			// Same rows as Dados, sorted by ordem_impressao ascending for printing.
			string SQLString = "select * from cfocfgsecao order by ordem_impressao";

			try
			{                
				vDataSet = bd.RetornaDataSet(SQLString);
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}            

			return vDataSet;
		}
        
		public DataSet DadosByChave()
		{
			DataSet vDataSet = new DataSet();
			bd = new AcessoDados(caminho);            

			// Checked after the AcessoDados is created, so an empty group still builds a
			// connection object before throwing.
			if(this.Grupo == string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string SQLString = "select * from cfocfgsecao where Grupo='" + TrataAspas(this.Grupo) + "'";

			try
			{                
				vDataSet = bd.RetornaDataSet(SQLString);
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}            

			return vDataSet;
		}

		/// <summary>
		/// Returns true when Grupo, Secao or Imprimir is blank after trimming; Texto_indice is not
		/// checked and may be empty.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(
				(this.Grupo.Trim() != string.Empty)
				&&
				(this.Secao.Trim() != string.Empty)
				&&
				(this.Imprimir.Trim() != string.Empty)
				&&
				(this.Ordem_impressao.ToString().Trim() != string.Empty)
				)
				return false;

			return true;
		}

		private static string TrataAspas(string valor)
		{
			// Doubles each single quote so values can sit inside quoted SQL literals; null comes
			// back as null, and string concatenation in C# treats it as empty, so a null property
			// is written as ''.
			return valor == null ? valor : valor.Replace("'", "''");
		}

	}
}
