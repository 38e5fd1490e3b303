/*
 * Reads and writes rows of tblBase in the shared comum.mdb database, keyed by the Base column,
 * which maps to NomeBase. Callers fill the properties, then call Inserir, Alterar or Excluir.
 * Pesquisar goes the other way: it loads the first matching row back into the same properties and
 * sets ObteveRetorno. Each data method opens a fresh AcessoDados on the path and password held in
 * the fields, builds SQL text by concatenation with single quotes doubled, and rethrows any
 * failure as a plain Exception carrying the original's full text. Dados and DadosByChave return
 * DataSets instead of filling properties.
 */
using System;
using System.Data;
using System.Globalization;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;
namespace ZALNONO.Configuracoes
{
	public class BusTblBase : IDisposable, IBLLWBC
	{
		#region Atributos
		/// <summary>
		/// Replaced by a new instance on every data method call, so no connection object is kept
		/// between calls.
		/// </summary>
		AcessoDados bd ;
		bool disposed = false;
		bool obteveRetorno = false;
		string nomeBase ;
		string bancoUsar ;
		string exportador;
		/// <summary>
		/// Both initializers run on every construction, so the path and password come from
		/// BusPermissoes at that moment.
		/// </summary>
		string caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + "comum.mdb";
		string senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco("comum.mdb");
		
		#endregion
		
		#region Construtores
		public BusTblBase()
		{
		}
		
		/// <summary>
		/// Reaches Dispose(false) only when Dispose was never called, since Dispose suppresses
		/// finalization.
		/// </summary>
		~BusTblBase()
		{
			Dispose(false);
		}
		
		#endregion
		
		#region Métodos IDisposable
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		
		/// <summary>
		/// Neither branch releases anything; the method only sets the flag, so repeated calls do
		/// nothing more.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
				}
			}
			this.disposed = true;
		}
		#endregion

		#region Propriedades
		public bool ObteveRetorno
		{
			get{ return obteveRetorno;}
		}
		public String NomeBase
		{
			get{return nomeBase;}
			set{nomeBase = value;}
		}
		public String BancoUsar
		{
			get{return bancoUsar;}
			set{bancoUsar = value;}
		}
		public String Exportador
		{
			get{return exportador;}
			set{exportador = value;}
		}
		#endregion
		
		#region Métodos da aplicação
		public void Inserir()
		{
			
			// ValidaCamposObrigatorios returns true when a field is missing, so true means reject.
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho, senha);
			string strSQL = "insert into tblBase(Base, BancoUsar, Exportador) values('" + Escapar(NomeBase) + "','" + Escapar(BancoUsar) + "','" + Escapar(Exportador) + "')";
			
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
		}
		
		public void Alterar()
		{
			if (NomeBase ==  String.Empty)
				throw new System.Exception("Informe a chave do registro a ser alterado.");
				
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			// Base only selects the row and is never rewritten; only BancoUsar and Exportador
			// change.
			string strSQL = "update tblBase set BancoUsar='" + Escapar(BancoUsar) + "',Exportador='" + Escapar(Exportador) + "' where Base=" + Literal(NomeBase) ;
			
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
		}
		
		public void Excluir()
		{
			if (NomeBase ==  String.Empty)
				throw new System.Exception("Informe a chave do registro a ser excluido.");
				
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			
			// Literal leaves a numeric key unquoted, e.g. NomeBase "12" gives where Base=12, while
			// "Sul" gives where Base='Sul'.
			string strSQL =  "delete * from tblBase where Base=" + Literal(NomeBase);
			
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
		}

		public void Pesquisar()
		{
			bd = new AcessoDados(caminho, senha);
			// Here the key is always quoted, so "12" is compared as '12', and there is no
			// empty-key check before the query.
			string strSQL = "select * from tblBase where Base='" + Escapar(NomeBase) + "'";
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				// Only the first matching row is copied, and NomeBase is overwritten with the
				// stored value.
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno  = true;
					
					NomeBase = dr["Base"].ToString();
					BancoUsar = dr["BancoUsar"].ToString();
					Exportador = dr["Exportador"].ToString();
				}
				else
				{
					obteveRetorno  = false;
				}
				bd.FechaConexao();
			}
			catch (System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
			dr.Close();
			dr.Dispose();
		}

		public System.Data.DataSet Dados()
		{
			System.Data.DataSet dados = new System.Data.DataSet();
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			
			string strSQL = "select * from tblBase";
			
			try
			{
				dados = bd.RetornaDataSet(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
			return dados;
		}
		
		public System.Data.DataSet DadosByChave()
		{
			System.Data.DataSet dados = new System.Data.DataSet();
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			if (NomeBase ==  String.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			string strSQL = "select * from tblBase where Base=" + Literal(NomeBase) ;
			
			try
			{
				dados = bd.RetornaDataSet(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
			return dados;
		}
		
		#endregion
		#region Funções e Procedimentos privados
		/// <summary>
		/// Both fields are trimmed, so they must be non-null before Inserir or Alterar;
		/// whitespace-only counts as missing.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(BancoUsar.Trim()==String.Empty ||  Exportador.Trim() == String.Empty )
				return true;
			else
				return false;
		}
		
		/// <summary>
		/// Doubles single quotes so a value like O'Hara stays inside its SQL literal as 'O''Hara';
		/// null is returned unchanged.
		/// </summary>
		private static string Escapar(string valor)
		{
			return valor == null ? valor : valor.Replace("'", "''");
		}
		
		/// <summary>
		/// A value that parses as a long under the invariant culture, e.g. "-7", is emitted bare;
		/// anything else is quoted and escaped, and null becomes '' because concatenating null adds
		/// nothing.
		/// </summary>
		private static string Literal(string valor)
		{
			long numero;
			if (long.TryParse(valor, NumberStyles.Integer, CultureInfo.InvariantCulture, out numero))
				return valor;
			return "'" + Escapar(valor) + "'";
		}
		#endregion		
	}
}
