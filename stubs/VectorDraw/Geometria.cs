// Stand-in for the VectorDraw CAD engine: geometry (points, point lists, matrices, boxes). Only
// the members the project calls; the maths is real.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace VectorDraw.Geometry
{
    public class gPoint
    {
        public double x, y, z;

        public gPoint() { }
        public gPoint(double x, double y) { this.x = x; this.y = y; }
        public gPoint(double x, double y, double z) { this.x = x; this.y = y; this.z = z; }
        public gPoint(gPoint p) { x = p.x; y = p.y; z = p.z; }

        /// <summary>The point at the given distance along the angle (radians, counter-clockwise from +X).</summary>
        public gPoint Polar(double angulo, double distancia)
        {
            return new gPoint(x + distancia * Math.Cos(angulo), y + distancia * Math.Sin(angulo), z);
        }

        /// <summary>The direction from this point to the other, in [0, 2π).</summary>
        public double GetAngle(gPoint outro)
        {
            double a = Math.Atan2(outro.y - y, outro.x - x);
            return a < 0 ? a + 2 * Math.PI : a;
        }

        public static gPoint Polar(gPoint origem, double angulo, double distancia) { return origem.Polar(angulo, distancia); }

        public static double Distance2D(gPoint a, gPoint b) { return a.Distance2D(b); }

        public double Distance2D(gPoint outro)
        {
            return Math.Sqrt((outro.x - x) * (outro.x - x) + (outro.y - y) * (outro.y - y));
        }

        public bool AreEqual(gPoint outro, double tolerancia)
        {
            return Math.Abs(x - outro.x) <= tolerancia && Math.Abs(y - outro.y) <= tolerancia && Math.Abs(z - outro.z) <= tolerancia;
        }

        public static gPoint operator -(gPoint a, gPoint b)
        {
            return new gPoint(a.x - b.x, a.y - b.y, a.z - b.z);
        }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0} {1} {2}", x, y, z);
        }
    }

    public class Vertex : gPoint { }

    public class gPoints : List<gPoint>
    {
        public gPoint Last() { return this[Count - 1]; }

        /// <summary>Drops each point equal to the one before it.</summary>
        public void RemoveEqualPoints()
        {
            for (int i = Count - 1; i > 0; i--)
                if (this[i].AreEqual(this[i - 1], Globals.DefaultAreaEquality)) RemoveAt(i);
        }

        /// <summary>The signed area (counter-clockwise positive) of the polygon.</summary>
        public double Area()
        {
            double soma = 0;
            for (int i = 0; i < Count; i++)
                soma += this[i].x * this[(i + 1) % Count].y - this[(i + 1) % Count].x * this[i].y;
            return soma / 2;
        }

        public void makeClosed()
        {
            if (Count > 1 && !this[0].AreEqual(Last(), Globals.DefaultAreaEquality)) Add(new gPoint(this[0]));
        }

        public Box GetBox()
        {
            var caixa = new Box();
            caixa.AddPoints(this);
            return caixa;
        }
    }

    /// <summary>An affine 3D transform; each Scale/Translate/Rotate/Multiply is applied after the earlier ones.</summary>
    public class Matrix
    {
        private double[,] m = Identidade();

        private static double[,] Identidade()
        {
            return new double[,] { { 1, 0, 0, 0 }, { 0, 1, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } };
        }

        private void Depois(double[,] t)
        {
            var r = new double[4, 4];
            for (int i = 0; i < 4; i++)
                for (int j = 0; j < 4; j++)
                    for (int k = 0; k < 4; k++)
                        r[i, j] += t[i, k] * m[k, j];
            m = r;
        }

        public void IdentityMatrix() { m = Identidade(); }
        public void ScaleMatrix(double sx, double sy, double sz) { Depois(new double[,] { { sx, 0, 0, 0 }, { 0, sy, 0, 0 }, { 0, 0, sz, 0 }, { 0, 0, 0, 1 } }); }
        public void TranslateMatrix(double dx, double dy, double dz) { Depois(new double[,] { { 1, 0, 0, dx }, { 0, 1, 0, dy }, { 0, 0, 1, dz }, { 0, 0, 0, 1 } }); }
        public void TranslateMatrix(gPoint p) { TranslateMatrix(p.x, p.y, p.z); }

        public void RotateZMatrix(double angulo)
        {
            double c = Math.Cos(angulo), s = Math.Sin(angulo);
            Depois(new double[,] { { c, -s, 0, 0 }, { s, c, 0, 0 }, { 0, 0, 1, 0 }, { 0, 0, 0, 1 } });
        }

        public void Multiply(Matrix outra) { Depois(outra.m); }

        public gPoint Transform(gPoint p)
        {
            return new gPoint(m[0, 0] * p.x + m[0, 1] * p.y + m[0, 2] * p.z + m[0, 3],
                              m[1, 0] * p.x + m[1, 1] * p.y + m[1, 2] * p.z + m[1, 3],
                              m[2, 0] * p.x + m[2, 1] * p.y + m[2, 2] * p.z + m[2, 3]);
        }

        /// <summary>A new list with the transform of each point, closed when asked.</summary>
        public gPoints Transform(gPoints pontos, bool fechar)
        {
            var novos = new gPoints();
            foreach (gPoint p in pontos) novos.Add(Transform(p));
            if (fechar) novos.makeClosed();
            return novos;
        }

        /// <summary>The scales: the lengths the unit axes take.</summary>
        public Propriedades Properties
        {
            // The scales are measured in the XY plane only and the Z scale is always 1 here,
            // unlike VectorDraw, which reports all three.
            get
            {
                gPoint o = Transform(new gPoint());
                return new Propriedades { Scales = new gPoint(o.Distance2D(Transform(new gPoint(1, 0))), o.Distance2D(Transform(new gPoint(0, 1))), 1) };
            }
        }

        public class Propriedades { public gPoint Scales; }

        /// <summary>Replaces each point of the list with its transform.</summary>
        public void Transform(gPoints pontos)
        {
            for (int i = 0; i < pontos.Count; i++)
                pontos[i] = Transform(pontos[i]);
        }
    }

    /// <summary>The smallest axis-aligned box holding the points added to it.</summary>
    public class Box
    {
        public bool IsEmpty = true;
        public gPoint Min = new gPoint(), Max = new gPoint();

        public Box() { }
        public Box(Box outra) { AddBox(outra); }

        public void AddBox(Box outra)
        {
            if (!outra.IsEmpty) { AddPoint(outra.Min); AddPoint(outra.Max); }
        }

        public void AddPoints(gPoints pontos)
        {
            foreach (gPoint p in pontos) AddPoint(p);
        }

        public void AddPoint(gPoint p)
        {
            if (IsEmpty) { Min = new gPoint(p); Max = new gPoint(p); IsEmpty = false; return; }
            Min = new gPoint(Math.Min(Min.x, p.x), Math.Min(Min.y, p.y), Math.Min(Min.z, p.z));
            Max = new gPoint(Math.Max(Max.x, p.x), Math.Max(Max.y, p.y), Math.Max(Max.z, p.z));
        }

        public double Left { get { return Min.x; } }
        public double Right { get { return Max.x; } }
        public double Bottom { get { return Min.y; } }
        public double Top { get { return Max.y; } }
        public double Width { get { return Max.x - Min.x; } }
        public double Height { get { return Max.y - Min.y; } }
        public gPoint UpperLeft { get { return new gPoint(Left, Top); } }
        public gPoint LowerRight { get { return new gPoint(Right, Bottom); } }
        public gPoint MidPoint { get { return new gPoint((Min.x + Max.x) / 2, (Min.y + Max.y) / 2, (Min.z + Max.z) / 2); } }
    }

    public static class Globals
    {
        public static double GetAngle(gPoint a, gPoint b) { return a.GetAngle(b); }
        public const double DefaultAreaEquality = 1e-9;
        public static bool AreEqual(double a, double b, double tolerancia) { return Math.Abs(a - b) <= tolerancia; }
    }
}

namespace VectorDraw.Render
{
    public static class RenderSelect
    {
        public enum SelectingMode { All, View, Window, WindowPolygon }
    }
}

namespace VectorDraw.Professional.Constants
{
    public enum VdConstHorJust { VdTextHorLeft, VdTextHorCenter, VdTextHorRight }

    public enum VdConstVerJust { VdTextVerBaseLine, VdTextVerBottom, VdTextVerCen, VdTextVerTop }
}

namespace TD.SandDock
{
    // Stand-in for the SandDock docking library: DockableWindow is used only as a type.
    public class DockableWindow : System.Windows.Forms.UserControl { }
}
