/*
 * Keeps one row of the Aplicacoes table of an .mdb database in memory and moves it to and from the
 * database through AcessoDados, using SQL built as text. Callers fill the properties and call
 * Inserir or Alterar. To load a row, they set IdAplicacao and call Pesquisar, or set AplicacaoPT
 * and call PesquisarPorChave, then read ObteveRetorno. Each public method creates a new
 * AcessoDados for the same file path and keeps it in bd. Every text value goes through Escapar
 * before it is put inside quotes, and database errors come back rewrapped as plain Exceptions.
 * Inserting a row marked Principal also reads it back and inserts a matching BusAcoes record.
 */
using System;
using System.Data;
using CamadaAcessoDados;

namespace BLLControleUsuarioAplicacao
{
	public class BusAplicacoes : IDisposable, IBLLControleUsuarioAplicacao
	{
		/// <summary>
		/// Replaced by a new instance at the start of each data method; it is not shared between
		/// calls.
		/// </summary>
		private AcessoDados bd;

		#region atributos

		/// <summary>
		/// Plain concatenation with no separator added, so DiretorioDados must already end with
		/// one.
		/// </summary>
		private string caminho=BusPermissoes.DiretorioDados + "usuarios.mdb";
		private bool disposed=false;
		/// <summary>
		/// Set only by Pesquisar and PesquisarPorChave, and false until one of them runs. When no
		/// row is found, the other properties keep their previous values.
		/// </summary>
		private bool obteveRetorno=false;
		private int idAplicacao;
		private string aplicacaoPT;
		private string aplicacaoEN;
		private string aplicacaoES;
		private string executavel;
		private string parametros;
		private string observacoes;
		private bool ativa;
		private bool principal;
		
		#endregion

		#region Construtores, Destrutores e Dispose
		public BusAplicacoes()
		{
		}
		~BusAplicacoes()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// Stops the finalizer from running once Dispose has been called explicitly.
			System.GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			if(!this.disposed)
			{
				if(disposing)
				{
				}
				
			}
			// Set outside the check, so repeated calls leave the object in the same state.
			disposed = true;
		}

		#endregion

		#region Propriedades públicas
		
		/// <summary>
		/// Indica de um select foi realisado com sucesso.
		/// </summary>
		public bool ObteveRetorno
		{
			get{return obteveRetorno;}
		}

		/// <summary>
		/// Chave do registro
		/// </summary>
		public int IdAplicacao
		{
			set{idAplicacao=value;}
			get{return idAplicacao;}
		}

		/// <summary>
		/// Aplicação no idioma PT
		/// </summary>
		public string AplicacaoPT
		{
			set{aplicacaoPT=value;}
			get{return aplicacaoPT;}
		}

		/// <summary>
		/// Aplicação no idioma EN
		/// </summary>
		public string AplicacaoEN
		{
			set{aplicacaoEN=value;}
			get{return aplicacaoEN;}
		}

		/// <summary>
		/// Aplicação no idioma ES
		/// </summary>
		public string AplicacaoES
		{
			set{aplicacaoES=value;}
			get{return aplicacaoES;}
		}
		
		/// <summary>
		/// Nome do executável da aplicação. Ex: demo.exe
		/// </summary>
		public string Executavel
		{
			set{executavel=value;}
			get{return executavel;}
		}

		/// <summary>
		/// Parametros enviados pela linha de comando. Ex: demo_usuarios.exe parametros
		/// </summary>
		public string Parametros
		{
			set{parametros=value;}
			get{return parametros;}
		}

		/// <summary>
		/// Observações sobre o Executável 
		/// </summary>
		public string Observacoes
		{
			set{observacoes=value;}
			get{return observacoes;}
		}

		/// <summary>
		/// Indica se a aplicação está ativa.
		/// </summary>
		public bool Ativa
		{
			set{ativa=value;}
			get{return ativa;}
		}

		/// <summary>
		/// Identifica que o aplicativo é o principal dentro do pacote de aplicações.
		/// </summary>
		public bool Principal
		{
			set{principal=value;}
			get{return principal;}
		}

