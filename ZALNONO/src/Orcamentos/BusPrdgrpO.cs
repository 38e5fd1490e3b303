/*
 * Maps one row of the PRDGRP table onto an object with a property per column, and turns those
 * properties into SQL text to insert, rewrite, delete and load rows. Agrupamento is the key:
 * Alterar, Excluir, Pesquisar and DadosByChave reject an empty value, then pass it through
 * ChaveAgrupamento, which accepts only whole numbers before they enter the WHERE clause. Pesquisar
 * copies the first matching row into the properties and sets ObteveRetorno, so loading, editing
 * and calling Alterar rewrites every column of that row. The DataSet methods return the whole
 * table, rows by key, or an identifier and display-name list.
 */
using System;
using System.Data.OleDb;
using CamadaAcessoDados;
using System.Runtime.Remoting;
using System.Data;
using System.Globalization;

namespace ZALNONO.Orcamentos
{
    public class BusPrdgrpO : IDisposable, IBLLWBC
    {
        #region Variáveis

        /// <summary>
        /// Backing fields for the PRDGRP columns; each property below only reads and writes its
        /// field, with no conversion or checking.
        /// </summary>
        private string agrupamento;
        private string bancoUsar;
        private string nomeBase;
        private DateTime data_preco_cor;
        private string descricao;
        private bool dividir_qtde_por_dois;
        private int grupo;
        private int gRUPO_CHECK;
        private string grupoBusca;
        private bool imprimir_sempre;
        private bool listar_dtc_produtos;
        private bool preco_cor;
        private string proposta_descricao;
        private int proposta_grupo;
        private string proposta_imagem;
        private int proposta_ordem;
        private string proposta_texto_base;
        private string proposta_texto_item;
        private string rTFCAMINHO;
        private string rTFCAMPOSESPECIAIS;
        private string rTFCAMPOSNORMAIS;
        private int rTFOPCAO;
        private string subgrupo;
        private bool suprimir_impressao_itens;
        private string tipo_cad;
        private string tipo_produto;
        private string vARUSR;
        private string pRDGRP_IMPRIMIR_PELO;
        private double pRDGRP_QTDE_MOD;
        private double pRDGRP_AGRUPAR_QTDE_MOD;
        private bool pRDGRP_IMP_COMP_QTDE;
        private string dSCFAT;
        private string pRDGRP_OUTROS;
        private int pRDGRPCMPMULT;

        /// <summary>
        /// caminho holds the full database path passed to the constructor, and senha is looked up
        /// from its file name.
        /// </summary>
        private AcessoDados bd;
        private string caminho = "";
        private string senha = "";
        private bool disposed = false;
        private bool obteveRetorno = false;
        
        #endregion

        #region Construtores

        public BusPrdgrpO() // Construtor default
        {
        }

        public BusPrdgrpO(string caminhoBD)
        {
            caminho = caminhoBD;
            string[] nomeBanco = caminhoBD.Split('\\');
            // The password is looked up by the last backslash-separated segment of the path, so
            // C:\dados\orc.mdb gives orc.mdb. A path with no backslash is used whole, and a null
            // path makes Split throw.
            senha = BLLControleUsuarioAplicacao.BusPermissoes.RetornaSenhaBanco(nomeBanco[nomeBanco.Length - 1]);
        }

        // Destrutor da classe.
        ~BusPrdgrpO()
        {
            Dispose(false);
        }
        #endregion

        #region Propriedades

        /// <summary>
        /// Set only by Pesquisar: true when a row matched, false when none did, and false before
        /// any search.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// Key of the PRDGRP row, held as text but required by ChaveAgrupamento to parse as a whole
        /// number. Inserir and Alterar never write it; only Pesquisar reads it back.
        /// </summary>
        public string Agrupamento
        {
            get
            {
                return agrupamento;
            }
            set
            {
                agrupamento = value;
                
            }
        }

        /// <summary>
        /// Required non-blank; also the last part of the Identificador built by DadosCombo.
        /// </summary>
        public string BancoUsar
        {
            get
            {
                return bancoUsar;
            }
            set
            {
                bancoUsar = value;
                
            }
        }

