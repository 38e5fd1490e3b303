// Stand-in for the VectorDraw CAD engine: the canvas. A control that paints the document's
// entities (lines, polylines, faces as outlines, circles, texts, inserts at their point) with GDI+,
// fitting the drawing to the window, and turns the user's clicks into the points and picks that
// ActionUtility returns (Esc or right click cancels).
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.Control
{
    public class vdCanvas : System.Windows.Forms.Control, IActionUtility
    {
        private vdDocument documento;
        private double escala = 1, origemX, origemY;
        private gPoint clique;
        private bool esperando, cancelado;

        public vdCanvas()
        {
            DoubleBuffered = true;
        }

        public vdDocument Document
        {
            get { return documento; }
            set
            {
                documento = value;
                documento.ActionUtility = this;
                documento.Redesenhar += (o, e) => Invalidate();
                Invalidate();
            }
        }

        /// <summary>Fits the drawing's box to the control, keeping its proportions, y upwards.</summary>
        private void Ajustar()
        {
            var caixa = new Box();
            foreach (vdFigure f in documento.ActiveLayOut.Entities)
                foreach (gPoint p in f.Pontos())
                    caixa.AddPoint(p);
            if (caixa.IsEmpty)
            {
                caixa.AddPoint(new gPoint(0, 0));
                caixa.AddPoint(new gPoint(documento.ViewSize, documento.ViewSize));
            }
            double largura = Math.Max(caixa.Width, 1), altura = Math.Max(caixa.Height, 1);
            escala = Math.Min((Width - 20) / largura, (Height - 20) / altura);
            if (escala <= 0) escala = 1;
            origemX = caixa.Left - (Width / escala - largura) / 2;
            origemY = caixa.Bottom - (Height / escala - altura) / 2;
        }

        private PointF Tela(gPoint p)
        {
            return new PointF((float)((p.x - origemX) * escala), (float)(Height - (p.y - origemY) * escala));
        }

        private gPoint Mundo(Point p)
        {
            return new gPoint(p.X / escala + origemX, (Height - p.Y) / escala + origemY);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Color fundo = documento == null || documento.Palette.Background.IsEmpty ? Color.Black : documento.Palette.Background;
            e.Graphics.Clear(fundo);
            if (documento == null) return;
            Ajustar();
            foreach (vdFigure f in documento.ActiveLayOut.Entities.Where(f => !f.Deleted && (f.Layer == null || !f.Layer.Frozen)))
            {
                Color cor = f.PenColor.AsSystemColor();
                if (cor.ToArgb() == fundo.ToArgb()) cor = Color.FromArgb(255 - fundo.R, 255 - fundo.G, 255 - fundo.B);
                using (Pen caneta = new Pen(cor))
                using (Brush pincel = new SolidBrush(cor))
                {
                    var pontos = f.Pontos().Select(Tela).ToArray();
                    if (f is vdText)
                        e.Graphics.DrawString(((vdText)f).TextString, Font, pincel, Tela(new gPoint(((vdText)f).InsertionPoint.x, ((vdText)f).InsertionPoint.y + ((vdText)f).Height)));
                    else if (f is vdCircle)
                        e.Graphics.DrawEllipse(caneta, pontos[0].X, pontos[1].Y, pontos[1].X - pontos[0].X, pontos[0].Y - pontos[1].Y);
                    else if (f is vdInsert)
                        e.Graphics.DrawRectangle(caneta, pontos[0].X - 3, pontos[0].Y - 3, 6, 6);
                    else if (pontos.Length > 1)
                        e.Graphics.DrawLines(caneta, f is vd3DFace ? pontos.Concat(new[] { pontos[0] }).ToArray() : pontos);
                }
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!esperando)
            {
                Agarrar(e);
                return;
            }
            cancelado = e.Button == MouseButtons.Right;
            clique = cancelado ? null : Mundo(e.Location);
            esperando = false;
        }

        protected override bool IsInputKey(Keys tecla) { return tecla == Keys.Escape || base.IsInputKey(tecla); }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (esperando && e.KeyCode == Keys.Escape)
            {
                cancelado = true;
                clique = null;
                esperando = false;
            }
        }

        /// <summary>Waits, keeping the window alive, for the user's click; null when cancelled.</summary>
        private gPoint EsperarClique()
        {
            Ajustar();
            Focus();
            // A menu that started the command may still hold the mouse: taking it and letting it go
            // gives the user's next click to the canvas.
            Capture = true;
            Capture = false;
            esperando = true;
            cancelado = false;
            while (esperando && !IsDisposed)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(10);
            }
            return cancelado ? null : clique;
        }

        public void getUserPoint(out gPoint ponto) { ponto = EsperarClique(); }

        public void getUserRefPoint(gPoint referencia, out gPoint ponto) { ponto = EsperarClique(); }

        /// <summary>The figure nearest the click, within a few pixels of its box; empty when cancelled.</summary>
        public vdSelection getUserSelection()
        {
            vdSelection selecao = documento.Selections.Add("escolha");
            documento.Selections.Remove(selecao);
            gPoint p = EsperarClique();
            if (p == null) return selecao;
            vdFigure achada = Achar(p);
            if (achada != null) selecao.AddItem(achada, false);
            return selecao;
        }

        /// <summary>The last figure whose box, widened by 5 pixels, holds the point.</summary>
        private vdFigure Achar(gPoint p)
        {
            double tolerancia = 5 / escala;
            return documento.ActiveLayOut.Entities.LastOrDefault(f =>
            {
                Box b = f.BoundingBox;
                return !b.IsEmpty && p.x >= b.Left - tolerancia && p.x <= b.Right + tolerancia && p.y >= b.Bottom - tolerancia && p.y <= b.Top + tolerancia;
            });
        }

        /// <summary>With no pick pending, a click adds the figure under it to the layout's grip set; a right click empties the set.</summary>
        private void Agarrar(MouseEventArgs e)
        {
            if (documento == null) return;
            string nome = "VDGRIPSET_" + documento.ActiveLayOut.Handle.ToStringValue();
            vdSelection grips = documento.Selections.FindName(nome) ?? documento.Selections.Add(nome);
            vdFigure achada = e.Button == MouseButtons.Right ? null : Achar(Mundo(e.Location));
            if (achada == null) grips.RemoveAll();
            else if (!grips.Cast<vdFigure>().Contains(achada)) grips.AddItem(achada, false);
        }
    }
}
