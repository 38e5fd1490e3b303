// Stand-in for the VectorDraw CAD engine: the drawing (document, layers, blocks, layouts,
// selections, colours, images) and the commands the project calls. Only called members; it keeps
// the drawing in memory and does the selection, filter and edit work for real. Block files are not
// read: AddFromFile registers an empty block named after an existing file.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Render;

namespace VectorDraw.Professional.vdPrimaries
{
    public class vdBaseObject
    {
        public string _TypeName { get { return GetType().Name; } }
    }

    public class vdObject : vdBaseObject
    {
        private static long proximo;
        public vdObjects.vdHandle Handle = new vdObjects.vdHandle((++proximo).ToString());
    }

    public class vdPrimary : vdObject
    {
        public bool Deleted;
    }

    public class vdLayer : vdPrimary
    {
        public string Name;
        public vdObjects.vdColor PenColor = new vdObjects.vdColor();
        public bool Frozen;
        public bool Lock;
    }

    /// <summary>One extended property of a figure.</summary>
    public class vdXProperty
    {
        public string Name;
        public object PropValue;
    }

    /// <summary>Extended properties, in the order they were added; a name may repeat.</summary>
    public class vdXProperties : List<vdXProperty>
    {
        public vdXProperty Add(string nome)
        {
            var p = new vdXProperty { Name = nome };
            Add(p);
            return p;
        }

        public void RemoveAll() { Clear(); }
    }

    public class vdFigure : vdPrimary
    {
        public enum VisibilityEnum { Visible, Invisible }

        internal vdObjects.vdDocument Documento;
        public vdObjects.vdColor PenColor = new vdObjects.vdColor();
        public vdLayer Layer;
        public vdXProperties XProperties = new vdXProperties();
        public VisibilityEnum visibility;
        public double PenWidth;

        public void SetUnRegisterDocument(vdObjects.vdDocument documento) { Documento = documento; }

        /// <summary>The document's current pen and layer.</summary>
        public void setDocumentDefaults()
        {
            // The pen is reset to index 7 here rather than taken from the document's current pen
            // as VectorDraw does; only the layer follows the document.
            PenColor = new vdObjects.vdColor();
            if (Documento != null)
                Layer = Documento.ActiveLayer;
        }

        /// <summary>
        /// Both do nothing in this stub; in VectorDraw, Update recomputes the figure's drawing data
        /// and Invalidate repaints it.
        /// </summary>
        public void Invalidate() { }
        public void Update() { }

        /// <summary>The points that draw the figure, for the canvas and the selection.</summary>
        public virtual gPoints Pontos() { return new gPoints(); }

        /// <summary>Moves the figure's points through the matrix (move, mirror).</summary>
        public virtual void Transformar(Matrix m) { }

        public Box BoundingBox
        {
            get
            {
                var caixa = new Box();
                foreach (gPoint p in Pontos())
                    caixa.AddPoint(p);
                return caixa;
            }
        }
    }
}

namespace VectorDraw.Professional.vdObjects
{
    public class vdHandle
    {
        private readonly string valor;
        public vdHandle(string valor) { this.valor = valor; }
        public string ToStringValue() { return valor; }
    }

    public class ByteArray
    {
        public byte[] Bytes;
        public ByteArray(byte[] bytes) { Bytes = bytes; }
    }

    public class vdImageDef : vdPrimary
    {
        public string Name;
        public string FileName;
        public ByteArray Bytes;
        public void InternalSetBytes(ByteArray bytes) { Bytes = bytes; }
        public void Update() { }
    }

    public class vdColor
    {
        public enum ColorType { ByColorIndex, ByRGBA }

        public short ColorIndex = 7;
        public vdImageDef MaterialImage;
        public Matrix MaterialMatrix;
        public ColorType ColorFlag;
        public byte Red, Green, Blue;
        public byte AlphaBlending = 255;

        public void FromRGB(byte r, byte g, byte b) { Red = r; Green = g; Blue = b; ColorFlag = ColorType.ByRGBA; }

