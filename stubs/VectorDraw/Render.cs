// Stand-in for the VectorDraw CAD engine: the render side. RenderFormat is the base of the
// project's render formats (RenderFormats' PdfRender), with the page state, the matrix stack, the
// pen and the clip; Exportar walks a layout's figures and drives a format through its scan and
// write passes. Text styles, number formatting and the zlib packing of PDF streams come with it.
// Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.IO.Compression;
using System.Linq;
using VectorDraw.DrawElements;
using VectorDraw.Fonts;
using VectorDraw.Generics;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Render
{
    public class vdRender
    {
        public enum PolygonType { Closed, Opened }

        private readonly Stack<Matrix> matrizes = new Stack<Matrix>();

        /// <summary>World units per page pixel.</summary>
        public double PixelSize = 1;

        /// <summary>The model matrix: every pushed matrix, the last pushed applied first.</summary>
        public Matrix CurrentMatrix { get { return matrizes.Count == 0 ? new Matrix() : matrizes.Peek(); } }

        /// <summary>Pushes the matrix combined with the current one; later changes to it don't reach the stack.</summary>
        public void PushMatrix(Matrix matriz)
        {
            var combinada = new Matrix();
            combinada.Multiply(matriz);
            combinada.Multiply(CurrentMatrix);
            matrizes.Push(combinada);
        }

        public void PopMatrix() { matrizes.Pop(); }
    }

    public enum HighLightFilter { On, Off }

    public class GpcWrapper
    {
        public enum ClippingOperation { Intersection }
    }

    public class vdGdiPenStyle
    {
        public Color color = Color.Black;
        public byte AlphaBlending = 255;
        /// <summary>The pen's width in page pixels.</summary>
        public double LineWeight = 1;
        public TipoLinha LineType = new TipoLinha();

        public double GetPixelWidth(vdRender render) { return LineWeight; }

        /// <summary>Only solid lines here: the render format draws them itself, so the pattern calls draw nothing.</summary>
        public class TipoLinha
        {
            public bool IsDrawSolid(vdRender render) { return true; }
            public void DrawLine(object sender, vdRender render, gPoint inicio, gPoint fim, int nivel, bool continuar) { }
            public void DrawPLine(object sender, vdRender render, gPoints pontos, int nivel) { }
        }
    }

    public abstract class RenderFormat : vdRender
    {
        public const string DoublePrecisionFormat = "0.###", DoublePrecisionFormat2 = "0.##", DoublePrecisionFormat4 = "0.####", DoublePrecisionFormat8 = "0.########";

        protected int mCurrentPage;
        public int CurrentPage { get { return mCurrentPage; } }
        public int NumPages = 1;
        public Point UpperLeft = Point.Empty;
        public int Width = 842, Height = 595;
        public string Title = "", Subject = "", Author = "";
        public Matrix View2PixelMatrix = new Matrix();
        public vdGdiPenStyle PenStyle = new vdGdiPenStyle();
        public HighLightFilter highLightFilter = HighLightFilter.Off;
        public bool DrawOutlineText;
        public Recorte ClippingRegion = new Recorte();

        public Color SystemPenColor { get { return PenStyle.color; } }

        /// <summary>World to page pixels (y down): the model matrix, then the view.</summary>
        public Matrix World2Pixelmatrix
        {
            get
            {
                var m = new Matrix();
                m.Multiply(CurrentMatrix);
                m.Multiply(View2PixelMatrix);
                return m;
            }
        }

        public virtual bool StreamToFile(MemoryStream stream, string filename)
        {
            File.WriteAllBytes(filename, stream.ToArray());
            return true;
        }

        public virtual void InitializeStream(Stream stream) { }
        public virtual string PathFileName { get; set; }
        public virtual bool IsScanMode { get { return false; } }
        public virtual float DpiY { get { return 96; } }
        public virtual void StartDraw(bool updateproperties) { }
        public virtual void StartPage() { }
        public virtual void EndPage() { }
        public virtual void EndDraw() { }
        public virtual void PenStyleChanged(vdGdiPenStyle previousPen) { }
        public virtual void Clear(Color color, bool applyGradient) { }
        public virtual void OnUpdateClipping(bool ispop) { }
        public virtual void DrawLine(object sender, gPoint sp, gPoint ep) { }
        public virtual void ClipPixelLineDraw(object sender, gPoint p1, gPoint p2) { }
        public virtual void DrawPLine(object sender, gPoints points) { }
        public virtual void DrawSolidPolygon(object sender, gPoints inpoints, PolygonType ptype) { }
        public virtual void DrawString(object sender, grTextStyle style, grTextStyleExtra extra, string str, Box textBox) { }
        public virtual void DrawImage(object sender, ImageBind cImage, double cWidth, double cHeight) { }
        public virtual void DrawImagePolygon(object sender, ImageBind cImage, double angle, double scale, gPoints inpoints) { }

        /// <summary>Clips what follows to the polygon, given in the matrix's frame.</summary>
        public void PushClipPerigram(Matrix matriz, gPoints pontos, GpcWrapper.ClippingOperation operacao)
        {
            ClippingRegion.poligonos.AddItem(matriz.Transform(pontos, true));
            OnUpdateClipping(false);
        }

        public void PopClipPerigram()
        {
            OnUpdateClipping(true);
            ClippingRegion.poligonos.RemoveAt(ClippingRegion.poligonos.Count - 1);
        }

        public class Recorte
        {
            internal vdArray<gPoints> poligonos = new vdArray<gPoints>();
            public vdArray<gPoints> GetPolygons() { return poligonos.Count == 0 ? null : poligonos; }
        }

        /// <summary>
        /// Draws the layout's visible figures, fitted with a 20 pixel margin, on one page and saves
        /// it to the file: a scan pass, then a write pass into memory.
        /// </summary>
        public bool Exportar(vdLayout layout, string arquivo)
        {
            List<vdFigure> figuras = layout.Entities.Cast<vdFigure>().Where(f => !f.Deleted && (f.Layer == null || !f.Layer.Frozen) && !(f is vdInsert)).ToList();
            var caixa = new Box();
            foreach (vdFigure f in figuras) caixa.AddPoints(f.Pontos());
            double escala = caixa.IsEmpty ? 1 : Math.Min((Width - 40) / Math.Max(caixa.Width, 1e-9), (Height - 40) / Math.Max(caixa.Height, 1e-9));
            View2PixelMatrix = new Matrix();
            View2PixelMatrix.TranslateMatrix(-caixa.Min.x, -caixa.Max.y, 0);
            View2PixelMatrix.ScaleMatrix(escala, -escala, 1);
            View2PixelMatrix.TranslateMatrix(20, 20, 0);
            PixelSize = 1 / escala;
            PathFileName = arquivo;
            var estilo = new grTextStyle();
            InitializeStream(null);
            Percorrer(figuras, estilo);
            var memoria = new MemoryStream();
            InitializeStream(memoria);
            Percorrer(figuras, estilo);
            return StreamToFile(memoria, PathFileName);
        }

        /// <summary>One pass over the figures; both passes take the same text style, the key of the glyphs the scan gathers.</summary>
        private void Percorrer(List<vdFigure> figuras, grTextStyle estilo)
        {
            StartDraw(true);
            StartPage();
            Clear(Color.White, false);
            vdGdiPenStyle anterior = null;
            foreach (vdFigure f in figuras)
            {
                Color cor = f.PenColor.AsSystemColor();
                PenStyle = new vdGdiPenStyle { color = cor.ToArgb() == Color.White.ToArgb() ? Color.Black : cor, AlphaBlending = f.PenColor.AlphaBlending };
                PenStyleChanged(anterior);
                anterior = PenStyle;
                if (f is vdText)
                {
                    vdText texto = (vdText)f;
                    var m = new Matrix();
                    m.ScaleMatrix(texto.Height / estilo.Ascent, texto.Height / estilo.Ascent, 1);
                    m.RotateZMatrix(texto.Rotation);
                    m.TranslateMatrix(texto.InsertionPoint.Polar(texto.Rotation + Math.PI / 2, texto.Height));
                    PushMatrix(m);
                    DrawString(this, estilo, null, texto.TextString, null);
                    PopMatrix();
                }
                else if (f is vdCircle)
                {
                    vdCircle circulo = (vdCircle)f;
                    var pontos = new gPoints();
                    for (int i = 0; i <= 64; i++) pontos.Add(circulo.Center.Polar(i * Math.PI / 32, circulo.Radius));
                    DrawPLine(this, pontos);
                }
                else
                {
                    gPoints pontos = new gPoints();
                    pontos.AddRange(f.Pontos());
                    if (f is vd3DFace || f is vdPolyface) pontos.makeClosed();
                    if (pontos.Count > 1) DrawPLine(this, pontos);
                }
            }
            EndPage();
            EndDraw();
        }
    }
}

