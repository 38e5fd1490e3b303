/*
 * Holds electrical design defaults as static string properties: supply voltage, frequency and
 * phase, sensor counts and cables, slack, colour and gauge for each circuit, current formulas and
 * voltage-drop limits. Every getter and setter passes straight to its backing field with no
 * parsing, validation or change notification, so numbers, yes/no choices and formulas are all kept
 * exactly as written. No field has an initializer, so every property reads null until something
 * assigns it, and a value assigned anywhere is what every later reader sees.
 */
namespace DadosProjeto
{
    /// <summary>
    /// Dados padrão de projeto eletrica
    /// </summary>
    public static class Eletrica
    {


        /// <summary>
        /// The backing field lacks the "Cor" found in the property name, so search for
        /// DiferenciarCorFioEletrica, not the field, when tracing where this setting is read or
        /// written.
        /// </summary>
        private static string diferenciarFioEletrica;
        public static string DiferenciarCorFioEletrica {
            get {
                return diferenciarFioEletrica;
            }
            set {
                diferenciarFioEletrica = value;
            }
        }

        /// <summary>
        /// Kept as text, so a value such as 380 is stored as the string "380"; anything doing
        /// arithmetic with it has to convert it first, and the setter accepts any text, units
        /// included.
        /// </summary>
        private static string tensao;
        /// <summary>
        /// Tensão padrão usada nos projetos (Ex. 380,220,127)
        /// </summary>
        public static string Tensao {
            get {
                return tensao;
            }
            set {
                tensao = value;
            }
        }

        /// <summary>
        /// The summary's examples carry a unit suffix (60Hz) while Tensao's examples do not; since
        /// both are stored verbatim, code that compares or parses them has to handle whichever form
        /// was assigned.
        /// </summary>
        private static string frequencia;
        /// <summary>
        /// Frequencia padrão usada nos projetos (Ex. 50Hz, 60Hz)
        /// </summary>
        public static string Frequencia {
            get {
                return frequencia;
            }
            set {
                frequencia = value;
            }
        }



        /// <summary>
        /// The field name is plural and the property singular. FormulaCorrenteMaxima's summary
        /// lists FASE as 1 or 3, but this property holds any text and does not restrict it to those
        /// values.
        /// </summary>
        private static string fases;
        public static string Fase {
            get {
                return fases;
            }
            set {
                fases = value;
            }
        }



        /// <summary>
        /// The summary speaks of True, yet the type is string: the text assigned is stored as is
        /// and never converted to bool, so a plain string comparison against it depends on the
        /// exact spelling and case written.
        /// </summary>
        private static string moduloComando;
        /// <summary>
        /// True se o projeto inclui modulo de comando no expositor
        /// </summary>
        public static string ModuloComandoNoExpositor {
            get {
                return moduloComando;
            }
            set {
                moduloComando = value;
            }
        }



        private static string comprimentoIncluirTotalCabos;

        public static string ComprimentoIncluirTotalCabos {
            get {
                return comprimentoIncluirTotalCabos;
            }
            set {
                comprimentoIncluirTotalCabos = value;
            }
        }


        /// <summary>
        /// Minimum sensor counts are split four ways, expositor or câmara by resfriados or
        /// congelados; each is a separate string, so a count set for one kind of equipment does not
        /// apply to the others, and a number has to be parsed from the text before use.
        /// </summary>
        private static string quantidadeSensorExpositorResfriados;

        /// <summary>
        /// Informar quantidade minima de sensores em um expositor resfriado
        /// </summary>
        public static string QuantidadeSensorExpositorResfriados
        {
          get { return Eletrica.quantidadeSensorExpositorResfriados; }
          set { Eletrica.quantidadeSensorExpositorResfriados = value; }
        }

        /// <summary>
        /// Unlike its neighbours this is an auto-implemented property with a lower-case name and no
        /// declared backing field; it still starts null and stores any text assigned.
        /// </summary>
        public static string disjuntorDiferencial { get; set; }


        private static string quantidadeSensorExpositorCongelados;
        /// <summary>
        /// Informar quantidade minima sensores em um expositor congelado
        /// </summary>
        public static string QuantidadeSensorExpositorCongelados
        {
          get { return Eletrica.quantidadeSensorExpositorCongelados; }
          set { Eletrica.quantidadeSensorExpositorCongelados = value; }
        }

