/*
 * Holds program settings as process-wide static strings, grouped into the static classes Gondolas,
 * Armazenagem, Arquitetura, UC, Camaras, Mobilias, Expositores and Maquinas. Every property is a
 * plain get/set over its own private static field, with no parsing, validation or default value. A
 * value therefore stays null until some caller assigns it, and the last assignment wins. Because
 * the fields are static, a value written from one part of the program is seen by every other
 * reader in the same process. Every value is kept as text, so any conversion, and any handling of
 * empty or malformed input, falls to the code that reads it.
 */
using System.Windows.Forms;

namespace DadosProjeto
{
    /// <summary>
    /// Each Gondolas property reads and writes only its own backing field. No property depends on
    /// another, so they can be assigned in any order and a partial assignment leaves the rest
    /// untouched.
    /// </summary>
    public static class Gondolas
    {
        /// <summary>
        /// None of these fields is initialized here, so each holds null until its setter runs. A
        /// reader that parses one first gets null, and int.Parse, for example, throws
        /// ArgumentNullException on null.
        /// </summary>
        private static string altura;
        private static string comprimentoComoMontavel;
        private static string profundidade;
        private static string tipoFrente;
        private static string tipoFundo;
        /// <summary>
        /// The lower-case p differs from the property name TipoFundoPontas. The pairing comes from
        /// the code inside that property, not from the names, so a rename has to update both
        /// places.
        /// </summary>
        private static string tipoFundopontas;
        private static string sufixogondolanormal;
        private static string tipoSuperior;
        private static string tipoFrontal;
        private static string corte;
        private static string tratarAlturaConjunto;
        private static string tratarCorAltura;
        private static string utilizarDimensoesEspeciais;
        private static string incluirCantos2Partes;
        private static string formatoChaves;
        private static string separadorChaves;
        private static string tipoBase;
        /// <summary>
        /// As with tipoFundopontas, this field's casing differs from its property, TipoBasePontas,
        /// and the link exists only through that property's getter and setter.
        /// </summary>
        private static string tipoBasepontas;
        private static string cortePonta;
        private static string tipoAngulo;
        private static string comprimento;
        private static string sufixoGondolaPonta;
        private static string sufixoGondolaEstrutura;
        private static string perfilPadrao;
        private static string sufixoGondolaNormal;
        private static string separarNumerosOrcar;
        private static string pontaemgondolaparede;

        /// <summary>
        /// The setter stores the reference exactly as given, including null, an empty string or
        /// text with spaces. Nothing is trimmed or checked.
        /// </summary>
        public static string Altura
        {
            get { return altura; }
            // Assigning a string reference is atomic in .NET, so a reader on another thread sees
            // either the old or the new string, never a mix. No lock is taken here.
            set { altura = value; }
        }

        public static string Pontaemgondolaparede
        {
            get { return pontaemgondolaparede; }
            set { pontaemgondolaparede = value; }
        }

        public static string SepararNumerosOrcar
        {
            get { return separarNumerosOrcar; }
            set { separarNumerosOrcar = value; }
        }

        public static string ComprimentoComoMontavel
        {
            get { return comprimentoComoMontavel; }
            set { comprimentoComoMontavel = value; }
        }

        public static string Profundidade
        {
            get { return profundidade; }
            set { profundidade = value; }
        }

        public static string TipoFrente
        {
            get { return tipoFrente; }
            set { tipoFrente = value; }
        }

        public static string TipoFundo
        {
            get { return tipoFundo; }
            set { tipoFundo = value; }
        }

        public static string TipoFundoPontas
        {
            get { return tipoFundopontas; }
            set { tipoFundopontas = value; }
        }

        /// <summary>
        /// This property uses sufixogondolanormal, the all-lowercase field. C# identifiers are
        /// case-sensitive, so sufixoGondolaNormal is a separate field with its own value.
        /// </summary>
        public static string SufixoGondolaNormal
        {
            get { return sufixogondolanormal; }
            set { sufixogondolanormal = value; }
        }

        public static string TipoSuperior
        {
            get { return tipoSuperior; }
            set { tipoSuperior = value; }
        }

        public static string TipoFrontal
        {
            get { return tipoFrontal; }
            set { tipoFrontal = value; }
        }

        public static string Corte
        {
            get { return corte; }
            set { corte = value; }
        }

        public static string TratarAlturaConjunto
        {
            get { return tratarAlturaConjunto; }
            set { tratarAlturaConjunto = value; }
        }

        public static string TratarCorAltura
        {
            get { return tratarCorAltura; }
            set { tratarCorAltura = value; }
        }

        public static string UtilizarDimensoesEspeciais
        {
            get { return utilizarDimensoesEspeciais; }
            set { utilizarDimensoesEspeciais = value; }
        }