        /// <summary>
        /// Stored in the PRDGRP column named base, not NomeBase, in the insert, the update and the
        /// read.
        /// </summary>
        public string NomeBase
        {
            get
            {
                return nomeBase;
            }
            set
            {
                nomeBase = value;
                
            }
        }

        /// <summary>
        /// Written into SQL inside quotes using DateTime.ToString in the current culture, so the
        /// date text follows the machine's regional settings. Pesquisar reads it back with
        /// Convert.ToDateTime, which throws on a NULL column.
        /// </summary>
        public DateTime Data_preco_cor
        {
            get
            {
                return data_preco_cor;
            }
            set
            {
                data_preco_cor = value;
                
            }
        }

        public string Descricao
        {
            get
            {
                return descricao;
            }
            set
            {
                descricao = value;
                
            }
        }

        /// <summary>
        /// Like the other bool columns, it is written unquoted as True or False.
        /// </summary>
        public bool Dividir_qtde_por_dois
        {
            get
            {
                return dividir_qtde_por_dois;
            }
            set
            {
                dividir_qtde_por_dois = value;
                
            }
        }

        /// <summary>
        /// Must be non-zero to pass validation and is written inside quotes, so 5 becomes '5'.
        /// DadosCombo sorts by it and pads it to two digits in Nome.
        /// </summary>
        public int Grupo
        {
            get
            {
                return grupo;
            }
            set
            {
                grupo = value;
                
            }
        }

        /// <summary>
        /// Must be non-zero and is written quoted, like Grupo.
        /// </summary>
        public int GRUPO_CHECK
        {
            get
            {
                return gRUPO_CHECK;
            }
            set
            {
                gRUPO_CHECK = value;
                
            }
        }

        /// <summary>
        /// Required non-blank; EscaparTexto doubles its quotes before it goes into SQL.
        /// </summary>
        public string GrupoBusca
        {
            get
            {
                return grupoBusca;
            }
            set
            {
                grupoBusca = value;
                
            }
        }

        public bool Imprimir_sempre
        {
            get
            {
                return imprimir_sempre;
            }
            set
            {
                imprimir_sempre = value;
                
            }
        }

        public bool Listar_dtc_produtos
        {
            get
            {
                return listar_dtc_produtos;
            }
            set
            {
                listar_dtc_produtos = value;
                
            }
        }

        public bool Preco_cor
        {
            get
            {
                return preco_cor;
            }
            set
            {
                preco_cor = value;
                
            }
        }

        public string Proposta_descricao
        {
            get
            {
                return proposta_descricao;
            }
            set
            {
                proposta_descricao = value;
                
            }
        }

        /// <summary>
        /// Proposta_grupo, Proposta_ordem and RTFOPCAO must all be non-zero for the record to pass
        /// validation, and each is written as a quoted number.
        /// </summary>
        public int Proposta_grupo
        {
            get
            {
                return proposta_grupo;
            }
            set
            {
                proposta_grupo = value;
                
            }
        }

        public string Proposta_imagem
        {
            get
            {
                return proposta_imagem;
            }
            set
            {
                proposta_imagem = value;
                
            }
        }

        public int Proposta_ordem
        {
            get
            {
                return proposta_ordem;
            }
            set
            {
                proposta_ordem = value;
                
            }
        }

        public string Proposta_texto_base
        {
            get
            {
                return proposta_texto_base;
            }
            set
            {
                proposta_texto_base = value;
                
            }
        }

        public string Proposta_texto_item
        {
            get
            {
                return proposta_texto_item;
            }
            set
            {
                proposta_texto_item = value;
                
            }
        }

        public string RTFCAMINHO
        {
            get
            {
                return rTFCAMINHO;
            }
            set
            {
                rTFCAMINHO = value;
                
            }
        }

        public string RTFCAMPOSESPECIAIS
        {
            get
            {
                return rTFCAMPOSESPECIAIS;
            }
            set
            {
                rTFCAMPOSESPECIAIS = value;
                
            }
        }

        public string RTFCAMPOSNORMAIS
        {
            get
            {
                return rTFCAMPOSNORMAIS;
            }
            set
            {
                rTFCAMPOSNORMAIS = value;
                
            }
        }

        public int RTFOPCAO
        {
            get
            {
                return rTFOPCAO;
            }
            set
            {
                rTFOPCAO = value;
                
            }
        }

