namespace ConfigIdioma {
    using System;
    
    
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Essa classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class RM {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal RM() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("ConfigIdioma.RM", typeof(RM).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos que usam essa classe de recurso fortemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecione os projetos a que se aplica esta operação .
        /// </summary>
        internal static string AbrProjEstaOperacao {
            get {
                return ResourceManager.GetString("AbrProjEstaOperacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Accesories .
        /// </summary>
        internal static string Accesories {
            get {
                return ResourceManager.GetString("Accesories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ACCESSORY .
        /// </summary>
        internal static string ACCESSORY {
            get {
                return ResourceManager.GetString("ACCESSORY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ACCESSORYGROUP .
        /// </summary>
        internal static string ACCESSORYGROUP {
            get {
                return ResourceManager.GetString("ACCESSORYGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a acessoriesmachine .
        /// </summary>
        internal static string acessoriesmachine {
            get {
                return ResourceManager.GetString("acessoriesmachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ANGLE .
        /// </summary>
        internal static string ANGLE {
            get {
                return ResourceManager.GetString("ANGLE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a AUTOMATICELECTION .
        /// </summary>
        internal static string AUTOMATICELECTION {
            get {
                return ResourceManager.GetString("AUTOMATICELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a AUTOMATICSELECTION .
        /// </summary>
        internal static string AUTOMATICSELECTION {
            get {
                return ResourceManager.GetString("AUTOMATICSELECTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Both .
        /// </summary>
        internal static string Both {
            get {
                return ResourceManager.GetString("Both", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a calc .
        /// </summary>
        internal static string calc {
            get {
                return ResourceManager.GetString("calc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CALCULATIONS .
        /// </summary>
        internal static string CALCULATIONS {
            get {
                return ResourceManager.GetString("CALCULATIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CEILING .
        /// </summary>
        internal static string CEILING {
            get {
                return ResourceManager.GetString("CEILING", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CHAMBER .
        /// </summary>
        internal static string CHAMBER {
            get {
                return ResourceManager.GetString("CHAMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CIRCULAR .
        /// </summary>
        internal static string CIRCULAR {
            get {
                return ResourceManager.GetString("CIRCULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Clear .
        /// </summary>
        internal static string Clear {
            get {
                return ResourceManager.GetString("Clear", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CLEARANCE .
        /// </summary>
        internal static string CLEARANCE {
            get {
                return ResourceManager.GetString("CLEARANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CODE .
        /// </summary>
        internal static string CODE {
            get {
                return ResourceManager.GetString("CODE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a COMPRTOT .
        /// </summary>
        internal static string COMPRTOT {
            get {
                return ResourceManager.GetString("COMPRTOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Condensador .
        /// </summary>
        internal static string Condensador {
            get {
                return ResourceManager.GetString("Condensador", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CONDENSITY .
        /// </summary>
        internal static string CONDENSITY {
            get {
                return ResourceManager.GetString("CONDENSITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Confection .
        /// </summary>
        internal static string Confection {
            get {
                return ResourceManager.GetString("Confection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CONFIGURAR .
        /// </summary>
        internal static string CONFIGURAR {
            get {
                return ResourceManager.GetString("CONFIGURAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a configuration .
        /// </summary>
        internal static string configuration {
            get {
                return ResourceManager.GetString("configuration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a CORTE .
        /// </summary>
        internal static string CORTE {
            get {
                return ResourceManager.GetString("CORTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DATAINCLUSAO .
        /// </summary>
        internal static string DATAINCLUSAO {
            get {
                return ResourceManager.GetString("DATAINCLUSAO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DATAPROJ .
        /// </summary>
        internal static string DATAPROJ {
            get {
                return ResourceManager.GetString("DATAPROJ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a definegroup .
        /// </summary>
        internal static string definegroup {
            get {
                return ResourceManager.GetString("definegroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DeleteAllLines .
        /// </summary>
        internal static string DeleteAllLines {
            get {
                return ResourceManager.GetString("DeleteAllLines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DELTATEMPERATURE .
        /// </summary>
        internal static string DELTATEMPERATURE {
            get {
                return ResourceManager.GetString("DELTATEMPERATURE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DEMANDAQUADROS .
        /// </summary>
        internal static string DEMANDAQUADROS {
            get {
                return ResourceManager.GetString("DEMANDAQUADROS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DEPTH .
        /// </summary>
        internal static string DEPTH {
            get {
                return ResourceManager.GetString("DEPTH", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DESCRIPTION .
        /// </summary>
        internal static string DESCRIPTION {
            get {
                return ResourceManager.GetString("DESCRIPTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DESTINO .
        /// </summary>
        internal static string DESTINO {
            get {
                return ResourceManager.GetString("DESTINO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DIAMETRO .
        /// </summary>
        internal static string DIAMETRO {
            get {
                return ResourceManager.GetString("DIAMETRO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DIAMLIQ .
        /// </summary>
        internal static string DIAMLIQ {
            get {
                return ResourceManager.GetString("DIAMLIQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DIAMSUCCAO .
        /// </summary>
        internal static string DIAMSUCCAO {
            get {
                return ResourceManager.GetString("DIAMSUCCAO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DIMENSIONS .
        /// </summary>
        internal static string DIMENSIONS {
            get {
                return ResourceManager.GetString("DIMENSIONS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a dirFront .
        /// </summary>
        internal static string dirFront {
            get {
                return ResourceManager.GetString("dirFront", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a dirlength .
        /// </summary>
        internal static string dirlength {
            get {
                return ResourceManager.GetString("dirlength", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DISTANCE .
        /// </summary>
        internal static string DISTANCE {
            get {
                return ResourceManager.GetString("DISTANCE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DISTANCEA .
        /// </summary>
        internal static string DISTANCEA {
            get {
                return ResourceManager.GetString("DISTANCEA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DISTANCEB .
        /// </summary>
        internal static string DISTANCEB {
            get {
                return ResourceManager.GetString("DISTANCEB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a dontfindconfig .
        /// </summary>
        internal static string dontfindconfig {
            get {
                return ResourceManager.GetString("dontfindconfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DOOR .
        /// </summary>
        internal static string DOOR {
            get {
                return ResourceManager.GetString("DOOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DOORPOSITION .
        /// </summary>
        internal static string DOORPOSITION {
            get {
                return ResourceManager.GetString("DOORPOSITION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Drawing .
        /// </summary>
        internal static string Drawing {
            get {
                return ResourceManager.GetString("Drawing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a DrawingNotfound .
        /// </summary>
        internal static string DrawingNotfound {
            get {
                return ResourceManager.GetString("DrawingNotfound", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a eletronicmanager .
        /// </summary>
        internal static string eletronicmanager {
            get {
                return ResourceManager.GetString("eletronicmanager", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ELEVACAO .
        /// </summary>
        internal static string ELEVACAO {
            get {
                return ResourceManager.GetString("ELEVACAO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a EQUALNUMBERLINE .
        /// </summary>
        internal static string EQUALNUMBERLINE {
            get {
                return ResourceManager.GetString("EQUALNUMBERLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a evaporation .
        /// </summary>
        internal static string evaporation {
            get {
                return ResourceManager.GetString("evaporation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a exclude .
        /// </summary>
        internal static string exclude {
            get {
                return ResourceManager.GetString("exclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ExcluiLinTub .
        /// </summary>
        internal static string ExcluiLinTub {
            get {
                return ResourceManager.GetString("ExcluiLinTub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a EXPOSITOR .
        /// </summary>
        internal static string EXPOSITOR {
            get {
                return ResourceManager.GetString("EXPOSITOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a FIRSTGROUPLINE .
        /// </summary>
        internal static string FIRSTGROUPLINE {
            get {
                return ResourceManager.GetString("FIRSTGROUPLINE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a FLOOR .
        /// </summary>
        internal static string FLOOR {
            get {
                return ResourceManager.GetString("FLOOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a FORCADOR .
        /// </summary>
        internal static string FORCADOR {
            get {
                return ResourceManager.GetString("FORCADOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a FREQUENCY .
        /// </summary>
        internal static string FREQUENCY {
            get {
                return ResourceManager.GetString("FREQUENCY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a GASREFRIG .
        /// </summary>
        internal static string GASREFRIG {
            get {
                return ResourceManager.GetString("GASREFRIG", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a groupsupplying .
        /// </summary>
        internal static string groupsupplying {
            get {
                return ResourceManager.GetString("groupsupplying", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Haveregime .
        /// </summary>
        internal static string Haveregime {
            get {
                return ResourceManager.GetString("Haveregime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a HEIGHT .
        /// </summary>
        internal static string HEIGHT {
            get {
                return ResourceManager.GetString("HEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a HEIGHTGROUND .
        /// </summary>
        internal static string HEIGHTGROUND {
            get {
                return ResourceManager.GetString("HEIGHTGROUND", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a HEIGHTINSERTION .
        /// </summary>
        internal static string HEIGHTINSERTION {
            get {
                return ResourceManager.GetString("HEIGHTINSERTION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INCLUDE .
        /// </summary>
        internal static string INCLUDE {
            get {
                return ResourceManager.GetString("INCLUDE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INDPONTO .
        /// </summary>
        internal static string INDPONTO {
            get {
                return ResourceManager.GetString("INDPONTO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INDPONTONOVO .
        /// </summary>
        internal static string INDPONTONOVO {
            get {
                return ResourceManager.GetString("INDPONTONOVO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INDPONTOS .
        /// </summary>
        internal static string INDPONTOS {
            get {
                return ResourceManager.GetString("INDPONTOS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a InGroup .
        /// </summary>
        internal static string InGroup {
            get {
                return ResourceManager.GetString("InGroup", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INSERT .
        /// </summary>
        internal static string INSERT {
            get {
                return ResourceManager.GetString("INSERT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a INSERTIONHEIGHT .
        /// </summary>
        internal static string INSERTIONHEIGHT {
            get {
                return ResourceManager.GetString("INSERTIONHEIGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a isimultaneous .
        /// </summary>
        internal static string isimultaneous {
            get {
                return ResourceManager.GetString("isimultaneous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a isinsert .
        /// </summary>
        internal static string isinsert {
            get {
                return ResourceManager.GetString("isinsert", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ITEMNUMBER .
        /// </summary>
        internal static string ITEMNUMBER {
            get {
                return ResourceManager.GetString("ITEMNUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a KCAL .
        /// </summary>
        internal static string KCAL {
            get {
                return ResourceManager.GetString("KCAL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a KCALFORCADOR .
        /// </summary>
        internal static string KCALFORCADOR {
            get {
                return ResourceManager.GetString("KCALFORCADOR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a KCALKW .
        /// </summary>
        internal static string KCALKW {
            get {
                return ResourceManager.GetString("KCALKW", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a lashreal .
        /// </summary>
        internal static string lashreal {
            get {
                return ResourceManager.GetString("lashreal", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a lashrequest .
        /// </summary>
        internal static string lashrequest {
            get {
                return ResourceManager.GetString("lashrequest", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a LASTPASTE .
        /// </summary>
        internal static string LASTPASTE {
            get {
                return ResourceManager.GetString("LASTPASTE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Layer .
        /// </summary>
        internal static string Layer {
            get {
                return ResourceManager.GetString("Layer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Layout .
        /// </summary>
        internal static string Layout {
            get {
                return ResourceManager.GetString("Layout", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a LENGHT .
        /// </summary>
        internal static string LENGHT {
            get {
                return ResourceManager.GetString("LENGHT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a lesschill .
        /// </summary>
        internal static string lesschill {
            get {
                return ResourceManager.GetString("lesschill", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a lines .
        /// </summary>
        internal static string lines {
            get {
                return ResourceManager.GetString("lines", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a MAISUMALINHA .
        /// </summary>
        internal static string MAISUMALINHA {
            get {
                return ResourceManager.GetString("MAISUMALINHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a manufacturer .
        /// </summary>
        internal static string manufacturer {
            get {
                return ResourceManager.GetString("manufacturer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a MATRIX .
        /// </summary>
        internal static string MATRIX {
            get {
                return ResourceManager.GetString("MATRIX", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a MC .
        /// </summary>
        internal static string MC {
            get {
                return ResourceManager.GetString("MC", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a MIRROR .
        /// </summary>
        internal static string MIRROR {
            get {
                return ResourceManager.GetString("MIRROR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NAOLOCALIZADO .
        /// </summary>
        internal static string NAOLOCALIZADO {
            get {
                return ResourceManager.GetString("NAOLOCALIZADO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NaoLocLinTub .
        /// </summary>
        internal static string NaoLocLinTub {
            get {
                return ResourceManager.GetString("NaoLocLinTub", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NaoPossColarGab .
        /// </summary>
        internal static string NaoPossColarGab {
            get {
                return ResourceManager.GetString("NaoPossColarGab", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NescAbrProj .
        /// </summary>
        internal static string NescAbrProj {
            get {
                return ResourceManager.GetString("NescAbrProj", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NEXTPOINT .
        /// </summary>
        internal static string NEXTPOINT {
            get {
                return ResourceManager.GetString("NEXTPOINT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nomenclature .
        /// </summary>
        internal static string Nomenclature {
            get {
                return ResourceManager.GetString("Nomenclature", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NUMBER .
        /// </summary>
        internal static string NUMBER {
            get {
                return ResourceManager.GetString("NUMBER", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NUMERO .
        /// </summary>
        internal static string NUMERO {
            get {
                return ResourceManager.GetString("NUMERO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a NUMLINHA .
        /// </summary>
        internal static string NUMLINHA {
            get {
                return ResourceManager.GetString("NUMLINHA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Object .
        /// </summary>
        internal static string Object {
            get {
                return ResourceManager.GetString("Object", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ORIGEM .
        /// </summary>
        internal static string ORIGEM {
            get {
                return ResourceManager.GetString("ORIGEM", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ORIGEMBIF .
        /// </summary>
        internal static string ORIGEMBIF {
            get {
                return ResourceManager.GetString("ORIGEMBIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a PERDACARGA .
        /// </summary>
        internal static string PERDACARGA {
            get {
                return ResourceManager.GetString("PERDACARGA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a PERDCARGLL .
        /// </summary>
        internal static string PERDCARGLL {
            get {
                return ResourceManager.GetString("PERDCARGLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a PERDCARGLS .
        /// </summary>
        internal static string PERDCARGLS {
            get {
                return ResourceManager.GetString("PERDCARGLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a pipe .
        /// </summary>
        internal static string pipe {
            get {
                return ResourceManager.GetString("pipe", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Profundidade .
        /// </summary>
        internal static string Profundidade {
            get {
                return ResourceManager.GetString("Profundidade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Project .
        /// </summary>
        internal static string Project {
            get {
                return ResourceManager.GetString("Project", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a qtycompressor .
        /// </summary>
        internal static string qtycompressor {
            get {
                return ResourceManager.GetString("qtycompressor", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a QTYSUCGROUP .
        /// </summary>
        internal static string QTYSUCGROUP {
            get {
                return ResourceManager.GetString("QTYSUCGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a QUANTITY .
        /// </summary>
        internal static string QUANTITY {
            get {
                return ResourceManager.GetString("QUANTITY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a QUANTITYA .
        /// </summary>
        internal static string QUANTITYA {
            get {
                return ResourceManager.GetString("QUANTITYA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a QUANTITYB .
        /// </summary>
        internal static string QUANTITYB {
            get {
                return ResourceManager.GetString("QUANTITYB", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a RAY .
        /// </summary>
        internal static string RAY {
            get {
                return ResourceManager.GetString("RAY", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a RECESS .
        /// </summary>
        internal static string RECESS {
            get {
                return ResourceManager.GetString("RECESS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a RECTANGULAR .
        /// </summary>
        internal static string RECTANGULAR {
            get {
                return ResourceManager.GetString("RECTANGULAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a regime .
        /// </summary>
        internal static string regime {
            get {
                return ResourceManager.GetString("regime", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a resistenciadegelo .
        /// </summary>
        internal static string resistenciadegelo {
            get {
                return ResourceManager.GetString("resistenciadegelo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a RETORNAR .
        /// </summary>
        internal static string RETORNAR {
            get {
                return ResourceManager.GetString("RETORNAR", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ROTATE .
        /// </summary>
        internal static string ROTATE {
            get {
                return ResourceManager.GetString("ROTATE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SALVARALTERACOES .
        /// </summary>
        internal static string SALVARALTERACOES {
            get {
                return ResourceManager.GetString("SALVARALTERACOES", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SAQ .
        /// </summary>
        internal static string SAQ {
            get {
                return ResourceManager.GetString("SAQ", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SEARCHCORNERS .
        /// </summary>
        internal static string SEARCHCORNERS {
            get {
                return ResourceManager.GetString("SEARCHCORNERS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SEARCHPOINTS .
        /// </summary>
        internal static string SEARCHPOINTS {
            get {
                return ResourceManager.GetString("SEARCHPOINTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SEARCHPROJECT .
        /// </summary>
        internal static string SEARCHPROJECT {
            get {
                return ResourceManager.GetString("SEARCHPROJECT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Selecteqptos .
        /// </summary>
        internal static string Selecteqptos {
            get {
                return ResourceManager.GetString("Selecteqptos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SELECTPANELS .
        /// </summary>
        internal static string SELECTPANELS {
            get {
                return ResourceManager.GetString("SELECTPANELS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SelEqpMesmRegim .
        /// </summary>
        internal static string SelEqpMesmRegim {
            get {
                return ResourceManager.GetString("SelEqpMesmRegim", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SelExpoEvapMaq .
        /// </summary>
        internal static string SelExpoEvapMaq {
            get {
                return ResourceManager.GetString("SelExpoEvapMaq", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SelLinApg .
        /// </summary>
        internal static string SelLinApg {
            get {
                return ResourceManager.GetString("SelLinApg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SelPrimExpos .
        /// </summary>
        internal static string SelPrimExpos {
            get {
                return ResourceManager.GetString("SelPrimExpos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SelPrimMedExpos .
        /// </summary>
        internal static string SelPrimMedExpos {
            get {
                return ResourceManager.GetString("SelPrimMedExpos", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a SUCGROUP .
        /// </summary>
        internal static string SUCGROUP {
            get {
                return ResourceManager.GetString("SUCGROUP", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TENSION .
        /// </summary>
        internal static string TENSION {
            get {
                return ResourceManager.GetString("TENSION", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TEXTS .
        /// </summary>
        internal static string TEXTS {
            get {
                return ResourceManager.GetString("TEXTS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a ThatLine .
        /// </summary>
        internal static string ThatLine {
            get {
                return ResourceManager.GetString("ThatLine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TRECHOSTOT .
        /// </summary>
        internal static string TRECHOSTOT {
            get {
                return ResourceManager.GetString("TRECHOSTOT", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TRECHOSUBIDA .
        /// </summary>
        internal static string TRECHOSUBIDA {
            get {
                return ResourceManager.GetString("TRECHOSUBIDA", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a TYPE .
        /// </summary>
        internal static string TYPE {
            get {
                return ResourceManager.GetString("TYPE", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a typemachine .
        /// </summary>
        internal static string typemachine {
            get {
                return ResourceManager.GetString("typemachine", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a UNIAOREGIMEDIF .
        /// </summary>
        internal static string UNIAOREGIMEDIF {
            get {
                return ResourceManager.GetString("UNIAOREGIMEDIF", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a UnidadeConvencional .
        /// </summary>
        internal static string UnidadeConvencional {
            get {
                return ResourceManager.GetString("UnidadeConvencional", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a UNINDO2LINHAS .
        /// </summary>
        internal static string UNINDO2LINHAS {
            get {
                return ResourceManager.GetString("UNINDO2LINHAS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Update .
        /// </summary>
        internal static string Update {
            get {
                return ResourceManager.GetString("Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a USUARIO .
        /// </summary>
        internal static string USUARIO {
            get {
                return ResourceManager.GetString("USUARIO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Utilizacao .
        /// </summary>
        internal static string Utilizacao {
            get {
                return ResourceManager.GetString("Utilizacao", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a VELOCLL .
        /// </summary>
        internal static string VELOCLL {
            get {
                return ResourceManager.GetString("VELOCLL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a VELOCLS .
        /// </summary>
        internal static string VELOCLS {
            get {
                return ResourceManager.GetString("VELOCLS", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a VERSAO .
        /// </summary>
        internal static string VERSAO {
            get {
                return ResourceManager.GetString("VERSAO", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a WALL .
        /// </summary>
        internal static string WALL {
            get {
                return ResourceManager.GetString("WALL", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a withextensions .
        /// </summary>
        internal static string withextensions {
            get {
                return ResourceManager.GetString("withextensions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a wouldexclude .
        /// </summary>
        internal static string wouldexclude {
            get {
                return ResourceManager.GetString("wouldexclude", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a YES .
        /// </summary>
        internal static string YES {
            get {
                return ResourceManager.GetString("YES", resourceCulture);
            }
        }
    }
}