		#endregion

		#region Métodos públicos
		/// <summary>
		/// Insere um novo registro. 
		/// </summary>
		public void Inserir()
		{
			// ValidaCamposObrigatorios returns true when a required field is blank, so true here
			// means the insert is rejected.
			bool validado=ValidaCamposObrigatorios();
			if(validado)
				throw new Exception("Há campos obrigatórios não preenchidos.");
			
			bd=new AcessoDados(caminho);
			// bool.ToString gives "True" or "False", which go into the statement unquoted as
			// boolean literals. A null text field becomes '' because concatenating null yields an
			// empty string.
			string sql= "insert into Aplicacoes(" + 
				"AplicacaoPT, AplicacaoEN, AplicacaoES, Executavel, Parametros, Observacoes, Ativa, Principal) values(" +
				"'" +Escapar(AplicacaoPT)+"',"+
				"'" +Escapar(AplicacaoEN)+"',"+
				"'" +Escapar(AplicacaoES)+"',"+
				"'" +Escapar(Executavel)+"',"+
				"'" +Escapar(Parametros)+"',"+
				"'" +Escapar(Observacoes)+"',"+
				Ativa.ToString()+""+
				","+Principal.ToString()+""+
				")";
			try
			{
				bd.ExecutarSQL(sql);
				// The new key is not returned by the insert, so the row is read back by
				// AplicacaoPT to fill IdAplicacao before it is handed to BusAcoes. Two rows with
				// the same AplicacaoPT would give this lookup the first one returned.
				if(Principal==true)
				{
					this.PesquisarPorChave();
					BusAcoes busAcoes=new BusAcoes();
					// An action record with type 9 is created, keyed by the executable name.
					busAcoes.IdTipoAcao=9;
					busAcoes.IdAplicacao=this.IdAplicacao;
					busAcoes.AcaoPT=this.AplicacaoPT;
					busAcoes.Chave=this.Executavel;
					busAcoes.Inserir();
				}
			}
			catch (Exception ex)
			{
				// Rewrapping turns any error into a base Exception whose message is the full text
				// of the original, stack trace included.
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// Altera um registro na tabela.
		/// </summary>
		public void Alterar()
		{
			// An int field starts at 0, so a new object that was never given a key fails here.
			if(IdAplicacao<1)
				throw new Exception("Informe a chave do registro a ser alterado.");
			
			bool validado=ValidaCamposObrigatorios();
			if(validado)
				throw new Exception("Há campos obrigatórios não preenchidos.");
			
			bd=new AcessoDados(caminho);
			string sql= "update Aplicacoes set "+ 
				"AplicacaoPT='" +Escapar(AplicacaoPT)+"',"+
				"AplicacaoEN='" +Escapar(AplicacaoEN)+"',"+
				"AplicacaoES='" +Escapar(AplicacaoES)+"',"+
				"Executavel='" +Escapar(Executavel)+"',"+
				"Parametros='" +Escapar(Parametros)+"',"+
				"Observacoes='" +Escapar(Observacoes)+"',"+
				"Ativa=" +Ativa.ToString()+""+
				",Principal=" +Principal.ToString()+""+
				" where IdAplicacao=" + this.IdAplicacao;
			try
			{
				bd.ExecutarSQL(sql);
			
			}
				catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		public void Excluir()
		{
			if(IdAplicacao<1)
				throw new Exception("Informe a chave do registro a ser excluido.");
			
			bd=new AcessoDados(caminho);
			// If no row has this key, nothing is deleted, and no error is raised by this method.
			string sql= "delete * from Aplicacoes where IdAplicacao=" + IdAplicacao;
			try
			{
				bd.ExecutarSQL(sql);
			
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// Pesquisa um registro a partir de sua chave.
		/// </summary>
		public void Pesquisar()
		{
			if(IdAplicacao<1)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd=new AcessoDados(caminho);
			string sql="select * from Aplicacoes where IdAplicacao=" + IdAplicacao.ToString();
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				// Only the first row is read. The key column is matched as "idAplicacao", which
				// works because reader lookups fall back to a case-insensitive name match.
				dr=bd.ExecutarDataReader(sql);
				if(dr.HasRows)
				{
					dr.Read();
					obteveRetorno=true;
					IdAplicacao=System.Convert.ToInt32(dr["idAplicacao"]);
					AplicacaoPT=dr["AplicacaoPT"].ToString();
					AplicacaoEN=dr["AplicacaoEN"].ToString();
					AplicacaoES=dr["AplicacaoES"].ToString();
					Executavel=dr["Executavel"].ToString();
					Parametros=dr["Parametros"].ToString();
					Observacoes=dr["Observacoes"].ToString();
					Ativa=System.Convert.ToBoolean(dr["Ativa"]);
					Principal=System.Convert.ToBoolean(dr["Principal"]);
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

		public void PesquisarPorChave()
		{
			// Only the empty string is rejected here, so AplicacaoPT must be filled in before the
			// call.
			if(AplicacaoPT==string.Empty)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd=new AcessoDados(caminho);
			string sql="select * from Aplicacoes where AplicacaoPT='" +Escapar(this.AplicacaoPT)+"'";
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				// The connection is opened explicitly here and closed at the end of the try block;
				// Pesquisar does not make these calls.
				bd.AbreConexao();
				dr=bd.ExecutarDataReader(sql);
				if(dr.HasRows)
				{
					dr.Read();
					obteveRetorno=true;
					IdAplicacao=System.Convert.ToInt32(dr["idAplicacao"]);
					AplicacaoPT=dr["AplicacaoPT"].ToString();
					AplicacaoEN=dr["AplicacaoEN"].ToString();
					AplicacaoES=dr["AplicacaoES"].ToString();
					Executavel=dr["Executavel"].ToString();
					Parametros=dr["Parametros"].ToString();
					Observacoes=dr["Observacoes"].ToString();
					Ativa=System.Convert.ToBoolean(dr["Ativa"]);
					Principal=System.Convert.ToBoolean(dr["Principal"]);
				}
				else
				{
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
		/// Retorna todos os dados da tabela.
		/// </summary>
		public DataSet Dados()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			string sql= "select * from Aplicacoes";
			try
			{
				// The DataSet created above is discarded and replaced by the one AcessoDados
				// returns.
				ds=bd.RetornaDataSet(sql);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}

		/// <summary>
		/// Retorna todos os dados ATIVO da tabela.
		/// </summary>
		public DataSet DadosAtivo()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// Filters on the boolean column, so rows with Ativa false are left out.
			string sql= "select * from Aplicacoes where Ativa=True";
			try
			{
				ds=bd.RetornaDataSet(sql);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}
		/// <summary>
		/// Consulta o registro a partir da sua chava recebida pela propriedade.
		/// </summary>
		/// <returns>Retorna um dataset</returns>
		public DataSet DadosByChave()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// The key check runs after bd is created, so an invalid key still creates an
			// AcessoDados before throwing.
			if(IdAplicacao<1)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql="select * from Aplicacoes where IdAplicacao=" + IdAplicacao.ToString();
			try
			{
				ds=bd.RetornaDataSet(sql);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}
		#endregion 

		#region Métodos privados

		/// <summary>
		/// Valida os campos obrigatórios.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			// Trim is called on both values, so AplicacaoPT and Executavel must be non-null before
			// Inserir or Alterar. A value of only spaces counts as blank.
			if(
				AplicacaoPT.Trim()==string.Empty
				||
				Executavel.Trim()==string.Empty
				)
				return true;
			else
				return false;
		}

		/// <summary>
		/// Duplica as aspas simples de um valor texto usado no comando SQL.
		/// </summary>
		private static string Escapar(string valor)
		{
			// A null value stays null, and when concatenated into the SQL it becomes an empty
			// quoted string.
			if(valor==null)
				return null;
			// Each single quote becomes two, for example O'Brien becomes O''Brien, so the value
			// cannot close its surrounding quotes early.
			return valor.Replace("'","''");
		}

		#endregion
	}
}
