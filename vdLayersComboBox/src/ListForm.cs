/*
 * A borderless popup list that replaces the combo's native drop-down. It lists every non-deleted
 * layer of the document, with freeze, lock and pen-color columns. The owning vdLayersCombo calls
 * SetDoc first and ShowPopupForm later, and the form reads and writes that combo's mShowingLayer,
 * mIsShowingActiveLayer and mgripset fields. Showing and hiding both run on 50 ms timer ticks. A
 * click on a row's name either makes that layer active or moves the selected figures onto it,
 * depending on the combo's mode, while clicks on the icon columns toggle Frozen or Lock.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using VectorDraw.Professional.vdObjects;
using VectorDraw.Professional.vdPrimaries;

namespace vdLayersComboBox
{
    internal partial class ListForm : Form
    {
        /// <summary>
        /// Set on the tick that shows the form and cleared on the tick that hides it; isFormVisible
        /// requires it together with Visible.
        /// </summary>
        bool isShown;
        vdDocument mDoc;
        vdLayersCombo mLayersCombo;
        /// <summary>
        /// Updated on every selection change; MouseUp puts the selection back to it when a frozen
        /// layer is clicked.
        /// </summary>
        int mPreviousSelected;
        /// <summary>
        /// Height computed by FillLayers and applied again once the form is visible.
        /// </summary>
        int mFormsHeight;
        /// <summary>
        /// Cap on the number of rows the form's height allows for.
        /// </summary>
        internal int mMaxNumberOfLayersShown = 8;

        internal ListForm()
        {
            InitializeComponent();
            MainlistBox.SelectedValueChanged += new EventHandler(MainlistBox_SelectedValueChanged);
            MainlistBox.DrawItem += new DrawItemEventHandler(MainlistBox_DrawItem);
            MainlistBox.LostFocus += new EventHandler(MainlistBox_LostFocus);
        }

        #region formspecific
        /// <summary>
        /// Rebuilds the list from mDoc.Layers and selects the row whose name matches the layer the
        /// combo shows; nothing happens before SetDoc supplies a document.
        /// </summary>
        internal void FillLayers()
        {
            if (mDoc == null)
                return;
            String LayerName = "";

            if (mLayersCombo.mShowingLayer != null)
                LayerName = mLayersCombo.mShowingLayer.Name;

            int found = -1;
            int nofadded = 0;
            MainlistBox.Items.Clear();
            foreach (vdLayer pLayer in mDoc.Layers)
            {
                if (pLayer.Deleted)
                    continue;
                MainlistBox.Items.Add(pLayer);
                // found counts rows in the list, not positions in mDoc.Layers, because deleted
                // layers are skipped; if names repeat, the last match is selected.
                if (pLayer.Name == LayerName)
                    found = nofadded;
                nofadded = nofadded + 1;
            }

            if (found != -1)
                MainlistBox.SelectedIndex = found;
            else
                MainlistBox.SelectedItem = null;

            // Each row is 15 px, matching ItemHeight, plus 5 px. For example, 3 layers give a 50
            // px form, and 20 layers with the default cap of 8 stop at 125 px.
            int Height = nofadded * 15 + 5;
            int MaximumHeight = mMaxNumberOfLayersShown * 15 + 5;
            if (Height > MaximumHeight)
                Height = MaximumHeight;
            this.Height = Height;
            mFormsHeight = Height;

        }

        /// <summary>
        /// Must run before FillLayers or ShowPopupForm. The combo calls it with a null document in
        /// its constructor and again when a document is assigned.
        /// </summary>
        internal void SetDoc(vdDocument Doc, vdLayersCombo LayersCombo)
        {
            mDoc = Doc;
            mLayersCombo = LayersCombo;
        }



        #endregion

        #region maincomboevents
        /// <summary>
        /// Hit-tests the click against the columns that MainlistBox_DrawItem paints: x below 15
        /// toggles Frozen, x from 16 to 29 toggles Lock, and x above 45 picks the layer. Exactly
        /// 15, or 30 to 45 (the color swatch), does nothing. The row acted on is the list's current
        /// selection.
        /// </summary>
        private void MainlistBox_MouseUp(object sender, MouseEventArgs e)
        {
            int CurrentMousePosition = e.X;
            int CurrentIndex = MainlistBox.SelectedIndex;
            if (CurrentIndex < 0 || CurrentIndex > MainlistBox.Items.Count - 1)
                return;
            vdLayer pCurrentLayer = MainlistBox.Items[CurrentIndex] as vdLayer;
            if (CurrentMousePosition > 45)
            {
                //Check if it is frozen
                if (pCurrentLayer == null)
                    return;

                // A frozen layer cannot be picked; only the selection is restored.
                if (pCurrentLayer.Frozen)
                {
                    MainlistBox.SelectedIndex = mPreviousSelected;
                    return;
                }

                // In active-layer mode, picking another layer makes it the document's active
                // layer, looked up by name. Picking the layer that is already active changes
                // nothing, and the popup stays open.
                if (mLayersCombo.mIsShowingActiveLayer)
                    if (mDoc.ActiveLayer.Name != pCurrentLayer.Name)
                    {
                        mDoc.ActiveLayer = mDoc.Layers.FindName(pCurrentLayer.Name);
                        mLayersCombo.mShowingLayer = mDoc.ActiveLayer;
                        mLayersCombo.mIsShowingActiveLayer = true;
                        mLayersCombo.FillActiveLayer();
                        MainlistBox.SelectedIndex = CurrentIndex;
                        this.Hide();
                        // Processes pending window messages so the popup disappears before the
                        // handler goes on.
                        Application.DoEvents();
                    }

                // In selection mode, the popup is hidden first, then every figure in mgripset is
                // moved onto the picked layer and redrawn. The branch above sets
                // mIsShowingActiveLayer to true, so at most one of the two branches runs per
                // click.
                if (!mLayersCombo.mIsShowingActiveLayer)
                {
                    MainlistBox.SelectedIndex = CurrentIndex;
                    this.Hide();
                    Application.DoEvents();
                    foreach (vdFigure fig in mLayersCombo.mgripset)
                    {
                        fig.Layer = pCurrentLayer;
                        fig.Invalidate();
                    }
                    mLayersCombo.mShowingLayer = pCurrentLayer;
                    mLayersCombo.mIsShowingActiveLayer = false;
                    mLayersCombo.FillActiveLayer();
                }
            }
            else
            {
                // The name comparison stops the active layer from being frozen here.
                if (CurrentMousePosition < 15 && pCurrentLayer.Name != mDoc.ActiveLayer.Name)
                {
                    pCurrentLayer.Frozen = !pCurrentLayer.Frozen;
                    MainlistBox.Refresh();
                    mLayersCombo.FillActiveLayer();
                }
                if (CurrentMousePosition > 15 && CurrentMousePosition < 30)
                {
                    pCurrentLayer.Lock = !pCurrentLayer.Lock;
                    MainlistBox.Refresh();
                    mLayersCombo.FillActiveLayer();
                }
            }
        }

        /// <summary>
        /// Draws one row in fixed columns: the freeze or thaw icon at x 0, the lock icon at x 15, a
        /// 10 by 10 pen-color swatch at x 30, and the name from x 46. The layer the combo shows
        /// gets a blue band from x 46 with white text, and frozen layers get light gray text.
        /// </summary>
        private void MainlistBox_DrawItem(object sender, DrawItemEventArgs e)
        {
            // Index is -1 when there is no item to draw.
            if (e.Index < 0)
                return;
            vdLayer pLayer = MainlistBox.Items[e.Index] as vdLayer;
            System.Drawing.Brush itemcolor = System.Drawing.Brushes.Black;


            if (mLayersCombo.mShowingLayer != null && pLayer.Name == mLayersCombo.mShowingLayer.Name)
            {
                e.Graphics.FillRectangle(mSelectedColor, new Rectangle(e.Bounds.Location.X + 46, e.Bounds.Location.Y,
                                                                      e.Bounds.Width, e.Bounds.Height));
                itemcolor = System.Drawing.Brushes.White;
            }
            else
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
            e.Graphics.DrawRectangle(new Pen(System.Drawing.Brushes.Black), colorrectangle);
            Rectangle rec1 = new Rectangle(e.Bounds.Left + 46, e.Bounds.Top, e.Bounds.Width - 46, e.Bounds.Height);
            String LayerName = pLayer.Name;
            int Width = rec1.Width;
            // Names wider than the text area are shortened using the combo's mNumberofChars, which
            // the combo measures from its own width. With 20 it keeps the first 12 characters,
            // then "...", then the last 4; with 10 or fewer it keeps 3 characters and "...".
            float sizeofcurrentstring = e.Graphics.MeasureString(LayerName, mFont).Width;
            if (sizeofcurrentstring > Width)
            {
                if (mLayersCombo.mNumberofChars > 10)
                    LayerName = LayerName.Substring(0, mLayersCombo.mNumberofChars - 8) + "..." + LayerName.Substring(LayerName.Length - 4, 4);
                else
                    LayerName = LayerName.Substring(0, 3) + "...";
            }
            e.Graphics.DrawString(LayerName, mFont, itemcolor, rec1);
        }

        private void MainlistBox_SelectedValueChanged(object sender, EventArgs e)
        {
            mPreviousSelected = MainlistBox.SelectedIndex;
        }
        #endregion

        #region popupformfunctions
        /// <summary>
        /// True only between the show tick and the hide tick, while the form is actually on screen.
        /// </summary>
        internal bool isFormVisible()
        {
            return isShown && this.Visible;
        }

        /// <summary>
        /// Showing is deferred to mShowTimer. The first tick fills and shows the form, and the next
        /// tick finds it visible and turns the timer off.
        /// </summary>
        internal void ShowPopupForm()
        {
            mShowTimer.Interval = mInterval;
            mShowTimer.Tick += new EventHandler(mTimer_Tick);
            mShowTimer.Enabled = true;
        }

        /// <summary>
        /// Losing focus starts the hide timer, whose first tick hides the form; a form that is not
        /// showing is left alone.
        /// </summary>
        private void MainlistBox_LostFocus(object sender, EventArgs e)
        {
            if (isFormVisible())
            {
                mHideTimer.Interval = mInterval;
                mHideTimer.Tick += new EventHandler(mHideTimer_Tick);
                mHideTimer.Enabled = true;
            }
        }

        /// <summary>
        /// Places the popup 20 px below the combo's top-left in screen coordinates, or directly
        /// above the combo if it would reach past ApplicationsMainForm's bottom. Example: with the
        /// combo at screen y 700, a 125 px popup and the main form's bottom at 800, 720 + 125 = 845
        /// exceeds 800, so the popup goes to y 575.
        /// </summary>
        private System.Drawing.Point CalculateFormInsertionPoint()
        {
            Point defpoint = mLayersCombo.PointToScreen(new Point(0, 20));
            if (mLayersCombo.mMainForm == null)
                return defpoint;
            int mainformbottomy = mLayersCombo.mMainForm.Location.Y + mLayersCombo.mMainForm.Height;
            if (defpoint.Y + this.Height > mainformbottomy)
            {
                return mLayersCombo.PointToScreen(new Point(0, -this.Height));
            }
            return defpoint;
        }

        /// <summary>
        /// The list is filled before positioning because the above-or-below choice depends on the
        /// height FillLayers sets. The native drop-down is closed so only this form shows, and the
        /// list gets focus so a later loss of focus hides the form.
        /// </summary>
        void mTimer_Tick(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                mShowTimer.Enabled = false;
                return;
            }
            FillLayers();
            Location = (CalculateFormInsertionPoint());
            this.Width = mLayersCombo.Width;
            TopMost = true;
            BringToFront();
            mLayersCombo.MaincomboBox.DroppedDown = false;
            Visible = true;
            Height = mFormsHeight;
            MainlistBox.Focus();
            isShown = true;
        }

        /// <summary>
        /// The timer disables itself so each LostFocus hides the form once.
        /// </summary>
        void mHideTimer_Tick(object sender, EventArgs e)
        {
            mHideTimer.Enabled = false;
            Hide();
            isShown = false;
            mLayersCombo.MaincomboBox.DroppedDown = false;
        }
        #endregion

        /// <summary>
        /// Both timers run at mInterval, 50 ms, set each time they are started.
        /// </summary>
        private System.Windows.Forms.Timer mShowTimer = new System.Windows.Forms.Timer();
        private System.Windows.Forms.Timer mHideTimer = new System.Windows.Forms.Timer();
        Brush mSelectedColor = System.Drawing.Brushes.Blue;
        Brush mCannotSelect = System.Drawing.Brushes.LightGray;
        Int32 mInterval = 50;
        private static Font mFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
    }
}
