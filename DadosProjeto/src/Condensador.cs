/*
 * Holds condenser design defaults as static integers shared across the whole application: the
 * condensation temperature range, a default temperature delta and a minimum and maximum slack.
 * Each property reads and writes its field directly, so a change made anywhere is seen by every
 * later reader.
 */
namespace DadosProjeto
{
    public static class Condensador
    {
        /// <summary>
        /// Informar padrao de temperatura de condensacao em celsius.
        /// </summary>
        private static int temperaturaCondensacaoMaxima = 54;

        public static int TemperaturaCondensacaoMaxima
        {
          get { return Condensador.temperaturaCondensacaoMaxima; }
          set { Condensador.temperaturaCondensacaoMaxima = value; }
        }

        /// <summary>
        /// Starts at 43 against the maximum of 54, an 11-degree span; neither setter checks the
        /// other value, so keeping the minimum below the maximum is up to whoever assigns them.
        /// </summary>
        private static int temperaturaCondensacaoMinima = 43;

        public static int TemperaturaCondensacaoMinima
        {
          get { return Condensador.temperaturaCondensacaoMinima; }
          set { Condensador.temperaturaCondensacaoMinima = value; }
        }

        private static int padraoDeltaTemperatura = 10;

        public static int PadraoDeltaTemperatura
        {
          get { return Condensador.padraoDeltaTemperatura; }
          set { Condensador.padraoDeltaTemperatura = value; }
        }

        private static int folgaMinimaCondensador = 4;

        public static int FolgaMinimaCondensador
        {
          get { return Condensador.folgaMinimaCondensador; }
          set { Condensador.folgaMinimaCondensador = value; }
        }

        private static int folgaMaximaCondensador = 15;

        public static int FolgaMaximaCondensador
        {
          get { return Condensador.folgaMaximaCondensador; }
          set { Condensador.folgaMaximaCondensador = value; }
        }

    }
}
