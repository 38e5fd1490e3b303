/*
 * Maps one ORCCAB table row onto a set of properties and moves that row to and from the database
 * through CamadaAcessoDados.AcessoDados, building each SQL statement as a string. Callers fill the
 * properties and call Inserir or Alterar, or they call Pesquisar to load the properties from the
 * first row that an unfiltered query returns. Alterar, Excluir and DadosByChave choose their rows
 * by BANDEIRA, a column that Inserir itself never writes. Each data method creates a new
 * AcessoDados from the path given to the constructor, runs one statement, and rewraps any failure
 * in a plain Exception that carries the original's full text. AlterarCliente may first create a
 * client record through MobUsuario.BusPescab, and ValidaCamposObrigatorios must pass before
 * Inserir or Alterar touch the database.
 */
using System;

namespace ZALNONO.Orcamentos {
    public class BusOrcCab : IDisposable, IBLLWBC {
        /// <summary>
        /// The path passed as the second argument to every AcessoDados this class creates. It stays
        /// empty when the parameterless constructor is used, and that empty path is then what each
        /// data method hands to AcessoDados.
        /// </summary>
        private string caminho = "";

        /// <summary>
        /// Each data method replaces this with a new AcessoDados at its start, so no connection or
        /// command state carries over from one call to the next. Pesquisar is the only method here
        /// that opens and closes the connection itself.
        /// </summary>
        private CamadaAcessoDados.AcessoDados bd;

        /// <summary>
        /// Dispose(bool) sets this on every run and reads it first, so it can tell a first call
        /// from a repeat.
        /// </summary>
        private bool disposed = false;
        /// <summary>
        /// Result of the last Pesquisar. It is true once a row was found and false when the query
        /// returned none. It is also false before any Pesquisar, because it is only written there.
        /// </summary>
        private bool obteveRetorno = false;

        /// <summary>
        /// Row key for this class. Alterar, Excluir and DadosByChave match rows on it, Pesquisar
        /// loads it, and AlterarProjeto writes it. Inserir leaves it out of its column list.
        /// </summary>
        private string bANDEIRA;

        /// <summary>
        /// The only column that Pesquisar reads through decimal.TryParse instead of an empty-text
        /// guard.
        /// </summary>
        private decimal? cOMISSAO_FATOR;

        private string grupoImpostos;

        private decimal? orccab_Area;

        private bool orccab_bloqueado;

        private bool orccab_bloquear_icad;

        private DateTime? orccab_Cadastro;

        private string orccab_caminho_dwg;

        private string orccab_chave;

        private string orccab_cliente_bmp;

        private string orccab_cliente_CGC_cpf;

        /// <summary>
        /// Nullable so that AlterarCliente can tell an unset client from a set one. A null value
        /// prints as an empty string, and Inserir and Alterar then write it as ''.
        /// </summary>
        private int? orccab_cliente_Codigo;

        private string orccab_cliente_end_bairro;

        private string orccab_cliente_end_cep;

        private string orccab_cliente_end_complemento;

        private string orccab_cliente_end_endereco;

        private string orccab_cliente_end_especie;

        private string orccab_cliente_end_numero;

        private string orccab_cliente_Nome;

        private string orccab_contato;

        private string oRCCAB_CONTATO_EMAIL;

        private DateTime? orcCab_data_email;

        private DateTime? orccab_Data_preco_Cor;

        private DateTime? orccab_Data_Status;

        private decimal? orccab_desconto_valor;

        private decimal? orcCab_Diferenca;

        private decimal? orccab_diferenca_valor;

        private bool orcCab_email;

        private DateTime? orccab_emissao;

        private decimal? orccab_encargos_perc;

        private decimal? orccab_encargos_valor;

        private string orccab_fax;

        private string orccab_fone;

        private decimal? orccab_frete_valor;

        private decimal? orcCab_FRETE1;

        private string orccab_gerente;

        private string orccab_ie_rg;

        private decimal? orccab_ipi_valor;

        private string orccab_Lista;

        private string orccab_loja;

        private decimal? orcCab_Montagem;

        private string orccab_motivo;

        private string orccab_municipio;

        private string orccab_nova_reforma;

        private string orccab_nr_orc_vnd;

        private string orccab_opcao_comissao;

        private string orccab_opcao_resumo;

        private string orccab_orcamentista;

        private string orccab_pedido;

        private DateTime? orccab_Pedido_Data;

        private string orccab_Pedido_Usuario;

        private decimal? orcCab_Preco_lista_Sem;

        private string orccab_projetista;

        private string orccab_ramo;

        private string oRCCAB_REFERENCIA;

        private string orccab_revisao;

        private string orccab_revisao_orc;

        /// <summary>
        /// ValidaCamposObrigatorios rejects a zero here but lets null through, because comparing a
        /// null int? with != 0 yields true.
        /// </summary>
        private int? orccab_Status;

        private string orccab_suframa;

        private int? orccab_Temperatura;

        private decimal? orccab_total;

        private decimal? orccab_total_geral;

        private decimal? oRCCAB_TOTAL1;

        private decimal? oRCCAB_TOTAL2;

        private string orccab_UF;

        private string orccab_vendedor;

        private string orccab_versao_dat;

        private int? oRCCAB_VINCULAR;

        private DateTime? oRCCABDATAENTREGA;

        private DateTime? oRCCABDATAFATURAMENTO;

        private DateTime? oRCCABDATAULTATUALIZACAO;

        /// <summary>
        /// Pesquisar converts this flag without the empty-text guard that the other bool columns
        /// get.
        /// </summary>
        private bool orccabFlagImpostos;

        private decimal? orcCabPrecoLista;

        private string orccabTextoProposta;

        /// <summary>
        /// The six VALORFINAL, six TROCARFINAL and six VALORBASE fields below form numbered groups.
        /// Inserir, Alterar and Pesquisar handle indexes 1 to 6 of each group in the same order.
        /// The TROCARFINAL flags go into SQL as bare True or False, and the other two groups go in
        /// as quoted text.
        /// </summary>
        private decimal? oRCCABVALORFINAL1;

        private decimal? oRCCABVALORFINAL2;

        private decimal? oRCCABVALORFINAL3;

        private decimal? oRCCABVALORFINAL4;

        private decimal? oRCCABVALORFINAL5;

        private decimal? oRCCABVALORFINAL6;

        private bool oRCCABTROCARFINAL1;

        private bool oRCCABTROCARFINAL2;

        private bool oRCCABTROCARFINAL3;

        private bool oRCCABTROCARFINAL4;

        private bool oRCCABTROCARFINAL5;

        private bool oRCCABTROCARFINAL6;

        private decimal? oRCCABVALORBASE1;

        private decimal? oRCCABVALORBASE2;

        private decimal? oRCCABVALORBASE3;

        private decimal? oRCCABVALORBASE4;

        private decimal? oRCCABVALORBASE5;

        private decimal? oRCCABVALORBASE6;

        private string pAISCODIGO;

        private string pgtCabCodigo;

        /// <summary>
        /// Counted among the int? fields that ValidaCamposObrigatorios checks only against zero.
        /// </summary>
        private int? qtdeAlteradas;

        private string tipoVenda;

        /// <summary>
        /// Leaves caminho empty, so every later AcessoDados receives an empty path.
        /// </summary>
        public BusOrcCab() {
        }

        /// <summary>
        /// caminhoBD is stored as given and read by every data method. It cannot be changed after
        /// construction, because no setter exposes it.
        /// </summary>
        public BusOrcCab(string caminhoBD) {
            this.caminho = caminhoBD;
        }

        /// <summary>
        /// Runs only when Dispose() was never called, because Dispose() suppresses finalization for
        /// this object.
        /// </summary>
        ~BusOrcCab() {
            Dispose(false);
        }

