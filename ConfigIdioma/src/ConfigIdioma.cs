using System.Text;
using System.Resources;
using System.Threading;
using System.Globalization;

namespace ConfigIdioma
{
    /// <summary>
    /// Texts are looked up by the thread's CurrentCulture, not CurrentUICulture, so MudaCultura
    /// must run on the same thread before RetornaMensagem to take effect. MudaCultura accepts only
    /// the exact, case-sensitive codes it tests for; any other code leaves the current culture
    /// unchanged. RetornaMensagem returns null for a key that has no entry in any culture.
    /// </summary>
    public class ConfigIdioma
    {
        //nome da chave no arquivo resx
        public string chaveRm;
        //recurso para ler os arquivos tipo resx
        private ResourceManager resx;

        /// <summary>
        /// No resources are loaded here; RetornaMensagem builds a new ResourceManager on every
        /// call.
        /// </summary>
        public ConfigIdioma()
        {
            //nada mais a fazer
        }

        //getter setter do nome da chave
        public string ChaveRm
        {
            // The shown methods never read chaveRm; RetornaMensagem takes its key as a parameter.
            get { return this.chaveRm; }
            // Any string, including null, is stored as given.
            set { this.chaveRm = value; }
        }

        /// <summary>
        /// metodo que retorna a mensagem no idioma selecionado
        /// </summary>
        /// <param name="NomeMensagem"></param>
        /// <returns></returns>
        public string RetornaMensagem(string NomeMensagem)
        {
            //armazena a passagem da classe especificando o
            //nome do arquivo
            resx = new ResourceManager(typeof(RM));
            //retorna a mensagem de acordo com a cultura informada
            return resx.GetString(NomeMensagem, Thread.CurrentThread.CurrentCulture);
        }

        /// <summary>
        /// metodo que muda a cultura do sistema de acordo com
        /// o parametro informado
        /// </summary>
        /// <param name="cultura"></param>
        public void MudaCultura(string cultura)
        {
            //se a cultura informada for pt-Br
            if (cultura == "pt-BR")
            {
                //informa a cultura no formato dois caracteres - dois caracteres
                Thread.CurrentThread.CurrentCulture =
                    new System.Globalization.CultureInfo("pt-BR", true);                
            }
            else
            {
                //se a cultura informada for en-US
                if (cultura == "en-US")
                {
                    //informa a cultura no formato dois caracteres - dois caracteres
                    Thread.CurrentThread.CurrentCulture =
                        new System.Globalization.CultureInfo("en-US", true);                   
                }
                else
                {
                    //se a cultura informada for es-ES
                    if (cultura == "es-ES")
                    {
                        //informa a cultura no formato dois caracteres - dois caracteres
                        Thread.CurrentThread.CurrentCulture =
                            new System.Globalization.CultureInfo("es-ES", true);
                    }
                }
            }
        }

    }
}
