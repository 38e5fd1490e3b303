// Stand-in for the host program Excel (its COM interop types): a workbook with one sheet that keeps
// the cells written to it. Only the members the project calls.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Range
    {
        public readonly Dictionary<string, object> Valores = new Dictionary<string, object>();

        public object this[object linha, object coluna]
        {
            get { object v; return Valores.TryGetValue(linha + "," + coluna, out v) ? v : null; }
            set { Valores[linha + "," + coluna] = value; }
        }
    }

    public class Worksheet
    {
        public Range Cells = new Range();
    }

    public class Workbook
    {
        public object ActiveSheet = new Worksheet();
    }

    public class Workbooks : List<Workbook>
    {
        public Workbook Add(object modelo)
        {
            var pasta = new Workbook();
            base.Add(pasta);
            return pasta;
        }
    }

    public class ApplicationClass
    {
        /// <summary>The Excel windows started, as the user sees them.</summary>
        public static readonly List<ApplicationClass> Abertas = new List<ApplicationClass>();

        public ApplicationClass() { Abertas.Add(this); }

        public bool Visible;
        public Workbooks Workbooks = new Workbooks();
    }
}
