/*
 * Maps one row of the prdgrp table, keyed by Grupo and Subgrupo, to a property bag and moves it to
 * and from an Access database through AcessoDados with hand-built SQL. Callers set the properties
 * and call Inserir, Alterar or Excluir, or set the key, call Pesquisar and then read ObteveRetorno
 * and the filled properties. Dados, DadosGrupo, DadosSubGrupo and DadosByChave return whole
 * DataSets. DadosCombo and DadosComboExtra walk every database listed in tblbase and return
 * '^'-separated strings. Each call opens its own AcessoDados, stored in the shared bd field, and
 * every database error is rethrown as a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;
namespace ZALNONO
{
    /// <summary>
    /// Holds one prdgrp record in memory; the properties are plain field wrappers, and the SQL
    /// methods read or fill them all at once.
    /// </summary>
    public class BusPrdgrp : IDisposable ,IBLLWBC //Class Principal
	{
            //IDs
        int grupo;
        string subgrupo;

            //Atributos
        private string caminho = BusPermissoes.DiretorioDados + "ixtelix.mdb";
        /// <summary>
        /// Password for the file in caminho, looked up by file name; the two must always be set as
        /// a pair.
        /// </summary>
        private string senha = BusPermissoes.RetornaSenhaBanco("ixtelix.mdb");
        int opcao = 1;
        string descricao;
        string tipo_cad;
        int proposta_ordem;
        int proposta_grupo;
        string proposta_descricao;
        string proposta_imagem;
        string proposta_texto_item;
        string proposta_texto_base;
        string agrupamento;
        bool imprimir_sempre;
        bool preco_cor;
        DateTime data_preco_cor;
        string tipo_produto;
        bool listar_dtc_produtos;
        string bancoUsar;
        string grupoBusca;
        bool dividir_qtde_por_dois;
        string rBase;
        bool suprimir_impressao_itens;
        string vARUSR;
        int rTFOPCAO;
        string rTFCAMPOSNORMAIS;
        string rTFCAMPOSESPECIAIS;
        string rTFCAMINHO;
        int gRUPO_CHECK;
        string pRDGRPIMPRESSAOOPCOES;
        double lIMITEVALOR;
        string pRDGRP_IMPRIMIR_PELO;
        bool pRDGRP_IMP_COMP_QTDE;
        string dSCFAT;
        double pRDGRP_QTDE_MOD;
        double pRDGRP_AGRUPAR_QTDE_MOD;
        string tABELA_CORTE;
        string tABELA_COMPR;
        string pRDGRP_OUTROS;
        int pRDGRPCMPMULT;
        bool imprimir_utilizacao;

            //Controle
        AcessoDados bd;
        /// <summary>
        /// Set on the first Dispose call, whether it comes from Dispose() or from the finalizer.
        /// </summary>
        bool disposed = false;
        /// <summary>
        /// Written only by Pesquisar; it stays false until a search finds a row, and keeps its last
        /// value if Pesquisar throws first.
        /// </summary>
        bool obteveRetorno = false;
        
            //Métodos Construtores
        public BusPrdgrp()
        {
        }
        /// <summary>
        /// Points the instance at another database file in the data directory, e.g. banco
        /// "filial.mdb" gives DiretorioDados + "filial.mdb" with that file's own password.
        /// </summary>
        public BusPrdgrp(string banco)
        {
            caminho = BusPermissoes.DiretorioDados + banco;
            senha = BusPermissoes.RetornaSenhaBanco(banco);
        }

        /// <summary>
        /// Runs only if Dispose() was never called, since Dispose() suppresses finalization.
        /// </summary>
        ~BusPrdgrp()
        {
            // Do not re-create Dispose clean-up code here.
            // Calling Dispose(false) is optimal in terms of
            // readability and maintainability.
            Dispose(false);
        }

        /// <summary>
        /// Calls the shared Dispose(bool) with true and then removes the object from the finalizer
        /// queue.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The disposing flag tells an explicit Dispose() call (true) from the finalizer (false);
        /// the branch for true currently runs nothing.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed)
            {
                if (disposing)
                {
                }
            }
            // Set outside the check, so repeated calls leave the flag true and do nothing else.
            disposed = true;
        }

            //Métodos de Propriedades
        public bool ObteveRetorno
        {
            // Read-only from outside; check it right after Pesquisar to know whether the
            // properties were loaded from a row.
            get { return obteveRetorno; }
        }
        /// <summary>
        /// First half of the key; it goes into SQL as a bare integer.
        /// </summary>
        public int Grupo
        {
            get { return grupo; }
            set { grupo = value; }
        }
        /// <summary>
        /// Second half of the key, compared as text, so "1" and "01" are different rows; DadosGrupo
        /// and DadosSubGrupo treat the value "00" apart.
        /// </summary>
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
        public string RBase
        {
            get { return rBase; }
            set { rBase = value; }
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
        /// Adds a new prdgrp row from the current property values; every column is written, so all
        /// properties must be set first.
        /// </summary>
        public void Inserir()
        {
            // ValidaCamposObrigatorios returns true when something is missing, so true here means
            // the insert is refused.
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");
            // Each call builds a new AcessoDados and overwrites bd.
            bd = new AcessoDados(caminho, senha);
            // String values pass through EscapaTexto and are quoted; int and double values are
            // quoted as text; bool values go in bare as True or False from bool.ToString;
            // Data_preco_cor is quoted in the current culture's default date format.
            string sql = "insert into prdgrp(Grupo, Subgrupo, Descricao, Tipo_cad, Proposta_ordem, Proposta_grupo, Proposta_descricao, Proposta_imagem, Proposta_texto_item, Proposta_texto_base, Agrupamento, Imprimir_sempre, Preco_cor, Data_preco_cor, Tipo_produto, listar_dtc_produtos, BancoUsar, GrupoBusca, dividir_qtde_por_dois, base, suprimir_impressao_itens, VARUSR, RTFOPCAO, RTFCAMPOSNORMAIS, RTFCAMPOSESPECIAIS, RTFCAMINHO, GRUPO_CHECK, PRDGRPIMPRESSAOOPCOES, LIMITEVALOR, PRDGRP_IMPRIMIR_PELO, PRDGRP_IMP_COMP_QTDE, DSCFAT, PRDGRP_QTDE_MOD, PRDGRP_AGRUPAR_QTDE_MOD, TABELA_CORTE, TABELA_COMPR, PRDGRP_OUTROS, PRDGRPCMPMULT, imprimir_utilizacao) values(" + this.Grupo + ",'" + EscapaTexto(this.Subgrupo) + "','" + EscapaTexto(this.Descricao) + "','" + EscapaTexto(this.Tipo_cad) + "','" + this.Proposta_ordem.ToString() + "','" + this.Proposta_grupo.ToString() + "','" + EscapaTexto(this.Proposta_descricao) + "','" + EscapaTexto(this.Proposta_imagem) + "','" + EscapaTexto(this.Proposta_texto_item) + "','" + EscapaTexto(this.Proposta_texto_base) + "','" + EscapaTexto(this.Agrupamento) + "'," + this.Imprimir_sempre + "," + this.Preco_cor + ",'" + this.Data_preco_cor.ToString() + "','" + EscapaTexto(this.Tipo_produto) + "'," + this.Listar_dtc_produtos + ",'" + EscapaTexto(this.BancoUsar) + "','" + EscapaTexto(this.GrupoBusca) + "'," + this.Dividir_qtde_por_dois + ",'" + EscapaTexto(this.RBase) + "'," + this.Suprimir_impressao_itens + ",'" + EscapaTexto(this.VARUSR) + "','" + this.RTFOPCAO.ToString() + "','" + EscapaTexto(this.RTFCAMPOSNORMAIS) + "','" + EscapaTexto(this.RTFCAMPOSESPECIAIS) + "','" + EscapaTexto(this.RTFCAMINHO) + "','" + this.GRUPO_CHECK.ToString() + "','" + EscapaTexto(this.PRDGRPIMPRESSAOOPCOES) + "','" + this.LIMITEVALOR.ToString() + "','" + EscapaTexto(this.PRDGRP_IMPRIMIR_PELO) + "'," + this.PRDGRP_IMP_COMP_QTDE + ",'" + EscapaTexto(this.DSCFAT) + "','" + this.PRDGRP_QTDE_MOD.ToString() + "','" + this.PRDGRP_AGRUPAR_QTDE_MOD.ToString() + "','" + EscapaTexto(this.TABELA_CORTE) + "','" + EscapaTexto(this.TABELA_COMPR) + "','" + EscapaTexto(this.PRDGRP_OUTROS) + "','" + this.PRDGRPCMPMULT.ToString() + "'," + this.Imprimir_utilizacao + ")";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                // Rewrapping keeps the original type, message and stack trace only as text in the
                // new message; callers can catch only plain Exception.
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Rewrites every column of the row matching Grupo and Subgrupo; if no row matches, nothing
        /// is changed and no error is raised here.
        /// </summary>
        public void Alterar()
        {
            // The key check comes before the field check, so a missing Grupo is reported even when
            // other fields are also empty.
            if (this.Grupo <= 0) throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios()) throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);
            // Column formatting follows the same rules as Inserir.
            string sql = "update prdgrp set Subgrupo='" + EscapaTexto(this.Subgrupo) + "',Descricao='" + EscapaTexto(this.Descricao) + "',Tipo_cad='" + EscapaTexto(this.Tipo_cad) + "',Proposta_ordem='" + this.Proposta_ordem.ToString() + "',Proposta_grupo='" + this.Proposta_grupo.ToString() + "',Proposta_descricao='" + EscapaTexto(this.Proposta_descricao) + "',Proposta_imagem='" + EscapaTexto(this.Proposta_imagem) + "',Proposta_texto_item='" + EscapaTexto(this.Proposta_texto_item) + "',Proposta_texto_base='" + EscapaTexto(this.Proposta_texto_base) + "',Agrupamento='" + EscapaTexto(this.Agrupamento) + "',Imprimir_sempre=" + this.Imprimir_sempre + ",Preco_cor=" + this.Preco_cor + ",Data_preco_cor='" + this.Data_preco_cor.ToString() + "',Tipo_produto='" + EscapaTexto(this.Tipo_produto) + "',listar_dtc_produtos=" + this.Listar_dtc_produtos + ",BancoUsar='" + EscapaTexto(this.BancoUsar) + "',GrupoBusca='" + EscapaTexto(this.GrupoBusca) + "',dividir_qtde_por_dois=" + this.Dividir_qtde_por_dois + ",base='" + EscapaTexto(this.RBase) + "',suprimir_impressao_itens=" + this.Suprimir_impressao_itens + ",VARUSR='" + EscapaTexto(this.VARUSR) + "',RTFOPCAO='" + this.RTFOPCAO.ToString() + "',RTFCAMPOSNORMAIS='" + EscapaTexto(this.RTFCAMPOSNORMAIS) + "',RTFCAMPOSESPECIAIS='" + EscapaTexto(this.RTFCAMPOSESPECIAIS) + "',RTFCAMINHO='" + EscapaTexto(this.RTFCAMINHO) + "',GRUPO_CHECK='" + this.GRUPO_CHECK.ToString() + "',PRDGRPIMPRESSAOOPCOES='" + EscapaTexto(this.PRDGRPIMPRESSAOOPCOES) + "',LIMITEVALOR='" + this.LIMITEVALOR.ToString() + "',PRDGRP_IMPRIMIR_PELO='" + EscapaTexto(this.PRDGRP_IMPRIMIR_PELO) + "',PRDGRP_IMP_COMP_QTDE=" + this.PRDGRP_IMP_COMP_QTDE + ",DSCFAT='" + EscapaTexto(this.DSCFAT) + "',PRDGRP_QTDE_MOD='" + this.PRDGRP_QTDE_MOD.ToString() + "',PRDGRP_AGRUPAR_QTDE_MOD='" + this.PRDGRP_AGRUPAR_QTDE_MOD.ToString() + "',TABELA_CORTE='" + EscapaTexto(this.TABELA_CORTE) + "',TABELA_COMPR='" + EscapaTexto(this.TABELA_COMPR) + "',PRDGRP_OUTROS='" + EscapaTexto(this.PRDGRP_OUTROS) + "',PRDGRPCMPMULT='" + this.PRDGRPCMPMULT.ToString() + "',imprimir_utilizacao=" + this.Imprimir_utilizacao + " where Grupo=" + this.Grupo + " and Subgrupo='" + EscapaTexto(this.Subgrupo) + "'";

            // Errors are wrapped the same way as in Inserir.
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Deletes the row matching Grupo and Subgrupo; the fields other than the key are not
        /// checked.
        /// </summary>
        public void Excluir()
        {
            if (this.Grupo <= 0) throw new Exception("Informe a chave do registro a ser excluido.");
            bd = new AcessoDados(caminho, senha);
            // The "delete * from" form is Access SQL syntax; a null Subgrupo becomes '' in the
            // string, since EscapaTexto returns null and concatenation treats null as empty.
            string sql = "delete * from prdgrp where Grupo=" + this.Grupo + " and Subgrupo='" + EscapaTexto(this.Subgrupo) + "'";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
        }
        /// <summary>
        /// Loads the row matching Grupo and Subgrupo into the properties and sets ObteveRetorno;
        /// when no row matches, the properties keep their earlier values.
        /// </summary>
        public void Pesquisar()
        {
            if (this.Grupo <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            bd = new AcessoDados(caminho, senha);
            // Uses the same key condition as Alterar and Excluir, so at most the first matching
            // row is read.
            string sql = "select * from prdgrp where Grupo=" + this.Grupo + " and Subgrupo='" + EscapaTexto(this.Subgrupo) + "'";
            OleDbDataReader r;
            try
            {
                r = bd.ExecutarDataReader(sql);
                    // HasRows is checked before Read so that an empty result sets ObteveRetorno to
                    // false instead of reading past the end.
                    if (r.HasRows)
                    {
                        // Only the first row is read; the key is expected to match at most one
                        // row.
                        r.Read();
                        obteveRetorno = true;

                            // Grupo and Subgrupo are reloaded from the row, so they take the
                            // stored form of the key.
                            this.Grupo = Convert.ToInt32(r["Grupo"]);
                            // ToString on a DBNull column gives an empty string, so null text
                            // columns load as "".
                            this.Subgrupo = r["Subgrupo"].ToString();
                            this.Descricao = r["Descricao"].ToString();
                            this.Tipo_cad = r["Tipo_cad"].ToString();
                            this.Proposta_ordem = Convert.ToInt32(r["Proposta_ordem"]);
                            this.Proposta_grupo = Convert.ToInt32(r["Proposta_grupo"]);
                            this.Proposta_descricao = r["Proposta_descricao"].ToString();
                            this.Proposta_imagem = r["Proposta_imagem"].ToString();
                            this.Proposta_texto_item = r["Proposta_texto_item"].ToString();
                            this.Proposta_texto_base = r["Proposta_texto_base"].ToString();
                            this.Agrupamento = r["Agrupamento"].ToString();
                            this.Imprimir_sempre = Convert.ToBoolean(r["Imprimir_sempre"]);
                            this.Preco_cor = Convert.ToBoolean(r["Preco_cor"]);
                            // The stored date is read back as DateTime; Inserir and Alterar wrote
                            // it as text in the current culture's format.
                            this.Data_preco_cor = Convert.ToDateTime(r["Data_preco_cor"]);
                            this.Tipo_produto = r["Tipo_produto"].ToString();
                            this.Listar_dtc_produtos = Convert.ToBoolean(r["listar_dtc_produtos"]);
                            this.BancoUsar = r["BancoUsar"].ToString();
                            this.GrupoBusca = r["GrupoBusca"].ToString();
                            this.Dividir_qtde_por_dois = Convert.ToBoolean(r["dividir_qtde_por_dois"]);
                            // The column is named base while the property is RBase; Inserir and
                            // Alterar use the same pairing.
                            this.RBase = r["base"].ToString();
                            this.Suprimir_impressao_itens = Convert.ToBoolean(r["suprimir_impressao_itens"]);
                            this.VARUSR = r["VARUSR"].ToString();
                            this.RTFOPCAO = Convert.ToInt32(r["RTFOPCAO"]);
                            this.RTFCAMPOSNORMAIS = r["RTFCAMPOSNORMAIS"].ToString();
                            this.RTFCAMPOSESPECIAIS = r["RTFCAMPOSESPECIAIS"].ToString();
                            this.RTFCAMINHO = r["RTFCAMINHO"].ToString();
                            this.GRUPO_CHECK = Convert.ToInt32(r["GRUPO_CHECK"]);
                            this.PRDGRPIMPRESSAOOPCOES = r["PRDGRPIMPRESSAOOPCOES"].ToString();
                            this.LIMITEVALOR = Convert.ToDouble(r["LIMITEVALOR"]);
                            this.PRDGRP_IMPRIMIR_PELO = r["PRDGRP_IMPRIMIR_PELO"].ToString();
                            this.PRDGRP_IMP_COMP_QTDE = Convert.ToBoolean(r["PRDGRP_IMP_COMP_QTDE"]);
                            this.DSCFAT = r["DSCFAT"].ToString();
                            this.PRDGRP_QTDE_MOD = Convert.ToDouble(r["PRDGRP_QTDE_MOD"]);
                            this.PRDGRP_AGRUPAR_QTDE_MOD = Convert.ToDouble(r["PRDGRP_AGRUPAR_QTDE_MOD"]);
                            this.TABELA_CORTE = r["TABELA_CORTE"].ToString();
                            this.TABELA_COMPR = r["TABELA_COMPR"].ToString();
                            this.PRDGRP_OUTROS = r["PRDGRP_OUTROS"].ToString();
                            this.PRDGRPCMPMULT = Convert.ToInt32(r["PRDGRPCMPMULT"]);
                            this.Imprimir_utilizacao = Convert.ToBoolean(r["imprimir_utilizacao"]);
                        }
                        else
                        {
                            // Set explicitly so a search after an earlier successful one reports
                            // that no row was found.
                            obteveRetorno = false;
                        }
            }
            catch (Exception e)
            {
                // Wrapped like the write methods; when this path is taken the Close and Dispose
                // calls below are not reached.
                throw new Exception(e.ToString());
            }
            // Closes the reader returned by AcessoDados once the row has been copied into the
            // properties.
            r.Close();
            r.Dispose();
        }
        /// <summary>
        /// Returns every prdgrp row sorted by grupo, then subgrupo; the key properties are not
        /// used.
        /// </summary>
        public DataSet Dados()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            string sql = "select * from prdgrp order by grupo, subgrupo";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Returns only the rows whose subgroup is exactly '00', one or none per grupo value,
        /// sorted by grupo.
        /// </summary>
        public DataSet DadosGrupo()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            // The '00' test is a text comparison, so a subgroup stored as '0' is not matched.
            string sql = "select * from prdgrp where subgrupo = '00' order by grupo";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Returns the rows of one grupo whose subgroup is not '00', i.e. the complement of what
        /// DadosGrupo returns for that grupo.
        /// </summary>
        public DataSet DadosSubGrupo(int grupo)
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            // The grupo parameter, not the Grupo property, sets the filter; as an int it goes into
            // the SQL unquoted.
            string sql = "select * from prdgrp where subgrupo <> '00' and grupo = "+grupo+" order by grupo, subgrupo";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Same key query as Pesquisar, but it returns the result as a DataSet and leaves the
        /// properties and ObteveRetorno unchanged.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet ds = new DataSet();
            bd = new AcessoDados(caminho, senha);
            // The check runs after bd is built, so an invalid key still creates the AcessoDados
            // instance before throwing.
            if (this.Grupo <= 0) throw new Exception("Informe a chave do registro a ser pesquisado.");
            string sql = "select * from prdgrp where Grupo=" + this.Grupo + " and Subgrupo='" + EscapaTexto(this.Subgrupo) + "'";
            try
            {
                ds = bd.RetornaDataSet(sql);
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            return ds;
        }
        /// <summary>
        /// Builds one list from every database listed in the tblbase table of the caminho database,
        /// with one entry per prdgrp row whose subgroup is not "00" and whose Base matches the Base
        /// of its tblbase row.
        /// </summary>
        public List<string> DadosCombo()
        {
            string banco = "";
            string senhaBanco = "";
            string sqlExecutar = "";
            List<string> prdgrp = new List<string>();

            // If building AcessoDados with the first password throws, a second instance is built
            // with the other one; the database path is the same in both cases.
            try
            {
                bd = new AcessoDados(caminho, "<senha-banco>");
            }
            catch
            {
                bd = new AcessoDados(caminho, "<senha-banco-alternativa>");
            }

            OleDbDataReader dr;

            try
            {
                // Each tblbase row names a database through bancousar, a file name without
                // extension, and gives the Base value that the prdgrp rows in that file must
                // match.
                sqlExecutar = "select * from tblbase";
                bd.AbreConexao(); // Abre a Conexão para uma determinada base informada acima.
                dr = bd.ExecutarDataReader(sqlExecutar); // Executa e povoa o DataReader com todas as informações da Consulta.

                while (dr.Read()) // Percorre as bases cadastradas.
                {
                    // e.g. bancousar "loja" gives DiretorioDados + "loja.mdb", and its password is
                    // looked up by that same file name.
                    banco = BusPermissoes.DiretorioDados + dr["bancousar"] + ".mdb";
                    senhaBanco = BusPermissoes.RetornaSenhaBanco(dr["bancousar"] + ".mdb");

                    OleDbDataReader dr2; // Iniciando Conexão para captura dos bancos, um a um
                    // A second connection is opened for each listed database while the outer
                    // reader on tblbase stays open.
                    AcessoDados bd2 = new AcessoDados(banco, senhaBanco);
                    bd2.AbreConexao();
                    // Rows are sorted by grupo and subgroup within each database, and the
                    // databases come in tblbase reading order, so the list is grouped by database
                    // first.
                    sqlExecutar = "select * from PRDGRP order by grupo, subgrupo";
                    dr2 = bd2.ExecutarDataReader(sqlExecutar); //recebendo os dados do banco atual

                    while (dr2.Read())
                    {
                        // The string comparison skips only the exact text "00".
                        if (dr2["SubGrupo"].ToString() != "00") // ignora o subgrupo 00
                        {
                            // Both sides are lowered before the compare, so "Base1" and "BASE1"
                            // match; a row whose Base differs from its tblbase row is left out.
                            if (dr2["Base"].ToString().ToLower() == dr["Base"].ToString().ToLower()) // considera apenas os grupos da mesma base
                            {
                                // Entry format: Grupo.SubGrupo -
                                // descricao^bancousar^grupo_check^proposta_descricao^Base^tabela_corte^tabela_compr,
                                // e.g. "3.01 - Perfis^loja^1^Perfis^b1^C1^P1"; a '^' inside any
                                // value shifts the later fields for a caller that splits on '^'.
                                prdgrp.Add(dr2["Grupo"].ToString() + "."+ dr2["SubGrupo"].ToString() + " - " + dr2["descricao"].ToString() + "^" + dr["bancousar"].ToString() + "^" + dr2["grupo_check"].ToString()
                                                            + "^" + dr2["proposta_descricao"] + "^" + dr2["Base"].ToString() + "^" + dr2["tabela_corte"].ToString() + "^" + dr2["tabela_compr"].ToString());
                            }
                        }
                    }
                    // The inner connection and reader are closed at the end of each pass, so only
                    // one inner database is open at a time.
                    bd2.FechaConexao();//fechando o banco no atual looping 
                    dr2.Close();
                    dr2.Dispose();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            // Closes the tblbase connection after every listed database has been read; an
            // exception in the loop skips this and is rewrapped.
            bd.FechaConexao();// finalizando a primeira conexão que está #fora# do looping.
            dr.Close();
            dr.Dispose();

            // Returns an empty list when tblbase has no rows or when no prdgrp row passes both
            // filters.
            return prdgrp;
        }
        /// <summary>
        /// Follows the same pass over tblbase and the listed databases as DadosCombo, but keeps
        /// only subgroups "90" through "99" and returns shorter entries.
        /// </summary>
        public List<string> DadosComboExtra()
        {
            string banco = "";
            string senhaBanco = "";
            string sqlExecutar = "";
            List<string> prdgrp = new List<string>();

            try
            {
                bd = new AcessoDados(caminho, "<senha-banco>");
            }
            catch
            {
                bd = new AcessoDados(caminho, "<senha-banco-alternativa>");
            }

            OleDbDataReader dr;

            try
            {
                sqlExecutar = "select * from tblbase";
                bd.AbreConexao(); // Abre a Conexão para uma determinada base informada acima.
                dr = bd.ExecutarDataReader(sqlExecutar); // Executa e povoa o DataReader com todas as informações da Consulta.

                while (dr.Read()) // Percorre as bases cadastradas.
                {
                    banco = BusPermissoes.DiretorioDados + dr["bancousar"] + ".mdb";
                    senhaBanco = BusPermissoes.RetornaSenhaBanco(dr["bancousar"] + ".mdb");

                    OleDbDataReader dr2; // Iniciando Conexão para captura dos bancos, um a um
                    AcessoDados bd2 = new AcessoDados(banco, senhaBanco);
                    bd2.AbreConexao();
                    // The range is a text comparison, so for two-digit codes it takes 90 to 99; a
                    // longer code such as "950" also falls inside it, while "100" does not.
                    sqlExecutar = "SELECT * FROM PRDGRP WHERE SUBGRUPO >= '90' AND SUBGRUPO <= '99' ORDER BY GRUPO, SUBGRUPO";
                    dr2 = bd2.ExecutarDataReader(sqlExecutar); //recebendo os dados do banco atual

                    while (dr2.Read())
                    {
                        // With the range above, a subgroup of "00" never reaches this point, so
                        // this test never removes a row here.
                        if (dr2["SubGrupo"].ToString() != "00") // ignora o subgrupo 00
                        {
                            if (dr2["Base"].ToString().ToLower() == dr["Base"].ToString().ToLower()) // considera apenas os grupos da mesma base
                            {
                                // Entry format: Grupo.SubGrupo - descricao^bancousar, e.g. "3.95 -
                                // Extra^loja".
                                prdgrp.Add(dr2["Grupo"].ToString() + "." + dr2["SubGrupo"].ToString() + " - " + dr2["descricao"].ToString() + "^" + dr["bancousar"].ToString());
                            }
                        }
                    }
                    bd2.FechaConexao();//fechando o banco no atual looping 
                    dr2.Close();
                    dr2.Dispose();
                }
            }
            catch (Exception e)
            {
                throw new Exception(e.ToString());
            }
            bd.FechaConexao();// finalizando a primeira conexão que está #fora# do looping.
            dr.Close();
            dr.Dispose();

            return prdgrp;
        }

        /// <summary>
        /// Doubles each single quote so that a value can sit inside a quoted SQL literal, e.g.
        /// D'Avila becomes D''Avila; null is returned as null.
        /// </summary>
        private static string EscapaTexto(string valor)
        {
            // A null result becomes an empty string when it is concatenated into the SQL.
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns true when any required value is missing, which is the opposite of what the
        /// callers' if statements would suggest from the name; Inserir and Alterar reject the
        /// record on true.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // A null string property makes its Trim call throw NullReferenceException, so every
            // string property must be set first. The int properties count as missing when zero.
            // For bool, double and DateTime properties the ToString form is never empty, so those
            // clauses never make the result true.
            if (this.Subgrupo.Trim() == string.Empty ||
            this.Descricao.Trim() == string.Empty ||
            this.Tipo_cad.Trim() == string.Empty ||
            this.Proposta_ordem == 0 ||
            this.Proposta_grupo == 0 ||
            this.Proposta_descricao.Trim() == string.Empty ||
            this.Proposta_imagem.Trim() == string.Empty ||
            this.Proposta_texto_item.Trim() == string.Empty ||
            this.Proposta_texto_base.Trim() == string.Empty ||
            this.Agrupamento.Trim() == string.Empty ||
            this.Imprimir_sempre.ToString().Trim() == string.Empty ||
            this.Preco_cor.ToString().Trim() == string.Empty ||
            this.Data_preco_cor.ToString().Trim() == string.Empty ||
            this.Tipo_produto.Trim() == string.Empty ||
            this.Listar_dtc_produtos.ToString().Trim() == string.Empty ||
            this.BancoUsar.Trim() == string.Empty ||
            this.GrupoBusca.Trim() == string.Empty ||
            this.Dividir_qtde_por_dois.ToString().Trim() == string.Empty ||
            this.RBase.Trim() == string.Empty ||
            this.Suprimir_impressao_itens.ToString().Trim() == string.Empty ||
            this.VARUSR.Trim() == string.Empty ||
            this.RTFOPCAO == 0 ||
            this.RTFCAMPOSNORMAIS.Trim() == string.Empty ||
            this.RTFCAMPOSESPECIAIS.Trim() == string.Empty ||
            this.RTFCAMINHO.Trim() == string.Empty ||
            this.GRUPO_CHECK == 0 ||
            this.PRDGRPIMPRESSAOOPCOES.Trim() == string.Empty ||
            this.LIMITEVALOR.ToString().Trim() == string.Empty ||
            this.PRDGRP_IMPRIMIR_PELO.Trim() == string.Empty ||
            this.PRDGRP_IMP_COMP_QTDE.ToString().Trim() == string.Empty ||
            this.DSCFAT.Trim() == string.Empty ||
            this.PRDGRP_QTDE_MOD.ToString().Trim() == string.Empty ||
            this.PRDGRP_AGRUPAR_QTDE_MOD.ToString().Trim() == string.Empty ||
            this.TABELA_CORTE.Trim() == string.Empty ||
            this.TABELA_COMPR.Trim() == string.Empty ||
            this.PRDGRP_OUTROS.Trim() == string.Empty ||
            this.PRDGRPCMPMULT == 0 ||
            this.Imprimir_utilizacao.ToString().Trim() == string.Empty
            ) return true;
            else return false;
        }
    }
}
