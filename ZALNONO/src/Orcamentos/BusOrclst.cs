/*
 * Maps one row of the Orclst table in the mob_usuario.mdb database onto an object: each column has
 * a private field and a public property, and the methods move those values to and from the table
 * through AcessoDados. Callers set the properties and then call Inserir or Alterar to write the
 * row, or set Orclst_numero and call Pesquisar to load it. Excluir, AlterarRevisao and the
 * one-argument Alterar also pick their row by Orclst_numero. Every method that reaches the
 * database first builds a fresh AcessoDados from the caminho and senha fields, so no connection is
 * shared between calls. SQL text is built by concatenation, with string values passed through
 * TrataAspas and other values written with their default ToString formatting.
 */
using System;
using System.Data;
using System.Data.OleDb;
using CamadaAcessoDados;
using BLLControleUsuarioAplicacao;

namespace ZALNONO.Orcamentos
{
	/// <summary>
	/// The instance is a mutable record: property values persist between calls, so reusing one
	/// instance for another row carries over any field that the next operation does not overwrite.
	/// The DataSet and last-code lookups never touch the properties.
	/// </summary>
	public class BusOrclst : IDisposable, IBLLWBC
    {
        #region atributos
        /// <summary>
        /// Full path of the database file, built once per instance by plain concatenation with
        /// DiretorioDados, so that directory value must already end with a path separator.
        /// </summary>
        private string caminho = BusPermissoes.DiretorioDados + "mob_usuario.mdb";
        /// <summary>
        /// Password for the same file, fetched once when the instance is created and reused by
        /// every method rather than read again per call.
        /// </summary>
        private string senha = BusPermissoes.RetornaSenhaBanco("mob_usuario.mdb");
        /// <summary>
        /// Replaced by a new AcessoDados at the start of each database method; no method relies on
        /// what an earlier call left in it.
        /// </summary>
        private AcessoDados bd;
	    /// <summary>
	    /// Flag set by Dispose(bool); no other member reads it, so database methods still run after
	    /// Dispose.
	    /// </summary>
	    private bool disposed = false;
        /// <summary>
        /// Written only by Pesquisar: true when the lookup found a row, false when it found none.
        /// It stays false until Pesquisar first runs, and a Pesquisar that throws leaves the
        /// previous value in place.
        /// </summary>
        private bool obteveRetorno = false;
        private string orclst_numero;
        private int orclst_status;
        private DateTime orclst_cadastro;
        private DateTime orclst_emissao;
        private string orclst_contato;
        private string orclst_loja;
        private string orclst_municipio;
        private string orclst_uf;
        private int orclst_area;
        private string orclst_planta;
        private string orclst_corte;
        private string orclst_orcamento;
        private string orclst_nr_orc_vnd;
        private string orclst_lista;
        private string orclst_revisao;
        private double orclst_total;
        private string orclst_nova_reforma;
        private string orclst_versao_dat;
        private int orclst_cli_codigo;
        private string orclst_cli_nome;
        private string orclst_cli_cgc_cpf;
        private string orclst_cli_end_especie;
        private string orclst_cli_end_endereco;
        private string orclst_cli_end_numero;
        private string orclst_cli_end_bairro;
        private string orclst_cli_end_cep;
        private string orclst_cli_end_complemento;
        private string orclst_cli_bmp;
        private DateTime orclst_data_status;
        private string orclst_revisao_orc;
        private int orclst_temperatura;
        private string orclst_motivo;
        private string orclst_caminho_dwg;
        private string orclst_pedido;
        private DateTime orclst_pedido_data;
        private string orclst_pedido_usuario;
        private DateTime orclst_dataImportacao;
        private bool orclst_email;
        private DateTime orclst_data_email;
        private string orclst_opcao_comissao;
        private string orcLst_EmUsoPor;
        private string orcLst_Computador;
        private string bANDEIRA;
        private DateTime oRCLSTDATAULTATUALIZACAO;
        private DateTime oRCLSTDATAFATURAMENTO;
        private decimal cOMISSAO_FATOR;
        private string oRCLST_REFERENCIA;
        private decimal oRCLST_TOTAL1;
        private decimal oRCLST_TOTAL2;
        private DateTime oRCLSTDATAENTREGA;
        private DateTime oRCLST_IMPORTACAO_LISTA;
        private string oRCLST_GERENTE;
        private string oRCLST_VENDEDOR;
        private string oRCLST_PROJETISTA;
        private string oRCLST_ORCAMENTISTA;
        #endregion atributos

        #region GetterSetter

        /// <summary>
        /// Finalizer path of the dispose pattern, passing false so only unmanaged cleanup would
        /// run.
        /// </summary>
        ~BusOrclst()
        {
            Dispose(false);
        }

        /// <summary>
        /// Public dispose entry; SuppressFinalize after the call stops the finalizer from running
        /// Dispose(false) a second time.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        private void Dispose(bool disposing)
        {
            // Whether disposing is true or false, nothing is released here: the nested if has an
            // empty body and only the flag changes.
            if (!this.disposed)
                if (disposing)
                { }
            // Set even when already true, so repeated Dispose calls have no further effect.
            disposed = true;
        }

        /// <summary>
        /// Read-only view of the result of the last Pesquisar; no other method changes it.
        /// </summary>
        public bool ObteveRetorno
        {
            get { return obteveRetorno; }
        }