        /// <summary>The colour as drawn: its RGB, or the AutoCAD index colours 1-7.</summary>
        public System.Drawing.Color AsSystemColor()
        {
            if (ColorFlag == ColorType.ByRGBA)
                return System.Drawing.Color.FromArgb(AlphaBlending, Red, Green, Blue);
            var basicas = new[] { System.Drawing.Color.White, System.Drawing.Color.Red, System.Drawing.Color.Yellow, System.Drawing.Color.Lime, System.Drawing.Color.Cyan, System.Drawing.Color.Blue, System.Drawing.Color.Magenta, System.Drawing.Color.White };
            // Indexes outside 1-7, including the by-layer and by-block values, get a colour from a
            // formula here, not from the fixed 256-colour AutoCAD table or from the layer or block
            // colour.
            return ColorIndex >= 1 && ColorIndex <= 7 ? basicas[ColorIndex] : System.Drawing.Color.FromArgb((ColorIndex * 53) % 256, (ColorIndex * 97) % 256, (ColorIndex * 151) % 256);
        }
    }

    public class vdPalette
    {
        public System.Drawing.Color Background;
        private readonly Dictionary<short, vdColor> cores = new Dictionary<short, vdColor>();

        /// <summary>The document's colour of the index, with its RGB; kept, so changes to it stay.</summary>
        public vdColor this[short i]
        {
            get
            {
                vdColor cor;
                if (!cores.TryGetValue(i, out cor))
                {
                    cor = new vdColor { ColorIndex = i };
                    System.Drawing.Color rgb = cor.AsSystemColor();
                    cor.Red = rgb.R;
                    cor.Green = rgb.G;
                    cor.Blue = rgb.B;
                    cores[i] = cor;
                }
                return cor;
            }
        }
    }

    /// <summary>Named items of a document: layers, selections, images, blocks, layouts.</summary>
    public class vdColecao<T> : List<T> where T : class
    {
        private readonly Func<T, string> nome;
        internal vdColecao(Func<T, string> nome) { this.nome = nome; }

        public T FindName(string procurado)
        {
            return this.FirstOrDefault(i => string.Equals(nome(i), procurado, StringComparison.OrdinalIgnoreCase));
        }

        public void AddItem(T item) { Add(item); }
    }

    public class vdLayers : vdColecao<vdLayer>
    {
        internal vdLayers() : base(l => l.Name) { }

        /// <summary>The layer of that name; made when there is none.</summary>
        public vdLayer Add(string nome)
        {
            vdLayer camada = FindName(nome);
            if (camada == null)
                Add(camada = new vdLayer { Name = nome });
            return camada;
        }
    }

    public class vdSelections : vdColecao<vdSelection>
    {
        private readonly vdDocument documento;
        internal vdSelections(vdDocument documento) : base(s => s.Name) { this.documento = documento; }

        public vdSelection Add(string nome)
        {
            var s = new vdSelection(documento) { Name = nome };
            Add(s);
            return s;
        }
    }

    public class vdBlocks : vdColecao<vdBlock>
    {
        internal vdBlocks() : base(b => b.Name) { }

        /// <summary>Registers a block named after the file, when the file exists; its content is not read.</summary>
        public void AddFromFile(string arquivo, bool atualizar)
        {
            string nome = Path.GetFileNameWithoutExtension(arquivo);
            if (File.Exists(arquivo) && FindName(nome) == null)
                Add(new vdBlock { Name = nome });
        }
    }

    public class vdEntities : List<vdFigure>
    {
        public void AddItem(vdFigure figura) { Add(figura); }
        public void RemoveItem(vdFigure figura) { Remove(figura); }
        public void RemoveAll() { Clear(); }
    }

    public class vdLayout : vdPrimary
    {
        public string Name;
        public vdEntities Entities = new vdEntities();
        public vdDocument Document;
        public double ViewSize = 1000;
        public vdLayout ActiveViewPort { get { return null; } }
    }

