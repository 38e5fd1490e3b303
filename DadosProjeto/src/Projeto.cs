/*
 * Keeps general project settings in static fields: CSV export and autosave options, interface
 * paths and captions, text heights and the unit of measure with its derived scale factors. Most
 * properties pass straight to their fields, but two do work. The autosave interval setter shows
 * Windows Forms message boxes and clamps the value. The UnidadeMedidas setter recomputes
 * FatorEscala, which has no setter of its own. FatorEscala therefore changes only when
 * UnidadeMedidas is assigned, while MultiploEscala is worked out from the current unit on every
 * read.
 */
using System.Windows.Forms;

namespace DadosProjeto
{
    /// <summary>
    /// Informa os dados Gerais do projeto em analise
    /// </summary>
    public static class Projeto
    {

        #region "Inicio"

        #region "Exportar CSV"

        private static string formato;
        /// <summary>
        /// Informa o formato utilizado neste projeto
        /// </summary>
        public static string Formato
        {
            get
            {
                return Projeto.formato;
            }
            set
            {
                Projeto.formato = value;
            }
        }

        private static int temposalvarautomatico;
        /// <summary>
        /// Informa o intervalo de salvar automatico
        /// </summary>
        public static int TempoSalvarAutomatico
        {
          get { return Projeto.temposalvarautomatico; }
          // Zero is stored as is after a notice, and values above 120 are replaced by 120 after a
          // notice (150 becomes 120). Anything from 1 to 120, or below zero, is stored unchanged
          // without a message.
          set
          {
            if (value == 0)
            {
              // MessageBox.Show is modal, so setting the interval to 0 or above 120 blocks the
              // calling thread until the user closes the dialog.
              MessageBox.Show("Tempo Salvar automatico desabilitado");
            }
            if (value > 120)
            {
              MessageBox.Show("Tempo Salvar Automatico maxima = 120 minutos");
              value = 120;
            }
            Projeto.temposalvarautomatico = value;
          }
        }

        private static string repetirComandoEnter;
        public static string RepetirComandoEnter
        {
            get { return repetirComandoEnter; }
            set { repetirComandoEnter = value; }
        }

        #endregion

        #region "Nova Interface - Atualizada"
        private static string tipoProjeto;

        public static string TipoProjeto {
            get { return tipoProjeto; }
            set { tipoProjeto = value; }
        }
        private static string caminhoMenus;
        public static string CaminhoMenus {
            get { return caminhoMenus; }
            set { caminhoMenus = value; }
        }

        private static string legendaFormato;

        public static string LegendaFormato {
            get { return legendaFormato; }
            set { legendaFormato = value; }
        }

        private static string guardarPontosLegenda;

        public static string GuardarPontosLegenda {
          get { return guardarPontosLegenda; }
          set { guardarPontosLegenda = value; }
        }
        #endregion

        #region "Mascaras"
        private static string fatorParaMedidasMascara;
        public static string FatorParaMedidasMascara {
            get { return fatorParaMedidasMascara; }
            set { fatorParaMedidasMascara = value; }
        }

        private static string caminhoSalvarAutomatico;

        public static string CaminhoSalvarAutomatico {
          get { return caminhoSalvarAutomatico; }
          set { caminhoSalvarAutomatico = value; }
        }
        #endregion


        #region "Controle das Unidades de Medida"
        /// <summary>
        /// Regula a escala do projeto 
        /// </summary>
        static double fatorescala = 0.01;

        /// <summary>
        /// Left at the double default of 0 until assigned; the setter does not apply FatorEscala.
        /// </summary>
        private static double alturaTextoPlanta;
        /// <summary>
        /// Altura padrao dos textos na planta baixa
        /// ** Referencia para todos os textos
        /// </summary>
        public static double AlturaTextoPlanta
        {
          get { return Projeto.alturaTextoPlanta; }
          set { Projeto.alturaTextoPlanta = value; }
        }

        private static double alturaTextoCorte;

        public static double AlturaTextoCorte {
          get { return Projeto.alturaTextoCorte; }
          set { Projeto.alturaTextoCorte = value; }
        }


        private static string unidadeMedidas;
        public static string UnidadeMedidas {
            get { return unidadeMedidas; }
            set {
                // Matching is exact and case-sensitive: "Centimetros" gives 0.01 and "Milimetros"
                // 0.001, while "centimetros", null or any other text falls to the else branch and
                // gives 1.
                unidadeMedidas = value;
                //verificar o fator de escala para o projeto
                if (unidadeMedidas == "Centimetros") {
                  Projeto.fatorescala = 0.01;
                }
                else if (unidadeMedidas == "Milimetros") {
                  Projeto.fatorescala = 0.001;
                }
                else {
                  Projeto.fatorescala = 1;
                }
            }
        }

        /// <summary>
        /// formato de comprimentos em desenho
        /// </summary>
        public static double FatorEscala { get { return fatorescala; } }
        /// <summary>
        /// formato de comprimentos listagem acessorios
        /// </summary>
        public static double MultiploEscala
        {
          // Pairs with FatorEscala so that their product is 0.01 once a unit is set: 0.01 × 1,
          // 0.001 × 10 and 1 × 0.01. Before the first assignment the unit is null, so this returns
          // 0.01 while FatorEscala still holds its initial 0.01.
          get {
            if (unidadeMedidas == "Centimetros") {
              return 1;
            }
            else if (unidadeMedidas == "Milimetros") {
              return 10;
            }
            else {
              return 0.01;
            }
          }
        }
        #endregion


        #endregion
    }
}
