/*
 * Reads, checks and writes masked license data kept in the current user's registry. Keys are
 * 36-character strings over the kMask alphabet: ChaveMascarar2 moves characters to new positions
 * using a table, then shifts each one by a per-position key. ChaveDesmascarar2 undoes the two
 * steps in reverse order, and option numbers 1 to 5 pick the table and key pair.
 * ChaveVerificarVerificacao unmasks the stored authorization, splits it into fields with
 * ChaveExplodir and compares its disk field with the volume serial number read through WMI.
 * SetNivelSenha writes a masked counter under the same registry key, and Continuar reads it back.
 */
using System;
using Microsoft.Win32;
using Microsoft.VisualBasic;
using System.Management;


namespace RenreRel
{
    public class RenreRel
    {
        /// <summary>
        /// Field set taken from an unmasked key. A nonzero erro marks a failed check, and only the
        /// other fields of a successful result carry data.
        /// </summary>
        public struct TAutorizacao
        {
            public string NumeroHd;
            public string NumeroSerie;
            public System.DateTime DataHora;
            public System.DateTime Validade;
            public string Normal;
            /// <summary>
            /// Set by this class: 9001 for an empty key, 9051 when that happens during
            /// verification, and 9151 for a disk mismatch.
            /// </summary>
            public int erro;
            /// <summary>
            /// Parsed from characters 26 to 29 of the unmasked key.
            /// </summary>
            public int ErroRecebido;
        }

        /// <summary>
        /// Option n uses kChaveChvn as the per-position shift key and kChaveEmbn as the position
        /// table. Both are read one character at a time through Chr2Int.
        /// </summary>
        private const string kChaveChv1 = "BRCASMZILXPTOQALFYAWBUCBKETAGAMFBAJD";
        private const string kChaveEmb1 = "QN0AW9ECH5F8ULKM4OS7PRTXZ26BYV3JDI1G";
        private const string kChaveChv2 = "AXMQENIBYNHAEHBJELAMAIRSEFSEIZTAKSEM";
        private const string kChaveEmb2 = "8FP2ULQ1AWE4N9SRT3CHYVJKM06OXZ5BD7IG";
        private const string kChaveChv3 = "FMOWQDEMPAZRAXCOMGKUNIVCACALOENTORED";
        private const string kChaveEmb3 = "RT3CH9YW2EV8JK0MS4FPUB5DGLQ6A1OXZ7IN";
        private const string kChaveChv4 = "CKWONTRQATODVIEPRXESTAJCZAODELSERUVI";
        private const string kChaveEmb4 = "3HE4V1JD0GB2ZY8KRTCAOX5SFM6WI7N9LQPU";
        private const string kChaveChv5 = "HDLKDCKWONASKLPQMBTRQATOPMZXSEELQWVT";
        private const string kChaveEmb5 = "N9LAOX5V1JDY8KWISFM60GBE47QPURT2Z3HC";
        /// <summary>
        /// Character values are 1-based positions in this string, so 'A' is 1, '0' is 27 and 'a' is
        /// 37. Any character not found here has the value 0.
        /// </summary>
        private const string kMask = "ABCDEFGHIJKLMNOPQRSTUVWXYZ0123456789abcdefghijklmnopqrstuvwxyz";

        /// <summary>
        /// WMI DeviceID of the volume whose serial number GetNumeroHd returns.
        /// </summary>
        private string letraDisco = "";

        public RenreRel()
        {
            // Changes the calling thread's culture, not just this object's. Convert.ToDateTime in
            // Str2DateTime and Str2Date relies on it to read "d/M/yyyy" text as day first.
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR", true);
            letraDisco = "C:";
        }

        public RenreRel(string letra)
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("pt-BR", true);
            letraDisco = letra;
        }

        public TAutorizacao Informacoes()
        {
            TAutorizacao Autorizacao = new TAutorizacao();
            Autorizacao = ChaveVerificarVerificacao();
            
            return Autorizacao;
        }