        private static string quantidadeSensorCamaraResfriados;
        /// <summary>
        /// Informar quantidade minima sensores em uma câmara resfriado
        /// </summary>
        public static string QuantidadeSensorCamaraResfriados
        {
          get { return Eletrica.quantidadeSensorCamaraResfriados; }
          set { Eletrica.quantidadeSensorCamaraResfriados = value; }
        }

        private static string quantidadeSensorCamaraCongelados;
        /// <summary>
        /// Informar quantidade minima sensores em uma câmara congelado
        /// </summary>
        public static string QuantidadeSensorCamaraCongelados
        {
          get { return Eletrica.quantidadeSensorCamaraCongelados; }
          set { Eletrica.quantidadeSensorCamaraCongelados = value; }
        }

        /// <summary>
        /// These four cable settings mirror the four sensor counts above, one per câmara/expositor
        /// and congelados/resfriados pair; each is independent, and any left unset reads null.
        /// </summary>
        private static string caboSensorIndividualCamaraCongelados;

        public static string CaboSensorIndividualCamaraCongelados {
          get { return caboSensorIndividualCamaraCongelados; }
          set { caboSensorIndividualCamaraCongelados = value; }
        }

        private static string caboSensorIndividualCamaraResfriados;

        public static string CaboSensorIndividualCamaraResfriados {
          get { return caboSensorIndividualCamaraResfriados; }
          set { caboSensorIndividualCamaraResfriados = value; }
        }

        private static string caboSensorIndividualExpositorCongelados;

        public static string CaboSensorIndividualExpositorCongelados {
          get { return caboSensorIndividualExpositorCongelados; }
          set { caboSensorIndividualExpositorCongelados = value; }
        }

        private static string caboSensorIndividualExpositorResfriados;

        public static string CaboSensorIndividualExpositorResfriados {
          get { return caboSensorIndividualExpositorResfriados; }
          set { caboSensorIndividualExpositorResfriados = value; }
        }


        /// <summary>
        /// Separate from disjuntorDiferencial; setting one leaves the other untouched.
        /// </summary>
        private static string incluirDisjuntorsomenteOrcamentos;

        public static string IncluirDisjuntorsomenteOrcamentos {
          get { return incluirDisjuntorsomenteOrcamentos; }
          set { incluirDisjuntorsomenteOrcamentos = value; }
        }

        /// <summary>
        /// DiametroCaboLogica and DiametroSensor are separate text settings with no unit attached
        /// here; the gauge values further down follow the same string convention.
        /// </summary>
        private static string diametroCaboLogica;

        public static string DiametroCaboLogica {
            get { return Eletrica.diametroCaboLogica; }
            set { Eletrica.diametroCaboLogica = value; }
        }

        private static string diametroSensor;

        public static string DiametroSensor {
            get { return Eletrica.diametroSensor; }
            set { Eletrica.diametroSensor = value; }
        }



        #region "Padrões de fios"

        /// <summary>
        /// Slack settings, one per circuit. Four circuits here (ResistenciaVisores,
        /// ResistenciaPorta, IluminacaoPorta, IluminacaoCamara) have a slack but no matching Cor
        /// property below, while IluminacaoPar1 and IluminacaoPar2 have a colour but no slack, so
        /// code pairing slack with colour by name cannot assume a one-to-one match.
        /// </summary>
        private static string folgaFioForcador;
        public static string FolgaFioForcador {
            get { return folgaFioForcador; }
            set { folgaFioForcador = value; }
        }



        private static string folgaFioMotor;
        public static string FolgaFioMotor {
            get { return folgaFioMotor; }
            set { folgaFioMotor = value; }
        }



        private static string folgaFioSondaAmbiente;
        public static string FolgaFioSondaAmbiente {
            get { return folgaFioSondaAmbiente; }
            set { folgaFioSondaAmbiente = value; }
        }



        private static string folgaFioSondaDegelo;
        public static string FolgaFioSondaDegelo {
            get { return folgaFioSondaDegelo; }
            set { folgaFioSondaDegelo = value; }
        }