        /// <summary>
        /// The key used in the where clause of Alterar, AlterarRevisao, Excluir, Pesquisar and
        /// DadosByNumero; Pesquisar overwrites it with the value stored in the row it finds.
        /// </summary>
        public string Orclst_numero
        {
            get { return orclst_numero; }
            set { orclst_numero = value; }
        }
        public int Orclst_status
        {
            get { return orclst_status; }
            set { orclst_status = value; }
        }
        public DateTime Orclst_cadastro
        {
            get { return orclst_cadastro; }
            set { orclst_cadastro = value; }
        }
        public DateTime Orclst_emissao
        {
            get { return orclst_emissao; }
            set { orclst_emissao = value; }
        }
        public string Orclst_contato
        {
            get { return orclst_contato; }
            set { orclst_contato = value; }
        }
        public string Orclst_loja
        {
            get { return orclst_loja; }
            set { orclst_loja = value; }
        }
        public string Orclst_municipio
        {
            get { return orclst_municipio; }
            set { orclst_municipio = value; }
        }
        public string Orclst_uf
        {
            get { return orclst_uf; }
            set { orclst_uf = value; }
        }
        public int Orclst_area
        {
            get { return orclst_area; }
            set { orclst_area = value; }
        }
        public string Orclst_planta
        {
            get { return orclst_planta; }
            set { orclst_planta = value; }
        }
        public string Orclst_corte
        {
            get { return orclst_corte; }
            set { orclst_corte = value; }
        }
        public string Orclst_orcamento
        {
            get { return orclst_orcamento; }
            set { orclst_orcamento = value; }
        }
        public string Orclst_nr_orc_vnd
        {
            get { return orclst_nr_orc_vnd; }
            set { orclst_nr_orc_vnd = value; }
        }
        public string Orclst_lista
        {
            get { return orclst_lista; }
            set { orclst_lista = value; }
        }
        public string Orclst_revisao
        {
            get { return orclst_revisao; }
            set { orclst_revisao = value; }
        }
        public double Orclst_total
        {
            get { return orclst_total; }
            set { orclst_total = value; }
        }
        public string Orclst_nova_reforma
        {
            get { return orclst_nova_reforma; }
            set { orclst_nova_reforma = value; }
        }
        public string Orclst_versao_dat
        {
            get { return orclst_versao_dat; }
            set { orclst_versao_dat = value; }
        }
        public int Orclst_cli_codigo
        {
            get { return orclst_cli_codigo; }
            set { orclst_cli_codigo = value; }
        }
        public string Orclst_cli_nome
        {
            get { return orclst_cli_nome; }
            set { orclst_cli_nome = value; }
        }
        public string Orclst_cli_cgc_cpf
        {
            get { return orclst_cli_cgc_cpf; }
            set { orclst_cli_cgc_cpf = value; }
        }
        public string Orclst_cli_end_especie
        {
            get { return orclst_cli_end_especie; }
            set { orclst_cli_end_especie = value; }
        }
        public string Orclst_cli_end_endereco
        {
            get { return orclst_cli_end_endereco; }
            set { orclst_cli_end_endereco = value; }
        }
        public string Orclst_cli_end_numero
        {
            get { return orclst_cli_end_numero; }
            set { orclst_cli_end_numero = value; }
        }
        public string Orclst_cli_end_bairro
        {
            get { return orclst_cli_end_bairro; }
            set { orclst_cli_end_bairro = value; }
        }
        public string Orclst_cli_end_cep
        {
            get { return orclst_cli_end_cep; }
            set { orclst_cli_end_cep = value; }
        }
        public string Orclst_cli_end_complemento
        {
            get { return orclst_cli_end_complemento; }
            set { orclst_cli_end_complemento = value; }
        }
        public string Orclst_cli_bmp
        {
            get { return orclst_cli_bmp; }
            set { orclst_cli_bmp = value; }
        }
        public DateTime Orclst_data_status
        {
            get { return orclst_data_status; }
            set { orclst_data_status = value; }
        }
        public string Orclst_revisao_orc
        {
            get { return orclst_revisao_orc; }
            set { orclst_revisao_orc = value; }
        }
        public int Orclst_temperatura
        {
            get { return orclst_temperatura; }
            set { orclst_temperatura = value; }
        }
        public string Orclst_motivo
        {
            get { return orclst_motivo; }
            set { orclst_motivo = value; }
        }
        public string Orclst_caminho_dwg
        {
            get { return orclst_caminho_dwg; }
            set { orclst_caminho_dwg = value; }
        }
        public string Orclst_pedido
        {
            get { return orclst_pedido; }
            set { orclst_pedido = value; }
        }
        public DateTime Orclst_pedido_data
        {
            get { return orclst_pedido_data; }
            set { orclst_pedido_data = value; }
        }
        public string Orclst_pedido_usuario
        {
            get { return orclst_pedido_usuario; }
            set { orclst_pedido_usuario = value; }
        }
        public DateTime Orclst_dataImportacao
        {
            get { return orclst_dataImportacao; }
            set { orclst_dataImportacao = value; }
        }
        public bool Orclst_email
        {
            get { return orclst_email; }
            set { orclst_email = value; }
        }
        public DateTime Orclst_data_email
        {
            get { return orclst_data_email; }
            set { orclst_data_email = value; }
        }
        public string Orclst_opcao_comissao
        {
            get { return orclst_opcao_comissao; }
            set { orclst_opcao_comissao = value; }
        }
        public string OrcLst_EmUsoPor
        {
            get { return orcLst_EmUsoPor; }
            set { orcLst_EmUsoPor = value; }
        }
        public string OrcLst_Computador
        {
            get { return orcLst_Computador; }
            set { orcLst_Computador = value; }
        }
        public string BANDEIRA
        {
            get { return bANDEIRA; }
            set { bANDEIRA = value; }
        }
        public DateTime ORCLSTDATAULTATUALIZACAO
        {
            get { return oRCLSTDATAULTATUALIZACAO; }
            set { oRCLSTDATAULTATUALIZACAO = value; }
        }
        public DateTime ORCLSTDATAFATURAMENTO
        {
            get { return oRCLSTDATAFATURAMENTO; }
            set { oRCLSTDATAFATURAMENTO = value; }
        }
        public decimal COMISSAO_FATOR
        {
            get { return cOMISSAO_FATOR; }
            set { cOMISSAO_FATOR = value; }
        }
        public string ORCLST_REFERENCIA
        {
            get { return oRCLST_REFERENCIA; }
            set { oRCLST_REFERENCIA = value; }
        }
        public decimal ORCLST_TOTAL1
        {
            get { return oRCLST_TOTAL1; }
            set { oRCLST_TOTAL1 = value; }
        }
        public decimal ORCLST_TOTAL2
        {
            get { return oRCLST_TOTAL2; }
            set { oRCLST_TOTAL2 = value; }
        }
        public DateTime ORCLSTDATAENTREGA
        {
            get { return oRCLSTDATAENTREGA; }
            set { oRCLSTDATAENTREGA = value; }
        }
        public DateTime ORCLST_IMPORTACAO_LISTA
        {
            get { return oRCLST_IMPORTACAO_LISTA; }
            set { oRCLST_IMPORTACAO_LISTA = value; }
        }
        public string ORCLST_GERENTE
        {
            get { return oRCLST_GERENTE; }
            set { oRCLST_GERENTE = value; }
        }
        public string ORCLST_VENDEDOR
        {
            get { return oRCLST_VENDEDOR; }
            set { oRCLST_VENDEDOR = value; }
        }
        public string ORCLST_PROJETISTA
        {
            get { return oRCLST_PROJETISTA; }
            set { oRCLST_PROJETISTA = value; }
        }
        public string ORCLST_ORCAMENTISTA
        {
            get { return oRCLST_ORCAMENTISTA; }
            set { oRCLST_ORCAMENTISTA = value; }
        }
        #endregion GetterSetter

