/*
 * Stores piping design defaults as static properties: pipe types, block scale, air-conditioning
 * correction, spreadsheet and label options, balancing, trap and riser heights, valve choices and
 * manufacturers, naming prefixes and evaporation temperatures. Every property reads and writes its
 * backing field directly, with no conversion or checking. Only three fields start with a value:
 * EscalaBlocos and FatorCorrecaoKcalArCondicionado at 1, and UnirAlturasDiferentes at "Sim". Every
 * other setting is a string that reads null until assigned. Yes/no choices, heights and
 * temperatures are all kept as text, so they have to be converted before any comparison or
 * calculation.
 */
namespace DadosProjeto
{
    public static class Tubulacao
    {
        #region "Dados de Inicalização da planilha"
        private static string tipo;
        /// <summary>
        /// Independent of TipoTubulacaoMaquinas below; assigning one leaves the other as it was, so
        /// both have to be set when the same pipe type applies everywhere.
        /// </summary>
        public static string TipoTubulacao {
            get { return Tubulacao.tipo; }
            set { Tubulacao.tipo = value; }
        }

        private static string tipomaq;

        public static string TipoTubulacaoMaquinas {
          get { return Tubulacao.tipomaq; }
          set { Tubulacao.tipomaq = value; }
        }

        private static double escalablocos = 1;

        /// <summary>
        /// A double starting at 1, not 0; if block sizes are multiplied by it, the default leaves
        /// them unchanged. The setter accepts zero or negative values as well.
        /// </summary>
        public static double EscalaBlocos {
            get { return Tubulacao.escalablocos; }
            set { Tubulacao.escalablocos = value; }
        }

        private static double fatorCorrecaoKcalArCondicionado = 1;

        /// <summary>
        /// Also starts at 1. It is kept apart from the ArCondicionado choice further down, and
        /// changing that choice does not alter this factor.
        /// </summary>
        public static double FatorCorrecaoKcalArCondicionado {
          get { return Tubulacao.fatorCorrecaoKcalArCondicionado; }
          set { Tubulacao.fatorCorrecaoKcalArCondicionado = value; }
        }

        private static string incluirCaboBus;

        public static string IncluirCaboBus {
            get { return Tubulacao.incluirCaboBus; }
            set { Tubulacao.incluirCaboBus = value; }
        }

        private static string gerarPlanilhaPlaquetas;

        public static string GerarPlanilhaPlaquetas {
            get { return Tubulacao.gerarPlanilhaPlaquetas; }
            set { Tubulacao.gerarPlanilhaPlaquetas = value; }
        }

        /// <summary>
        /// The only string setting here with an initial value, so a yes/no check written against
        /// "Sim" sees it as set from the start.
        /// </summary>
        private static string unirAlturasDiferentes = "Sim";
        public static string UnirAlturasDiferentes {
            get { return Tubulacao.unirAlturasDiferentes; }
            set { Tubulacao.unirAlturasDiferentes = value; }
        }

        private static string gerarPlanilhaLinhasRefrigeracao;

        public static string GerarPlanilhaLinhasRefrigeracao {
            get { return Tubulacao.gerarPlanilhaLinhasRefrigeracao; }
            set { Tubulacao.gerarPlanilhaLinhasRefrigeracao = value; }
        }


        #endregion



        #region "Balanceamento"
        /// <summary>
        /// Held as text, so this value has to be parsed before any calculation; no unit or range is
        /// stored with it.
        /// </summary>
        private static string subResfriamento;

        public static string SubResfriamento {
            get { return Tubulacao.subResfriamento; }
            set { Tubulacao.subResfriamento = value; }
        }

        private static string tipoDreno;

        public static string TipoDreno {
            get { return Tubulacao.tipoDreno; }
            set { Tubulacao.tipoDreno = value; }
        }
        #endregion




        #region "Sifões"
        /// <summary>
        /// Both trap settings are text. AlturaMultiploSifaoduplo and AlturaMinimaReduzirsubida are
        /// independent, and nothing relates either one to the riser heights below.
        /// </summary>
        private static string alturaMultiploSifaoduplo;

        public static string AlturaMultiploSifaoduplo {
            get { return Tubulacao.alturaMultiploSifaoduplo; }
            set { Tubulacao.alturaMultiploSifaoduplo = value; }
        }

        private static string alturaMinimaReduzirsubida;

        public static string AlturaMinimaReduzirsubida {
            get { return Tubulacao.alturaMinimaReduzirsubida; }
            set { Tubulacao.alturaMinimaReduzirsubida = value; }
        }
        #endregion


