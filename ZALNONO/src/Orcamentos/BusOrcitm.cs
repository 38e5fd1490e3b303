/*
 * Keeps one ORCITM row in properties and moves it to and from the database through AcessoDados.
 * Each action method makes a new AcessoDados on caminho, builds its SQL by string concatenation
 * and turns any failure into a plain Exception carrying the original text. Inserir and Alterar
 * first call ValidaCamposObrigatorios. Alterar, Excluir, Pesquisar and DadosByChave need
 * Orcitm_altura above zero and use it as the only filter. Pesquisar copies the first matching row
 * into the properties and sets ObteveRetorno, while Dados and DadosByChave return DataSets and
 * leave the properties alone.
 */
namespace ZALNONO.Orcamentos
{
    using System;
    using System.Data;
    using System.Data.OleDb;
    using CamadaAcessoDados;
    using BLLControleUsuarioAplicacao;

    /// <summary>
    /// Holds one ORCITM row. Orcitm_altura is the key for update, delete and lookup, and it must be
    /// greater than zero.
    /// </summary>
    public class BusOrcitm : IDisposable, IBLLWBC
	{
		/// <summary>
		/// Replaced by a new AcessoDados in each action method, so no connection or state is
		/// carried from one call to the next.
		/// </summary>
		private AcessoDados bd;
		/// <summary>
		/// The only key. Inserir leaves this column out of its column list, while every other
		/// statement filters on it with an unquoted invariant-culture number.
		/// </summary>
		private decimal orcitm_altura;
		private decimal orcitm_comprimento;
		private bool orcItm_Desc_Destacado;
		private decimal orcItm_Desconto_Grupo;
		private decimal orcItm_Diferenca;
		private string orcitm_dtc;
		private decimal orcItm_Encargos;
		private decimal orcItm_Frete;
		private int orcitm_grupo;
		private decimal orcItm_IPI;
		private int orcitm_item;
		private decimal orcitm_largura;
		private decimal orcItm_Preco_Lista;
		private decimal orcItm_Preco_Lista_Sem;
		private decimal orcitm_qtde;
		private string oRCITM_REFERENCIA;
		private string orcitm_subgrupo;
		private bool orcitm_suprimir_itens;
		private int oRCITM_TOTAL;
		private decimal orcItm_ValGrupoComDesc;
		private decimal orcitm_valor_total;
		private string proposta_descricao;
		private int proposta_grupo;
		private string proposta_imagem;
		private int proposta_ordem;
		private string proposta_texto_base;
		private string proposta_texto_item;

		/// <summary>
		/// Passed to AcessoDados exactly as it is. With the parameterless constructor it stays "".
		/// </summary>
		private string caminho = "";
		private bool disposed = false;
		/// <summary>
		/// Set only by Pesquisar. Its value is true when the last search found a row and false when
		/// it found none.
		/// </summary>
		private bool obteveRetorno = false;

		/// <summary>
		/// Leaves caminho as "", so every AcessoDados this object creates gets an empty path.
		/// </summary>
		public BusOrcitm()
		{
		}

		public BusOrcitm(string caminhoBD)
		{
			// caminhoBD is handed to AcessoDados exactly as given, with no folder prefix added.
			caminho = caminhoBD;
		}

		/// <summary>
		/// Calls Dispose(false). The class holds nothing for that path to release, so it only sets
		/// the disposed flag.
		/// </summary>
		~BusOrcitm()
		{
			Dispose(false);
		}

