using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;

namespace BLLControleUsuarioAplicacao
{
	/// <summary>
	/// Grupos de usuario.
	/// </summary>
	public class BusGrupos:IDisposable,IBLLControleUsuarioAplicacao
	{
		private AcessoDados bd;
		private int idGrupo;
		private int idNivel;
		private string grupo;
		private string observacoes;
		private bool ativo;

		private string caminho=BusPermissoes.DiretorioDados+"usuarios.mdb";
		
		// Flag: Has Dispose already been called?
		private bool disposed = false;
		// flag para obter retorno válido de alguma função/método/property
		private bool obteveRetorno=false;

		public BusGrupos(){}

		~BusGrupos()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			// Dispose of unmanaged resources.
			Dispose(true);
			// Suppress finalization.
			GC.SuppressFinalize(this);
		}

		private void Dispose(bool disposing)
		{
			// Check to see if Dispose has already been called.
			if (!this.disposed) {
				// If disposing equals true, dispose all managed 
				// and unmanaged resources.
				if (disposing) {
				}
			}
			disposed = true;         
		}

		/// <summary>
		/// flag para obter confirmação de um valor válido
		/// </summary>
		public bool ObteveRetorno
		{
			get{return obteveRetorno;}
		}

		/// <summary>
		/// campo idGrupo
		/// </summary>
		public int IdGrupo
		{
			get{return idGrupo;}
			set{idGrupo=value;}
		}

		/// <summary>
		/// campo idNivel
		/// </summary>
		public int IdNivel
		{
			get{return idNivel;}
			set{idNivel=value;}
		}

		/// <summary>
		/// campo Grupo
		/// </summary>
		public string Grupo
		{
			get{return grupo;}
			set{grupo=value;}
		}

		/// <summary>
		/// campo Observacoes
		/// </summary>
		public string Observacoes
		{
			get{return observacoes;}
			set{observacoes=value;}
		}

		/// <summary>
		/// campo Ativo
		/// </summary>
		public bool Ativo
		{
			get{return ativo;}
			set{ativo=value;}
		}

		/// <summary>
		/// insere os dados no BD
		/// </summary>
		public void Inserir()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			// IdNivel is sent as quoted text, text fields pass through Escapa, and Ativo is
			// written as the unquoted literal True or False.
			String sql="insert into Grupos(idNivel, Grupo, Observacoes, Ativo) values('"+IdNivel.ToString()+"','"+Escapa(Grupo)+"','"+Escapa(Observacoes)+"',"+Ativo.ToString()+")";
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// altera os dados do registro obtido pela chave do registro
		/// </summary>
		public void Alterar()
		{
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser alterado.");
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			String sql="update Grupos set idNivel='"+IdNivel.ToString()+"',Grupo='"+Escapa(Grupo)+"',Observacoes='"+Escapa(Observacoes)+"',Ativo="+Ativo.ToString()+" where IdGrupo="+IdGrupo;
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}
		
		/// <summary>
		/// exclui o registro obtido pela chave do registro
		/// </summary>
		public void Excluir()
		{
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd=new AcessoDados(caminho);
			String sql="delete * from Grupos where IdGrupo="+IdGrupo;
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// pesquisa o registro pela chave do registro
		/// </summary>
		public void Pesquisar()
		{
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			bd=new AcessoDados(caminho);
			String sql="select * from Grupos where IdGrupo="+IdGrupo;
			OleDbDataReader dr;
			try
			{
				dr=bd.ExecutarDataReader(sql);
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno=true;
					IdGrupo=Convert.ToInt32(dr["idGrupo"]);
					IdNivel=Convert.ToInt32(dr["idNivel"]);
					Grupo=dr["Grupo"].ToString();
					// ToString turns a DBNull Observacoes into an empty string. The other columns
					// go through Convert, which throws on DBNull.
					Observacoes=dr["Observacoes"].ToString();
					Ativo=Convert.ToBoolean(dr["Ativo"]);
				}
				else
				{
					obteveRetorno=false;
				}
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			dr.Close();
			dr.Dispose();
		}

		/// <summary>
		/// pesquisa todos os registros da tabela
		/// </summary>
		public DataSet Dados()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// Because of the inner join with Niveis, a group whose idNivel has no matching level
			// is not listed here, though DadosAtivo still returns it.
			String sql="select Grupos.idGrupo, Grupos.idNivel, Niveis.Nivel, Grupos.Grupo, Grupos.Observacoes, Grupos.Ativo from Grupos INNER JOIN Niveis ON Niveis.idNivel = Grupos.IdNivel order by idGrupo";
			try
			{
				ds=bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}

		/// <summary>
		/// pesquisa todos os registros ativos da tabela
		/// </summary>
		public DataSet DadosAtivo()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// Only groups with Ativo set are returned. The level name is not joined in here.
			String sql="select * from Grupos where Ativo=true order by idGrupo";
			try
			{
				ds=bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}

		/// <summary>
		/// pesquisa o registro pela chave do registro, o retorna num DataSet
		/// </summary>
		public DataSet DadosByChave()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			String sql="select * from Grupos where IdGrupo="+IdGrupo;
			try
			{
				ds=bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}
			return ds;
		}

		/// <summary>
		/// Returns true when a required field is missing. A null Grupo makes Trim throw a
		/// NullReferenceException instead of the validation message.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if
				(
				(IdNivel==0) 
				|| (Grupo.Trim()==string.Empty)
				|| (Ativo.ToString().Trim()==string.Empty)
				)
				return true;
			else
				return false;
		}

		/// <summary>
		/// duplica as aspas simples de um texto usado no SQL
		/// </summary>
		private static string Escapa(string valor)
		{
			// Doubling the quote keeps the value inside its SQL literal: d'água becomes d''água.
			// Null stays null, and concatenating null into the SQL adds nothing, so a null
			// Observacoes is stored as an empty string.
			return valor==null ? null : valor.Replace("'","''");
		}
		
	}
}
