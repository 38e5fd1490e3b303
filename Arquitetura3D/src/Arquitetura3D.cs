/*
 * Turns 2D architectural lines in a VectorDraw document into 3D geometry and reads catalogue and
 * settings tables from the database. InserirLinha stores a wall's parameters as ten same-named
 * XProperties on a new line, and Converter3dArquitetura later reads them back by position to build
 * wall faces and polyfaces on layer mobil_3d. It uses RetornaqLinha1ou2 to pick which of a wall's
 * two lines inserts a catalogue model, and RetornaDadosTab to find that model's row in the door or
 * window DataView. TetoPisoArquitetura collects four picked points and passes them to
 * gerar3dFaceArquitetura, while Apagar3dArq erases what was built on mobil_3d. Except
 * InserirLinha, the drawing methods act on VariaveisGlobais.DesenhoAtivo.
 */
using System;
using VectorDraw.Professional.vdFigures;
using VectorDraw.Geometry;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;
using VectorDraw.Professional.vdCollections;
using System.IO;
using System.Windows.Forms;
using System.Data;
using GenericoAlterar;
namespace Arquitetura3D
{
    /// <summary>
    /// Holds no drawing state of its own; every method works on the document it is given or on
    /// VariaveisGlobais.DesenhoAtivo.
    /// </summary>
    public class Arquitetura3D
    {
        
        /// <summary>
        /// The finalizer runs the same Dispose path with disposing set to false.
        /// </summary>
        ~Arquitetura3D()
        {
            Dispose(false);
        }
        
        public void Dispose()
        {
            // Dispose(true) comes first so that disposed is set before the finalizer is
            // suppressed.
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        private bool disposed = false;
        /// <summary>
        /// The disposing argument is not read; each call only sets disposed to true.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!disposed) { }
            this.disposed = true;
        }
        public Arquitetura3D()
        { }
        /// <summary>
        /// The caller must pass every value as text, because the ten values are stored as XProperty
        /// values and later parsed with Double.Parse by Converter3dArquitetura.
        /// </summary>
        public vdLine InserirLinha(vdDocument doc, gPoint PontoInicial, gPoint PontoFinal, String layer_arq, String AlturaParede, String EspessuraParede, String ComprimentoParede, String AlturaPorta, String ComprimentoPorta, String AlturaJanela, String ComprimentoJanela, String AlturaPeitoril, String referencia, Int32 cor, String tipoPorJan)
        {
            vdLine line = new vdLine();
            // Binds the line to doc without registering it, so defaults and the layer lookup below
            // resolve against that document.
            line.SetUnRegisterDocument(doc);
            line.setDocumentDefaults();
            // Colour numbers are shifted down by one, so cor 1 gives index 0 and cor 8 gives index
            // 7.
            line.PenColor.ColorIndex = (short)(cor - 1);
            doc.Layers.Add(layer_arq);
            // The layer is added by name and then fetched from the collection, so the line gets
            // the document's layer object rather than a new one.
            line.Layer = doc.Layers.FindName(layer_arq);
            line.StartPoint = PontoInicial;
            line.EndPoint = PontoFinal;
            // All ten XProperties share the name zalrinex, so they can only be told apart by
            // position: 0 wall height, 1 thickness, 2 wall length, 3 door height, 4 door length, 5
            // window height, 6 window length, 7 sill height, 8 reference, 9 type.
            // Converter3dArquitetura reads them by these indexes, so this order must not change.
            line.XProperties.Add("zalrinex").PropValue = AlturaParede;
            line.XProperties.Add("zalrinex").PropValue = EspessuraParede;
            line.XProperties.Add("zalrinex").PropValue = ComprimentoParede;
            line.XProperties.Add("zalrinex").PropValue = AlturaPorta;
            line.XProperties.Add("zalrinex").PropValue = ComprimentoPorta;
            line.XProperties.Add("zalrinex").PropValue = AlturaJanela;
            line.XProperties.Add("zalrinex").PropValue = ComprimentoJanela;
            line.XProperties.Add("zalrinex").PropValue = AlturaPeitoril;
            line.XProperties.Add("zalrinex").PropValue = referencia;
            line.XProperties.Add("zalrinex").PropValue = tipoPorJan;
            line.visibility = vdFigure.VisibilityEnum.Visible;
            // The line goes into the active layout of doc, not of VariaveisGlobais.DesenhoAtivo.
            doc.ActiveLayOut.Entities.AddItem(line);
            line.Invalidate();
            return line;
        }
        /// <summary>
        /// Gives the layer called name a texture from the file exemplo.jpg, but only when that
        /// image is not yet in the document's image collection; on later calls the block is skipped
        /// and no layer is changed.
        /// </summary>
        public void InserirMaterial(string name)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            VectorDraw.Professional.vdPrimaries.vdLayer layerTest = doc.Layers.FindName(name);
            // Wcaminho is joined with no separator added, so it must already end with one for the
            // path to reach inside that folder.
            string strFilePath = VariaveisGlobais.Wcaminho + "exemplo.jpg";
            // The image definition is named by its full path, so the lookup by path finds an image
            // added by an earlier call.
            vdImageDef imgDef = doc.Images.FindName(strFilePath);
            if (imgDef == null)
            {
                imgDef = new vdImageDef();
                imgDef.Name = strFilePath;
                byte[] imgbyte;
                FileStream fstream = System.IO.File.OpenRead(strFilePath);
                //Just read the bytes
                imgbyte = new byte[fstream.Length];
                // The whole file is read in one call into a buffer sized from the stream's length.
                fstream.Read(imgbyte, 0, Convert.ToInt32(fstream.Length));
                fstream.Close();
                //set the image bytes to the image def 
                ByteArray arrs = new ByteArray(imgbyte);
                // The bytes must be set before Update, and the definition is added to doc.Images
                // only after that.
                imgDef.InternalSetBytes(arrs);
                //Call the Update() after setting the bytes
                imgDef.Update();
                //add to the image collection
                doc.Images.AddItem(imgDef);
                //add imgDef to the layer
                layerTest.PenColor.MaterialImage = imgDef;

                VectorDraw.Geometry.Matrix m = new VectorDraw.Geometry.Matrix();

                // Scales the texture 1500 times along x and y and leaves z at 1.
                m.ScaleMatrix(1500, 1500, 1);
                layerTest.PenColor.MaterialMatrix = m;

            }
        }

