/*
 * Manages OrcVarCalculo, a table of named values that has an autonumber IdOrcVarCalculo and a
 * primary-key Chave, in a database file whose path is given to the constructor. The path
 * constructor probes the table by looking up id 1 and creates the table when that lookup throws.
 * Writes go through Inserir, Alterar and AlterarValor; Pesquisar and PesquisarPorChave load one
 * row into the properties and set ObteveRetorno. CarregarValoresAdicionais reads a key list
 * through BusTblOpcao, adds a zero-valued row for each listed key the table lacks, and then
 * returns the full table. Each call opens a new AcessoDados and rewraps failures as a plain
 * Exception.
 */
using System;
using System.Data;
using CamadaAcessoDados;
using ZALNONO.Configuracoes;

namespace ZALNONO.Orcamentos
{
	public class BusOrcVarCalculo : IDisposable, IBLLWBC
	{
		#region Atributos
		AcessoDados bd ;
		bool disposed = false;
		bool obteveRetorno = false;
		int idOrcVarCalculo;
		string chave ;
		decimal valor ;
		bool distribuirValor ;
		string chaveImpressao;
		string caminho = "";
		/// <summary>
		/// No constructor assigns senha, so every AcessoDados here receives this initial value.
		/// </summary>
		string senha = "";
		#endregion
		
		#region Construtores
		public BusOrcVarCalculo()
		{
		}
		
		/// <summary>
		/// Pesquisar throws when the query fails, for instance when the table does not exist yet,
		/// and any such exception leads to CriarTabela. A missing row with id 1 is not an error:
		/// ObteveRetorno becomes false and the table is left alone, while a found row fills the
		/// properties.
		/// </summary>
		public BusOrcVarCalculo(string caminhoBD)
		{
			caminho = caminhoBD;
			try
			{
				idOrcVarCalculo = 1;
				Pesquisar();
			}
			catch
			{
				CriarTabela();
			}
		}
		
		~BusOrcVarCalculo()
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
		/// Nothing is released; only the flag is set.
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
		public int IdOrcVarCalculo
		{
			get{return idOrcVarCalculo;}
			set{idOrcVarCalculo = value;}
		}
		public string Chave
		{
			get{return chave;}
			set{chave = value;}
		}
		public decimal Valor
		{
			get{return valor;}
			set{valor = value;}
		}
		public bool DistribuirValor
		{
			get{return distribuirValor;}
			set{distribuirValor = value;}
		}
		public string ChaveImpressao {
			get {
				return chaveImpressao;
			}
			set {
				chaveImpressao = value;
			}
		}
		#endregion
		
		#region Métodos da BLL
		
		public void Inserir()
		{
			
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho, senha);
			// The id column is left out, so the COUNTER column numbers the new row.
			string strSQL = "insert into OrcVarCalculo(Chave, Valor, DistribuirValor, ChaveImpressao) values('";
			strSQL += Escapar(Chave) + "','";
			// Valor.ToString() follows the current culture, so 12.5 is written as '12,5' where
			// comma is the decimal separator.
			strSQL += Valor.ToString() + "',";
			strSQL += DistribuirValor + ",'";
			strSQL += Escapar(ChaveImpressao) + "')";
			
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
			if (!(IdOrcVarCalculo > 0))
				throw new System.Exception("Informe a chave do registro a ser alterado.");
				
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho, senha);
			// Chave is rewritten here, and because it is the primary key the new value must not
			// match another row's.
			string strSQL = "update OrcVarCalculo set Chave='" + Escapar(Chave) + "',Valor='" + Valor.ToString() + "',DistribuirValor=" + DistribuirValor + ",ChaveImpressao='" + Escapar(ChaveImpressao) + "' where IdOrcVarCalculo=" + IdOrcVarCalculo ;
			