        /// <summary>
        /// DadosCombo leaves out rows whose Subgrupo is '00' and orders by it after Grupo, so its
        /// text order decides the list order within a group.
        /// </summary>
        public string Subgrupo
        {
            get
            {
                return subgrupo;
            }
            set
            {
                subgrupo = value;
                
            }
        }

        public bool Suprimir_impressao_itens
        {
            get
            {
                return suprimir_impressao_itens;
            }
            set
            {
                suprimir_impressao_itens = value;
                
            }
        }

        public string Tipo_cad
        {
            get
            {
                return tipo_cad;
            }
            set
            {
                tipo_cad = value;
                
            }
        }

        public string Tipo_produto
        {
            get
            {
                return tipo_produto;
            }
            set
            {
                tipo_produto = value;
                
            }
        }

        public string VARUSR
        {
            get
            {
                return vARUSR;
            }
            set
            {
                vARUSR = value;
                
            }
        }

        public string PRDGRP_IMPRIMIR_PELO
        {
            get
            {
                return pRDGRP_IMPRIMIR_PELO;
            }
            set
            {
                pRDGRP_IMPRIMIR_PELO = value;
                
            }
        }

        public double PRDGRP_QTDE_MOD
        {
            get
            {
                return pRDGRP_QTDE_MOD;
            }
            set
            {
                pRDGRP_QTDE_MOD = value;
                
            }
        }

        public double PRDGRP_AGRUPAR_QTDE_MOD
        {
            get
            {
                return pRDGRP_AGRUPAR_QTDE_MOD;
            }
            set
            {
                pRDGRP_AGRUPAR_QTDE_MOD = value;
                
            }
        }

        public bool PRDGRP_IMP_COMP_QTDE
        {
            get
            {
                return pRDGRP_IMP_COMP_QTDE;
            }
            set
            {
                pRDGRP_IMP_COMP_QTDE = value;
                
            }
        }

        public string DSCFAT
        {
            get
            {
                return dSCFAT;
            }
            set
            {
                dSCFAT = value;
                
            }
        }

        public string PRDGRP_OUTROS
        {
            get
            {
                return pRDGRP_OUTROS;
            }
            set
            {
                pRDGRP_OUTROS = value;
                
            }
        }

        /// <summary>
        /// The last of the required non-zero ints; a NULL in its column makes Pesquisar's
        /// Convert.ToInt32 throw.
        /// </summary>
        public int PRDGRPCMPMULT
        {
            get
            {
                return pRDGRPCMPMULT;
            }
            set
            {
                pRDGRPCMPMULT = value;
                
            }
        }
        #endregion

        #region Métodos

        public void Dispose()
        {
            Dispose(true);
            // uso o GC.SuppressFinalize para que o objeto não possa ser
            // jogado na saída do GC.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
        // Verifica se Dispose já foi chamado.
            if (!this.disposed)
                // Se disposing é true, dispose em todo os outros objetos gerenciados.
                if (disposing)
                {
                }
            disposed = true;
        }

