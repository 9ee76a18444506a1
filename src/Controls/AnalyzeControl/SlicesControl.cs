/*
 * A grid control that lists the slices held in a SliceControlDataModel, lets the user add, move,
 * pin, plot and delete them, and reports its own height to a resizable layout host. The model's
 * Slices collection is the grid's data source. Header clicks and editor buttons either call the
 * model or open menus through SlicesMenuHandler, and typing a new price moves the slice. Row count
 * changes recompute MinimumSize from the grid's real view height and raise Changed. A batch,
 * started directly or through the model's OnBatchRowChange event, postpones that work until
 * EndBatchRowChange, which resizes and notifies once.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using EvleLin.Properties;
using EvleLin.Controls.RealPositionsControl;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OrderEntryControls;

namespace EvleLin.Controls.AnalyzeSlicesControl {

    public partial class SlicesControl : XtraUserControl, IXtraResizableControl {
        /// <summary>
        /// Owns the slice rows shown in the grid; it is created once in the constructor and its
        /// Slices list stays bound as the data source.
        /// </summary>
        private readonly SliceControlDataModel _model;

        private readonly SlicesMenuHandler _menuHandler;
        /// <summary>
        /// While true, RaiseChanged and the row-count resize are skipped, so a bulk change costs
        /// one resize and one Changed event instead of one per row.
        /// </summary>
        private bool _batchRowChange;
        /// <summary>
        /// Price base code passed to the formatter factory and to the increment calculation; only
        /// the BaseCode setter reapplies it to colPrice.
        /// </summary>
        private short _priceBaseCode = 109;
        /// <summary>
        /// Read only when the price editor opens, so a new value takes effect on the next edit
        /// rather than in an editor already showing.
        /// </summary>
        private double _minMove = 0.01;


        public SliceControlDataModel Model => _model;

        /// <summary>
        /// Setting this rebuilds colPrice's formatter right away and throws if the column's editor
        /// is not a RepositoryItemPriceSpinEdit.
        /// </summary>
        public short BaseCode {
            get { return _priceBaseCode; }
            set {
                _priceBaseCode = value;
                ConfigurePriceColumn(colPrice, _priceBaseCode);
            }
        }

        public double MinMove {
            get { return _minMove; }
            set {
                _minMove = value;
            }
        }
        /// <summary>
        /// Write-only; one NumericFormatProvider supplies the same format string to all five greek
        /// columns.
        /// </summary>
        public int GreeksDecimals {
            set {
                SetGreekDecimals(value);
            }
        }
        public SlicesControl() {
            InitializeComponent();

            _model = new SliceControlDataModel();
            gridControl1.DataSource = Model.Slices;
            
            // The model can switch batch mode on and off itself, so its bulk operations also
            // collapse into a single resize.
            _model.OnBatchRowChange += _model_OnBatchRowChange;

            gridView1.RowCountChanged += GridView1_RowCountChanged;

            gridView1.CellValueChanging += GridView1_CellValueChanging;
            gridView1.CellValueChanged += GridView1_CellValueChanged;
            gridView1.MouseDown += GridView1_MouseDown;

            gridView1.ShowingEditor += GridView1_ShowingEditor;
            gridView1.RowCellStyle += GridView1_RowCellStyle;
            gridView1.CustomColumnDisplayText += GridView1_CustomColumnDisplayText;
            gridView1.CustomDrawEmptyForeground += GridView1_CustomDrawEmptyForeground;

            ri_beDelete.ButtonClick += Ri_beDelete_ButtonClick;

            // set heading to bold
            colAdd.AppearanceHeader.Font = new Font(colAdd.AppearanceHeader.Font, FontStyle.Bold | FontStyle.Underline);
            colPinned.AppearanceHeader.Font = new Font(colAdd.AppearanceHeader.Font, FontStyle.Bold | FontStyle.Underline);
            colPlot.AppearanceHeader.Font = new Font(colAdd.AppearanceHeader.Font, FontStyle.Bold | FontStyle.Underline);

            // The down-arrow images mark the Plot and Pinned headers, whose clicks open menus in
            // GridView1_MouseDown instead of acting on the column.
            colPlot.Image = AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.DownArrow);
            colPlot.ImageAlignment = StringAlignment.Far;

            colPinned.Image = AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(Properties.Resources.DownArrow);
            colPinned.ImageAlignment = StringAlignment.Far;

            _menuHandler = new SlicesMenuHandler(this);

            ri_bePinned.ButtonClick += Ri_bePinned_ButtonClick;

            CreateHeaderDeleteAllButton();
        }

        /// <summary>
        /// Shown when the grid has no rows. The hint uses a font 4 points larger and the fore color
        /// at alpha 127 of 255, about half transparent, centred in the empty area.
        /// </summary>
        private void GridView1_CustomDrawEmptyForeground(object sender, CustomDrawEventArgs e) {
            var sf = new StringFormat {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            var font = new Font(e.Appearance.Font.FontFamily, e.Appearance.Font.Size + 4.0f);
            var b = new SolidBrush(Color.FromArgb(127, e.Appearance.ForeColor));

            e.Graphics.DrawString("Click on the Add or Pinned to add slices.", font, b, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
        }

        /// <summary>
        /// Only for the theo P/L column on rows whose NE flag is set: the text is rebuilt from
        /// row.PnL and gets a trailing star, so 1234.5 shows as "1,234.50 *".
        /// </summary>
        private void GridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e) {
            if (e.Column == colTheoPL) {
                GridView view = sender as GridView;
                int rowHandle = view.GetRowHandle(e.ListSourceRowIndex);
                if (!view.IsValidRowHandle(rowHandle))
                    return;
                ISliceDataRow row = view.GetRow(rowHandle) as ISliceDataRow;
                if (row != null && row.NE) {
                    e.DisplayText = row.PnL.ToString("#,0.00") + " *";
                }
            }
        }

        /// <summary>
        /// MinSize and MaxSize both return MinimumSize, so the layout host keeps the control at
        /// exactly the height GetPreferredHeight computed.
        /// </summary>
        public bool IsCaptionVisible => false;

        public Size MinSize => MinimumSize;

        public Size MaxSize => MinimumSize;

        public event EventHandler Changed;

        /// <summary>
        /// Does nothing during a batch; EndBatchRowChange raises the event once at the end instead.
        /// </summary>
        protected void RaiseChanged() {
            if (_batchRowChange) return;
            if (Changed != null) {
                Changed(this, EventArgs.Empty);
            }
        }

        public void BeginBatchRowChange() {
            _batchRowChange = true;
        }

        /// <summary>
        /// The flag must be cleared before RaiseChanged, because RaiseChanged returns early while
        /// it is still set.
        /// </summary>
        public void EndBatchRowChange() {
            _batchRowChange = false;
            MinimumSize = new Size(0, this.GetPreferredHeight());
            RaiseChanged();
        }

        /// <summary>
        /// Measures the full height the view wants by giving it an unbounded rectangle. When there
        /// are no rows, two row-font heights are added so the hint text fits, and one extra pixel
        /// is added in all cases.
        /// </summary>
        public int GetPreferredHeight() {
            var vi = gridView1.GetViewInfo() as GridViewInfo;

            gridControl1.BeginUpdate();
            var h = vi.CalcRealViewHeight(new Rectangle(0, 0, int.MaxValue, int.MaxValue), true);
            gridControl1.EndUpdate();

            if (gridView1.RowCount == 0) {
                h += gridView1.Appearance.Row.FontHeight * 2;
            }

            return h + 1;
        }

        /// <summary>
        /// Places a delete glyph button in the colRemove header, giving that column a remove-all
        /// action next to its per-row delete buttons.
        /// </summary>
        private void CreateHeaderDeleteAllButton() {
            var cb = new EditorButton(ButtonPredefines.Glyph) {Image = AnalyzerInterface.ColorHelper.MakeTransparentByTopLeft(EvleLin.Properties.Resources.Delete)};
            var hb = new ColumnHeaderButton(colRemove, cb);
            hb.ButtonClick += deleteAllButton_ButtonClick;
        }

        /// <summary>
        /// Asks for confirmation only when slices exist. The removal is wrapped in a batch so the
        /// row-count events it causes don't resize the control row by row.
        /// </summary>
        private void deleteAllButton_ButtonClick(object sender, ButtonPressedEventArgs e) {
            if (!(gridControl1.FocusedView is GridView)) return;
            if (Model.Slices.Count > 0 && XtraMessageBox.Show("Delete All Slices ?", "Delete All", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes) {
                BeginBatchRowChange();
                Model.RemoveAllSlices();
                EndBatchRowChange();
            }
        }

        /// <summary>
        /// Colours the Plot cell text with the model's colour for the row's PlotID. Color.Empty
        /// means no colour is assigned, so the default appearance stays.
        /// </summary>
        private void GridView1_RowCellStyle(object sender, RowCellStyleEventArgs e) {
            if (e.Column == colPlot) {
                GridView view = sender as GridView;
                if (view == null)
                    return;
                ISliceDataRow row = view.GetRow(e.RowHandle) as ISliceDataRow;
                if (row == null)
                    return;
                Color c = Model.GetPlotColor(row.PlotID);
                if (c != Color.Empty) {
                    e.Appearance.ForeColor = c;
                }
            }
        }

        private void _model_OnBatchRowChange(object sender, bool batch) {
            if (batch) {
                BeginBatchRowChange();
            } else {
                EndBatchRowChange();
            }
        }

        /// <summary>
        /// The increment is set just before the price editor opens, so the spin step matches the
        /// focused row's underlying price.
        /// </summary>
        private void GridView1_ShowingEditor(object sender, CancelEventArgs e) {
            GridView view = sender as GridView;
            if (view.FocusedColumn == colPrice) {
                SetPriceIncrement(view, view.FocusedRowHandle);
            }
        }

        /// <summary>
        /// MinValue zero stops the spin editor and the display formatter from going below zero.
        /// </summary>
        private RepositoryItem ConfigurePriceColumn(GridColumn col, short baseCode) {
            IPriceFormatter formatter = FormattersFactory.GetPriceFormatterMinus(baseCode);
            formatter.MinValue = decimal.Zero;

            RepositoryItemPriceSpinEdit priceEdit = col.ColumnEdit as RepositoryItemPriceSpinEdit;
            if (priceEdit == null)
                throw new Exception("Column must have PriceSpinEdit assigned");

            priceEdit.Formatter = formatter;
            col.DisplayFormat.FormatType = FormatType.Custom;
            col.DisplayFormat.Format = formatter as IFormatProvider;
            col.DisplayFormat.FormatString = formatter.FormatString;

            return ri_priceSpin;
        }

        /// <summary>
        /// If the handle resolves to no slice row, the previous increment is left unchanged.
        /// </summary>
        private void SetPriceIncrement(GridView view, int rowHandle) {
            ISliceDataRow row = view.GetRow(rowHandle) as ISliceDataRow;
            if (row == null)
                return;

            ri_priceSpin.Increment = Convert.ToDecimal(MathHelper.GetPriceIncFromMinMove(MinMove, (char)BaseCode, row.UPrice));
        }
        private void SetGreekDecimals(int digits) {
            NumericFormatProvider nfp = new NumericFormatProvider(digits, true);
            colDelta.DisplayFormat.FormatString = nfp.Format;
            colGamma.DisplayFormat.FormatString = nfp.Format;
            colTheta.DisplayFormat.FormatString = nfp.Format;
            colVega.DisplayFormat.FormatString = nfp.Format;
            colRho.DisplayFormat.FormatString = nfp.Format;
        }

        /// <summary>
        /// Opens the pinned menu just below the button editor for the focused row, then closes the
        /// editor so the cell leaves edit mode.
        /// </summary>
        private void Ri_bePinned_ButtonClick(object sender, ButtonPressedEventArgs e) {
            ButtonEdit ed = sender as ButtonEdit;
            if (ed != null) {
                int prh = gridView1.FocusedRowHandle;
                Point loc = new Point(ed.Location.X, ed.Location.Y + ed.Height);
                _menuHandler.ShowPinnedSliceMenu(gridControl1, loc, prh);
                gridView1.CloseEditor();
            }
        }

        /// <summary>
        /// Only header hits are handled. A click focuses the column; Add creates a slice, and Plot
        /// or Pinned open their menus under the header's bounds. Setting Handled stops the grid's
        /// default handling of that header click.
        /// </summary>
        private void GridView1_MouseDown(object sender, MouseEventArgs e) {
            GridView view = sender as GridView;
            GridHitInfo hi = view.CalcHitInfo(e.Location);
            if (hi.HitTest == GridHitTest.Column) {
                view.FocusedColumn = hi.Column;
                if (hi.Column == colAdd) {
                    Model.AddSlice();
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                } else if (hi.Column == colPlot) {
                    Rectangle r = ((gridView1.GetViewInfo() as GridViewInfo).ColumnsInfo[hi.Column]).Bounds;
                    _menuHandler.ShowAllPlotMenu(gridControl1, new Point(r.X, r.Y + r.Height));
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
                if (hi.Column == colPinned) {
                    Rectangle r = ((gridView1.GetViewInfo() as GridViewInfo).ColumnsInfo[hi.Column]).Bounds;
                    _menuHandler.ShowAllPinnedMenu(gridControl1, new Point(r.X, r.Y + r.Height));
                    DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                }
            }

        }

        /// <summary>
        /// Fires on every change while editing, not only on commit, so the model moves the slice as
        /// the spin value changes.
        /// </summary>
        private void GridView1_CellValueChanging(object sender, CellValueChangedEventArgs e) {
            if (e.Column == colPrice) {
                Model.MoveSlice(e.RowHandle, Convert.ToDouble(e.Value));
            }
        }

        private void GridView1_CellValueChanged(object sender, CellValueChangedEventArgs e) {
        }

        /// <summary>
        /// Removes the focused row; the model's row-count change then drives the resize through
        /// GridView1_RowCountChanged.
        /// </summary>
        private void Ri_beDelete_ButtonClick(object sender, ButtonPressedEventArgs e) {
            GridView view = gridControl1.FocusedView as GridView;
            if (view == null)
                return;
            Model.RemoveSlice(view.FocusedRowHandle);
        }

        /// <summary>
        /// Single adds and removals resize right away; during a batch this is skipped and
        /// EndBatchRowChange does it once.
        /// </summary>
        private void GridView1_RowCountChanged(object sender, EventArgs e) {
            if (!_batchRowChange) {
                MinimumSize = new Size(0, this.GetPreferredHeight());
                RaiseChanged();
            }
        }
    }


}