        public void Continuar()
        {
            string cnt = "";
            int CntInt = 0;

            // ReadRegistry returns "erro!" when the key or value is missing.
            cnt = ReadRegistry(Registry.CurrentUser, @"Software\WorkBench\MelbeVik 2005\Generico", "NIVEL DE SENHA", "");
            
            // The counter value is masked with option 5 by SetNivelSenha.
            cnt = ChaveDesmascarar2(cnt, 5);
            
            if (cnt!="")
                CntInt = System.Convert.ToInt32(cnt.Substring(12, 3));

            if (CntInt >= 20)
            {
                throw new System.Exception("O programa não pode ser mais executado, digite a senha de liberação (1001).");
            }
        }

        public string ReadRegistry(RegistryKey parentKey, string subKey, string valueName, object value)
        {
            string Retorno = "";

            try
            {
                // The subkey is opened writable even for a read. A missing subkey, a missing value
                // or any other exception gives "erro!" instead of throwing.
                RegistryKey key = parentKey.OpenSubKey(subKey, true);
                if (key == null)
                {
                    throw new System.Exception("O registro não existe");
                }
                else
                {
                    // The incoming value argument is replaced here, so the caller's value is not
                    // used.
                    value = key.GetValue(valueName);
                    Retorno = value.ToString();
                    
                }
            }
            catch (System.Exception)
            {
                Retorno = "erro!";
            }
            return Retorno;
        }

        public void SetRegistry(RegistryKey parentKey, string subKey, string valueName, object value)
        {
            try
            {
                RegistryKey key = parentKey.OpenSubKey(subKey, true);
                // Writes only when valueName has no value yet, so a value that already exists is
                // left unchanged. Any exception is rethrown with its full text in the message.
                if (key.GetValue(valueName) == null)
                {
                    key.SetValue(valueName, value);
                }
            }
            catch (System.Exception ex)
            {
                throw new System.Exception("Erro ao gravar registro: " + ex.ToString());
            }
        }

        public TAutorizacao ChaveVerificarVerificacao()
        {
            var Autorizacao = new TAutorizacao();
            var AutorizacaoLocal = new TAutorizacao();
            string ChaveCnv;
            string Resgistro = ReadRegistry(Registry.CurrentUser, @"Software\WorkBench\MelbeVik 2005\Generico",
                                            "Autorizacao MELBEVIK 2005", "");

            // A missing value is an empty key (erro 9001).
            ChaveCnv = ChaveDesmascarar2(Resgistro == "erro!" ? "" : Resgistro, 2);
            AutorizacaoLocal = ChaveExplodir(ChaveCnv);
            if (AutorizacaoLocal.erro != 0)
            {
                Autorizacao.erro = AutorizacaoLocal.erro + 50;
                return Autorizacao;
            }

            // The disk field is exactly 8 characters, so it must equal the volume serial number
            // string of letraDisco character for character.
            if (AutorizacaoLocal.NumeroHd != GetNumeroHd())
            {
                Autorizacao.erro = 9151;
                return Autorizacao;
            }
            return AutorizacaoLocal;
        }

        public string ChaveDesmascarar2(string SenderString, int SenderOpcao)
        {
            string Result = "";
            string sEmbaralhar = "";
            string sChave = "";

            // Hyphens and surrounding spaces are removed, so a grouped key such as "ABCD-EFGH" is
            // processed as "ABCDEFGH".
            string ChaveCheck = SenderString.Replace("-", "").Trim();

            if (ChaveCheck == "")
            {
                return "";
            }
            else
            {
                if (SenderOpcao == 1)
                {
                    sEmbaralhar = kChaveEmb1;
                    sChave = kChaveChv1;
                }
                else if (SenderOpcao == 2)
                {
                    sEmbaralhar = kChaveEmb2;
                    sChave = kChaveChv2;
                }
                else if (SenderOpcao == 3)
                {
                    sEmbaralhar = kChaveEmb3;
                    sChave = kChaveChv3;
                }
                else if (SenderOpcao == 4)
                {
                    sEmbaralhar = kChaveEmb4;
                    sChave = kChaveChv4;
                }
                else if (SenderOpcao == 5)
                {
                    sEmbaralhar = kChaveEmb5;
                    sChave = kChaveChv5;
                }
                else
                {
                    throw new System.Exception("ChaveCalcular: SenderChave incorreto");
                }

                // The key shift is undone first and the position table second, the reverse of
                // ChaveMascarar2.
                var sNewString = ChaveDesmascarar(ChaveCheck, sChave);

                Result = ChaveDesembaralhar(sNewString, sEmbaralhar);

                return Result;
            }

        }


