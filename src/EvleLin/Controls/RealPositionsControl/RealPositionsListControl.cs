/*
 * A WinForms user control that shows real positions in a DevExpress master-detail grid.
 * SpreadsView lists rows of PositionsControlDataSet.Positions, and LegsView is the template for
 * each position's legs, reached through the "Positions_Legs" relation. The constructor builds a
 * RealPositionsViewModel over both views and the data set and wires the grid events. Initialize
 * must then be called to create the master and detail column managers. Custom summaries keep
 * running totals in shared fields between the grid's Start, Calculate and Finalize phases. Layout
 * save and restore run through both column managers while view-model events are blocked, and the
 * detail file name is derived from the master's.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using DevExpress.XtraGrid.Columns;
using AnalyzerInterface;
using AnalyzerInterface.Analytics;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using EvleLin.Properties;
using EvleLin.Utils;
using SortOrder = DevExpress.Data.ColumnSortOrder;

namespace EvleLin.Controls.RealPositionsControl
{
    /// <summary>
    /// Members such as ProcessBestFit, the header button and the action-button handlers use
    /// ViewModel.ColumnManager directly, so they expect Initialize to have run first.
    /// </summary>
    public class RealPositionsListControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Created once in the constructor from the two views and posDataSet. It holds the column
        /// manager, the indicator calculators, the connection state and the batch-update flag that
        /// the handlers below read.
        /// </summary>
        public readonly RealPositionsViewModel ViewModel;
        /// <summary>
        /// Created only outside design mode, over SpreadsView.
        /// </summary>
        private CustomFilterPopupHelper _filterPopup;
        /// <summary>
        /// Backing value for BetaWeightingSymbol. A null or empty value gives the plain
        /// "Subtotals:" footer label.
        /// </summary>
        private string _betaSymbol;
        /// <summary>
        /// Leg symbol of the focused leg row in whichever detail view last took focus, or null. The
        /// row indicator marks every matching leg in any expanded position, because this one field
        /// is shared by all detail views.
        /// </summary>
        private string sFocusedRowSymbol;
        /// <summary>
        /// Running total shared by every SpreadsView custom summary item; each item's Start phase
        /// resets it before its rows are added. It holds a decimal, or a string once a non-numeric
        /// cell has been met, and Finalize copies it into the item's total.
        /// </summary>
        private object customSum;
        /// <summary>
        /// Accumulator for LegsView custom summaries. It is reset at Start, but only the ITMAmount
        /// item reads it at Finalize.
        /// </summary>
        private decimal customLegSum;
        /// <summary>
        /// Detail-level column manager built in CreateColumnManager; the layout methods restore and
        /// save the legs layout through it.
        /// </summary>
        private RealPositionsContolLegColumnManager _legColumnManager;

        /// <summary>
        /// Hidden from the designer's property grid. Setting the value goes through SetBetaSymbol,
        /// which also rebuilds the footer label and the Delta caption.
        /// </summary>
        [Browsable(false)]
        public string BetaWeightingSymbol 
        {
            get { return _betaSymbol; }
            set 
            {
                SetBetaSymbol(value);
            }
        }

        /// <summary>
        /// Passes through to the master column manager. Before Initialize the getter returns
        /// IntPtr.Zero.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            private get
            {
                return ((ViewModel.ColumnManager != null)? ViewModel.ColumnManager.AppWindowHandle : IntPtr.Zero);
            }
            set
            {
                // Before Initialize there is no column manager, so the value is dropped rather
                // than kept for later.
                if (ViewModel.ColumnManager != null && (ViewModel.ColumnManager != null))
                {
                    ViewModel.ColumnManager.AppWindowHandle = value;
                }
            }
        }

        /// <summary>
        /// Shows the settings menu owned by the master column manager at pt relative to ctl; does
        /// nothing before Initialize.
        /// </summary>
        public void ShowControlSettingsMenu(Point pt, Control ctl)
        {
            if (ViewModel.ColumnManager != null)
                ViewModel.ColumnManager.GridCustomization.ShowControlSettingsMenu(pt, ctl);
        }

        /// <summary>
        /// Label painted at the left of the SpreadsView footer. It stays empty until
        /// FormatFooterText first runs, which happens when BetaWeightingSymbol is set.
        /// </summary>
        private string _footerText = "";

        /// <summary>
        /// InitializeComponent must run first, because it creates the views and the data set that
        /// the view model is built from.
        /// </summary>
        public RealPositionsListControl()
        {     
            InitializeComponent();
            ViewModel = new RealPositionsViewModel(SpreadsView, LegsView,posDataSet);
            // Best-fit width calculation looks at no more than the first 20 rows.
            SpreadsView.BestFitMaxRowCount = 20;
            SetFormats();

            if (DesignMode)
                return;

            // UseFont must be turned on, or the bold font set on the appearance is not applied
            // over the skin default.
            SpreadsView.Appearance.HeaderPanel.Font = new Font(SpreadsView.Appearance.HeaderPanel.Font, SpreadsView.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            SpreadsView.Appearance.HeaderPanel.Options.UseFont = true;
            SpreadsView.Appearance.FooterPanel.Font = new Font(SpreadsView.Appearance.FooterPanel.Font, SpreadsView.Appearance.FooterPanel.Font.Style | FontStyle.Bold);
            SpreadsView.Appearance.FooterPanel.Options.UseFont = true;
            _filterPopup = new CustomFilterPopupHelper(SpreadsView);
            // Master view handlers cover cell styling, spread-type display text, custom summaries,
            // footer painting, the secondary sort key and blocking the summary menu.
            SpreadsView.RowCellStyle += SpreadsView_RowCellStyle;
            SpreadsView.CustomColumnDisplayText += SpreadsView_CustomColumnDisplayText;
            SpreadsView.CustomSummaryCalculate += SpreadsView_CustomSummaryCalculate;
            SpreadsView.CustomDrawFooterCell += SpreadsView_CustomDrawFooterCell;
            SpreadsView.CustomDrawRowFooterCell += SpreadsView_CustomDrawRowFooterCell;
            SpreadsView.EndSorting += SpreadsView_EndSorting;
            SpreadsView.CustomDrawFooter += SpreadsView_CustomDrawFooter;
            SpreadsView.PopupMenuShowing += SpreadsView_PopupMenuShowing;

            // Detail views are cloned from LegsView as a pattern, so these handlers take the real
            // detail view from sender rather than from the LegsView field.
            LegsView.ShowingEditor += LegsView_ShowingEditor;
            LegsView.RowCellStyle += LegsView_RowCellStyle;
            LegsView.CustomDrawCell += LegsView_CustomDrawCell;
            LegsView.CustomDrawRowIndicator += LegsView_CustomDrawRowIndicator;
            LegsView.FocusedRowChanged += LegsView_FocusedRowChanged;
            LegsView.CustomSummaryCalculate += LegsView_CustomSummaryCalculate;
            // Records the focused leg's symbol when focus moves into a different detail view.
            gridControl1.FocusedViewChanged += gridControl1_FocusedViewChanged;

            // Group summaries are drawn under their own columns inside the group row, and
            // SpreadsView_CustomDrawGroupRowCell then colours and bolds them.
            this.SpreadsView.OptionsBehavior.AlignGroupSummaryInGroupRow = DefaultBoolean.True;

            this.SpreadsView.CustomDrawGroupRowCell += new RowGroupRowCellEventHandler(SpreadsView_CustomDrawGroupRowCell);

            // Column changes on SpreadsView reach SpreadsView_ColumnChanged, which rebuilds the
            // caption only for colDelta.
            this.SpreadsView.ColumnChanged += SpreadsView_ColumnChanged;
            // Every quantity edit in any leg view is checked by the view model before it is
            // accepted.
            ri_colQTY.EditValueChanging += ri_colQTY_EditValueChanging;
            this.ri_bePosAction.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.bePosAction_ButtonClick);

            this.ri_beLegAction.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.beLegAction_ButtonClick);
            CreateHeaderAllActionButton();
        }

        /// <summary>
        /// Only a change to colDelta rebuilds its caption from the indicator bound to its current
        /// FieldName.
        /// </summary>
        void SpreadsView_ColumnChanged(object sender, EventArgs e)
        {
            if(sender == colDelta)
                SetDeltaColumnCaption();
        }

        /// <summary>
        /// The symbol must be stored before FormatFooterText runs, since that method reads
        /// _betaSymbol to build the label.
        /// </summary>
        private void SetBetaSymbol(string symbol)
        {
            _betaSymbol = symbol;
            FormatFooterText();
            this.SetDeltaColumnCaption();
        }

        /// <summary>
        /// Looks up the calculator's indicator for colDelta's field ("PosDeltaBW" in the designer).
        /// An empty caption leaves the column's current caption. With UseCaptionForeColor the text
        /// is wrapped in an HTML colour tag, which shows because SpreadsView has
        /// AllowHtmlDrawHeaders on; Color.Red, for example, gives
        /// "&lt;color=Red&gt;...&lt;/color&gt;". The calculator is refreshed whenever it exists,
        /// even if no indicator was found.
        /// </summary>
        void SetDeltaColumnCaption()
        {
            if (ViewModel != null && ViewModel.SpreadDataCalculator != null)
            {
                HandlerBase titleHandler = ViewModel.SpreadDataCalculator.GetIndicator(colDelta.FieldName);
                if (titleHandler != null)
                {
                    string title = titleHandler.Caption;
                    {
                        if (!string.IsNullOrEmpty(title))
                        {
                            if (titleHandler.UseCaptionForeColor)
                            {
                                colDelta.Caption = string.Format("<color={0}>{1}</color>",
                                        System.Drawing.ColorTranslator.ToHtml(titleHandler.CaptionForeColor),
                                        titleHandler.Caption);
                            }
                            else
                            {
                                colDelta.Caption = title;
                            }
                        }
                    }
                }

                ViewModel.SpreadDataCalculator.Refresh(false);
            }
        }

        /// <summary>
        /// For the P/L summaries, a value of zero or less uses DownColor and a positive value uses
        /// UpColor. A non-decimal value, such as an "N/A" string, returns early, so it keeps the
        /// default colour and also skips the bold font that every other summary cell gets.
        /// </summary>
        void SpreadsView_CustomDrawGroupRowCell(object sender, RowGroupRowCellEventArgs e)
        {
            if (e.SummaryItem.FieldName == "OpenPL" || e.SummaryItem.FieldName == "EstClosingPL")
            {
                object val = e.Value;
                if (!(val is decimal))
                    return;
                decimal dVal = Convert.ToDecimal(val);
                if (dVal <= decimal.Zero)
                    e.Appearance.ForeColor = Constants.DownColor;
                else if (dVal > decimal.Zero)
                    e.Appearance.ForeColor = Constants.UpColor;
            }

            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
        }

        /// <summary>
        /// Adds colVisiblePosition as an ascending tie-breaker when SortInfo holds exactly one
        /// entry. Grouping columns count as SortInfo entries. After the addition the count is 2, so
        /// a later EndSorting does not add the key again.
        /// </summary>
        void SpreadsView_EndSorting(object sender, EventArgs e)
        {
            if (SpreadsView.SortInfo.Count == 1)
            {
                SpreadsView.SortInfo.AddRange(new GridColumnSortInfo[] { new GridColumnSortInfo(colVisiblePosition, SortOrder.Ascending) });
            }
        }

        /// <summary>
        /// Must run after construction. The layout methods return early, and other members fail,
        /// while ColumnManager is still null.
        /// </summary>
        public void Initialize()
        {
            CreateColumnManager();
            ViewModel.Initialize();
            //Workaround to force FriendlyName to be saved
            object oData = gridControl1.DataSource;
            gridControl1.DataSource = null;
            gridControl1.DataSource = oData;
        }

        /// <summary>
        /// The master and detail managers each get their own RealPositionMenuHandler bound to their
        /// own view. The master one becomes ViewModel.ColumnManager, and the detail one stays in
        /// _legColumnManager.
        /// </summary>
        private void CreateColumnManager()
        {
            ViewModel.ColumnManager = new RealPositionsContolColumnManager(SpreadsView, new RealPositionMenuHandler(SpreadsView, ViewModel, HelpConstants.ActivePanelEnum.RealPos), ViewModel.SpreadDataCalculator, ViewModel.PositionsDataSet.Positions);

            // Make sure text will fit into the columns
            ViewModel.ColumnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colSPREADTYPE, 2.5));
            ViewModel.ColumnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colDTE, 0.5));
            ViewModel.ColumnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colACCOUNT, 1.5));
            _legColumnManager = new RealPositionsContolLegColumnManager(LegsView, new RealPositionMenuHandler(LegsView, ViewModel, HelpConstants.ActivePanelEnum.RealPos), ViewModel.LegDataCalculator, ViewModel.PositionsDataSet.Legs);
        }

        #region RealPosition menu
        /// <summary>
        /// A position row copies all of its leg symbols joined with commas, such as "A,B". A leg
        /// row copies its own symbol. An invalid handle, a handle with no data row (such as a group
        /// row) or a position with no legs leaves the clipboard untouched.
        /// </summary>
        public void CopySymbolToClipboard(GridView View, int RowHandle)
        {
            if ((View == null) || !View.IsValidRowHandle(RowHandle))
                return;

            int rowHandle = RowHandle;
            string strSymbols = "";
            DataRow currRow = View.GetDataRow(rowHandle);

            if (currRow==null) 
                return;
            
                if (currRow is PositionsControlDataSet.PositionsRow)
                {
                    string[] arrSymbols = ViewModel.PositionsDataSet.GetPositionLegRows(currRow).Select(lr => lr.LegSymbol).ToArray();
                    if (arrSymbols.Length == 0)
                        return;
                    strSymbols = string.Join(",", arrSymbols);
                }
                else if (currRow is PositionsControlDataSet.LegsRow)
                {
                    strSymbols = ((PositionsControlDataSet.LegsRow)currRow).LegSymbol;
                }
            Clipboard.SetText(strSymbols);
        }

        public void ProcessClearSort(GridView view, GridColumn column)
        {
            view.ClearSorting();
        }

        public void ProcessBestFit()
        {
            ViewModel.ColumnManager.SetColumnsWidth();
        }

        /// <summary>
        /// The column is looked up by FieldName in the target view, so a column object from another
        /// view maps to the matching column of view. All earlier sort entries are replaced. On the
        /// master view, EndSorting then appends the colVisiblePosition tie-breaker.
        /// </summary>
        public void ProcessSort(GridView view, GridColumn column, SortOrder sortOrder)
        {
            view.SortInfo.ClearAndAddRange(new GridColumnSortInfo[]{
                    new GridColumnSortInfo(view.Columns[column.FieldName], sortOrder)
                });
        }

        /// <summary>
        /// A GroupIndex of -1 means the column is not grouped, so this call toggles grouping by
        /// that column.
        /// </summary>
        public void ProcessGroup(GridView view, GridColumn column)
        {
            if (column.GroupIndex == -1)
                column.Group();
            else
                column.UnGroup();
        }

        /// <summary>
        /// Toggles the group panel, which the designer sets hidden on SpreadsView.
        /// </summary>
        public void ProcessGroupByBox(GridView view, GridColumn column)
        {
            bool oldValue = view.OptionsView.ShowGroupPanel;
            view.OptionsView.ShowGroupPanel = !oldValue;
        }
        #endregion Real position menu
        #region Events handlers
        /// <summary>
        /// A collapsed master row shows its Description in the spread-type cell. An expanded row
        /// keeps the normal display text of the SPREADTYPE value.
        /// </summary>
        private void SpreadsView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.Column.FieldName == ViewModel.PositionsDataSet.Positions.SPREADTYPEColumn.ColumnName)
            {
                int rowHandle = view.GetRowHandle(e.ListSourceRowIndex);
                if (!SpreadsView.IsValidRowHandle(rowHandle))
                    return;
                PositionsControlDataSet.PositionsRow currRow = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
                if (!view.GetMasterRowExpanded(rowHandle))
                    e.DisplayText = currRow.Description;
            }
        }

        /// <summary>
        /// The action column is never restyled. When disconnected, cells are shaded by 0.1 and the
        /// method stops, so neither side colours nor NVP colours apply. When connected, cells get a
        /// 0.05 shade, a bold font, a side colour on the spread-type cell and any colours carried
        /// by an NVP value.
        /// </summary>
        protected virtual void SpreadsView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            if (e.Column.FieldName == this.colPosAction.FieldName)
                return;

            GridView view = sender as GridView;
            if (view == null)
                return;

            if (!ViewModel.Connected)
            {
                e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, 0.1f);
                e.Appearance.ForeColor = ColorHelper.Shade(e.Appearance.ForeColor, 0.1f);
                return;
            }
            else
            {
                e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, 0.05f);
                e.Appearance.ForeColor = ColorHelper.Shade(e.Appearance.ForeColor, 0.05f);
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
            }

            // The spread type is coloured by the row's Side: BTO and BTC use BuyColor, STO and STC
            // use SellColor, and any other value keeps the shaded colour.
            if (e.Column.Name == colSPREADTYPE.Name)
            {
                object val = view.GetRowCellValue(e.RowHandle, ViewModel.PositionsDataSet.Positions.SideColumn.ColumnName);
                if (val != null && val != DBNull.Value)
                {
                    if ((Side)val == Side.BTO || (Side)val == Side.BTC)
                        e.Appearance.ForeColor = Constants.BuyColor;
                    else if ((Side)val == Side.STO || (Side)val == Side.STC)
                        e.Appearance.ForeColor = Constants.SellColor;
                }
            }

            // An NVP cell value carries its own colours. Where it does not ask for one, the Use
            // flag is cleared so the skin default applies instead of the shaded colour.
            NVP nvp = e.CellValue as NVP;
            if (nvp != null)
            {
                if (nvp.UseBackColor)
                    e.Appearance.BackColor = nvp.BackColor;
                else
                    e.Appearance.Options.UseBackColor = false;
                if (nvp.UseForeColor)
                    e.Appearance.ForeColor = nvp.ForeColor;
                else
                    e.Appearance.Options.UseForeColor = false;
            }
        }

        /// <summary>
        /// Only the SIDE cell of real leg rows is styled. UNDEFINED is shaded by 0.2, buy sides are
        /// blended towards BuyColor and sell sides towards SellColor with factor 0.4, and DBNull is
        /// left alone.
        /// </summary>
        protected virtual void LegsView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            // Data row check
            if (!(view.GetDataRow(e.RowHandle) is PositionsControlDataSet.LegsRow))
                return;

            if (e.Column.FieldName == colSIDE.FieldName)
            {
                object valSide = view.GetRowCellValue(e.RowHandle, e.Column);
                if (DBNull.Value.Equals(valSide))
                    return;
                Side nSide = (Side)valSide;
                switch (nSide)
                {
                    case Side.UNDEFINED:
                        e.Appearance.BackColor = ColorHelper.Shade(e.Appearance.BackColor, 0.2f);
                        break;
                    case Side.BTO:
                    case Side.BTC:
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.BuyColor, 0.4f);
                        break;
                    case Side.STO:
                    case Side.STC:
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.SellColor, 0.4f);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// ShowButtonMode is ShowOnlyInEditor, so editable cells would show no button until opened;
        /// this handler draws the button on every cell the view model calls editable.
        /// </summary>
        protected virtual void LegsView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            GridView view = sender as GridView;
            if (ViewModel.IsCellEditable(view, e.RowHandle, e.Column))
            {
                GridCellDrawHelper.DrawEditorButton(e);
            }

        }

        /// <summary>
        /// An empty string passes through so the text can be cleared while typing. Any other value
        /// is converted to an int and checked by the view model against the focused row, and Cancel
        /// rejects the change. The focused view is used because this repository item is shared by
        /// every detail clone.
        /// </summary>
        protected virtual void ri_colQTY_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (e.NewValue is string && (string)e.NewValue == string.Empty)
                return;

            GridView view = gridControl1.FocusedView as GridView;
            e.Cancel = !ViewModel.CanAllowQuantityValue(view, view.FocusedRowHandle, Convert.ToInt32(e.NewValue));
        }

        /// <summary>
        /// Uses the same IsCellEditable test as LegsView_CustomDrawCell, so editors open only in
        /// cells that are drawn with a button.
        /// </summary>
        protected virtual void LegsView_ShowingEditor(object sender, CancelEventArgs e)
        {
            GridView view = sender as GridView;
            if (!ViewModel.IsCellEditable(view, view.FocusedRowHandle, view.FocusedColumn))
            {
                e.Cancel = true;
                return;
            }
        }

        /// <summary>
        /// Group footer cells with empty text are left unpainted.
        /// </summary>
        protected virtual void SpreadsView_CustomDrawRowFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.DisplayText == string.Empty)
            {
                e.Handled = true;
            }
        }

        /// <summary>
        /// Footer cells with empty text skip default painting. The P/L totals are coloured with the
        /// same rule as group rows, where zero counts as down.
        /// </summary>
        protected virtual void SpreadsView_CustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            if (e.Info.DisplayText == string.Empty)
            {
                e.Handled = true;
            }

            if (e.Column.FieldName == "OpenPL" || e.Column.FieldName == "EstClosingPL")
            {
                object val = e.Info.Value;
                if (!(val is decimal))
                    return;
                decimal dVal = Convert.ToDecimal(val);
                if (dVal <= decimal.Zero)
                    e.Appearance.ForeColor = Constants.DownColor;
                else if (dVal > decimal.Zero)
                    e.Appearance.ForeColor = Constants.UpColor;
            }
            
        }

        /// <summary>
        /// The footer's right-click summary menu never appears, so the designer's custom summary
        /// types stay as set.
        /// </summary>
        protected virtual void SpreadsView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == DevExpress.XtraGrid.Views.Grid.GridMenuType.Summary)
                e.Allow = false;
        }

        /// <summary>
        /// Runs even in design mode. At run time it replaces the designer's expiration format with
        /// Constants.ExpirationFormat on the column and on both formats of the editor.
        /// </summary>
        private void SetFormats()
        {
            colEXPIRATION.DisplayFormat.FormatString = Constants.ExpirationFormat;
            ri_icbEXPIRATION.DisplayFormat.FormatString = Constants.ExpirationFormat;
            ri_icbEXPIRATION.EditFormat.FormatString = Constants.ExpirationFormat;
            this.ri_colQTY.Mask.EditMask = "N00";
        }
        #endregion Events handlers
        /// <summary>
        /// With symbol "XYZ" the label becomes "Weighted (XYZ) Subtotals:". Invalidate repaints the
        /// footer so the new text shows at once.
        /// </summary>
        private void FormatFooterText()
        {
            if (string.IsNullOrEmpty(_betaSymbol))
                _footerText = "Subtotals:";
            else
                _footerText = string.Format("Weighted ({0}) Subtotals:", _betaSymbol);
            SpreadsView.Invalidate();
        }

        /// <summary>
        /// The default footer is painted first, then the label is drawn 4 px from the left and
        /// centred vertically. For example, a footer 18 px high with text 13 px high gives a top
        /// offset of (18-13)/2 = 2 px. Handled stops a second default paint.
        /// </summary>
        private void SpreadsView_CustomDrawFooter(object sender, RowObjectCustomDrawEventArgs e)
        {
            e.Painter.DrawObject(e.Info);
            Font font = new Font(e.Appearance.Font, FontStyle.Bold);
            Brush brush = new SolidBrush(e.Appearance.ForeColor);
            var height = (int)e.Graphics.MeasureString(_footerText, font).Height;
            e.Graphics.DrawString(_footerText, font, brush, new Point(e.Bounds.X + 4, e.Bounds.Y + (e.Bounds.Height - height) / 2));
            e.Handled = true;
        }

        /// <summary>
        /// Builds the custom totals and group subtotals of SpreadsView in the shared customSum
        /// field across the Start, Calculate and Finalize phases.
        /// </summary>
        private void SpreadsView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            GridSummaryItem item = e.Item as GridSummaryItem;
            if (item == null)
                return;


            object value;
            // During a batch update nothing is recalculated. At Finalize a group summary reuses
            // the value the view already holds, unless that value is null, and a total summary
            // reuses the item's current SummaryValue.
            if (ViewModel.InBatchUpdate)
            {
                if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
                {
                    if (e.IsGroupSummary)
                    {
                        GridView detailsView = sender as GridView;
                        value = detailsView.GetGroupSummaryValue(e.GroupRowHandle, item as GridGroupSummaryItem);

                        if(value!=null)
                            e.TotalValue = value;
                    }
                    else
                    {
                        value = ((GridSummaryItem)e.Item).SummaryValue;
                        e.TotalValue = value;
                    }
                    
                }
                return;
            }

            // Missing or hidden columns get no custom value, so their summaries stay at the grid
            // default.
            GridView view = sender as GridView;
            GridColumn column = view.Columns.ColumnByFieldName(item.FieldName);
            if (column == null)
                return;

            if (!column.Visible)
                return;

            string fieldName = item.FieldName;
            // PosDeltaBW starts as "N/A" so a group with no numeric delta shows that text. Every
            // other field starts at zero.
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                if (fieldName == "PosDeltaBW")
                    customSum = "N/A";
                else
                    customSum = Decimal.Zero;
            }
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                switch (fieldName)
                {
                    // A non-NaN double is added while the sum is still a decimal. A string value
                    // replaces the sum. Anything else, including NaN, null or a double after a
                    // string, gives "N/A". For example, 1.5 and 2.0 give 3.5, while 1.5 and NaN
                    // give "N/A".
                    case "OpenPL":
                    case "EstClosingPL":
                    case "TradeCost":
                    case "EstClosingCost":
                    case "PosTheta":
                    case "PosGamma":
                    case "PosVega":
                        if (e.FieldValue is NVP && ((NVP)e.FieldValue).Value is double && !double.IsNaN((double)((NVP)e.FieldValue).Value) && customSum is decimal)
                        {
                            customSum = (decimal)customSum + Convert.ToDecimal(((NVP)e.FieldValue).Value);
                            break;
                        }
                        else if (e.FieldValue is NVP && ((NVP)e.FieldValue).Value is string)
                        {
                            customSum = ((NVP)e.FieldValue).Value;
                            break;
                        }
                        else
                            customSum = "N/A";
                        break;
                    // Non-numeric rows are skipped. The first numeric value swaps the starting
                    // "N/A" for zero before adding, so "N/A", 0.4 and 0.6 give 1.0, and a group
                    // with no numbers stays "N/A".
                    case "PosDeltaBW":
                        if (e.FieldValue is NVP && ((NVP)e.FieldValue).Value is double && !double.IsNaN((double)((NVP)e.FieldValue).Value))
                        {
                            if (!(customSum is decimal))
                                customSum = decimal.Zero;
                            customSum = (decimal)customSum + Convert.ToDecimal(((NVP)e.FieldValue).Value);
                        }
                        break;
                    // The total is set straight to the ITM resource text as soon as one row's ITM
                    // NVP has a non-empty value. Finalize does not touch it, so a group with no
                    // such row keeps the default.
                    case "ITM":
                        DataRowView rowView = e.Row as DataRowView;
                        if (rowView != null)
                        {
                            PositionsControlDataSet.PositionsRow row = rowView.Row as PositionsControlDataSet.PositionsRow;
                            if (row != null)
                            {
                                if (!row.IsNull("ITM"))
                                {
                                    NVP itm = row["ITM"] as NVP;
                                    if(itm.Value!=null && !string.IsNullOrEmpty(itm.Value.ToString()))
                                        e.TotalValue = Resources.ITM;
                                }
                            }
                        }
                        break;
                }
                
            }
                        
            else if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                // The additive fields simply publish whatever customSum holds after the last row.
                switch (fieldName)
                {
                    case "OpenPL":
                    case "EstClosingPL":
                    case "TradeCost":
                    case "EstClosingCost":
                    case "PosDeltaBW":
                    case "PosTheta":
                    case "PosGamma":
                    case "PosVega":
                        e.TotalValue = customSum;
                        break;
                    // The grand total is computed from the rows that pass the active filter. A
                    // group value is computed only at the underlier grouping level, from that
                    // group's own summaries.
                    case "EstClosingPLPct":
                        if (e.IsTotalSummary)
                        {
                            e.TotalValue = CalcEstClosingPLPctForAllPos();
                        }
                        else if (e.GroupLevel == colUNDERLIER.GroupIndex)
                        {
                            e.TotalValue = CalcEstClosingPLPctForGroup(e.GroupRowHandle);
                        }
                        break;
                    // UnderlyingLast is filled only at the underlier group level, and only when
                    // the FieldValue available at Finalize is an NVP holding a double.
                    case "UnderlyingLast":
                        if (e.GroupLevel == colUNDERLIER.GroupIndex && e.FieldValue is NVP && ((NVP)e.FieldValue).Value is double)
                        {
                            e.TotalValue = Convert.ToDecimal(((NVP)e.FieldValue).Value);
                        }
                        break;

                    
                }
             
            }
        }

        /// <summary>
        /// Puts a glyph button made from Resources.All1, passed through
        /// ColorHelper.MakeTransparentByTopLeft, on the colPosAction header. A click opens the
        /// header popup.
        /// </summary>
        void CreateHeaderAllActionButton()
        {
            EditorButton button = new EditorButton(ButtonPredefines.Glyph) { Image = ColorHelper.MakeTransparentByTopLeft(Resources.All1) };
            ColumnHeaderButton columnHeaderButton = new RealPositionsControl.ColumnHeaderButton(colPosAction, button);
            columnHeaderButton.ButtonClick += new ButtonPressedEventHandler(headerButton_ButtonClick);
        }

        /// <summary>
        /// The popup opens just below the header button, at its left edge, for the focused view,
        /// which may be a detail view.
        /// </summary>
        void headerButton_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridView gv = gridControl1.FocusedView as GridView;
            if (gv == null)
                return;
            Rectangle rect = (sender as ColumnHeaderButton).GetButtonRect();
            Point pt = new Point(rect.Left, rect.Top + rect.Height);
            (ViewModel.ColumnManager.GridCustomization as RealPositionMenuHandler).ShowHeaderPopup(gv, pt);
        }

        /// <summary>
        /// Locks the view, recurses into the first-relation detail view of each row, and unlocks in
        /// finally so an exception cannot leave a view locked. Rows whose detail view does not
        /// exist return null and are skipped.
        /// </summary>
        private void RecursRefreshView(GridView masterView)
        {
            masterView.BeginUpdate();
            try
            {
                for (int i = 0; i < masterView.RowCount; i++)
                {
                    GridView detailsView = masterView.GetDetailView(i, 0) as GridView;
                    if (detailsView != null)
                    {
                        RecursRefreshView(detailsView);
                    }
                }
            }
            finally
            {
                masterView.EndUpdate();
            }
        }

        /// <summary>
        /// Reacts only when focus enters a different detail view. The symbol is cleared first, so a
        /// focused non-leg row or a null symbol leaves it null. The repaint is skipped while
        /// Positions table events are blocked.
        /// </summary>
        void gridControl1_FocusedViewChanged(object sender, DevExpress.XtraGrid.ViewFocusEventArgs e)
        {
            if (e.View != null && e.View.IsDetailView && e.View != e.PreviousView)
            {
                sFocusedRowSymbol = null;
                GridView newView = e.View as GridView;
                if (newView != null)
                {
                    PositionsControlDataSet.LegsRow row = newView.GetDataRow(newView.FocusedRowHandle) as PositionsControlDataSet.LegsRow;
                    if (row != null)
                    {
                        if (!row.IsLegSymbolNull())
                        {
                            sFocusedRowSymbol = row.LegSymbol;
                        }
                    }
                }
                if (!ViewModel.PositionsDataSet.Positions.TableEvents.IsBlocked)
                    gridControl1.Invalidate();
            }
        }

        /// <summary>
        /// Handle -1 (nothing focused) clears the symbol. A non-leg row or a null symbol returns
        /// early, keeping the previous symbol and skipping the repaint.
        /// </summary>
        void LegsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            GridView currView = sender as GridView;
            if (e.FocusedRowHandle != -1)
            {
                PositionsControlDataSet.LegsRow row = currView.GetDataRow(e.FocusedRowHandle) as PositionsControlDataSet.LegsRow;
                if (row == null)
                    return;
                if (row.IsLegSymbolNull())
                    return;
                sFocusedRowSymbol = row.LegSymbol;
            }
            else
            {
                sFocusedRowSymbol = null;
            }

            if (!ViewModel.PositionsDataSet.Positions.TableEvents.IsBlocked)
                gridControl1.Invalidate();

        }

        /// <summary>
        /// The image is cleared on every paint. It is set back to index 0 only for leg rows whose
        /// Status is StatU.Unknown and whose symbol matches the focused one.
        /// </summary>
        private void LegsView_CustomDrawRowIndicator(object sender, RowIndicatorCustomDrawEventArgs e)
        {
            e.Info.ImageIndex = -1;
            if (!string.IsNullOrEmpty(sFocusedRowSymbol))
            {
                GridView view = sender as GridView;
                PositionsControlDataSet.LegsRow row = view.GetDataRow(e.RowHandle) as PositionsControlDataSet.LegsRow;
                if (row == null)
                    return;
                if (row.IsLegSymbolNull())
                    return;
                if (row.Status != StatU.Unknown)
                    return;
                    if (row.LegSymbol == sFocusedRowSymbol)
                    {
                        e.Info.ImageIndex = 0;
                    }
            }

        }

        /// <summary>
        /// The field is read from the item's Tag, which the designer sets to the field name on
        /// every LegsView summary. ITMAmount and ITMPercent values go into the same accumulator,
        /// but only ITMAmount publishes it at Finalize. An ExerciseValue string is written straight
        /// to TotalValue.
        /// </summary>
        void LegsView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            string fieldName = (e.Item as GridSummaryItem).Tag.ToString();
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Start)
            {
                this.customLegSum = 0;
                return;
            }
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Calculate)
            {
                switch (fieldName)
                {
                    case "ITMAmount":
                    case "ITMPercent":
                        if (e.FieldValue is NVP && ((NVP)e.FieldValue).Value is double)
                        {
                            this.customLegSum += Convert.ToDecimal(((NVP)e.FieldValue).Value);
                        }
                        break;
                    case "ExerciseValue":
                        if (e.FieldValue is NVP && ((NVP)e.FieldValue).Value is double)
                        {
                            this.customLegSum += Convert.ToDecimal(((NVP)e.FieldValue).Value);
                            break;
                        }
                        else if (e.FieldValue is string)
                        {
                            e.TotalValue = (string)e.FieldValue;
                            break;
                        }
                        break;
                }
            }
            if (e.SummaryProcess == DevExpress.Data.CustomSummaryProcess.Finalize)
            {
                switch (fieldName)
                {
                    case "ITMAmount":
                        e.TotalValue = this.customLegSum;
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the TradeCost and EstClosingPL summary values that the view holds for this group;
        /// non-decimal values such as "N/A" leave 0. The cost is taken as an absolute value, so
        /// -200 counts as 200. A double result is formatted, so 0.1234 becomes "12.34 %", and any
        /// other result is returned as it is.
        /// </summary>
        private object CalcEstClosingPLPctForGroup(int rowHandle)
        {
            GridView currView = SpreadsView;

            var csiCollection = currView.GetGroupSummaryValues(rowHandle);
            if (csiCollection == null)
                return 0.0;

            Double tradeCost = 0, estClosingPL = 0;
            foreach (DictionaryEntry nextKeyVal in csiCollection)
            {
                GridGroupSummaryItem item = nextKeyVal.Key as GridGroupSummaryItem;
                if (nextKeyVal.Value is decimal)
                {
                    if (item.FieldName == "TradeCost")
                    {
                        tradeCost = Math.Abs(Convert.ToDouble(nextKeyVal.Value));
                    }
                    else if (item.FieldName == "EstClosingPL")
                    {
                        estClosingPL = Convert.ToDouble(nextKeyVal.Value);
                    }
                }
            }
            object estClosingPLPct = MarketDataEngine.RealSpreadEstimatedClosingPLPercentHandler.CalculateValue(estClosingPL, tradeCost);
            return (estClosingPLPct is double ? ((double)estClosingPLPct).ToString("0.00 %") : estClosingPLPct);
        }

        /// <summary>
        /// Columns[0].View is SpreadsView itself. Rows are used only when both NVPs hold a decimal
        /// or a double. Costs are summed with their signs, so rows (50, 200) and (-20, 100) pass 30
        /// and 300 to the handler. The result is formatted as in the group case.
        /// </summary>
        private object CalcEstClosingPLPctForAllPos()
        {
            var dView = GetFilteredData(SpreadsView.Columns[0].View);

            Double tradeCost = 0, estClosingPL = 0;
            foreach (DataRowView dr in dView)
            {
                NVP isPL = dr["EstClosingPL"] as NVP;
                if (isPL == null)
                    continue;

                if (!(isPL.Value is decimal) && !(isPL.Value is double))
                    continue;

                NVP isCost = dr["TradeCost"] as NVP;
                if (isCost == null)
                    continue;

                if (!(isCost.Value is decimal) && !(isCost.Value is double))
                    continue;
                estClosingPL += Convert.ToDouble(isPL.Value);
                tradeCost += Convert.ToDouble(isCost.Value);
            }
            object estClosingPLPct = MarketDataEngine.RealSpreadEstimatedClosingPLPercentHandler.CalculateValue(estClosingPL, tradeCost);
            return (estClosingPLPct is double ? ((double)estClosingPLPct).ToString("0.00 %") : estClosingPLPct);
        }

        /// <summary>
        /// With no filter, a disabled filter or an empty expression, the grid's own DataView is
        /// returned. Otherwise a new DataView over the same table is built, with the grid's
        /// criteria turned into a DataSet RowFilter.
        /// </summary>
        private DataView GetFilteredData(ColumnView view)
        {
            if (view == null) return null;
            if (view.ActiveFilter == null || !view.ActiveFilterEnabled || view.ActiveFilter.Expression == "")
                return view.DataSource as DataView;
            return new DataView(((DataView)view.DataSource).Table) { RowFilter = DevExpress.Data.Filtering.CriteriaToWhereClauseHelper.GetDataSetWhere(view.ActiveFilterCriteria) };
        }

        #region Table column menu button

        /// <summary>
        /// Only button 0 opens the menu. Its anchor, 1 px in from the left and 2 px above the
        /// bottom of the button, goes from editor coordinates to screen coordinates and then to
        /// gridControl1 client coordinates for ShowPopup.
        /// </summary>
        private void beLegAction_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridView gv = gridControl1.FocusedView as GridView;
            if (gv == null)
                return;

            if (e.Button.Index == 0) //Show popup menu
            {
                DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
                DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs args = (edit.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo).ButtonInfoByButton(e.Button);
                Point p = new Point(args.Bounds.Left + 1, args.Bounds.Bottom - 2);
                p = edit.PointToScreen(p);
                p = gridControl1.PointToClient(p);
                (ViewModel.ColumnManager.GridCustomization as RealPositionMenuHandler).ShowPopup(gv, p);
            }
        }

        /// <summary>
        /// Same anchoring as beLegAction_ButtonClick, for the action button on position rows.
        /// </summary>
        private void bePosAction_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            GridView gv = gridControl1.FocusedView as GridView;
            if (gv == null)
                return;

            if (e.Button.Index == 0) //Show popup menu
            {
                DevExpress.XtraEditors.ButtonEdit edit = sender as DevExpress.XtraEditors.ButtonEdit;
                DevExpress.XtraEditors.Drawing.EditorButtonObjectInfoArgs args = (edit.GetViewInfo() as DevExpress.XtraEditors.ViewInfo.ButtonEditViewInfo).ButtonInfoByButton(e.Button);
                Point p = new Point(args.Bounds.Left + 1, args.Bounds.Bottom - 2);
                p = edit.PointToScreen(p);
                p = gridControl1.PointToClient(p);
                (ViewModel.ColumnManager.GridCustomization as RealPositionMenuHandler).ShowPopup(gv, p);
            }
        }

        #endregion Table column menu button

        /// <summary>
        /// View-model events stay blocked during both restores. The finally block unblocks them and
        /// best-fits the columns even if a restore throws.
        /// </summary>
        public void RestoreDefaultLayout()
        {
            if (ViewModel.ColumnManager == null)
                return;
            try
            {
                ViewModel.BlockEvents();
                ViewModel.ColumnManager.RestoreDefaultLayout();
                _legColumnManager.RestoreDefaultLayout();
            }
            finally
            {
                ViewModel.UnBlockEvents();
                ProcessBestFit();
            }
        }

        /// <summary>
        /// Writes the master layout to file and the legs layout to the derived "Detail" file, with
        /// view-model events blocked while writing.
        /// </summary>
        public void SaveLayout(string file)
        {
            if (ViewModel.ColumnManager == null)
                return;
            try
            {
                ViewModel.BlockEvents();
                ViewModel.ColumnManager.SaveLayout(file);
                if (_legColumnManager != null)
                {
                    _legColumnManager.SaveLayout(GetDetailLayoutFileName(file));
                }
            }
            finally
            {
                ViewModel.UnBlockEvents();
            }
        }

        /// <summary>
        /// The suffix goes before the extension: "pos.xml" becomes "posDetail.xml", and a name with
        /// no extension, such as "pos", becomes "posDetail".
        /// </summary>
        static string GetDetailLayoutFileName(string masterFile)
        {
            // Add detail to layout name.
            FileInfo info = new FileInfo(masterFile);
            return info.FullName.Insert(info.FullName.Length - info.Extension.Length, "Detail");
        }

        /// <summary>
        /// colPosAction's width is read before and written back after the restore, so a layout file
        /// cannot change it.
        /// </summary>
        public void RestoreLayout(string file)
        {
            if (ViewModel.ColumnManager == null)
                return;
            try
            {
                ViewModel.BlockEvents();
                int oldWidth = colPosAction.Width;
                ViewModel.ColumnManager.RestoreLayout(file);
                colPosAction.Width = oldWidth;
                if (_legColumnManager != null)
                    _legColumnManager.RestoreLayout(GetDetailLayoutFileName(file));
            }
            finally
            {
                ViewModel.UnBlockEvents();
            }
        }

        /// <summary>
        /// Outside design mode, the grid is forced to finish initializing when the control loads.
        /// </summary>
        private void RealPositionsListControl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            gridControl1.ForceInitialize();
        }

        /// <summary>
        /// Only data cells of gridControl1 get a tooltip, and group-panel headers are excluded. The
        /// column's tooltip is used unless the Est Closing P/L % cell holds the NA text. Keying the
        /// info on row and column makes the tooltip change when the pointer moves to another cell.
        /// </summary>
        private void toolTipControllerRealPos_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl1) return;
            GridView View = SpreadsView.GridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (View == null) return;
            GridHitInfo hi = View.CalcHitInfo(e.ControlMousePosition);
            if (hi.HitTest == GridHitTest.GroupPanelColumn)
                return;
            if (!hi.InRowCell)
                return;

            string tooltipText = hi.Column.ToolTip;
            // Fixing Bug 19096	[Open P/L Pct] Handle Zero Value for P/L Pct
            if (hi.Column == this.colEstClosingPLPct)
            {
                object val = View.GetRowCellValue(hi.RowHandle, hi.Column);
                if (val is NVP && ((val as NVP).Value.ToString() == Resources.NA))
                    tooltipText = Resources.EstClosingPLPctInvalid;
            }

            e.Info = new DevExpress.Utils.ToolTipControlInfo(
               new DevExpress.XtraGrid.Views.Base.CellToolTipInfo(hi.RowHandle, hi.Column, "cell"), tooltipText);
    }

        /// <summary>
        /// Disposes the designer's component container, if one exists, before the base control.
        /// </summary>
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
        /// Besides the column settings, this wires LegsView as the template for the
        /// "Positions_Legs" level. It groups SpreadsView by colUNDERLIER (GroupCount 1) and gives
        /// each custom summary a tag equal to its field name.
        /// </summary>
        private void InitializeComponent()
        {
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject1 = new DevExpress.Utils.SerializableAppearanceObject();
            DevExpress.XtraGrid.GridLevelNode gridLevelNode1 = new DevExpress.XtraGrid.GridLevelNode();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RealPositionsListControl));
            DevExpress.Utils.SerializableAppearanceObject serializableAppearanceObject2 = new DevExpress.Utils.SerializableAppearanceObject();
            this.LegsView = new OrderEntryControls.MinRowHeightGridView();
            this.colLegSEL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSIDE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colQTY = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_colQTY = new DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit();
            this.colEXPIRATION = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSTRIKE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOSYMBOL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCNTRSZ = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colValid = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLegAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_beLegAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colLegIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLegID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPARENTID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colITMAmount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colITMPercent = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExerciseValue = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridControl1 = new OrderEntryControls.MinRowHeightGridControl();
            this.posDataSet = new PositionsControlDataSet();
            this.SpreadsView = new OrderEntryControls.MinRowHeightGridView();
            this.colSpreadID = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSpreadSEL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colSPREADTYPE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_cbSTYPE = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.colDTE = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUnderlyingLast = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colACCOUNT = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDelta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colGamma = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTheta = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colVega = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstClosingPL = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradeCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colUNDERLIER = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstClosingCost = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colAcctAlias = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colCustomNote = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstClosingPrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colTradePrice = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colLocked = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_rbLocked = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
            this.colFDCNKey = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colExpiry = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colEstClosingPLPct = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colITM = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colPosAction = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_bePosAction = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.colVisiblePosition = new DevExpress.XtraGrid.Columns.GridColumn();
            this.ri_icbEXPIRATION = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.ri_cbSTRIKE = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.ri_Icb = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.toolTipControllerRealPos = new DevExpress.Utils.ToolTipController();
            this.colUDESCRIPTION = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            ((System.ComponentModel.ISupportInitialize)(this.LegsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_colQTY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beLegAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.posDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpreadsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSTYPE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_rbLocked)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbEXPIRATION)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSTRIKE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_Icb)).BeginInit();
            this.SuspendLayout();
            // 
            // LegsView
            // 
            this.LegsView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.LegsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colLegSEL,
            this.colSIDE,
            this.colQTY,
            this.colEXPIRATION,
            this.colSTRIKE,
            this.colOTYPE,
            this.colOSYMBOL,
            this.colCNTRSZ,
            this.colValid,
            this.colPrice,
            this.colLegAction,
            this.colLegIndex,
            this.colLegID,
            this.colPARENTID,
            this.colITMAmount,
            this.colITMPercent,
            this.colExerciseValue});
            this.LegsView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            this.LegsView.GridControl = this.gridControl1;
            this.LegsView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ITMAmount", this.colITMAmount, "{0:#,0.00;#,0.00}", "ITMAmount")});
            this.LegsView.Name = "LegsView";
            this.LegsView.OptionsCustomization.AllowFilter = false;
            this.LegsView.OptionsCustomization.AllowGroup = false;
            this.LegsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.LegsView.OptionsCustomization.AllowSort = false;
            this.LegsView.OptionsDetail.ShowDetailTabs = false;
            this.LegsView.OptionsFind.AllowFindPanel = false;
            this.LegsView.OptionsLayout.LayoutVersion = "7";
            this.LegsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.LegsView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.LegsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            this.LegsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            this.LegsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.LegsView.OptionsSelection.UseIndicatorForSelection = false;
            this.LegsView.OptionsView.AllowGlyphSkinning = true;
            this.LegsView.OptionsView.GroupDrawMode = DevExpress.XtraGrid.Views.Grid.GroupDrawMode.Standard;
            this.LegsView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.LegsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.LegsView.OptionsView.ShowDetailButtons = false;
            this.LegsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.LegsView.OptionsView.ShowGroupExpandCollapseButtons = false;
            this.LegsView.OptionsView.ShowGroupPanel = false;
            this.LegsView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.LegsView.PaintStyleName = "Skin";
            this.LegsView.RowHeightPad = 2;
            this.LegsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colLegIndex, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colLegSEL
            // 
            this.colLegSEL.FieldName = "Sel";
            this.colLegSEL.Name = "colLegSEL";
            this.colLegSEL.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colLegSEL.OptionsColumn.AllowIncrementalSearch = false;
            this.colLegSEL.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colLegSEL.OptionsColumn.AllowMove = false;
            this.colLegSEL.OptionsColumn.AllowShowHide = false;
            this.colLegSEL.OptionsColumn.AllowSize = false;
            this.colLegSEL.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLegSEL.OptionsColumn.FixedWidth = true;
            this.colLegSEL.OptionsColumn.ShowCaption = false;
            this.colLegSEL.OptionsColumn.ShowInCustomizationForm = false;
            this.colLegSEL.Width = 20;
            // 
            // colSIDE
            // 
            this.colSIDE.AppearanceCell.Options.UseTextOptions = true;
            this.colSIDE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSIDE.Caption = Resources.Side;
            this.colSIDE.FieldName = "SIDE";
            this.colSIDE.Name = "colSIDE";
            this.colSIDE.OptionsColumn.AllowEdit = false;
            this.colSIDE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSIDE.OptionsColumn.AllowShowHide = false;
            this.colSIDE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSIDE.OptionsColumn.ShowInCustomizationForm = false;
            this.colSIDE.ToolTip = Resources.Side;
            this.colSIDE.Visible = true;
            this.colSIDE.VisibleIndex = 0;
            // 
            // colQTY
            // 
            this.colQTY.AppearanceCell.Options.UseTextOptions = true;
            this.colQTY.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colQTY.Caption = Resources.Qty;
            this.colQTY.ColumnEdit = this.ri_colQTY;
            this.colQTY.FieldName = "QTY";
            this.colQTY.Name = "colQTY";
            this.colQTY.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colQTY.OptionsColumn.AllowShowHide = false;
            this.colQTY.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colQTY.OptionsColumn.ShowInCustomizationForm = false;
            this.colQTY.Tag = true;
            this.colQTY.ToolTip = Resources.Qty;
            this.colQTY.Visible = true;
            this.colQTY.VisibleIndex = 1;
            // 
            // ri_colQTY
            // 
            this.ri_colQTY.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.ri_colQTY.AutoHeight = false;
            this.ri_colQTY.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ri_colQTY.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.ri_colQTY.IsFloatValue = false;
            this.ri_colQTY.Mask.EditMask = "N00";
            this.ri_colQTY.Name = "ri_colQTY";
            // 
            // colEXPIRATION
            // 
            this.colEXPIRATION.AppearanceCell.Options.UseTextOptions = true;
            this.colEXPIRATION.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colEXPIRATION.Caption = Resources.Expiration;
            this.colEXPIRATION.DisplayFormat.FormatString = "MMM dd, yy";
            this.colEXPIRATION.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colEXPIRATION.FieldName = "EXPIRATION";
            this.colEXPIRATION.Name = "colEXPIRATION";
            this.colEXPIRATION.OptionsColumn.AllowEdit = false;
            this.colEXPIRATION.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEXPIRATION.OptionsColumn.AllowShowHide = false;
            this.colEXPIRATION.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEXPIRATION.OptionsColumn.ShowInCustomizationForm = false;
            this.colEXPIRATION.Tag = true;
            this.colEXPIRATION.ToolTip = Resources.Expiration;
            this.colEXPIRATION.Visible = true;
            this.colEXPIRATION.VisibleIndex = 2;
            // 
            // colSTRIKE
            // 
            this.colSTRIKE.AppearanceCell.Options.UseTextOptions = true;
            this.colSTRIKE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colSTRIKE.Caption = Resources.Strike;
            this.colSTRIKE.FieldName = "STRIKE";
            this.colSTRIKE.Name = "colSTRIKE";
            this.colSTRIKE.OptionsColumn.AllowEdit = false;
            this.colSTRIKE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSTRIKE.OptionsColumn.AllowShowHide = false;
            this.colSTRIKE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSTRIKE.OptionsColumn.ShowInCustomizationForm = false;
            this.colSTRIKE.Tag = true;
            this.colSTRIKE.ToolTip = Resources.Strike;
            this.colSTRIKE.Visible = true;
            this.colSTRIKE.VisibleIndex = 3;
            // 
            // colOTYPE
            // 
            this.colOTYPE.AppearanceCell.Options.UseTextOptions = true;
            this.colOTYPE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOTYPE.Caption = Resources.Type;
            this.colOTYPE.FieldName = "OTYPE";
            this.colOTYPE.Name = "colOTYPE";
            this.colOTYPE.OptionsColumn.AllowEdit = false;
            this.colOTYPE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOTYPE.OptionsColumn.AllowShowHide = false;
            this.colOTYPE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOTYPE.OptionsColumn.ShowInCustomizationForm = false;
            this.colOTYPE.Tag = true;
            this.colOTYPE.ToolTip = Resources.Type;
            this.colOTYPE.Visible = true;
            this.colOTYPE.VisibleIndex = 4;
            // 
            // colOSYMBOL
            // 
            this.colOSYMBOL.AppearanceCell.Options.UseTextOptions = true;
            this.colOSYMBOL.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colOSYMBOL.Caption = Resources.Symbol;
            this.colOSYMBOL.FieldName = "LegSymbol";
            this.colOSYMBOL.Name = "colOSYMBOL";
            this.colOSYMBOL.OptionsColumn.AllowEdit = false;
            this.colOSYMBOL.OptionsColumn.AllowFocus = false;
            this.colOSYMBOL.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colOSYMBOL.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colOSYMBOL.OptionsColumn.ReadOnly = true;
            this.colOSYMBOL.ToolTip = Resources.OSISymbol;
            this.colOSYMBOL.Visible = true;
            this.colOSYMBOL.VisibleIndex = 5;
            // 
            // colCNTRSZ
            // 
            this.colCNTRSZ.Caption = Resources.SPC;
            this.colCNTRSZ.FieldName = "CNTRSIZE";
            this.colCNTRSZ.Name = "colCNTRSZ";
            this.colCNTRSZ.OptionsColumn.AllowEdit = false;
            this.colCNTRSZ.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colCNTRSZ.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            // 
            // colValid
            // 
            this.colValid.FieldName = "Valid";
            this.colValid.Name = "colValid";
            this.colValid.OptionsColumn.AllowEdit = false;
            this.colValid.OptionsColumn.AllowFocus = false;
            this.colValid.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colValid.OptionsColumn.AllowIncrementalSearch = false;
            this.colValid.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colValid.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colValid.OptionsColumn.ReadOnly = true;
            this.colValid.OptionsColumn.ShowInCustomizationForm = false;
            this.colValid.OptionsColumn.TabStop = false;
            // 
            // colPrice
            // 
            this.colPrice.Caption = Resources.AvPrice;
            this.colPrice.FieldName = "Price";
            this.colPrice.Name = "colPrice";
            this.colPrice.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colLegAction
            // 
            this.colLegAction.ColumnEdit = this.ri_beLegAction;
            this.colLegAction.FieldName = "colLegAction";
            this.colLegAction.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colLegAction.Name = "colLegAction";
            this.colLegAction.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colLegAction.OptionsColumn.AllowMove = false;
            this.colLegAction.OptionsColumn.AllowShowHide = false;
            this.colLegAction.OptionsColumn.AllowSize = false;
            this.colLegAction.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLegAction.OptionsColumn.FixedWidth = true;
            this.colLegAction.OptionsColumn.ShowCaption = false;
            this.colLegAction.OptionsColumn.ShowInCustomizationForm = false;
            this.colLegAction.OptionsFilter.AllowAutoFilter = false;
            this.colLegAction.OptionsFilter.AllowFilter = false;
            this.colLegAction.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.colLegAction.Visible = true;
            this.colLegAction.VisibleIndex = 9;
            this.colLegAction.Width = 20;
            // 
            // ri_beLegAction
            // 
            this.ri_beLegAction.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ri_beLegAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, "", -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.Actions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject1, "", null, null, true)});
            this.ri_beLegAction.Name = "ri_beLegAction";
            this.ri_beLegAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colLegIndex
            // 
            this.colLegIndex.Caption = Resources.Index;
            this.colLegIndex.FieldName = "LegNum";
            this.colLegIndex.Name = "colLegIndex";
            this.colLegIndex.OptionsColumn.AllowEdit = false;
            this.colLegIndex.OptionsColumn.AllowFocus = false;
            this.colLegIndex.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colLegIndex.OptionsColumn.AllowIncrementalSearch = false;
            this.colLegIndex.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colLegIndex.OptionsColumn.AllowMove = false;
            this.colLegIndex.OptionsColumn.AllowShowHide = false;
            this.colLegIndex.OptionsColumn.AllowSize = false;
            this.colLegIndex.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLegIndex.OptionsColumn.FixedWidth = true;
            this.colLegIndex.OptionsColumn.ShowInCustomizationForm = false;
            this.colLegIndex.OptionsColumn.TabStop = false;
            this.colLegIndex.Width = 20;
            // 
            // colLegID
            // 
            this.colLegID.FieldName = "LegID";
            this.colLegID.Name = "colLegID";
            this.colLegID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colPARENTID
            // 
            this.colPARENTID.FieldName = "PARENTID";
            this.colPARENTID.Name = "colPARENTID";
            this.colPARENTID.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // colITMAmount
            // 
            this.colITMAmount.Caption = "ITM Amount";
            this.colITMAmount.FieldName = "ITMAmount";
            this.colITMAmount.Name = "colITMAmount";
            this.colITMAmount.OptionsColumn.AllowEdit = false;
            this.colITMAmount.OptionsColumn.AllowFocus = false;
            this.colITMAmount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colITMAmount.OptionsColumn.AllowIncrementalSearch = false;
            this.colITMAmount.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colITMAmount.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colITMAmount.OptionsColumn.ReadOnly = true;
            this.colITMAmount.OptionsColumn.ShowInExpressionEditor = false;
            this.colITMAmount.OptionsFilter.AllowAutoFilter = false;
            this.colITMAmount.OptionsFilter.AllowFilter = false;
            this.colITMAmount.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colITMAmount.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colITMAmount.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ITMAmount", "{0:#,0.00;#,0.00}", "ITMAmount")});
            this.colITMAmount.Visible = true;
            this.colITMAmount.VisibleIndex = 6;
            // 
            // colITMPercent
            // 
            this.colITMPercent.Caption = "ITM %";
            this.colITMPercent.FieldName = "ITMPercent";
            this.colITMPercent.Name = "colITMPercent";
            this.colITMPercent.OptionsColumn.AllowEdit = false;
            this.colITMPercent.OptionsColumn.AllowFocus = false;
            this.colITMPercent.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colITMPercent.OptionsColumn.AllowIncrementalSearch = false;
            this.colITMPercent.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colITMPercent.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colITMPercent.OptionsColumn.ReadOnly = true;
            this.colITMPercent.OptionsFilter.AllowAutoFilter = false;
            this.colITMPercent.OptionsFilter.AllowFilter = false;
            this.colITMPercent.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colITMPercent.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colITMPercent.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ITMPercent", "", "ITMPercent")});
            this.colITMPercent.Visible = true;
            this.colITMPercent.VisibleIndex = 7;
            // 
            // colExerciseValue
            // 
            this.colExerciseValue.Caption = "Exercise Value";
            this.colExerciseValue.FieldName = "ExerciseValue";
            this.colExerciseValue.Name = "colExerciseValue";
            this.colExerciseValue.OptionsColumn.AllowEdit = false;
            this.colExerciseValue.OptionsColumn.AllowFocus = false;
            this.colExerciseValue.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colExerciseValue.OptionsColumn.AllowIncrementalSearch = false;
            this.colExerciseValue.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colExerciseValue.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colExerciseValue.OptionsColumn.ReadOnly = true;
            this.colExerciseValue.OptionsColumn.ShowInExpressionEditor = false;
            this.colExerciseValue.OptionsFilter.AllowAutoFilter = false;
            this.colExerciseValue.OptionsFilter.AllowFilter = false;
            this.colExerciseValue.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colExerciseValue.OptionsFilter.ImmediateUpdatePopupDateFilterOnCheck = DevExpress.Utils.DefaultBoolean.False;
            this.colExerciseValue.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ExerciseValue", "", "ExerciseValue")});
            this.colExerciseValue.Visible = true;
            this.colExerciseValue.VisibleIndex = 8;
            // 
            // gridControl1
            // 
            this.gridControl1.AllowDrop = true;
            this.gridControl1.DataSource = this.posDataSet.Positions.DefaultView;
            this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            gridLevelNode1.LevelTemplate = this.LegsView;
            gridLevelNode1.RelationName = "Positions_Legs";
            this.gridControl1.LevelTree.Nodes.AddRange(new DevExpress.XtraGrid.GridLevelNode[] {
            gridLevelNode1});
            this.gridControl1.Location = new System.Drawing.Point(0, 0);
            this.gridControl1.MainView = this.SpreadsView;
            this.gridControl1.Name = "gridControl1";
            this.gridControl1.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.ri_bePosAction,
            this.ri_colQTY,
            this.ri_icbEXPIRATION,
            this.ri_cbSTYPE,
            this.ri_cbSTRIKE,
            this.ri_beLegAction,
            this.ri_Icb,
            this.ri_rbLocked});
            this.gridControl1.Size = new System.Drawing.Size(580, 243);
            this.gridControl1.TabIndex = 0;
            this.gridControl1.ToolTipController = this.toolTipControllerRealPos;
            this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.SpreadsView,
            this.LegsView});
            // 
            // posDataSet
            // 
            this.posDataSet.DataSetName = "PositionsControlDataSet";
            this.posDataSet.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // SpreadsView
            // 
            this.SpreadsView.Appearance.FooterPanel.Options.UseTextOptions = true;
            this.SpreadsView.Appearance.FooterPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.NoWrap;
            this.SpreadsView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.SpreadsView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SpreadsView.Appearance.Row.Options.UseTextOptions = true;
            this.SpreadsView.Appearance.Row.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.SpreadsView.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.SpreadsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSpreadID,
            this.colSpreadSEL,
            this.colSPREADTYPE,
            this.colDTE,
            this.colUnderlyingLast,
            this.colACCOUNT,
            this.colDelta,
            this.colGamma,
            this.colTheta,
            this.colVega,
            this.colEstClosingPL,
            this.colTradeCost,
            this.colUNDERLIER,
            this.colEstClosingCost,
            this.colCustomName,
            this.colAcctAlias,
            this.colCustomNote,
            this.colEstClosingPrice,
            this.colTradePrice,
            this.colLocked,
            this.colFDCNKey,
            this.colExpiry,
            this.colEstClosingPLPct,
            this.colITM,
            this.colPosAction,
            this.colVisiblePosition});
            this.SpreadsView.FooterPanelHeight = 18;
            this.SpreadsView.GridControl = this.gridControl1;
            this.SpreadsView.GroupCount = 1;
            this.SpreadsView.GroupFormat = "{1}";
            this.SpreadsView.GroupSummary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingPL", this.colEstClosingPL, "{0:#,0.00;-#,0.00}", "EstClosingPL"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "TradeCost", this.colTradeCost, "{0:#,0.00;#,0.00 (CR)}", "TradeCost"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingCost", this.colEstClosingCost, "{0:#,0.00;#,0.00 (CR)}", "EstClosingCost"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "", null, ""),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "UnderlyingLast", this.colUnderlyingLast, "{0:#,0.00;#,0.00 (CR)}", "UnderlyingLast"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingPLPct", this.colEstClosingPLPct, "{0:p2}", "EstClosingPLPct"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ITM", this.colITM, "", "ITM"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosDeltaBW", this.colDelta, "{0:#,0.00;-#,0.00}", "PosDeltaBW"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosGamma", this.colGamma, "{0:#,0.00;-#,0.00}", "PosGamma"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosVega", this.colVega, "{0:#,0.00;-#,0.00}", "PosVega"),
            new DevExpress.XtraGrid.GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosTheta", this.colTheta, "{0:#,0.00;-#,0.00}", "PosTheta")});
            this.SpreadsView.IndicatorWidth = 15;
            this.SpreadsView.Name = "SpreadsView";
            this.SpreadsView.OptionsBehavior.SummariesIgnoreNullValues = true;
            this.SpreadsView.OptionsCustomization.AllowQuickHideColumns = false;
            this.SpreadsView.OptionsDetail.AllowExpandEmptyDetails = true;
            this.SpreadsView.OptionsDetail.ShowDetailTabs = false;
            this.SpreadsView.OptionsFind.AllowFindPanel = false;
            this.SpreadsView.OptionsLayout.LayoutVersion = "8";
            this.SpreadsView.OptionsMenu.EnableGroupPanelMenu = false;
            this.SpreadsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.SpreadsView.OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CellSelect;
            this.SpreadsView.OptionsView.AllowGlyphSkinning = true;
            this.SpreadsView.OptionsView.AllowHtmlDrawHeaders = true;
            this.SpreadsView.OptionsView.GroupFooterShowMode = DevExpress.XtraGrid.Views.Grid.GroupFooterShowMode.Hidden;
            this.SpreadsView.OptionsView.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowOnlyInEditor;
            this.SpreadsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.SpreadsView.OptionsView.ShowFooter = true;
            this.SpreadsView.OptionsView.ShowGroupPanel = false;
            this.SpreadsView.OptionsView.ShowPreviewRowLines = DevExpress.Utils.DefaultBoolean.False;
            this.SpreadsView.PaintStyleName = "Skin";
            this.SpreadsView.RowHeightPad = 2;
            this.SpreadsView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colUNDERLIER, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSpreadID
            // 
            this.colSpreadID.Caption = "gridColumn3";
            this.colSpreadID.FieldName = "SpreadID";
            this.colSpreadID.Name = "colSpreadID";
            this.colSpreadID.OptionsColumn.AllowEdit = false;
            this.colSpreadID.OptionsColumn.AllowFocus = false;
            this.colSpreadID.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSpreadID.OptionsColumn.AllowIncrementalSearch = false;
            this.colSpreadID.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colSpreadID.OptionsColumn.AllowMove = false;
            this.colSpreadID.OptionsColumn.AllowShowHide = false;
            this.colSpreadID.OptionsColumn.AllowSize = false;
            this.colSpreadID.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSpreadID.OptionsColumn.ReadOnly = true;
            this.colSpreadID.OptionsColumn.ShowCaption = false;
            this.colSpreadID.OptionsColumn.ShowInCustomizationForm = false;
            this.colSpreadID.OptionsColumn.ShowInExpressionEditor = false;
            this.colSpreadID.OptionsColumn.TabStop = false;
            this.colSpreadID.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            // 
            // colSpreadSEL
            // 
            this.colSpreadSEL.FieldName = "SEL";
            this.colSpreadSEL.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
            this.colSpreadSEL.Name = "colSpreadSEL";
            this.colSpreadSEL.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colSpreadSEL.OptionsColumn.AllowMove = false;
            this.colSpreadSEL.OptionsColumn.AllowShowHide = false;
            this.colSpreadSEL.OptionsColumn.AllowSize = false;
            this.colSpreadSEL.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colSpreadSEL.OptionsColumn.FixedWidth = true;
            this.colSpreadSEL.OptionsColumn.ShowCaption = false;
            this.colSpreadSEL.OptionsColumn.ShowInCustomizationForm = false;
            this.colSpreadSEL.OptionsFilter.AllowAutoFilter = false;
            this.colSpreadSEL.OptionsFilter.AllowFilter = false;
            this.colSpreadSEL.Width = 30;
            // 
            // colSPREADTYPE
            // 
            this.colSPREADTYPE.AppearanceCell.Options.UseTextOptions = true;
            this.colSPREADTYPE.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colSPREADTYPE.Caption = "Spread";
            this.colSPREADTYPE.ColumnEdit = this.ri_cbSTYPE;
            this.colSPREADTYPE.FieldName = "SPREADTYPE";
            this.colSPREADTYPE.Name = "colSPREADTYPE";
            this.colSPREADTYPE.OptionsColumn.AllowEdit = false;
            this.colSPREADTYPE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colSPREADTYPE.OptionsColumn.AllowShowHide = false;
            this.colSPREADTYPE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colSPREADTYPE.OptionsColumn.ShowInCustomizationForm = false;
            this.colSPREADTYPE.OptionsFilter.AllowAutoFilter = false;
            this.colSPREADTYPE.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colSPREADTYPE.Tag = true;
            this.colSPREADTYPE.ToolTip = Resources.Type;
            this.colSPREADTYPE.Visible = true;
            this.colSPREADTYPE.VisibleIndex = 0;
            this.colSPREADTYPE.Width = 120;
            // 
            // ri_cbSTYPE
            // 
            this.ri_cbSTYPE.AutoHeight = false;
            this.ri_cbSTYPE.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbSTYPE.Name = "ri_cbSTYPE";
            this.ri_cbSTYPE.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // colDTE
            // 
            this.colDTE.Caption = "Days";
            this.colDTE.FieldName = "DTE";
            this.colDTE.Name = "colDTE";
            this.colDTE.OptionsColumn.AllowEdit = false;
            this.colDTE.OptionsColumn.AllowFocus = false;
            this.colDTE.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDTE.OptionsColumn.AllowIncrementalSearch = false;
            this.colDTE.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDTE.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colDTE.OptionsColumn.ReadOnly = true;
            this.colDTE.OptionsColumn.ShowInExpressionEditor = false;
            this.colDTE.OptionsFilter.AllowAutoFilter = false;
            this.colDTE.OptionsFilter.AllowFilter = false;
            this.colDTE.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colDTE.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colDTE.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colDTE.Visible = true;
            this.colDTE.VisibleIndex = 1;
            this.colDTE.Width = 88;
            // 
            // colUnderlyingLast
            // 
            this.colUnderlyingLast.AppearanceCell.Options.UseTextOptions = true;
            this.colUnderlyingLast.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colUnderlyingLast.Caption = "Underlying Last";
            this.colUnderlyingLast.FieldName = "UnderlyingLast";
            this.colUnderlyingLast.Name = "colUnderlyingLast";
            this.colUnderlyingLast.OptionsColumn.AllowEdit = false;
            this.colUnderlyingLast.OptionsColumn.AllowFocus = false;
            this.colUnderlyingLast.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colUnderlyingLast.OptionsColumn.AllowIncrementalSearch = false;
            this.colUnderlyingLast.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colUnderlyingLast.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colUnderlyingLast.OptionsColumn.ReadOnly = true;
            this.colUnderlyingLast.OptionsColumn.ShowInExpressionEditor = false;
            this.colUnderlyingLast.OptionsFilter.AllowAutoFilter = false;
            this.colUnderlyingLast.OptionsFilter.AllowFilter = false;
            this.colUnderlyingLast.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colUnderlyingLast.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colUnderlyingLast.Visible = true;
            this.colUnderlyingLast.VisibleIndex = 2;
            this.colUnderlyingLast.Width = 92;
            // 
            // colACCOUNT
            // 
            this.colACCOUNT.Caption = Resources.Account;
            this.colACCOUNT.FieldName = "ACCOUNT";
            this.colACCOUNT.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.colACCOUNT.Name = "colACCOUNT";
            this.colACCOUNT.OptionsColumn.AllowEdit = false;
            this.colACCOUNT.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colACCOUNT.OptionsFilter.AllowAutoFilter = false;
            this.colACCOUNT.OptionsFilter.AutoFilterCondition = DevExpress.XtraGrid.Columns.AutoFilterCondition.Equals;
            this.colACCOUNT.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colACCOUNT.Visible = true;
            this.colACCOUNT.VisibleIndex = 3;
            this.colACCOUNT.Width = 58;
            // 
            // colDelta
            // 
            this.colDelta.AppearanceCell.Options.UseTextOptions = true;
            this.colDelta.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colDelta.Caption = "Delta";
            this.colDelta.FieldName = "PosDeltaBW";
            this.colDelta.Name = "colDelta";
            this.colDelta.OptionsColumn.AllowEdit = false;
            this.colDelta.OptionsColumn.AllowFocus = false;
            this.colDelta.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colDelta.OptionsColumn.AllowIncrementalSearch = false;
            this.colDelta.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colDelta.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colDelta.OptionsColumn.ShowInExpressionEditor = false;
            this.colDelta.OptionsFilter.AllowAutoFilter = false;
            this.colDelta.OptionsFilter.AllowFilter = false;
            this.colDelta.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosDeltaBW", "{0:#,0.00;-#,0.00}", "PosDeltaBW")});
            this.colDelta.Visible = true;
            this.colDelta.VisibleIndex = 4;
            this.colDelta.Width = 88;
            // 
            // colGamma
            // 
            this.colGamma.AppearanceCell.Options.UseTextOptions = true;
            this.colGamma.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colGamma.Caption = "Gamma";
            this.colGamma.FieldName = "PosGamma";
            this.colGamma.Name = "colGamma";
            this.colGamma.OptionsColumn.AllowEdit = false;
            this.colGamma.OptionsColumn.AllowFocus = false;
            this.colGamma.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colGamma.OptionsColumn.AllowIncrementalSearch = false;
            this.colGamma.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colGamma.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colGamma.OptionsColumn.ShowInExpressionEditor = false;
            this.colGamma.OptionsFilter.AllowAutoFilter = false;
            this.colGamma.OptionsFilter.AllowFilter = false;
            this.colGamma.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosGamma", "{0:#,0.00;-#,0.00}", "PosGamma")});
            // 
            // colTheta
            // 
            this.colTheta.AppearanceCell.Options.UseTextOptions = true;
            this.colTheta.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colTheta.Caption = "Theta";
            this.colTheta.FieldName = "PosTheta";
            this.colTheta.Name = "colTheta";
            this.colTheta.OptionsColumn.AllowEdit = false;
            this.colTheta.OptionsColumn.AllowFocus = false;
            this.colTheta.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTheta.OptionsColumn.AllowIncrementalSearch = false;
            this.colTheta.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colTheta.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTheta.OptionsColumn.ShowInExpressionEditor = false;
            this.colTheta.OptionsFilter.AllowAutoFilter = false;
            this.colTheta.OptionsFilter.AllowFilter = false;
            this.colTheta.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosTheta", "{0:#,0.00;-#,0.00}", "PosTheta")});
            // 
            // colVega
            // 
            this.colVega.AppearanceCell.Options.UseTextOptions = true;
            this.colVega.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colVega.Caption = "Vega";
            this.colVega.FieldName = "PosVega";
            this.colVega.Name = "colVega";
            this.colVega.OptionsColumn.AllowEdit = false;
            this.colVega.OptionsColumn.AllowFocus = false;
            this.colVega.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colVega.OptionsColumn.AllowIncrementalSearch = false;
            this.colVega.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.colVega.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colVega.OptionsColumn.ShowInExpressionEditor = false;
            this.colVega.OptionsFilter.AllowAutoFilter = false;
            this.colVega.OptionsFilter.AllowFilter = false;
            this.colVega.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "PosVega", "{0:#,0.00;-#,0.00}", "PosVega")});
            // 
            // colEstClosingPL
            // 
            this.colEstClosingPL.AppearanceCell.Options.UseTextOptions = true;
            this.colEstClosingPL.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colEstClosingPL.Caption = "Open P/L";
            this.colEstClosingPL.FieldName = "EstClosingPL";
            this.colEstClosingPL.Name = "colEstClosingPL";
            this.colEstClosingPL.OptionsColumn.AllowEdit = false;
            this.colEstClosingPL.OptionsColumn.AllowFocus = false;
            this.colEstClosingPL.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPL.OptionsColumn.AllowIncrementalSearch = false;
            this.colEstClosingPL.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPL.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPL.OptionsColumn.ReadOnly = true;
            this.colEstClosingPL.OptionsColumn.ShowInExpressionEditor = false;
            this.colEstClosingPL.OptionsFilter.AllowAutoFilter = false;
            this.colEstClosingPL.OptionsFilter.AllowFilter = false;
            this.colEstClosingPL.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPL.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colEstClosingPL.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingPL", "{0:#,0.00;-#,0.00}", "EstClosingPL")});
            this.colEstClosingPL.Visible = true;
            this.colEstClosingPL.VisibleIndex = 5;
            this.colEstClosingPL.Width = 41;
            // 
            // colTradeCost
            // 
            this.colTradeCost.AppearanceCell.Options.UseTextOptions = true;
            this.colTradeCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colTradeCost.Caption = Resources.TradeCost;
            this.colTradeCost.FieldName = "TradeCost";
            this.colTradeCost.Name = "colTradeCost";
            this.colTradeCost.OptionsColumn.AllowEdit = false;
            this.colTradeCost.OptionsColumn.AllowFocus = false;
            this.colTradeCost.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTradeCost.OptionsColumn.AllowIncrementalSearch = false;
            this.colTradeCost.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colTradeCost.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTradeCost.OptionsColumn.ReadOnly = true;
            this.colTradeCost.OptionsColumn.ShowInExpressionEditor = false;
            this.colTradeCost.OptionsFilter.AllowAutoFilter = false;
            this.colTradeCost.OptionsFilter.AllowFilter = false;
            this.colTradeCost.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colTradeCost.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colTradeCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "TradeCost", "{0:#,0.00;#,0.00 (CR)}", "TradeCost")});
            this.colTradeCost.Visible = true;
            this.colTradeCost.VisibleIndex = 6;
            this.colTradeCost.Width = 51;
            // 
            // colUNDERLIER
            // 
            this.colUNDERLIER.Caption = Resources.Underlying;
            this.colUNDERLIER.FieldName = "USYMBOL";
            this.colUNDERLIER.Name = "colUNDERLIER";
            this.colUNDERLIER.OptionsColumn.AllowEdit = false;
            this.colUNDERLIER.OptionsColumn.AllowFocus = false;
            this.colUNDERLIER.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colUNDERLIER.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colUNDERLIER.OptionsColumn.ReadOnly = true;
            this.colUNDERLIER.OptionsFilter.AllowAutoFilter = false;
            this.colUNDERLIER.OptionsFilter.FilterPopupMode = DevExpress.XtraGrid.Columns.FilterPopupMode.CheckedList;
            this.colUNDERLIER.ToolTip = Resources.OSISymbol;
            this.colUNDERLIER.Width = 48;
            // 
            // colEstClosingCost
            // 
            this.colEstClosingCost.AppearanceCell.Options.UseTextOptions = true;
            this.colEstClosingCost.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colEstClosingCost.Caption = Resources.EstClosingCost;
            this.colEstClosingCost.FieldName = "EstClosingCost";
            this.colEstClosingCost.Name = "colEstClosingCost";
            this.colEstClosingCost.OptionsColumn.AllowEdit = false;
            this.colEstClosingCost.OptionsColumn.AllowFocus = false;
            this.colEstClosingCost.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingCost.OptionsColumn.AllowIncrementalSearch = false;
            this.colEstClosingCost.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingCost.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingCost.OptionsColumn.ReadOnly = true;
            this.colEstClosingCost.OptionsColumn.ShowInExpressionEditor = false;
            this.colEstClosingCost.OptionsFilter.AllowAutoFilter = false;
            this.colEstClosingCost.OptionsFilter.AllowFilter = false;
            this.colEstClosingCost.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingCost.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colEstClosingCost.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingCost", "{0:#,0.00;#,0.00 (CR)}", "EstClosingCost")});
            this.colEstClosingCost.Width = 35;
            // 
            // colCustomName
            // 
            this.colCustomName.AppearanceCell.Options.UseTextOptions = true;
            this.colCustomName.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colCustomName.Caption = Resources.Notes;
            this.colCustomName.FieldName = "CustomName";
            this.colCustomName.Name = "colCustomName";
            this.colCustomName.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            // 
            // colAcctAlias
            // 
            this.colAcctAlias.Caption = Resources.AcctAlias;
            this.colAcctAlias.Name = "colAcctAlias";
            this.colAcctAlias.OptionsColumn.AllowEdit = false;
            this.colAcctAlias.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colAcctAlias.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colAcctAlias.OptionsColumn.ShowInCustomizationForm = false;
            this.colAcctAlias.OptionsColumn.ShowInExpressionEditor = false;
            this.colAcctAlias.OptionsFilter.AllowAutoFilter = false;
            this.colAcctAlias.OptionsFilter.AllowFilter = false;
            this.colAcctAlias.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // colCustomNote
            // 
            this.colCustomNote.AppearanceCell.Options.UseTextOptions = true;
            this.colCustomNote.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.colCustomNote.Caption = Resources.CustomNote;
            this.colCustomNote.FieldName = "CustomNote";
            this.colCustomNote.Name = "colCustomNote";
            this.colCustomNote.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colCustomNote.OptionsColumn.AllowShowHide = false;
            this.colCustomNote.OptionsColumn.ShowInCustomizationForm = false;
            this.colCustomNote.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colEstClosingPrice
            // 
            this.colEstClosingPrice.AppearanceCell.Options.UseTextOptions = true;
            this.colEstClosingPrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colEstClosingPrice.Caption = Resources.EstClosingPrice;
            this.colEstClosingPrice.FieldName = "EstClosingPrice";
            this.colEstClosingPrice.Name = "colEstClosingPrice";
            this.colEstClosingPrice.OptionsColumn.AllowEdit = false;
            this.colEstClosingPrice.OptionsColumn.AllowFocus = false;
            this.colEstClosingPrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPrice.OptionsColumn.AllowIncrementalSearch = false;
            this.colEstClosingPrice.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPrice.OptionsColumn.ReadOnly = true;
            this.colEstClosingPrice.OptionsColumn.ShowInExpressionEditor = false;
            this.colEstClosingPrice.OptionsFilter.AllowAutoFilter = false;
            this.colEstClosingPrice.OptionsFilter.AllowFilter = false;
            this.colEstClosingPrice.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPrice.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colEstClosingPrice.Width = 43;
            // 
            // colTradePrice
            // 
            this.colTradePrice.AppearanceCell.Options.UseTextOptions = true;
            this.colTradePrice.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.colTradePrice.Caption = Resources.TradePrice;
            this.colTradePrice.FieldName = "TradePrice";
            this.colTradePrice.Name = "colTradePrice";
            this.colTradePrice.OptionsColumn.AllowEdit = false;
            this.colTradePrice.OptionsColumn.AllowFocus = false;
            this.colTradePrice.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colTradePrice.OptionsColumn.AllowIncrementalSearch = false;
            this.colTradePrice.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colTradePrice.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colTradePrice.OptionsColumn.ReadOnly = true;
            this.colTradePrice.OptionsColumn.ShowInExpressionEditor = false;
            this.colTradePrice.OptionsFilter.AllowAutoFilter = false;
            this.colTradePrice.OptionsFilter.AllowFilter = false;
            this.colTradePrice.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colTradePrice.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colTradePrice.Width = 43;
            // 
            // colLocked
            // 
            this.colLocked.ColumnEdit = this.ri_rbLocked;
            this.colLocked.FieldName = "Locked";
            this.colLocked.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colLocked.Name = "colLocked";
            this.colLocked.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colLocked.OptionsColumn.AllowIncrementalSearch = false;
            this.colLocked.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colLocked.OptionsColumn.AllowMove = false;
            this.colLocked.OptionsColumn.AllowShowHide = false;
            this.colLocked.OptionsColumn.AllowSize = false;
            this.colLocked.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colLocked.OptionsColumn.FixedWidth = true;
            this.colLocked.OptionsColumn.ShowCaption = false;
            this.colLocked.OptionsColumn.ShowInCustomizationForm = false;
            this.colLocked.OptionsFilter.AllowAutoFilter = false;
            this.colLocked.OptionsFilter.AllowFilter = false;
            this.colLocked.Width = 20;
            // 
            // ri_rbLocked
            // 
            this.ri_rbLocked.AutoHeight = false;
            this.ri_rbLocked.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.UserDefined;
            this.ri_rbLocked.Name = "ri_rbLocked";
            this.ri_rbLocked.PictureChecked = ((System.Drawing.Image)(resources.GetObject("ri_rbLocked.PictureChecked")));
            this.ri_rbLocked.PictureUnchecked = ((System.Drawing.Image)(resources.GetObject("ri_rbLocked.PictureUnchecked")));
            // 
            // colFDCNKey
            // 
            this.colFDCNKey.Caption = "FDCN";
            this.colFDCNKey.FieldName = "FDCNKey";
            this.colFDCNKey.Name = "colFDCNKey";
            this.colFDCNKey.OptionsColumn.AllowEdit = false;
            this.colFDCNKey.OptionsColumn.AllowFocus = false;
            this.colFDCNKey.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colFDCNKey.OptionsColumn.AllowIncrementalSearch = false;
            this.colFDCNKey.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colFDCNKey.OptionsColumn.AllowMove = false;
            this.colFDCNKey.OptionsColumn.AllowShowHide = false;
            this.colFDCNKey.OptionsColumn.AllowSize = false;
            this.colFDCNKey.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colFDCNKey.OptionsColumn.ShowInCustomizationForm = false;
            this.colFDCNKey.OptionsColumn.ShowInExpressionEditor = false;
            this.colFDCNKey.OptionsColumn.TabStop = false;
            // 
            // colExpiry
            // 
            this.colExpiry.Caption = Resources.Expiration;
            this.colExpiry.FieldName = "Expiration";
            this.colExpiry.Name = "colExpiry";
            this.colExpiry.OptionsColumn.AllowEdit = false;
            this.colExpiry.OptionsColumn.AllowFocus = false;
            this.colExpiry.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.True;
            this.colExpiry.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colExpiry.OptionsColumn.ReadOnly = true;
            this.colExpiry.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            this.colExpiry.Width = 82;
            // 
            // colEstClosingPLPct
            // 
            this.colEstClosingPLPct.Caption = "Est Closing P/L %";
            this.colEstClosingPLPct.FieldName = "EstClosingPLPct";
            this.colEstClosingPLPct.Name = "colEstClosingPLPct";
            this.colEstClosingPLPct.OptionsColumn.AllowEdit = false;
            this.colEstClosingPLPct.OptionsColumn.AllowFocus = false;
            this.colEstClosingPLPct.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPLPct.OptionsColumn.AllowIncrementalSearch = false;
            this.colEstClosingPLPct.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPLPct.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPLPct.OptionsColumn.ReadOnly = true;
            this.colEstClosingPLPct.OptionsColumn.ShowInExpressionEditor = false;
            this.colEstClosingPLPct.OptionsFilter.AllowAutoFilter = false;
            this.colEstClosingPLPct.OptionsFilter.AllowFilter = false;
            this.colEstClosingPLPct.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colEstClosingPLPct.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colEstClosingPLPct.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "EstClosingPLPct", "", "EstClosingPLPct")});
            // 
            // colITM
            // 
            this.colITM.AppearanceCell.Options.UseTextOptions = true;
            this.colITM.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.colITM.Caption = "ITM";
            this.colITM.FieldName = "ITM";
            this.colITM.Name = "colITM";
            this.colITM.OptionsColumn.AllowEdit = false;
            this.colITM.OptionsColumn.AllowFocus = false;
            this.colITM.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colITM.OptionsColumn.AllowIncrementalSearch = false;
            this.colITM.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colITM.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.colITM.OptionsColumn.ReadOnly = true;
            this.colITM.OptionsColumn.ShowInExpressionEditor = false;
            this.colITM.OptionsFilter.AllowAutoFilter = false;
            this.colITM.OptionsFilter.AllowFilter = false;
            this.colITM.OptionsFilter.FilterBySortField = DevExpress.Utils.DefaultBoolean.False;
            this.colITM.OptionsFilter.ImmediateUpdateAutoFilter = false;
            this.colITM.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "ITM", "", "ITM")});
            // 
            // colPosAction
            // 
            this.colPosAction.Caption = "Action";
            this.colPosAction.ColumnEdit = this.ri_bePosAction;
            this.colPosAction.FieldName = "colPosAction";
            this.colPosAction.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Right;
            this.colPosAction.MinWidth = 23;
            this.colPosAction.Name = "colPosAction";
            this.colPosAction.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colPosAction.OptionsColumn.AllowIncrementalSearch = false;
            this.colPosAction.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colPosAction.OptionsColumn.AllowMove = false;
            this.colPosAction.OptionsColumn.AllowShowHide = false;
            this.colPosAction.OptionsColumn.AllowSize = false;
            this.colPosAction.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colPosAction.OptionsColumn.FixedWidth = true;
            this.colPosAction.OptionsColumn.ShowCaption = false;
            this.colPosAction.OptionsColumn.ShowInCustomizationForm = false;
            this.colPosAction.OptionsFilter.AllowAutoFilter = false;
            this.colPosAction.OptionsFilter.AllowFilter = false;
            this.colPosAction.Visible = true;
            this.colPosAction.VisibleIndex = 7;
            this.colPosAction.Width = 24;
            // 
            // ri_bePosAction
            // 
            this.ri_bePosAction.AllowGlyphSkinning = DevExpress.Utils.DefaultBoolean.True;
            this.ri_bePosAction.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Ellipsis, Resources.ActionsButton, -1, true, true, false, DevExpress.XtraEditors.ImageLocation.MiddleCenter, Resources.Actions, new DevExpress.Utils.KeyShortcut(System.Windows.Forms.Keys.None), serializableAppearanceObject2, "", null, null, true)});
            this.ri_bePosAction.Name = "ri_bePosAction";
            this.ri_bePosAction.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // colVisiblePosition
            // 
            this.colVisiblePosition.Caption = "gridColumn3";
            this.colVisiblePosition.FieldName = "VisiblePosition";
            this.colVisiblePosition.Name = "colVisiblePosition";
            this.colVisiblePosition.OptionsColumn.AllowEdit = false;
            this.colVisiblePosition.OptionsColumn.AllowFocus = false;
            this.colVisiblePosition.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.colVisiblePosition.OptionsColumn.AllowIncrementalSearch = false;
            this.colVisiblePosition.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.colVisiblePosition.OptionsColumn.AllowMove = false;
            this.colVisiblePosition.OptionsColumn.AllowShowHide = false;
            this.colVisiblePosition.OptionsColumn.AllowSize = false;
            this.colVisiblePosition.OptionsColumn.ReadOnly = true;
            this.colVisiblePosition.OptionsColumn.ShowCaption = false;
            this.colVisiblePosition.OptionsColumn.ShowInCustomizationForm = false;
            this.colVisiblePosition.OptionsColumn.ShowInExpressionEditor = false;
            this.colVisiblePosition.OptionsColumn.TabStop = false;
            this.colVisiblePosition.OptionsFilter.AllowAutoFilter = false;
            this.colVisiblePosition.OptionsFilter.AllowFilter = false;
            this.colVisiblePosition.OptionsFilter.AllowFilterModeChanging = DevExpress.Utils.DefaultBoolean.False;
            this.colVisiblePosition.SortMode = DevExpress.XtraGrid.ColumnSortMode.Custom;
            // 
            // ri_icbEXPIRATION
            // 
            this.ri_icbEXPIRATION.AutoHeight = false;
            this.ri_icbEXPIRATION.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_icbEXPIRATION.DisplayFormat.FormatString = "MMM dd, yy";
            this.ri_icbEXPIRATION.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ri_icbEXPIRATION.EditFormat.FormatString = "MMM dd, yy";
            this.ri_icbEXPIRATION.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.ri_icbEXPIRATION.Name = "ri_icbEXPIRATION";
            // 
            // ri_cbSTRIKE
            // 
            this.ri_cbSTRIKE.AutoHeight = false;
            this.ri_cbSTRIKE.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_cbSTRIKE.Name = "ri_cbSTRIKE";
            this.ri_cbSTRIKE.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // ri_Icb
            // 
            this.ri_Icb.AutoHeight = false;
            this.ri_Icb.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.ri_Icb.Name = "ri_Icb";
            // 
            // toolTipControllerRealPos
            // 
            this.toolTipControllerRealPos.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.toolTipControllerRealPos_GetActiveObjectInfo);
            // 
            // colUDESCRIPTION
            // 
            this.colUDESCRIPTION.Caption = Resources.Description;
            this.colUDESCRIPTION.FieldName = "UDESCRIPTION";
            this.colUDESCRIPTION.Name = "colUDESCRIPTION";
            this.colUDESCRIPTION.OptionsColumn.AllowEdit = false;
            this.colUDESCRIPTION.OptionsColumn.AllowFocus = false;
            this.colUDESCRIPTION.OptionsColumn.AllowIncrementalSearch = false;
            this.colUDESCRIPTION.OptionsColumn.AllowMove = false;
            this.colUDESCRIPTION.OptionsColumn.AllowSize = false;
            this.colUDESCRIPTION.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            this.colUDESCRIPTION.OptionsColumn.ReadOnly = true;
            this.colUDESCRIPTION.Visible = true;
            this.colUDESCRIPTION.VisibleIndex = 0;
            this.colUDESCRIPTION.Width = 325;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = Resources.Bid;
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = Resources.Ask;
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            // 
            // RealPositionsListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridControl1);
            this.Name = "RealPositionsListControl";
            this.Size = new System.Drawing.Size(580, 243);
            this.Load += new System.EventHandler(this.RealPositionsListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.LegsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_colQTY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_beLegAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.posDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SpreadsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSTYPE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_rbLocked)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_bePosAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_icbEXPIRATION)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_cbSTRIKE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ri_Icb)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.Columns.GridColumn colSpreadSEL;
        private DevExpress.XtraGrid.Columns.GridColumn colSPREADTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn colLegSEL;
        private DevExpress.XtraGrid.Columns.GridColumn colSIDE;
        private DevExpress.XtraGrid.Columns.GridColumn colQTY;
        private DevExpress.XtraGrid.Columns.GridColumn colOTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn colEXPIRATION;
        private DevExpress.XtraGrid.Columns.GridColumn colSTRIKE;
        /// <summary>
        /// Left unstyled by SpreadsView_RowCellStyle, carries the header "All" button, and keeps
        /// its width through RestoreLayout.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colPosAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_bePosAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemSpinEdit ri_colQTY;
        private DevExpress.XtraGrid.Columns.GridColumn colUDESCRIPTION;
        private DevExpress.XtraGrid.Columns.GridColumn colOSYMBOL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_icbEXPIRATION;
        /// <summary>
        /// The grouping column. Its GroupIndex selects the group level at which EstClosingPLPct and
        /// UnderlyingLast group summaries are filled.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colUNDERLIER;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbSTYPE;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbSTRIKE;
        private DevExpress.XtraGrid.Columns.GridColumn colCNTRSZ;
        private DevExpress.XtraGrid.Columns.GridColumn colLegAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_beLegAction;
        private DevExpress.XtraGrid.Columns.GridColumn colLegIndex;
        /// <summary>
        /// Passed to the view model. Its Positions.DefaultView is the grid's data source, and
        /// GetFilteredData rebuilds filtered views over that same table.
        /// </summary>
        private PositionsControlDataSet posDataSet;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox ri_Icb;
        private DevExpress.XtraGrid.Columns.GridColumn colValid;
        private DevExpress.XtraGrid.Columns.GridColumn colACCOUNT;
        private DevExpress.XtraGrid.Columns.GridColumn colAcctAlias;
        private DevExpress.XtraGrid.Columns.GridColumn colTradePrice;
        private DevExpress.XtraGrid.Columns.GridColumn colPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colLocked;
        private DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit ri_rbLocked;
        private DevExpress.XtraGrid.Columns.GridColumn colEstClosingPrice;
        private DevExpress.XtraGrid.Columns.GridColumn colTradeCost;
        private DevExpress.XtraGrid.Columns.GridColumn colEstClosingPL;
        private DevExpress.XtraGrid.Columns.GridColumn colEstClosingCost;
        private DevExpress.Utils.ToolTipController toolTipControllerRealPos;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomName;
        private DevExpress.XtraGrid.Columns.GridColumn colCustomNote;
        private DevExpress.XtraGrid.Columns.GridColumn colLegID;
        private DevExpress.XtraGrid.Columns.GridColumn colPARENTID;
        private DevExpress.XtraGrid.Columns.GridColumn colFDCNKey;
        private DevExpress.XtraGrid.Columns.GridColumn colSpreadID;
        private DevExpress.XtraGrid.Columns.GridColumn colUnderlyingLast;
        private DevExpress.XtraGrid.Columns.GridColumn colExpiry;
        /// <summary>
        /// Its tooltip switches to a special text when the cell's value is the NA text.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colEstClosingPLPct;
        private DevExpress.XtraGrid.Columns.GridColumn colDTE;
        private DevExpress.XtraGrid.Columns.GridColumn colITMAmount;
        private DevExpress.XtraGrid.Columns.GridColumn colITMPercent;
        private DevExpress.XtraGrid.Columns.GridColumn colExerciseValue;
        private DevExpress.XtraGrid.Columns.GridColumn colITM;
        /// <summary>
        /// Bound to PosDeltaBW. Its caption comes from the calculator's indicator through
        /// SetDeltaColumnCaption.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colDelta;
        private DevExpress.XtraGrid.Columns.GridColumn colGamma;
        private DevExpress.XtraGrid.Columns.GridColumn colTheta;
        private DevExpress.XtraGrid.Columns.GridColumn colVega;
        private OrderEntryControls.MinRowHeightGridControl gridControl1;
        /// <summary>
        /// Master view of spreads. Many handlers, such as the caption, footer and total-summary
        /// code, read this field directly instead of using sender.
        /// </summary>
        private OrderEntryControls.MinRowHeightGridView SpreadsView;
        /// <summary>
        /// Pattern view for the legs level. Its events fire from the detail clones, which arrive as
        /// sender.
        /// </summary>
        private OrderEntryControls.MinRowHeightGridView LegsView;
        /// <summary>
        /// Hidden sort key added by SpreadsView_EndSorting so rows with equal values in the chosen
        /// sort column keep a fixed order.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn colVisiblePosition;
    }
}