        /// <summary>
        /// Inserts one row with every column the class maps, taken straight from the properties. No
        /// key or required-field check runs first, so an empty Orclst_numero is sent as is, and a
        /// duplicate key or any constraint error comes back from the database as an exception.
        /// </summary>
        public void Inserir()
        {
            bd = new AcessoDados(caminho, senha);
            // Only orclst_area and orclst_temperatura go in unquoted; every other value, numbers,
            // dates and the boolean included, is wrapped in single quotes and left for the
            // database to convert. Non-string values use their default ToString, so dates and
            // decimals follow the current culture: a double 1234.5 is written as 1234,5 under a
            // comma-decimal culture, and the boolean as True or False. A null string property
            // becomes '' because TrataAspas returns null and string concatenation treats null as
            // empty.
            string sql = "insert into Orclst" +
            "(orclst_numero, orclst_status, orclst_cadastro, orclst_emissao, orclst_contato, orclst_loja, orclst_municipio, orclst_uf,"+
            "orclst_area, orclst_planta, orclst_corte, orclst_orcamento, orclst_nr_orc_vnd, orclst_lista, orclst_revisao, orclst_total, orclst_nova_reforma,"+
            "orclst_versao_dat, orclst_cli_codigo, orclst_cli_nome, orclst_cli_cgc_cpf, orclst_cli_end_especie, orclst_cli_end_endereco, orclst_cli_end_numero,"+
            "orclst_cli_end_bairro, orclst_cli_end_cep, orclst_cli_end_complemento, orclst_cli_bmp, orclst_data_status, orclst_revisao_orc, orclst_temperatura,"+
            "orclst_motivo, orclst_caminho_dwg, orclst_pedido, orclst_pedido_data, orclst_pedido_usuario, orclst_dataImportacao, orclst_email, orclst_data_email,"+
            "orclst_opcao_comissao, OrcLst_EmUsoPor, OrcLst_Computador, BANDEIRA, ORCLSTDATAULTATUALIZACAO, ORCLSTDATAFATURAMENTO, COMISSAO_FATOR, ORCLST_REFERENCIA,"+
            "ORCLST_TOTAL1, ORCLST_TOTAL2, ORCLSTDATAENTREGA, ORCLST_IMPORTACAO_LISTA, ORCLST_GERENTE, ORCLST_VENDEDOR, ORCLST_PROJETISTA, ORCLST_ORCAMENTISTA)" +
            "values('"
			+ TrataAspas(Orclst_numero) + "','"
			+ Orclst_status + "','"
			+ Orclst_cadastro + "','"
			+ Orclst_emissao + "','"
			+ TrataAspas(Orclst_contato) + "','"
			+ TrataAspas(Orclst_loja) + "','"
			+ TrataAspas(Orclst_municipio) + "','"
			+ TrataAspas(Orclst_uf) + "',"
			+ Orclst_area + ",'"
			+ TrataAspas(Orclst_planta) + "','"
			+ TrataAspas(Orclst_corte) + "','"
			+ TrataAspas(Orclst_orcamento) + "','"
			+ TrataAspas(Orclst_nr_orc_vnd) + "','"
			+ TrataAspas(Orclst_lista) + "','"
			+ TrataAspas(Orclst_revisao) + "','"
			+ Orclst_total + "','"
			+ TrataAspas(Orclst_nova_reforma) + "','"
			+ TrataAspas(Orclst_versao_dat) + "','"
			+ Orclst_cli_codigo + "','"
			+ TrataAspas(Orclst_cli_nome) + "','"
			+ TrataAspas(Orclst_cli_cgc_cpf) + "','"
			+ TrataAspas(Orclst_cli_end_especie) + "','"
			+ TrataAspas(Orclst_cli_end_endereco) + "','"
			+ TrataAspas(Orclst_cli_end_numero) + "','"
			+ TrataAspas(Orclst_cli_end_bairro) + "','"
			+ TrataAspas(Orclst_cli_end_cep) + "','"
			+ TrataAspas(Orclst_cli_end_complemento) + "','"
			+ TrataAspas(Orclst_cli_bmp) + "','"
			+ Orclst_data_status + "','"
			+ TrataAspas(Orclst_revisao_orc) + "',"
			+ Orclst_temperatura + ",'"
			+ TrataAspas(Orclst_motivo) + "','"
			+ TrataAspas(Orclst_caminho_dwg) + "','"
			+ TrataAspas(Orclst_pedido) + "','"
			+ Orclst_pedido_data + "','"
			+ TrataAspas(Orclst_pedido_usuario) + "','"
			+ Orclst_dataImportacao + "','"
			+ Orclst_email + "','"
			+ Orclst_data_email + "','"
			+ TrataAspas(Orclst_opcao_comissao) + "','"
			+ TrataAspas(OrcLst_EmUsoPor) + "','"
			+ TrataAspas(OrcLst_Computador) + "','"
			+ TrataAspas(BANDEIRA) + "','"
			+ ORCLSTDATAULTATUALIZACAO + "','"
			+ ORCLSTDATAFATURAMENTO + "','"
			+ COMISSAO_FATOR + "','"
			+ TrataAspas(ORCLST_REFERENCIA) + "','"
			+ ORCLST_TOTAL1 + "','"
			+ ORCLST_TOTAL2 + "','"
			+ ORCLSTDATAENTREGA + "','"
			+ ORCLST_IMPORTACAO_LISTA + "','"
			+ TrataAspas(ORCLST_GERENTE) + "','"
			+ TrataAspas(ORCLST_VENDEDOR) + "','"
			+ TrataAspas(ORCLST_PROJETISTA) + "','"
			+ TrataAspas(ORCLST_ORCAMENTISTA) + "')";
            // Any failure is rethrown as a new Exception whose message is the full ToString of the
            // original, type and stack trace included; the original is not attached as
            // InnerException, so callers can only catch the base Exception type. The other methods
            // wrap errors the same way.
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
        }

