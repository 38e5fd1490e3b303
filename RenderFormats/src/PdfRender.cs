/*
 * Writes drawings as a PDF 1.4 file in two passes. While no output stream is set, the renderer is
 * in scan mode: text and image calls only record the glyphs and images they will need, and solid
 * polygons record whether alpha blending is used. Once a stream is set, StartDraw writes the
 * catalog, one shared resource object (image XObjects, transparency states, fonts) and the page
 * tree. Each StartPage then sends drawing operators into a memory buffer, which EndPage compresses
 * into that page's content object. EndDraw adds an info object and the cross-reference table built
 * from objdict, where every object writer records its byte offset.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using VectorDraw.Render;
using VectorDraw.Geometry;
using System.Drawing;
using VectorDraw.Serialize;
using VectorDraw.Generics;
using VectorDraw.Fonts;
using VectorDraw.DrawElements;

namespace RenderFormats
{
    /// <summary>
    /// Turns each renderer call into PDF content operators. Resources are written before any page,
    /// so a scan pass must record every glyph and image before the write pass starts.
    /// </summary>
    public class PdfRender : RenderFormat
    {
        #region Privates

        /// <summary>
        /// Target of every writer; null means scan mode. Between StartPage and EndPage it points at
        /// the page buffer rather than the file.
        /// </summary>
        private StreamWriter mStream;
        /// <summary>
        /// Set by StartDraw in write mode and cleared by EndDraw; drawing calls outside that window
        /// emit nothing.
        /// </summary>
        private bool mcanwrite;
        /// <summary>
        /// Set in either pass by a polygon whose alpha is below 255. It is read only when the
        /// resource object is written, so the scan pass must see such polygons for the /GSA states
        /// to exist.
        /// </summary>
        private bool mUseAlphaBlending;
        /// <summary>
        /// Cached Type3 glyph for one byte code of one font: its outline polylines, its ink box,
        /// that box widened to the advance, and the object number of its glyph stream.
        /// </summary>
        private class CharDesriptor
        {
            /// <summary>
            /// Byte code this descriptor holds; 0 means it was never filled, and every writer skips
            /// such entries.
            /// </summary>
            public char mchr;
            private grTextStyle mstyle;

            /// <summary>
            /// Glyph outlines as polylines in font units, one per figure; they are filled for
            /// TrueType and stroked for SHX when written.
            /// </summary>
            public vdArray<gPoints> descPts;

            /// <summary>
            /// Union of all outline points. It is the glyph box in d1 and is merged into the font's
            /// FontBBox.
            /// </summary>
            public Box BBox = new Box();
            /// <summary>
            /// BBox widened to the advance position; its width is the glyph's /Widths entry and the
            /// width in d1.
            /// </summary>
            public Box ABox = new Box();

            /// <summary>
            /// Shared by all descriptors of all renderers. The constructor increments it before
            /// use, so the first descriptor gets object number 4001 and numbers keep rising for the
            /// life of the process.
            /// </summary>
            static int sval = 4000;
            int mid;

            private static Dictionary<string, grFont> mgrFonts = new Dictionary<string, grFont>();

            private string getFontFile(string fontname)
            {
                string fontpath = System.Environment.SystemDirectory + "\\\\..\\\\Fonts\\\\";
                if (!(Directory.Exists(fontpath)))
                    return null;
                string[] ttffiles;
                ttffiles = Directory.GetFiles(fontpath, "*.ttf");
                if (ttffiles == null || ttffiles.Length == 0)
                    return null;

                string[] ttffontname = new string[ttffiles.Length];
                int i = 0;
                foreach (string ttffile in ttffiles)
                {
                    ttffontname[i] = ttf.TTFFamilyName(ttffile);
                    i++;
                }

                return null;
            }
            /// <summary>
            /// Lookups are cached per name in the static dictionary, null results included, so the
            /// file search runs at most once per name.
            /// </summary>
            grFont getgrFont(string fontname)
            {
                if (mgrFonts.ContainsKey(fontname))
                    return mgrFonts[fontname];

                string ttffile = getFontFile(fontname);
                grFont grfont = null;
                if (ttffile != null)
                    grfont = new grFont(ttffile);
                mgrFonts.Add(fontname, grfont);

                return grfont;
            }
            public grTextStyle Style
            {
                get
                {
                    return mstyle;
                }
            }

            /// <summary>
            /// Each new descriptor takes the next number from the shared counter, so glyph object
            /// numbers differ even across fonts.
            /// </summary>
            public CharDesriptor()
            {
                sval++;
                mid = sval;
            }

            public bool isEmpty
            {
                get
                {
                    return BBox.IsEmpty;
                }
            }


            public int id
            {
                get
                {
                    return mid;
                }
            }

            /// <summary>
            /// Joins polyline pts to the first path whose start or end lies within 0.0001 of either
            /// end of pts. It reverses pts, the path or both so the touching ends meet, then
            /// appends pts after the path; if no path touches, pts becomes a new path. Example: a
            /// path ending at (1,0) and pts running from (1,0) to (2,0) become one path ending at
            /// (2,0), with (1,0) stored twice. pts and every path must be non-empty.
            /// </summary>
            void AppendPointsToPath(vdArray<gPoints> path, gPoints pts)
            {
                gPoint p1 = pts[0];
                gPoint p2 = pts.Last();
                foreach (gPoints ppath in path)
                {
                    gPoint b1 = ppath[0];
                    gPoint b2 = ppath.Last();
                    if (b2.AreEqual(p1, 0.0001))
                    {
                        ppath.AddRange(pts);
                        return;
                    }
                    if (b2.AreEqual(p2, 0.0001))
                    {
                        pts.Reverse();
                        ppath.AddRange(pts);
                        return;
                    }
                    if (b1.AreEqual(p1, 0.0001))
                    {
                        // Reversing the path moves its start to its end, so the shared point
                        // becomes the join.
                        ppath.Reverse();
                        ppath.AddRange(pts);
                        return;
                    }
                    if (b1.AreEqual(p2, 0.0001))
                    {
                        pts.Reverse();
                        ppath.Reverse();
                        ppath.AddRange(pts);
                        return;
                    }
                }
                path.AddItem(pts);
            }

            /// <summary>
            /// Builds a TrueType glyph outline with GDI+: the code-page byte is decoded to text,
            /// outlined at EmHeight, flattened to line segments and split into figures. A
            /// descriptor that already holds chr returns at once, so the first style to fill it
            /// decides its geometry.
            /// </summary>
            void FullPropertiesTTF(grTextStyle style, char chr, vdRender render)
            {
                if (mchr == chr) return;
                mchr = chr;
                mstyle = style;
                double GlyphAdvance = 0;

                // chr is a code page byte; the outline is taken from the character it stands for.
                string glyph = Encoding.GetEncoding(grTextStyle.asWinCodePage(style.BigShxDrawingCodePage.GetHashCode())).GetString(new byte[] { (byte)chr });
                System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                // Style value 1 is the bold flag in GDI+ font styles. The outline uses GDI+
                // coordinates, where y grows downward.
                gp.AddString(glyph, style.FontFamily, style.Extra.Bold ? 1 : 0, (float)(style.EmHeight), new System.Drawing.Point(0, 0), new System.Drawing.StringFormat());
                byte[] pt = null;
                System.Drawing.PointF[] pts = null;
                // An advance is measured only for a glyph with ink. An empty path, such as a
                // space, is handled below from the style's metrics.
                if (gp.PointCount > 0)
                {
                    pt = gp.PathTypes;
                    pts = gp.PathPoints;
                    System.Drawing.RectangleF glyphBBox = gp.GetBounds();
                    System.Drawing.Drawing2D.GraphicsPath gp2 = new System.Drawing.Drawing2D.GraphicsPath();
                    // The glyph is outlined twice in a row, and the second copy's points follow
                    // the first copy's points. Example: if the single glyph has 20 points,
                    // PathPoints[20] starts the second copy, and the advance is its X minus
                    // PathPoints[0].X. This runs before flattening so that both paths still have
                    // matching point counts.
                    gp2.AddString(glyph + glyph, style.FontFamily, style.Extra.Bold ? 1 : 0, (float)(style.EmHeight), new System.Drawing.Point(0, 0), new System.Drawing.StringFormat());
                    PointF double_glyphorigin = gp2.PathPoints[0];
                    PointF double_glyphend = gp2.PathPoints[pts.Length];
                    GlyphAdvance = double_glyphend.X - double_glyphorigin.X;
                    float GlyphOriginY = double_glyphend.Y;
                    float GlyphEndY = double_glyphorigin.Y;
                    gp2.Dispose();

                    // Flattening tolerance grows with the size of one pixel in drawing units and
                    // never drops below 0.25. Example: PixelSize 2 over a y scale of 4 gives 0.5 ×
                    // 0.06 = 0.03, which is raised to 0.25.
                    float scale = (float)(render.PixelSize / render.CurrentMatrix.Properties.Scales.y) * 0.06f;
                    scale = Math.Max(0.25f, scale);

                    gp.Flatten(new System.Drawing.Drawing2D.Matrix(), scale);
                    pt = gp.PathTypes;
                    // Types and points are read again because flattening replaces curves with line
                    // segments.
                    pts = gp.PathPoints;
                }

                this.descPts = new vdArray<gPoints>();
                gPoints pa = new gPoints();
                // With no outline, the glyph keeps one single-point polyline at (SpaceWidth, 0)
                // and a box from the origin to (SpaceWidth, Ascent). Its advance box reaches
                // SpaceToNextChar past the box's right edge, so it still has a width and does not
                // count as empty.
                if (gp.PointCount == 0)
                {
                    gp.Dispose();
                    GlyphAdvance = style.SpaceToNextChar;
                    pa.Add(new gPoint(style.SpaceWidth, 0));
                    descPts.AddItem(pa);

                    this.BBox.AddPoint(new gPoint());
                    this.BBox.AddPoint(new gPoint(style.SpaceWidth, style.Ascent));

                    this.ABox.AddBox(BBox);
                    this.ABox.AddPoint(new gPoint(BBox.Right + GlyphAdvance, BBox.Top));

                    return;
                }

                // Type 0 starts a new figure and flushes the previous one, types with the line bit
                // add a point, and any other type adds no point.
                for (int n = 0; n < pt.Length; n++)
                {
                    byte l = pt[n];
                    if (l == 0)
                    {
                        if (pa.Count > 0)
                            descPts.AddItem(pa);
                        pa = new gPoints();
                        pa.Add(new gPoint(pts[n].X, pts[n].Y));
                    }
                    else if ((l & 1) == 1)
                    {
                        pa.Add(new gPoint(pts[n].X, pts[n].Y));
                    }
                    else if ((l & 2) == 2)
                    {
                        l = 3;
                    }
                    else if ((l & 3) == 3)
                    {
                        l = 2;
                    }
                    else
                    {
                        l = 2;
                    }
                }
                gp.Dispose();
                // The last figure is flushed here because no start point follows it.
                if (pa.Count > 0)
                    descPts.AddItem(pa);
                foreach (gPoints pp in this.descPts)
                {
                    this.BBox.AddPoints(pp);
                }
                // ABox covers the ink box plus a point one advance to the right of its left edge,
                // so its width is the larger of the ink width and the advance. Example: ink from
                // 0.1 to 0.6 with advance 0.7 reaches 0.8, giving width 0.7.
                this.ABox.AddBox(BBox);
                this.ABox.AddPoint(new gPoint(BBox.Left + GlyphAdvance, BBox.Top));
            }

            /// <summary>
            /// Dispatches by font kind. SHX glyphs come from the style's shape description, and
            /// (maxX, maxY) is the end position of the pen.
            /// </summary>
            public void FillProperties(grTextStyle style, char chr, vdRender render)
            {

                if (!style.IsSHX)
                {
                    FullPropertiesTTF(style, chr, render);
                    return;
                }
                // Same early return as the TrueType branch, so a filled descriptor is never
                // rebuilt.
                if (mchr == chr) return;
                mchr = chr;
                mstyle = style;
                double maxX = 0;
                double maxY = 0;
                descPts = style.ShxShapeDesc(chr, out maxX, out maxY);
                // Without a shape description the boxes stay empty, so isEmpty is true and the
                // glyph is left out of the font.
                if (descPts == null)
                    return;
                // ABox starts at the origin, so an SHX glyph's width runs from x = 0 to the
                // farthest of its ink and its end point. Example: ink from 0.1 to 0.5 with end x
                // 0.6 gives width 0.6.
                this.ABox.AddPoint(new gPoint());
                foreach (var pt in descPts)
                {
                    this.BBox.AddPoints(pt);
                }
                // A shape with no strokes still gets a box from its end point, so it does not
                // count as empty.
                if (descPts.Count == 0)
                    BBox.AddPoint(new gPoint(maxX, maxY));
                this.ABox.AddBox(BBox);
                this.ABox.AddPoint(new gPoint(maxX, maxY));

            }

        }


        #endregion


        /// <summary>
        /// Delegates unchanged to the base implementation.
        /// </summary>
        public override bool StreamToFile(MemoryStream stream, string filename)
        {
            return base.StreamToFile(stream, filename);
        }

        /// <summary>
        /// A null stream switches to scan mode and clears the glyph cache so the next scan starts
        /// fresh. Otherwise output goes through an ASCII writer whose AutoFlush keeps
        /// BaseStream.Position equal to the bytes written. objdict offsets depend on that, and so
        /// do the raw image and stream bytes written straight to BaseStream.
        /// </summary>
        public override void InitializeStream(Stream stream)
        {
            mStream = null;
            if (stream == null)
            {
                mShapes.Clear();
                return;
            }
            mStream = new StreamWriter(stream, System.Text.Encoding.ASCII, 4096);
            mStream.AutoFlush = true;
        }

        public override string PathFileName
        {
            get
            {
                return mFullPath;
            }
            set
            {
                mFullPath = value;
            }
        }
        private string mFullPath = "";

        /// <summary>
        /// Images seen in scan mode, mapped to their resource names Im0, Im1 … in order of first
        /// use.
        /// </summary>
        private Dictionary<ImageBind, string> mImages = new Dictionary<ImageBind, string>();


        /// <summary>
        /// One glyph array per font name, indexed by byte code. Arrays have 65535 slots, though
        /// Addshape only stores codes below 256.
        /// </summary>
        private Dictionary<grTextStyle, CharDesriptor[]> mShapes = new Dictionary<grTextStyle, CharDesriptor[]>();

        /// <summary>
        /// Entry i is written as the stroke and fill alpha of state /GSA(16 × i), which gives
        /// states for alpha levels 0, 16, …, 240.
        /// </summary>
        double[] transparentValues = new double[] { 0, 0.06274, 0.1255, 0.1882, 0.251, 0.3137, 0.3765, 0.4392, 0.502, 0.5647, 0.6274, 0.6902, 0.7529, 0.8157, 0.8784, 0.9412 };

        /// <summary>
        /// Maps each object number to the byte offset of its "n 0 obj" line. EndDraw builds the
        /// xref from it, and Add throws if a number repeats.
        /// </summary>
        Dictionary<int, long> objdict = new Dictionary<int, long>();

        public PdfRender()
            : base()
        {
        }

        /// <summary>
        /// Scan mode is simply the absence of an output writer.
        /// </summary>
        public override bool IsScanMode
        {
            get
            {
                return mStream == null;
            }
        }

        /// <summary>
        /// Each channel is scaled to 0–1; for example, fill color (255, 128, 0) gives roughly "1
        /// 0.5 0 rg". rg sets the fill color and RG the stroke color.
        /// </summary>
        private string SystemColorToString(System.Drawing.Color color, bool isfill)
        {
            return Serializer.DoubleToString((double)color.R / (double)255, DoublePrecisionFormat2) + " " + Serializer.DoubleToString((double)color.G / (double)255, DoublePrecisionFormat2) + " " + Serializer.DoubleToString((double)color.B / (double)255, DoublePrecisionFormat2) + (isfill == true ? " rg" : " RG");
        }

        /// <summary>
        /// Builds a PDF "a b c d e f" matrix from the transformed points T(0,1), T(0,0) and T(1,1).
        /// The x axis is T(1,1) − T(0,1); the y axis is T(0,1) − T(0,0) when reverse_vy is set and
        /// the negation otherwise; the origin is T(0,1). Only the four axis terms are multiplied by
        /// multiplay. Example: the identity matrix with reverse_vy false gives "1 0 0 -1 0 1".
        /// Returns null when either axis has zero length, and every caller then draws nothing.
        /// </summary>
        private string Matrix2dString(Matrix mat, bool reverse_vy, double multiplay, string format)
        {
            gPoint x1 = mat.Transform(new gPoint(0, 1));
            gPoint o = mat.Transform(new gPoint(0, 0));
            gPoint y1 = mat.Transform(new gPoint(1, 1));
            gPoint vx = (y1 - x1);
            gPoint vy = (reverse_vy == true ? x1 - o : o - x1);
            if ((Globals.AreEqual(vx.x, 0.0, 0.000001) && Globals.AreEqual(vx.y, 0.0, 0.000001)) ||
                (Globals.AreEqual(vy.x, 0.0, 0.000001) && Globals.AreEqual(vy.y, 0.0, 0.000001)))
            {
                return null;
            }
            double[] data = new double[] { vx.x, vx.y, vy.x, vy.y, x1.x, x1.y };
            if (data == null)
                return null;
            return Serializer.DoubleToString((multiplay * data[0]), format) + " " +
                Serializer.DoubleToString((multiplay * data[1]), format) + " " +
                Serializer.DoubleToString((multiplay * data[2]), format) + " " +
                Serializer.DoubleToString((multiplay * data[3]), format) + " " +
                Serializer.DoubleToString((data[4]), format) + " " +
                Serializer.DoubleToString((data[5]), format);
        }

        /// <summary>
        /// Writes one image XObject per recorded image, numbered by joining "200" and a counter:
        /// 2001, 2002 …, and 20010 for the tenth. Images are stored as JPEG under DCTDecode. If
        /// saving throws, a 24-bit RGB JPEG export is tried, and errors from that are swallowed. An
        /// invalid image gets empty data and width and height 0.
        /// </summary>
        private void writeImageDefs()
        {
            int count = 1;
            foreach (var key in mImages)
            {
                int width = 0;
                int height = 0;
                System.IO.MemoryStream instream = new System.IO.MemoryStream();
                if (key.Key.IsValid())
                {
                    width = key.Key.Width;
                    height = key.Key.Height;
                    try
                    {
                        key.Key.Save(instream, System.Drawing.Imaging.ImageFormat.Jpeg);
                    }
                    catch
                    {
                        try
                        {
                            key.Key.Export(instream, System.Drawing.Imaging.ImageFormat.Jpeg, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
                        }
                        catch
                        {
                        }
                    }
                }
                instream.Flush();
                byte[] data = instream.ToArray();
                int length = data.Length;
                // The offset is taken before the header line, so the xref entry points at "200n 0
                // obj".
                objdict.Add(int.Parse("200" + count.ToString()), mStream.BaseStream.Position);
                mStream.WriteLine("200" + count.ToString() + " 0 obj");
                mStream.WriteLine("<< /Type /XObject");
                mStream.WriteLine("/Subtype /Image");
                mStream.WriteLine("/Name /" + key.Value);
                mStream.WriteLine("/Width " + width.ToString());
                mStream.WriteLine("/Height " + height.ToString());
                mStream.WriteLine("/ColorSpace /DeviceRGB");
                mStream.WriteLine("/BitsPerComponent 8");
                mStream.WriteLine("/Length " + length.ToString());
                mStream.WriteLine("/Filter  /DCTDecode");
                mStream.WriteLine(">>");
                mStream.WriteLine("stream");
                // Image bytes go straight to the base stream; AutoFlush has already pushed the
                // preceding text, so the order stays correct.
                mStream.BaseStream.Write(data, 0, length);
                mStream.Write('\n');
                mStream.WriteLine("endstream");
                mStream.WriteLine("endobj");
                count++;
            }
        }

        /// <summary>
        /// Resource name of a font: the TrueType family name, or the SHX file name without
        /// extension, with spaces turned into underscores. For example, "Times New Roman" becomes
        /// "Times_New_Roman". The resource writers and GetFontName both call this, so the names
        /// match.
        /// </summary>
        private string getFontFileName(grTextStyle style)
        {
            string str = style.FontFile;
            if (!style.IsSHX)
            {
                str = style.FontFamily.Name;
            }
            else
            {
                if ((str != null) && (str != ""))
                    str = System.IO.Path.GetFileNameWithoutExtension(str);
            }
            str = str.Replace(' ', '_');
            return str;
        }

        /// <summary>
        /// Writes object 6, the single resource dictionary every page references. Then, for each
        /// glyph array, it writes a Type3 font (140n), its CharProcs (150n), its Encoding (160n)
        /// and its glyph streams. The n comes from joining a counter to the prefix, so index 0
        /// gives 1400. Each loop enumerates mShapes in the same order, so the nth array gets
        /// matching numbers in all its objects.
        /// </summary>
        private void writedefsAndFonts()
        {
            this.writeImageDefs();
            int count = 0;
            objdict.Add(6, mStream.BaseStream.Position);
            mStream.WriteLine("6 0 obj");
            mStream.WriteLine("<< /ProcSet [/PDF /ImageC ]");
            mStream.WriteLine("/XObject << ");
            count = 1;
            // The counter restarts at 1 as in writeImageDefs, so each image name points at the
            // object written for it.
            foreach (var key in mImages)
            {
                mStream.WriteLine("/" + key.Value + " 200" + count.ToString() + " 0 R ");
                count++;
            }

            mStream.WriteLine(">> ");
            mStream.WriteLine("/ExtGState << ");
            // All sixteen alpha states are written, but only when a polygon with alpha below 255
            // was seen.
            if (mUseAlphaBlending)
            {
                for (count = 0; count < transparentValues.Length; count++)
                {
                    mStream.WriteLine("/GSA" + (count * 16).ToString() + " <</Type /ExtGState /CA " + Serializer.DoubleToString(transparentValues[count], DoublePrecisionFormat4) + " /ca " + Serializer.DoubleToString(transparentValues[count], DoublePrecisionFormat4) + " >>");
                }
            }
            mStream.WriteLine(">>");
            mStream.WriteLine("/Font <<  ");
            // Styles whose names begin with Arial, Courier or Times use the standard Type1 fonts
            // and need no embedded glyphs; for example, an Arial style draws with Helvetica.
            mStream.WriteLine("/Arial <</Name /Arial    /BaseFont /Helvetica /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");
            mStream.WriteLine("/Courier <</Name /Courier  /BaseFont /Courier   /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");
            mStream.WriteLine("/Times <</Name /Times    /BaseFont /Times-Roman     /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");
            mStream.WriteLine("/Arial_Bold <</Name /Arial_Bold    /BaseFont /Helvetica-Bold /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");
            mStream.WriteLine("/Courier_Bold <</Name /Courier_Bold  /BaseFont /Courier-Bold   /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");
            mStream.WriteLine("/Times_Bold <</Name /Times_Bold    /BaseFont /Times-Bold     /Type /Font /Subtype /Type1 /Encoding /WinAnsiEncoding >> ");

            count = 0;

            // Each glyph array adds a Type3 font under its getFontFileName name, numbered 140
            // followed by its index.
            foreach (var key in mShapes)
            {
                mStream.WriteLine("/" + getFontFileName(key.Key) + " 140" + count.ToString() + " 0 R");
                count++;
            }
            mStream.WriteLine(" >>");
            mStream.WriteLine(">>");
            mStream.WriteLine("endobj");

            {
                // fontscale 1 leaves glyph coordinates unscaled and makes FontMatrix the identity,
                // so one glyph unit is one text-space unit.
                double fontscale = 1;

                count = 0;
                foreach (var key1 in mShapes)
                {
                    objdict.Add(int.Parse("140" + count.ToString()), mStream.BaseStream.Position);
                    mStream.WriteLine("140" + count.ToString() + " 0 obj");
                    mStream.WriteLine("<< /Type /Font");
                    mStream.WriteLine("/Subtype /Type3");
                    mStream.WriteLine("/CharProcs 150" + count.ToString() + " 0 R");
                    mStream.WriteLine("/Encoding 160" + count.ToString() + " 0 R");

                    string widths = "";
                    int FirstChr = 0;
                    int LastChr = 0;
                    Box fontbbox = new Box();
                    // FirstChar is the code of the first filled slot. Addshape fills slot l with
                    // code l, so this equals the slot's index.
                    foreach (var @var in key1.Value)
                    {
                        if (@var != null)
                        {
                            FirstChr = @var.mchr;
                            break;
                        }
                    }

                    // LastChar is the index of the highest non-null slot.
                    for (int chr = key1.Value.Length - 1; chr >= 0; chr--)
                    {
                        if (key1.Value[chr] != null)
                        {
                            LastChr = chr;
                            break;
                        }
                    }

                    // Width entries cover every code from FirstChar to LastChar, with 0 for gaps;
                    // for example, filled slots 65 and 67 give "w65 0 w67". Only glyphs with ink
                    // are merged into FontBBox.
                    for (int char_index = FirstChr; char_index <= LastChr; char_index++)
                    {
                        CharDesriptor chdesc = key1.Value[char_index];
                        if (chdesc == null || chdesc.mchr == 0 || chdesc.isEmpty)
                            widths += "0";
                        else
                        {
                            widths += Serializer.DoubleToString(chdesc.ABox.Width * fontscale, DoublePrecisionFormat4);
                            fontbbox.AddBox(chdesc.BBox);
                        }
                        widths += " ";
                    }
                    mStream.WriteLine("/Widths [" + widths + "]");

                    mStream.WriteLine("/FontBBox [" + Serializer.DoubleToString(fontbbox.Left * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(fontbbox.Bottom * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(fontbbox.Right * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(fontbbox.Top * fontscale, DoublePrecisionFormat4) + "]");

                    mStream.WriteLine("/FontMatrix [" + Serializer.DoubleToString(1.0 / fontscale, DoublePrecisionFormat8) + " 0 0 " + Serializer.DoubleToString(1.0 / fontscale, DoublePrecisionFormat8) + " 0 0]");
                    mStream.WriteLine("/Name /" + getFontFileName(key1.Key));
                    mStream.WriteLine("/FirstChar " + FirstChr.ToString());
                    mStream.WriteLine("/LastChar " + LastChr.ToString());
                    mStream.WriteLine(">>");
                    mStream.WriteLine("endobj");
                    count++;
                }

                count = 0;
                // CharProcs maps the name /cN to the glyph stream object for code N.
                foreach (var key2 in mShapes)
                {
                    objdict.Add(int.Parse("150" + count.ToString()), mStream.BaseStream.Position);
                    mStream.WriteLine("150" + count.ToString() + " 0 obj");
                    mStream.WriteLine("<<");
                    foreach (var @var in key2.Value)
                    {
                        if (@var != null && @var.mchr != 0 && !@var.isEmpty)
                        {
                            mStream.WriteLine(" /c" + ((int)@var.mchr).ToString() + " " + @var.id.ToString() + " 0 R");
                        }
                    }
                    mStream.WriteLine(">>");
                    mStream.WriteLine("endobj");
                    count++;
                }

                count = 0;
                // Differences pairs each code with its /cN name, for example "65 /c65 66 /c66 ",
                // so text bytes select glyph procedures.
                foreach (var key3 in mShapes)
                {
                    objdict.Add(int.Parse("160" + count.ToString()), mStream.BaseStream.Position);
                    mStream.WriteLine("160" + count.ToString() + " 0 obj");
                    mStream.WriteLine("<< /Type /Encoding");
                    string indexlist = "";
                    foreach (var @var in key3.Value)
                    {
                        if (@var != null && @var.mchr != 0 && !@var.isEmpty)
                        {
                            indexlist += ((int)@var.mchr).ToString();
                            indexlist += " /";
                            indexlist += "c" + ((int)@var.mchr).ToString();
                            indexlist += " ";
                        }
                    }
                    mStream.WriteLine("/Differences [" + indexlist + "]");
                    mStream.WriteLine(">>");
                    mStream.WriteLine("endobj");
                    count++;
                }


                // Glyph streams are written last, and any failure is wrapped in a single "Error
                // saving pdf" exception.
                foreach (var key5 in mShapes)
                {
                    if (key5.Value != null)
                        foreach (var @var in key5.Value)
                        {
                            try
                            {
                                WriteCharDesriptor(@var, fontscale);
                            }
                            catch (Exception e)
                            {
                                throw new Exception("Error saving pdf", e);
                            }
                        }
                }
            }
        }
        /// <summary>
        /// Writes one glyph as a stream object numbered by the descriptor id. d1 declares the width
        /// and glyph box and leaves color to the page, so a glyph takes the current fill or stroke
        /// color. Unfilled or empty descriptors are skipped, and so are ids already in objdict,
        /// since adding a repeated number would throw.
        /// </summary>
        private void WriteCharDesriptor(CharDesriptor var, double fontscale)
        {
            if (var == null || var.mchr == 0 || var.isEmpty)
                return;
            if (objdict.ContainsKey(var.id))
                return;
            MemoryStream culo = new MemoryStream();
            StreamWriter cstream = new StreamWriter(culo, System.Text.Encoding.ASCII, 4096);
            cstream.AutoFlush = true;
            cstream.WriteLine(Serializer.DoubleToString(var.ABox.Width * fontscale, DoublePrecisionFormat4) + " 0 " +
                Serializer.DoubleToString(var.BBox.Left * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(var.BBox.Bottom * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(var.BBox.Right * fontscale, DoublePrecisionFormat4) + " " + Serializer.DoubleToString(var.BBox.Top * fontscale, DoublePrecisionFormat4) + " d1");



            // Each polyline becomes one moveto followed by linetos; figures are not closed
            // explicitly.
            foreach (gPoints cplist in var.descPts)
            {
                bool first = true;
                foreach (gPoint cp in cplist)
                {
                    string pdfpoint = "";
                    pdfpoint += Serializer.DoubleToString(cp.x * fontscale, DoublePrecisionFormat4);
                    pdfpoint += " ";
                    pdfpoint += Serializer.DoubleToString(cp.y * fontscale, DoublePrecisionFormat4);
                    if (first)
                        pdfpoint += " m";
                    else
                        pdfpoint += " l";
                    first = false;
                    cstream.WriteLine(pdfpoint);
                }
            }

            // TrueType outlines are filled with the nonzero rule; SHX strokes are stroked with the
            // current line width.
            if (var.Style.IsSHX == false)
            {
                cstream.WriteLine("f");
            }
            else
            {
                cstream.WriteLine("S");
            }

            {
                long length = 0;
                byte[] zipstream = null;
                bool iscompressed = true;
                // When compression returns null, the raw bytes are written without a filter.
                zipstream = zipUtil.PDFCompressStream((System.IO.MemoryStream)cstream.BaseStream);
                if (zipstream == null)
                {
                    zipstream = ((System.IO.MemoryStream)cstream.BaseStream).ToArray();
                    iscompressed = false;
                }
                cstream.Close();
                cstream.Dispose();
                cstream = null;
                length = zipstream.Length;
                objdict.Add(var.id, mStream.BaseStream.Position);
                mStream.WriteLine(var.id.ToString() + " 0 obj");
                mStream.WriteLine("<</Type /ObjStm ");
                mStream.WriteLine("/Length " + length.ToString());
                if (iscompressed)
                {
                    mStream.WriteLine("/Filter /FlateDecode");
                }
                mStream.WriteLine(">>");
                mStream.WriteLine("stream");
                mStream.BaseStream.Write(zipstream, 0, (int)zipstream.Length);
                // Uncompressed content already ends with a newline from its last WriteLine, so
                // only compressed data needs one before endstream.
                if (iscompressed)
                {
                    mStream.WriteLine("");
                }
                mStream.WriteLine("endstream");
                mStream.WriteLine("endobj");
            }
        }

        /// <summary>
        /// Case-insensitive prefix test on the resource name; for example, "arial_narrow" counts as
        /// standard.
        /// </summary>
        private bool IsStyleStandardFont(grTextStyle style)
        {
            string ttfname = this.getFontFileName(style);

            if (ttfname.StartsWith("Arial", StringComparison.InvariantCultureIgnoreCase) ||
                ttfname.StartsWith("Courier", StringComparison.InvariantCultureIgnoreCase) ||
                ttfname.StartsWith("Times", StringComparison.InvariantCultureIgnoreCase))
                return true;
            return false;
        }

        /// <summary>
        /// Chooses the resource name used with Tf. Standard TrueType styles pick one of the six
        /// built-in fonts by prefix and bold flag. SHX and other TrueType styles use their Type3
        /// font name.
        /// </summary>
        private string GetFontName(grTextStyle style, grTextStyleExtra extra)
        {
            string ttfname = this.getFontFileName(style);
            if (style.IsSHX || !IsStyleStandardFont(style))
                return ttfname;
            if (ttfname.StartsWith("Arial", StringComparison.InvariantCultureIgnoreCase))
                return extra.Bold ? "Arial_Bold" : "Arial";
            if (ttfname.StartsWith("Courier", StringComparison.InvariantCultureIgnoreCase))
                return extra.Bold ? "Courier_Bold" : "Courier";
            if (ttfname.StartsWith("Times", StringComparison.InvariantCultureIgnoreCase))
                return extra.Bold ? "Times_Bold" : "Times";
            return null;
        }

        /// <summary>
        /// Returns the key of the glyph array for style: the same key, or any key whose font name
        /// matches case-insensitively. Styles that differ only in size or other properties
        /// therefore share one array. A new font name gets a fresh 65535-slot array.
        /// </summary>
        private grTextStyle GetShape(grTextStyle style)
        {
            if (mShapes.ContainsKey(style))
                return style;
            foreach (var sss in mShapes)
            {
                if (String.Compare(this.getFontFileName(sss.Key), this.getFontFileName(style), true) == 0)
                {
                    return sss.Key;
                }
            }
            mShapes.Add(style, new CharDesriptor[65535]);
            return style;
        }

        /// <summary>
        /// Records the glyphs a string needs. Standard TrueType fonts are skipped because the
        /// built-in fonts draw them.
        /// </summary>
        private void Addshape(grTextStyle style, string str)
        {
            if (!style.IsSHX && IsStyleStandardFont(style))
                return;
            grTextStyle selstyle = this.GetShape(style);
            CharDesriptor[] shapes = null;
            shapes = mShapes[selstyle];

            string conv = str;

            {
                // The string is turned into code-page bytes, and each byte becomes a char below
                // 256. StringOctal does the same conversion when the text is written, so slot
                // indices match the codes used in Tj. Example: a character encoded as byte 233
                // fills slot 233.
                conv = "";
                int CP = grTextStyle.asWinCodePage(style.BigShxDrawingCodePage.GetHashCode());

                byte[] bytestring = Encoding.GetEncoding(CP).GetBytes(str);
                for (int cc = 0; cc < bytestring.Length; cc++)
                    conv += new string((char)bytestring[cc], 1);
            }
            char[] cc_l = conv.ToCharArray();

            foreach (char l in cc_l)
            {
                // Each slot is created once, and FillProperties does nothing when a code repeats.
                if (shapes[l] == null)
                {
                    shapes[l] = new CharDesriptor();
                }
                shapes[l].FillProperties(style, l, this);
            }
        }

        /// <summary>
        /// Returns null for an image not seen in scan mode, and DrawImage then draws nothing.
        /// </summary>
        private string getImageName(ImageBind bind)
        {
            if (!mImages.ContainsKey(bind))
                return null;
            return mImages[bind];
        }

        /// <summary>
        /// Names follow the insertion count; for example, the third image gets "Im2". An image
        /// added again keeps its first name.
        /// </summary>
        private void AddImage(ImageBind bind)
        {
            if (mImages.ContainsKey(bind))
                return;
            string fileName = "Im" + mImages.Count.ToString();
            mImages.Add(bind, fileName);
        }

        #region RenderFormat

        /// <summary>
        /// 72 per inch matches the PDF point unit.
        /// </summary>
        public override float DpiY
        {
            get
            {
                return 72;
            }
        }

        /// <summary>
        /// With highlighting off, a patterned line type receives the segment and splits it itself.
        /// Otherwise the segment goes out as a two-point polyline.
        /// </summary>
        public override void DrawLine(object sender, gPoint sp, gPoint ep)
        {
            if (this.IsScanMode == true || !mcanwrite)
                return;
            if (PenStyle.LineType.IsDrawSolid(this) == false && highLightFilter == HighLightFilter.Off)
            {
                PenStyle.LineType.DrawLine(sender, this, (gPoint)sp, (gPoint)ep, 0, true);
                return;
            }
            gPoints ps = new gPoints();
            ps.Add(sp);
            ps.Add(ep);
            DrawPLine(sender, ps);
        }

        /// <summary>
        /// The page index starts at -1 so the first StartPage makes it 0, and the identity matrix
        /// pushed here is popped in EndDraw. In write mode the fixed objects are written in file
        /// order: catalog 1, outlines 2, resources 6 with its images and fonts, then page tree 3.
        /// </summary>
        public override void StartDraw(bool updateproperties)
        {
            base.StartDraw(updateproperties);
            mCurrentPage = -1;
            PushMatrix(new Matrix());
            if (!this.IsScanMode)
            {
                objdict.Clear();
                mcanwrite = true;
                mStream.WriteLine("%PDF-1.4");

                objdict.Add(1, mStream.BaseStream.Position);
                mStream.WriteLine("1 0 obj");
                mStream.WriteLine("<< /Type /Catalog");
                mStream.WriteLine("/Outlines 2 0 R");
                mStream.WriteLine("/Pages 3 0 R");
                mStream.WriteLine(">>");
                mStream.WriteLine("endobj");

                //outline obj	
                objdict.Add(2, mStream.BaseStream.Position);
                mStream.WriteLine("2 0 obj");
                mStream.WriteLine("<< /Type /Outlines");
                mStream.WriteLine("/Count 0");
                mStream.WriteLine(">>");
                mStream.WriteLine("endobj");

                //defs and fonts
                this.writedefsAndFonts();

                //write pages obj
                objdict.Add(3, mStream.BaseStream.Position);
                mStream.WriteLine("3 0 obj");
                mStream.WriteLine("<< /Type /Pages");
                mStream.WriteLine("/Kids [");
                // Kids lists page objects 7 to 6 + NumPages; two pages give 7 and 8.
                for (int k = 0; k < this.NumPages; k++)
                {
                    mStream.WriteLine((7 + k).ToString() + " 0 R");
                }
                mStream.WriteLine("]");
                mStream.WriteLine("/Count " + NumPages.ToString());
                mStream.WriteLine(">>");
                mStream.WriteLine("endobj");
            }
        }

        /// <summary>
        /// Writes page object 7 + page index, whose content stream is object 7 + NumPages + page
        /// index. With two pages, page 0 uses objects 7 and 9 and page 1 uses 8 and 10. It then
        /// sends mStream to a memory buffer until EndPage.
        /// </summary>
        public override void StartPage()
        {
            base.StartPage();
            mCurrentPage++;
            PushMatrix(new Matrix());
            if (this.IsScanMode)
                return;

            int pagestart = 7 + CurrentPage;

            objdict.Add(pagestart, mStream.BaseStream.Position);
            mStream.WriteLine(pagestart.ToString() + " 0 obj");
            mStream.WriteLine("<< /Type /Page");
            mStream.WriteLine("/Parent 3 0 R");
            mStream.WriteLine("/MediaBox [" + UpperLeft.X.ToString() + " " + UpperLeft.Y.ToString() + " " + Width.ToString() + " " + Height.ToString() + "]");
            mStream.WriteLine("/Contents " + (7 + NumPages + CurrentPage).ToString() + " 0 R");
            mStream.WriteLine("/Resources 6 0 R");
            mStream.WriteLine(">>");
            mStream.WriteLine("endobj");

            mTempStream = new StreamWriter(new MemoryStream(), System.Text.Encoding.ASCII, 4096);
            mTempStream.AutoFlush = true;
            mRealStream = mStream;
            mStream = mTempStream;
            // These two matrices map pixel coordinates, whose y grows downward, into PDF space:
            // (x, y) lands at (x, Height − y), so pixel row 0 is at the top of the page.
            mStream.WriteLine("1 0 0 -1 0 0 cm");
            mStream.WriteLine("1 0 0 1 0 -" + (this.Height).ToString() + " cm");

        }

        /// <summary>
        /// Page buffer between StartPage and EndPage; mRealStream holds the file writer meanwhile.
        /// </summary>
        StreamWriter mTempStream;
        StreamWriter mRealStream;

        /// <summary>
        /// Restores the file writer and writes the buffered page as content object 7 + NumPages +
        /// page index, compressed when possible. The finally block closes the buffer and ends the
        /// object even when copying throws.
        /// </summary>
        public override void EndPage()
        {
            PopMatrix();
            base.EndPage();
            if (this.IsScanMode)
                return;

            long length = 0;
            byte[] zipstream = null;

            zipstream = zipUtil.PDFCompressStream((System.IO.MemoryStream)mTempStream.BaseStream);
            if (zipstream != null)
            {
                length = zipstream.Length;
            }
            else
            {
                // The uncompressed length is the byte length of the buffer.
                length = mTempStream.BaseStream.Length;
            }
            mStream = mRealStream;
            mRealStream = null;

            int CodeId = 7 + NumPages + CurrentPage;
            {
                objdict.Add(CodeId, mStream.BaseStream.Position);
                mStream.WriteLine(CodeId.ToString() + " 0 obj");
                mStream.WriteLine("<</Type /ObjStm ");
                mStream.WriteLine("/Length " + length.ToString());
                if (zipstream != null)
                {
                    mStream.WriteLine("/Filter /FlateDecode");
                }
                mStream.WriteLine(">>");
                mStream.WriteLine("stream");
                try
                {
                    if (zipstream != null)
                    {
                        mStream.BaseStream.Write(zipstream, 0, (int)zipstream.Length);
                        mStream.WriteLine("");
                    }
                    else
                    {
                        // Without compression, the buffer is copied byte by byte from its start.
                        mTempStream.BaseStream.Seek(0, SeekOrigin.Begin);
                        while(true)
                        {
                            int b = mTempStream.BaseStream.ReadByte();
                            if (b == -1)
                                break;
                            mStream.BaseStream.WriteByte((byte)b);
                        }
                    }

                }

                catch (Exception e)
                {
                    throw new Exception("Error saving pdf", e);
                }
                finally
                {
                    if (mTempStream != null)
                    {
                        mTempStream.Close();
                        mTempStream = null;
                    }
                    mStream.WriteLine("endstream");
                    mStream.WriteLine("endobj");
                }
            }
        }

        /// <summary>
        /// Adds an info object under the next free number, writes the xref table and trailer, then
        /// clears objdict and mcanwrite.
        /// </summary>
        public override void EndDraw()
        {
            PopMatrix();
            base.EndDraw();
            mCurrentPage = -1;
            if (this.IsScanMode)
                return;
            // The info object takes the number one past the highest used; if the highest is 4005,
            // info is 4006 and the xref covers 0 to 4006.
            int maxind = 0;
            foreach (var key in objdict)
            {
                maxind = Math.Max(key.Key, maxind);
            }
            maxind++;
            objdict.Add(maxind, mStream.BaseStream.Position);
            mStream.WriteLine(maxind.ToString() + " 0 obj");

            string stringdate = "";

            DateTime ctime = DateTime.Now;
            // Local file time minus UTC file time is the zone offset in 100-ns ticks. Its sign
            // gives + or −, and the hours and minutes come from a DateTime built from its
            // magnitude. The result follows the PDF form D:YYYYMMDDHHmmSS+HH'mm'.
            long utc = ctime.ToFileTime() - ctime.ToFileTimeUtc();
            DateTime d = System.DateTime.FromFileTime(Math.Abs(utc));
            stringdate = ctime.ToString("yyyyMMddHHmmss") + (utc < 0 ? "-" : "+") + d.Hour.ToString("00") + "'" + d.Minute.ToString("00") + "'";
            mStream.WriteLine("<<");
            mStream.WriteLine("/CreationDate(D:" + stringdate + ")");
            mStream.WriteLine("/ModDate(D:" + stringdate + ")");
            mStream.WriteLine("/Producer(VectorDraw Developer Framework 6.1.6014.0 -- www.vdraw.com)");
            mStream.WriteLine("/Title(" + this.Title + ")");
            mStream.WriteLine("/Subject(" + this.Subject + ")");
            mStream.WriteLine("/Author(" + this.Author + ")");
            mStream.WriteLine(">>");
            mStream.WriteLine("endobj");
            long xrefpos = mStream.BaseStream.Position;
            mStream.WriteLine("xref");
            mStream.WriteLine("0 " + (maxind + 1).ToString());
            mStream.WriteLine("0000000000 65535 f");
            // Numbers with no object, such as 4 and 5, get free entries so table positions stay
            // aligned with object numbers.
            for (int i = 1; i <= maxind; i++)
            {
                if (objdict.ContainsKey(i))
                {
                    string number = objdict[i].ToString();
                    // Offsets are padded to ten digits, for example 1234 becomes "0000001234", as
                    // the fixed-width xref layout requires.
                    number = number.PadLeft(10, '0');
                    mStream.WriteLine(number + " 00000 n");
                }
                else
                {
                    mStream.WriteLine("0000000000 65535 f");
                }
            }
            mStream.WriteLine("trailer");
            mStream.WriteLine("<< /Size " + (maxind + 1).ToString());
            mStream.WriteLine("/Root 1 0 R");
            mStream.WriteLine("/Info " + maxind.ToString() + " 0 R");
            mStream.WriteLine(">>");
            mStream.WriteLine("startxref");
            mStream.WriteLine(xrefpos.ToString());
            mStream.WriteLine("%%EOF");
            objdict.Clear();
            mcanwrite = false;
        }

        /// <summary>
        /// Nothing is written when the color and pixel width match the previous pen.
        /// </summary>
        public override void PenStyleChanged(vdGdiPenStyle previousPen)
        {
            base.PenStyleChanged(previousPen);
            if (this.IsScanMode == true || !mcanwrite)
                return;

            double newpixelwidth = PenStyle.GetPixelWidth(this);

            if (previousPen != null)
            {
                double oldpixelwidth = previousPen.GetPixelWidth(this);
                if (previousPen.color.Equals(this.PenStyle.color) && newpixelwidth == oldpixelwidth)
                    return;
            }

            WritePenState();
        }

        /// <summary>
        /// Fills the page rectangle, from UpperLeft across Width by Height, with the given color.
        /// </summary>
        public override void Clear(System.Drawing.Color color, bool applyGradient)
        {
            base.Clear(color, applyGradient);
            if (this.IsScanMode == true || !mcanwrite)
                return;

            mStream.WriteLine(SystemColorToString(color, true));
            mStream.WriteLine(this.UpperLeft.X.ToString() + " " + this.UpperLeft.Y.ToString() + " m");
            mStream.WriteLine((this.UpperLeft.X + this.Width).ToString() + " " + this.UpperLeft.Y.ToString() + " l");
            mStream.WriteLine((this.UpperLeft.X + this.Width).ToString() + " " + (this.UpperLeft.Y + this.Height).ToString() + " l");
            mStream.WriteLine(this.UpperLeft.X.ToString() + " " + (this.UpperLeft.Y + this.Height).ToString() + " l");
            mStream.WriteLine("h");
            mStream.WriteLine("f");
        }
        /// <summary>
        /// True while a q opened for clipping has no matching Q yet.
        /// </summary>
        bool needrestore = false;

        /// <summary>
        /// Writes stroke color, line width and dash: 3-unit dashes when highlighting is on, solid
        /// otherwise. It is called after each Q because Q restores the state saved at q and drops
        /// pen changes made since.
        /// </summary>
        private void WritePenState()
        {
            mStream.WriteLine(SystemColorToString(this.SystemPenColor, false));
            mStream.WriteLine(Serializer.DoubleToString(PenStyle.GetPixelWidth(this), DoublePrecisionFormat) + " w");
            if (highLightFilter == HighLightFilter.On)
                mStream.WriteLine("[3] 0 d");
            else
                mStream.WriteLine("[] 0 d");
        }

        /// <summary>
        /// On push, the previous clip group is closed and a new q opened, because a PDF clip can
        /// only be widened by restoring state. On pop, the open group is closed. Polygons are
        /// transformed to pixels, and zero-area ones are dropped. Positive-area ones are reversed
        /// so all share one orientation. Each is closed and rounded to whole pixels, and "W n"
        /// intersects them into the clip without painting.
        /// </summary>
        public override void OnUpdateClipping(bool ispop)
        {
            if (this.IsScanMode || !mcanwrite)
                return;
            if (ispop == false)
            {
                {
                    if (needrestore)
                    {
                        mStream.WriteLine("Q");
                        WritePenState();
                    }

                    needrestore = true;
                    mStream.WriteLine("q");
                    vdArray<gPoints> polys = ClippingRegion.GetPolygons();
                    // With no region, the q stays open without a clip, and needrestore makes a
                    // later call close it.
                    if (polys == null)
                        return;
                    bool usedclip = false;
                    foreach (gPoints pol in polys)
                    {
                        gPoints poldc = View2PixelMatrix.Transform(pol, false);
                        poldc.RemoveEqualPoints();
                        double Area = poldc.Area();
                        if (!Globals.AreEqual(Area, 0, Globals.DefaultAreaEquality))
                        {
                            if (Area > 0)
                                poldc.Reverse();
                            poldc.makeClosed();
                            usedclip = true;

                            bool first = true;
                            foreach (gPoint pot in poldc)
                            {
                                mStream.WriteLine(Serializer.DoubleToString(pot.x, "0") + " " + Serializer.DoubleToString(pot.y, "0") + (first == true ? " m" : " l"));
                                first = false;
                            }
                        }
                    }
                    if (usedclip)
                    {
                        mStream.WriteLine("W n");
                    }
                }

            }
            else
            {
                if (needrestore)
                {
                    mStream.WriteLine("Q");
                    WritePenState();
                }
                needrestore = false;
            }
        }

        /// <summary>
        /// The points are already in pixel space, so they are written without a transform.
        /// </summary>
        public override void ClipPixelLineDraw(object sender, gPoint p1, gPoint p2)
        {
            if (this.IsScanMode || !mcanwrite)
                return;
            mStream.WriteLine(Serializer.DoubleToString(p1.x, DoublePrecisionFormat) + " " + Serializer.DoubleToString((p1.y), DoublePrecisionFormat) + " m");
            mStream.WriteLine(Serializer.DoubleToString(p2.x, DoublePrecisionFormat) + " " + Serializer.DoubleToString((p2.y), DoublePrecisionFormat) + " l");
            mStream.WriteLine("S");
        }

        /// <summary>
        /// The points are copied before the in-place transform, so the caller's list is unchanged.
        /// Patterned line types go back to the line type, as in DrawLine.
        /// </summary>
        public override void DrawPLine(object sender, gPoints points)
        {
            if (this.IsScanMode || !mcanwrite)
                return;
            if (PenStyle.LineType.IsDrawSolid(this) == false && highLightFilter == HighLightFilter.Off)
            {
                PenStyle.LineType.DrawPLine(sender, this, points, 0);
                return;
            }
            gPoints pp = new gPoints();
            pp.AddRange(points);
            World2Pixelmatrix.Transform(pp);
            bool first = true;
            foreach (gPoint p in pp)
            {
                mStream.WriteLine(Serializer.DoubleToString(p.x, DoublePrecisionFormat) + " " + Serializer.DoubleToString((p.y), DoublePrecisionFormat) + (first == true ? " m" : " l"));
                first = false;
            }
            mStream.WriteLine("S");
        }

        /// <summary>
        /// The alpha flag is set before the scan check so that the scan pass records alpha use. The
        /// fill is wrapped in q/Q so the alpha state applies to this polygon only.
        /// </summary>
        public override void DrawSolidPolygon(object sender, gPoints inpoints, vdRender.PolygonType ptype)
        {
            if (PenStyle.AlphaBlending < 255)
                mUseAlphaBlending = true;
            if (this.IsScanMode || !mcanwrite)
                return;
            gPoints pp = World2Pixelmatrix.Transform(inpoints, ptype == vdRender.PolygonType.Closed);
            mStream.WriteLine(SystemColorToString(SystemPenColor, true));

            bool first = true;
            mStream.WriteLine("q");
            foreach (gPoint p in pp)
            {
                mStream.WriteLine(Serializer.DoubleToString(p.x, DoublePrecisionFormat) + " " + Serializer.DoubleToString((p.y), DoublePrecisionFormat) + (first == true ? " m" : " l"));
                first = false;
            }
            mStream.WriteLine("h");

            if (PenStyle.AlphaBlending < 255)
            {
                // Alpha is rounded down to a multiple of 16 to pick a /GSA state; for example,
                // alpha 200 gives 12 × 16, so /GSA192, which was written from
                // transparentValues[12].
                string gs = "/GSA" + ((int)((double)PenStyle.AlphaBlending / 16)*16).ToString() + " gs";
                mStream.WriteLine(gs);
            }
            mStream.WriteLine("f");
            mStream.WriteLine("Q");
        }

        /// <summary>
        /// In scan mode this only records glyphs, and not when text is drawn as outlines. In write
        /// mode it draws any decoration lines and then the text in one of four ways: filled
        /// outline, built-in Type1 font, Type3 TrueType glyphs or Type3 SHX glyphs.
        /// </summary>
        public override void DrawString(object sender, grTextStyle style, grTextStyleExtra extra, string str, Box textBox)
        {
            grTextStyleExtra ex = extra;
            if (null == ex)
                ex = style.Extra;
            bool DrawOutline = ex.DrawOutline || this.DrawOutlineText;
            if (this.IsScanMode || !mcanwrite)
            {
                if (!DrawOutline)
                    Addshape(style, str);
                return;
            }

            Box bbox = new Box(textBox != null ? textBox : style.GetBaseTextBox(str, ex));

            if (ex.IsUnderLine)
            {
                // With Ascent 10 and TopLeftOffsetY 0, the underline lies at y −12 and the
                // overline below at 2; the strikeout runs through the middle of the box.
                DrawLine(this, new gPoint(bbox.Left, -style.Ascent * 0.2 - style.Ascent - style.TopLeftOffsetY), new gPoint(bbox.Right, -style.Ascent * 0.2 - style.Ascent - style.TopLeftOffsetY));
            }
            if (ex.IsStrikeOut)
            {
                DrawLine(this, new gPoint(bbox.Left, (bbox.Top + bbox.Bottom) / 2), new gPoint(bbox.Right, (bbox.Top + bbox.Bottom) / 2));
            }
            if (ex.IsOverLine)
            {
                DrawLine(this, new gPoint(bbox.Left, style.Ascent * 1.2 - style.Ascent - style.TopLeftOffsetY), new gPoint(bbox.Right, style.Ascent * 1.2 - style.Ascent - style.TopLeftOffsetY));
            }

            Matrix mat = new Matrix();

            string doublevecs = null;

            if (DrawOutline)
            {
                // Outline text is first offered to the style's own SHX and TrueType drawers. Only
                // when both decline is the GDI+ outline filled here.
                if (style.DrawSHXString(sender, this, extra, str))
                    return;
                if (style.DrawTTFString(sender, this, extra, str))
                    return;
                mat.Multiply(World2Pixelmatrix);
                doublevecs = Matrix2dString(mat, false, 1, DoublePrecisionFormat8);
                if (doublevecs == null)
                    return;
                mStream.WriteLine(SystemColorToString(this.SystemPenColor, true));

                {
                    StringFormat format = new StringFormat();
                    System.Drawing.Drawing2D.GraphicsPath gp = new System.Drawing.Drawing2D.GraphicsPath();
                    gp.AddString(str, style.FontFamily, ex.Bold ? 1 : 0, style.EmHeight, new Point(0, 0), format);
                    // Same tolerance rule as in FullPropertiesTTF, but with the factor 72 × 0.025
                    // / 25.4, about 0.0709, and the same floor of 0.25.
                    float scale = (float)(this.PixelSize / this.CurrentMatrix.Properties.Scales.y) * this.DpiY * 0.025f / 25.4f;
                    scale = Math.Max(0.25f, scale);
                    gp.Flatten(new System.Drawing.Drawing2D.Matrix(), scale);
                    if (gp.PointCount == 0) { gp.Dispose(); return; }
                    mStream.WriteLine("q");
                    mStream.WriteLine(doublevecs + " cm");
                    byte[] pt = gp.PathTypes;
                    PointF[] pts = gp.PathPoints;
                    // Start points emit a moveto and line points a lineto, while other types emit
                    // nothing. All figures are then filled together with h and f.
                    for (int n = 0; n < pt.Length; n++)
                    {
                        byte l = pt[n];
                        if (l == 0)
                        {
                            mStream.WriteLine(Serializer.DoubleToString(pts[n].X,
                                   DoublePrecisionFormat) + " " + Serializer.DoubleToString(pts[n].Y,
                                   DoublePrecisionFormat) + " m");
                        }
                        else
                            if ((l & 1) == 1)
                        {
                            mStream.WriteLine(Serializer.DoubleToString(pts[n].X,
                                   DoublePrecisionFormat) + " " + Serializer.DoubleToString(pts[n].Y,
                                   DoublePrecisionFormat) + " l");
                        }
                        else
                            if ((l & 2) == 2)
                        {
                            l = 3;
                        }
                        else
                            if ((l & 3) == 3)
                        {
                            l = 2;
                        }
                        else
                        {
                            l = 2;
                        }
                    }
                    gp.Dispose();

                    mStream.WriteLine("h");
                    mStream.WriteLine("f");
                    mStream.WriteLine("Q");
                }
                return;
            }

            if (IsStyleStandardFont(style))
            {
                // The translation moves the origin from the top-left of the text to the baseline.
                // The EmHeight factor scales the axes so that "1.0 Tf" draws at em height.
                mat.TranslateMatrix(style.TopLeftOffsetX, -(style.TopLeftOffsetY + style.Ascent), 0);
                mat.Multiply(World2Pixelmatrix);
                doublevecs = Matrix2dString(mat, true, style.EmHeight, DoublePrecisionFormat8);
            }
            else if (!style.IsSHX)
            {
                mat.Multiply(World2Pixelmatrix);
                // reverse_vy false gives the opposite y axis to the other two branches, to suit
                // GDI+ outlines whose y grows downward.
                doublevecs = Matrix2dString(mat, false, 1, DoublePrecisionFormat8);
                if (doublevecs == null)
                    return;
            }
            else
            {
                // SHX text is shifted down by half the descent before the world-to-pixel
                // transform.
                mat.TranslateMatrix(0, -style.Descent / 2, 0);
                mat.Multiply(World2Pixelmatrix);
                doublevecs = Matrix2dString(mat, true, 1, DoublePrecisionFormat8);
            }

            if (doublevecs == null)
                return;

            string cfontname = this.GetFontName(style, ex);

            if (cfontname == null)
                cfontname = "Arial";

            mStream.WriteLine("q");
            mStream.WriteLine(SystemColorToString(this.SystemPenColor, true));
            mStream.WriteLine("BT");
            mStream.WriteLine("/" + cfontname + " 1.0 Tf");
            mStream.WriteLine(doublevecs + " Tm");
            mStream.WriteLine("0 0 Td");

            // Backslashes are escaped before parentheses so the escapes added for parentheses are
            // not doubled; for example, a\(b becomes a\\\(b.
            string conv = str.Replace("\\", "\\\\");
            conv = conv.Replace(")", "\\)");
            conv = conv.Replace("(", "\\(");
            conv = StringOctal(conv, style);
            mStream.WriteLine("(" + conv + ") Tj");
            mStream.WriteLine("ET");
            mStream.WriteLine("Q");
        }

        private static byte[] rDigits =
                { 48,   49,     50,     51,     52,     53,     54,     55,
       56,     57,     65,     66,     67,     68,     69,     70 };

        static int base10 = 10;
        static char[] cHexa =
                    { 'A', 'B', 'C', 'D', 'E', 'F' };
        static int[] iHexaNumeric =
                  { 10, 11, 12, 13, 14, 15 };

        static int[] iHexaIndices =
                  { 0, 1, 2, 3, 4, 5 };

        static int asciiDiff = 0x30;

        /// <summary>
        /// Collects remainders into a 32-slot array from its end, renders all 32 slots (letters for
        /// digit values 10 and above) and trims leading zeros. Example: 200 in base 8 gives
        /// remainders 0, 1, 3, so "310". Zero gives an empty string.
        /// </summary>
        private static string DecimalToBase(int iDec, int numbase)
        {
            string sConvert = "";
            //create array that will contain numbers as we divide 
            int[] sConvertArray = new int[32];
            int j = 32;

            //repeat operation until there is nothing left to divide
            for (; iDec > 0; iDec /= numbase)
            {
                //find the remainder
                int iRemainder = iDec % numbase;
                //place the remainder in the array
                sConvertArray[--j] = iRemainder;

            }

            //if we have hexadecimals we've to convert some number to letters
            for (int i = 0; i < sConvertArray.Length; i++)
            {
                if ((int)sConvertArray.GetValue(i) >= base10)
                {
                    // Digit values 10–15 become the letters A–F.
                    sConvert += cHexa[((int)sConvertArray.GetValue(i)) % base10];
                }
                else
                {
                    sConvert += sConvertArray.GetValue(i);
                }
            }

            //-trim leading 0s
            sConvert = sConvert.TrimStart('0');
            return sConvert;
        }

        //converts from any base to decimal
        private static int BaseToDecimal(string sBase, int numbase)
        {
            //value of result
            int result = 0;
            int n;
            int power = 1;

            string hexaString = "";
            if (numbase > base10)
            {
                for (int i = 0; i < cHexa.Length; i++)
                {
                    hexaString = hexaString + cHexa.GetValue(i).ToString();
                }
            }

            // Reads digits right to left with rising powers; uppercase A–F map through
            // iHexaNumeric and other digits by subtracting '0'. Example: "1F" in base 16 gives 15
            // + 1 × 16 = 31.
            for (int i = sBase.Length - 1; i >= 0; i--)
            {
                string enne = sBase[i].ToString();
                if (enne.IndexOfAny(cHexa) >= 0)
                {
                    n = iHexaNumeric[hexaString.IndexOf(sBase[i])];
                }
                else
                {
                    n = sBase[i] - asciiDiff;
                }
                result = result + n * power;
                power = power * numbase;
            }

            return result;
        }


        /// <summary>
        /// Encodes the text with the style's code page. Bytes up to 127 pass through as characters,
        /// and higher bytes become a backslash and three octal digits, since 128–255 is 200–377 in
        /// octal. Example: byte 233 becomes "\351".
        /// </summary>
        private string StringOctal(string str, grTextStyle style)
        {
            string result = "";
            int CP = grTextStyle.asWinCodePage(style.BigShxDrawingCodePage.GetHashCode());
            byte[] bytestring = Encoding.GetEncoding(CP).GetBytes(str);
            for (int i = 0; i < bytestring.Length; i++)
            {
                if (bytestring[i] <= 127)
                {
                    result += new string((char)bytestring[i], 1);
                }
                else
                {
                    result += @"\" + DecimalToBase(bytestring[i], 8);
                }
            }
            return result;
        }

        /// <summary>
        /// In scan mode this only registers the image. PDF paints an image into the unit square, so
        /// the matrix maps that square to cWidth by cHeight, shifted down by cHeight, and then from
        /// world to pixels.
        /// </summary>
        public override void DrawImage(object sender, ImageBind cImage, double cWidth, double cHeight)
        {
            if (cImage == null || !cImage.IsValid())
                return;
            if (IsScanMode || !mcanwrite)
            {
                AddImage(cImage);
                return;
            }
            string imageName = getImageName(cImage);
            if (imageName == null)
                return;
            Matrix mat = new Matrix();
            mat.ScaleMatrix(cWidth, cHeight, 1);
            mat.TranslateMatrix(0, -cHeight, 0);
            mat.Multiply(World2Pixelmatrix);
            string doublevecs = Matrix2dString(mat, true, 1, DoublePrecisionFormat8);
            if (doublevecs == null)
                return;
            mStream.WriteLine("q ");
            mStream.WriteLine(doublevecs + " cm");
            mStream.WriteLine("/" + imageName + " Do");
            mStream.WriteLine("Q");
        }

        /// <summary>
        /// Covers the polygon with tiles of the image, each tile scale times the image size,
        /// clipped to the polygon. The tile grid is rotated by angle about the box of the polygon.
        /// </summary>
        public override void DrawImagePolygon(object sender, ImageBind cImage, double angle, double scale, gPoints inpoints)
        {
            if (cImage == null || !cImage.IsValid())
                return;
            if (IsScanMode || !mcanwrite)
            {
                AddImage(cImage);
                return;
            }

            double width = scale * cImage.Width;
            double height = scale * cImage.Height;

            base.PushClipPerigram(this.CurrentMatrix, inpoints, GpcWrapper.ClippingOperation.Intersection);

            Box bbox = inpoints.GetBox();
            double dx = width;
            double dy = height;
            double width2 = gPoint.Distance2D(bbox.Min, bbox.Max) / 2;
            double height2 = width2;
            // With no rotation the half sizes of the box are enough. Otherwise half the diagonal
            // is used both ways so the rotated grid still covers the box.
            if (Globals.AreEqual(angle, 0, 0.00000001))
            {
                width2 = bbox.Width / 2;
                height2 = bbox.Height / 2;
            }
            gPoint center = bbox.MidPoint;
            // The grid origin steps back from the centre by width2 along the angle, then by
            // height2 a quarter turn further.
            gPoint orgin = gPoint.Polar(center, angle, -width2);
            orgin = gPoint.Polar(orgin, angle + 1.5707963267948, -height2);
            Matrix mat = new Matrix();
            mat.RotateZMatrix(angle);
            mat.TranslateMatrix(orgin);
            this.PushMatrix(mat);
            {
                // The grid starts one tile before the area and ends one tile past it. Example: a
                // 100 by 50 box at angle 0 with 30 by 30 tiles gives x at −30, 0, 30, 60, 90, 120
                // and y at −30, 0, 30, 60, so 24 tiles.
                for (double xpos = -dx; xpos < width2 * 2 + (dx); xpos += dx)
                {
                    for (double ypos = -dy; ypos < height2 * 2 + (dy); ypos += dy)
                    {
                        mat.IdentityMatrix();
                        mat.TranslateMatrix(new gPoint(xpos, ypos));
                        this.PushMatrix(mat);
                        this.DrawImage(sender, cImage, width, height);
                        this.PopMatrix();
                    }
                }
            }
            this.PopMatrix();
            base.PopClipPerigram();
        }

        /// <summary>
        /// Writes each byte as two lowercase hex digits and a space. A line ends once its text
        /// reaches linelength characters, and the last line gets "&gt;", the ASCIIHex end marker.
        /// </summary>
        private vdArray<string> AsciiHEXBytesToStringArray(System.IO.MemoryStream instream, int linelength)
        {
            instream.Seek(0, SeekOrigin.Begin);
            vdArray<string> result = new vdArray<string>();
            int v = 0;
            do
            {
                string linestring = "";
                while ((v = instream.ReadByte()) != -1 && linestring.Length < linelength)
                {
                    linestring += string.Format("{0:x2} ", v);
                }
                if (v == -1)
                    linestring += ">";
                result.AddItem(linestring);
            }
            while (v != -1);
            return result;
        }

        /// <summary>
        /// Reads groups of up to four bytes as one number, first byte most significant; for
        /// example, 1, 2, 3, 4 gives 16909060. A zero group becomes 'z', and other groups become
        /// base-85 digits offset by 33. "~&gt;" marks the end. The text is then split into lines of
        /// linelength bytes, and a linelength below 2 makes one single line.
        /// </summary>
        private vdArray<string> Ascii85BytesToStringArray(System.IO.MemoryStream instream, int linelength)
        {
            instream.Seek(0, SeekOrigin.Begin);
            System.IO.MemoryStream stream = new System.IO.MemoryStream();
            UInt64 power4 = (UInt64)(256 * 256 * 256);
            UInt64 power3 = (UInt64)(256 * 256);
            UInt64 power2 = (UInt64)(256);
            UInt64 long32int = 0;
            UInt64 div85 = 85;
            int r = 0;
            byte[] input = new byte[4];
            byte[] output = new byte[5];
            do
            {
                long32int = 0;
                r = instream.Read(input, 0, 4);
                if (r == 0)
                    break;
                switch (r)
                {
                    case 1:
                        {
                            long32int = input[0];
                            break;
                        }
                    case 2:
                        {
                            long32int = (UInt64)(input[0]) * power2 + input[1];
                            break;
                        }
                    case 3:
                        {
                            long32int = (UInt64)(input[0]) * power3 + input[1] * power2 + input[2];
                            break;
                        }
                    case 4:
                        {
                            long32int = (UInt64)(input[0]) * power4 + input[1] * power3 + input[2] * power2 + input[3];
                            break;
                        }
                }
                if (long32int == 0)
                {
                    stream.WriteByte((byte)'z');
                }
                else
                {
                    output[0] = output[1] = output[2] = output[3] = output[4] = 0;
                    for (int i = r; i >= 0; i--)
                    {
                        if (long32int == 0)
                            break;
                        output[i] = (byte)((long32int % div85) + 33);
                        long32int /= div85;
                    }
                    stream.Write(output, 0, (int)5);
                }
            }
            while (r > 0);
            stream.WriteByte((byte)'~');
            stream.WriteByte((byte)'>');
            stream.Seek(0, SeekOrigin.Begin);
            if (linelength < 2)
                linelength = (int)stream.Length;
            byte[] lines = new byte[linelength];
            vdArray<string> result = new vdArray<string>();
            int readed = 0;
            do
            {
                readed = stream.Read(lines, 0, linelength);
                if (readed == 0)
                    break;
                result.AddItem(System.Text.Encoding.ASCII.GetString(lines, 0, readed));
            }
            while (readed > 0);
            stream.Close();
            return result;
        }

        #endregion

    }
}