        /// <summary>
        /// Subtracts each position's key value minus one from the character value. For example, 'B'
        /// (2) under a key character 'B' (2) gives 2 - 1 = 1, which is 'A'. Results below 1 become
        /// spaces. Past the key's 36 characters, Mid returns an empty string and Chr2Int("") is 1,
        /// so those characters are left unchanged.
        /// </summary>
        public string ChaveDesmascarar(string Valor, string chave)
        {
            string Result = "";
            int i;
            int ch;
            int Aux;
            string SubString = "";
            for (i = 1; i <= Valor.Length; i++)
            {
                SubString = Valor.Substring(i - 1, (i) - (i - 1));
                ch = Chr2Int(SubString);
                Aux = Chr2Int(Strings.Mid(chave, i, 1)) - 1;
                Result = Result + Int2Chr(ch - Aux);
            }

            return Result;
        }

        private char Int2Chr(int SenderInt)
        {

            // Values outside 1 to 62, including 0 for characters not in kMask, turn into a space.
            if (SenderInt > kMask.Length | SenderInt < 1)
            {
                return ' ';
            }
            else
            {
                return Convert.ToChar(kMask.Substring(SenderInt - 1, 1));
            }
        }

        /// <summary>
        /// Inverse of ChaveEmbaralhar. Output position i takes the input character at the position
        /// given by the i-th table character. Input is padded with spaces or cut to 36 characters,
        /// and the unused Letra[0] is null, which Join treats as empty.
        /// </summary>
        private string ChaveDesembaralhar(string Valor, string Embaralhar)
        {

            string[] Letra=new string[37]; //1 a 36
            int i;
            int p;
            string sResult;

            sResult = (Valor + new string(' ', Letra.Length - 1))
                        .Substring(0, Letra.Length-1);
                

            for (i = 1; i <= Letra.Length - 1; i++)
            {
                p = Chr2Int(Embaralhar.Substring(i - 1, 1));

                Letra[i] = Strings.Mid(sResult, p, 1);
            }

            sResult = String.Join("", Letra);

            return sResult;
        }

        /// <summary>
        /// Fixed 1-based layout: 1 to 6 creation date and time, 7 to 14 disk number, 15 to 22
        /// serial, 23 to 25 validity date, 26 to 29 a four-digit number. Convert.ToInt32 throws if
        /// that last field is not numeric.
        /// </summary>
        public TAutorizacao ChaveExplodir(string SenderChave)
        {
            var Autorizacao = new TAutorizacao();

            if (SenderChave == "")
            {
                Autorizacao.erro = 9001;

                return Autorizacao;
            }

            Autorizacao.Normal = SenderChave;
            Autorizacao.DataHora = Str2DateTime(Strings.Mid(Autorizacao.Normal, 1, 6));
            Autorizacao.NumeroHd = Strings.Mid(Autorizacao.Normal, 7, 8);
            Autorizacao.NumeroSerie = Strings.Mid(Autorizacao.Normal, 15, 8);
            Autorizacao.Validade = Str2Date(Strings.Mid(Autorizacao.Normal, 23, 3));
            Autorizacao.ErroRecebido = System.Convert.ToInt32(Strings.Mid(Autorizacao.Normal, 26, 4));

            return Autorizacao;
        }

        private int Chr2Int(string SenderChr)
        {
            return kMask.IndexOf(SenderChr, StringComparison.Ordinal) + 1;     
        }