        private static string folgaFioResistenciaVisores;
        public static string FolgaFioResistenciaVisores {
            get { return folgaFioResistenciaVisores; }
            set { folgaFioResistenciaVisores = value; }
        }



        private static string folgaFioResistenciaOrvalho;
        public static string FolgaFioResistenciaOrvalho {
            get { return folgaFioResistenciaOrvalho; }
            set { folgaFioResistenciaOrvalho = value; }
        }



        private static string folgaFioIluminacao;
        public static string FolgaFioIluminacao {
            get { return folgaFioIluminacao; }
            set { folgaFioIluminacao = value; }
        }



        private static string folgaFioValvulaAlivio;
        public static string FolgaFioValvulaAlivio {
            get { return folgaFioValvulaAlivio; }
            set { folgaFioValvulaAlivio = value; }
        }



        private static string folgaFioSolenoide;
        public static string FolgaFioSolenoide {
            get { return folgaFioSolenoide; }
            set { folgaFioSolenoide = value; }
        }



        private static string folgaFioResistenciaPorta;
        public static string FolgaFioResistenciaPorta {
            get { return folgaFioResistenciaPorta; }
            set { folgaFioResistenciaPorta = value; }
        }



        private static string folgaFioIluminacaoPorta;
        public static string FolgaFioIluminacaoPorta {
            get { return folgaFioIluminacaoPorta; }
            set { folgaFioIluminacaoPorta = value; }
        }



        /// <summary>
        /// Fase, Neutro and Terra slack values are independent; nothing here derives one
        /// conductor's slack from another's.
        /// </summary>
        private static string folgaFioFase;
        public static string FolgaFioFase {
            get { return folgaFioFase; }
            set { folgaFioFase = value; }
        }



        private static string folgaFioIluminacaoCamara;
        public static string FolgaFioIluminacaoCamara {
            get { return folgaFioIluminacaoCamara; }
            set { folgaFioIluminacaoCamara = value; }
        }



        private static string folgaFioNeutro;
        public static string FolgaFioNeutro {
            get { return folgaFioNeutro; }
            set { folgaFioNeutro = value; }
        }



        private static string folgaFioTerra;
        public static string FolgaFioTerra {
            get { return folgaFioTerra; }
            set { folgaFioTerra = value; }
        }



        private static string folgaFioDegelo;
        public static string FolgaFioDegelo {
            get { return folgaFioDegelo; }
            set { folgaFioDegelo = value; }
        }



        private static string folgaFioDreno;
        public static string FolgaFioDreno {
            get { return folgaFioDreno; }
            set { folgaFioDreno = value; }
        }



        /// <summary>
        /// Colour settings for each circuit, stored as free text; nothing checks that two circuits
        /// get different colours, so duplicates are accepted.
        /// </summary>
        private static string corFioForcador;
        public static string CorFioForcador {
            get { return corFioForcador; }
            set { corFioForcador = value; }
        }



        private static string corFioMotor;
        public static string CorFioMotor {
            get { return corFioMotor; }
            set { corFioMotor = value; }
        }



        private static string corFioSondaAmbiente;
        public static string CorFioSondaAmbiente {
            get { return corFioSondaAmbiente; }
            set { corFioSondaAmbiente = value; }
        }



        private static string corFioSondaDegelo;
        public static string CorFioSondaDegelo {
            get { return corFioSondaDegelo; }
            set { corFioSondaDegelo = value; }
        }



        private static string corFioResistenciaOrvalho;
        public static string CorFioResistenciaOrvalho {
            get { return corFioResistenciaOrvalho; }
            set { corFioResistenciaOrvalho = value; }
        }



        private static string corFioIluminacao;
        public static string CorFioIluminacao {
            get { return corFioIluminacao; }
            set { corFioIluminacao = value; }
        }



        /// <summary>
        /// Iluminacao has three colour settings, the base one plus Par1 and Par2, and all three are
        /// independent of each other.
        /// </summary>
        private static string corFioIluminacaoPar1;
        public static string CorFioIluminacaoPar1 {
            get { return corFioIluminacaoPar1; }
            set { corFioIluminacaoPar1 = value; }
        }



