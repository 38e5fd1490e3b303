// Stand-in for the VectorDraw CAD engine: the figures (lines, polylines, circles, texts, faces,
// inserts, blocks). Only the members the project calls.
using System;
using System.Collections.Generic;
using System.Linq;
using VectorDraw.Geometry;
using VectorDraw.Professional.Constants;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace VectorDraw.Professional.vdFigures
{
    public class vdLine : vdFigure
    {
        public gPoint StartPoint = new gPoint(), EndPoint = new gPoint();
        public double Length() { return StartPoint.Distance2D(EndPoint); }
        public override gPoints Pontos() { return new gPoints { StartPoint, EndPoint }; }
        public override void Transformar(Matrix m) { StartPoint = m.Transform(StartPoint); EndPoint = m.Transform(EndPoint); }
    }

    public class vdPolyline : vdFigure
    {
        public gPoints VertexList = new gPoints();
        public void AppendVertex(Vertex v) { VertexList.Add(v); }

        public double Length()
        {
            double total = 0;
            for (int i = 1; i < VertexList.Count; i++)
                total += VertexList[i - 1].Distance2D(VertexList[i]);
            return total;
        }

        public override gPoints Pontos() { return VertexList; }
        public override void Transformar(Matrix m) { m.Transform(VertexList); }
    }

    public class vdCircle : vdFigure
    {
        public gPoint Center = new gPoint();
        public double Radius;

        public override gPoints Pontos()
        {
            return new gPoints { new gPoint(Center.x - Radius, Center.y - Radius), new gPoint(Center.x + Radius, Center.y + Radius) };
        }

        public override void Transformar(Matrix m) { Center = m.Transform(Center); }
    }

    /// <summary>
    /// An arc here has no start or end angle, so it is selected, boxed and moved as the whole
    /// circle, unlike a VectorDraw arc.
    /// </summary>
    public class vdArc : vdCircle { }

    public class vdDimension : vdFigure
    {
        public gPoint DefPoint1 = new gPoint(), DefPoint2 = new gPoint();
        /// <summary>
        /// Without a Transformar override, moves and mirrors leave a dimension where it was,
        /// whereas VectorDraw moves it with the other figures.
        /// </summary>
        public override gPoints Pontos() { return new gPoints { DefPoint1, DefPoint2 }; }
    }

    public class vdText : vdFigure
    {
        public string TextString = "";
        public double Height = 1;
        public gPoint InsertionPoint = new gPoint();
        public gPoint AlignmentPoint = new gPoint();
        public double Rotation;
        public VdConstHorJust HorJustify;
        public VdConstVerJust VerJustify;

        /// <summary>The text's box, taking each character as wide as 0.6 of its height.</summary>
        public override gPoints Pontos()
        {
            return new gPoints { InsertionPoint, new gPoint(InsertionPoint.x + TextString.Length * Height * 0.6, InsertionPoint.y + Height) };
        }

        public override void Transformar(Matrix m) { InsertionPoint = m.Transform(InsertionPoint); AlignmentPoint = m.Transform(AlignmentPoint); }
    }

    public class vdMText : vdText { }

    public class vd3DFace : vdFigure
    {
        public gPoints VertexList = new gPoints { new gPoint(), new gPoint(), new gPoint(), new gPoint() };
        public int EdgeVisibility;
        public override gPoints Pontos() { return VertexList; }
        public override void Transformar(Matrix m) { m.Transform(VertexList); }
    }

    public class vdPolyface : vdFigure
    {
        public gPoints VertexList = new gPoints();
        public override gPoints Pontos() { return VertexList; }
        public override void Transformar(Matrix m) { m.Transform(VertexList); }
    }

    public class vdBlock : vdFigure
    {
        public string Name;
        public gPoint Origin = new gPoint();
        public vdEntities Entities = new vdEntities();
    }

    public class vdAttrib
    {
        public string TagString;
        public string ValueString;
    }

    public class vdAttribs : List<vdAttrib> { }

    public class vdInsert : vdFigure
    {
        public gPoint InsertionPoint = new gPoint();
        public vdBlock Block;
        public double Rotation;
        public double Xscale = 1, Yscale = 1, Zscale = 1;
        public vdAttribs Attributes = new vdAttribs();

        /// <summary>
        /// Does nothing here; VectorDraw fills Attributes from the block's attribute definitions.
        /// </summary>
        public void CreateDefaultAttributes() { }

        public void SetAttribValue(string tag, string valor)
        {
            vdAttrib atributo = Attributes.FirstOrDefault(a => a.TagString == tag);
            if (atributo == null)
                Attributes.Add(atributo = new vdAttrib { TagString = tag });
            atributo.ValueString = valor;
        }

        /// <summary>
        /// The box of an insert is just its insertion point here, not the extent of the block's
        /// figures as in VectorDraw.
        /// </summary>
        public override gPoints Pontos() { return new gPoints { InsertionPoint }; }

        /// <summary>Moves the point, and turns the insert's axes with it: a mirror flips its X scale.</summary>
        public override void Transformar(Matrix m)
        {
            gPoint o = m.Transform(new gPoint()), x = m.Transform(new gPoint(Math.Cos(Rotation), Math.Sin(Rotation), 0)), y = m.Transform(new gPoint(-Math.Sin(Rotation), Math.Cos(Rotation), 0));
            double xx = x.x - o.x, xy = x.y - o.y;
            if (xx * (y.y - o.y) - xy * (y.x - o.x) < 0)
            {
                Xscale = -Xscale;
                xx = -xx;
                xy = -xy;
            }
            Rotation = Math.Atan2(xy, xx);
            if (Rotation < 0) Rotation += 2 * Math.PI;
            InsertionPoint = m.Transform(InsertionPoint);
        }
    }
}

namespace VectorDraw.Professional.vdCollections
{
    /// <summary>Placeholder so that the callers' using line resolves; the collections live in vdObjects.</summary>
    internal static class Colecoes { }
}