        /// <summary>
        /// Runs the shared cleanup with disposing set to true, then tells the garbage collector to
        /// skip the finalizer so the cleanup is not repeated.
        /// </summary>
        public void Dispose() {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Sets disposed to true whether or not the object was already disposed. A repeat call
        /// therefore finds the flag set and skips the inner block.
        /// </summary>
        private void Dispose(bool disposing) {
            if (!this.disposed) {
                if (disposing) {
                }
            }
            this.disposed = true;
        }

        /// <summary>
        /// Read-only view of obteveRetorno. Check it after Pesquisar before relying on the other
        /// properties, because a call that finds no row leaves all of them as they were.
        /// </summary>
        public bool ObteveRetorno {
            get {
                return this.obteveRetorno;
            }
        }

        public string BANDEIRA {
            get {
                return this.bANDEIRA;
            }
            set {
                this.bANDEIRA = value;
            }
        }

        /// <summary>
        /// Inserir and Alterar write this through ToString, which uses the current culture's
        /// decimal separator. Pesquisar reads it back only when its text parses as a decimal.
        /// </summary>
        public decimal? COMISSAO_FATOR {
            get {
                return this.cOMISSAO_FATOR;
            }
            set {
                this.cOMISSAO_FATOR = value;
            }
        }

        public string GrupoImpostos {
            get {
                return this.grupoImpostos;
            }
            set {
                this.grupoImpostos = value;
            }
        }

        public decimal? Orccab_Area {
            get {
                return this.orccab_Area;
            }
            set {
                this.orccab_Area = value;
            }
        }

        /// <summary>
        /// Inserir, Alterar and AlterarCliente append this unquoted as True or False. It is one of
        /// the bools that always pass ValidaCamposObrigatorios.
        /// </summary>
        public bool Orccab_bloqueado {
            get {
                return this.orccab_bloqueado;
            }
            set {
                this.orccab_bloqueado = value;
            }
        }

        public bool Orccab_bloquear_icad {
            get {
                return this.orccab_bloquear_icad;
            }
            set {
                this.orccab_bloquear_icad = value;
            }
        }

        public DateTime? Orccab_Cadastro {
            get {
                return this.orccab_Cadastro;
            }
            set {
                this.orccab_Cadastro = value;
            }
        }

        public string Orccab_caminho_dwg {
            get {
                return this.orccab_caminho_dwg;
            }
            set {
                this.orccab_caminho_dwg = value;
            }
        }

        public string Orccab_chave {
            get {
                return this.orccab_chave;
            }
            set {
                this.orccab_chave = value;
            }
        }

        public string Orccab_cliente_bmp {
            get {
                return this.orccab_cliente_bmp;
            }
            set {
                this.orccab_cliente_bmp = value;
            }
        }

        public string Orccab_cliente_CGC_cpf {
            get {
                return this.orccab_cliente_CGC_cpf;
            }
            set {
                this.orccab_cliente_CGC_cpf = value;
            }
        }

        public int? Orccab_cliente_Codigo {
            get {
                return this.orccab_cliente_Codigo;
            }
            set {
                this.orccab_cliente_Codigo = value;
            }
        }

        public string Orccab_cliente_end_bairro {
            get {
                return this.orccab_cliente_end_bairro;
            }
            set {
                this.orccab_cliente_end_bairro = value;
            }
        }

        public string Orccab_cliente_end_cep {
            get {
                return this.orccab_cliente_end_cep;
            }
            set {
                this.orccab_cliente_end_cep = value;
            }
        }

        public string Orccab_cliente_end_complemento {
            get {
                return this.orccab_cliente_end_complemento;
            }
            set {
                this.orccab_cliente_end_complemento = value;
            }
        }

        public string Orccab_cliente_end_endereco {
            get {
                return this.orccab_cliente_end_endereco;
            }
            set {
                this.orccab_cliente_end_endereco = value;
            }
        }

        public string Orccab_cliente_end_especie {
            get {
                return this.orccab_cliente_end_especie;
            }
            set {
                this.orccab_cliente_end_especie = value;
            }
        }

        public string Orccab_cliente_end_numero {
            get {
                return this.orccab_cliente_end_numero;
            }
            set {
                this.orccab_cliente_end_numero = value;
            }
        }

        public string Orccab_cliente_Nome {
            get {
                return this.orccab_cliente_Nome;
            }
            set {
                this.orccab_cliente_Nome = value;
            }
        }

        public string Orccab_contato {
            get {
                return this.orccab_contato;
            }
            set {
                this.orccab_contato = value;
            }
        }

        public string ORCCAB_CONTATO_EMAIL {
            get {
                return this.oRCCAB_CONTATO_EMAIL;
            }
            set {
                this.oRCCAB_CONTATO_EMAIL = value;
            }
        }

        public DateTime? OrcCab_data_email {
            get {
                return this.orcCab_data_email;
            }
            set {
                this.orcCab_data_email = value;
            }
        }

        public DateTime? Orccab_Data_preco_Cor {
            get {
                return this.orccab_Data_preco_Cor;
            }
            set {
                this.orccab_Data_preco_Cor = value;
            }
        }

        public DateTime? Orccab_Data_Status {
            get {
                return this.orccab_Data_Status;
            }
            set {
                this.orccab_Data_Status = value;
            }
        }

        public decimal? Orccab_desconto_valor {
            get {
                return this.orccab_desconto_valor;
            }
            set {
                this.orccab_desconto_valor = value;
            }
        }

        public decimal? OrcCab_Diferenca {
            get {
                return this.orcCab_Diferenca;
            }
            set {
                this.orcCab_Diferenca = value;
            }
        }

        public decimal? Orccab_diferenca_valor {
            get {
                return this.orccab_diferenca_valor;
            }
            set {
                this.orccab_diferenca_valor = value;
            }
        }

        public bool OrcCab_email {
            get {
                return this.orcCab_email;
            }
            set {
                this.orcCab_email = value;
            }
        }

        public DateTime? Orccab_emissao {
            get {
                return this.orccab_emissao;
            }
            set {
                this.orccab_emissao = value;
            }
        }

        public decimal? Orccab_encargos_perc {
            get {
                return this.orccab_encargos_perc;
            }
            set {
                this.orccab_encargos_perc = value;
            }
        }

        public decimal? Orccab_encargos_valor {
            get {
                return this.orccab_encargos_valor;
            }
            set {
                this.orccab_encargos_valor = value;
            }
        }

        public string Orccab_fax {
            get {
                return this.orccab_fax;
            }
            set {
                this.orccab_fax = value;
            }
        }

        public string Orccab_fone {
            get {
                return this.orccab_fone;
            }
            set {
                this.orccab_fone = value;
            }
        }

        public decimal? Orccab_frete_valor {
            get {
                return this.orccab_frete_valor;
            }
            set {
                this.orccab_frete_valor = value;
            }
        }

        public decimal? OrcCab_FRETE1 {
            get {
                return this.orcCab_FRETE1;
            }
            set {
                this.orcCab_FRETE1 = value;
            }
        }

        public string Orccab_gerente {
            get {
                return this.orccab_gerente;
            }
            set {
                this.orccab_gerente = value;
            }
        }

        public string Orccab_ie_rg {
            get {
                return this.orccab_ie_rg;
            }
            set {
                this.orccab_ie_rg = value;
            }
        }

        public decimal? Orccab_ipi_valor {
            get {
                return this.orccab_ipi_valor;
            }
            set {
                this.orccab_ipi_valor = value;
            }
        }

        public string Orccab_Lista {
            get {
                return this.orccab_Lista;
            }
            set {
                this.orccab_Lista = value;
            }
        }

        public string Orccab_loja {
            get {
                return this.orccab_loja;
            }
            set {
                this.orccab_loja = value;
            }
        }

        public decimal? OrcCab_Montagem {
            get {
                return this.orcCab_Montagem;
            }
            set {
                this.orcCab_Montagem = value;
            }
        }

        public string Orccab_motivo {
            get {
                return this.orccab_motivo;
            }
            set {
                this.orccab_motivo = value;
            }
        }

        public string Orccab_municipio {
            get {
                return this.orccab_municipio;
            }
            set {
                this.orccab_municipio = value;
            }
        }

        public string Orccab_nova_reforma {
            get {
                return this.orccab_nova_reforma;
            }
            set {
                this.orccab_nova_reforma = value;
            }
        }

        public string Orccab_nr_orc_vnd {
            get {
                return this.orccab_nr_orc_vnd;
            }
            set {
                this.orccab_nr_orc_vnd = value;
            }
        }

        public string Orccab_opcao_comissao {
            get {
                return this.orccab_opcao_comissao;
            }
            set {
                this.orccab_opcao_comissao = value;
            }
        }

        public string Orccab_opcao_resumo {
            get {
                return this.orccab_opcao_resumo;
            }
            set {
                this.orccab_opcao_resumo = value;
            }
        }

        public string Orccab_orcamentista {
            get {
                return this.orccab_orcamentista;
            }
            set {
                this.orccab_orcamentista = value;
            }
        }

        public string Orccab_pedido {
            get {
                return this.orccab_pedido;
            }
            set {
                this.orccab_pedido = value;
            }
        }

        public DateTime? Orccab_Pedido_Data {
            get {
                return this.orccab_Pedido_Data;
            }
            set {
                this.orccab_Pedido_Data = value;
            }
        }

        public string Orccab_Pedido_Usuario {
            get {
                return this.orccab_Pedido_Usuario;
            }
            set {
                this.orccab_Pedido_Usuario = value;
            }
        }

        public decimal? OrcCab_Preco_lista_Sem {
            get {
                return this.orcCab_Preco_lista_Sem;
            }
            set {
                this.orcCab_Preco_lista_Sem = value;
            }
        }

        public string Orccab_projetista {
            get {
                return this.orccab_projetista;
            }
            set {
                this.orccab_projetista = value;
            }
        }

        public string Orccab_ramo {
            get {
                return this.orccab_ramo;
            }
            set {
                this.orccab_ramo = value;
            }
        }

        public string ORCCAB_REFERENCIA {
            get {
                return this.oRCCAB_REFERENCIA;
            }
            set {
                this.oRCCAB_REFERENCIA = value;
            }
        }

        public string Orccab_revisao {
            get {
                return this.orccab_revisao;
            }
            set {
                this.orccab_revisao = value;
            }
        }

        public string Orccab_revisao_orc {
            get {
                return this.orccab_revisao_orc;
            }
            set {
                this.orccab_revisao_orc = value;
            }
        }

        /// <summary>
        /// Not every write path includes this. AlterarProjeto adds it only when it has a value,
        /// while Inserir and Alterar always write it, as '' when null.
        /// </summary>
        public int? Orccab_Status {
            get {
                return this.orccab_Status;
            }
            set {
                this.orccab_Status = value;
            }
        }

        public string Orccab_suframa {
            get {
                return this.orccab_suframa;
            }
            set {
                this.orccab_suframa = value;
            }
        }

        public int? Orccab_Temperatura {
            get {
                return this.orccab_Temperatura;
            }
            set {
                this.orccab_Temperatura = value;
            }
        }

        public decimal? Orccab_total {
            get {
                return this.orccab_total;
            }
            set {
                this.orccab_total = value;
            }
        }

        public decimal? Orccab_total_geral {
            get {
                return this.orccab_total_geral;
            }
            set {
                this.orccab_total_geral = value;
            }
        }

        public decimal? ORCCAB_TOTAL1 {
            get {
                return this.oRCCAB_TOTAL1;
            }
            set {
                this.oRCCAB_TOTAL1 = value;
            }
        }

        public decimal? ORCCAB_TOTAL2 {
            get {
                return this.oRCCAB_TOTAL2;
            }
            set {
                this.oRCCAB_TOTAL2 = value;
            }
        }

        public string Orccab_UF {
            get {
                return this.orccab_UF;
            }
            set {
                this.orccab_UF = value;
            }
        }

        public string Orccab_vendedor {
            get {
                return this.orccab_vendedor;
            }
            set {
                this.orccab_vendedor = value;
            }
        }

        public string Orccab_versao_dat {
            get {
                return this.orccab_versao_dat;
            }
            set {
                this.orccab_versao_dat = value;
            }
        }

        public int? ORCCAB_VINCULAR {
            get {
                return this.oRCCAB_VINCULAR;
            }
            set {
                this.oRCCAB_VINCULAR = value;
            }
        }

        public DateTime? ORCCABDATAENTREGA {
            get {
                return this.oRCCABDATAENTREGA;
            }
            set {
                this.oRCCABDATAENTREGA = value;
            }
        }

        public DateTime? ORCCABDATAFATURAMENTO {
            get {
                return this.oRCCABDATAFATURAMENTO;
            }
            set {
                this.oRCCABDATAFATURAMENTO = value;
            }
        }

        public DateTime? ORCCABDATAULTATUALIZACAO {
            get {
                return this.oRCCABDATAULTATUALIZACAO;
            }
            set {
                this.oRCCABDATAULTATUALIZACAO = value;
            }
        }

        public bool OrccabFlagImpostos {
            get {
                return this.orccabFlagImpostos;
            }
            set {
                this.orccabFlagImpostos = value;
            }
        }

        public decimal? OrcCabPrecoLista {
            get {
                return this.orcCabPrecoLista;
            }
            set {
                this.orcCabPrecoLista = value;
            }
        }

        public string OrccabTextoProposta {
            get {
                return this.orccabTextoProposta;
            }
            set {
                this.orccabTextoProposta = value;
            }
        }

        public decimal? ORCCABVALORFINAL1 {
            get {
                return this.oRCCABVALORFINAL1;
            }
            set {
                this.oRCCABVALORFINAL1 = value;
            }
        }

        public decimal? ORCCABVALORFINAL2 {
            get {
                return this.oRCCABVALORFINAL2;
            }
            set {
                this.oRCCABVALORFINAL2 = value;
            }
        }

        public decimal? ORCCABVALORFINAL3 {
            get {
                return this.oRCCABVALORFINAL3;
            }
            set {
                this.oRCCABVALORFINAL3 = value;
            }
        }

        public decimal? ORCCABVALORFINAL4 {
            get {
                return this.oRCCABVALORFINAL4;
            }
            set {
                this.oRCCABVALORFINAL4 = value;
            }
        }

        public decimal? ORCCABVALORFINAL5 {
            get {
                return this.oRCCABVALORFINAL5;
            }
            set {
                this.oRCCABVALORFINAL5 = value;
            }
        }

        public decimal? ORCCABVALORFINAL6 {
            get {
                return this.oRCCABVALORFINAL6;
            }
            set {
                this.oRCCABVALORFINAL6 = value;
            }
        }

        public bool ORCCABTROCARFINAL1 {
            get {
                return this.oRCCABTROCARFINAL1;
            }
            set {
                this.oRCCABTROCARFINAL1 = value;
            }
        }

        public bool ORCCABTROCARFINAL2 {
            get {
                return this.oRCCABTROCARFINAL2;
            }
            set {
                this.oRCCABTROCARFINAL2 = value;
            }
        }

        public bool ORCCABTROCARFINAL3 {
            get {
                return this.oRCCABTROCARFINAL3;
            }
            set {
                this.oRCCABTROCARFINAL3 = value;
            }
        }

        public bool ORCCABTROCARFINAL4 {
            get {
                return this.oRCCABTROCARFINAL4;
            }
            set {
                this.oRCCABTROCARFINAL4 = value;
            }
        }

        public bool ORCCABTROCARFINAL5 {
            get {
                return this.oRCCABTROCARFINAL5;
            }
            set {
                this.oRCCABTROCARFINAL5 = value;
            }
        }

        public bool ORCCABTROCARFINAL6 {
            get {
                return this.oRCCABTROCARFINAL6;
            }
            set {
                this.oRCCABTROCARFINAL6 = value;
            }
        }

        public decimal? ORCCABVALORBASE1 {
            get {
                return this.oRCCABVALORBASE1;
            }
            set {
                this.oRCCABVALORBASE1 = value;
            }
        }

        public decimal? ORCCABVALORBASE2 {
            get {
                return this.oRCCABVALORBASE2;
            }
            set {
                this.oRCCABVALORBASE2 = value;
            }
        }

        public decimal? ORCCABVALORBASE3 {
            get {
                return this.oRCCABVALORBASE3;
            }
            set {
                this.oRCCABVALORBASE3 = value;
            }
        }

        public decimal? ORCCABVALORBASE4 {
            get {
                return this.oRCCABVALORBASE4;
            }
            set {
                this.oRCCABVALORBASE4 = value;
            }
        }

        public decimal? ORCCABVALORBASE5 {
            get {
                return this.oRCCABVALORBASE5;
            }
            set {
                this.oRCCABVALORBASE5 = value;
            }
        }

        public decimal? ORCCABVALORBASE6 {
            get {
                return this.oRCCABVALORBASE6;
            }
            set {
                this.oRCCABVALORBASE6 = value;
            }
        }

        public string PAISCODIGO {
            get {
                return this.pAISCODIGO;
            }
            set {
                this.pAISCODIGO = value;
            }
        }

        public string PgtCabCodigo {
            get {
                return this.pgtCabCodigo;
            }
            set {
                this.pgtCabCodigo = value;
            }
        }

        public int? QtdeAlteradas {
            get {
                return this.qtdeAlteradas;
            }
            set {
                this.qtdeAlteradas = value;
            }
        }

        public string TipoVenda {
            get {
                return this.tipoVenda;
            }
            set {
                this.tipoVenda = value;
            }
        }

        /// <summary>
        /// Doubles each single quote so the text can sit inside a quoted SQL literal: d'Água
        /// becomes d''Água. Null stays null, and string concatenation turns null into nothing, so a
        /// null property is written as ''.
        /// </summary>
        private static string TratarAspas(string valor) {
            return valor == null ? null : valor.Replace("'", "''");
        }

        /// <summary>
        /// Adds one ORCCAB row from the current property values after ValidaCamposObrigatorios
        /// passes. The column list and the value list are positional, so any column that is added
        /// or moved must change in both at the same position, and also in Alterar and Pesquisar.
        /// </summary>
        public void Inserir() {
            // ValidaCamposObrigatorios returns true when something is missing, so true here means
            // the call is rejected. Exceptions thrown inside it, such as Trim on a null string
            // property, come out unwrapped because they occur before the try.
            if (this.ValidaCamposObrigatorios()) {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }
            // Created only after validation passes, so a rejected call neither touches the
            // database nor replaces bd.
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            // String values go through TratarAspas and sit inside quotes. Nullable numbers and
            // dates also sit inside quotes via ToString, which gives an empty string for null and
            // follows the current culture: 1234.5 prints as '1234,5' under a comma-decimal culture
            // and as '1234.5' under a point-decimal one. Dates use that culture's general date and
            // time format. Bool properties are appended unquoted as True or False.
            var cmd = "insert into ORCCAB(COMISSAO_FATOR, GrupoImpostos, orccab_Area, orccab_bloqueado, orccab_bloquear_icad, orccab_Cadastro, orccab_caminho_dwg, orccab_chave, orccab_cliente_bmp, orccab_cliente_CGC_cpf, orccab_cliente_Codigo, orccab_cliente_end_bairro, orccab_cliente_end_cep, orccab_cliente_end_complemento, orccab_cliente_end_endereco, orccab_cliente_end_especie, orccab_cliente_end_numero, orccab_cliente_Nome, orccab_contato, ORCCAB_CONTATO_EMAIL, OrcCab_data_email, orccab_Data_preco_Cor, orccab_Data_Status, orccab_desconto_valor, OrcCab_Diferenca, orccab_diferenca_valor, OrcCab_email, orccab_emissao, orccab_encargos_perc, orccab_encargos_valor, orccab_fax, orccab_fone, orccab_frete_valor, OrcCab_FRETE1, orccab_gerente, orccab_ie_rg, orccab_ipi_valor, orccab_Lista, orccab_loja, OrcCab_Montagem, orccab_motivo, orccab_municipio, orccab_nova_reforma, orccab_nr_orc_vnd, orccab_opcao_comissao, orccab_opcao_resumo, orccab_orcamentista, orccab_pedido, orccab_Pedido_Data, orccab_Pedido_Usuario, OrcCab_Preco_lista_Sem, orccab_projetista, orccab_ramo, ORCCAB_REFERENCIA, orccab_revisao, orccab_revisao_orc, orccab_Status, orccab_suframa, orccab_Temperatura, orccab_total, orccab_total_geral, ORCCAB_TOTAL1, ORCCAB_TOTAL2, orccab_UF, orccab_vendedor, orccab_versao_dat, ORCCAB_VINCULAR, ORCCABDATAENTREGA, ORCCABDATAFATURAMENTO, ORCCABDATAULTATUALIZACAO, OrccabFlagImpostos, OrcCabPrecoLista, OrccabTextoProposta, ORCCABVALORFINAL1, ORCCABVALORFINAL2, ORCCABVALORFINAL3, ORCCABVALORFINAL4, ORCCABVALORFINAL5, ORCCABVALORFINAL6, ORCCABTROCARFINAL1, ORCCABTROCARFINAL2, ORCCABTROCARFINAL3, ORCCABTROCARFINAL4, ORCCABTROCARFINAL5, ORCCABTROCARFINAL6, ORCCABVALORBASE1, ORCCABVALORBASE2, ORCCABVALORBASE3, ORCCABVALORBASE4, ORCCABVALORBASE5, ORCCABVALORBASE6, PAISCODIGO, PgtCabCodigo, QtdeAlteradas, TipoVenda) " +
                               "values('" + this.COMISSAO_FATOR.ToString() + "','" + TratarAspas(this.GrupoImpostos) + "','" + this.Orccab_Area.ToString() + "'," + this.Orccab_bloqueado + "," + this.Orccab_bloquear_icad + ",'" + this.Orccab_Cadastro.ToString() + "','" + TratarAspas(this.Orccab_caminho_dwg) + "','" + TratarAspas(this.Orccab_chave) + "','" + TratarAspas(this.Orccab_cliente_bmp) + "','" + TratarAspas(this.Orccab_cliente_CGC_cpf) + "','" + this.Orccab_cliente_Codigo.ToString() + "','" + TratarAspas(this.Orccab_cliente_end_bairro) + "','" + TratarAspas(this.Orccab_cliente_end_cep) + "','" + TratarAspas(this.Orccab_cliente_end_complemento) + "','" + TratarAspas(this.Orccab_cliente_end_endereco) + "','" + TratarAspas(this.Orccab_cliente_end_especie) + "','" + TratarAspas(this.Orccab_cliente_end_numero) + "','" + TratarAspas(this.Orccab_cliente_Nome) + "','" + TratarAspas(this.Orccab_contato) + "','" + TratarAspas(this.ORCCAB_CONTATO_EMAIL) + "','" + this.OrcCab_data_email.ToString() + "','" + this.Orccab_Data_preco_Cor.ToString() + "','" + this.Orccab_Data_Status.ToString() + "','" + this.Orccab_desconto_valor.ToString() + "','" + this.OrcCab_Diferenca.ToString() + "','" + this.Orccab_diferenca_valor.ToString() + "'," + this.OrcCab_email + ",'" + this.Orccab_emissao.ToString() + "','" + this.Orccab_encargos_perc.ToString() + "','" + this.Orccab_encargos_valor.ToString() + "','" + TratarAspas(this.Orccab_fax) + "','" + TratarAspas(this.Orccab_fone) + "','" + this.Orccab_frete_valor.ToString() + "','" + this.OrcCab_FRETE1.ToString() + "','" + TratarAspas(this.Orccab_gerente) + "','" + TratarAspas(this.Orccab_ie_rg) + "','" + this.Orccab_ipi_valor.ToString() + "','" + TratarAspas(this.Orccab_Lista) + "','" + TratarAspas(this.Orccab_loja) + "','" + this.OrcCab_Montagem.ToString() + "','" + TratarAspas(this.Orccab_motivo) + "','" + TratarAspas(this.Orccab_municipio) + "','" + TratarAspas(this.Orccab_nova_reforma) + "','" + TratarAspas(this.Orccab_nr_orc_vnd) + "','" + TratarAspas(this.Orccab_opcao_comissao) + "','" + TratarAspas(this.Orccab_opcao_resumo) + "','" + TratarAspas(this.Orccab_orcamentista) + "','" + TratarAspas(this.Orccab_pedido) + "','" + this.Orccab_Pedido_Data.ToString() + "','" + TratarAspas(this.Orccab_Pedido_Usuario) + "','" + this.OrcCab_Preco_lista_Sem.ToString() + "','" + TratarAspas(this.Orccab_projetista) + "','" + TratarAspas(this.Orccab_ramo) + "','" + TratarAspas(this.ORCCAB_REFERENCIA) + "','" + TratarAspas(this.Orccab_revisao) + "','" + TratarAspas(this.Orccab_revisao_orc) + "','" + this.Orccab_Status.ToString() + "','" + TratarAspas(this.Orccab_suframa) + "','" + this.Orccab_Temperatura.ToString() + "','" + this.Orccab_total.ToString() + "','" + this.Orccab_total_geral.ToString() + "','" + this.ORCCAB_TOTAL1.ToString() + "','" + this.ORCCAB_TOTAL2.ToString() + "','" + TratarAspas(this.Orccab_UF) + "','" + TratarAspas(this.Orccab_vendedor) + "','" + TratarAspas(this.Orccab_versao_dat) + "','" + this.ORCCAB_VINCULAR.ToString() + "','" + this.ORCCABDATAENTREGA.ToString() + "','" + this.ORCCABDATAFATURAMENTO.ToString() + "','" + this.ORCCABDATAULTATUALIZACAO.ToString() + "'," + this.OrccabFlagImpostos + ",'" + this.OrcCabPrecoLista.ToString() + "','" + TratarAspas(this.OrccabTextoProposta) + "','" + this.ORCCABVALORFINAL1.ToString() + "','" + this.ORCCABVALORFINAL2.ToString() + "','" + this.ORCCABVALORFINAL3.ToString() + "','" + this.ORCCABVALORFINAL4.ToString() + "','" + this.ORCCABVALORFINAL5.ToString() + "','" + this.ORCCABVALORFINAL6.ToString() + "'," + this.ORCCABTROCARFINAL1 + "," + this.ORCCABTROCARFINAL2 + "," + this.ORCCABTROCARFINAL3 + "," + this.ORCCABTROCARFINAL4 + "," + this.ORCCABTROCARFINAL5 + "," + this.ORCCABTROCARFINAL6 + ",'" + this.ORCCABVALORBASE1.ToString() + "','" + this.ORCCABVALORBASE2.ToString() + "','" + this.ORCCABVALORBASE3.ToString() + "','" + this.ORCCABVALORBASE4.ToString() + "','" + this.ORCCABVALORBASE5.ToString() + "','" + this.ORCCABVALORBASE6.ToString() + "','" + TratarAspas(this.PAISCODIGO) + "','" + TratarAspas(this.PgtCabCodigo) + "','" + this.QtdeAlteradas.ToString() + "','" + TratarAspas(this.TipoVenda) + "')";
            // Only the execution sits inside the try, so a failure while creating AcessoDados
            // reaches the caller unwrapped.
            try {
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                // The rewrap keeps the original type, message and stack trace only as text inside
                // the new message. Callers can therefore catch only Exception, not the data
                // provider's own exception type. The same pattern repeats in every data method
                // below.
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Overwrites every listed column of each row whose BANDEIRA equals the property, with the
        /// same validation, quoting and culture rules as Inserir. BANDEIRA itself is only matched
        /// and never changed. When no row matches, the statement changes nothing.
        /// </summary>
        public void Alterar() {
            if (this.ValidaCamposObrigatorios()) {
                throw new Exception("Há campos obrigatórios não preenchidos.");
            }
            // As in Inserir, the connection object is created only after validation, so a rejected
            // update never reaches the database.
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            // Each column=value pair mirrors one entry of the Inserir value list. A column added
            // to the table needs an entry here, in Inserir, and in Pesquisar to be read back.
            var cmd = "update ORCCAB set COMISSAO_FATOR='" + this.COMISSAO_FATOR.ToString() + "',GrupoImpostos='" + TratarAspas(this.GrupoImpostos) + "',orccab_Area='" + this.Orccab_Area.ToString() + "',orccab_bloqueado=" + this.Orccab_bloqueado + ",orccab_bloquear_icad=" + this.Orccab_bloquear_icad + ",orccab_Cadastro='" + this.Orccab_Cadastro.ToString() + "',orccab_caminho_dwg='" + TratarAspas(this.Orccab_caminho_dwg) + "',orccab_chave='" + TratarAspas(this.Orccab_chave) + "',orccab_cliente_bmp='" + TratarAspas(this.Orccab_cliente_bmp) + "',orccab_cliente_CGC_cpf='" + TratarAspas(this.Orccab_cliente_CGC_cpf) + "',orccab_cliente_Codigo='" + this.Orccab_cliente_Codigo.ToString() + "',orccab_cliente_end_bairro='" + TratarAspas(this.Orccab_cliente_end_bairro) + "',orccab_cliente_end_cep='" + TratarAspas(this.Orccab_cliente_end_cep) + "',orccab_cliente_end_complemento='" + TratarAspas(this.Orccab_cliente_end_complemento) + "',orccab_cliente_end_endereco='" + TratarAspas(this.Orccab_cliente_end_endereco) + "',orccab_cliente_end_especie='" + TratarAspas(this.Orccab_cliente_end_especie) + "',orccab_cliente_end_numero='" + TratarAspas(this.Orccab_cliente_end_numero) + "',orccab_cliente_Nome='" + TratarAspas(this.Orccab_cliente_Nome) + "',orccab_contato='" + TratarAspas(this.Orccab_contato) + "',ORCCAB_CONTATO_EMAIL='" + TratarAspas(this.ORCCAB_CONTATO_EMAIL) + "',OrcCab_data_email='" + this.OrcCab_data_email.ToString() + "',orccab_Data_preco_Cor='" + this.Orccab_Data_preco_Cor.ToString() + "',orccab_Data_Status='" + this.Orccab_Data_Status.ToString() + "',orccab_desconto_valor='" + this.Orccab_desconto_valor.ToString() + "',OrcCab_Diferenca='" + this.OrcCab_Diferenca.ToString() + "',orccab_diferenca_valor='" + this.Orccab_diferenca_valor.ToString() + "',OrcCab_email=" + this.OrcCab_email + ",orccab_emissao='" + this.Orccab_emissao.ToString() + "',orccab_encargos_perc='" + this.Orccab_encargos_perc.ToString() + "',orccab_encargos_valor='" + this.Orccab_encargos_valor.ToString() + "',orccab_fax='" + TratarAspas(this.Orccab_fax) + "',orccab_fone='" + TratarAspas(this.Orccab_fone) + "',orccab_frete_valor='" + this.Orccab_frete_valor.ToString() + "',OrcCab_FRETE1='" + this.OrcCab_FRETE1.ToString() + "',orccab_gerente='" + TratarAspas(this.Orccab_gerente) + "',orccab_ie_rg='" + TratarAspas(this.Orccab_ie_rg) + "',orccab_ipi_valor='" + this.Orccab_ipi_valor.ToString() + "',orccab_Lista='" + TratarAspas(this.Orccab_Lista) + "',orccab_loja='" + TratarAspas(this.Orccab_loja) + "',OrcCab_Montagem='" + this.OrcCab_Montagem.ToString() + "',orccab_motivo='" + TratarAspas(this.Orccab_motivo) + "',orccab_municipio='" + TratarAspas(this.Orccab_municipio) + "',orccab_nova_reforma='" + TratarAspas(this.Orccab_nova_reforma) + "',orccab_nr_orc_vnd='" + TratarAspas(this.Orccab_nr_orc_vnd) + "',orccab_opcao_comissao='" + TratarAspas(this.Orccab_opcao_comissao) + "',orccab_opcao_resumo='" + TratarAspas(this.Orccab_opcao_resumo) + "',orccab_orcamentista='" + TratarAspas(this.Orccab_orcamentista) + "',orccab_pedido='" + TratarAspas(this.Orccab_pedido) + "',orccab_Pedido_Data='" + this.Orccab_Pedido_Data.ToString() + "',orccab_Pedido_Usuario='" + TratarAspas(this.Orccab_Pedido_Usuario) + "',OrcCab_Preco_lista_Sem='" + this.OrcCab_Preco_lista_Sem.ToString() + "',orccab_projetista='" + TratarAspas(this.Orccab_projetista) + "',orccab_ramo='" + TratarAspas(this.Orccab_ramo) + "',ORCCAB_REFERENCIA='" + TratarAspas(this.ORCCAB_REFERENCIA) + "',orccab_revisao='" + TratarAspas(this.Orccab_revisao) + "',orccab_revisao_orc='" + TratarAspas(this.Orccab_revisao_orc) + "',orccab_Status='" + this.Orccab_Status.ToString() + "',orccab_suframa='" + TratarAspas(this.Orccab_suframa) + "',orccab_Temperatura='" + this.Orccab_Temperatura.ToString() + "',orccab_total='" + this.Orccab_total.ToString() + "',orccab_total_geral='" + this.Orccab_total_geral.ToString() + "',ORCCAB_TOTAL1='" + this.ORCCAB_TOTAL1.ToString() + "',ORCCAB_TOTAL2='" + this.ORCCAB_TOTAL2.ToString() + "',orccab_UF='" + TratarAspas(this.Orccab_UF) + "',orccab_vendedor='" + TratarAspas(this.Orccab_vendedor) + "',orccab_versao_dat='" + TratarAspas(this.Orccab_versao_dat) + "',ORCCAB_VINCULAR='" + this.ORCCAB_VINCULAR.ToString() + "',ORCCABDATAENTREGA='" + this.ORCCABDATAENTREGA.ToString() + "',ORCCABDATAFATURAMENTO='" + this.ORCCABDATAFATURAMENTO.ToString() + "',ORCCABDATAULTATUALIZACAO='" + this.ORCCABDATAULTATUALIZACAO.ToString() + "',OrccabFlagImpostos=" + this.OrccabFlagImpostos + ",OrcCabPrecoLista='" + this.OrcCabPrecoLista.ToString() + "',OrccabTextoProposta='" + TratarAspas(this.OrccabTextoProposta) + "',ORCCABVALORFINAL1='" + this.ORCCABVALORFINAL1.ToString() + "',ORCCABVALORFINAL2='" + this.ORCCABVALORFINAL2.ToString() + "',ORCCABVALORFINAL3='" + this.ORCCABVALORFINAL3.ToString() + "',ORCCABVALORFINAL4='" + this.ORCCABVALORFINAL4.ToString() + "',ORCCABVALORFINAL5='" + this.ORCCABVALORFINAL5.ToString() + "',ORCCABVALORFINAL6='" + this.ORCCABVALORFINAL6.ToString() + "',ORCCABTROCARFINAL1=" + this.ORCCABTROCARFINAL1 + ",ORCCABTROCARFINAL2=" + this.ORCCABTROCARFINAL2 + ",ORCCABTROCARFINAL3=" + this.ORCCABTROCARFINAL3 + ",ORCCABTROCARFINAL4=" + this.ORCCABTROCARFINAL4 + ",ORCCABTROCARFINAL5=" + this.ORCCABTROCARFINAL5 + ",ORCCABTROCARFINAL6=" + this.ORCCABTROCARFINAL6 + ",ORCCABVALORBASE1='" + this.ORCCABVALORBASE1.ToString() + "',ORCCABVALORBASE2='" + this.ORCCABVALORBASE2.ToString() + "',ORCCABVALORBASE3='" + this.ORCCABVALORBASE3.ToString() + "',ORCCABVALORBASE4='" + this.ORCCABVALORBASE4.ToString() + "',ORCCABVALORBASE5='" + this.ORCCABVALORBASE5.ToString() + "',ORCCABVALORBASE6='" + this.ORCCABVALORBASE6.ToString() + "',PAISCODIGO='" + TratarAspas(this.PAISCODIGO) + "',PgtCabCodigo='" + TratarAspas(this.PgtCabCodigo) + "',QtdeAlteradas='" + this.QtdeAlteradas.ToString() + "',TipoVenda='" + TratarAspas(this.TipoVenda) + "' where BANDEIRA='" + TratarAspas(this.BANDEIRA) + "'";
            try {
                // If several rows share this BANDEIRA, all of them receive the same values.
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Removes the rows whose BANDEIRA equals the property. It runs without
        /// ValidaCamposObrigatorios, so only BANDEIRA needs a value. A null BANDEIRA becomes '' in
        /// the filter and so matches rows whose BANDEIRA is empty.
        /// </summary>
        public void Excluir() {
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            var cmd = "delete * from ORCCAB where BANDEIRA='" + TratarAspas(this.BANDEIRA) + "'";
            try {
                // Every row sharing that BANDEIRA is removed by this single statement.
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Loads the first row of select * from ORCCAB into the properties and sets obteveRetorno.
        /// The query has no filter, so the row read does not depend on BANDEIRA or any other
        /// property already set, and which row comes first is decided by the database because no
        /// order is given.
        /// </summary>
        public void Pesquisar() {
            // Serves only as the out target for TryParse on COMISSAO_FATOR. Its value is never
            // read.
            var valor = new decimal();
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            var cmd = "select * from ORCCAB";
            // Declared before the try so that Close and Dispose after the catch can reach it. The
            // catch always throws, so those two lines run only when the assignment inside the try
            // has happened.
            System.Data.OleDb.OleDbDataReader dr;
            try {
                // The reader needs a connection that stays open while the columns are read. That
                // is why this method opens the connection explicitly here and closes it after the
                // last column.
                this.bd.AbreConexao();
                dr = this.bd.ExecutarDataReader(cmd);
                // Only the first row is read. Any further rows in the result are left unread.
                if (dr.HasRows) {
                    dr.Read();
                    // Set before the columns are converted. If a conversion below throws,
                    // ObteveRetorno still reads true while the properties are only partly loaded.
                    this.obteveRetorno = true;
                    // Copied as text, so an Alterar, Excluir or DadosByChave called next on this
                    // object acts on rows with the BANDEIRA just read.
                    this.BANDEIRA = dr["BANDEIRA"].ToString();
                    // A database null arrives as DBNull.Value, not as C# null, so the null test
                    // passes and TryParse decides. DBNull's text is empty, which fails to parse
                    // and leaves COMISSAO_FATOR as it was. Text that parses under the current
                    // culture leads to a conversion from the raw value.
                    if ((dr["COMISSAO_FATOR"] != null) && decimal.TryParse(dr["COMISSAO_FATOR"].ToString(), out valor)) {
                        this.COMISSAO_FATOR = Convert.ToDecimal(dr["COMISSAO_FATOR"]);
                    }
                    this.GrupoImpostos = dr["GrupoImpostos"].ToString();
                    // The same guard serves every nullable column below. DBNull.ToString() is
                    // empty, so a null column skips the assignment and the property keeps whatever
                    // it held before this call, including values set by the caller or by an
                    // earlier Pesquisar.
                    if (dr["orccab_Area"].ToString() != string.Empty) {
                        this.Orccab_Area = Convert.ToDecimal(dr["orccab_Area"]);
                    }
                    if (dr["orccab_bloqueado"].ToString() != string.Empty) {
                        // Bool columns use the same guard, so a null keeps the previous bool,
                        // which is false on a new object.
                        this.Orccab_bloqueado = Convert.ToBoolean(dr["orccab_bloqueado"]);
                    }
                    if (dr["orccab_bloquear_icad"].ToString() != string.Empty) {
                        this.Orccab_bloquear_icad = Convert.ToBoolean(dr["orccab_bloquear_icad"]);
                    }
                    if (dr["orccab_Cadastro"].ToString() != string.Empty) {
                        // Convert.ToDateTime returns a DateTime value unchanged. Only a column
                        // stored as text would be parsed, and then with the current culture.
                        this.Orccab_Cadastro = Convert.ToDateTime(dr["orccab_Cadastro"]);
                    }
                    // Text columns are copied without a guard, so a database null becomes an empty
                    // string, never null. After a load, this lets ValidaCamposObrigatorios call
                    // Trim on them without throwing.
                    this.Orccab_caminho_dwg = dr["orccab_caminho_dwg"].ToString();
                    this.Orccab_chave = dr["orccab_chave"].ToString();
                    this.Orccab_cliente_bmp = dr["orccab_cliente_bmp"].ToString();
                    this.Orccab_cliente_CGC_cpf = dr["orccab_cliente_CGC_cpf"].ToString();
                    if (dr["orccab_cliente_Codigo"].ToString() != string.Empty) {
                        // Fills the code that AlterarCliente tests. A null column leaves it null
                        // on a new object, which makes AlterarCliente create a new client.
                        this.Orccab_cliente_Codigo = Convert.ToInt32(dr["orccab_cliente_Codigo"]);
                    }
                    this.Orccab_cliente_end_bairro = dr["orccab_cliente_end_bairro"].ToString();
                    this.Orccab_cliente_end_cep = dr["orccab_cliente_end_cep"].ToString();
                    this.Orccab_cliente_end_complemento = dr["orccab_cliente_end_complemento"].ToString();
                    this.Orccab_cliente_end_endereco = dr["orccab_cliente_end_endereco"].ToString();
                    this.Orccab_cliente_end_especie = dr["orccab_cliente_end_especie"].ToString();
                    this.Orccab_cliente_end_numero = dr["orccab_cliente_end_numero"].ToString();
                    this.Orccab_cliente_Nome = dr["orccab_cliente_Nome"].ToString();
                    this.Orccab_contato = dr["orccab_contato"].ToString();
                    this.ORCCAB_CONTATO_EMAIL = dr["ORCCAB_CONTATO_EMAIL"].ToString();
                    if (dr["OrcCab_data_email"].ToString() != string.Empty) {
                        this.OrcCab_data_email = Convert.ToDateTime(dr["OrcCab_data_email"]);
                    }
                    if (dr["orccab_Data_preco_Cor"].ToString() != string.Empty) {
                        this.Orccab_Data_preco_Cor = Convert.ToDateTime(dr["orccab_Data_preco_Cor"]);
                    }
                    if (dr["orccab_Data_Status"].ToString() != string.Empty) {
                        this.Orccab_Data_Status = Convert.ToDateTime(dr["orccab_Data_Status"]);
                    }
                    if (dr["orccab_desconto_valor"].ToString() != string.Empty) {
                        this.Orccab_desconto_valor = Convert.ToDecimal(dr["orccab_desconto_valor"]);
                    }
                    if (dr["OrcCab_Diferenca"].ToString() != string.Empty) {
                        this.OrcCab_Diferenca = Convert.ToDecimal(dr["OrcCab_Diferenca"]);
                    }
                    if (dr["orccab_diferenca_valor"].ToString() != string.Empty) {
                        this.Orccab_diferenca_valor = Convert.ToDecimal(dr["orccab_diferenca_valor"]);
                    }
                    if (dr["OrcCab_email"].ToString() != string.Empty) {
                        this.OrcCab_email = Convert.ToBoolean(dr["OrcCab_email"]);
                    }
                    if (dr["orccab_emissao"].ToString() != string.Empty) {
                        this.Orccab_emissao = Convert.ToDateTime(dr["orccab_emissao"]);
                    }
                    if (dr["orccab_encargos_perc"].ToString() != string.Empty) {
                        this.Orccab_encargos_perc = Convert.ToDecimal(dr["orccab_encargos_perc"]);
                    }
                    if (dr["orccab_encargos_valor"].ToString() != string.Empty) {
                        this.Orccab_encargos_valor = Convert.ToDecimal(dr["orccab_encargos_valor"]);
                    }
                    this.Orccab_fax = dr["orccab_fax"].ToString();
                    this.Orccab_fone = dr["orccab_fone"].ToString();
                    if (dr["orccab_frete_valor"].ToString() != string.Empty) {
                        this.Orccab_frete_valor = Convert.ToDecimal(dr["orccab_frete_valor"]);
                    }
                    if (dr["OrcCab_FRETE1"].ToString() != string.Empty) {
                        this.OrcCab_FRETE1 = Convert.ToDecimal(dr["OrcCab_FRETE1"]);
                    }
                    this.Orccab_gerente = dr["orccab_gerente"].ToString();
                    this.Orccab_ie_rg = dr["orccab_ie_rg"].ToString();
                    if (dr["orccab_ipi_valor"].ToString() != string.Empty) {
                        this.Orccab_ipi_valor = Convert.ToDecimal(dr["orccab_ipi_valor"]);
                    }
                    this.Orccab_Lista = dr["orccab_Lista"].ToString();
                    this.Orccab_loja = dr["orccab_loja"].ToString();
                    if (dr["OrcCab_Montagem"].ToString() != string.Empty) {
                        this.OrcCab_Montagem = Convert.ToDecimal(dr["OrcCab_Montagem"]);
                    }
                    this.Orccab_motivo = dr["orccab_motivo"].ToString();
                    this.Orccab_municipio = dr["orccab_municipio"].ToString();
                    this.Orccab_nova_reforma = dr["orccab_nova_reforma"].ToString();
                    this.Orccab_nr_orc_vnd = dr["orccab_nr_orc_vnd"].ToString();
                    this.Orccab_opcao_comissao = dr["orccab_opcao_comissao"].ToString();
                    this.Orccab_opcao_resumo = dr["orccab_opcao_resumo"].ToString();
                    this.Orccab_orcamentista = dr["orccab_orcamentista"].ToString();
                    this.Orccab_pedido = dr["orccab_pedido"].ToString();
                    if (dr["orccab_Pedido_Data"].ToString() != string.Empty) {
                        this.Orccab_Pedido_Data = Convert.ToDateTime(dr["orccab_Pedido_Data"]);
                    }
                    this.Orccab_Pedido_Usuario = dr["orccab_Pedido_Usuario"].ToString();
                    if (dr["OrcCab_Preco_lista_Sem"].ToString() != string.Empty) {
                        this.OrcCab_Preco_lista_Sem = Convert.ToDecimal(dr["OrcCab_Preco_lista_Sem"]);
                    }
                    this.Orccab_projetista = dr["orccab_projetista"].ToString();
                    this.Orccab_ramo = dr["orccab_ramo"].ToString();
                    this.ORCCAB_REFERENCIA = dr["ORCCAB_REFERENCIA"].ToString();
                    this.Orccab_revisao = dr["orccab_revisao"].ToString();
                    this.Orccab_revisao_orc = dr["orccab_revisao_orc"].ToString();
                    if (dr["orccab_Status"].ToString() != string.Empty) {
                        this.Orccab_Status = Convert.ToInt32(dr["orccab_Status"]);
                    }
                    this.Orccab_suframa = dr["orccab_suframa"].ToString();
                    if (dr["orccab_Temperatura"].ToString() != string.Empty) {
                        this.Orccab_Temperatura = Convert.ToInt32(dr["orccab_Temperatura"]);
                    }
                    if (dr["orccab_total"].ToString() != string.Empty) {
                        this.Orccab_total = Convert.ToDecimal(dr["orccab_total"]);
                    }
                    if (dr["orccab_total_geral"].ToString() != string.Empty) {
                        this.Orccab_total_geral = Convert.ToDecimal(dr["orccab_total_geral"]);
                    }
                    if (dr["ORCCAB_TOTAL1"].ToString() != string.Empty) {
                        this.ORCCAB_TOTAL1 = Convert.ToDecimal(dr["ORCCAB_TOTAL1"]);
                    }
                    if (dr["ORCCAB_TOTAL2"].ToString() != string.Empty) {
                        this.ORCCAB_TOTAL2 = Convert.ToDecimal(dr["ORCCAB_TOTAL2"]);
                    }
                    this.Orccab_UF = dr["orccab_UF"].ToString();
                    this.Orccab_vendedor = dr["orccab_vendedor"].ToString();
                    this.Orccab_versao_dat = dr["orccab_versao_dat"].ToString();
                    if (dr["ORCCAB_VINCULAR"].ToString() != string.Empty) {
                        this.ORCCAB_VINCULAR = Convert.ToInt32(dr["ORCCAB_VINCULAR"]);
                    }
                    if (dr["ORCCABDATAENTREGA"].ToString() != string.Empty) {
                        this.ORCCABDATAENTREGA = Convert.ToDateTime(dr["ORCCABDATAENTREGA"]);
                    }
                    if (dr["ORCCABDATAFATURAMENTO"].ToString() != string.Empty) {
                        this.ORCCABDATAFATURAMENTO = Convert.ToDateTime(dr["ORCCABDATAFATURAMENTO"]);
                    }
                    if (dr["ORCCABDATAULTATUALIZACAO"].ToString() != string.Empty) {
                        this.ORCCABDATAULTATUALIZACAO = Convert.ToDateTime(dr["ORCCABDATAULTATUALIZACAO"]);
                    }
                    // This is the one flag read without the empty-text guard. A null here makes
                    // Convert.ToBoolean throw InvalidCastException, which the catch below rewraps,
                    // and the later columns are then left unread.
                    this.OrccabFlagImpostos = Convert.ToBoolean(dr["OrccabFlagImpostos"]);
                    if (dr["OrcCabPrecoLista"].ToString() != string.Empty) {
                        this.OrcCabPrecoLista = Convert.ToDecimal(dr["OrcCabPrecoLista"]);
                    }
                    this.OrccabTextoProposta = dr["OrccabTextoProposta"].ToString();
                    if (dr["ORCCABVALORFINAL1"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL1 = Convert.ToDecimal(dr["ORCCABVALORFINAL1"]);
                    }
                    if (dr["ORCCABVALORFINAL2"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL2 = Convert.ToDecimal(dr["ORCCABVALORFINAL2"]);
                    }
                    if (dr["ORCCABVALORFINAL3"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL3 = Convert.ToDecimal(dr["ORCCABVALORFINAL3"]);
                    }
                    if (dr["ORCCABVALORFINAL4"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL4 = Convert.ToDecimal(dr["ORCCABVALORFINAL4"]);
                    }
                    if (dr["ORCCABVALORFINAL5"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL5 = Convert.ToDecimal(dr["ORCCABVALORFINAL5"]);
                    }
                    if (dr["ORCCABVALORFINAL6"].ToString() != string.Empty) {
                        this.ORCCABVALORFINAL6 = Convert.ToDecimal(dr["ORCCABVALORFINAL6"]);
                    }
                    if (dr["ORCCABTROCARFINAL1"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL1 = Convert.ToBoolean(dr["ORCCABTROCARFINAL1"]);
                    }
                    if (dr["ORCCABTROCARFINAL2"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL2 = Convert.ToBoolean(dr["ORCCABTROCARFINAL2"]);
                    }
                    if (dr["ORCCABTROCARFINAL3"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL3 = Convert.ToBoolean(dr["ORCCABTROCARFINAL3"]);
                    }
                    if (dr["ORCCABTROCARFINAL4"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL4 = Convert.ToBoolean(dr["ORCCABTROCARFINAL4"]);
                    }
                    if (dr["ORCCABTROCARFINAL5"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL5 = Convert.ToBoolean(dr["ORCCABTROCARFINAL5"]);
                    }
                    if (dr["ORCCABTROCARFINAL6"].ToString() != string.Empty) {
                        this.ORCCABTROCARFINAL6 = Convert.ToBoolean(dr["ORCCABTROCARFINAL6"]);
                    }
                    if (dr["ORCCABVALORBASE1"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE1 = Convert.ToDecimal(dr["ORCCABVALORBASE1"]);
                    }
                    if (dr["ORCCABVALORBASE2"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE2 = Convert.ToDecimal(dr["ORCCABVALORBASE2"]);
                    }
                    if (dr["ORCCABVALORBASE3"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE3 = Convert.ToDecimal(dr["ORCCABVALORBASE3"]);
                    }
                    if (dr["ORCCABVALORBASE4"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE4 = Convert.ToDecimal(dr["ORCCABVALORBASE4"]);
                    }
                    if (dr["ORCCABVALORBASE5"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE5 = Convert.ToDecimal(dr["ORCCABVALORBASE5"]);
                    }
                    if (dr["ORCCABVALORBASE6"].ToString() != string.Empty) {
                        this.ORCCABVALORBASE6 = Convert.ToDecimal(dr["ORCCABVALORBASE6"]);
                    }
                    this.PAISCODIGO = dr["PAISCODIGO"].ToString();
                    this.PgtCabCodigo = dr["PgtCabCodigo"].ToString();
                    if (dr["QtdeAlteradas"].ToString() != string.Empty) {
                        this.QtdeAlteradas = Convert.ToInt32(dr["QtdeAlteradas"]);
                    }
                    this.TipoVenda = dr["TipoVenda"].ToString();
                    // Closes the connection opened above once every column has been copied.
                    this.bd.FechaConexao();
                }
                else {
                    // No row was found: only the flag changes, and the properties keep their
                    // previous values.
                    this.obteveRetorno = false;
                }
            }
            catch (Exception exc) {
                // Wraps any failure, including the conversion errors above, into a plain Exception
                // holding the original's text.
                throw new Exception(exc.ToString());
            }
            // Reached only when the try finished without throwing.
            dr.Close();
            dr.Dispose();
        }

        /// <summary>
        /// Returns every ORCCAB row in the DataSet that RetornaDataSet produces. The empty DataSet
        /// created on the next line is never returned itself: it is either replaced by the result
        /// or dropped when the catch rethrows.
        /// </summary>
        public System.Data.DataSet Dados() {
            var ds = new System.Data.DataSet();
            // No explicit AbreConexao call is made here, unlike in Pesquisar.
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            var cmd = "select * from ORCCAB";
            try {
                ds = this.bd.RetornaDataSet(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
            return ds;
        }

        /// <summary>
        /// Works like Dados, but only rows whose BANDEIRA equals the property are returned, with
        /// the value passed through TratarAspas. A null BANDEIRA matches the rows whose BANDEIRA is
        /// the empty string.
        /// </summary>
        public System.Data.DataSet DadosByChave() {
            var ds = new System.Data.DataSet();
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            var cmd = "select * from ORCCAB where BANDEIRA='" + TratarAspas(this.BANDEIRA) + "'";
            try {
                ds = this.bd.RetornaDataSet(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
            return ds;
        }

        /// <summary>
        /// Writes the client columns to ORCCAB, first registering the client through
        /// MobUsuario.BusPescab when no client code is set yet. The order of steps matters: the
        /// code of the new client record is copied into Orccab_cliente_Codigo before the update
        /// text is built, so the update stores that code.
        /// </summary>
        public void AlterarCliente() {
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);

            // A null int? prints as an empty string, so this branch runs only when no client code
            // has been set. A code of 0 counts as set and skips the branch.
            if (this.Orccab_cliente_Codigo.ToString() == string.Empty) {
                var pesc = new MobUsuario.BusPescab();

                // The new code is one more than what UltimoCodigo returns, so 41 becomes 42. It is
                // computed before InserirCliente and kept in pesc, and it is copied back from
                // there afterwards.
                pesc.Pescab_codigo = pesc.UltimoCodigo() + 1;
                // Each assignment in this block copies one client field of the quote into the new
                // record as is. Null strings pass through unchanged.
                pesc.Pescab_nome = this.Orccab_cliente_Nome;
                pesc.Pescab_lc_especie = this.Orccab_cliente_end_especie;
                pesc.Pescab_lc_endereco = this.Orccab_cliente_end_endereco;
                pesc.Pescab_lc_numero = this.Orccab_cliente_end_numero;
                pesc.Pescab_lc_complemento = this.Orccab_cliente_end_complemento;
                pesc.Pescab_lc_bairro = this.Orccab_cliente_end_bairro;
                pesc.Pescab_lc_municipio = this.Orccab_municipio;
                pesc.Pescab_uf = this.Orccab_UF;
                // The CEP text loses its hyphens and must then parse as an Int32, so 12345-678
                // becomes 12345678. A null CEP throws NullReferenceException and non-digit text
                // throws FormatException, both before the try and therefore unwrapped.
                pesc.Pescab_cep = Convert.ToInt32(this.Orccab_cliente_end_cep.Replace("-", ""));
                pesc.Pescab_ie = this.Orccab_ie_rg;
                pesc.Pescab_rg = this.Orccab_cliente_CGC_cpf;
                pesc.Pescab_suframa = this.Orccab_suframa;
                pesc.Pescab_ramo = this.Orccab_ramo;
                pesc.PAISCODIGO = this.PAISCODIGO;
                pesc.PESCAB_CONTATO = this.Orccab_contato;
                pesc.PESCAB_FONE = this.Orccab_fone;
                pesc.PESCAB_FAX = this.Orccab_fax;
                pesc.PESCAB_EMAIL = this.ORCCAB_CONTATO_EMAIL;
                // If InserirCliente fails, the exception is rewrapped and Orccab_cliente_Codigo
                // stays null. No update runs, and a later call tries again with a freshly computed
                // code.
                try {
                    pesc.InserirCliente();
                }
                catch (Exception exc) {
                    throw new Exception(exc.ToString());
                }
                // Copied back only after a successful insert, so the update below stores the code
                // of the client just created.
                this.Orccab_cliente_Codigo = pesc.Pescab_codigo;
            }

            // Rewrites only the client-related columns plus Orccab_bloqueado, which is appended
            // unquoted as True or False. String values go through TratarAspas, and the client code
            // goes inside quotes as its digits.
            var cmd = "update ORCCAB set orccab_cliente_bmp='" + TratarAspas(this.Orccab_cliente_bmp) + "',orccab_cliente_CGC_cpf='" + TratarAspas(this.Orccab_cliente_CGC_cpf) + "',orccab_cliente_Codigo='" + this.Orccab_cliente_Codigo.ToString() + "',orccab_cliente_end_bairro='" + TratarAspas(this.Orccab_cliente_end_bairro) + "',orccab_cliente_end_cep='" + TratarAspas(this.Orccab_cliente_end_cep) + "',orccab_cliente_end_complemento='" + TratarAspas(this.Orccab_cliente_end_complemento) + "',orccab_cliente_end_endereco='" + TratarAspas(this.Orccab_cliente_end_endereco) + "',orccab_cliente_end_especie='" + TratarAspas(this.Orccab_cliente_end_especie) + "',orccab_cliente_end_numero='" + TratarAspas(this.Orccab_cliente_end_numero) + "',orccab_cliente_Nome='" + TratarAspas(this.Orccab_cliente_Nome) + "',orccab_contato='" + TratarAspas(this.Orccab_contato) + "',orccab_fax='" + TratarAspas(this.Orccab_fax) + "',orccab_fone='" + TratarAspas(this.Orccab_fone) + "',orccab_ramo='" + TratarAspas(this.Orccab_ramo) + "',orccab_suframa='" + TratarAspas(this.Orccab_suframa) + "', orccab_UF='" + TratarAspas(this.Orccab_UF) + "', PAISCODIGO='" + TratarAspas(this.PAISCODIGO) + "', Orccab_municipio='" + TratarAspas(this.Orccab_municipio) + "', Orccab_ie_rg='" + TratarAspas(this.Orccab_ie_rg) + "', ORCCAB_CONTATO_EMAIL='" + TratarAspas(this.ORCCAB_CONTATO_EMAIL) + "', Orccab_bloqueado=" + this.Orccab_bloqueado;
            try {
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Writes the project columns, adding a nullable column only when it has a value. A null
        /// Status, emission date, area, order date or delivery date therefore leaves that column
        /// untouched instead of writing ''. BANDEIRA is written from the property like any other
        /// column.
        /// </summary>
        public void AlterarProjeto() {
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            var cmd = "update ORCCAB set ";
            // Each optional piece carries its own separator so the list stays well formed: the
            // first three end with a comma that the next fixed part follows, and the two dates
            // start with one. With Status 2 and no emission date, the text begins update ORCCAB
            // set orccab_Status='2', ORCCAB_REFERENCIA=.
            if (this.Orccab_Status.ToString() != string.Empty) {
                cmd = cmd + "orccab_Status='" + this.Orccab_Status.ToString() + "',";
            }
            if (this.Orccab_emissao.ToString() != string.Empty) {
                cmd = cmd + "orccab_emissao='" + this.Orccab_emissao.ToString() + "',";
            }
            // This fixed part ends with a comma because either the optional area or orccab_gerente
            // always follows it.
            cmd = cmd + " ORCCAB_REFERENCIA='" + TratarAspas(this.ORCCAB_REFERENCIA) + "', BANDEIRA='" + TratarAspas(this.BANDEIRA) + "', orccab_loja='" + TratarAspas(this.Orccab_loja) + "',";
            // A null area adds nothing, and the trailing comma of the previous part then leads
            // straight into orccab_gerente.
            if (this.Orccab_Area.ToString() != string.Empty) {
                cmd = cmd + "orccab_Area='" + this.Orccab_Area.ToString() + "',";
            }
            // Ends without a comma, because every piece after it starts with ', ', including the
            // fixed OrccabTextoProposta.
            cmd = cmd + "orccab_gerente='" + TratarAspas(this.Orccab_gerente) + "', orccab_vendedor='" + TratarAspas(this.Orccab_vendedor) + "', orccab_orcamentista='" + TratarAspas(this.Orccab_orcamentista) + "', orccab_projetista='" + TratarAspas(this.Orccab_projetista) + "', orccab_pedido='" + TratarAspas(this.Orccab_pedido) + "'";
            if (this.Orccab_Pedido_Data.ToString() != string.Empty) {
                cmd = cmd + ", orccab_Pedido_Data='" + this.Orccab_Pedido_Data.ToString() + "'";
            }
            if (this.ORCCABDATAENTREGA.ToString() != string.Empty) {
                cmd = cmd + ", ORCCABDATAENTREGA='" + this.ORCCABDATAENTREGA.ToString() + "'";
            }
            // Always written, so a null OrccabTextoProposta sets the column to ''.
            cmd = cmd + ", OrccabTextoProposta='" + TratarAspas(this.OrccabTextoProposta) + "'";
            try {
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Runs update ORCCAB set followed by texto exactly as given. The caller supplies the
        /// column assignments, any filter, and its own quote doubling, since TratarAspas is not
        /// applied here.
        /// </summary>
        public void AlterarDados(string texto) {
            // The text is built before AcessoDados is created. A null texto yields update ORCCAB
            // set with nothing after it.
            var cmd = "update ORCCAB set " + texto;
            this.bd = new CamadaAcessoDados.AcessoDados(1, this.caminho);
            try {
                this.bd.ExecutarSQL(cmd);
            }
            catch (Exception exc) {
                throw new Exception(exc.ToString());
            }
        }

        /// <summary>
        /// Returns true when at least one required value is missing, which is why Inserir and
        /// Alterar throw when it returns true. The test is a single negated &amp;&amp; chain, so
        /// evaluation stops at the first failing field.
        /// </summary>
        private bool ValidaCamposObrigatorios() {
            // Strings must be non-blank after Trim, and a null string throws
            // NullReferenceException here. Nullable decimals and dates fail when null, because
            // their ToString is empty. The int? fields fail only at 0, since null != 0 is true.
            // Bool fields always pass, because their text is True or False. For example,
            // Orccab_Status = 0 makes its test false, which makes the chain false and the result
            // true.
            return !((this.COMISSAO_FATOR.ToString().Trim() != string.Empty) && (this.GrupoImpostos.Trim() != string.Empty) && (this.Orccab_Area.ToString().Trim() != string.Empty) && (this.Orccab_bloqueado.ToString().Trim() != string.Empty) && (this.Orccab_bloquear_icad.ToString().Trim() != string.Empty) && (this.Orccab_Cadastro.ToString().Trim() != string.Empty) && (this.Orccab_caminho_dwg.Trim() != string.Empty) && (this.Orccab_chave.Trim() != string.Empty) && (this.Orccab_cliente_bmp.Trim() != string.Empty) && (this.Orccab_cliente_CGC_cpf.Trim() != string.Empty) && (this.Orccab_cliente_Codigo != 0) && (this.Orccab_cliente_end_bairro.Trim() != string.Empty) && (this.Orccab_cliente_end_cep.Trim() != string.Empty) && (this.Orccab_cliente_end_complemento.Trim() != string.Empty) && (this.Orccab_cliente_end_endereco.Trim() != string.Empty) && (this.Orccab_cliente_end_especie.Trim() != string.Empty) && (this.Orccab_cliente_end_numero.Trim() != string.Empty) && (this.Orccab_cliente_Nome.Trim() != string.Empty) && (this.Orccab_contato.Trim() != string.Empty) && (this.ORCCAB_CONTATO_EMAIL.Trim() != string.Empty) && (this.OrcCab_data_email.ToString().Trim() != string.Empty) && (this.Orccab_Data_preco_Cor.ToString().Trim() != string.Empty) && (this.Orccab_Data_Status.ToString().Trim() != string.Empty) && (this.Orccab_desconto_valor.ToString().Trim() != string.Empty) && (this.OrcCab_Diferenca.ToString().Trim() != string.Empty) && (this.Orccab_diferenca_valor.ToString().Trim() != string.Empty) && (this.OrcCab_email.ToString().Trim() != string.Empty) && (this.Orccab_emissao.ToString().Trim() != string.Empty) && (this.Orccab_encargos_perc.ToString().Trim() != string.Empty) && (this.Orccab_encargos_valor.ToString().Trim() != string.Empty) && (this.Orccab_fax.Trim() != string.Empty) && (this.Orccab_fone.Trim() != string.Empty) && (this.Orccab_frete_valor.ToString().Trim() != string.Empty) && (this.OrcCab_FRETE1.ToString().Trim() != string.Empty) && (this.Orccab_gerente.Trim() != string.Empty) && (this.Orccab_ie_rg.Trim() != string.Empty) && (this.Orccab_ipi_valor.ToString().Trim() != string.Empty) && (this.Orccab_Lista.Trim() != string.Empty) && (this.Orccab_loja.Trim() != string.Empty) && (this.OrcCab_Montagem.ToString().Trim() != string.Empty) && (this.Orccab_motivo.Trim() != string.Empty) && (this.Orccab_municipio.Trim() != string.Empty) && (this.Orccab_nova_reforma.Trim() != string.Empty) && (this.Orccab_nr_orc_vnd.Trim() != string.Empty) && (this.Orccab_opcao_comissao.Trim() != string.Empty) && (this.Orccab_opcao_resumo.Trim() != string.Empty) && (this.Orccab_orcamentista.Trim() != string.Empty) && (this.Orccab_pedido.Trim() != string.Empty) && (this.Orccab_Pedido_Data.ToString().Trim() != string.Empty) && (this.Orccab_Pedido_Usuario.Trim() != string.Empty) && (this.OrcCab_Preco_lista_Sem.ToString().Trim() != string.Empty) && (this.Orccab_projetista.Trim() != string.Empty) && (this.Orccab_ramo.Trim() != string.Empty) && (this.ORCCAB_REFERENCIA.Trim() != string.Empty) && (this.Orccab_revisao.Trim() != string.Empty) && (this.Orccab_revisao_orc.Trim() != string.Empty) && (this.Orccab_Status != 0) && (this.Orccab_suframa.Trim() != string.Empty) && (this.Orccab_Temperatura != 0) && (this.Orccab_total.ToString().Trim() != string.Empty) && (this.Orccab_total_geral.ToString().Trim() != string.Empty) && (this.ORCCAB_TOTAL1.ToString().Trim() != string.Empty) && (this.ORCCAB_TOTAL2.ToString().Trim() != string.Empty) && (this.Orccab_UF.Trim() != string.Empty) && (this.Orccab_vendedor.Trim() != string.Empty) && (this.Orccab_versao_dat.Trim() != string.Empty) && (this.ORCCAB_VINCULAR != 0) && (this.ORCCABDATAENTREGA.ToString().Trim() != string.Empty) && (this.ORCCABDATAFATURAMENTO.ToString().Trim() != string.Empty) && (this.ORCCABDATAULTATUALIZACAO.ToString().Trim() != string.Empty) && (this.OrccabFlagImpostos.ToString().Trim() != string.Empty) && (this.OrcCabPrecoLista.ToString().Trim() != string.Empty) && (this.OrccabTextoProposta.Trim() != string.Empty) && (this.ORCCABVALORFINAL1.ToString().Trim() != string.Empty) && (this.ORCCABVALORFINAL2.ToString().Trim() != string.Empty) && (this.ORCCABVALORFINAL3.ToString().Trim() != string.Empty) && (this.ORCCABVALORFINAL4.ToString().Trim() != string.Empty) && (this.ORCCABVALORFINAL5.ToString().Trim() != string.Empty) && (this.ORCCABVALORFINAL6.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL1.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL2.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL3.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL4.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL5.ToString().Trim() != string.Empty) && (this.ORCCABTROCARFINAL6.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE1.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE2.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE3.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE4.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE5.ToString().Trim() != string.Empty) && (this.ORCCABVALORBASE6.ToString().Trim() != string.Empty) && (this.PAISCODIGO.Trim() != string.Empty) && (this.PgtCabCodigo.Trim() != string.Empty) && (this.QtdeAlteradas != 0) && (this.TipoVenda.Trim() != string.Empty));
        }
    }
}