        private static string corFioIluminacaoPar2;
        public static string CorFioIluminacaoPar2 {
            get { return corFioIluminacaoPar2; }
            set { corFioIluminacaoPar2 = value; }
        }



        private static string corFioValvulaAlivio;
        public static string CorFioValvulaAlivio {
            get { return corFioValvulaAlivio; }
            set { corFioValvulaAlivio = value; }
        }



        private static string corFioSolenoide;
        public static string CorFioSolenoide {
            get { return corFioSolenoide; }
            set { corFioSolenoide = value; }
        }



        private static string corFioFase;
        public static string CorFioFase {
            get { return corFioFase; }
            set { corFioFase = value; }
        }



        private static string corFioNeutro;
        public static string CorFioNeutro {
            get { return corFioNeutro; }
            set { corFioNeutro = value; }
        }



        private static string corFioTerra;
        public static string CorFioTerra {
            get { return corFioTerra; }
            set { corFioTerra = value; }
        }



        private static string corFioDegelo;
        public static string CorFioDegelo {
            get { return corFioDegelo; }
            set { corFioDegelo = value; }
        }



        private static string corFioDreno;
        public static string CorFioDreno {
            get { return corFioDreno; }
            set { corFioDreno = value; }
        }



        /// <summary>
        /// The gauge settings fall into Minimo and Fixo groups by name only; this class applies
        /// neither a lower bound nor a fixed value, it just stores the text for each.
        /// </summary>
        private static string diametroMinimoCondensador;
        public static string DiametroMinimoCondensador {
            get { return diametroMinimoCondensador; }
            set { diametroMinimoCondensador = value; }
        }



        private static string diametroMinimoMotorExpositorForcador;
        public static string DiametroMinimoMotorExpositorForcador {
            get { return diametroMinimoMotorExpositorForcador; }
            set { diametroMinimoMotorExpositorForcador = value; }
        }



        private static string diametroFixoSondaAmbiente;
        public static string DiametroFixoSondaAmbiente {
            get { return diametroFixoSondaAmbiente; }
            set { diametroFixoSondaAmbiente = value; }
        }



        private static string diametroFixoSondaDegelo;
        public static string DiametroFixoSondaDegelo {
            get { return diametroFixoSondaDegelo; }
            set { diametroFixoSondaDegelo = value; }
        }



        /// <summary>
        /// The backing field is spelled diametroFixoValvulaAlivo while the property is
        /// DiametroFixoValvulaAlivio; both refer to the same stored value.
        /// </summary>
        private static string diametroFixoValvulaAlivo;
        public static string DiametroFixoValvulaAlivio {
            get { return diametroFixoValvulaAlivo; }
            set { diametroFixoValvulaAlivo = value; }
        }



        private static string diametroFixoValvulaSolenoide;
        public static string DiametroFixoValvulaSolenoide {
            get { return diametroFixoValvulaSolenoide; }
            set { diametroFixoValvulaSolenoide = value; }
        }



        /// <summary>
        /// DiametroMinimoForcador and DiametroMinimoMotor are stored apart from
        /// DiametroMinimoMotorExpositorForcador, so changing that combined setting leaves these two
        /// as they were.
        /// </summary>
        private static string diametroMinimoForcador;
        public static string DiametroMinimoForcador {
            get { return diametroMinimoForcador; }
            set { diametroMinimoForcador = value; }
        }



        private static string diametroMinimoMotor;
        public static string DiametroMinimoMotor {
            get { return diametroMinimoMotor; }
            set { diametroMinimoMotor = value; }
        }



        private static string diametroMinimoNeutro;
        public static string DiametroMinimoNeutro {
            get { return diametroMinimoNeutro; }
            set { diametroMinimoNeutro = value; }
        }



        private static string diametroMinimoResistenciaDegelo;
        public static string DiametroMinimoResistenciaDegelo {
            get { return diametroMinimoResistenciaDegelo; }
            set { diametroMinimoResistenciaDegelo = value; }
        }



        private static string diametroMinimoResistenciaQuente;
        public static string DiametroMinimoResistenciaQuente {
            get { return diametroMinimoResistenciaQuente; }
            set { diametroMinimoResistenciaQuente = value; }
        }