        /// <summary>
        /// Returns 36 characters. The input is padded with spaces or cut to 35 characters, and a
        /// check character is added. Weights repeat 2 to 8 then 1 by position, spaces count as 0,
        /// and inputs longer than 37 characters throw.
        /// </summary>
        public string ChaveCalcularDigito(string Valor)
        {
            string Result = null;

            int[] Num = new int[37];

            Result = Valor;

            int i;
            int Soma;
            string sNumStr;

            if (Valor == "")
            {
                return "";
            }
            Result = "";

            if (Valor.Length > Num.Length)
            {
                throw new System.Exception("CalcularDigito: Erro 1");
            }else
            {
                sNumStr = (Valor + new string(' ', Num.Length - 2))
                                        .Substring(1 - 1, Num.Length - 2);
                
                            

                // Each Num[i] is Chr2Int of the i-th character, so the slot Num[0] stays unused.
                for (i = 1; i <= Num.Length - 2; i++)
                {
                    Num[i] = Chr2Int(sNumStr.Substring(i - 1, (i) - (i - 1)));
                }

                Soma = 0;
                for (i = 1; i <= Num.Length - 2; i++)
                {
                    Soma = Soma + Num[i] * (i % 8 + 1);
                }
                // The check value is computed once, then recomputed with itself included at weight
                // 5 (36 % 8 + 1). For "A" plus 34 spaces: sum 2 gives 3, then 2 + 3*5 = 17 gives
                // 18, so the result ends in 'R'.
                Num[Num.Length - 1] = Soma % Num.Length + 1;

                Soma = 0;
                for (i = 1; i <= Num.Length - 1; i++)
                {
                    Soma = Soma + Num[i] * (i % 8 + 1);
                }
                Num[Num.Length - 1] = Soma % Num.Length + 1;

                Result = "";
                for (i = 1; i <= Num.Length - 1; i++)
                {
                    Result = Result + Int2Chr(Num[i]);
                }

                return Result;
            }
        }

        private DateTime Str2DateTime(string Sender)
        {
            int mes, dia, ano;
            int Hora, Minuto;
            string Formatado;

            // Each character's value is used directly. 'A' gives year 2001, month 1 or day 1, and
            // the hour is the raw value.
            ano = Chr2Int(Strings.Mid(Sender, 1, 1)) + 2000;
            mes = Chr2Int(Strings.Mid(Sender, 2, 1));
            dia = Chr2Int(Strings.Mid(Sender, 3, 1));
            Hora = Chr2Int(Strings.Mid(Sender, 4, 1));
            // The minute takes two characters, (first - 1) * 36 + second. 'B' then 'D' gives 36 +
            // 4 = 40, which matches DateTime2Str.
            Minuto = (Chr2Int(Strings.Mid(Sender, 5, 1)) - 1) * 36 + Chr2Int(Strings.Mid(Sender, 6, 1));

            Formatado = dia + "/" + mes + "/" + ano + " " + Hora + ":" + (Minuto).ToString();
            // Throws if the assembled text is not a valid date under the thread culture.
            DateTime.Parse(Formatado);

            return Convert.ToDateTime(Formatado);
        }

        private DateTime Str2Date(string Sender)
        {
            long mes, dia, ano;
            string Formatado;

            // Three characters give year - 2000, month and day, the same encoding as Date2Str.
            ano = Chr2Int(Strings.Mid(Sender, 1, 1)) + 2000;
            mes = Chr2Int(Strings.Mid(Sender, 2, 1));
            dia = Chr2Int(Strings.Mid(Sender, 3, 1));
            Formatado = dia + "/" + mes + "/" + ano;

            return Convert.ToDateTime(Formatado);
        }