    /// <summary>The figures selected, and the commands that fill them.</summary>
    public class vdSelection : IEnumerable
    {
        public enum AddItemCheck { Nochecking }

        private readonly vdDocument documento;
        private readonly List<vdFigure> figuras = new List<vdFigure>();
        public string Name;

        internal vdSelection(vdDocument documento) { this.documento = documento; }

        public int Count { get { return figuras.Count; } }
        public vdFigure this[int i] { get { return figuras[i]; } }
        public IEnumerator GetEnumerator() { return figuras.GetEnumerator(); }

        public event AddItemEventHandler OnAddItem;
        public event RemoveItemEventHandler OnRemoveItem;
        public event RemoveAllItemsEventHandler OnRemoveAllItems;

        public void RemoveAll()
        {
            figuras.Clear();
            if (OnRemoveAllItems != null) OnRemoveAllItems(this);
        }

        public void AddItem(vdFigure figura, bool verificar, AddItemCheck modo) { AddItem(figura, verificar); }

        /// <summary>
        /// The check argument is ignored, so a figure already held is added again; VectorDraw skips
        /// such a figure when the check is asked for.
        /// </summary>
        public void AddItem(vdFigure figura, bool verificar)
        {
            bool cancelar = false;
            if (OnAddItem != null) OnAddItem(this, figura, ref cancelar);
            if (!cancelar) figuras.Add(figura);
        }

        public void RemoveItem(vdFigure figura)
        {
            figuras.Remove(figura);
            if (OnRemoveItem != null) OnRemoveItem(this, figura);
        }

        /// <summary>
        /// All figures, or those that touch the box of the given points (Window, WindowPolygon, View):
        /// lines, polylines and faces by their edges, circles by their outline, the others by their box.
        /// </summary>
        public void Select(RenderSelect.SelectingMode modo, gPoints pontos)
        {
            var todas = documento.ActiveLayOut.Entities.Where(f => !f.Deleted);
            if (modo == RenderSelect.SelectingMode.All || pontos == null)
            {
                figuras.AddRange(todas);
                return;
            }
            // For WindowPolygon only the box of the points is tested, and each mode keeps figures
            // that merely cross the area; VectorDraw tests the polygon itself and, in Window mode,
            // keeps only figures wholly inside.
            var janela = new Box();
            foreach (gPoint p in pontos)
                janela.AddPoint(p);
            figuras.AddRange(todas.Where(f => Toca(f, janela)));
        }

        private static bool Toca(vdFigure f, Box janela)
        {
            if (f is vdCircle)
            {
                gPoint c = ((vdCircle)f).Center;
                double dx = Math.Max(Math.Max(janela.Left - c.x, 0), c.x - janela.Right), dy = Math.Max(Math.Max(janela.Bottom - c.y, 0), c.y - janela.Top);
                double lx = Math.Max(c.x - janela.Left, janela.Right - c.x), ly = Math.Max(c.y - janela.Bottom, janela.Top - c.y);
                double r = ((vdCircle)f).Radius;
                return dx * dx + dy * dy <= r * r && lx * lx + ly * ly >= r * r;
            }
            gPoints p = f.Pontos();
            if (f is vdLine || f is vdPolyline || f is vd3DFace)
                return Enumerable.Range(1, Math.Max(p.Count - 1, 0)).Any(i => SegmentoToca(p[i - 1], p[i], janela)) || (f is vd3DFace && SegmentoToca(p[p.Count - 1], p[0], janela));
            Box b = f.BoundingBox;
            return !b.IsEmpty && b.Left <= janela.Right && b.Right >= janela.Left && b.Bottom <= janela.Top && b.Top >= janela.Bottom;
        }