        #region "Acessórios da tubulacao"

        private static string complementoacessorios;

        public static string ComplementoAcessorios {
            get { return Tubulacao.complementoacessorios; }
            set { Tubulacao.complementoacessorios = value; }
        }

        /// <summary>
        /// False: Condicionadores MOD4 ou Confort / True: Condicionadores Metais
        /// </summary>
        private static string arCondicionado;

        /// <summary>
        /// The summary on the field speaks of False and True, but the value is a string; whatever
        /// text is assigned is kept verbatim and never turned into a bool, so comparisons depend on
        /// the exact text.
        /// </summary>
        public static string ArCondicionado {
            get { return Tubulacao.arCondicionado; }
            set { Tubulacao.arCondicionado = value; }
        }

        private static string condensacao;

        public static string Condensacao {
            get { return Tubulacao.condensacao; }
            set { Tubulacao.condensacao = value; }
        }

        private static string nomenclaturaLinha;
        /// <summary>
        /// Nomenclatura da linha criada apartir da planta baixa
        /// </summary>
        public static string NomenclaturaLinha {
            get { return Tubulacao.nomenclaturaLinha; }
            set { Tubulacao.nomenclaturaLinha = value; }
        }


        /// <summary>
        /// SiglaResfriados, SiglaCongelados and SiglaAmbiente are separate strings with no check
        /// between them, so two temperature classes can be given the same prefix.
        /// </summary>
        private static string siglaResfriados;
        /// <summary>
        /// Sigla nomenclatura dos expositores de temperatura de resfriados
        /// </summary>
        public static string SiglaResfriados {
            get { return Tubulacao.siglaResfriados; }
            set { Tubulacao.siglaResfriados = value; }
        }



        private static string siglaCongelados;
        /// <summary>
        /// Sigla nomenclatura dos expositores de temperatura de congelados
        /// </summary>
        public static string SiglaCongelados {
            get { return Tubulacao.siglaCongelados; }
            set { Tubulacao.siglaCongelados = value; }
        }

        /// <summary>
        /// Free text; no list of refrigerants is enforced here.
        /// </summary>
        private static string gasRefrigerante;
        /// <summary>
        /// Gás refrigerante que será utilizado na instalação
        /// </summary>
        public static string GasRefrigerante {
            get { return Tubulacao.gasRefrigerante; }
            set { Tubulacao.gasRefrigerante = value; }
        }

        #region "Nova Interface"

        /// <summary>
        /// Each valve type has its own manufacturer setting, and all start null; leaving one unset
        /// does not fall back to another manufacturer value.
        /// </summary>
        private static string fabricanteValvulaSolenoide;
        /// <summary>
        /// Valvula solenoide do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaSolenoide {
            get { return Tubulacao.fabricanteValvulaSolenoide; }
            set { Tubulacao.fabricanteValvulaSolenoide = value; }
        }