        /// <summary>
        /// Builds the 29-character layout that ChaveExplodir reads, pads it to 34, turns the spaces
        /// into '0' and adds the check characters. erro is reset first, so the last field is
        /// "0000".
        /// </summary>
        private TAutorizacao ChaveCalcular(TAutorizacao SenderAutorizacao)
        {
            TAutorizacao Autorizacao = SenderAutorizacao;

            Autorizacao.Normal = "";
            Autorizacao.erro = 0;
            Autorizacao.Normal = Autorizacao.Normal + DateTime2Str(Autorizacao.DataHora);
            // Disk and serial are padded with spaces or cut to exactly 8 characters so the later
            // fields keep their offsets.
            Autorizacao.Normal = Autorizacao.Normal +
                                 (Autorizacao.NumeroHd + "        ").Substring(0,
                                                                                   8);
            Autorizacao.Normal = Autorizacao.Normal +
                                 (Autorizacao.NumeroSerie + "        ").Substring(0,
                                                                   8);
            Autorizacao.Normal = Autorizacao.Normal + Date2Str(Autorizacao.Validade);
            Autorizacao.Normal = Autorizacao.Normal +
                                 Autorizacao.erro.ToString("0000");
            Autorizacao.Normal = (Autorizacao.Normal + new string(' ', 34)).Substring(0,
                                                                                   34);
            Autorizacao.Normal = Autorizacao.Normal.Replace(" ", "0");
            Autorizacao.Normal = ChaveCalcularDigito(Autorizacao.Normal);

            return Autorizacao;
        }

        private string Date2Str(DateTime Data)
        {
            string Date2StrRet = "";
            string Teste;
            int Ano, Mes, Dia;
            
            // Formatting as yyyyMMdd and reparsing gives year, month and day regardless of the
            // thread culture.
            Teste = Convert.ToDateTime(Data).ToString("yyyyMMdd");
            Ano = System.Convert.ToInt32(Teste.Substring(0, 4));
            Mes = System.Convert.ToInt32(Teste.Substring(4, 2));
            Dia = System.Convert.ToInt32(Teste.Substring(6, 2));
            // Years before 2001 and values above 62 encode as a space through Int2Chr.
            Date2StrRet = Date2StrRet + Int2Chr(Ano - 2000);
            Date2StrRet = Date2StrRet + Int2Chr(Mes);
            Date2StrRet = Date2StrRet + Int2Chr(Dia);
            return Date2StrRet;
        }