        /// <summary>Whether the segment a-b has a part inside the window (clipped against its four sides).</summary>
        private static bool SegmentoToca(gPoint a, gPoint b, Box janela)
        {
            double t0 = 0, t1 = 1, dx = b.x - a.x, dy = b.y - a.y;
            double[] p = { -dx, dx, -dy, dy }, q = { a.x - janela.Left, janela.Right - a.x, a.y - janela.Bottom, janela.Top - a.y };
            for (int i = 0; i < 4; i++)
            {
                if (p[i] == 0)
                {
                    if (q[i] < 0) return false;
                    continue;
                }
                double t = q[i] / p[i];
                if (p[i] < 0) t0 = Math.Max(t0, t); else t1 = Math.Min(t1, t);
                if (t0 > t1) return false;
            }
            return true;
        }

        /// <summary>Keeps the figures on the filter's layers and of its types (names compared ignoring case).</summary>
        public void ApplyFilter(vdFilterObject filtro)
        {
            figuras.RemoveAll(f =>
                (filtro.Layers.Count > 0 && (f.Layer == null || !filtro.Layers.Contains(f.Layer.Name, StringComparer.OrdinalIgnoreCase)))
                || (filtro.Types.Count > 0 && !filtro.Types.Contains(f._TypeName, StringComparer.OrdinalIgnoreCase))
                || (filtro.Blocks.Count > 0 && !(f is vdInsert && ((vdInsert)f).Block != null && filtro.Blocks.Contains(((vdInsert)f).Block.Name, StringComparer.OrdinalIgnoreCase))));
        }
    }

    public delegate void AddItemEventHandler(object sender, object item, ref bool cancel);
    public delegate void RemoveItemEventHandler(object sender, object item);
    public delegate void RemoveAllItemsEventHandler(object sender);

    public class vdFilterObject
    {
        public class Lista : List<string>
        {
            public void AddItem(string item) { Add(item); }
        }

        public Lista Layers = new Lista(), Types = new Lista(), Blocks = new Lista();
    }

    /// <summary>The edit commands on the document's figures.</summary>
    public class vdCommandAction
    {
        private readonly vdDocument documento;
        internal vdCommandAction(vdDocument documento) { this.documento = documento; }

        private static IEnumerable<vdFigure> Figuras(object itens)
        {
            if (itens is vdFigure) return new[] { (vdFigure)itens };
            return ((vdSelection)itens).Cast<vdFigure>().ToList();
        }

        /// <summary>Erases a figure, a selection, or "ALL" of the active layout.</summary>
        public void CmdErase(object itens)
        {
            foreach (vdFigure f in "ALL".Equals(itens) ? documento.ActiveLayOut.Entities.ToList() : Figuras(itens))
            {
                f.Deleted = true;
                documento.ActiveLayOut.Entities.Remove(f);
            }
        }

        public void CmdMove(object itens, gPoint de, gPoint para)
        {
            var m = new Matrix();
            m.TranslateMatrix(para.x - de.x, para.y - de.y, para.z - de.z);
            foreach (vdFigure f in Figuras(itens))
                f.Transformar(m);
        }

        /// <summary>Mirrors the figures about the line p1-p2; "No" keeps no copy of the originals.</summary>
        public void CmdMirror(object itens, gPoint p1, gPoint p2, string manterOriginais)
        {
            // The last argument is ignored: the figures are always mirrored in place and no copy
            // is left, whereas VectorDraw keeps the originals when told to.
            double angulo = p1.GetAngle(p2);
            var m = new Matrix();
            m.TranslateMatrix(-p1.x, -p1.y, 0);
            m.RotateZMatrix(-angulo);
            m.ScaleMatrix(1, -1, 1);
            m.RotateZMatrix(angulo);
            m.TranslateMatrix(p1.x, p1.y, 0);
            foreach (vdFigure f in Figuras(itens))
                f.Transformar(m);
        }

        public void CmdInsert(string bloco, gPoint ponto, double escalaX, double escalaY, double rotacao)
        {
            var insert = new vdInsert { Block = documento.Blocks.FindName(bloco), InsertionPoint = new gPoint(ponto), Xscale = escalaX, Yscale = escalaY, Rotation = rotacao };
            insert.SetUnRegisterDocument(documento);
            insert.setDocumentDefaults();
            documento.ActiveLayOut.Entities.AddItem(insert);
        }