        /// <summary>
        /// Doubles each single quote so the text stays inside its quoted literal, for example
        /// d'agua becomes d''agua. A null value passes through and concatenates as an empty literal
        /// ''.
        /// </summary>
        private static string EscaparTexto(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Parses Agrupamento as a long with NumberStyles.Integer under the invariant culture and
        /// returns the reformatted number. Only digits with an optional sign and surrounding
        /// whitespace pass: ' 42 ' gives 42 and '+7' gives 7, while '4a' or '1.5' throws. The
        /// result is placed unquoted after Agrupamento= in the WHERE clause.
        /// </summary>
        private string ChaveAgrupamento()
        {
            long chave;
            if (!long.TryParse(Agrupamento, NumberStyles.Integer, CultureInfo.InvariantCulture, out chave))
                throw new Exception("Chave do registro inválida.");
            return chave.ToString(CultureInfo.InvariantCulture);
        }

        public void Inserir()
        {
            // Throws before any connection object is built when ValidaCamposObrigatorios reports a
            // missing field.
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // Agrupamento is not in the column list, so the new row's key is not supplied here and
            // the property is not updated after the insert. Text columns are escaped and quoted,
            // booleans go in bare as True or False, and ints and doubles are wrapped in quotes.
            // The values must match the column list one for one and in the same order.
            string sql = "insert into PRDGRP" +
                "(" +
                "BancoUsar, " +
                "base, " +
                "Data_preco_cor, " +
                "Descricao, " +
                "dividir_qtde_por_dois, " +
                "Grupo, " +
                "GRUPO_CHECK, " +
                "GrupoBusca, " +
                "Imprimir_sempre, " +
                "listar_dtc_produtos, " +
                "Preco_cor, " +
                "Proposta_descricao, " +
                "Proposta_grupo, " +
                "Proposta_imagem, " +
                "Proposta_ordem, " +
                "Proposta_texto_base, " +
                "Proposta_texto_item, " +
                "RTFCAMINHO, " +
                "RTFCAMPOSESPECIAIS, " +
                "RTFCAMPOSNORMAIS, " +
                "RTFOPCAO, " +
                "Subgrupo, " +
                "suprimir_impressao_itens, " +
                "Tipo_cad, " +
                "Tipo_produto, " +
                "VARUSR, " +
                "PRDGRP_IMPRIMIR_PELO, " +
                "PRDGRP_QTDE_MOD, " +
                "PRDGRP_AGRUPAR_QTDE_MOD, " +
                "PRDGRP_IMP_COMP_QTDE, " +
                "DSCFAT, " +
                "PRDGRP_OUTROS, " +
                "PRDGRPCMPMULT" +
                ") " +
                "values(" +
                "'" + EscaparTexto(BancoUsar) + "', " +
                "'" + EscaparTexto(NomeBase) + "', " +
                "'" + Data_preco_cor + "', " +
                "'" + EscaparTexto(Descricao) + "', " +
                "" + Dividir_qtde_por_dois + ", " +
                "'" + Grupo + "', " +
                "'" + GRUPO_CHECK + "', " +
                "'" + EscaparTexto(GrupoBusca) + "', " +
                "" + Imprimir_sempre + ", " +
                "" + Listar_dtc_produtos + ", " +
                "" + Preco_cor + ", " +
                "'" + EscaparTexto(Proposta_descricao) + "', " +
                "'" + Proposta_grupo + "', " +
                "'" + EscaparTexto(Proposta_imagem) + "', " +
                "'" + Proposta_ordem + "', " +
                "'" + EscaparTexto(Proposta_texto_base) + "', " +
                "'" + EscaparTexto(Proposta_texto_item) + "', " +
                "'" + EscaparTexto(RTFCAMINHO) + "', " +
                "'" + EscaparTexto(RTFCAMPOSESPECIAIS) + "', " +
                "'" + EscaparTexto(RTFCAMPOSNORMAIS) + "', " +
                "'" + RTFOPCAO + "', " +
                "'" + EscaparTexto(Subgrupo) + "', " +
                "" + Suprimir_impressao_itens + ", " +
                "'" + EscaparTexto(Tipo_cad) + "', " +
                "'" + EscaparTexto(Tipo_produto) + "', " +
                "'" + EscaparTexto(VARUSR) + "', " +
                "'" + EscaparTexto(PRDGRP_IMPRIMIR_PELO) + "', " +
                "'" + PRDGRP_QTDE_MOD + "', " +
                "'" + PRDGRP_AGRUPAR_QTDE_MOD + "', " +
                "" + PRDGRP_IMP_COMP_QTDE + ", " +
                "'" + EscaparTexto(DSCFAT) + "', " +
                "'" + EscaparTexto(PRDGRP_OUTROS) + "', " +
                "'" + PRDGRPCMPMULT + "'" +
                ")";

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                // Data-layer failures are rethrown as a plain Exception whose message is the
                // original's full ToString text.
                throw new Exception(erro.ToString());
            }
        }