        private string DateTime2Str(DateTime Data)
        {
            string DateTime2StrRet = "";
            int Ano, Mes, Dia;
            int Hora, Minuto;

            Ano = System.Convert.ToInt32(Data.Year);
            Mes = System.Convert.ToInt32(Data.Month);
            Dia = System.Convert.ToInt32(Data.Day);
            Hora = System.Convert.ToInt32(Data.Hour);
            Minuto = System.Convert.ToInt32(Data.Minute);
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Ano - 2000);
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Mes);
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Dia);
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Hora);
            // Minute 40 becomes Int2Chr(2) 'B' and Int2Chr(4) 'D'. A remainder of 0 encodes as a
            // space, which Chr2Int reads back as 0.
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Minuto / 36 + 1);
            DateTime2StrRet = DateTime2StrRet + Int2Chr(Minuto % 36);

            return DateTime2StrRet;
        }

        /// <summary>
        /// Unlike ChaveDesmascarar2, an unknown option returns an empty string instead of throwing,
        /// and only hyphens are removed, without trimming.
        /// </summary>
        public string ChaveMascarar2(string SenderString, int SenderOpcao)
        {
            string Result = "";
            string sEmbaralhar = "";
            string sChave = "";

            string ChaveCheck = SenderString;

            if (ChaveCheck == "")
            {
                return "";
            }
            else
            {

                ChaveCheck = ChaveCheck.Replace("-", "");

                if (SenderOpcao == 1)
                {
                    sEmbaralhar = kChaveEmb1;
                    sChave = kChaveChv1;

                }
                else if (SenderOpcao == 2)
                {
                    sEmbaralhar = kChaveEmb2;
                    sChave = kChaveChv2;

                }
                else if (SenderOpcao == 3)
                {
                    sEmbaralhar = kChaveEmb3;
                    sChave = kChaveChv3;
                }
                else if (SenderOpcao == 4)
                {
                    sEmbaralhar = kChaveEmb4;
                    sChave = kChaveChv4;
                }
                else if (SenderOpcao == 5)
                {
                    sEmbaralhar = kChaveEmb5;
                    sChave = kChaveChv5;
                }
                else
                {
                    return "";
                }

                var sNewString = ChaveEmbaralhar(ChaveCheck, sEmbaralhar);

                return ChaveMascarar(sNewString, sChave);
            }
        }

        /// <summary>
        /// Input character m goes to the output position given by the m-th table character. For
        /// example, if that character's value is 5, input character m becomes output character 5.
        /// Input is padded with spaces or cut to 36 characters.
        /// </summary>
        private string ChaveEmbaralhar(string Valor, string Embaralhar)
        {
            string[] Letra = new string[37];
            string Resultado;
            
            Resultado = (Valor + new string(' ', Letra.Length - 1)).Substring(0,
                                                               Letra.Length - 1);

            for (int m = 1; m <= Letra.Length - 1; m++)
            {

                int p = Chr2Int(Embaralhar.Substring(m - 1, 1));

                Letra[p] = Resultado.Substring(m - 1, 1);
            }

            return String.Join("",Letra);
        }

        /// <summary>
        /// Adds each position's key value minus one to the character value. Sums above 62, and
        /// characters outside kMask, become spaces. Past the key's length, the shift is 0.
        /// </summary>
        private string ChaveMascarar(string Valor, string chave)
        {
            string Result = "";
            int i;
            int ch;
            int Aux;
            string SubString = "";
            for (i = 1; i <= Valor.Length; i++)
            {
                SubString = Valor.Substring(i - 1, (i) - (i - 1));
                ch = Chr2Int(SubString);
                Aux = Chr2Int(Strings.Mid(chave, i, 1));
                Aux = Aux - 1;
                ch = ch + Aux;
                Result = Result + Int2Chr(ch);
            }

            return Result;
        }

        public void SetNivelSenha(int SenderCnt)
        {
            string Cnt;
            DateTime Agora;
            string Segurança;
            
            Agora = DateTime.Now;

            // Twelve digits (year, month, day, hour, second) come first, so the counter lands at
            // offset 12 where Continuar reads it.
            Cnt = Agora.Year + Agora.Month.ToString("00") + Agora.Day.ToString("00") + Agora.Hour.ToString("00") +
                  Agora.Second.ToString("00");

            // The counter is written as three digits. Values from 0 to 999 keep the layout
            // Continuar expects.
            Cnt = Cnt + SenderCnt.ToString("000");

            Segurança = Cnt + Agora.Year + Agora.Month.ToString("00") + Agora.Day.ToString("00") + Agora.Hour.ToString("00") + Agora.Second.ToString("00");

            // Zero padding brings the text to 34 characters before the check characters are added.
            Segurança = Segurança + "00000000000000000000000000000000000000000";
            Segurança = Microsoft.VisualBasic.Strings.Left(Segurança, 34);
            Segurança = ChaveCalcularDigito(Segurança);
            Segurança = ChaveMascarar2(Segurança, 5);
            // SetRegistry does not overwrite, so this has an effect only while "NIVEL DE SENHA"
            // has no value yet.
            SetRegistry(Microsoft.Win32.Registry.CurrentUser, @"Software\WorkBench\MelbeVik 2005\Generico\", "NIVEL DE SENHA", Segurança);
        }

        public string GetNumeroHd()
        {
            // Queries WMI for the logical disk whose DeviceID matches letraDisco, such as "C:",
            // and returns its VolumeSerialNumber as text.
            ManagementObject mObj = new ManagementObject("Win32_LogicalDisk.DeviceID=\"" + letraDisco + "\"");
            PropertyData PropVal = mObj.Properties["VolumeSerialNumber"];  
            return PropVal.Value.ToString();
        }
    }
}
