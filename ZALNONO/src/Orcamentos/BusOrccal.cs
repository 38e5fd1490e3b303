/*
 * Keeps rows of the ORCCAL table in a database file given by path; rows are looked up, changed and
 * removed by the decimal Orccal_fator. Inserir writes every listed column except orccal_fator.
 * Alterar, Excluir, Pesquisar and DadosByChave require a positive Orccal_fator and select on it.
 * Pesquisar copies the first matching row into the properties and sets ObteveRetorno, and Dados
 * returns the whole table ordered by group. Each call builds a new AcessoDados from the path
 * alone, with no password, and rethrows failures as a plain Exception carrying the original's full
 * text.
 */
using System;
using System.Data;
using CamadaAcessoDados;
namespace ZALNONO.Orcamentos
{
	public class BusOrccal : IDisposable, IBLLWBC
	{
		#region Atributos
		AcessoDados bd ;
		bool disposed = false;
		bool obteveRetorno = false;
		decimal orccal_fator ;
		int orccal_grupo ;
		int orccal_nr_vezes ;
		string orccal_tipo_calculo ;
		decimal orccal_valor;
		decimal oRCCALTOTALLISTA;
		decimal oRCCALTOTALVENDA;
		
		
		/// <summary>
		/// Only the path constructor sets caminho; the parameterless one leaves it at this initial
		/// value.
		/// </summary>
		string caminho = "";
		string senha = "";
		
		#endregion
		
		#region Construtores
		public BusOrccal()
		{
		}
		
		public BusOrccal(string caminhoBD)
		{
			caminho = caminhoBD;
		}
		
		~BusOrccal()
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
		/// Nothing is released in either branch; only the flag is set.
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
		public Decimal Orccal_fator
		{
			get{return orccal_fator;}
			set{orccal_fator = value;}
		}
		public Int32 Orccal_grupo
		{
			get{return orccal_grupo;}
			set{orccal_grupo = value;}
		}
		public Int32 Orccal_nr_vezes
		{
			get{return orccal_nr_vezes;}
			set{orccal_nr_vezes = value;}
		}
		public String Orccal_tipo_calculo
		{
			get{return orccal_tipo_calculo;}
			set{orccal_tipo_calculo = value;}
		}
		public Decimal Orccal_valor
		{
			get{return orccal_valor;}
			set{orccal_valor = value;}
		}
		public Decimal ORCCALTOTALLISTA
		{
			get{return oRCCALTOTALLISTA;}
			set{oRCCALTOTALLISTA = value;}
		}
		public Decimal ORCCALTOTALVENDA
		{
			get{return oRCCALTOTALVENDA;}
			set{oRCCALTOTALVENDA = value;}
		}
		
		#endregion
		
		#region Métodos da BLL
		
		public void Inserir()
		{
			
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho);
			// orccal_fator is not in the column list, so an insert never writes Orccal_fator.
			string strSQL = "insert into ORCCAL(orccal_grupo, orccal_nr_vezes, orccal_tipo_calculo, orccal_valor, ORCCALTOTALLISTA, ORCCALTOTALVENDA) values('";
			strSQL += Orccal_grupo + "','";
			strSQL += Orccal_nr_vezes + "','";
			strSQL += Escapar(Orccal_tipo_calculo) + "','";
			// Decimals concatenate with the current culture inside quotes, so 2.5 becomes '2,5'
			// under a comma-decimal culture.
			strSQL += Orccal_valor + "','";
			strSQL += ORCCALTOTALLISTA + "','";
			strSQL += ORCCALTOTALVENDA + "')";
			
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
			// Zero and negative values are rejected, so a fator of 0 can never be selected through
			// these methods.
			if (Orccal_fator <= 0)
				throw new System.Exception("Informe a chave do registro a ser alterado.");
			
			if(ValidaCamposObrigatorios())
				throw new System.Exception("Há campos obrigatórios não preenchidos.");
			