        /// <summary>
        /// Every column except Agrupamento is overwritten from the properties, so load the record
        /// with Pesquisar first. Otherwise unset properties either replace the stored values or
        /// fail validation.
        /// </summary>
        public void Alterar()
        {
            if (string.IsNullOrEmpty(Agrupamento))
                throw new Exception("Informe a chave do registro a ser alterado.");
            if (ValidaCamposObrigatorios())
                throw new Exception("Há campos obrigatórios não preenchidos.");

            bd = new AcessoDados(caminho, senha);

            // ChaveAgrupamento runs while this string is built, outside the try. Non-numeric key
            // text therefore throws its own message to the caller before any SQL runs, instead of
            // being rewrapped.
            string sql = "update PRDGRP set " +
                "BancoUsar='" + EscaparTexto(BancoUsar) + "'," +
                "base='" + EscaparTexto(NomeBase) + "'," +
                "Data_preco_cor='" + Data_preco_cor + "'," +
                "Descricao='" + EscaparTexto(Descricao) + "'," +
                "dividir_qtde_por_dois=" + Dividir_qtde_por_dois + "," +
                "Grupo='" + Grupo + "'," +
                "GRUPO_CHECK='" + GRUPO_CHECK + "'," +
                "GrupoBusca='" + EscaparTexto(GrupoBusca) + "'," +
                "Imprimir_sempre=" + Imprimir_sempre + "," +
                "listar_dtc_produtos=" + Listar_dtc_produtos + "," +
                "Preco_cor=" + Preco_cor + "," +
                "Proposta_descricao='" + EscaparTexto(Proposta_descricao) + "'," +
                "Proposta_grupo='" + Proposta_grupo + "'," +
                "Proposta_imagem='" + EscaparTexto(Proposta_imagem) + "'," +
                "Proposta_ordem='" + Proposta_ordem + "'," +
                "Proposta_texto_base='" + EscaparTexto(Proposta_texto_base) + "'," +
                "Proposta_texto_item='" + EscaparTexto(Proposta_texto_item) + "'," +
                "RTFCAMINHO='" + EscaparTexto(RTFCAMINHO) + "'," +
                "RTFCAMPOSESPECIAIS='" + EscaparTexto(RTFCAMPOSESPECIAIS) + "'," +
                "RTFCAMPOSNORMAIS='" + EscaparTexto(RTFCAMPOSNORMAIS) + "'," +
                "RTFOPCAO='" + RTFOPCAO + "'," +
                "Subgrupo='" + EscaparTexto(Subgrupo) + "'," +
                "suprimir_impressao_itens=" + Suprimir_impressao_itens + "," +
                "Tipo_cad='" + EscaparTexto(Tipo_cad) + "'," +
                "Tipo_produto='" + EscaparTexto(Tipo_produto) + "'," +
                "VARUSR='" + EscaparTexto(VARUSR) + "'," +
                "PRDGRP_IMPRIMIR_PELO='" + EscaparTexto(PRDGRP_IMPRIMIR_PELO) + "'," +
                "PRDGRP_QTDE_MOD='" + PRDGRP_QTDE_MOD + "'," +
                "PRDGRP_AGRUPAR_QTDE_MOD='" + PRDGRP_AGRUPAR_QTDE_MOD + "'," +
                "PRDGRP_IMP_COMP_QTDE=" + PRDGRP_IMP_COMP_QTDE + "," +
                "DSCFAT='" + EscaparTexto(DSCFAT) + "'," +
                "PRDGRP_OUTROS='" + EscaparTexto(PRDGRP_OUTROS) + "'," +
                "PRDGRPCMPMULT='" + PRDGRPCMPMULT + "'" +
                " where " +
                "Agrupamento=" + ChaveAgrupamento();

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }

        /// <summary>
        /// Removes rows whose Agrupamento equals the parsed key; ChaveAgrupamento validates the key
        /// before anything is executed.
        /// </summary>
        public void Excluir()
        {
            if (string.IsNullOrEmpty(Agrupamento))
                throw new Exception("Informe a chave do registro a ser excluido.");

            bd = new AcessoDados(caminho, senha);

            string sql = "delete * from PRDGRP" +
                " where " +
                "Agrupamento=" + ChaveAgrupamento();

            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
        }