		/// <summary>
		/// SuppressFinalize comes after Dispose(true) so that the finalizer does not run Dispose
		/// again for an object already disposed.
		/// </summary>
		public void Dispose()
		{
			Dispose(true);			
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// No method reads the disposed flag, so the object can still be used after Dispose.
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
		/// <summary>
		/// Read-only. It reflects the most recent Pesquisar and is not reset by Inserir, Alterar,
		/// Excluir or the Dados methods.
		/// </summary>
		public bool ObteveRetorno{ get { return obteveRetorno; } }		

		/// <summary>
		/// A value of zero or less makes Alterar, Excluir, Pesquisar and DadosByChave throw before
		/// any SQL is built. Any positive value, such as 0.5, passes.
		/// </summary>
		public decimal Orcitm_altura { get { return orcitm_altura;  } set { orcitm_altura = value; }} 
				
		public decimal Orcitm_comprimento { get { return orcitm_comprimento;  } set { orcitm_comprimento = value; }} 
				
		public bool OrcItm_Desc_Destacado { get { return orcItm_Desc_Destacado;  } set { orcItm_Desc_Destacado = value; }} 
				
		public decimal OrcItm_Desconto_Grupo { get { return orcItm_Desconto_Grupo;  } set { orcItm_Desconto_Grupo = value; }} 
				
		public decimal OrcItm_Diferenca { get { return orcItm_Diferenca;  } set { orcItm_Diferenca = value; }} 
				
		public string Orcitm_dtc { get { return orcitm_dtc;  } set { orcitm_dtc = value; }} 
				
		public decimal OrcItm_Encargos { get { return orcItm_Encargos;  } set { orcItm_Encargos = value; }} 
				
		public decimal OrcItm_Frete { get { return orcItm_Frete;  } set { orcItm_Frete = value; }} 
				
		/// <summary>
		/// Orcitm_item, ORCITM_TOTAL, Proposta_grupo and Proposta_ordem follow the same rule:
		/// ValidaCamposObrigatorios rejects the int fields when they are 0.
		/// </summary>
		public int Orcitm_grupo { get { return orcitm_grupo;  } set { orcitm_grupo = value; }} 
				
		public decimal OrcItm_IPI { get { return orcItm_IPI;  } set { orcItm_IPI = value; }} 
				
		public int Orcitm_item { get { return orcitm_item;  } set { orcitm_item = value; }} 
				
		public decimal Orcitm_largura { get { return orcitm_largura;  } set { orcitm_largura = value; }} 
				
		public decimal OrcItm_Preco_Lista { get { return orcItm_Preco_Lista;  } set { orcItm_Preco_Lista = value; }} 
				
		public decimal OrcItm_Preco_Lista_Sem { get { return orcItm_Preco_Lista_Sem;  } set { orcItm_Preco_Lista_Sem = value; }} 
				
		public decimal Orcitm_qtde { get { return orcitm_qtde;  } set { orcitm_qtde = value; }} 
				
		public string ORCITM_REFERENCIA { get { return oRCITM_REFERENCIA;  } set { oRCITM_REFERENCIA = value; }} 
				
		public string Orcitm_subgrupo { get { return orcitm_subgrupo;  } set { orcitm_subgrupo = value; }} 
				
		public bool Orcitm_suprimir_itens { get { return orcitm_suprimir_itens;  } set { orcitm_suprimir_itens = value; }} 
				
		public int ORCITM_TOTAL { get { return oRCITM_TOTAL;  } set { oRCITM_TOTAL = value; }} 
				
		public decimal OrcItm_ValGrupoComDesc { get { return orcItm_ValGrupoComDesc;  } set { orcItm_ValGrupoComDesc = value; }} 
				
		public decimal Orcitm_valor_total { get { return orcitm_valor_total;  } set { orcitm_valor_total = value; }} 
				
		public string Proposta_descricao { get { return proposta_descricao;  } set { proposta_descricao = value; }} 
				
		public int Proposta_grupo { get { return proposta_grupo;  } set { proposta_grupo = value; }} 
				
		public string Proposta_imagem { get { return proposta_imagem;  } set { proposta_imagem = value; }} 
				
		public int Proposta_ordem { get { return proposta_ordem;  } set { proposta_ordem = value; }} 
				
		public string Proposta_texto_base { get { return proposta_texto_base;  } set { proposta_texto_base = value; }} 
				
		public string Proposta_texto_item { get { return proposta_texto_item;  } set { proposta_texto_item = value; }} 
				
		//Métodos de ação        
		public void Inserir()
		{            
			// ValidaCamposObrigatorios returns true when a required field is missing, so true here
			// means reject.
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			// Created only after validation passes, so a rejected insert never builds a
			// data-access object.
			bd = new AcessoDados(caminho);            
			// Decimals and ints go in as quoted text in the current culture, so 1.5m becomes '1,5'
			// under pt-BR and '1.5' under en-US. The stored number then depends on how the
			// database reads that text. Booleans go in unquoted as True or False, which Access SQL
			// reads as yes/no literals.
			string SQLString = "insert into ORCITM(orcitm_comprimento, OrcItm_Desc_Destacado, OrcItm_Desconto_Grupo, OrcItm_Diferenca, orcitm_dtc, OrcItm_Encargos, OrcItm_Frete, orcitm_grupo, OrcItm_IPI, orcitm_item, orcitm_largura, OrcItm_Preco_Lista, OrcItm_Preco_Lista_Sem, orcitm_qtde, ORCITM_REFERENCIA, orcitm_subgrupo, orcitm_suprimir_itens, ORCITM_TOTAL, OrcItm_ValGrupoComDesc, orcitm_valor_total, proposta_descricao, proposta_grupo, proposta_imagem, proposta_ordem, proposta_texto_base, proposta_texto_item) values('"+ this.Orcitm_comprimento +"',"+ this.OrcItm_Desc_Destacado +",'"+ this.OrcItm_Desconto_Grupo +"','"+ this.OrcItm_Diferenca +"','"+ TrataAspas(this.Orcitm_dtc) +"','"+ this.OrcItm_Encargos +"','"+ this.OrcItm_Frete +"','"+ this.Orcitm_grupo +"','"+ this.OrcItm_IPI +"','"+ this.Orcitm_item +"','"+ this.Orcitm_largura +"','"+ this.OrcItm_Preco_Lista +"','"+ this.OrcItm_Preco_Lista_Sem +"','"+ this.Orcitm_qtde +"','"+ TrataAspas(this.ORCITM_REFERENCIA) +"','"+ TrataAspas(this.Orcitm_subgrupo) +"',"+ this.Orcitm_suprimir_itens +",'"+ this.ORCITM_TOTAL +"','"+ this.OrcItm_ValGrupoComDesc +"','"+ this.Orcitm_valor_total +"','"+ TrataAspas(this.Proposta_descricao) +"','"+ this.Proposta_grupo +"','"+ TrataAspas(this.Proposta_imagem) +"','"+ this.Proposta_ordem +"','"+ TrataAspas(this.Proposta_texto_base) +"','"+ TrataAspas(this.Proposta_texto_item) +"')";

			try
			{                
				// The statement runs as one call, so a failure leaves nothing partly written by
				// this method. The catch only rewraps the error.
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				// Callers get a plain Exception whose message carries the original exception type,
				// message and stack trace.
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// Needs both a positive key and every required field. Unlike Excluir and Pesquisar, it
		/// cannot be called with only Orcitm_altura set.
		/// </summary>
		public void Alterar()
		{
			// The key is checked before the required fields, so a missing key reports the key
			// message first.
			if(this.Orcitm_altura<=0)
				throw new Exception("Informe a chave do registro a ser alterado.");

			// Runs the same check as Inserir, so a null string property throws
			// NullReferenceException here rather than the message.
			if(ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			// A new connection object for this call. The earlier one from Inserir or Pesquisar is
			// not reused.
			bd = new AcessoDados(caminho);            
			// Every column except the key is rewritten. Properties never set overwrite stored
			// values with 0, False or ''. Numbers are formatted the same way as in Inserir, and
			// the key in the where clause is written unquoted.
			string SQLString =			
				"update ORCITM set "+
				"orcitm_comprimento='"+Orcitm_comprimento+"',"+
				"OrcItm_Desc_Destacado="+OrcItm_Desc_Destacado+","+
				"OrcItm_Desconto_Grupo='"+OrcItm_Desconto_Grupo+"',"+
				"OrcItm_Diferenca='"+OrcItm_Diferenca+"',"+
				"orcitm_dtc='"+TrataAspas(Orcitm_dtc)+"',"+
				"OrcItm_Encargos='"+OrcItm_Encargos+"',"+
				"OrcItm_Frete='"+OrcItm_Frete+"',"+
				"orcitm_grupo='"+Orcitm_grupo+"',"+
				"OrcItm_IPI='"+OrcItm_IPI+"',"+
				"orcitm_item='"+Orcitm_item+"',"+
				"orcitm_largura='"+Orcitm_largura+"',"+
				"OrcItm_Preco_Lista='"+OrcItm_Preco_Lista+"',"+
				"OrcItm_Preco_Lista_Sem='"+OrcItm_Preco_Lista_Sem+"',"+
				"orcitm_qtde='"+Orcitm_qtde+"',"+
				"ORCITM_REFERENCIA='"+TrataAspas(ORCITM_REFERENCIA)+"',"+
				"orcitm_subgrupo='"+TrataAspas(Orcitm_subgrupo)+"',"+
				"orcitm_suprimir_itens="+Orcitm_suprimir_itens+","+
				"ORCITM_TOTAL='"+ORCITM_TOTAL+"',"+
				"OrcItm_ValGrupoComDesc='"+OrcItm_ValGrupoComDesc+"',"+
				"orcitm_valor_total='"+Orcitm_valor_total+"',"+
				"proposta_descricao='"+TrataAspas(Proposta_descricao)+"',"+
				"proposta_grupo='"+Proposta_grupo+"',"+
				"proposta_imagem='"+TrataAspas(Proposta_imagem)+"',"+
				"proposta_ordem='"+Proposta_ordem+"',"+
				"proposta_texto_base='"+TrataAspas(Proposta_texto_base)+"',"+
				"proposta_texto_item='"+TrataAspas(Proposta_texto_item)+"'"+
				" where "+
				"Orcitm_altura="+Orcitm_altura.ToString(System.Globalization.CultureInfo.InvariantCulture);

			try
			{                
				// If several rows share this altura, all of them get the same values, because the
				// where clause is the only filter.
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				// The rethrow loses the original exception type, so callers can only tell failures
				// apart by the message text.
				throw new Exception(ex.ToString());
			}
		}        

		/// <summary>
		/// Checks only the key. The other properties can be null or zero and the delete still runs.
		/// </summary>
		public void Excluir()
		{
			if(this.Orcitm_altura<=0)
				throw new Exception("Informe a chave do registro a ser excluido.");

			// Each call builds a new AcessoDados, so Excluir can follow Pesquisar on the same
			// object without reopening anything by hand.
			bd = new AcessoDados(caminho);            
			// Removes every row whose altura equals the key.
			string SQLString = "delete * from ORCITM where Orcitm_altura=" + Orcitm_altura.ToString(System.Globalization.CultureInfo.InvariantCulture);

			try
			{                
				bd.ExecutarSQL( SQLString );
			}
			catch(Exception ex)
			{                
				throw new Exception(ex.ToString());
			}
		}

		/// <summary>
		/// Loads one row by altura into this object. When the search finds nothing, the caller must
		/// read ObteveRetorno to know, since no exception is thrown.
		/// </summary>
		public void Pesquisar()
		{            
			// Mirrors HasRows only to choose the branch. The result the caller sees is
			// obteveRetorno.
			bool vRetorno = false;

			if(this.Orcitm_altura<=0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			bd = new AcessoDados(caminho);            

			// Invariant culture keeps the decimal point. For altura 2.75 the SQL ends "where
			// Orcitm_altura=2.75" under any current culture, and the match is on exact equality.
			string SQLString = "select * from ORCITM where Orcitm_altura=" + this.Orcitm_altura.ToString(System.Globalization.CultureInfo.InvariantCulture);
			// Starts as null so the catch can tell whether the reader was ever created before
			// closing it.
			OleDbDataReader vDataReader = null;

			try
			{                
				// The connection is opened by hand because ExecutarDataReader needs it open. It is
				// closed again on both the success path and the error path.
				bd.AbreConexao();                
				vDataReader = bd.ExecutarDataReader(SQLString);

				vRetorno = vDataReader.HasRows;

				if(vRetorno) 
				{
					// Only the first matching row is loaded. When nothing matches, the properties
					// keep their earlier values and only ObteveRetorno changes.
					vDataReader.Read();                    
					// Set before the fields are copied. If one conversion then throws,
					// obteveRetorno stays true while only part of the properties hold the new row.
					this.obteveRetorno = true;

					// Convert.ToDecimal, ToInt32 and ToBoolean throw InvalidCastException on a
					// null column, and the catch wraps it. The text columns read a null as "".
					this.Orcitm_altura = System.Convert.ToDecimal(vDataReader["orcitm_altura"]);
					this.Orcitm_comprimento = System.Convert.ToDecimal(vDataReader["orcitm_comprimento"]);
					this.OrcItm_Desc_Destacado = System.Convert.ToBoolean(vDataReader["OrcItm_Desc_Destacado"]);
					this.OrcItm_Desconto_Grupo = System.Convert.ToDecimal(vDataReader["OrcItm_Desconto_Grupo"]);
					this.OrcItm_Diferenca = System.Convert.ToDecimal(vDataReader["OrcItm_Diferenca"]);
					this.Orcitm_dtc = vDataReader["orcitm_dtc"].ToString();
					this.OrcItm_Encargos = System.Convert.ToDecimal(vDataReader["OrcItm_Encargos"]);
					this.OrcItm_Frete = System.Convert.ToDecimal(vDataReader["OrcItm_Frete"]);
					this.Orcitm_grupo = System.Convert.ToInt32(vDataReader["orcitm_grupo"]);
					this.OrcItm_IPI = System.Convert.ToDecimal(vDataReader["OrcItm_IPI"]);
					this.Orcitm_item = System.Convert.ToInt32(vDataReader["orcitm_item"]);
					this.Orcitm_largura = System.Convert.ToDecimal(vDataReader["orcitm_largura"]);
					this.OrcItm_Preco_Lista = System.Convert.ToDecimal(vDataReader["OrcItm_Preco_Lista"]);
					this.OrcItm_Preco_Lista_Sem = System.Convert.ToDecimal(vDataReader["OrcItm_Preco_Lista_Sem"]);
					this.Orcitm_qtde = System.Convert.ToDecimal(vDataReader["orcitm_qtde"]);
					this.ORCITM_REFERENCIA = vDataReader["ORCITM_REFERENCIA"].ToString();
					this.Orcitm_subgrupo = vDataReader["orcitm_subgrupo"].ToString();
					this.Orcitm_suprimir_itens = System.Convert.ToBoolean(vDataReader["orcitm_suprimir_itens"]);
					this.ORCITM_TOTAL = System.Convert.ToInt32(vDataReader["ORCITM_TOTAL"]);
					this.OrcItm_ValGrupoComDesc = System.Convert.ToDecimal(vDataReader["OrcItm_ValGrupoComDesc"]);
					this.Orcitm_valor_total = System.Convert.ToDecimal(vDataReader["orcitm_valor_total"]);
					this.Proposta_descricao = vDataReader["proposta_descricao"].ToString();
					this.Proposta_grupo = System.Convert.ToInt32(vDataReader["proposta_grupo"]);
					this.Proposta_imagem = vDataReader["proposta_imagem"].ToString();
					this.Proposta_ordem = System.Convert.ToInt32(vDataReader["proposta_ordem"]);
					this.Proposta_texto_base = vDataReader["proposta_texto_base"].ToString();
					this.Proposta_texto_item = vDataReader["proposta_texto_item"].ToString();
				}    
				else 
				{
					this.obteveRetorno = false;
				}
				bd.FechaConexao();
			}
			catch(Exception ex)
			{                
				// If AbreConexao or ExecutarDataReader failed, vDataReader is still null and only
				// the connection is closed before the error is rewrapped.
				if(vDataReader != null)
					vDataReader.Close();
				bd.FechaConexao();
				throw new Exception(ex.ToString());
			}

			// Reached only on success. The catch path closes the reader itself and leaves through
			// the throw.
			vDataReader.Close();
			vDataReader.Dispose();
		}

		/// <summary>
		/// Returns every ORCITM row with no filter or order. It needs no key and skips validation.
		/// </summary>
		public DataSet Dados()
		{
			// The empty DataSet is only a starting value. It is replaced by the result of
			// RetornaDataSet, or the method throws.
			DataSet vDataSet = new DataSet();
			bd = new AcessoDados(caminho);            
			string SQLString = "select * from ORCITM";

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
		/// Uses the same filter as Pesquisar but returns all matching rows as a DataSet and leaves
		/// the properties and ObteveRetorno unchanged.
		/// </summary>
		public DataSet DadosByChave()
		{
			DataSet vDataSet = new DataSet();
			// Created before the key check, so a key of zero still builds an AcessoDados before
			// the exception.
			bd = new AcessoDados(caminho);            

			if(this.Orcitm_altura<=0)
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			// Same invariant formatting as Pesquisar. Altura 3 gives "where Orcitm_altura=3".
			string SQLString = "select * from ORCITM where Orcitm_altura=" + this.Orcitm_altura.ToString(System.Globalization.CultureInfo.InvariantCulture);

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
		/// Returns true when a required field is missing. The text of a decimal or bool is never
		/// empty, so those checks always pass. The int fields must be non-zero and the strings must
		/// not be blank. A null string throws NullReferenceException. Orcitm_altura is not checked
		/// here.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			// The && chain stops at the first false term. For example, with Orcitm_grupo = 0 the
			// method returns true at that term, so a null Proposta_descricao further down is never
			// touched and no NullReferenceException occurs.
			if(
				(this.Orcitm_comprimento.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Desc_Destacado.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Desconto_Grupo.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Diferenca.ToString().Trim() != string.Empty)
				&&
				(this.Orcitm_dtc.Trim() != string.Empty)
				&&
				(this.OrcItm_Encargos.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Frete.ToString().Trim() != string.Empty)
				&&
				(this.Orcitm_grupo != 0)
				&&
				(this.OrcItm_IPI.ToString().Trim() != string.Empty)
				&&
				(this.Orcitm_item != 0)
				&&
				(this.Orcitm_largura.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Preco_Lista.ToString().Trim() != string.Empty)
				&&
				(this.OrcItm_Preco_Lista_Sem.ToString().Trim() != string.Empty)
				&&
				(this.Orcitm_qtde.ToString().Trim() != string.Empty)
				&&
				(this.ORCITM_REFERENCIA.Trim() != string.Empty)
				&&
				(this.Orcitm_subgrupo.Trim() != string.Empty)
				&&
				(this.Orcitm_suprimir_itens.ToString().Trim() != string.Empty)
				&&
				(this.ORCITM_TOTAL != 0)
				&&
				(this.OrcItm_ValGrupoComDesc.ToString().Trim() != string.Empty)
				&&
				(this.Orcitm_valor_total.ToString().Trim() != string.Empty)
				&&
				(this.Proposta_descricao.Trim() != string.Empty)
				&&
				(this.Proposta_grupo != 0)
				&&
				(this.Proposta_imagem.Trim() != string.Empty)
				&&
				(this.Proposta_ordem != 0)
				&&
				(this.Proposta_texto_base.Trim() != string.Empty)
				&&
				(this.Proposta_texto_item.Trim() != string.Empty)
				)
				return false;

			// Reached when any term is false, which Inserir and Alterar treat as missing required
			// data.
			return true;
		}

		/// <summary>
		/// Applied only to string columns. Numbers and booleans are concatenated directly and never
		/// pass through here.
		/// </summary>
		private static string TrataAspas(string valor)
		{
			// Doubles single quotes for SQL string literals, so d'água becomes d''água. Null is
			// returned unchanged and adds nothing when concatenated.
			return valor == null ? valor : valor.Replace("'", "''");
		}

	}
}