        /// <summary>
        /// Builds one four-corner 3D face from the first four points of Pontos, in their order, and
        /// adds it to the active document's layout.
        /// </summary>
        public void gerar3dFaceArquitetura(gPoints Pontos_p_3dface, String camada_faz, String cor)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            vd3DFace tres = new vd3DFace();
            Vertex ptPoints = new Vertex();
            tres.SetUnRegisterDocument(doc);
            tres.setDocumentDefaults();
			// Points 0 to 3 become the face corners in turn, so the caller must give them in order
			// around the face.
			tres.VertexList[0] = Pontos_p_3dface[0];
			tres.VertexList[1] = Pontos_p_3dface[1];
			tres.VertexList[2] = Pontos_p_3dface[2];
			tres.VertexList[3] = Pontos_p_3dface[3];
            {
                // Only the strings 60, 70, 80 and 90 keep their own colour index; any other text,
                // such as 75 or an empty string, gives index 1.
                if (cor == "60")
                {
                    tres.PenColor.ColorIndex = 60;
                }
                else if (cor == "70")
                {
                    tres.PenColor.ColorIndex = 70;
                }
                else if (cor == "80")
                {
                    tres.PenColor.ColorIndex = 80;
                }
                else if (cor == "90")
                {
                    tres.PenColor.ColorIndex = 90;
                }
                else
                {
                    tres.PenColor.ColorIndex = 1;
                }
                // The layer is a new vdLayer object carrying only the name camada_faz; it is not
                // taken from or added to doc.Layers.
                vdLayer l = new vdLayer();
                l.Name = camada_faz;
                tres.Layer = l;

                // Invalidate runs before the face is added to the layout.
                tres.Invalidate();
                doc.ActiveLayOut.Entities.AddItem(tres);
            }
        }
        /// <summary>
        /// Tells which of a wall's two lines this is. It looks for another vdLine on
        /// ZALRINEX_PAREDES one thickness to the left of the start point, 90° counter-clockwise
        /// from the line's direction. A match gives L1 and none gives L2. A blank thickness gives
        /// an empty string.
        /// </summary>
        public string RetornaqLinha1ou2(gPoint pi, gPoint pf, string esp)
        {
            // Blank or all-space thickness returns at once, before Double.Parse could fail on it.
            if (esp.Trim() == "")
            {
                return "";
            }
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            double angle = pi.GetAngle(pf);
            // Double.Parse reads the text with the current culture, so the decimal separator must
            // match it.
            double espessura = Double.Parse(esp);
            // Ptemp is the start point moved one thickness to the left of the line. With pi (0,0),
            // pf (100,0) and esp 15 the angle is 0 and Ptemp is (0,15).
            gPoint Ptemp = pi.Polar(angle + Math.PI / 2, espessura);
            gPoints Pontos = new gPoints();
            // P1 and P2 lie a tenth of the thickness from Ptemp at 45 and 225 degrees; in the
            // example above that is about (1.06,16.06) and (-1.06,13.94), a region about 2.1 units
            // across around Ptemp.
            gPoint P1 = Ptemp.Polar(Math.PI / 4, espessura / 10);
            gPoint P2 = Ptemp.Polar(Math.PI + (Math.PI / 4), espessura / 10);
            Pontos.Add(P1);
            Pontos.Add(P2);


            // The named selection temp_par is reused between calls and emptied first, so lines
            // found by an earlier call do not count here.
            vdSelection filtro = doc.Selections.FindName("temp_par");
            if (filtro == null)
            {
                filtro = doc.Selections.Add("temp_par");
            }
            else
            {
                filtro.RemoveAll();
            }
            filtro.Select((VectorDraw.Render.RenderSelect.SelectingMode.WindowPolygon), Pontos);
            vdFilterObject filterObj = new vdFilterObject();
            filterObj.Layers.AddItem("ZALRINEX_PAREDES");
            filterObj.Types.AddItem("vdLine");
            // After filtering only vdLine entities on ZALRINEX_PAREDES remain, so a count above
            // zero means a parallel wall line lies at that offset.
            filtro.ApplyFilter(filterObj);

            string direitaEscurda = "";
            if (filtro.Count > 0)
            {
                direitaEscurda = "L1";
            }
            else
            {
                direitaEscurda = "L2";
            }
            return direitaEscurda;
        }
        /// <summary>
        /// Lets the user mirror a door or window block repeatedly about axes through the wall
        /// centre at the opening's midpoint, asking before each mirror. compr, espePar and rot must
        /// be numeric text, and rot is taken in radians.
        /// </summary>
        public void espelharPorJan(vdInsert selObj, String compr, String espePar, String rot)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            if (doc == null)
            {
                return;
            }
            gPoint P0 = new gPoint();
            P0 = selObj.InsertionPoint;
            double c = Double.Parse(compr);
            double rotacao = Double.Parse(rot);
            double esp = Double.Parse(espePar);
            gPoint Pmeio = new gPoint();
            gPoint Ptemp = new gPoint();
            // Pmeio is half the opening's length along its rotation from the insertion point, and
            // Ptemp moves it half the wall thickness sideways. With P0 (0,0), rot 0, compr 80 and
            // espePar 15, Pmeio is (40,0) and Ptemp (40,7.5).
            Pmeio = P0.Polar(rotacao, c / 2);
            Ptemp = Pmeio.Polar(rotacao + (Math.PI / 2), esp / 2);

            vdSelection filtro = doc.Selections.FindName("temp_espelho");

            if (filtro == null)
            {
                filtro = doc.Selections.Add("temp_espelho");
            }
            else
            {
                filtro.RemoveAll();
            }
            // The selection holds only the chosen block, so each mirror acts on it alone.
            filtro.AddItem(selObj, false);
            // The first axis runs at rot plus 90 degrees, across the wall; in the example that is
            // the vertical line x = 40.
            double ang = rotacao + (Math.PI / 2);
            DialogResult resDialog = DialogResult.Yes;
            while (resDialog == DialogResult.Yes)
            {
                resDialog = MessageBox.Show("Espelhar ?", "espelho", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (resDialog == DialogResult.Yes)
                {
                    gPoint Ptemp2 = new gPoint();
                    // Ptemp2 is any second point on the axis; only its direction from Ptemp
                    // matters.
                    Ptemp2 = Ptemp.Polar(ang, 10);
                    doc.CommandAction.CmdMirror(filtro, Ptemp, Ptemp2, "No");
                    selObj.Invalidate();
                    // Each further Yes turns the axis another 90 degrees, so axes alternate
                    // between across the wall and along it, the second being y = 7.5 in the
                    // example.
                    ang = ang + (Math.PI / 2);
                }
            }
        }
        /// <summary>
        /// Erases entities on layer mobil_3d, either all of them in the view or only those within a
        /// selection the user picks.
        /// </summary>
        public void Apagar3dArq()
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;

            vdSelection filts;
            // The named selection temp_filts is reused and emptied so earlier contents are not
            // erased again.
            filts = doc.Selections.FindName("temp_filts");
            if (filts == null)
            {
                filts = doc.Selections.Add("temp_filts");
            }
            else
            {
                filts.RemoveAll();
            }
            DialogResult resDialog = DialogResult.Yes;
            resDialog = MessageBox.Show("Apagar 3D Total?", "Apagar 3D Arquitetura", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (resDialog == DialogResult.Yes)
            {
                // Selecting in View mode with no points takes every entity in the current view.
                filts.Select((VectorDraw.Render.RenderSelect.SelectingMode.View), null);
            }
            else
            {
                doc.Prompt("Selecione no Projeto");
                // This replaces filts with the user's own selection, so temp_filts is not used in
                // this branch.
                filts = doc.ActionUtility.getUserSelection();
                // A cancelled pick gives no selection, and nothing is erased.
                if (filts == null)
                {
                    return;
                }
            }
            vdFilterObject filterObj = new vdFilterObject();
            filterObj.Layers.AddItem("mobil_3d");
            // The filter drops everything not on mobil_3d, so only the generated 3D geometry is
            // erased.
            filts.ApplyFilter(filterObj);
            doc.CommandAction.CmdErase(filts);
            doc.Redraw(true);
        }
        /// <summary>
        /// Builds 3D geometry for one line made by InserirLinha: a wall face from a base height up
        /// to the wall height, an extra face below a window's sill, and for the L1 line of a door
        /// or window the catalogue model found in dvj or dvp.
        /// </summary>
        public void Converter3dArquitetura(vdLine Linha, DataView dvj, DataView dvp)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            // Index 0 to 7 follow the order InserirLinha writes; a line with fewer than ten
            // XProperties cannot be converted.
            String AlturaParede = ((Linha.XProperties[0]).PropValue).ToString();
            String EspessuraParede = ((Linha.XProperties[1]).PropValue).ToString();
            String ComprimentoParede = ((Linha.XProperties[2]).PropValue).ToString();
            String AlturaPorta = ((Linha.XProperties[3]).PropValue).ToString();
            String ComprimentoPorta = ((Linha.XProperties[4]).PropValue).ToString();
            String AlturaJanela = ((Linha.XProperties[5]).PropValue).ToString();
            String ComprimentoJanela = ((Linha.XProperties[6]).PropValue).ToString();
            String AlturaPeitoril = ((Linha.XProperties[7]).PropValue).ToString();
            // InserirLinha writes the reference at 8 and the type at 9.
            String refe = ((Linha.XProperties[8]).PropValue).ToString();
            String tipoPorJan = ((Linha.XProperties[9]).PropValue).ToString();
            // The side is worked out before the blank-thickness check; for a blank thickness it is
            // an empty string and the method then returns without adding anything.
            String ladoline = RetornaqLinha1ou2(Linha.StartPoint, Linha.EndPoint, EspessuraParede);
            if (EspessuraParede.Trim() == "")
            {
                return;
            }
            // The layer is added to the document's collection, while the entities below are given
            // separate vdLayer objects carrying the same name.
            doc.Layers.Add("mobil_3d");
            vd3DFace tres = new vd3DFace();

            tres.SetUnRegisterDocument(doc);
            tres.setDocumentDefaults();
            vdPolyface vdP = new vdPolyface();
            vdP.SetUnRegisterDocument(doc);
            vdP.setDocumentDefaults();

            gPoint p1 = new gPoint();
            gPoint p2 = new gPoint();

            p1.x = Linha.StartPoint.x;
            p1.y = Linha.StartPoint.y;
            p1.z = Linha.StartPoint.z;

            p2.x = Linha.EndPoint.x;
            p2.y = Linha.EndPoint.y;
            p2.z = Linha.EndPoint.z;

            // A door raises the face's lower edge to the door height, so the face only covers the
            // wall above the opening.
            if (tipoPorJan == "PORTA")
            {
                p1.z = Double.Parse(AlturaPorta);
                p2.z = Double.Parse(AlturaPorta);
            }

            // A window raises the lower edge to window height plus sill. With wall 280, window 120
            // and sill 100 the face spans z 220 to 280.
            if (tipoPorJan == "JANELA")
            {
                p1.z = Double.Parse(AlturaJanela) + Double.Parse(AlturaPeitoril);
                p2.z = Double.Parse(AlturaJanela) + Double.Parse(AlturaPeitoril);
            }

            gPoint p3 = new gPoint();
            p3.x = p1.x;
            p3.y = p1.y;
            // The top edge always uses the wall height; for a plain wall the face spans from the
            // line's own z up to it.
            p3.z = Double.Parse(AlturaParede);

            gPoint p4 = new gPoint();
            p4.x = p2.x;
            p4.y = p2.y;
            p4.z = Double.Parse(AlturaParede);

            // The corners go p1, p2, p4, p3 so they run round the edge of the quad instead of
            // crossing it.
            tres.VertexList[0] = p1;
            tres.VertexList[1] = p2; 
            tres.VertexList[2] = p4; 
            tres.VertexList[3] = p3; 

            doc.ActiveLayOut.Entities.AddItem(tres);
            vdLayer l = new vdLayer();
            l.Name = "mobil_3d";
            tres.Layer = l;
            tres.PenColor.ColorIndex = 80;
            vdP.Layer = l;
        
            // The polyface takes copies of the same four points, in p1, p2, p3, p4 order.
            vdP.VertexList.Add(new gPoint(p1));
            vdP.VertexList.Add(new gPoint(p2));
            vdP.VertexList.Add(new gPoint(p3));
            vdP.VertexList.Add(new gPoint(p4));
            doc.ActiveLayOut.Entities.AddItem(vdP);
            tres.Invalidate();
            // A window also gets a face below the opening, from the line's z up to the sill
            // height; with sill 100 and the line at z 0 it spans 0 to 100.
            if (tipoPorJan == "JANELA")
            {
                vd3DFace tres1 = new vd3DFace();

                tres1.SetUnRegisterDocument(doc);
                tres1.setDocumentDefaults();
                vdPolyface vdP1 = new vdPolyface();
                vdP1.SetUnRegisterDocument(doc);
                vdP1.setDocumentDefaults();

                gPoint p11 = new gPoint();
                gPoint p22 = new gPoint();

                p11.x = Linha.StartPoint.x;
                p11.y = Linha.StartPoint.y;
                p11.z = Linha.StartPoint.z;

                p22.x = Linha.EndPoint.x;
                p22.y = Linha.EndPoint.y;
                p22.z = Linha.EndPoint.z;

                gPoint p31 = new gPoint();
                p31.x = p11.x;
                p31.y = p11.y;
                p31.z = Double.Parse(AlturaPeitoril);

                gPoint p41 = new gPoint();
                p41.x = p22.x;
                p41.y = p22.y;
                p41.z = Double.Parse(AlturaPeitoril);

                tres1.VertexList[0] = p11;
                tres1.VertexList[1] = p22;
                tres1.VertexList[2] = p41;
                tres1.VertexList[3] = p31;


                doc.ActiveLayOut.Entities.AddItem(tres1);
                vdLayer l1 = new vdLayer();
                l1.Name = "mobil_3d";
                tres1.Layer = l1;
                tres1.PenColor.ColorIndex = 80;
                tres1.Invalidate();
                vdP1.Layer = l1;
                vdP1.VertexList.Add(new gPoint(p11));
                vdP1.VertexList.Add(new gPoint(p22));
                vdP1.VertexList.Add(new gPoint(p31));
                vdP1.VertexList.Add(new gPoint(p41));
                doc.ActiveLayOut.Entities.AddItem(vdP1);
                vdP1.Invalidate();
            }
            string ceq = " ";
            string nbloco = " ";
            string espc = " ";
            string prof = " ";
            string alt = " ";
            // Only a line whose partner lies to its left (L1) inserts a model.
            if (tipoPorJan == "JANELA" && ladoline == "L1")
            {
                double daf = Double.Parse(AlturaJanela);
                double ddg = Double.Parse(ComprimentoJanela);
                double ah = Double.Parse(AlturaPeitoril);
                string rrt = RetornaDadosTab("JANELA", dvj, dvp, refe);
                // Vao marks a plain opening with no catalogue model, and a reference missing from
                // the catalogue has none either, so nothing is inserted for them.
                if (refe != "Vao" && rrt != " ")
                {
                    // RetornaDadosTab returns type, reference, drawing, length, mirror 1, height,
                    // mirror 2 and sill in that order, so index 2 is the drawing name, 3 the
                    // length, 5 the height and 7 the sill height.
                    string[] spliter = rrt.Split('|');
                    ceq = spliter[1];
                    nbloco = spliter[2];
                    espc = spliter[3];
                    prof = spliter[5];
                    alt = spliter[7];
                    Double par = Double.Parse(prof);
                    Double pae = Double.Parse(espc);
                    // The catalogue's sill height replaces the one stored on the line and sets the
                    // model's insertion z.
                    ah = Double.Parse(alt);
                    gPoint objInsercao = new gPoint();
                    objInsercao.x = Linha.StartPoint.x;
                    objInsercao.y = Linha.StartPoint.y;
                    objInsercao.z = ah;
                    double EscalaX = 1;
                    double EscalaY = 1;
                    double EscalaZ = 1;
                    vdColor vdc = new vdColor();
                    // The model is rotated to the line's direction, taken from start point to end
                    // point.
                    double angdg = Linha.StartPoint.GetAngle(Linha.EndPoint);
                    // The model file is the drawing name plus -3D inside the 3D folder under
                    // Wcaminho.
                    string endArq = GenericoAlterar.VariaveisGlobais.Wcaminho + "3D\\" + nbloco + "-3D";
                    VariaveisGlobais.InserirDesenho(endArq, doc, objInsercao, false, false, false, angdg, false, "mobil_3d", vdc, EscalaX, EscalaY, EscalaZ);
                }
            }
            if (tipoPorJan == "PORTA" && ladoline == "L1")
            {
                double dof = Double.Parse(AlturaPorta);
                double dddc = Double.Parse(ComprimentoPorta);
                string PorTab = RetornaDadosTab("PORTA", dvj, dvp, refe);
                if (refe != "Vao" && PorTab != " ")
                {
                    string[] spliter = PorTab.Split('|');
                    ceq = spliter[1];
                    nbloco = spliter[2];
                    espc = spliter[3];
                    prof = spliter[5];
                    Double par = Double.Parse(prof);
                    Double pae = Double.Parse(espc);
                    gPoint objInsercao = new gPoint();
                    // Unlike the window, no z is set here, so the door model sits at the new
                    // point's default z.
                    objInsercao.x = Linha.StartPoint.x;
                    objInsercao.y = Linha.StartPoint.y;
                    double EscalaX = 1;
                    double EscalaY = 1;
                    double EscalaZ = 1;
                    vdColor vdc = new vdColor();
                    double angdg = Linha.StartPoint.GetAngle(Linha.EndPoint);
                    string endArq = GenericoAlterar.VariaveisGlobais.Wcaminho + "3D\\" + nbloco + "-3D";
                    VariaveisGlobais.InserirDesenho(endArq, doc, objInsercao, false, false, false, angdg, false, "mobil_3d", vdc, EscalaX, EscalaY, EscalaZ);
                }
            }
            vdP.Invalidate();
            doc.Redraw(true);
        }

        /// <summary>
        /// Each Retorna method opens its own connection, runs one query, closes the connection and
        /// returns the DataSet the query produced.
        /// </summary>
        public DataSet RetornaRegistroFormatos()
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            String Sql = "SELECT * from gen_formatos;";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }
        public DataSet Retorna_Registro_corte_parametro()
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            String Sql = "SELECT DISTINCT usuario from gen_corte_parametro";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }

        public DataSet Retorna_Registro_arq_porta()
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            // ucase makes the match on tipo ignore case, so porta and Porta are found as well.
            String Sql = "select * from arq_janela_porta where ucase(tipo)  = 'PORTA'";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }



        public DataSet Retorna_Registro_arq_janela()
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            String Sql = "select * from arq_janela_porta where ucase(tipo)  = 'JANELA'";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }


        public DataSet Retorna_Registro_corte_parametro2(String Perfil_corte)
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            String Sql;
            String empresa = "ZENBERO";
            // A null profile becomes an empty string, and each single quote is doubled so it stays
            // inside the SQL literal, turning a'b into a''b.
            String perfilSeguro = (Perfil_corte ?? "").Replace("'", "''");
            Sql = "select * from gen_corte_parametro WHERE CONTROLE = '" + empresa + "' and usuario = '" + perfilSeguro + "'";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }
        public DataSet Retorna_Registro_gond_perfil()
        {
            DataSet dsf = new DataSet();
            AcessoDados zalrinex = new AcessoDados();
            zalrinex.AbreConexao();
            String Sql = "SELECT * from gond_perfil";
            dsf = zalrinex.RetornaDataSet(Sql);
            zalrinex.FechaConexao();
            return dsf;
        }
        /// <summary>
        /// Needs at least one point in Pontos. Distance is measured in 2D, so z is ignored, and the
        /// strict comparison keeps the earliest of equally near points.
        /// </summary>
        public gPoint RetornaPontoMaisProximo(gPoint pontoReferencia, gPoints Pontos)
        {
            gPoint ptbase = Pontos[0];
            foreach (gPoint pt in Pontos)
            {
                if (pontoReferencia.Distance2D(pt) < pontoReferencia.Distance2D(ptbase))
                {
                    ptbase = pt;
                }
            }
            return ptbase;
        }
        /// <summary>
        /// Returns a single space when the reference is Vao, when qfaz is neither JANELA nor PORTA,
        /// or when no row's descricao equals the fourth argument; otherwise it returns eight fields
        /// joined by a pipe.
        /// </summary>
        public string RetornaDadosTab(String qfaz, DataView dvj, DataView dvp, String tipoPorJan)
        {
            string retorno = " ";
            String tabej = tipoPorJan;
            string desenho = " ";
            string compri = " ";
            string espelh1 = " ";
            string altura = " ";
            string espelh2 = " ";
            string descri = " ";
            string quefaz = qfaz;
            string qtemp = " ";
            string busca = " ";
            string peitoril = " ";


            if (tipoPorJan != "Vao")
            {
                string flag = "N";
                //JANELA
                if (quefaz == "JANELA")
                {
                    // The loop does not stop at a match, so when several rows share a description
                    // the last one wins.
                    for (int i = 0; i < dvj.Count; i++)
                    {
                        descri = (dvj[i]["descricao"]).ToString();
                        busca = tabej;
                        if (descri == busca)
                        {
                            desenho = (dvj[i]["desenho"]).ToString();
                            compri = (dvj[i]["medida_comprimento"]).ToString();
                            espelh1 = (dvj[i]["espelhar_1"]).ToString();
                            altura = (dvj[i]["medida_altura"]).ToString();
                            espelh2 = (dvj[i]["espelhar_2"]).ToString();
                            peitoril = (dvj[i]["Altura_peitoril"]).ToString();
                            flag = "S";
                        }
                    }
                }
                if (quefaz == "PORTA")
                {
                    for (int i = 0; i < dvp.Count; i++)
                    {
                        qtemp = (dvp[i]["descricao"]).ToString();
                        busca = tabej;
                        if (qtemp == busca)
                        {
                            desenho = (dvp[i]["desenho"]).ToString();
                            compri = (dvp[i]["medida_comprimento"]).ToString();
                            espelh1 = (dvp[i]["espelhar_1"]).ToString();
                            altura = (dvp[i]["medida_altura"]).ToString();
                            espelh2 = (dvp[i]["espelhar_2"]).ToString();
                            peitoril = (dvp[i]["Altura_peitoril"]).ToString();
                            flag = "S";
                        }
                    }
                }
                if (flag == "S")
                {
                    // Example: JANELA, reference J1 and drawing JAN1 give JANELA|J1|JAN1| followed
                    // by length, mirror 1, height, mirror 2 and sill.
                    retorno = quefaz + "|" + tabej + "|" + desenho + "|" + compri + "|" + espelh1 + "|" + altura + "|" + espelh2 + "|" + peitoril;
                }
            }
            return retorno;
        }
        /// <summary>
        /// Picks exactly four points, the first plus three more, to match the four corners of one
        /// 3D face. TETO lifts every point to the wall height and uses layer ZALRINEX_TETOS with
        /// colour 60. PISO keeps the picked z and uses ZALRINEX_PISOS with colour 70. Any other
        /// oqFaz draws nothing, and cancelling a pick returns without drawing.
        /// </summary>
        public void TetoPisoArquitetura(String oqFaz, String AlturaParede_)
        {
            vdDocument doc = VariaveisGlobais.DesenhoAtivo;
            // The height is parsed even for PISO, so it must be numeric text there too.
            Double AlturaParede = Double.Parse(AlturaParede_);
            gPoint P_1, P_2, P_3;
            gPoint Px1 = new gPoint();
            gPoint Px2 = new gPoint();
            gPoint Px3 = new gPoint();

            doc.Prompt("Indique os Pontos");
            // The first pick is free; later picks are made relative to the previous point.
            doc.ActionUtility.getUserPoint(out P_2);
            if (P_2 == null)
            {
                return;
            }
            if (oqFaz == "TETO")
            {
                P_2.z = AlturaParede;
            }
            // Px1 is a copy because Ptanterior starts as the very object P_2 and has its
            // coordinates overwritten in the loop; adding P_2 itself would let the first corner
            // move.
            Px1.x = P_2.x;
            Px1.y = P_2.y;
            Px1.z = P_2.z;


            Px2.x = P_2.x;
            Px2.y = P_2.y;
            Px2.z = P_2.z;

            gPoints Pontos = new gPoints();
            Pontos.Add(Px1);

            gPoint Ptanterior = new gPoint();
            Ptanterior = P_2;
            int qPontos = 0;
            bool flag1 = false;
            while (flag1 == false)
            {
                P_3 = new gPoint();
                doc.Prompt("Indique o proximo Ponto");
                // Each further pick is taken with the last point as reference.
                doc.ActionUtility.getUserRefPoint(Ptanterior, out P_3);
                if (P_3 == null)
                {
                    return;
                }
                if (oqFaz == "TETO")
                {
                    P_3.z = AlturaParede;
                }
                Pontos.Add(P_3);
                Ptanterior.x = P_3.x;
                Ptanterior.y = P_3.y;
                Ptanterior.z = P_3.z;
                qPontos = qPontos + 1;
                // The loop ends after exactly three more points, giving four corners in pick
                // order.
                if (qPontos == 3)
                {
                    flag1 = true;
                }
            }
            if (qPontos < 3)
            {
                MessageBox.Show("Deve-se selecionar  acima de 3 pontos");

                return;
            }
            // TETO and PISO differ only in the layer name and the colour text passed on.
            if (oqFaz == "TETO")
            {
                gerar3dFaceArquitetura(Pontos, "ZALRINEX_TETOS", "60");
            }
            if (oqFaz == "PISO")
            {
                gerar3dFaceArquitetura(Pontos, "ZALRINEX_PISOS", "70");
            }

        }
    }        
}
