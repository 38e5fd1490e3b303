using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using System.Collections.Generic;

namespace BLLControleUsuarioAplicacao
{
	/// <summary>
	/// permissões de um determinado usuário por ação
	/// </summary>
	public class BusAcoesUsuarios:IDisposable,IBLLControleUsuarioAplicacao
	{
		private AcessoDados bd;
		private int idAcaoUsuario;
		private int idAcao;
		private int idUsuario;
		private bool permitir;

		/// <summary>
		/// The folder value is joined to the file name with no separator, so it must end with one:
		/// "C:\dados" would give "C:\dadosusuarios.mdb".
		/// </summary>
		private string caminho=BusPermissoes.DiretorioDados+"usuarios.mdb";
		
		// Flag: Has Dispose already been called?
		private bool disposed = false;
		// flag para obter retorno válido de alguma função/método/property
		private bool obteveRetorno=false;

		public BusAcoesUsuarios(){}

		~BusAcoesUsuarios()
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
		/// campo idAcaoUsuario
		/// </summary>
		public int IdAcaoUsuario
		{
			get{return idAcaoUsuario;}
			set{idAcaoUsuario=value;}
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
		/// campo idUsuario
		/// </summary>
		public int IdUsuario
		{
			get{return idUsuario;}
			set{idUsuario=value;}
		}

		/// <summary>
		/// campo Permitir
		/// </summary>
		public bool Permitir
		{
			get{return permitir;}
			set{permitir=value;}
		}

		/// <summary>
		/// insere os dados no BD
		/// </summary>
		public void Inserir()
		{
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			// The ids go in as quoted text. Permitir goes in unquoted as bool.ToString(), True or
			// False, which Jet reads as a boolean literal.
			String sql="insert into AcoesUsuarios(idAcao, idUsuario, Permitir) values('"+IdAcao.ToString()+"','"+IdUsuario.ToString()+"',"+Permitir+")";
			try
			{
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				// Callers receive a plain Exception whose message is the full text of the
				// original, stack trace included.
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// altera os dados do registro obtido pela chave do registro
		/// </summary>
		public void Alterar()
		{
			if (IdAcaoUsuario<=0) throw new Exception("Informe a chave do registro a ser alterado.");
			if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
			bd=new AcessoDados(caminho);
			// Same literal rules as the insert. The key is compared as a number, unquoted.
			String sql="update AcoesUsuarios set idAcao='"+IdAcao.ToString()+"',idUsuario='"+IdUsuario.ToString()+"',Permitir="+Permitir.ToString()+" where IdAcaoUsuario="+IdAcaoUsuario;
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
			if (IdAcaoUsuario<=0) throw new Exception("Informe a chave do registro a ser excluido.");
			bd=new AcessoDados(caminho);
			String sql="delete * from AcoesUsuarios where IdAcaoUsuario="+IdAcaoUsuario;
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
		/// exclui os registros obtidos pelas chaves da lista
		/// </summary>
		public void Excluir(List<int> listaAcoes)
		{
			// Each key is checked and deleted one at a time, with no transaction. A non-positive
			// key stops the loop, but the keys before it are already deleted. Afterwards
			// IdAcaoUsuario holds the last key processed.
			foreach (int idAcao in listaAcoes)
			{
				IdAcaoUsuario= idAcao;

				if (IdAcaoUsuario<=0) throw new Exception("Informe a chave do registro a ser excluido.");
				bd=new AcessoDados(caminho);
				String sql="delete * from AcoesUsuarios where IdAcaoUsuario="+IdAcaoUsuario;
				try
				{
					bd.ExecutarSQL(sql);
				}
				catch(Exception ex)
				{
					throw new Exception(ex.ToString());
				}
			}
		}

		/// <summary>
		/// pesquisa o registro pela chave do registro
		/// </summary>
		public void Pesquisar()
		{
			if (IdAcaoUsuario<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			bd=new AcessoDados(caminho);
			String sql="select * from AcoesUsuarios where IdAcaoUsuario="+IdAcaoUsuario;
			OleDbDataReader dr;
			try
			{
				dr=bd.ExecutarDataReader(sql);
				// With no row, the properties keep whatever values they had before.
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno=true;
					IdAcaoUsuario=Convert.ToInt32(dr["idAcaoUsuario"]);
					IdAcao=Convert.ToInt32(dr["idAcao"]);
					IdUsuario=Convert.ToInt32(dr["idUsuario"]);
					Permitir=Convert.ToBoolean(dr["Permitir"]);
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
			String sql="select * from AcoesUsuarios";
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
		/// pesquisa todos os registros da tabela
		/// </summary>
		public DataSet DadosGridUsuario()
		{
			DataSet ds=new DataSet();
			bd=new AcessoDados(caminho);
			// The user's permissions. The inner joins drop any permission whose action, application
			// or action type has no matching row. The left join keeps actions without a parent, and
			// for those AcaoPai is null.
			String sql="select AcoesUsuarios.idAcaoUsuario, Acoes.idAcao, Aplicacoes.AplicacaoPT, TiposAcoes.TipoAcao, AcoesPai.AcaoPT AS AcaoPai, Acoes.AcaoPT, AcoesUsuarios.Permitir from (((AcoesUsuarios INNER JOIN Acoes ON Acoes.idAcao = AcoesUsuarios.idAcao) INNER JOIN Aplicacoes ON Aplicacoes.idAplicacao = Acoes.idAplicacao) INNER JOIN TiposAcoes ON TiposAcoes.idTipoAcao = Acoes.idTipoAcao) LEFT OUTER JOIN Acoes AS AcoesPai ON AcoesPai.idAcao = Acoes.idAcaoPai where AcoesUsuarios.idUsuario = "+IdUsuario+" order by  Acoes.idAcao, Aplicacoes.AplicacaoPT, TiposAcoes.TipoAcao, AcoesPai.AcaoPT,  AcoesUsuarios.Permitir";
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
			if (IdAcaoUsuario<=0) throw new Exception("Informe a chave do registro a ser pesquisado.");
			String sql="select * from AcoesUsuarios where IdAcaoUsuario="+IdAcaoUsuario;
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
		/// Returns true when a required field is missing, so callers throw on true. A zero id
		/// counts as missing.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if
				(
				(IdAcao==0) 
				|| (IdUsuario==0) 
				|| (Permitir.ToString().Trim()==string.Empty)
				)
				return true;
			else
				return false;
		}
		
	}
}