        /// <summary>
        /// Does nothing here: the view centre and size stay as they are.
        /// </summary>
        public void Zoom(string modo, object a, object b) { }
    }

    public class vdDocument
    {
        public enum BlockColorOperEnum { MoveCurrentPaletteColorToUDC }

        public delegate void AfterAddItemEventHandler(object obj);
        public delegate void AfterModifyObjectEventHandler(object sender, string propertyname);
        public delegate void ActionLayoutActivatedEventHandler(object sender, vdLayout deactivated, vdLayout activated);

        /// <summary>
        /// Neither this event nor ActionLayoutActivated is raised anywhere here, not even when
        /// CmdInsert adds a figure or ActiveLayOut changes; VectorDraw raises them on those
        /// changes.
        /// </summary>
        public event AfterAddItemEventHandler OnAfterAddItem;
        public event AfterModifyObjectEventHandler OnAfterModifyObject;
        public event ActionLayoutActivatedEventHandler ActionLayoutActivated;

        private vdLayer camadaAtiva;

        public vdDocument()
        {
            Layers = new vdLayers();
            Selections = new vdSelections(this);
            Images = new vdColecao<vdImageDef>(i => i.Name);
            Blocks = new vdBlocks();
            LayOuts = new vdColecao<vdLayout>(l => l.Name);
            Model = new vdLayout { Name = "Model", Document = this };
            ActiveLayOut = Model;
            CommandAction = new vdCommandAction(this);
            camadaAtiva = Layers.Add("0");
        }

        public vdLayers Layers { get; private set; }
        public vdSelections Selections { get; private set; }
        public vdColecao<vdImageDef> Images { get; private set; }
        public vdBlocks Blocks { get; private set; }
        public vdColecao<vdLayout> LayOuts { get; private set; }
        public vdLayout Model { get; private set; }
        public vdLayout ActiveLayOut { get; set; }
        public vdCommandAction CommandAction { get; private set; }
        public IActionUtility ActionUtility { get; set; }
        public Matrix World2ViewMatrix = new Matrix();
        public BlockColorOperEnum BlockColorOper;
        public bool ShowUCSAxis;
        public vdPalette Palette = new vdPalette();
        public gPoint ViewCenter = new gPoint();
        public double ViewSize = 1000;
        public double SnapAngle;
        public bool OrthoMode;
        public string FileName = "";

        public vdLayer ActiveLayer
        {
            get { return camadaAtiva; }
            set
            {
                camadaAtiva = value;
                if (OnAfterModifyObject != null) OnAfterModifyObject(this, "ActiveLayer");
            }
        }

        /// <summary>Redrawing is the canvas's work: it repaints what the document holds.</summary>
        public event EventHandler Redesenhar;

        public void Redraw(bool forcar)
        {
            if (Redesenhar != null) Redesenhar(this, EventArgs.Empty);
        }

        public string UltimoPrompt = "";
        /// <summary>
        /// The text is only stored in UltimoPrompt, not shown on a command line as VectorDraw does.
        /// </summary>
        public void Prompt(string texto) { UltimoPrompt = texto; }

        public vdObject FindFromHandle(vdHandle handle, Type tipo)
        {
            // Only the active layout's figures are searched, whereas VectorDraw finds any object
            // of the document by its handle.
            return ActiveLayOut.Entities.FirstOrDefault(f => f.Handle.ToStringValue() == handle.ToStringValue() && tipo.IsInstanceOfType(f));
        }
    }

    /// <summary>What the user picks on the canvas: points and figures. Null (or an empty selection) is a cancel.</summary>
    public interface IActionUtility
    {
        vdSelection getUserSelection();
        void getUserPoint(out gPoint ponto);
        void getUserRefPoint(gPoint referencia, out gPoint ponto);
    }
}