        private static string diametroMinimoTerra;
        public static string DiametroMinimoTerra {
            get { return diametroMinimoTerra; }
            set { diametroMinimoTerra = value; }
        }



        /// <summary>
        /// The field name abbreviates the property name; the value is free text and nothing here
        /// checks it against a list of manufacturers.
        /// </summary>
        private static string fabricantePadraoMC;
        /// <summary>
        /// Varia com Nomenclatura para diferentes fabricantes de placas eletrônicas
        /// </summary>
        public static string FabricantePadraoModuloComando {
            get { return fabricantePadraoMC; }
            set { fabricantePadraoMC = value; }
        }



        /// <summary>
        /// A formula held as plain text; nothing in this class parses or evaluates it, and the
        /// variable list documented on FormulaCorrenteMaxima is not enforced on either formula.
        /// </summary>
        private static string formulaCorrenteDegelo;
        public static string FormulaCorrenteDegelo {
            get { return formulaCorrenteDegelo; }
            set { formulaCorrenteDegelo = value; }
        }



        /// <summary>
        /// Stored as written; the setter checks neither that the text is a valid expression nor
        /// that it uses only the listed variables in the stated units.
        /// </summary>
        private static string formulaCorrenteMaxima;
        /// <summary>
        /// Variáveis: POTENCIA_MOTOR(hp), CORRENTE_MOTOR(A), TENSAO(V), 
        /// CORRENTE_SOLENOIDE(A), POTENCIA_DEGELO(W), CORRENTE_DO_DEGELO(A), FASE(1 or 3)
        /// </summary>
        public static string FormulaCorrenteMaxima {
            get { return formulaCorrenteMaxima; }
            set { formulaCorrenteMaxima = value; }
        }



        private static string incluirCaboSolenoideSemAutomacao;
        public static string IncluirCaboSolenoideSemAutomacao {
            get { return incluirCaboSolenoideSemAutomacao; }
            set { incluirCaboSolenoideSemAutomacao = value; }
        }



        /// <summary>
        /// The field is abbreviated as incluirNeutroI; the public name is IncluirNeutroIndividual.
        /// </summary>
        private static string incluirNeutroI;
        public static string IncluirNeutroIndividual {
            get { return incluirNeutroI; }
            set { incluirNeutroI = value; }
        }



        /// <summary>
        /// Separate voltage-drop limits for single-phase and three-phase circuits; each is a
        /// percentage held as text, so "4" and "4%" are different strings, and neither limit is
        /// range-checked.
        /// </summary>
        private static string porcentagemmaximaQuedaTensaoMono;
        public static string PorcentagemmaximaQuedaTensaoMono {
            get { return porcentagemmaximaQuedaTensaoMono; }
            set { porcentagemmaximaQuedaTensaoMono = value; }
        }



        private static string porcentagemmaximaQuedaTensaoTrif;
        public static string PorcentagemmaximaQuedaTensaoTrifasica {
            get { return porcentagemmaximaQuedaTensaoTrif; }
            set { porcentagemmaximaQuedaTensaoTrif = value; }
        }



        /// <summary>
        /// Name kept as it stands; like the other settings it is text, and no count is enforced.
        /// </summary>
        private static string quantidadeFases3802Eqptos;
        public static string QuantidadeFases3802Eqptos {
            get { return quantidadeFases3802Eqptos; }
            set { quantidadeFases3802Eqptos = value; }
        }



        /// <summary>
        /// A temperature held as text with no unit stored; it is separate from Condensador's
        /// integer temperatures and from Tubulacao's evaporation limits, which are also strings.
        /// </summary>
        private static string temperaturaMinimaResfriadoModuloComando;

        public static string TemperaturaMinimaResfriadoModuloComando {
            get { return temperaturaMinimaResfriadoModuloComando; }
            set { temperaturaMinimaResfriadoModuloComando = value; }
        }



        /// <summary>
        /// Independent of Tensao; setting Tensao does not change this value, and setting this does
        /// not change Tensao.
        /// </summary>
        private static string tensao380LigaDegelo220;
        public static string Tensao380LigaDegelo220 {
            get { return tensao380LigaDegelo220; }
            set { tensao380LigaDegelo220 = value; }
        }
        #endregion




    }
}