			try
			{
				bd.ExecutarSQL(strSQL);
			}
			catch(System.Exception error)
			{
				throw new System.Exception(error.ToString());
			}
		}
		
		/// <summary>
		/// Changes only Valor and DistribuirValor and skips ValidaCamposObrigatorios, so Chave and
		/// ChaveImpressao need not be set.
		/// </summary>
		public void AlterarValor()
		{
			if (!(IdOrcVarCalculo> 0))
				throw new System.Exception("Informe a chave do registro a ser alterado.");
			
			bd = new AcessoDados(caminho, senha);
			string strSQL = "update OrcVarCalculo set Valor='" + Valor + "',DistribuirValor=" + DistribuirValor + " where IdOrcVarCalculo=" + IdOrcVarCalculo ;
			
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
			if (!(IdOrcVarCalculo > 0))
				throw new System.Exception("Informe a chave do registro a ser excluido.");
				
			bd = new AcessoDados(caminho, senha);
			
			string strSQL =  "delete * from OrcVarCalculo where IdOrcVarCalculo=" + IdOrcVarCalculo ;
			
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
			if (!(IdOrcVarCalculo > 0))
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			bd = new AcessoDados(caminho, senha);
			string strSQL = "select * from OrcVarCalculo where IdOrcVarCalculo=" + IdOrcVarCalculo ;
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno  = true;
					
					IdOrcVarCalculo = Convert.ToInt32(dr["idOrcVarCalculo"]);
					Chave = dr["Chave"].ToString();
					Valor = Convert.ToDecimal(dr["Valor"]);
					DistribuirValor = Convert.ToBoolean(dr["DistribuirValor"]);
					ChaveImpressao = dr["ChaveImpressao"].ToString();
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
		
		public void PesquisarPorChave()
		{
			// An empty Chave is rejected, but a null one passes and is compared against '' because
			// Escapar returns null.
			if (Chave == string.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			bd = new AcessoDados(caminho, senha);
			// Chave is the primary key in CriarTabela, so at most one row can match.
			string strSQL = "select * from OrcVarCalculo where Chave='" + Escapar(Chave) + "'";
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				if (dr.HasRows)
				{
					dr.Read();
					obteveRetorno  = true;
					
					IdOrcVarCalculo = Convert.ToInt32(dr["idOrcVarCalculo"]);
					Chave = dr["Chave"].ToString();
					Valor = Convert.ToDecimal(dr["Valor"]);
					DistribuirValor = Convert.ToBoolean(dr["DistribuirValor"]);
					ChaveImpressao = dr["ChaveImpressao"].ToString();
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
			bd = new AcessoDados(caminho, senha);
			
			string strSQL = "select * from OrcVarCalculo";
			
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
		
		public System.Data.DataSet DadosAdicionais()
		{
			System.Data.DataSet dados = new System.Data.DataSet();
			bd = new AcessoDados(caminho, senha);
			
			// Returns only rows with DistribuirValor false, the kind CarregarValoresAdicionais
			// adds.
			string strSQL = "select * from OrcVarCalculo where DistribuirValor=False";
			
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
			bd = new AcessoDados(caminho, senha);
			if (Chave == string.Empty)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			string strSQL = "select * from OrcVarCalculo where Chave='" + Escapar(Chave) + "'" ;
			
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
		public void CriarTabela()
		{
			string strSQL = "";
			
			bd = new AcessoDados(caminho, senha);

			try
			{
				// Chave, not idOrcVarCalculo, is the primary key, while the id is an autonumber
				// COUNTER.
				strSQL =    "CREATE TABLE OrcVarCalculo "  +
							"([idOrcVarCalculo] COUNTER, "  +
							"[Chave] TEXT(255) PRIMARY KEY, "  +
							"[Valor] Currency, "  +
							"[ChaveImpressao] TEXT(255), "  +
							"[DistribuirValor] BIT);" ;
				
				bd.ExecutarSQL(strSQL);
			}
			catch (System.Exception error)
			{
				// Only the message is kept here, whereas the other methods rethrow the whole
				// ToString text.
				throw new System.Exception(error.Message);
			}
		}
		public DataSet CarregarValoresAdicionais()
		{
			// ds is the snapshot each key is checked against, so rows inserted in the loop are not
			// in it, and a key listed twice is missing both times and Inserir is attempted twice.
			DataSet ds = Dados ();
			BusTblOpcao bo = new BusTblOpcao();
			string variaveisCalculo = bo.GetComumOpcaoChave ("ORCAMENTOVALORESFINAIS","","");
			string[] vetor = variaveisCalculo.Split ('|');
			for (int count = 0; count < vetor.Length; count++) {
				// The blank test trims, but the filter and the insert use the entry as written, so
				// " Frete" and "Frete" count as different keys.
				if ( vetor[count].Trim () != string.Empty)
				{
					ds.Tables[0].DefaultView.RowFilter = "Chave='" + vetor[count] + "'";
					if ( ds.Tables[0].DefaultView.Count == 0 )
					{
						// Adding a key reuses this instance's properties, so their earlier values
						// are overwritten. For example, "Taxa Extra" is inserted with
						// ChaveImpressao "#TaxaExtra#".
						this.Chave = vetor[count];
						this.Valor = 0;
						this.ChaveImpressao = "#" + vetor[count].Replace (" ","") + "#";
						this.DistribuirValor = false;
						this.Inserir ();
					}
				}
			}
			// Reloaded so that the returned set includes the rows just inserted.
			return Dados ();
		}
		#endregion
		#region Funções e Procedimentos privados
		/// <summary>
		/// Returns true, meaning reject. A decimal always formats to a non-empty string, so Valor 0
		/// passes; only Chave and ChaveImpressao can fail, and both are trimmed and therefore must
		/// be non-null.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(Chave.Trim()!=String.Empty && Valor.ToString().Trim()!=String.Empty && ChaveImpressao.Trim ()!=String.Empty )
				return false;
			else
				return true;
		}
		
		private static string Escapar(string valor)
		{
			return valor == null ? valor : valor.Replace("'", "''");
		}
		#endregion		
	}
}