			bd = new AcessoDados(caminho);
			// Invariant formatting keeps the key numeric in any culture, e.g. 1.25 is written as
			// 1.25 and not 1,25, so it can stand unquoted.
			string strSQL = "update ORCCAL set orccal_grupo='" + Orccal_grupo + "',orccal_nr_vezes='" + Orccal_nr_vezes + "',orccal_tipo_calculo='" + Escapar(Orccal_tipo_calculo) + "',orccal_valor='" + Orccal_valor + "',ORCCALTOTALLISTA='" + ORCCALTOTALLISTA + "',ORCCALTOTALVENDA='" + ORCCALTOTALVENDA + "' where Orccal_fator=" + Orccal_fator.ToString(System.Globalization.CultureInfo.InvariantCulture) ;
			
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
			if (Orccal_fator <= 0)
				throw new System.Exception("Informe a chave do registro a ser excluido.");
				
			bd = new AcessoDados(caminho);
			
			string strSQL =  "delete * from ORCCAL where Orccal_fator=" + Orccal_fator.ToString(System.Globalization.CultureInfo.InvariantCulture) ;
			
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
			if (Orccal_fator <= 0)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			bd = new AcessoDados(caminho);
			string strSQL = "select * from ORCCAL where Orccal_fator=" + Orccal_fator.ToString(System.Globalization.CultureInfo.InvariantCulture) ;
			System.Data.OleDb.OleDbDataReader dr;
			
			try
			{
				bd.AbreConexao();
				dr = bd.ExecutarDataReader(strSQL);
				if (dr.HasRows)
				{
					// Only the first matching row is read, and every numeric column passes through
					// Convert, which throws on DBNull.
					dr.Read();
					obteveRetorno  = true;
					
					Orccal_fator = Convert.ToDecimal(dr["orccal_fator"]);
					Orccal_grupo = Convert.ToInt32(dr["orccal_grupo"]);
					Orccal_nr_vezes = Convert.ToInt32(dr["orccal_nr_vezes"]);
					Orccal_tipo_calculo = dr["orccal_tipo_calculo"].ToString();
					Orccal_valor = Convert.ToDecimal(dr["orccal_valor"]);
					ORCCALTOTALLISTA = (Convert.ToDecimal(dr["ORCCALTOTALLISTA"]));
					ORCCALTOTALVENDA = (Convert.ToDecimal(dr["ORCCALTOTALVENDA"]));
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
			bd = new AcessoDados(caminho);
			
			// Rows are ordered by orccal_grupo.
			string strSQL = "select * from ORCCAL order by orccal_grupo";
			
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
			bd = new AcessoDados(caminho);
			if (Orccal_fator <= 0)
				throw new System.Exception("Informe a chave do registro a ser pesquisado.");
				
			string strSQL = "select * from ORCCAL where Orccal_fator=" + Orccal_fator ;
			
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
		private bool ValidaCamposObrigatorios()
		{
			// Returns true, meaning reject, when orccal_grupo or orccal_nr_vezes is zero or
			// Orccal_tipo_calculo is blank. The decimal terms always format to non-empty text and
			// so never fail. Orccal_tipo_calculo is trimmed and must be non-null.
			if(Orccal_grupo!= 0 && Orccal_nr_vezes!= 0 && Orccal_tipo_calculo.Trim()!=String.Empty && Orccal_valor.ToString().Trim()!=String.Empty && ORCCALTOTALLISTA.ToString().Trim() != string.Empty && ORCCALTOTALVENDA.ToString().Trim() != string.Empty )
				return false;
			else
				return true;
		}
		
		/// <summary>
		/// Doubles single quotes; only Orccal_tipo_calculo goes through it, because the other
		/// columns are numbers.
		/// </summary>
		private static string Escapar(string valor)
		{
			return valor == null ? valor : valor.Replace("'", "''");
		}
		#endregion		
	}
}