        public static string IncluirCantos2Partes
        {
            get { return incluirCantos2Partes; }
            set { incluirCantos2Partes = value; }
        }

        /// <summary>
        /// FormatoChaves and SeparadorChaves are stored independently. Nothing here combines them
        /// or checks that one fits the other, so the code that builds text from them sets how they
        /// interact.
        /// </summary>
        public static string FormatoChaves
        {
            get { return formatoChaves; }
            set { formatoChaves = value; }
        }

        public static string SeparadorChaves
        {
            get { return separadorChaves; }
            set { separadorChaves = value; }
        }

        public static string TipoBase
        {
            get { return tipoBase; }
            set { tipoBase = value; }
        }

        public static string TipoBasePontas
        {
            get { return tipoBasepontas; }
            set { tipoBasepontas = value; }
        }

        public static string CortePonta
        {
            get { return cortePonta; }
            set { cortePonta = value; }
        }

        public static string TipoAngulo
        {
            get { return tipoAngulo; }
            set { tipoAngulo = value; }
        }

        public static string Comprimento
        {
            get { return comprimento; }
            set { comprimento = value; }
        }

        public static string SufixoGondolaPonta
        {
            get { return sufixoGondolaPonta; }
            set { sufixoGondolaPonta = value; }
        }

        public static string SufixoGondolaEstrutura
        {
            get { return sufixoGondolaEstrutura; }
            set { sufixoGondolaEstrutura = value; }
        }

        public static string PerfilPadrao
        {
            get { return perfilPadrao; }
            set { perfilPadrao = value; }
        }
    }

    /// <summary>
    /// Armazenagem holds four independent text settings in the same get/set pattern. The maximum
    /// and minimum values are never compared here, so nothing guarantees that a minimum stays at or
    /// below a maximum.
    /// </summary>
    public static class Armazenagem
    {
        private static string folgaMinimaVertCargaManual;
        private static string folgaMaximaHorCargaPaletizada;
        private static string folgaMinimaVertCargaPaletizada;
        private static string folgaMinimaHorCargaPaletizada;

        public static string FolgaMinimaVertCargaManual
        {
            get { return folgaMinimaVertCargaManual; }
            set { folgaMinimaVertCargaManual = value; }
        }

        public static string FolgaMaximaHorCargaPaletizada
        {
            get { return folgaMaximaHorCargaPaletizada; }
            set { folgaMaximaHorCargaPaletizada = value; }
        }

        public static string FolgaMinimaVertCargaPaletizada
        {
            get { return folgaMinimaVertCargaPaletizada; }
            set { folgaMinimaVertCargaPaletizada = value; }
        }

        public static string FolgaMinimaHorCargaPaletizada
        {
            get { return folgaMinimaHorCargaPaletizada; }
            set { folgaMinimaHorCargaPaletizada = value; }
        }
    }

    /// <summary>
    /// These three settings follow the same pattern, with no unit or number format imposed. Every
    /// reader must agree on how the text is written, for example whether a decimal separator is a
    /// comma or a point.
    /// </summary>
    public static class Arquitetura
    {
        private static string comprimentoParede;
        private static string alturaParede;
        private static string espessuraParede;

        public static string ComprimentoParede
        {
            get { return comprimentoParede; }
            set { comprimentoParede = value; }
        }

        public static string AlturaParede
        {
            get { return alturaParede; }
            set { alturaParede = value; }
        }

        public static string EspessuraParede
        {
            get { return espessuraParede; }
            set { espessuraParede = value; }
        }
    }

    /// <summary>
    /// Holds two text settings, FatorKcalForcadores and FatorKcalGabinetes. The properties are
    /// declared in the opposite order to their fields, which has no effect because each property
    /// names its field directly.
    /// </summary>
    public static class UC
    {
        private static string fatorKcalGabinetes;
        private static string fatorKcalForcadores;

        public static string FatorKcalForcadores
        {
            get { return fatorKcalForcadores; }
            set { fatorKcalForcadores = value; }
        }

        public static string FatorKcalGabinetes
        {
            get { return fatorKcalGabinetes; }
            set { fatorKcalGabinetes = value; }
        }
    }

    /// <summary>
    /// DeltaMinimo, DeltaPadrao and DeltaMaximo are stored separately and never compared. Nothing
    /// here ensures the default lies between the minimum and the maximum, and the same holds for
    /// the three Folga...Forcadores values.
    /// </summary>
    public static class Camaras
    {
        private static string quantidadeMaxPorta2Termostatos;
        private static string valorsubtrairPaineisEspeciais;
        private static string alturaMaximaFixacaoParede;
        private static string incluirAcessoriosKitsPorUnidade;
        private static string inserirDesenhoFrontalPaineis;
        private static string desabilitarPortas;
        private static string desabilitarForcadores;
        private static string deltaPadrao;
        private static string deltaMinimo;
        private static string deltaMaximo;
        private static string folgaMinimaForcadores;
        private static string folgaMaximaForcadores;
        private static string folgaPadraoForcadores;
        /// <summary>
        /// This field backs CalculoPadrao. Its all-lowercase name differs from the property's
        /// casing, so the two are tied only by the code of that property.
        /// </summary>
        private static string calculopadrao;