        private static string fabricanteValvulaEsfera;
        /// <summary>
        /// Valvula esfera do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaEsfera {
            get { return Tubulacao.fabricanteValvulaEsfera; }
            set { Tubulacao.fabricanteValvulaEsfera = value; }
        }


        /// <summary>
        /// Shares its summary wording with FabricanteValvulaEsfera but is a separate field, so a
        /// manufacturer set on one is not seen through the other.
        /// </summary>
        private static string fabricanteValvulaEsferaLiqRefr;

        /// <summary>
        /// Valvula esfera do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaEsferaLiqRefr
        {
          get { return Tubulacao.fabricanteValvulaEsferaLiqRefr; }
          set { Tubulacao.fabricanteValvulaEsferaLiqRefr = value; }
        }

        private static string fabricanteValvulaGlobo;
        /// <summary>
        /// Valvula globo do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaGlobo {
            get { return Tubulacao.fabricanteValvulaGlobo; }
            set { Tubulacao.fabricanteValvulaGlobo = value; }
        }



        private static string fabricanteValvulaGaveta;
        /// <summary>
        /// Valvula gaveta do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaGaveta {
            get { return Tubulacao.fabricanteValvulaGaveta; }
            set { Tubulacao.fabricanteValvulaGaveta = value; }
        }



        private static string fabricanteValvulaRetencao;
        /// <summary>
        /// Valvula retencao do fabricante que será incluido na tabela mascaras linhas
        /// </summary>
        public static string FabricanteValvulaRetencao {
            get { return Tubulacao.fabricanteValvulaRetencao; }
            set { Tubulacao.fabricanteValvulaRetencao = value; }
        }
        #endregion
        #endregion


        /// <summary>
        /// Parametro usado para unir as tubulacoes de alturas diferentes utilizado na confecção do script
        /// </summary>
        private static string alturaMinimaIncluirIndicacaoSubida;

        /// <summary>
        /// AlturaMinimaIncluirIndicacaoSubida and AlturaMinimaIncluirSubida below are two distinct
        /// thresholds stored apart. The field's summary speaks of joining pipes at different
        /// heights, yet this property is separate from UnirAlturasDiferentes and is not affected by
        /// it.
        /// </summary>
        public static string AlturaMinimaIncluirIndicacaoSubida {
            get { return Tubulacao.alturaMinimaIncluirIndicacaoSubida; }
            set { Tubulacao.alturaMinimaIncluirIndicacaoSubida = value; }
        }



        private static string alturaMinimaIncluirSubida;

        public static string AlturaMinimaIncluirSubida {
            get { return Tubulacao.alturaMinimaIncluirSubida; }
            set { Tubulacao.alturaMinimaIncluirSubida = value; }
        }



        /// <summary>
        /// AlturaTubulacaoAcimaForcador and AlturaTubulacaoCanaleta are heights kept as text
        /// without units; neither is derived from the other.
        /// </summary>
        private static string alturaTubulacaoAcimaForcador;

        public static string AlturaTubulacaoAcimaForcador {
            get { return Tubulacao.alturaTubulacaoAcimaForcador; }
            set { Tubulacao.alturaTubulacaoAcimaForcador = value; }
        }



        private static string alturaTubulacaoCanaleta;

        public static string AlturaTubulacaoCanaleta {
            get { return Tubulacao.alturaTubulacaoCanaleta; }
            set { Tubulacao.alturaTubulacaoCanaleta = value; }
        }



        private static string calcularPorPerda;

        public static string CalcularPorPerda {
            get { return Tubulacao.calcularPorPerda; }
            set { Tubulacao.calcularPorPerda = value; }
        }



        private static string cargaSubida;

        public static string CargaSubida {
            get { return Tubulacao.cargaSubida; }
            set { Tubulacao.cargaSubida = value; }
        }



        private static string fechamentoDiretoDiaEntrada;

        public static string FechamentoDiretoDiaEntrada {
            get { return Tubulacao.fechamentoDiretoDiaEntrada; }
            set { Tubulacao.fechamentoDiretoDiaEntrada = value; }
        }



        private static string fixarPosicaoDiametroTE;
        /// <summary>
        /// Fixar os dimetros do te respeitando a identificação do fluxo de refrigerante
        /// </summary>
        public static string FixarPosicaoDiametroTE {
            get { return Tubulacao.fixarPosicaoDiametroTE; }
            set { Tubulacao.fixarPosicaoDiametroTE = value; }
        }



        private static string fechamentoInterno;

        public static string FechamentoInterno {
            get { return Tubulacao.fechamentoInterno; }
            set { Tubulacao.fechamentoInterno = value; }
        }




        private static string tipoTe;

        public static string TipoTe {
            get { return Tubulacao.tipoTe; }
            set { Tubulacao.tipoTe = value; }
        }



        private static string incluir2SifoesSubida;

        public static string Incluir2SifoesSubida {
            get { return Tubulacao.incluir2SifoesSubida; }
            set { Tubulacao.incluir2SifoesSubida = value; }
        }



        private static string incluirPlaquetas;

        public static string IncluirPlaquetas {
            get { return Tubulacao.incluirPlaquetas; }
            set { Tubulacao.incluirPlaquetas = value; }
        }

        private static string incluirRelacaoComprimentosLegenda;

        public static string IncluirRelacaoComprimentosLegenda {
            get { return Tubulacao.incluirRelacaoComprimentosLegenda; }
            set { Tubulacao.incluirRelacaoComprimentosLegenda = value; }
        }

        #region "Válvulas"
        /// <summary>
        /// The four ball-valve settings cover the Fechamento and Linha positions on both the liquid
        /// and suction lines. Each is independent, so enabling one position does not imply any
        /// other.
        /// </summary>
        private static string valvulaEsferaFechamentoLiquidos;

        public static string ValvulaEsferaFechamentoLiquidos {
          get { return Tubulacao.valvulaEsferaFechamentoLiquidos; }
          set { Tubulacao.valvulaEsferaFechamentoLiquidos = value; }
        }

        private static string valvulaEsferaFechamentoSuccao;

        public static string ValvulaEsferaFechamentoSuccao {
          get { return Tubulacao.valvulaEsferaFechamentoSuccao; }
          set { Tubulacao.valvulaEsferaFechamentoSuccao = value; }
        }


        private static string valvulaEsferaLinhaLiquidos;

        public static string ValvulaEsferaLinhaLiquidos {
          get { return Tubulacao.valvulaEsferaLinhaLiquidos; }
          set { Tubulacao.valvulaEsferaLinhaLiquidos = value; }
        }

        private static string valvulaEsferaLinhaSuccao;

        public static string ValvulaEsferaLinhaSuccao {
          get { return Tubulacao.valvulaEsferaLinhaSuccao; }
          set { Tubulacao.valvulaEsferaLinhaSuccao = value; }
        }
        #endregion


        /// <summary>
        /// Free text; this class does not add it to any line name itself.
        /// </summary>
        private static string sufixoTubulacaoCasaMaquinas;

        public static string SufixoTubulacaoCasaMaquinas {
            get { return Tubulacao.sufixoTubulacaoCasaMaquinas; }
            set { Tubulacao.sufixoTubulacaoCasaMaquinas = value; }
        }



        /// <summary>
        /// The evaporation limits are strings with no ordering check: TemperaturaEvaporacaoMinima
        /// can be set above TemperaturaEvaporacaoMaxima, and TemperaturaEvapMaxCongelados is kept
        /// apart from both.
        /// </summary>
        private static string temperaturaEvapMaxCongelados;

        public static string TemperaturaEvapMaxCongelados {
            get { return Tubulacao.temperaturaEvapMaxCongelados; }
            set { Tubulacao.temperaturaEvapMaxCongelados = value; }
        }



        private static string temperaturaEvaporacaoMaxima;

        public static string TemperaturaEvaporacaoMaxima {
            get { return Tubulacao.temperaturaEvaporacaoMaxima; }
            set { Tubulacao.temperaturaEvaporacaoMaxima = value; }
        }



        private static string temperaturaEvaporacaoMinima;

        public static string TemperaturaEvaporacaoMinima {
            get { return Tubulacao.temperaturaEvaporacaoMinima; }
            set { Tubulacao.temperaturaEvaporacaoMinima = value; }
        }



        private static string valorSubidaMaquinas;

        public static string ValorSubidaMaquinas {
            get { return Tubulacao.valorSubidaMaquinas; }
            set { Tubulacao.valorSubidaMaquinas = value; }
        }



        /// <summary>
        /// Its summary describes only the False case. As a string it holds whatever text is
        /// written, and with no default it reads null, rather than either value, until assigned.
        /// </summary>
        private static string valvulaEsferaCondensador;
        /// <summary>
        /// False: Inclui somente uma valvula esfera para condensadores de multiplas maquinas
        /// </summary>
        public static string ValvulaEsferaCondensador {
            get { return Tubulacao.valvulaEsferaCondensador; }
            set { Tubulacao.valvulaEsferaCondensador = value; }
        }

        private static string tubulacaoEmBarras;

        public static string TubulacaoEmBarras {
            get { return Tubulacao.tubulacaoEmBarras; }
            set { Tubulacao.tubulacaoEmBarras = value; }
        }

        #region "Fabricação"
        /// <summary>
        /// Like the other flag-style settings, the text is never turned into a bool here, so an
        /// unassigned value reads null, not False.
        /// </summary>
        private static string posicaoSolenoide;
        /// <summary>
        /// False: solenoide descida imediatamente Após a tubulacao dentro do equipamento.
        /// </summary>
        public static string PosicaoSolenoide {
            get { return Tubulacao.posicaoSolenoide; }
            set { Tubulacao.posicaoSolenoide = value; }
        }

        /// <summary>
        /// True: Inclui o fechamento (válvula esfera) na linha de liquido refrigerante
        /// </summary>
        private static string fechamentoLinhaLiquido;

        /// <summary>
        /// This is a separate setting from ValvulaEsferaLinhaLiquidos and
        /// ValvulaEsferaFechamentoLiquidos, and none of the three updates the others.
        /// </summary>
        public static string FechamentoLinhaLiquido {
            get { return Tubulacao.fechamentoLinhaLiquido; }
            set { Tubulacao.fechamentoLinhaLiquido = value; }
        }

        private static string siglaAmbiente;
        /// <summary>
        /// Sigla nomenclatura dos expositores de temperatura ambiente
        /// </summary>
        public static string SiglaAmbiente {
            get { return Tubulacao.siglaAmbiente; }
            set { Tubulacao.siglaAmbiente = value; }
        }
        #endregion
    }
}