namespace VectorDraw.Serialize
{
    public static class Serializer
    {
        /// <summary>The number in the format, with '.' and never an exponent.</summary>
        public static string DoubleToString(double valor, string formato)
        {
            return valor.ToString(formato, CultureInfo.InvariantCulture);
        }
    }

    public static class zipUtil
    {
        /// <summary>The whole stream packed as zlib data (FlateDecode): header, deflate, Adler-32.</summary>
        public static byte[] PDFCompressStream(MemoryStream stream)
        {
            byte[] dados = stream.ToArray();
            var saida = new MemoryStream();
            saida.WriteByte(0x78);
            saida.WriteByte(0x9C);
            using (var deflate = new DeflateStream(saida, CompressionMode.Compress, true))
                deflate.Write(dados, 0, dados.Length);
            uint a = 1, b = 0;
            foreach (byte x in dados)
            {
                a = (a + x) % 65521;
                b = (b + a) % 65521;
            }
            uint adler = (b << 16) | a;
            saida.Write(new[] { (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler }, 0, 4);
            return saida.ToArray();
        }
    }
}

namespace VectorDraw.Generics
{
    public class vdArray<T> : List<T>
    {
        public void AddItem(T item) { Add(item); }
    }
}

namespace VectorDraw.Fonts
{
    /// <summary>A TrueType text style, in units of a hundredth of the em; no SHX fonts here.</summary>
    public class grTextStyle
    {
        public FontFamily FontFamily = new FontFamily("Arial");
        public grTextStyleExtra Extra = new grTextStyleExtra();
        public float EmHeight = 100;
        public double Ascent = 80, Descent = 20, SpaceWidth = 28, SpaceToNextChar = 28, TopLeftOffsetX, TopLeftOffsetY;
        public bool IsSHX;
        public string FontFile = "";
        public int BigShxDrawingCodePage;