        public static string DeltaPadrao
        {
            get { return deltaPadrao; }
            set { deltaPadrao = value; }
        }

        public static string DeltaMinimo
        {
            get { return deltaMinimo; }
            set { deltaMinimo = value; }
        }

        public static string DeltaMaximo
        {
            get { return deltaMaximo; }
            set { deltaMaximo = value; }
        }

        public static string FolgaMinimaForcadores
        {
            get { return folgaMinimaForcadores; }
            set { folgaMinimaForcadores = value; }
        }

        public static string FolgaMaximaForcadores
        {
            get { return folgaMaximaForcadores; }
            set { folgaMaximaForcadores = value; }
        }

        public static string FolgaPadraoForcadores
        {
            get { return folgaPadraoForcadores; }
            set { folgaPadraoForcadores = value; }
        }

        /// <summary>
        /// The setting is held as text even where a count might be expected. A reader must parse it
        /// and decide what to do with empty, negative or non-numeric input.
        /// </summary>
        public static string QuantidadeMaxPorta2Termostatos
        {
            get { return quantidadeMaxPorta2Termostatos; }
            set { quantidadeMaxPorta2Termostatos = value; }
        }

        public static string ValorsubtrairPaineisEspeciais
        {
            get { return valorsubtrairPaineisEspeciais; }
            set { valorsubtrairPaineisEspeciais = value; }
        }

        public static string AlturaMaximaFixacaoParede
        {
            get { return alturaMaximaFixacaoParede; }
            set { alturaMaximaFixacaoParede = value; }
        }

        public static string IncluirAcessoriosKitsPorUnidade
        {
            get { return incluirAcessoriosKitsPorUnidade; }
            set { incluirAcessoriosKitsPorUnidade = value; }
        }

        public static string InserirDesenhoFrontalPaineis
        {
            get { return inserirDesenhoFrontalPaineis; }
            set { inserirDesenhoFrontalPaineis = value; }
        }

        /// <summary>
        /// Flag-like settings such as DesabilitarPortas are strings, so callers decide which text
        /// means on. Null, empty text and any other spelling are not told apart here.
        /// </summary>
        public static string DesabilitarPortas
        {
            get { return desabilitarPortas; }
            set { desabilitarPortas = value; }
        }

        /// <summary>
        /// Independent of DesabilitarPortas. Setting one does not change the other, and no
        /// combination of the two is rejected.
        /// </summary>
        public static string DesabilitarForcadores
        {
            get { return desabilitarForcadores; }
            set { desabilitarForcadores = value; }
        }

        public static string CalculoPadrao
        {
            get { return calculopadrao; }
            set { calculopadrao = value; }
        }
    }

    /// <summary>
    /// Mobilias offers ten generic slots, Parm1 to Parm10, with no meaning fixed by this class.
    /// Each slot is independent, so what a slot holds is defined only by the code that writes and
    /// reads it, and two callers using the same slot for different things would overwrite each
    /// other.
    /// </summary>
    public static class Mobilias
    {
        private static string parm1;
        private static string parm2;
        private static string parm3;
        private static string parm4;
        private static string parm5;
        private static string parm6;
        private static string parm7;
        private static string parm8;
        private static string parm9;
        private static string parm10;

        /// <summary>
        /// Like every slot here, Parm1 is null until assigned and keeps whatever text was last
        /// written.
        /// </summary>
        public static string Parm1
        {
            get { return parm1; }
            set { parm1 = value; }
        }

        public static string Parm2
        {
            get { return parm2; }
            set { parm2 = value; }
        }

        public static string Parm3
        {
            get { return parm3; }
            set { parm3 = value; }
        }

        public static string Parm4
        {
            get { return parm4; }
            set { parm4 = value; }
        }

        public static string Parm5
        {
            get { return parm5; }
            set { parm5 = value; }
        }

        public static string Parm6
        {
            get { return parm6; }
            set { parm6 = value; }
        }

        public static string Parm7
        {
            get { return parm7; }
            set { parm7 = value; }
        }

        public static string Parm8
        {
            get { return parm8; }
            set { parm8 = value; }
        }

        public static string Parm9
        {
            get { return parm9; }
            set { parm9 = value; }
        }

        public static string Parm10
        {
            get { return parm10; }
            set { parm10 = value; }
        }
    }