        /// <summary>
        /// Rewrites every non-key column of the row whose orclst_numero equals the property. The
        /// key check trims, so a key made only of spaces is rejected, and a null key throws
        /// NullReferenceException from Trim before any SQL is built. The method does not check how
        /// many rows changed, so an unknown key simply updates nothing here.
        /// </summary>
        public void Alterar()
        {
            if (Orclst_numero.Trim() == String.Empty)
                throw new Exception("Informe a chave do registro para alterá-lo.");
            else
                bd = new AcessoDados(caminho, senha);
            // Unlike Inserir, orclst_area and orclst_temperatura are quoted here as well. The key
            // is not in the SET list, so this method cannot change a row's number, only the other
            // columns.
            string sql =
			"update Orclst set "+
			"orclst_status='" + Orclst_status + "'," +
			"orclst_cadastro='" + Orclst_cadastro + "'," +
			"orclst_emissao='" + Orclst_emissao + "'," +
			"orclst_contato='" + TrataAspas(Orclst_contato) + "'," +
			"orclst_loja='" + TrataAspas(Orclst_loja) + "'," +
			"orclst_municipio='" + TrataAspas(Orclst_municipio) + "'," +
			"orclst_uf='" + TrataAspas(Orclst_uf) + "'," +
			"orclst_area='" + Orclst_area + "'," +
			"orclst_planta='" + TrataAspas(Orclst_planta) + "'," +
			"orclst_corte='" + TrataAspas(Orclst_corte) + "'," +
			"orclst_orcamento='" + TrataAspas(Orclst_orcamento) + "'," +
			"orclst_nr_orc_vnd='" + TrataAspas(Orclst_nr_orc_vnd) + "'," +
			"orclst_lista='" + TrataAspas(Orclst_lista) + "'," +
			"orclst_revisao='" + TrataAspas(Orclst_revisao) + "'," +
			"orclst_total='" + Orclst_total + "'," +
			"orclst_nova_reforma='" + TrataAspas(Orclst_nova_reforma) + "'," +
			"orclst_versao_dat='" + TrataAspas(Orclst_versao_dat) + "'," +
			"orclst_cli_codigo='" + Orclst_cli_codigo + "'," +
			"orclst_cli_nome='" + TrataAspas(Orclst_cli_nome) + "'," +
			"orclst_cli_cgc_cpf='" + TrataAspas(Orclst_cli_cgc_cpf) + "'," +
			"orclst_cli_end_especie='" + TrataAspas(Orclst_cli_end_especie) + "'," +
			"orclst_cli_end_endereco='" + TrataAspas(Orclst_cli_end_endereco) + "'," +
			"orclst_cli_end_numero='" + TrataAspas(Orclst_cli_end_numero) + "'," +
			"orclst_cli_end_bairro='" + TrataAspas(Orclst_cli_end_bairro) + "'," +
			"orclst_cli_end_cep='" + TrataAspas(Orclst_cli_end_cep) + "'," +
			"orclst_cli_end_complemento='" + TrataAspas(Orclst_cli_end_complemento) + "'," +
			"orclst_cli_bmp='" + TrataAspas(Orclst_cli_bmp) + "'," +
			"orclst_data_status='" + Orclst_data_status + "'," +
			"orclst_revisao_orc='" + TrataAspas(Orclst_revisao_orc) + "'," +
			"orclst_temperatura='" + Orclst_temperatura + "'," +
			"orclst_motivo='" + TrataAspas(Orclst_motivo) + "'," +
			"orclst_caminho_dwg='" + TrataAspas(Orclst_caminho_dwg) + "'," +
			"orclst_pedido='" + TrataAspas(Orclst_pedido) + "'," +
			"orclst_pedido_data='" + Orclst_pedido_data + "'," +
			"orclst_pedido_usuario='" + TrataAspas(Orclst_pedido_usuario) + "'," +
			"orclst_dataImportacao='" + Orclst_dataImportacao + "'," +
			"orclst_email='" + Orclst_email + "'," +
			"orclst_data_email='" + Orclst_data_email + "'," +
			"orclst_opcao_comissao='" + TrataAspas(Orclst_opcao_comissao) + "'," +
			"OrcLst_EmUsoPor='" + TrataAspas(OrcLst_EmUsoPor) + "'," +
			"OrcLst_Computador='" + TrataAspas(OrcLst_Computador) + "'," +
			"BANDEIRA='" + TrataAspas(BANDEIRA) + "'," +
			"ORCLSTDATAULTATUALIZACAO='" + ORCLSTDATAULTATUALIZACAO + "'," +
			"ORCLSTDATAFATURAMENTO='" + ORCLSTDATAFATURAMENTO + "'," +
			"COMISSAO_FATOR='" + COMISSAO_FATOR + "'," +
			"ORCLST_REFERENCIA='" + TrataAspas(ORCLST_REFERENCIA) + "'," +
			"ORCLST_TOTAL1='" + ORCLST_TOTAL1 + "'," +
			"ORCLST_TOTAL2='" + ORCLST_TOTAL2 + "'," +
			"ORCLSTDATAENTREGA='" + ORCLSTDATAENTREGA + "'," +
			"ORCLST_IMPORTACAO_LISTA='" + ORCLST_IMPORTACAO_LISTA + "'," +
			"ORCLST_GERENTE='" + TrataAspas(ORCLST_GERENTE) + "'," +
			"ORCLST_VENDEDOR='" + TrataAspas(ORCLST_VENDEDOR) + "'," +
			"ORCLST_PROJETISTA='" + TrataAspas(ORCLST_PROJETISTA) + "'," +
			"ORCLST_ORCAMENTISTA='" + TrataAspas(ORCLST_ORCAMENTISTA) + "'" +
			" where orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
        }