        public static int asWinCodePage(int codigo) { return codigo > 0 ? codigo : 1252; }

        public vdArray<gPoints> ShxShapeDesc(char letra, out double maxX, out double maxY)
        {
            maxX = maxY = 0;
            return null;
        }

        /// <summary>The text's box from its top-left corner, each character one space wide.</summary>
        public Box GetBaseTextBox(string texto, grTextStyleExtra extra)
        {
            var caixa = new Box();
            caixa.AddPoint(new gPoint(0, -(Ascent + Descent)));
            caixa.AddPoint(new gPoint(texto.Length * SpaceToNextChar, 0));
            return caixa;
        }

        /// <summary>The engine draws no outlines itself; the render format does.</summary>
        public bool DrawSHXString(object sender, VectorDraw.Render.vdRender render, grTextStyleExtra extra, string texto) { return false; }
        public bool DrawTTFString(object sender, VectorDraw.Render.vdRender render, grTextStyleExtra extra, string texto) { return false; }
    }

    public class grTextStyleExtra
    {
        public bool Bold, DrawOutline, IsUnderLine, IsStrikeOut, IsOverLine;
    }

    public class grFont
    {
        public string Arquivo;
        public grFont(string arquivo) { Arquivo = arquivo; }
    }

    public static class ttf
    {
        public static string TTFFamilyName(string arquivo)
        {
            using (var fontes = new System.Drawing.Text.PrivateFontCollection())
            {
                fontes.AddFontFile(arquivo);
                return fontes.Families[0].Name;
            }
        }
    }
}

namespace VectorDraw.DrawElements
{
    /// <summary>An image bound for drawing.</summary>
    public class ImageBind
    {
        private readonly Image imagem;
        public ImageBind(Image imagem) { this.imagem = imagem; }

        public bool IsValid() { return imagem != null; }
        public int Width { get { return imagem.Width; } }
        public int Height { get { return imagem.Height; } }
        public void Save(Stream stream, ImageFormat formato) { imagem.Save(stream, formato); }

        public void Export(Stream stream, ImageFormat formato, PixelFormat pixels)
        {
            using (var copia = new Bitmap(imagem.Width, imagem.Height, pixels))
            {
                using (Graphics g = Graphics.FromImage(copia)) g.DrawImage(imagem, 0, 0);
                copia.Save(stream, formato);
            }
        }
    }
}