        /// <summary>
        /// Loads the first matching row into every property and sets ObteveRetorno. With no match,
        /// the properties keep their previous values.
        /// </summary>
        public void Pesquisar()
        {
            if (string.IsNullOrEmpty(Agrupamento))
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            
            bd = new AcessoDados(caminho, senha);
            
            string sql = "select * from PRDGRP" +
                " where " +
                "Agrupamento=" + ChaveAgrupamento();

            OleDbDataReader registrosSelecionados;

            try
            {
                // In these classes, every reader path calls AbreConexao before ExecutarDataReader
                // and FechaConexao after reading. ExecutarSQL and RetornaDataSet are called on a
                // fresh object without either call.
                bd.AbreConexao();
                registrosSelecionados = bd.ExecutarDataReader(sql);

                if (registrosSelecionados.HasRows)
                {
                    registrosSelecionados.Read();
                    obteveRetorno = true;
                    // Text columns use ToString, so a NULL arrives as an empty string because
                    // DBNull.ToString returns one. The Convert calls for dates, ints, doubles and
                    // booleans throw on NULL instead, and the catch rewraps that exception.
                    Agrupamento = registrosSelecionados["Agrupamento"].ToString();
                    BancoUsar = registrosSelecionados["BancoUsar"].ToString();
                    NomeBase = registrosSelecionados["base"].ToString();
                    Data_preco_cor = Convert.ToDateTime(registrosSelecionados["Data_preco_cor"]);
                    Descricao = registrosSelecionados["Descricao"].ToString();
                    Dividir_qtde_por_dois = Convert.ToBoolean(registrosSelecionados["dividir_qtde_por_dois"]);
                    Grupo = Convert.ToInt32(registrosSelecionados["Grupo"]);
                    GRUPO_CHECK = Convert.ToInt32(registrosSelecionados["GRUPO_CHECK"]);
                    GrupoBusca = registrosSelecionados["GrupoBusca"].ToString();
                    Imprimir_sempre = Convert.ToBoolean(registrosSelecionados["Imprimir_sempre"]);
                    Listar_dtc_produtos = Convert.ToBoolean(registrosSelecionados["listar_dtc_produtos"]);
                    Preco_cor = Convert.ToBoolean(registrosSelecionados["Preco_cor"]);
                    Proposta_descricao = registrosSelecionados["Proposta_descricao"].ToString();
                    Proposta_grupo = Convert.ToInt32(registrosSelecionados["Proposta_grupo"]);
                    Proposta_imagem = registrosSelecionados["Proposta_imagem"].ToString();
                    Proposta_ordem = Convert.ToInt32(registrosSelecionados["Proposta_ordem"]);
                    Proposta_texto_base = registrosSelecionados["Proposta_texto_base"].ToString();
                    Proposta_texto_item = registrosSelecionados["Proposta_texto_item"].ToString();
                    RTFCAMINHO = registrosSelecionados["RTFCAMINHO"].ToString();
                    RTFCAMPOSESPECIAIS = registrosSelecionados["RTFCAMPOSESPECIAIS"].ToString();
                    RTFCAMPOSNORMAIS = registrosSelecionados["RTFCAMPOSNORMAIS"].ToString();
                    RTFOPCAO = Convert.ToInt32(registrosSelecionados["RTFOPCAO"]);
                    Subgrupo = registrosSelecionados["Subgrupo"].ToString();
                    Suprimir_impressao_itens = Convert.ToBoolean(registrosSelecionados["suprimir_impressao_itens"]);
                    Tipo_cad = registrosSelecionados["Tipo_cad"].ToString();
                    Tipo_produto = registrosSelecionados["Tipo_produto"].ToString();
                    VARUSR = registrosSelecionados["VARUSR"].ToString();
                    PRDGRP_IMPRIMIR_PELO = registrosSelecionados["PRDGRP_IMPRIMIR_PELO"].ToString();
                    PRDGRP_QTDE_MOD = Convert.ToDouble(registrosSelecionados["PRDGRP_QTDE_MOD"]);
                    PRDGRP_AGRUPAR_QTDE_MOD = Convert.ToDouble(registrosSelecionados["PRDGRP_AGRUPAR_QTDE_MOD"]);
                    PRDGRP_IMP_COMP_QTDE = Convert.ToBoolean(registrosSelecionados["PRDGRP_IMP_COMP_QTDE"]);
                    DSCFAT = registrosSelecionados["DSCFAT"].ToString();
                    PRDGRP_OUTROS = registrosSelecionados["PRDGRP_OUTROS"].ToString();
                    PRDGRPCMPMULT = Convert.ToInt32(registrosSelecionados["PRDGRPCMPMULT"]);
                }
                else
                {
                    obteveRetorno = false;
                }

                bd.FechaConexao();
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            registrosSelecionados.Close();
            registrosSelecionados.Dispose();
        }

        /// <summary>
        /// Returns every PRDGRP row and column in one DataSet, with no filter or ordering.
        /// </summary>
        public DataSet Dados()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);
            
