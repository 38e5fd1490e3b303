/*
 * A single-item combo box that shows one layer with its freeze, lock and color state, and opens
 * the ListForm popup instead of its own list. Assigning LayersDocument unhooks the previous
 * document and hooks the new one: it finds or creates the selection named VDGRIPSET_ plus the
 * active layout and viewport handles, then follows document, layout and selection events.
 * mShowingLayer is the document's active layer or the selected figures' common layer, and null
 * when those figures sit on different layers. mIsShowingActiveLayer tells which mode holds, and
 * ListForm reads and changes both fields.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdCollections;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace vdLayersComboBox
{
    /// <summary>
    ///  Combo box control for vdLayers
    /// </summary>
    public partial class vdLayersCombo : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Count of characters that fill the name area at the current width. 0 means not yet
        /// measured, and MaincomboBox_Resize resets it. ListForm reads it too when shortening
        /// names.
        /// </summary>
        internal int mNumberofChars = 0;
        private VectorDraw.Professional.vdObjects.vdDocument mDoc = null;
        /// <summary>
        /// The popup, created once in the constructor and reused for every drop-down.
        /// </summary>
        private ListForm frm;
        private static Font mFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);

        /// <summary>
        /// The form whose bottom edge decides whether the popup opens below or above the combo;
        /// when it is null, the popup always opens below.
        /// </summary>
        internal Form mMainForm;
        /// <summary>
        /// True while the combo follows the document's active layer, false while it shows the
        /// selected figures' layer.
        /// </summary>
        internal bool mIsShowingActiveLayer = true;
        internal vdLayer mShowingLayer;

        /// <summary>
        /// Selection for the active layout and viewport; its add and remove events decide the shown
        /// layer.
        /// </summary>
        internal vdSelection mgripset;

        public vdLayersCombo()
        {
            InitializeComponent();
            // Overrides the designer's OwnerDrawVariable. The native list is cut to 1 px because
            // MaincomboBox_DropDown opens ListForm instead.
            MaincomboBox.DrawMode = DrawMode.OwnerDrawFixed;
            MaincomboBox.DropDownHeight = 1;

            frm = new ListForm();
            // mDoc is still null here, so the popup gets a document only when LayersDocument is
            // set.
            frm.SetDoc(mDoc, this);
            frm.FormBorderStyle = FormBorderStyle.None;
            frm.ShowInTaskbar = false;
            frm.Location = this.PointToScreen(new Point(0, 18));
            frm.Width = this.Width;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(vdLayersCombo));
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.MaincomboBox = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Black;
            this.imageList1.Images.SetKeyName(0, "thaw.bmp");
            this.imageList1.Images.SetKeyName(1, "freeze.bmp");
            this.imageList1.Images.SetKeyName(2, "unlock.bmp");
            this.imageList1.Images.SetKeyName(3, "lock.bmp");
            // 
            // MaincomboBox
            // 
            this.MaincomboBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MaincomboBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawVariable;
            this.MaincomboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.MaincomboBox.Location = new System.Drawing.Point(0, 0);
            this.MaincomboBox.Name = "MaincomboBox";
            this.MaincomboBox.Size = new System.Drawing.Size(189, 21);
            this.MaincomboBox.TabIndex = 0;
            this.MaincomboBox.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.MaincomboBox_DrawItem);
            this.MaincomboBox.Resize += new System.EventHandler(this.MaincomboBox_Resize);
            // 
            // vdLayersCombo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.MaincomboBox);
            this.MaximumSize = new System.Drawing.Size(300, 21);
            this.MinimumSize = new System.Drawing.Size(100, 21);
            this.Name = "vdLayersCombo";
            this.Size = new System.Drawing.Size(189, 21);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Drawing.Brush mSelectedColor = System.Drawing.Brushes.Blue;
        private System.Drawing.Brush mCannotSelect = System.Drawing.Brushes.LightGray;

        /// <summary>
        /// Detaches every handler that OnInitialize attached, on the document, the combo and the
        /// current selection. Reassigning LayersDocument, even to the same document, therefore adds
        /// no duplicate handlers.
        /// </summary>
        private void OnUnitialize(vdDocument doc)
        {
            if (doc == null)
                return;
            doc.OnAfterAddItem -= new vdDocument.AfterAddItemEventHandler(doc_OnAfterAddItem);
            doc.OnAfterModifyObject -= new vdDocument.AfterModifyObjectEventHandler(doc_OnAfterModifyObject);
            doc.ActionLayoutActivated -= new vdDocument.ActionLayoutActivatedEventHandler(doc_ActionLayoutActivated);
            MaincomboBox.DropDown -= new EventHandler(MaincomboBox_DropDown);
            if (mgripset != null)
            {
                mgripset.OnAddItem -= new AddItemEventHandler(mgripset_OnAddItem);
                mgripset.OnRemoveItem -= new RemoveItemEventHandler(mgripset_OnRemoveItem);
                mgripset.OnRemoveAllItems -= new RemoveAllItemsEventHandler(mgripset_OnRemoveAllItems);
            }
        }

        /// <summary>
        /// Joins the active layout's handle with its active viewport's handle, when there is one,
        /// so each layout and viewport pair gets its own selection, created if the document lacks
        /// it. The combo starts in active-layer mode, and the popup is given the document and
        /// filled before the selection's events are hooked.
        /// </summary>
        private void OnInitialize(vdDocument doc)
        {
            if (doc == null)
                return;
            string name = "VDGRIPSET_" + doc.ActiveLayOut.Handle.ToStringValue() +
                          (doc.ActiveLayOut.ActiveViewPort != null ? doc.ActiveLayOut.ActiveViewPort.Handle.ToStringValue() : "");
            mgripset = doc.ActiveLayOut.Document.Selections.FindName(name);
            if (mgripset == null)
            {
                mgripset = doc.ActiveLayOut.Document.Selections.Add(name);
            }
            mIsShowingActiveLayer = true;
            mShowingLayer = doc.ActiveLayer;
            FillActiveLayer();
            doc.OnAfterAddItem += new vdDocument.AfterAddItemEventHandler(doc_OnAfterAddItem);
            doc.OnAfterModifyObject += new vdDocument.AfterModifyObjectEventHandler(doc_OnAfterModifyObject);
            // This handler is removed again in OnUnitialize, along with the others.
            doc.ActionLayoutActivated += new vdDocument.ActionLayoutActivatedEventHandler(doc_ActionLayoutActivated);
            MaincomboBox.DropDown += new EventHandler(MaincomboBox_DropDown);
            frm.SetDoc(doc, this);
            frm.FillLayers();

            mgripset.OnAddItem += new AddItemEventHandler(mgripset_OnAddItem);
            mgripset.OnRemoveItem += new RemoveItemEventHandler(mgripset_OnRemoveItem);
            mgripset.OnRemoveAllItems += new RemoveAllItemsEventHandler(mgripset_OnRemoveAllItems);
        }

        /// <summary>
        /// Moves the three selection handlers to the selection for the activated layout, named the
        /// same way as in OnInitialize; the shown layer is left as it was.
        /// </summary>
        void doc_ActionLayoutActivated(object sender, vdLayout deactivated, vdLayout activated)
        {
            if (mgripset != null)
            {
                mgripset.OnAddItem -= new AddItemEventHandler(mgripset_OnAddItem);
                mgripset.OnRemoveItem -= new RemoveItemEventHandler(mgripset_OnRemoveItem);
                mgripset.OnRemoveAllItems -= new RemoveAllItemsEventHandler(mgripset_OnRemoveAllItems);
            }

            string name = "VDGRIPSET_" + activated.Handle.ToStringValue() +
                          (activated.ActiveViewPort != null ? activated.ActiveViewPort.Handle.ToStringValue() : "");
            
            mgripset = activated.Document.Selections.FindName(name);
            if (mgripset == null)
            {
                mgripset = activated.Document.Selections.Add(name);
            }

            mgripset.OnAddItem += new AddItemEventHandler(mgripset_OnAddItem);
            mgripset.OnRemoveItem += new RemoveItemEventHandler(mgripset_OnRemoveItem);
            mgripset.OnRemoveAllItems += new RemoveAllItemsEventHandler(mgripset_OnRemoveAllItems);
        }

        /// <summary>
        /// Clearing the selection returns the combo to the active layer.
        /// </summary>
        void mgripset_OnRemoveAllItems(object sender)
        {
            mIsShowingActiveLayer = true;
            mShowingLayer = mDoc.ActiveLayer;
            FillActiveLayer();
        }

        /// <summary>
        /// Recomputes the shown layer from what the selection holds. An empty selection changes
        /// nothing, and mixed layers show a blank entry while leaving the mode flag as it was. A
        /// single shared layer is shown, with mIsShowingActiveLayer cleared.
        /// </summary>
        void mgripset_OnRemoveItem(object sender, object item)
        {
            vdLayer mFirsLayer = null;
            if (mgripset.Count > 0)
            {
                mFirsLayer = mgripset[0].Layer;
            }
            else
                return;
            foreach (vdFigure pFig in mgripset)
            {
                if (!pFig.Layer.Equals(mFirsLayer))
                {
                    mShowingLayer = null;
                    FillActiveLayer();
                    return;
                }
            }
            mShowingLayer = mFirsLayer;
            FillActiveLayer();
            mIsShowingActiveLayer = false;
        }

        /// <summary>
        /// The added figure's layer is compared with the layer of each figure in the selection. One
        /// mismatch shows a blank entry; otherwise that layer is shown in selection mode. Items
        /// that are not figures are ignored.
        /// </summary>
        void mgripset_OnAddItem(object sender, object item, ref bool cancel)
        {
            vdFigure fig = item as vdFigure;
            if (fig == null)
                return;
            vdLayer pLayer = fig.Layer;
            foreach (vdFigure pFig in mgripset)
            {
                if (!pFig.Layer.Equals(pLayer))
                {
                    mShowingLayer = null;
                    FillActiveLayer();
                    return;
                }
            }
            mShowingLayer = pLayer;
            FillActiveLayer();
            mIsShowingActiveLayer = false;
        }



        #region public
        /// <summary>
        /// Setting null only detaches the previous document, because OnInitialize returns early on
        /// null.
        /// </summary>
        public vdDocument LayersDocument
        {
            get { return mDoc; }
            set
            {
                OnUnitialize(mDoc);
                mDoc = value;
                OnInitialize(mDoc);
            }
        }

        public Form ApplicationsMainForm
        {
            get { return mMainForm; }
            set { mMainForm = value; }
        }

        /// <summary>
        /// The popup is refilled so its height follows the new cap.
        /// </summary>
        public int MaxNumberOfLayersShown
        {
            get { return frm.mMaxNumberOfLayersShown; }
            set
            {
                frm.mMaxNumberOfLayersShown = value;
                frm.FillLayers();
            }
        }

        /// <summary>
        /// Keeps exactly one item at index 0, the shown layer or an empty string, so there is
        /// always something to draw. It returns early when that layer is already the item; an
        /// empty-string item never equals null, so it is cleared and re-added each call.
        /// </summary>
        public void FillActiveLayer()
        {
            if (MaincomboBox.Items.Count > 0 && MaincomboBox.Items[0].Equals(mShowingLayer))
                return;
            MaincomboBox.Items.Clear();
            if (mShowingLayer != null)
            {
                MaincomboBox.Items.Add(mShowingLayer);
            }
            else
                MaincomboBox.Items.Add("");
            MaincomboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// An ActiveLayer change moves the shown layer only in active-layer mode, and then
        /// refreshes both the combo and the popup.
        /// </summary>
        void doc_OnAfterModifyObject(object sender, string propertyname)
        {
            if (propertyname == "ActiveLayer")
            {
                if (mIsShowingActiveLayer)
                    mShowingLayer = mDoc.ActiveLayer;
                FillActiveLayer();
                frm.FillLayers();
                return;
            }
            vdFigure pFigure = sender as vdFigure;
            // A Layer change on any figure, selected or not, switches the combo to that figure's
            // layer in selection mode.
            if (pFigure != null)
                if (propertyname == "Layer")
                {
                    mShowingLayer = pFigure.Layer;
                    mIsShowingActiveLayer = false;
                    FillActiveLayer();
                }
            vdLayer pLayer = sender as vdLayer;
            if (pLayer == null)
                return;
            if (propertyname == "Lock" || propertyname == "Frozen" || propertyname == "PenColor")
            {
                FillActiveLayer();
                return;
            }
            // Only the popup is refilled; FillLayers drops deleted layers from it.
            if (propertyname == "Deleted")
            {
                frm.FillLayers();
                return;
            }


        }

        /// <summary>
        /// Any added object refills the popup, so new layers appear in it.
        /// </summary>
        void doc_OnAfterAddItem(object obj)
        {
            frm.FillLayers();
        }

        #endregion
        #region maincomboboxrelatedfunctions
        /// <summary>
        /// Only item 0 is drawn, and the empty-string placeholder draws nothing. The columns match
        /// ListForm's rows. A name wider than the area from x 46 is shortened; for example, with
        /// mNumberofChars at 16 it keeps 8 leading characters, "...", and the last 4.
        /// </summary>
        private void MaincomboBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            if (e.Index != 0)
                return;
            vdLayer pLayer = MaincomboBox.Items[e.Index] as vdLayer;
            if (pLayer == null)
                return;
            System.Drawing.Brush itemcolor = System.Drawing.Brushes.Black;
            System.Drawing.Pen pen = new System.Drawing.Pen(itemcolor);

            e.Graphics.FillRectangle(System.Drawing.Brushes.White, new Rectangle(e.Bounds.Location.X, e.Bounds.Location.Y,
                                                                                 e.Bounds.Width, e.Bounds.Height));

            if (pLayer.Frozen)
            {
                e.Graphics.DrawImage(imageList1.Images[1], new Point(e.Bounds.Left, e.Bounds.Top));
                itemcolor = mCannotSelect;
            }
            else
            {
                e.Graphics.DrawImage(imageList1.Images[0], new Point(e.Bounds.Left, e.Bounds.Top));
            }
            if (pLayer.Lock)
            {
                e.Graphics.DrawImage(imageList1.Images[3], new Point(e.Bounds.Left + 15, e.Bounds.Top));
            }
            else
            {
                e.Graphics.DrawImage(imageList1.Images[2], new Point(e.Bounds.Left + 15, e.Bounds.Top));
            }

            System.Drawing.Brush colorbrush = new System.Drawing.SolidBrush(pLayer.PenColor.AsSystemColor());

            Rectangle colorrectangle = new Rectangle(e.Bounds.Left + 30, e.Bounds.Top + 2, 10, 10);

            e.Graphics.FillRectangle(colorbrush, colorrectangle);
            e.Graphics.DrawRectangle(pen, colorrectangle);
            Rectangle rec1 = new Rectangle(e.Bounds.Left + 46, e.Bounds.Top, e.Bounds.Width - 46, e.Bounds.Height);
            CalculateNumberofChars(e.Graphics);
            String LayerName = pLayer.Name;
            int Width = rec1.Width;
            float sizeofcurrentstring = e.Graphics.MeasureString(LayerName, mFont).Width;
            if (sizeofcurrentstring > Width)
            {
                if (mNumberofChars > 10)
                    LayerName = LayerName.Substring(0, mNumberofChars - 8) + "..." + LayerName.Substring(LayerName.Length - 4, 4);
                else
                    LayerName = LayerName.Substring(0, 3) + "...";
            }
            e.Graphics.DrawString(LayerName, mFont, itemcolor, rec1);
        }

        /// <summary>
        /// Grows a string of "a" characters until it is wider than the combo width minus 76 px (46
        /// for the name offset plus 30 spare) and caches that count. At the designer's 189 px the
        /// limit is 113 px. If 100 characters still fit, the count stays 0 and is measured again on
        /// the next draw.
        /// </summary>
        private void CalculateNumberofChars(System.Drawing.Graphics graphics)
        {
            if (mNumberofChars != 0)
                return;
            String layername = "";
            int nofchar = 0;
            for (int i = 0; i < 100; i++)
            {
                layername = layername + "a";
                nofchar = nofchar + 1;
                if (MaincomboBox.Width - 46 - 30 < graphics.MeasureString(layername, mFont).Width)
                {
                    mNumberofChars = nofchar;
                    return;
                }
            }

        }

        /// <summary>
        /// Clearing the cached count makes the next draw measure at the new width.
        /// </summary>
        private void MaincomboBox_Resize(object sender, EventArgs e)
        {
            mNumberofChars = 0;
            // Widths under 120 px are raised to 120, and this pass returns before the popup's
            // width is synced.
            if (this.Width < 120)
            {
                this.Width = 120;
                return;
            }
            // frm is created only after InitializeComponent, so a resize raised during that call
            // finds it null.
            if (frm != null)
                frm.Width = this.Width;
        }


        #endregion

        #region maincomboboxevents
        /// <summary>
        /// Opens the popup in place of the 1 px native list; while the popup is showing, further
        /// drop-down events are ignored.
        /// </summary>
        private void MaincomboBox_DropDown(object sender, EventArgs e)
        {
            if (!frm.isFormVisible())
            {
                FillActiveLayer();
                frm.ShowPopupForm();
            }
        }
        #endregion
    }
}