        /// <summary>
        /// Runs an update whose SET clause is supplied by the caller, for changing only some
        /// columns of the row selected by Orclst_numero; the same blank and null key rules as the
        /// full Alterar apply.
        /// </summary>
        public void Alterar(string sql)
        {
            if (Orclst_numero.Trim() == String.Empty)
                throw new Exception("Informe a chave do registro para alterá-lo.");
            else
                bd = new AcessoDados(caminho, senha);
            // The fragment is inserted verbatim and only the key is escaped. For sql =
            // orclst_status='3' and key AB0012 the command becomes update Orclst set
            // orclst_status='3' where orclst_numero='AB0012', so quoting inside the fragment is
            // the caller's job.
            sql = "update Orclst set " + sql + " where orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
        }
        /// <summary>
        /// Updates just Orclst_revisao and Orclst_caminho_dwg of the keyed row, leaving every other
        /// stored column as it is.
        /// </summary>
        public void AlterarRevisao()
        {
            // An empty revision is replaced by a single space before the update, and the property
            // keeps that space afterwards; a null revision is not replaced and is written as an
            // empty literal.
            if (Orclst_numero.Trim() == String.Empty)
                throw new Exception("Informe a chave do registro para alterá-lo.");
            else
                if (Orclst_revisao == string.Empty)
                    Orclst_revisao = " ";
            // The else above binds to the key check, and the throw leaves the method, so this line
            // runs for every non-blank key whether or not the revision was replaced.
            bd = new AcessoDados(caminho, senha);

            string sql = "update Orclst set "  
                + "Orclst_revisao='" + TrataAspas(Orclst_revisao) + "'"
                + ", Orclst_caminho_dwg='" + TrataAspas(Orclst_caminho_dwg) + "'"
                + " where orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }

        }
        /// <summary>
        /// Deletes every row whose orclst_numero equals the key, using the Access form Delete *
        /// from; the blank and null key rules match Alterar.
        /// </summary>
        public void Excluir()
        {
            if (Orclst_numero.Trim() == String.Empty)
                throw new Exception("Informe a chave do registro para exclui-lo.");
            else
                bd = new AcessoDados(caminho, senha);
            string sql = "Delete * from Orclst where orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            try
            {
                bd.ExecutarSQL(sql);
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
        }

        /// <summary>
        /// Loads the first row whose orclst_numero matches the key into the properties and sets
        /// obteveRetorno. This empty check compares without Trim, so a key of spaces is searched
        /// for rather than rejected, and a null key passes the check and becomes where
        /// Orclst_numero=''.
        /// </summary>
        public void Pesquisar()
        {
            if (Orclst_numero == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            else
                bd = new AcessoDados(caminho, senha);
            string sql = "select * from Orclst where Orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            OleDbDataReader oDr;

            try
            {
                // The connection is opened explicitly because the reader needs it open while the
                // row is read.
                bd.AbreConexao();
                oDr = bd.ExecutarDataReader(sql);
                // HasRows is tested before Read so that a missing key leaves every property as it
                // was and only sets obteveRetorno to false.
                if (oDr.HasRows == true)
                {
                    // Only the first row is read; if several rows share the key the rest are
                    // ignored.
                    oDr.Read();
                    obteveRetorno = true;
                    Orclst_numero = oDr["orclst_numero"].ToString();
                    // Value-typed columns are assigned only when not DBNull, so a NULL column
                    // keeps whatever the property held before: a status 5 from an earlier call
                    // stays 5 if this row's status is NULL. String columns instead go through
                    // ToString, which turns DBNull into an empty string.
                    if (oDr["orclst_status"] != System.DBNull.Value) Orclst_status = System.Convert.ToInt32(oDr["orclst_status"]);
                    if (oDr["orclst_cadastro"] != System.DBNull.Value) Orclst_cadastro = System.Convert.ToDateTime(oDr["orclst_cadastro"]);
                    if (oDr["orclst_emissao"] != System.DBNull.Value) Orclst_emissao = System.Convert.ToDateTime(oDr["orclst_emissao"]);
                    Orclst_contato = oDr["orclst_contato"].ToString();
                    Orclst_loja = oDr["orclst_loja"].ToString();
                    Orclst_municipio = oDr["orclst_municipio"].ToString();
                    Orclst_uf = oDr["orclst_uf"].ToString();
                    if (oDr["orclst_area"] != System.DBNull.Value) Orclst_area = System.Convert.ToInt32(oDr["orclst_area"]);
                    Orclst_planta = oDr["orclst_planta"].ToString();
                    Orclst_corte = oDr["orclst_corte"].ToString();
                    Orclst_orcamento = oDr["orclst_orcamento"].ToString();
                    Orclst_nr_orc_vnd = oDr["orclst_nr_orc_vnd"].ToString();
                    Orclst_lista = oDr["orclst_lista"].ToString();
                    Orclst_revisao = oDr["orclst_revisao"].ToString();
                    // Read into a double, while ORCLST_TOTAL1 and ORCLST_TOTAL2 below are read
                    // into decimal.
                    if (oDr["orclst_total"] != System.DBNull.Value) Orclst_total = System.Convert.ToDouble(oDr["orclst_total"]);
                    Orclst_nova_reforma = oDr["orclst_nova_reforma"].ToString();
                    Orclst_versao_dat = oDr["orclst_versao_dat"].ToString();
                    if (oDr["orclst_cli_codigo"] != System.DBNull.Value) Orclst_cli_codigo = System.Convert.ToInt32(oDr["orclst_cli_codigo"]);
                    Orclst_cli_nome = oDr["orclst_cli_nome"].ToString();
                    Orclst_cli_cgc_cpf = oDr["orclst_cli_cgc_cpf"].ToString();
                    Orclst_cli_end_especie = oDr["orclst_cli_end_especie"].ToString();
                    Orclst_cli_end_endereco = oDr["orclst_cli_end_endereco"].ToString();
                    Orclst_cli_end_numero = oDr["orclst_cli_end_numero"].ToString();
                    Orclst_cli_end_bairro = oDr["orclst_cli_end_bairro"].ToString();
                    Orclst_cli_end_cep = oDr["orclst_cli_end_cep"].ToString();
                    Orclst_cli_end_complemento = oDr["orclst_cli_end_complemento"].ToString();
                    Orclst_cli_bmp = oDr["orclst_cli_bmp"].ToString();
                    if (oDr["orclst_data_status"] != System.DBNull.Value) Orclst_data_status = System.Convert.ToDateTime(oDr["orclst_data_status"]);
                    Orclst_revisao_orc = oDr["orclst_revisao_orc"].ToString();
                    if (oDr["orclst_temperatura"] != System.DBNull.Value) Orclst_temperatura = System.Convert.ToInt32(oDr["orclst_temperatura"]);
                    Orclst_motivo = oDr["orclst_motivo"].ToString();
                    Orclst_caminho_dwg = oDr["orclst_caminho_dwg"].ToString();
                    Orclst_pedido = oDr["orclst_pedido"].ToString();
                    if (oDr["orclst_pedido_data"] != System.DBNull.Value) Orclst_pedido_data = System.Convert.ToDateTime(oDr["orclst_pedido_data"]);
                    Orclst_pedido_usuario = oDr["orclst_pedido_usuario"].ToString();
                    if (oDr["orclst_dataImportacao"] != System.DBNull.Value) Orclst_dataImportacao = System.Convert.ToDateTime(oDr["orclst_dataImportacao"]);
                    // Convert.ToBoolean accepts a yes/no value or a number, where any non-zero
                    // number becomes true.
                    if (oDr["orclst_email"] != System.DBNull.Value) Orclst_email = System.Convert.ToBoolean(oDr["orclst_email"]);
                    if (oDr["orclst_data_email"] != System.DBNull.Value) Orclst_data_email = System.Convert.ToDateTime(oDr["orclst_data_email"]);
                    Orclst_opcao_comissao = oDr["orclst_opcao_comissao"].ToString();
                    OrcLst_EmUsoPor = oDr["OrcLst_EmUsoPor"].ToString();
                    OrcLst_Computador = oDr["OrcLst_Computador"].ToString();
                    BANDEIRA = oDr["BANDEIRA"].ToString();
                    if (oDr["ORCLSTDATAULTATUALIZACAO"] != System.DBNull.Value) ORCLSTDATAULTATUALIZACAO = System.Convert.ToDateTime(oDr["ORCLSTDATAULTATUALIZACAO"]);
                    if (oDr["ORCLSTDATAFATURAMENTO"] != System.DBNull.Value) ORCLSTDATAFATURAMENTO = System.Convert.ToDateTime(oDr["ORCLSTDATAFATURAMENTO"]);
                    if (oDr["COMISSAO_FATOR"] != System.DBNull.Value) COMISSAO_FATOR = System.Convert.ToDecimal(oDr["COMISSAO_FATOR"]);
                    ORCLST_REFERENCIA = oDr["ORCLST_REFERENCIA"].ToString();
                    if (oDr["ORCLST_TOTAL1"] != System.DBNull.Value) ORCLST_TOTAL1 = System.Convert.ToDecimal(oDr["ORCLST_TOTAL1"]);
                    if (oDr["ORCLST_TOTAL2"] != System.DBNull.Value) ORCLST_TOTAL2 = System.Convert.ToDecimal(oDr["ORCLST_TOTAL2"]);
                    if (oDr["ORCLSTDATAENTREGA"] != System.DBNull.Value) ORCLSTDATAENTREGA = System.Convert.ToDateTime(oDr["ORCLSTDATAENTREGA"]);
                    if (oDr["ORCLST_IMPORTACAO_LISTA"] != System.DBNull.Value) ORCLST_IMPORTACAO_LISTA = System.Convert.ToDateTime(oDr["ORCLST_IMPORTACAO_LISTA"]);
                    ORCLST_GERENTE = oDr["ORCLST_GERENTE"].ToString();
                    ORCLST_VENDEDOR = oDr["ORCLST_VENDEDOR"].ToString();
                    ORCLST_PROJETISTA = oDr["ORCLST_PROJETISTA"].ToString();
                    ORCLST_ORCAMENTISTA = oDr["ORCLST_ORCAMENTISTA"].ToString();
                }
                else
                {
                    obteveRetorno = false;
                }
                // Runs only when no exception occurs; on failure the catch throws, so neither this
                // line nor the reader cleanup below is reached.
                bd.FechaConexao();
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
            // Reader cleanup comes after the connection was already closed above and runs only on
            // the success path.
            oDr.Close();
            oDr.Dispose();
        }

        /// <summary>
        /// Returns every row of Orclst ordered by key, without reading or changing the properties.
        /// </summary>
        public DataSet Dados()
        {
            bd = new AcessoDados(caminho, senha);
            DataSet oData = bd.RetornaDataSet("select * from Orclst order by orclst_numero");
            return oData;
        }

        /// <summary>
        /// Runs the same query as Dados; both return all rows ordered by orclst_numero.
        /// </summary>
        public DataSet DadosGrid()
        {
            bd = new AcessoDados(caminho, senha);
            DataSet oData;
            string comando = "select * from Orclst order by orclst_numero";
            oData = bd.RetornaDataSet(comando);
            return oData;
        }

        /// <summary>
        /// Returns rows whose key starts with the first four characters of
        /// BusPermissoes.PerfilPrefixo, so a prefix value ABCD123 limits the result to numbers
        /// beginning ABCD.
        /// </summary>
        public DataSet DadosGridPorPrefixo()
        {
            bd = new AcessoDados(caminho, senha);
            DataSet oData;
            // Substring(0, 4) throws ArgumentOutOfRangeException when PerfilPrefixo is shorter
            // than four characters, and a null PerfilPrefixo throws NullReferenceException.
            string comando = "select * from Orclst where orclst_numero like '" + TrataAspas(BusPermissoes.PerfilPrefixo.Substring(0, 4)) + "%'" +
                             " order by orclst_numero";
            oData = bd.RetornaDataSet(comando);
            return oData;
        }
        /// <summary>
        /// Uses the same filter as Pesquisar but returns the matching rows as a DataSet instead of
        /// filling the properties; unlike Pesquisar it trims the key for the blank check, and a
        /// null key throws from Trim.
        /// </summary>
        public DataSet DadosByNumero()
        {
            if (Orclst_numero.Trim() == String.Empty)
                throw new Exception("A chave da pesquisa deve estar preenchida.");
            else
                bd = new AcessoDados(caminho, senha);
            DataSet oData;
            string comando = "select * from Orclst where orclst_numero='" + TrataAspas(Orclst_numero) + "'";
            oData = bd.RetornaDataSet(comando);
            return oData;
        }
        /// <summary>
        /// Returns the greatest existing orclst_numero that starts with the given prefix, or a
        /// default built from the prefix when none exists; it does not add one to that value.
        /// </summary>
        public string UltimoCodigo(string prefixo)
        {
            // Fallback when no row matches: prefix XY gives XY0000.
            string retorno = prefixo + "0000";
            // Only an exact empty string is rejected. A null prefix passes, makes the fallback
            // 0000 and turns the filter into like '%', which matches every row.
            if (prefixo == string.Empty)
                throw new Exception("Informe a chave do registro a ser pesquisado.");
            else
                bd = new AcessoDados(caminho, senha);
            // top 1 with a descending sort picks the greatest key compared as text, not as a
            // number: AB0012 beats AB0009, but with unequal widths AB99 would beat AB100.
            string sql = "SELECT top 1 orclst_numero FROM Orclst WHERE orclst_numero like '" + TrataAspas(prefixo) + "%' order by orclst_numero desc";
            OleDbDataReader oDr;


            try
            {
                // Opened explicitly for the reader, as in Pesquisar.
                bd.AbreConexao();
                oDr = bd.ExecutarDataReader(sql);
                if (oDr.HasRows == true)
                {
                    oDr.Read();
                    // The found key replaces the fallback whole, prefix included.
                    retorno =          oDr["orclst_numero"].ToString();

                }
                // Reached only when no exception occurs, like the reader cleanup after the catch.
                bd.FechaConexao();
            }
            catch (Exception oErro)
            {
                throw new Exception(oErro.ToString());
            }
            oDr.Close();
            oDr.Dispose();
            return retorno;
        }

        /// <summary>
        /// Doubles each single quote so the value can sit inside a quoted SQL literal, so O'Brien
        /// becomes O''Brien; null stays null, which the callers' concatenation then writes as an
        /// empty literal.
        /// </summary>
        private static string TrataAspas(string valor)
        {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Returns true as soon as any listed check finds an empty or zero value, and false when
        /// none does; the || chain stops at the first true check.
        /// </summary>
        private bool ValidaCamposObrigatorios()
        {
            // Integer fields count as missing when zero, strings when empty after Trim, and any
            // null string property reached by the chain throws NullReferenceException from Trim
            // instead of returning.
            if (

            (Orclst_numero.Trim() == String.Empty) ||
            (Orclst_status == 0) ||
            (Orclst_cadastro.ToString().Trim() == String.Empty) ||
            (Orclst_emissao.ToString().Trim() == String.Empty) ||
            (Orclst_contato.Trim() == String.Empty) ||
            (Orclst_loja.Trim() == String.Empty) ||
            (Orclst_municipio.Trim() == String.Empty) ||
            (Orclst_uf.Trim() == String.Empty) ||
            (Orclst_area == 0) ||
            (Orclst_planta.Trim() == String.Empty) ||
            (Orclst_corte.Trim() == String.Empty) ||
            (Orclst_orcamento.Trim() == String.Empty) ||
            (Orclst_nr_orc_vnd.Trim() == String.Empty) ||
            (Orclst_lista.Trim() == String.Empty) ||
            (Orclst_revisao.Trim() == String.Empty) ||
            (Orclst_total.ToString().Trim() == String.Empty) ||
            (Orclst_nova_reforma.Trim() == String.Empty) ||
            (Orclst_versao_dat.Trim() == String.Empty) ||
            (Orclst_cli_codigo == 0) ||
            (Orclst_cli_nome.Trim() == String.Empty) ||
            (Orclst_cli_cgc_cpf.Trim() == String.Empty) ||
            (Orclst_cli_end_especie.Trim() == String.Empty) ||
            (Orclst_cli_end_endereco.Trim() == String.Empty) ||
            (Orclst_cli_end_numero.Trim() == String.Empty) ||
            (Orclst_cli_end_bairro.Trim() == String.Empty) ||
            (Orclst_cli_end_cep.Trim() == String.Empty) ||
            (Orclst_cli_end_complemento.Trim() == String.Empty) ||
            (Orclst_cli_bmp.Trim() == String.Empty) ||
            (Orclst_data_status.ToString().Trim() == String.Empty) ||
            (Orclst_revisao_orc.Trim() == String.Empty) ||
            (Orclst_temperatura == 0) ||
            (Orclst_motivo.Trim() == String.Empty) ||
            (Orclst_caminho_dwg.Trim() == String.Empty) ||
            (Orclst_pedido.Trim() == String.Empty) ||
            (Orclst_pedido_data.ToString().Trim() == String.Empty) ||
            (Orclst_pedido_usuario.Trim() == String.Empty) ||
            (Orclst_dataImportacao.ToString().Trim() == String.Empty) ||
            (Orclst_email.ToString().Trim() == String.Empty) ||
            (Orclst_data_email.ToString().Trim() == String.Empty) ||
            (Orclst_opcao_comissao.Trim() == String.Empty) ||
            (OrcLst_EmUsoPor.Trim() == String.Empty) ||
            (OrcLst_Computador.Trim() == String.Empty) ||
            (BANDEIRA.Trim() == String.Empty) ||
            (ORCLSTDATAULTATUALIZACAO.ToString().Trim() == String.Empty) ||
            (ORCLSTDATAFATURAMENTO.ToString().Trim() == String.Empty) ||
            (COMISSAO_FATOR.ToString().Trim() == String.Empty) ||
            (ORCLST_REFERENCIA.Trim() == String.Empty) ||
            (ORCLST_TOTAL1.ToString().Trim() == String.Empty) ||
            (ORCLST_TOTAL2.ToString().Trim() == String.Empty) ||
            (ORCLSTDATAENTREGA.ToString().Trim() == String.Empty) ||
            (ORCLST_IMPORTACAO_LISTA.ToString().Trim() == String.Empty) ||
            (ORCLST_GERENTE.Trim() == String.Empty) ||
            (ORCLST_VENDEDOR.Trim() == String.Empty) ||
            (ORCLST_PROJETISTA.Trim() == String.Empty) ||
            (ORCLST_ORCAMENTISTA.Trim() == String.Empty)
			)
                return true;
            else
                return false;
        }
    }
}
