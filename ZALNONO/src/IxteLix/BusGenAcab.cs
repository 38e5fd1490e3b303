/*
 * Maintains rows of the gen_acab table, keyed by Nome, in a database file chosen by name in the
 * constructor. To write, fill the properties and call Inserir, Alterar or Excluir. Pesquisar loads
 * the first row matching Nome back into the properties and sets ObteveRetorno, while Dados,
 * DadosByChave and DadosBySigla return DataSets. Every data method builds a new AcessoDados from
 * the caminho and senha fields, composes SQL by concatenation with quotes doubled, and rethrows
 * failures as a plain Exception holding the original's full text. Only the constructor that takes
 * a database name sets those two fields.
 */
using System;
using System.Data;
using System.Globalization;
using CamadaAcessoDados;
namespace ZALNONO.IxteLix
{
	public class BusGenAcab : IDisposable, IBLLWBC
	{
		#region Atributos
		AcessoDados bd ;
		bool disposed = false;
		bool obteveRetorno = false;
		string nome ;
		string sigla ;
		/// <summary>
		/// ValidaCamposObrigatorios requires this to be non-zero.
		/// </summary>
		int indice;
		string genGrpPrecoCodigo;
		bool tRAVAR_REPRESENTANTE;
		string cor_cad;
		
		string caminho = "";
		string senha = "";
		#endregion
		
		#region Construtores
		public BusGenAcab()
		{
		}
		
		/// <summary>
		/// banco is a file name appended to DiretorioDados, and the same name is passed to
		/// RetornaSenhaBanco to get the password.
		/// </summary>
		public BusGenAcab(string banco)
		{
			caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + banco;
			senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco (banco);
		}

		/// <summary>
		/// Runs Dispose(false) only when Dispose was not called, because Dispose suppresses
		/// finalization.
		/// </summary>
		~BusGenAcab()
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
		/// Nothing is released in either branch; the call only marks the instance disposed.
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
		public String Nome
		{
			get{return nome;}
			set{nome = value;}
		}
		public String Sigla
		{
			get{return sigla;}
			set{sigla = value;}
		}
		public Int32 Indice
		{
			get{return indice;}
			set{indice = value;}
		}
		public String GenGrpPrecoCodigo
		{
			get{return genGrpPrecoCodigo;}
			set{genGrpPrecoCodigo = value;}
		}
		public bool TRAVAR_REPRESENTANTE
		{
			get{return tRAVAR_REPRESENTANTE;}
			set{tRAVAR_REPRESENTANTE = value;}
		}
		public String Cor_cad
		{
			get{return cor_cad;}
			set{cor_cad = value;}
		}
		
		#endregion
		
		#region Métodos da BLL
		
		public void Inserir()
		{
			
			// A true result from ValidaCamposObrigatorios means a required field is missing.
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho, senha);
			// TRAVAR_REPRESENTANTE concatenates as True or False, which Access SQL reads as a
			// boolean. Indice goes in quoted, e.g. '5'.
			string strSQL = "insert into gen_acab(nome, sigla, indice, GenGrpPrecoCodigo, TRAVAR_REPRESENTANTE, cor_cad) values('";
			strSQL += Escapar(Nome) + "','";
			strSQL += Escapar(Sigla) + "','";
			strSQL += Indice + "','";
			strSQL += Escapar(GenGrpPrecoCodigo) + "',";
			strSQL += TRAVAR_REPRESENTANTE + ",'";
			strSQL += Escapar(Cor_cad) + "')";
			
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
			if (Nome ==  string.Empty)
				throw new System.Exception("Informe a chave do registro a ser alterado.");
				
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho, senha);
			// Nome only selects the row and is never rewritten by this update.
			string strSQL = "update gen_acab set sigla='" + Escapar(Sigla) + "',indice='" + Indice + "',GenGrpPrecoCodigo='" + Escapar(GenGrpPrecoCodigo) + "',TRAVAR_REPRESENTANTE=" + TRAVAR_REPRESENTANTE + ",cor_cad='" + Escapar(Cor_cad) + "' where Nome=" + Literal(Nome) ;
			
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
			if (Nome ==  string.Empty)
				throw new System.Exception("Informe a chave do registro a ser excluido.");
				
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			
			// Literal keeps a numeric Nome bare, so "10" yields where Nome=10, while "Fosco"
			// yields where Nome='Fosco'.
			string strSQL =  "delete * from gen_acab where Nome=" + Literal(Nome);
			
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
			// An empty Nome is rejected, but a null Nome passes this test, and Literal then turns
			// it into ''.
			if (Nome ==  string.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			bd = new AcessoDados(caminho, senha);
			string strSQL = "select * from gen_acab where Nome=" + Literal(Nome) ;
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				// Only the first row is copied; Indice and TRAVAR_REPRESENTANTE go through
				// Convert, which throws on a DBNull value, and the catch below rewraps that
				// exception.
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno  = true;
					Nome = dr["nome"].ToString();
					Sigla = dr["sigla"].ToString();
					Indice = Convert.ToInt32(dr["indice"]);
					GenGrpPrecoCodigo = dr["GenGrpPrecoCodigo"].ToString();
					TRAVAR_REPRESENTANTE = Convert.ToBoolean(dr["TRAVAR_REPRESENTANTE"]);
					Cor_cad = dr["cor_cad"].ToString();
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
			
			// Rows come back sorted by sigla.
			string strSQL = "select * from gen_acab order by gen_acab.sigla";
			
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
			if (Nome ==  string.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			string strSQL = "select * from gen_acab where Nome=" + Literal(Nome) ;
			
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
		public System.Data.DataSet DadosBySigla()
		{
			System.Data.DataSet dados = new System.Data.DataSet();
			bd = new CamadaAcessoDados.AcessoDados(caminho, senha);
			if (Sigla ==  string.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			// Sigla is always quoted, unlike Nome, which goes through Literal.
			string strSQL = "select * from gen_acab where Sigla='" + Escapar(Sigla) + "'";
			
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
		/// Returns true, meaning reject, unless Sigla, GenGrpPrecoCodigo and Cor_cad are non-blank
		/// and Indice is non-zero; the string fields are trimmed and so must be non-null.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(Sigla.Trim()!=String.Empty && Indice!= 0 && GenGrpPrecoCodigo.Trim()!=String.Empty && TRAVAR_REPRESENTANTE.ToString().Trim()!=String.Empty && Cor_cad.Trim()!=String.Empty )
				return false;
			else
				return true;
		}
		
		private static string Escapar(string valor)
		{
			return valor == null ? valor : valor.Replace("'", "''");
		}
		
		/// <summary>
		/// For example, "42" is returned as 42, "A'B" as 'A''B', and null as ''.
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