    /// <summary>
    /// Expositores combines ten generic slots, Par1 to Par10, with named settings.
    /// ComprimentoMinimo and ComprimentoMaximo are stored separately and never compared here.
    /// </summary>
    public static class Expositores
    {
        private static string par1;
        private static string par2;
        private static string par3;
        private static string par4;
        private static string par5;
        private static string par6;
        private static string par7;
        private static string par8;
        private static string par9;
        private static string par10;
        private static string comprimentoMinimo;
        private static string comprimentoMaximo;
        private static string deslocamentoXutilizacao;
        private static string deslocamentoYutilizacao;

        /// <summary>
        /// The X and Y values are two unrelated strings. Nothing pairs them, so a caller that sets
        /// only one leaves the other at its earlier value or at null.
        /// </summary>
        public static string DeslocamentoXutilizacao
        {
            get { return deslocamentoXutilizacao; }
            set { deslocamentoXutilizacao = value; }
        }

        public static string DeslocamentoYutilizacao
        {
            get { return deslocamentoYutilizacao; }
            set { deslocamentoYutilizacao = value; }
        }

        public static string ComprimentoMinimo
        {
            get { return comprimentoMinimo; }
            set { comprimentoMinimo = value; }
        }

        public static string ComprimentoMaximo
        {
            get { return comprimentoMaximo; }
            set { comprimentoMaximo = value; }
        }

        /// <summary>
        /// The Par slots share the one static copy per process, so a value written for one display
        /// case stays visible to the next reader until it is overwritten.
        /// </summary>
        public static string Par1
        {
            get { return par1; }
            set { par1 = value; }
        }

        public static string Par2
        {
            get { return par2; }
            set { par2 = value; }
        }

        public static string Par3
        {
            get { return par3; }
            set { par3 = value; }
        }

        public static string Par4
        {
            get { return par4; }
            set { par4 = value; }
        }

        public static string Par5
        {
            get { return par5; }
            set { par5 = value; }
        }

        public static string Par6
        {
            get { return par6; }
            set { par6 = value; }
        }

        public static string Par7
        {
            get { return par7; }
            set { par7 = value; }
        }

        public static string Par8
        {
            get { return par8; }
            set { par8 = value; }
        }

        public static string Par9
        {
            get { return par9; }
            set { par9 = value; }
        }

        public static string Par10
        {
            get { return par10; }
            set { par10 = value; }
        }
    }

    /// <summary>
    /// Maquinas holds seven independent text settings in the same get/set pattern. No property
    /// reads another, and no value is converted or checked.
    /// </summary>
    public static class Maquinas
    {
        private static string folgaMaximaSelecaoUC;
        private static string prefixoNomenclaturaParalelo;
        private static string temperaturaFixaUC;
        private static string formulaVolumeTanque;
        private static string selecionarCamaraIncluirUC;
        private static string valorAcrescentarKCALUC;
        private static string folgapadraoparalelos;

        public static string FolgaMaximaSelecaoUC
        {
            get { return folgaMaximaSelecaoUC; }
            set { folgaMaximaSelecaoUC = value; }
        }

        public static string PrefixoNomenclaturaParalelo
        {
            get { return prefixoNomenclaturaParalelo; }
            set { prefixoNomenclaturaParalelo = value; }
        }

        public static string TemperaturaFixaUC
        {
            get { return temperaturaFixaUC; }
            set { temperaturaFixaUC = value; }
        }

        /// <summary>
        /// This property uses the field folgapadraoparalelos, whose casing differs from the
        /// property name. C# treats the two spellings as distinct identifiers.
        /// </summary>
        public static string FolgaPadraoParalelos
        {
            get { return folgapadraoparalelos; }
            set { folgapadraoparalelos = value; }
        }

        /// <summary>
        /// The formula is held as plain text and nothing here evaluates or parses it. Any syntax
        /// error surfaces only in the code that interprets the string.
        /// </summary>
        public static string FormulaVolumeTanque
        {
            get { return formulaVolumeTanque; }
            set { formulaVolumeTanque = value; }
        }

        /// <summary>
        /// Stored as text like the other settings, so the meaning of its values, and of null or
        /// empty text, is set by the code that reads it.
        /// </summary>
        public static string SelecionarCamaraIncluirUC
        {
            get { return selecionarCamaraIncluirUC; }
            set { selecionarCamaraIncluirUC = value; }
        }

        /// <summary>
        /// The value is stored exactly as assigned. Any arithmetic with it, including parsing and
        /// rounding, happens in the reading code, and null reaches that code unchanged if the
        /// setter never ran.
        /// </summary>
        public static string ValorAcrescentarKCALUC
        {
            get { return valorAcrescentarKCALUC; }
            set { valorAcrescentarKCALUC = value; }
        }
    }
}
