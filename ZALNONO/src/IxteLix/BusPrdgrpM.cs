/*
 * Maps one row of the prdgrp table onto properties and runs insert, update, delete and lookup
 * through AcessoDados, whose query results come back as OLE DB readers and DataSets. The database
 * path and password come from BusPermissoes, based on the file name given to the constructor.
 * Callers fill the properties, above all the key pair Grupo and Subgrupo, then call Inserir,
 * Alterar, Excluir or Pesquisar. Pesquisar copies the matched row back into the properties and
 * sets ObteveRetorno. Each database method builds a new AcessoDados in bd and splices values into
 * SQL text, passing strings through EscaparTexto first. Dados and DadosByChave return DataSets,
 * and neither touches the properties.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.IxteLix
{
	public class BusPrdgrpM : System.IDisposable, IBLLWBC
	{
		/// <summary>
		/// Each database method replaces this with a new AcessoDados before it runs, so it only
		/// ever holds the object from the latest call.
		/// </summary>
		private AcessoDados bd;

		/// <summary>
		/// Grupo and Subgrupo together form the key in every WHERE clause. Alterar, Excluir,
		/// Pesquisar and DadosByChave reject a Grupo of zero or below, but Inserir does not check
		/// it.
		/// </summary>
		private int grupo;
		private string subgrupo;
		private string descricao;
		private string tipo_cad;
		private int proposta_ordem;
		private int proposta_grupo;
		private string proposta_descricao;
		private string proposta_imagem;
		private string proposta_texto_item;
		private string proposta_texto_base;
		private string agrupamento;
		private bool imprimir_sempre;
		private bool preco_cor;
		private DateTime data_preco_cor;
		private string tipo_produto;
		private bool listar_dtc_produtos;
		private string bancoUsar;
		private string grupoBusca;
		private bool dividir_qtde_por_dois;
		/// <summary>
		/// Mapped to the table column named base, not nomeBase, in the insert, update and lookup.
		/// </summary>
		private string nomeBase;
		private bool suprimir_impressao_itens;
		private string vARUSR;
		private int rTFOPCAO;
		private string rTFCAMPOSNORMAIS;
		private string rTFCAMPOSESPECIAIS;
		private string rTFCAMINHO;
		private int gRUPO_CHECK;
		private string pRDGRPIMPRESSAOOPCOES;
		private double lIMITEVALOR;
		private string pRDGRP_IMPRIMIR_PELO;
		private double pRDGRP_QTDE_MOD;
		private double pRDGRP_AGRUPAR_QTDE_MOD;
		private bool pRDGRP_IMP_COMP_QTDE;
		private string dSCFAT;
		private string tABELA_CORTE;
		private string tABELA_COMPR;
		private string pRDGRP_OUTROS;
		private int pRDGRPCMPMULT;
		private bool imprimir_utilizacao;


		/// <summary>
		/// Both stay empty unless the constructor that takes a database file name runs, and
		/// AcessoDados then receives them as they are.
		/// </summary>
		private string caminho = "";
		private string senha = "";

		private bool disposed = false;
		/// <summary>
		/// Only Pesquisar sets this. It is true after a row matched and false after no row matched,
		/// and it stays false before any lookup.
		/// </summary>
		private bool obteveRetorno = false;

		public BusPrdgrpM() { }

		/// <summary>
		/// The file name is appended to DiretorioDados with no separator added. The same name is
		/// used to look up the password, so path and password always refer to one file.
		/// </summary>
		public BusPrdgrpM(string banco)
		{
			caminho = BLLControleUsuarioAplicacao.BusPermissoes.DiretorioDados + banco;
			senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(banco);
		}

		~BusPrdgrpM()
		{
			Dispose(false);
		}

		public void Dispose()
		{
			Dispose(true);
			// After an explicit Dispose, this stops the finalizer from running Dispose(false)
			// later.
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeated calls from Dispose or the finalizer go through the
		/// guarded block at most once.
		/// </summary>
		private void Dispose(bool disposing)
		{
			if (!this.disposed)
			{
				if (disposing)
				{
				}
			}
			disposed = true;
		}

		/// <summary>
		/// Read-only. It reports the outcome of the most recent Pesquisar call only.
		/// </summary>
		public bool ObteveRetorno
		{
			get
			{
				return obteveRetorno;
			}
		}

		public int Grupo
		{
			get { return grupo; }
			set { grupo = value; }
		}

		public string Subgrupo
		{
			get { return subgrupo; }
			set { subgrupo = value; }
		}

		public string Descricao
		{
			get { return descricao; }
			set { descricao = value; }
		}

		public string Tipo_cad
		{
			get { return tipo_cad; }
			set { tipo_cad = value; }
		}

		public int Proposta_ordem
		{
			get { return proposta_ordem; }
			set { proposta_ordem = value; }
		}

		public int Proposta_grupo
		{
			get { return proposta_grupo; }
			set { proposta_grupo = value; }
		}

		public string Proposta_descricao
		{
			get { return proposta_descricao; }
			set { proposta_descricao = value; }
		}

		public string Proposta_imagem
		{
			get { return proposta_imagem; }
			set { proposta_imagem = value; }
		}

		public string Proposta_texto_item
		{
			get { return proposta_texto_item; }
			set { proposta_texto_item = value; }
		}

		public string Proposta_texto_base
		{
			get { return proposta_texto_base; }
			set { proposta_texto_base = value; }
		}

		public string Agrupamento
		{
			get { return agrupamento; }
			set { agrupamento = value; }
		}

		public bool Imprimir_sempre
		{
			get { return imprimir_sempre; }
			set { imprimir_sempre = value; }
		}

		public bool Preco_cor
		{
			get { return preco_cor; }
			set { preco_cor = value; }
		}

		/// <summary>
		/// Holds DateTime.MinValue until it is assigned or loaded by Pesquisar.
		/// </summary>
		public DateTime Data_preco_cor
		{
			get { return data_preco_cor; }
			set { data_preco_cor = value; }
		}

		public string Tipo_produto
		{
			get { return tipo_produto; }
			set { tipo_produto = value; }
		}

		public bool Listar_dtc_produtos
		{
			get { return listar_dtc_produtos; }
			set { listar_dtc_produtos = value; }
		}

		public string BancoUsar
		{
			get { return bancoUsar; }
			set { bancoUsar = value; }
		}

		public string GrupoBusca
		{
			get { return grupoBusca; }
			set { grupoBusca = value; }
		}

		public bool Dividir_qtde_por_dois
		{
			get { return dividir_qtde_por_dois; }
			set { dividir_qtde_por_dois = value; }
		}

		public string NomeBase
		{
			get { return nomeBase; }
			set { nomeBase = value; }
		}

		public bool Suprimir_impressao_itens
		{
			get { return suprimir_impressao_itens; }
			set { suprimir_impressao_itens = value; }
		}

		public string VARUSR
		{
			get { return vARUSR; }
			set { vARUSR = value; }
		}

		public int RTFOPCAO
		{
			get { return rTFOPCAO; }
			set { rTFOPCAO = value; }
		}

		public string RTFCAMPOSNORMAIS
		{
			get { return rTFCAMPOSNORMAIS; }
			set { rTFCAMPOSNORMAIS = value; }
		}

		public string RTFCAMPOSESPECIAIS
		{
			get { return rTFCAMPOSESPECIAIS; }
			set { rTFCAMPOSESPECIAIS = value; }
		}

		public string RTFCAMINHO
		{
			get { return rTFCAMINHO; }
			set { rTFCAMINHO = value; }
		}

		public int GRUPO_CHECK
		{
			get { return gRUPO_CHECK; }
			set { gRUPO_CHECK = value; }
		}

		public string PRDGRPIMPRESSAOOPCOES
		{
			get { return pRDGRPIMPRESSAOOPCOES; }
			set { pRDGRPIMPRESSAOOPCOES = value; }
		}

		public double LIMITEVALOR
		{
			get { return lIMITEVALOR; }
			set { lIMITEVALOR = value; }
		}

		public string PRDGRP_IMPRIMIR_PELO
		{
			get { return pRDGRP_IMPRIMIR_PELO; }
			set { pRDGRP_IMPRIMIR_PELO = value; }
		}

		public double PRDGRP_QTDE_MOD
		{
			get { return pRDGRP_QTDE_MOD; }
			set { pRDGRP_QTDE_MOD = value; }
		}

		public double PRDGRP_AGRUPAR_QTDE_MOD
		{
			get { return pRDGRP_AGRUPAR_QTDE_MOD; }
			set { pRDGRP_AGRUPAR_QTDE_MOD = value; }
		}

		public bool PRDGRP_IMP_COMP_QTDE
		{
			get { return pRDGRP_IMP_COMP_QTDE; }
			set { pRDGRP_IMP_COMP_QTDE = value; }
		}

		public string DSCFAT
		{
			get { return dSCFAT; }
			set { dSCFAT = value; }
		}

		public string TABELA_CORTE
		{
			get { return tABELA_CORTE; }
			set { tABELA_CORTE = value; }
		}

		public string TABELA_COMPR
		{
			get { return tABELA_COMPR; }
			set { tABELA_COMPR = value; }
		}

		public string PRDGRP_OUTROS
		{
			get { return pRDGRP_OUTROS; }
			set { pRDGRP_OUTROS = value; }
		}

		public int PRDGRPCMPMULT
		{
			get { return pRDGRPCMPMULT; }
			set { pRDGRPCMPMULT = value; }
		}

		public bool Imprimir_utilizacao
		{
			get { return imprimir_utilizacao; }
			set { imprimir_utilizacao = value; }
		}

		/// <summary>
		/// Validation runs before bd is created, so a missing field throws without opening
		/// anything. Values are concatenated in the same order as the column list, so adding a
		/// column means editing both lists in step. Numbers are written inside quotes, while bool
		/// values are spliced bare as True or False. For example, Grupo 5 with Subgrupo "a'b"
		/// starts the values as 5,'a''b'.
		/// </summary>
		public void Inserir()
		{
			//Verifica se os campos obrigatorios foram preenchidos...
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de insert
			string sql = "insert into prdgrp(Grupo, Subgrupo, Descricao, Tipo_cad, Proposta_ordem, Proposta_grupo, Proposta_descricao, Proposta_imagem, Proposta_texto_item, Proposta_texto_base, Agrupamento, Imprimir_sempre, Preco_cor, Data_preco_cor, Tipo_produto, listar_dtc_produtos, BancoUsar, GrupoBusca, dividir_qtde_por_dois, base, suprimir_impressao_itens, VARUSR, RTFOPCAO, RTFCAMPOSNORMAIS, RTFCAMPOSESPECIAIS, RTFCAMINHO, GRUPO_CHECK, PRDGRPIMPRESSAOOPCOES, LIMITEVALOR, PRDGRP_IMPRIMIR_PELO, PRDGRP_QTDE_MOD, PRDGRP_AGRUPAR_QTDE_MOD, PRDGRP_IMP_COMP_QTDE, DSCFAT, TABELA_CORTE, TABELA_COMPR, PRDGRP_OUTROS, PRDGRPCMPMULT, imprimir_utilizacao) values(" + Grupo + ",'" +
				EscaparTexto(Subgrupo) + "','" + 
				EscaparTexto(Descricao) + "','" + 
				EscaparTexto(Tipo_cad) + "','" + 
				Proposta_ordem.ToString() + "','" + 
				Proposta_grupo.ToString() + "','" + 
				EscaparTexto(Proposta_descricao) + "','" + 
				EscaparTexto(Proposta_imagem) + "','" + 
				EscaparTexto(Proposta_texto_item) + "','" + 
				EscaparTexto(Proposta_texto_base) + "','" + 
				EscaparTexto(Agrupamento) + "'," + 
				Imprimir_sempre + "," + 
				Preco_cor + ",'" + 
				Data_preco_cor.ToString() + "','" + 
				EscaparTexto(Tipo_produto) + "'," + 
				Listar_dtc_produtos + ",'" + 
				EscaparTexto(BancoUsar) + "','" + 
				EscaparTexto(GrupoBusca) + "'," + 
				Dividir_qtde_por_dois + ",'" + 
				EscaparTexto(NomeBase) + "'," + 
				Suprimir_impressao_itens + ",'" + 
				EscaparTexto(VARUSR) + "','" + 
				RTFOPCAO.ToString() + "','" + 
				EscaparTexto(RTFCAMPOSNORMAIS) + "','" + 
				EscaparTexto(RTFCAMPOSESPECIAIS) + "','" + 
				EscaparTexto(RTFCAMINHO) + "','" + 
				GRUPO_CHECK.ToString() + "','" + 
				EscaparTexto(PRDGRPIMPRESSAOOPCOES) + "','" + 
				LIMITEVALOR.ToString() + "','" + 
				EscaparTexto(PRDGRP_IMPRIMIR_PELO) + "','" + 
				PRDGRP_QTDE_MOD.ToString() + "','" + 
				PRDGRP_AGRUPAR_QTDE_MOD.ToString() + "'," + 
				PRDGRP_IMP_COMP_QTDE + ",'" + 
				EscaparTexto(DSCFAT) + "','" + 
				EscaparTexto(TABELA_CORTE) + "','" + 
				EscaparTexto(TABELA_COMPR) + "','" + 
				EscaparTexto(PRDGRP_OUTROS) + "','" + 
				PRDGRPCMPMULT.ToString() + "'," + 
				Imprimir_utilizacao + ")";

			//Executa instrucao SQL...
			try
			{
				// Sends the finished statement to AcessoDados. Whatever it throws is caught below.
				bd.ExecutarSQL(sql);
			}
			catch(Exception ex)
			{
				// The new exception's message is the full ToString of the original, which includes
				// its type and stack trace. The original exception is not attached as
				// InnerException.
				throw new Exception(ex.ToString());
			}
		}


		/// <summary>
		/// Every non-key column is overwritten. A caller that changes one field should therefore
		/// load the row first, for example with Pesquisar, or the other columns get the property
		/// defaults. Subgrupo appears in both the SET list and the WHERE clause with the same
		/// value, so this update can never move a row to another Subgrupo.
		/// </summary>
		public void Alterar()
		{
			string sql;
			
			//Verifica se a chave primaria foi preenchida...
			if (Grupo <= 0) 
				throw new Exception("Informe a chave do registro a ser alterado.");

			//Verifica se os campos obrigatorios foram preenchidos...
			if (ValidaCamposObrigatorios())
				throw new Exception("Há campos obrigatórios não preenchidos.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de update
			sql = "update prdgrp set " +
				"Subgrupo='" + EscaparTexto(Subgrupo) + "'," + 
				"Descricao='" + EscaparTexto(Descricao) + "'," + 
				"Tipo_cad='" + EscaparTexto(Tipo_cad) + "'," + 
				"Proposta_ordem='" + Proposta_ordem.ToString() + "'," + 
				"Proposta_grupo='" + Proposta_grupo.ToString() + "'," + 
				"Proposta_descricao='" + EscaparTexto(Proposta_descricao) + "'," + 
				"Proposta_imagem='" + EscaparTexto(Proposta_imagem) + "'," + 
				"Proposta_texto_item='" + EscaparTexto(Proposta_texto_item) + "'," + 
				"Proposta_texto_base='" + EscaparTexto(Proposta_texto_base) + "'," + 
				"Agrupamento='" + EscaparTexto(Agrupamento) + "'," + 
				"Imprimir_sempre=" + Imprimir_sempre + "," + 
				"Preco_cor=" + Preco_cor + "," + 
				"Data_preco_cor='" + Data_preco_cor.ToString() + "'," + 
				"Tipo_produto='" + EscaparTexto(Tipo_produto) + "'," + 
				"listar_dtc_produtos=" + Listar_dtc_produtos + "," + 
				"BancoUsar='" + EscaparTexto(BancoUsar) + "'," + 
				"GrupoBusca='" + EscaparTexto(GrupoBusca) + "'," + 
				"dividir_qtde_por_dois=" + Dividir_qtde_por_dois + "," + 
				"base='" + EscaparTexto(NomeBase) + "'," + 
				"suprimir_impressao_itens=" + Suprimir_impressao_itens + "," + 
				"VARUSR='" + EscaparTexto(VARUSR) + "'," + 
				"RTFOPCAO='" + RTFOPCAO.ToString() + "'," + 
				"RTFCAMPOSNORMAIS='" + EscaparTexto(RTFCAMPOSNORMAIS) + "'," + 
				"RTFCAMPOSESPECIAIS='" + EscaparTexto(RTFCAMPOSESPECIAIS) + "'," + 
				"RTFCAMINHO='" + EscaparTexto(RTFCAMINHO) + "'," + 
				"GRUPO_CHECK='" + GRUPO_CHECK.ToString() + "'," + 
				"PRDGRPIMPRESSAOOPCOES='" + EscaparTexto(PRDGRPIMPRESSAOOPCOES) + "'," + 
				"LIMITEVALOR='" + LIMITEVALOR.ToString() + "'," + 
				"PRDGRP_IMPRIMIR_PELO='" + EscaparTexto(PRDGRP_IMPRIMIR_PELO) + "'," + 
				"PRDGRP_QTDE_MOD='" + PRDGRP_QTDE_MOD.ToString() + "'," + 
				"PRDGRP_AGRUPAR_QTDE_MOD='" + PRDGRP_AGRUPAR_QTDE_MOD.ToString() + "'," + 
				"PRDGRP_IMP_COMP_QTDE=" + PRDGRP_IMP_COMP_QTDE + "," + 
				"DSCFAT='" + EscaparTexto(DSCFAT) + "'," + 
				"TABELA_CORTE='" + EscaparTexto(TABELA_CORTE) + "'," + 
				"TABELA_COMPR='" + EscaparTexto(TABELA_COMPR) + "'," + 
				"PRDGRP_OUTROS='" + EscaparTexto(PRDGRP_OUTROS) + "'," + 
				"PRDGRPCMPMULT='" + PRDGRPCMPMULT.ToString() + "'," + 
				"imprimir_utilizacao=" + Imprimir_utilizacao + 
				" where Grupo=" + Grupo + " and Subgrupo='" + EscaparTexto(Subgrupo) + "'";

			//Executa instrucao SQL...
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
		/// Only the key is checked; the other fields are not validated. All rows matching both
		/// Grupo and Subgrupo are removed. A null Subgrupo concatenates as an empty literal, so the
		/// statement then matches rows whose Subgrupo is empty text.
		/// </summary>
		public void Excluir()
		{
			//Verifica se a chave primaria foi preenchida...
			if (Grupo <= 0) 
				throw new Exception("Informe a chave do registro a ser excluido.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados(caminho, senha);

			//Monta o sql de delete
			string sql = "delete * from prdgrp where Grupo=" + Grupo + " and Subgrupo='" + EscaparTexto(Subgrupo) + "'";

			//Executa instrucao SQL...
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
		/// Uses the same key filter as DadosByChave. The difference is that it copies the first
		/// matching row into this object's properties instead of returning a DataSet.
		/// </summary>
		public void Pesquisar()
		{
			string sql;
			// Starts as null so the finally block can tell whether a reader was ever obtained
			// before something threw.
			OleDbDataReader dados = null;
			
			//Verifica se a chave primaria foi preenchida...
			if (Grupo <= 0) 
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados( caminho, senha );

			//Monta o sql e
			//retorna um DataReader, contendo os dados requeridos
			sql = "select * from prdgrp where Grupo=" + Grupo + " and Subgrupo='" + EscaparTexto(Subgrupo) + "'";
			try
			{
				// The connection is opened explicitly here and closed in the finally block. That
				// block runs even when the query or a column conversion fails.
				bd.AbreConexao();

				dados = bd.ExecutarDataReader(sql);

				// Only one Read call is made, so if several rows share the key, only the first one
				// is loaded.
				if(dados.HasRows)
				{
					dados.Read();
					// The flag is set before the conversions. If one of them throws, the flag
					// stays true and the properties assigned before the failing column already
					// hold new values.
					obteveRetorno = true;

					Grupo = Convert.ToInt32(dados["Grupo"]);
					Subgrupo = dados["Subgrupo"].ToString();
					Descricao = dados["Descricao"].ToString();
					Tipo_cad = dados["Tipo_cad"].ToString();
					Proposta_ordem = Convert.ToInt32(dados["Proposta_ordem"]);
					Proposta_grupo = Convert.ToInt32(dados["Proposta_grupo"]);
					Proposta_descricao = dados["Proposta_descricao"].ToString();
					Proposta_imagem = dados["Proposta_imagem"].ToString();
					Proposta_texto_item = dados["Proposta_texto_item"].ToString();
					Proposta_texto_base = dados["Proposta_texto_base"].ToString();
					Agrupamento = dados["Agrupamento"].ToString();
					Imprimir_sempre = Convert.ToBoolean(dados["Imprimir_sempre"]);
					Preco_cor = Convert.ToBoolean(dados["Preco_cor"]);
					Data_preco_cor = Convert.ToDateTime(dados["Data_preco_cor"]);
					Tipo_produto = dados["Tipo_produto"].ToString();
					Listar_dtc_produtos = Convert.ToBoolean(dados["listar_dtc_produtos"]);
					BancoUsar = dados["BancoUsar"].ToString();
					GrupoBusca = dados["GrupoBusca"].ToString();
					Dividir_qtde_por_dois = Convert.ToBoolean(dados["dividir_qtde_por_dois"]);
					NomeBase = dados["base"].ToString();
					Suprimir_impressao_itens = Convert.ToBoolean(dados["suprimir_impressao_itens"]);
					VARUSR = dados["VARUSR"].ToString();
					RTFOPCAO = Convert.ToInt32(dados["RTFOPCAO"]);
					RTFCAMPOSNORMAIS = dados["RTFCAMPOSNORMAIS"].ToString();
					RTFCAMPOSESPECIAIS = dados["RTFCAMPOSESPECIAIS"].ToString();
					RTFCAMINHO = dados["RTFCAMINHO"].ToString();
					GRUPO_CHECK = Convert.ToInt32(dados["GRUPO_CHECK"]);
					PRDGRPIMPRESSAOOPCOES = dados["PRDGRPIMPRESSAOOPCOES"].ToString();
					LIMITEVALOR = Convert.ToDouble(dados["LIMITEVALOR"]);
					PRDGRP_IMPRIMIR_PELO = dados["PRDGRP_IMPRIMIR_PELO"].ToString();
					PRDGRP_QTDE_MOD = Convert.ToDouble(dados["PRDGRP_QTDE_MOD"]);
					PRDGRP_AGRUPAR_QTDE_MOD = Convert.ToDouble(dados["PRDGRP_AGRUPAR_QTDE_MOD"]);
					PRDGRP_IMP_COMP_QTDE = Convert.ToBoolean(dados["PRDGRP_IMP_COMP_QTDE"]);
					DSCFAT = dados["DSCFAT"].ToString();
					TABELA_CORTE = dados["TABELA_CORTE"].ToString();
					TABELA_COMPR = dados["TABELA_COMPR"].ToString();
					PRDGRP_OUTROS = dados["PRDGRP_OUTROS"].ToString();
					PRDGRPCMPMULT = Convert.ToInt32(dados["PRDGRPCMPMULT"]);
					Imprimir_utilizacao = Convert.ToBoolean(dados["imprimir_utilizacao"]);
				}
				else
				{
					// The properties then keep their earlier values.
					obteveRetorno = false;
				}
				
			}
			catch(Exception ex)
			{
				// The finally block below still runs before this exception leaves the method.
				throw new Exception(ex.ToString());
			}
			finally
			{
				// The reader is still null here when AbreConexao or ExecutarDataReader threw
				// before assigning it.
				if (dados != null)
				{
					dados.Close();
					dados.Dispose();
				}
				// Runs on success, on no match and on any exception, pairing with the AbreConexao
				// call above.
				bd.FechaConexao();
			}
		}

		/// <summary>
		/// Returns every prdgrp row, with no filter or ordering. It needs no key and leaves the
		/// properties and ObteveRetorno untouched.
		/// </summary>
		public DataSet Dados()
		{
			DataSet Ds = new DataSet();

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados( caminho, senha );

			string sql = "select * from prdgrp";
			try
			{
				Ds = bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

			return Ds;
		}

		/// <summary>
		/// Unlike the other keyed methods, bd is created before the key check here, so a Grupo of
		/// zero or below throws only after that object exists. The result is a DataSet, and the
		/// properties are not filled.
		/// </summary>
		public DataSet DadosByChave()
		{
			DataSet Ds = new DataSet();

			//Cria instancia para abertura do banco de dados
			bd = new AcessoDados( caminho, senha );

			if (Grupo <= 0) 
				throw new Exception("Informe a chave do registro a ser pesquisado.");

			string sql = "select * from prdgrp where Grupo=" + Grupo + " and Subgrupo='" + EscaparTexto(Subgrupo) + "'";
			try
			{
				Ds = bd.RetornaDataSet(sql);
			}
			catch(Exception ex)
			{
				throw new Exception(ex.ToString());
			}

			return Ds;
		}

		/// <summary>
		/// Doubles each single quote so the value stays inside its SQL string literal; for example,
		/// d'agua becomes d''agua. A null input comes back as null, which string concatenation then
		/// renders as empty text.
		/// </summary>
		private static string EscaparTexto(string valor)
		{
			if (valor == null)
				return valor;
			return valor.Replace("'", "''");
		}

		/// <summary>
		/// Returns true when a required value is missing, which is why callers throw when it
		/// returns true. String fields count as missing when blank after Trim, and int fields count
		/// as missing when they are zero. Because || short-circuits, checking stops at the first
		/// missing field. For example, with Proposta_ordem set to 0, Inserir and Alterar throw
		/// before any SQL is built.
		/// </summary>
		private bool ValidaCamposObrigatorios()
		{
			if(  Subgrupo.Trim() == string.Empty || 
				Descricao.Trim() == string.Empty || 
				Tipo_cad.Trim() == string.Empty || 
				Proposta_ordem == 0 || 
				Proposta_grupo == 0 || 
				Proposta_descricao.Trim() == string.Empty || 
				Proposta_imagem.Trim() == string.Empty || 
				Proposta_texto_item.Trim() == string.Empty || 
				Proposta_texto_base.Trim() == string.Empty || 
				Agrupamento.Trim() == string.Empty || 
				Imprimir_sempre.ToString().Trim() == string.Empty || 
				Preco_cor.ToString().Trim() == string.Empty || 
				Data_preco_cor.ToString().Trim() == string.Empty || 
				Tipo_produto.Trim() == string.Empty || 
				Listar_dtc_produtos.ToString().Trim() == string.Empty || 
				BancoUsar.Trim() == string.Empty || 
				GrupoBusca.Trim() == string.Empty || 
				Dividir_qtde_por_dois.ToString().Trim() == string.Empty || 
				NomeBase.Trim() == string.Empty || 
				Suprimir_impressao_itens.ToString().Trim() == string.Empty || 
				VARUSR.Trim() == string.Empty || 
				RTFOPCAO == 0 || 
				RTFCAMPOSNORMAIS.Trim() == string.Empty || 
				RTFCAMPOSESPECIAIS.Trim() == string.Empty || 
				RTFCAMINHO.Trim() == string.Empty || 
				GRUPO_CHECK == 0 || 
				PRDGRPIMPRESSAOOPCOES.Trim() == string.Empty || 
				LIMITEVALOR.ToString().Trim() == string.Empty || 
				PRDGRP_IMPRIMIR_PELO.Trim() == string.Empty || 
				PRDGRP_QTDE_MOD.ToString().Trim() == string.Empty || 
				PRDGRP_AGRUPAR_QTDE_MOD.ToString().Trim() == string.Empty || 
				PRDGRP_IMP_COMP_QTDE.ToString().Trim() == string.Empty || 
				DSCFAT.Trim() == string.Empty || 
				TABELA_CORTE.Trim() == string.Empty || 
				TABELA_COMPR.Trim() == string.Empty || 
				PRDGRP_OUTROS.Trim() == string.Empty || 
				PRDGRPCMPMULT == 0 || 
				Imprimir_utilizacao.ToString().Trim() == string.Empty )
				return true;
			else
				return false;
		}

	}
}