            string sql = "select * from PRDGRP";

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        /// <summary>
        /// Same key rules as Pesquisar, but returns the matching rows as a DataSet and leaves the
        /// properties untouched. An empty Agrupamento throws after the AcessoDados object is
        /// created.
        /// </summary>
        public DataSet DadosByChave()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            if (string.IsNullOrEmpty(Agrupamento))
                throw new Exception("Informe a chave do registro a ser pesquisado.");

            string sql = "select * from PRDGRP where Agrupamento=" + ChaveAgrupamento();

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        public DataSet DadosCombo()
        {
            DataSet dados = new DataSet();

            bd = new AcessoDados(caminho, senha);

            // Builds two columns per row: Identificador joins Grupo, Subgrupo and BancoUsar with
            // dots, and Nome pads Grupo to two digits and appends Subgrupo and Descricao. For
            // Grupo 3, Subgrupo 02, BancoUsar B and Descricao Portas, that gives 3.02.B and 03.02
            // - Portas.
            string sql = "select cstr(Grupo) +'.'+ Subgrupo +'.'+" +
                " BancoUsar as Identificador, " +
                " Format(cstr(Grupo), '00') +'.'+ Subgrupo +' - '+ " +
                " Descricao as Nome from PRDGRP where Subgrupo <> '00' " +
                "order by Grupo, Subgrupo";

            try
            {
                dados = bd.RetornaDataSet(sql);
            }
            catch (Exception erro)
            {
                throw new Exception(erro.ToString());
            }
            return dados;
        }

        private bool ValidaCamposObrigatorios()
        {
            // Returns false only when every condition holds: each required text property contains
            // non-whitespace characters, and Grupo, GRUPO_CHECK, Proposta_grupo, Proposta_ordem,
            // RTFOPCAO and PRDGRPCMPMULT are non-zero. Any single failure returns true and makes
            // the caller throw. Evaluation runs left to right and stops at the first false
            // condition, so a null text property throws NullReferenceException from Trim only if
            // every earlier condition passed.
            if (BancoUsar.Trim() != string.Empty && NomeBase.Trim() != string.Empty &&
                Data_preco_cor.ToString().Trim() != string.Empty &&
                Descricao.Trim() != string.Empty &&
                Dividir_qtde_por_dois.ToString().Trim() != string.Empty &&
                Grupo != 0 && GRUPO_CHECK != 0 &&
                GrupoBusca.Trim() != string.Empty &&
                Imprimir_sempre.ToString().Trim() != string.Empty &&
                Listar_dtc_produtos.ToString().Trim() != string.Empty &&
                Preco_cor.ToString().Trim() != string.Empty &&
                Proposta_descricao.Trim() != string.Empty &&
                Proposta_grupo != 0 && 
                Proposta_imagem.Trim() != string.Empty &&
                Proposta_ordem != 0 && 
                Proposta_texto_base.Trim() != string.Empty &&
                Proposta_texto_item.Trim() != string.Empty &&
                RTFCAMINHO.Trim() != string.Empty &&
                RTFCAMPOSESPECIAIS.Trim() != string.Empty &&
                RTFCAMPOSNORMAIS.Trim() != string.Empty && 
                RTFOPCAO != 0 &&
                Subgrupo.Trim() != string.Empty &&
                Suprimir_impressao_itens.ToString().Trim() != string.Empty &&
                Tipo_cad.Trim() != string.Empty &&
                Tipo_produto.Trim() != string.Empty &&
                VARUSR.Trim() != string.Empty &&
                PRDGRP_IMPRIMIR_PELO.Trim() != string.Empty &&
                PRDGRP_QTDE_MOD.ToString().Trim() != string.Empty &&
                PRDGRP_AGRUPAR_QTDE_MOD.ToString().Trim() != string.Empty &&
                PRDGRP_IMP_COMP_QTDE.ToString().Trim() != string.Empty &&
                DSCFAT.Trim() != string.Empty &&
                PRDGRP_OUTROS.Trim() != string.Empty &&
                PRDGRPCMPMULT != 0)
                return false;
            return true;
        }
        #endregion
    }
}
