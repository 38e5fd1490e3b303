using System;
using System.Data;
using System.Data.OleDb;
using System.Collections.Generic;
using CamadaAcessoDados;

namespace BLLControleUsuarioAplicacao
{
	/// <summary>
	/// permissões de um determinado grupo por ação
	/// </summary>
	public class BusAcoesGrupos:IDisposable,IBLLControleUsuarioAplicacao
	{
		private AcessoDados bd;
		private int idAcaoGrupo;
		private int idAcao;
		private int idGrupo;

		private string caminho=BusPermissoes.DiretorioDados+"usuarios.mdb";
		
		// Flag: Has Dispose already been called?
		private bool disposed = false;
		// flag para obter retorno válido de alguma função/método/property
		private bool obteveRetorno=false;

		public BusAcoesGrupos(){}

		~BusAcoesGrupos()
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
		/// campo idAcaoGrupo
		/// </summary>
		public int IdAcaoGrupo
		{
			get{return idAcaoGrupo;}
			set{idAcaoGrupo=value;}
		}

		/// <summary>
		/// campo idAcao
		/// </summary>
		public int IdAcao
		{
			get{return idAcao;}
			set{idAcao=value;}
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
		/// insere os dados no BD
		/// </summary>
		public void Inserir()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			// Both ids are sent as quoted text.
			String sql="insert into AcoesGrupos(idAcao, idGrupo) values('"+IdAcao.ToString()+"','"+IdGrupo.ToString()+"')";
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
		/// exclui as ações do grupo e grava as ações da lista
		/// </summary>
		/// <param name="listaAcoes">chaves das ações</param>
		public void InserirGruposAcoes(List<int> listaAcoes)
		{
			// Every existing row of the group is deleted, in its own call, just before the save, so
			// the list replaces the group's actions. An empty list leaves the group with none. An id
			// that fails the check throws before the delete, and the group keeps its actions.
			// IdGrupo must be positive, or the check or ExcluirPorGrupo throws.
			OleDbDataAdapter da=new OleDbDataAdapter();
			DataSet ds=new DataSet();

			bd=new AcessoDados(caminho);
			da=bd.RetornaDataAdapter("AcoesGrupos");
			// The whole table is loaded. Rows from Fill are Unchanged, so only the rows added below
			// carry the Added state.
			da.Fill(ds,"AcoesGrupos");

			foreach (int idAcao_ in listaAcoes)
			{
				IdAcao	= idAcao_;

				// A zero id in the list throws in the middle of the loop, before anything is
				// deleted or saved.
				if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
				DataTable dt=ds.Tables["AcoesGrupos"];
				DataRow dr=dt.NewRow();

				// The list is not deduplicated, so an id given twice adds two rows.
				dr["idAcao"]=this.IdAcao;
				dr["idGrupo"]=this.IdGrupo;

				dt.Rows.Add(dr);

			}

			
			// A new AcessoDados is used for the save, but it is given the adapter and DataSet
			// built from the first one.
			bd=new AcessoDados(caminho);
			try
			{
				ExcluirPorGrupo();
				bd.SalvaDataSet(da,ds, "AcoesGrupos");
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

		}


		/// <summary>
		/// exclui as ações do grupo e grava as ações da lista
		/// </summary>
		/// <param name="listaAcoes">ArrayList com as chaves das ações em texto</param>
		public void InserirGruposAcoes(System.Collections.ArrayList listaAcoes)
		{
			OleDbDataAdapter da=new OleDbDataAdapter();
			DataSet ds=new DataSet();

			bd=new AcessoDados(caminho);
			da=bd.RetornaDataAdapter("AcoesGrupos");
			da.Fill(ds,"AcoesGrupos");

			// Each item must be a string: any other type fails the cast. Text such as "12" becomes
			// 12. Non-numeric text throws a FormatException, before the group's rows are deleted.
			foreach (String id_Acao in listaAcoes)
			{
				IdAcao=Convert.ToInt32(id_Acao);

				if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
				DataTable dt=ds.Tables["AcoesGrupos"];
				DataRow dr=dt.NewRow();
			
				dr["idAcao"]=this.IdAcao;
				dr["idGrupo"]=this.IdGrupo;

				dt.Rows.Add(dr);
			}
			
			bd=new AcessoDados(caminho);
			try
			{
				ExcluirPorGrupo();
				bd.SalvaDataSet(da,ds, "AcoesGrupos");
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
			if (IdAcaoGrupo<=0) throw new Exception("Informe a chave do registro a ser alterado.");
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			String sql="update AcoesGrupos set idAcao='"+IdAcao.ToString()+"',idGrupo='"+IdGrupo.ToString()+"' where IdAcaoGrupo="+IdAcaoGrupo;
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
			if (IdAcaoGrupo<=0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd=new AcessoDados(caminho);
			String sql="delete * from AcoesGrupos where IdAcaoGrupo="+IdAcaoGrupo;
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
		/// exclui os registros do grupo
		/// </summary>
		public void ExcluirPorGrupo()
		{
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd=new AcessoDados(caminho);
			String sql="delete * from AcoesGrupos where IdGrupo="+IdGrupo;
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
			if (IdAcaoGrupo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			bd=new AcessoDados(caminho);
			String sql="select * from AcoesGrupos where IdAcaoGrupo="+IdAcaoGrupo;
			OleDbDataReader dr;
			try
			{
				dr=bd.ExecutarDataReader(sql);
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno=true;
					IdAcaoGrupo=Convert.ToInt32(dr["idAcaoGrupo"]);
					IdAcao=Convert.ToInt32(dr["idAcao"]);
					IdGrupo=Convert.ToInt32(dr["idGrupo"]);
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
			String sql="select * from AcoesGrupos";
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
		/// pesquisa todos os registros do grupo
		/// </summary>
		public DataSet DadosPorGrupo()
		{
			if (IdGrupo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");

			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// The inner join leaves out rows whose idAcao has no match in Acoes.
			String sql="select AcoesGrupos.*, Acoes.AcaoPT from AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao where AcoesGrupos.idGrupo="+IdGrupo+" order by idAcaoGrupo";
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
		/// pesquisa as ações dos grupos do usuário
		/// </summary>
		public DataSet DadosPorGrupoUsuario(int idUsuario)
		{
			if (idUsuario<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");

			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// The grouping keeps one row per action even when several of the user's groups grant
			// it. For example, groups 1 and 2 both granting action 5 give a single row.
			String sql="select AcoesGrupos.idAcao, Acoes.AcaoPT from AcoesGrupos INNER JOIN Acoes ON Acoes.idAcao = AcoesGrupos.idAcao where AcoesGrupos.idGrupo in(select idGrupo from GruposUsuarios where idUsuario="+idUsuario+") group by AcoesGrupos.idAcao, Acoes.AcaoPT";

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
			if (IdAcaoGrupo<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			String sql="select * from AcoesGrupos where IdAcaoGrupo="+IdAcaoGrupo;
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
		/// Returns true when IdAcao or IdGrupo is zero, and callers treat true as an error.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if
				(
				(IdAcao==0) 
				|| (IdGrupo==0) 
				)
				return true;
			else
				return false;
		}
		
	}
}
