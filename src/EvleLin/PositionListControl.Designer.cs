using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraBars;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.Utils;
using OrderEntryControls;
using AnalyzerInterface;
using EvleLin.Properties;
using EvleLin.Controls;
using EvleLin.Controls.PositionsControl;
using EvleLin.Controls.RealPositionsControl;
using OptionsCache;
using static OptionsCache.Queries;

namespace EvleLin
{
    public class PositionListControl : XtraUserControl
    {
        internal enum LegStatus { Valid, Expired, NotLoaded, InvalidExpiration, InvalidStrike, InvalidOrMissingSymbol, InvalidOrMissingInstrumentType, ValidationError };
        public readonly TheoPositionsViewModel ViewModel;
        public const double InvalidStrike = -1;
        private GridColumnManager _legColumnManager;
        private System.ComponentModel.IContainer components;
        private SeparatorGridControl gridControl1;
        private SeparatorGridView SpreadsView;
        private SeparatorGridView LegsView;
        private DevExpress.XtraGrid.Columns.GridColumn colSpreadSEL;
        private DevExpress.XtraGrid.Columns.GridColumn colSPREADTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn colLegSEL;
        private DevExpress.XtraGrid.Columns.GridColumn colSIDE;
        private DevExpress.XtraGrid.Columns.GridColumn colQTY;
        private DevExpress.XtraGrid.Columns.GridColumn colOTYPE;
        private DevExpress.XtraGrid.Columns.GridColumn colEXPIRATION;
        private DevExpress.XtraGrid.Columns.GridColumn colSTRIKE;
        private DevExpress.XtraGrid.Columns.GridColumn colPosAction;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit ri_bePosAction;
        private RepositoryItemSpinEdit ri_colQTY;
        private GridColumn colUDESCRIPTION;
        private DevExpress.XtraGrid.Columns.GridColumn colSPREADSIDE;
        private DevExpress.XtraGrid.Columns.GridColumn colOSYMBOL;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn colUNDERLIER;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbSTYPE;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox ri_cbSTRIKE;
        private GridColumn colCNTRSZ;
        private GridColumn colLegAction;
        private RepositoryItemButtonEdit ri_beLegAction;
        private GridColumn colLegIndex;
        private RepositoryItemImageComboBox ri_Icb;
        private GridColumn colValid;
        private ToolTipController toolTipControllerTheoPos;
        private GridColumn colPrice;
        private GridColumn colDelta;
        private GridColumn colVisiblePosition;
        private GridColumn colCustomName;
        private GridColumn colCustomNote;
        private GridColumn colLegPrice;
        private RepositoryItemPriceSpinEdit ri_legPriceSpin;
        private RepositoryItemSpinEdit ri_impVolSpin;
        private RepositoryItemButtonEdit ri_legPriceButton;
        private RepositoryItemButtonEdit ri_impVolButton;
        private GridColumn colLegVolatility;
        private RepositoryItemLookUpEdit ri_lkpExpiration;
        private GridColumn colDelete;
        private RepositoryItemButtonEdit ri_beDelete;
        private RepositoryItemPriceSpinEdit ri_spreadPriceSpin;
        private RepositoryItemButtonEdit ri_spreadPriceButton;
        private RepositoryItemTextEdit ri_ReadonlyText;
        private GridColumn colMaxReward;
        private GridColumn colMaxRisk;

        /// <summary>
        /// Beta weighted symbol.
        /// </summary>
        [Browsable(false)]
        public string BetaWeightingSymbol
        {
            set
            {
                SetBetaSymbol(value);
            }
        }

        private RepositoryItem ri_empty = new RepositoryItem();
        private RepositoryItemTextEdit ri_edit = new RepositoryItemTextEdit();

        /// <summary>
        /// Initializes a new instance of the <see cref="PositionListControl" /> class.
        /// </summary>
        public PositionListControl()
        {
            InitializeComponent();
            ViewModel = new TheoPositionsViewModel(SpreadsView, LegsView, null);

            ContextMenu emptyMenu = new ContextMenu();
            foreach (RepositoryItem item in gridControl1.RepositoryItems)
            {
                item.ContextMenu = emptyMenu;
            }

            SpreadsView.BestFitMaxRowCount = 20;
            SetFormats();

            SpreadsView.Appearance.HeaderPanel.Font = new Font(SpreadsView.Appearance.HeaderPanel.Font, SpreadsView.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            SpreadsView.Appearance.HeaderPanel.Options.UseFont = true;
            SpreadsView.Appearance.RowSeparator.BackColor = Color.Gray;
            SpreadsView.Appearance.RowSeparator.Options.UseBackColor = true;

            SpreadsView.ShowingEditor += new System.ComponentModel.CancelEventHandler(View_ShowingEditor);
            LegsView.ShowingEditor += new System.ComponentModel.CancelEventHandler(View_ShowingEditor);
            LegsView.ShownEditor += new EventHandler(LegsView_ShownEditor);
            SpreadsView.RowCellStyle += new RowCellStyleEventHandler(SpreadsView_RowCellStyle);
            SpreadsView.CustomColumnDisplayText += SpreadsView_CustomColumnDisplayText;
            SpreadsView.RowCountChanged += SpreadsView_RowCountChanged;
            SpreadsView.CustomRowCellEdit += new CustomRowCellEditEventHandler(SpreadsView_CustomRowCellEdit);
            SpreadsView.CustomRowCellEditForEditing += new CustomRowCellEditEventHandler(SpreadsView_CustomRowCellEditForEditing);

            SpreadsView.DragObjectOver += new DevExpress.XtraGrid.Views.Base.DragObjectOverEventHandler(SpreadsView_DragObjectOver);
            SpreadsView.EndSorting += new EventHandler(SpreadsView_EndSorting);

            LegsView.CustomRowCellEdit += new CustomRowCellEditEventHandler(LegsView_CustomRowCellEdit);
            LegsView.RowCellStyle += new RowCellStyleEventHandler(LegsView_RowCellStyle);
            SpreadsView.ColumnChanged += SpreadsView_ColumnChanged;

            ri_bePosAction.ButtonClick += new ButtonPressedEventHandler(bePosAction_ButtonClick);
            ri_beLegAction.ButtonClick += new ButtonPressedEventHandler(beLegAction_ButtonClick);

            gridControl1.DragOver += new DragEventHandler(GridControl_DragOver);
            gridControl1.DragDrop += new DragEventHandler(GridControl_DragDrop);
            gridControl1.DataSourceChanged += new EventHandler(Grid_DataSourceChanged);
            ri_lkpExpiration.CustomDisplayText += ri_lkpExpiration_CustomDisplayText;
            ri_colQTY.EditValueChanging += new ChangingEventHandler(ri_colQTY_EditValueChanging);
            ri_spreadPriceSpin.ButtonClick += new ButtonPressedEventHandler(ri_spreadPriceSpin_ButtonClick);
            ri_spreadPriceButton.ButtonClick += new ButtonPressedEventHandler(ri_spreadPriceButton_ButtonClick);
            ri_beDelete.ButtonClick += new ButtonPressedEventHandler(ri_beDelete_ButtonClick);

            CreateHeaderAllActionButton();
        }

        private void SpreadsView_ColumnChanged(object sender, EventArgs e)
        {
            if (sender == colDelta)
            {
                SetDeltaColumnCaption();
            }
        }

        private void SetBetaSymbol(string symbol)
        {
            SetDeltaColumnCaption();
        }

        private void SetDeltaColumnCaption()
        {
            if (ViewModel != null && ViewModel.SpreadDataCalculator != null)
            {
                HandlerBase handler = ViewModel.SpreadDataCalculator.GetIndicator(colDelta.FieldName);
                if (handler != null)
                {
                    string caption = handler.Caption;

                    if (!String.IsNullOrEmpty(caption))
                    {
                        if (handler.UseCaptionForeColor)
                        {
                            colDelta.Caption =
                                String.Format(
                                    "<color={0}>{1}</color>",
                                    ColorTranslator.ToHtml(handler.CaptionForeColor),
                                    handler.Caption);
                        }
                        else
                        {
                            colDelta.Caption = caption;
                        }
                    }
                }
                ViewModel.SpreadDataCalculator.Refresh(false);
            }
        }

        public void Initialize()
        {
            CreateColumnManager();
            ViewModel.Initialize();
        }

        private void CreateColumnManager()
        {
            ViewModel.ColumnManager = new TheoPositionsContolColumnManager(SpreadsView, new PositionListMenuHandler(SpreadsView, ViewModel, HelpConstants.ActivePanelEnum.PositionList), ViewModel.SpreadDataCalculator, ViewModel.PositionsDataSet);
            ViewModel.ColumnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colSPREADTYPE, 2.5));
            _legColumnManager = new TheoPositionsContolLegColumnManager(LegsView, new PositionListMenuHandler(LegsView, ViewModel, HelpConstants.ActivePanelEnum.PositionList));
        }
        
        public IntPtr AppWindowHandle
        {
            private get
            {
                return ViewModel.ColumnManager != null ? ViewModel.ColumnManager.AppWindowHandle : IntPtr.Zero;
            }
            set
            {
                if (ViewModel.ColumnManager != null)
                {
                    ViewModel.ColumnManager.AppWindowHandle = value;
                }
            }
        }

        public void ShowControlSettingsMenu(Point pt, Control ctl)
        {
            if (ViewModel.ColumnManager != null)
            {
                ViewModel.ColumnManager.GridCustomization.ShowControlSettingsMenu(pt, ctl);
            }
        }

        private void SpreadsView_EndSorting(object sender, EventArgs e)
        {
            if (SpreadsView.SortInfo.Count == 0)
            {
                SpreadsView.SortInfo.AddRange(new[] { new GridColumnSortInfo(colVisiblePosition, DevExpress.Data.ColumnSortOrder.Ascending) });
            }
        }

        private void SetFormats()
        {
            colEXPIRATION.DisplayFormat.FormatString = Constants.ExpirationFormat;
            ri_lkpExpiration.DisplayFormat.FormatString = Constants.ExpirationFormat;
            ri_lkpExpiration.Columns["ExpirationDate"].FormatString = Constants.ExpirationFormat;
            ri_colQTY.Mask.EditMask = "N00";
        }

        private void ri_colQTY_EditValueChanging(object sender, ChangingEventArgs e)
        {
            GridView view = gridControl1.FocusedView as GridView;

            var legRow = view.GetDataRow(view.FocusedRowHandle) as PositionsControlDataSet.LegsRow;
            if (legRow == null)
            {
                return;
            }

            if (legRow.PositionsRow.IsRealPosition())
            {
                if (e.NewValue is string && (string)e.NewValue == string.Empty)
                {
                    return;
                }
                e.Cancel = !ViewModel.CanAllowQuantityValue(view, view.FocusedRowHandle, Convert.ToInt32(e.NewValue));
            }
        }

        private void Grid_DataSourceChanged(object sender, EventArgs e)
        {
            SetRowSeparator();
        }

        private void SpreadsView_RowCountChanged(object sender, EventArgs e)
        {
            SpreadsView.RowCountChanged -= SpreadsView_RowCountChanged;

            SetRowSeparator();
            ExpandAllTheoPositions();

            SpreadsView.RowCountChanged += SpreadsView_RowCountChanged;
        }

        private void CreateHeaderAllActionButton()
        {
            var headerButton = new ColumnHeaderButton(colPosAction, new EditorButton(ButtonPredefines.Glyph) { Image = ColorHelper.MakeTransparentByTopLeft(Resources.All1) });
            headerButton.ButtonClick += new ButtonPressedEventHandler(headerButton_ButtonClick);
        }

        private void View_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            GridView view = sender as GridView;

            if (!ViewModel.IsCellEditable(view, view.FocusedRowHandle, view.FocusedColumn))
            {
                e.Cancel = true;
                return;
            }

            DataRowView rowView = view.GetRow(view.FocusedRowHandle) as DataRowView;
            string columnName = view.FocusedColumn.FieldName;
            DataColumn column = rowView.Row.Table.Columns[columnName];
            object[] choiceList = ViewModel.SpreadsManager.ValueChoiceList(rowView.Row, column);

            RepositoryItem repListEdit = view.FocusedColumn.ColumnEdit;
            if (repListEdit != null)
            {
                if (repListEdit is RepositoryItemSpinEdit)
                {
                    RepositoryItemSpinEdit se = repListEdit as RepositoryItemSpinEdit;

                    if (choiceList != null && choiceList.Length > 0)
                        se.MinValue = (int)choiceList[0];
                    if (choiceList != null && choiceList.Length > 1)
                        se.MaxValue = (int)choiceList[1];
                    if (choiceList != null && choiceList.Length > 2)
                        se.Increment = (int)choiceList[2];
                }
                else if (repListEdit is RepositoryItemImageComboBox)
                {
                    RepositoryItemImageComboBox imageEdit = repListEdit as RepositoryItemImageComboBox;
                    imageEdit.Items.Clear();
                    foreach (object s in choiceList)
                    {
                        if (s is System.DateTime)
                        {
                            string imageComboText = ((DateTime)s).ToString(imageEdit.DisplayFormat.FormatString);
                            imageEdit.Items.Add(new ImageComboBoxItem(imageComboText, s));
                        }
                        else if (s is Enum)
                        {
                            imageEdit.Items.Add(new ImageComboBoxItem(Enums.GetDescription((Enum)s), (int)s));
                        }
                        else
                        {
                            imageEdit.Items.Add(new ImageComboBoxItem(s.ToString(), s));
                        }
                    }
                }
                else if (repListEdit is RepositoryItemComboBox)
                {
                    RepositoryItemComboBox cb = repListEdit as RepositoryItemComboBox;
                    cb.Items.Clear();
                    cb.Items.AddRange(choiceList);
                }
                else if (columnName == colEXPIRATION.FieldName)
                {
                    ri_lkpExpiration.DataSource = choiceList;
                }
            }
        }

        private void LegsView_ShownEditor(object sender, EventArgs e)
        {
            ColumnView view = (ColumnView)sender;
            if (view.FocusedColumn.FieldName == colEXPIRATION.FieldName)
            {
                var lrow = view.GetDataRow(view.FocusedRowHandle) as PositionsControlDataSet.LegsRow;
                if (lrow != null)
                {
                    try
                    {
                        LookUpEdit edit = (LookUpEdit)view.ActiveEditor;
                        var newFDates = ((object[])edit.Properties.DataSource).Cast<ExpirationContainer>().
                            Where(ec => ec.ExpirationDate == lrow.EXPIRATION && (int)ec.ExpirType == lrow.ExpType);
                        if (newFDates.Count() > 0)
                        {
                            edit.EditValue = newFDates.First();
                        }
                    }
                    catch (Exception) { }
                }
            }
        }

        private void ri_lkpExpiration_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (ReferenceEquals(e.Value, DBNull.Value) || e.Value == null)
                return;

            if (e.Value is ExpirationContainer)
            {
                e.DisplayText = (((ExpirationContainer)e.Value).ExpirationDate).ToString(ri_lkpExpiration.DisplayFormat.FormatString);
            }
        }
        #region Drag / Drop Handlers

        private void GridControl_DragOver(object sender, DragEventArgs e)
        {
            GridControl g = (GridControl)sender;
            Point p = g.PointToClient(new Point(e.X, e.Y));
            GridView gridView = g.GetViewAt(p) as GridView;

            if (gridView == null)
                return;

            GridHitInfo hitInfo = gridView.CalcHitInfo(p);

            if (e.Data.GetDataPresent(typeof(Spread)))
            {
                if (hitInfo.HitTest == GridHitTest.EmptyGridSpace)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
        }

        private void GridControl_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(Spread)))
            {
                ISpread s = e.Data.GetData(typeof(Spread)) as ISpread;
                posList_SpreadDrop(s);
            }
        }
        #endregion

        private void SpreadsView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            #region TheoPositions event
            var row = view.GetDataRow(e.RowHandle) as PositionsControlDataSet.PositionsRow;
            if (row == null)
            {
                return;
            }

            if (row.IsRealPosition())
            {
                // Position is not linked, Dim it
                if (!ViewModel.Connected)
                {
                    e.Appearance.BackColor = e.Appearance.BackColor.Shade(0.1f);
                    e.Appearance.ForeColor = e.Appearance.ForeColor.Shade(0.1f);
                    return;
                }
                else
                {
                    e.Appearance.BackColor = e.Appearance.BackColor.Shade(0.05f);
                    e.Appearance.ForeColor = e.Appearance.ForeColor.Shade(0.05f);
                }

                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                if (e.Column.Name == colSPREADTYPE.Name)
                {
                    object oVal = view.GetRowCellValue(e.RowHandle, ViewModel.PositionsDataSet.Positions.SideColumn.ColumnName);

                    if (oVal != null && oVal != DBNull.Value)
                    {
                        if ((Side)oVal == Side.Buy || (Side)oVal == Side.Cover)
                        {
                            e.Appearance.ForeColor = Constants.BuyColor;
                        }
                        else if ((Side)oVal == Side.Sell || (Side)oVal == Side.Short)
                        {
                            e.Appearance.ForeColor = Constants.SellColor;
                        }
                    }
                }
            }
            else if (e.Column.Name == colSPREADTYPE.Name)
            {
                object oVal = view.GetRowCellValue(e.RowHandle, ViewModel.PositionsDataSet.Positions.SideColumn.ColumnName);

                if (oVal != null && oVal != DBNull.Value)
                {
                    if ((Side)oVal == Side.Buy || (Side)oVal == Side.Cover)
                    {
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.BuyColor, .5f);
                    }
                    else if ((Side)oVal == Side.Sell || (Side)oVal == Side.Short)
                    {
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.SellColor, .5f);
                    }
                }
            }
            #endregion
        }

        private void LegsView_RowCellStyle(object sender, RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null)
                return;

            var row = view.GetDataRow(e.RowHandle) as PositionsControlDataSet.LegsRow;
            if (row == null)
            {
                return;
            }
            if (row.PositionsRow.IsRealPosition())
            {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                if (e.Column.FieldName == ViewModel.PositionsDataSet.Legs.SIDEColumn.ColumnName)
                {
                    object oVal = view.GetRowCellValue(e.RowHandle, ViewModel.PositionsDataSet.Legs.SIDEColumn.ColumnName);
                    if (oVal != null && oVal != DBNull.Value)
                    {
                        if ((Side)oVal == Side.Buy || (Side)oVal == Side.Cover)
                        {
                            e.Appearance.ForeColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.BuyColor, .9f);
                        }
                        else if ((Side)oVal == Side.Sell || (Side)oVal == Side.Short)
                        {
                            e.Appearance.ForeColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.SellColor, .9f);
                        }
                    }
                }
            }
            else if (e.Column.FieldName == ViewModel.PositionsDataSet.Legs.SIDEColumn.ColumnName)
            {
                object oVal = e.CellValue;
                if (oVal != null && oVal != DBNull.Value)
                {
                    if ((Side)oVal == Side.Buy || (Side)oVal == Side.Cover)
                    {
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.BuyColor, .5f);
                    }
                    else if ((Side)oVal == Side.Sell || (Side)oVal == Side.Short)
                    {
                        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Constants.SellColor, .5f);
                    }
                }
            }
            else if (e.Column.Name == colSTRIKE.Name)
            {
                object oVal = e.CellValue;
                if (oVal is double && (double)oVal == InvalidStrike)
                {
                    e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    e.Appearance.ForeColor = Color.Red;
                }
            }
        }

        public void ExpandAllTheoPositions()
        {
            GridView gridView = gridControl1.MainView as GridView;

            gridView.BeginUpdate();

            try
            {
                int rowHndl = gridView.DataRowCount;

                for (int i = 0; i < rowHndl; i++)
                {
                    if (!ViewModel.IsRealPosition(gridView, i))
                    {
                        gridView.SetMasterRowExpanded(i, true);
                    }
                }
            }
            finally
            {
                gridView.EndUpdate();
            }
        }

        private void headerButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GridView view = gridControl1.FocusedView as GridView;
            if (view == null)
            {
                return;
            }

            Rectangle rect = ((ColumnHeaderButton)sender).GetButtonRect();

            var point = new Point(rect.Left, rect.Top + rect.Height);

            ((PositionListMenuHandler)ViewModel.ColumnManager.GridCustomization).ShowHeaderPopup(view, point);
        }

        private void ri_beDelete_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!ViewModel.IsRealPosition(SpreadsView, SpreadsView.FocusedRowHandle))
            {
                ViewModel.DeleteSpread(SpreadsView, SpreadsView.FocusedRowHandle);
            }
        }

        private void SpreadsView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.Column.Name == colSpreadSEL.Name)
            {
                bool showCheckBox = ShowSelectionCheckBox(view, e.RowHandle);
                if (!showCheckBox)
                    e.RepositoryItem = ri_empty;
            }
            else if (e.Column.Name == colDelete.Name)
            {
                if (ViewModel.IsRealPosition(view, e.RowHandle))
                {
                    e.RepositoryItem = ri_empty;
                }
            }
            if (e.Column.Name == colPrice.Name)
            {
                e.RepositoryItem = GetSpreadPriceEditor(view, e.RowHandle);
            }
            else if (e.Column.FieldName == ViewModel.PositionsDataSet.Positions.SPREADTYPEColumn.ColumnName)
            {
                if (ViewModel.IsRealPosition(view, e.RowHandle))
                {
                    e.RepositoryItem = ri_edit;
                }
            }
        }

        private void LegsView_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.Column.Name == colLegSEL.Name)
            {
                e.RepositoryItem = ri_empty;
                return;
            }

            if (e.Column.Name == colLegAction.Name)
            {
                if (!ViewModel.IsRealPosition(view, e.RowHandle))
                {
                    e.RepositoryItem = ri_empty;
                    return;
                }
            }
            else if (!ViewModel.IsCellEditable(view, e.RowHandle, e.Column))
            {
                e.RepositoryItem = ri_edit;
            }
        }

        private void SpreadsView_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.Column.FieldName == ViewModel.PositionsDataSet.Positions.SPREADTYPEColumn.ColumnName)
            {
                int rowHndl = view.GetRowHandle(e.ListSourceRowIndex);

                if (!SpreadsView.IsValidRowHandle(rowHndl))
                    return;

                var row = view.GetDataRow(rowHndl) as PositionsControlDataSet.PositionsRow;

                if (!view.GetMasterRowExpanded(rowHndl) && !row.IsDescriptionNull())
                {
                    e.DisplayText = row.Description;
                }
            }
        }

        private void ri_spreadPriceButton_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 0)
            {
                GridView view = gridControl1.FocusedView as GridView;
                if (view == null || view.FocusedRowHandle < 0)
                    return;

                ViewModel.LockSpreadPrice(view, view.FocusedRowHandle, true);
                view.UpdateCurrentRow();
                view.CloseEditor();
            }
        }

        private void ri_spreadPriceSpin_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (e.Button.Index == 1)
            {
                GridView view = gridControl1.FocusedView as GridView;
                if (view == null || view.FocusedRowHandle < 0)
                    return;

                ViewModel.LockSpreadPrice(view, view.FocusedRowHandle, false);
                view.UpdateCurrentRow();
                view.CloseEditor();
            }
        }

        private void SpreadsView_CustomRowCellEditForEditing(object sender, CustomRowCellEditEventArgs e)
        {
            SpreadsView_CustomRowCellEdit(sender, e);
        }

        private RepositoryItem GetSpreadPriceEditor(GridView view, int rowHandle)
        {
            if (rowHandle < 0)
                return ri_empty;

            var row = view.GetDataRow(rowHandle) as PositionsControlDataSet.PositionsRow;
            if (row == null)
                return ri_empty;

            ISpread spread = ViewModel.GetSpread(row);
            if (spread == null)
                return ri_empty;

            IPriceFormatter pf = FormattersFactory.GetPriceFormatterCR(spread);
            pf.MinValue = decimal.MinValue;

            if (row.IsRealPosition())
            {
                SetPriceFormatter(ri_ReadonlyText, pf);
                return ri_ReadonlyText;
            }
            if (ViewModel.IsSpreadPriceLocked(view, rowHandle))
            {
                ri_spreadPriceSpin.Formatter = pf;
                ri_spreadPriceSpin.Increment = Convert.ToDecimal(MathHelper.GetMinimalPriceIncrement(spread));
                return ri_spreadPriceSpin;
            }
            SetPriceFormatter(ri_spreadPriceButton, pf);
            return ri_spreadPriceButton;
        }

        private void SetPriceFormatter(RepositoryItemTextEdit edit, IPriceFormatter formatter)
        {
            edit.BeginUpdate();
            try
            {
                edit.EditFormat.FormatType = FormatType.Custom;
                edit.EditFormat.Format = formatter as IFormatProvider;
                edit.EditFormat.FormatString = formatter.FormatString;
                edit.DisplayFormat.FormatType = FormatType.Custom;
                edit.DisplayFormat.Format = formatter as IFormatProvider;
                edit.DisplayFormat.FormatString = formatter.FormatString;
            }
            finally
            {
                edit.CancelUpdate();
            }
        }

        private bool ShowSelectionCheckBox(GridView view, int RowHandle)
        {
            var row = view.GetDataRow(RowHandle);
            if (row == null)
                return false;

            string udesc = "";
            if (row is PositionsControlDataSet.LegsRow)
            {
                udesc = (row as PositionsControlDataSet.LegsRow).PositionsRow.USYMBOL;
            }
            else if (row is PositionsControlDataSet.PositionsRow)
            {
                udesc = (row as PositionsControlDataSet.PositionsRow).USYMBOL;
            }

            if (udesc != ViewModel.CurrentUnderlying)
                return false;

            if (row is PositionsControlDataSet.LegsRow &&
                ViewModel.IsRealPosition(row))
                return false;

            return true;
        }

        private void SetRowSeparator()
        {
            int realsCount = 0;
            int thesCount = 0;
            for (int i = 0; i < SpreadsView.DataRowCount; i++)
            {
                var row = SpreadsView.GetDataRow(i) as PositionsControlDataSet.PositionsRow;
                if (row != null && RealPositionsControlHelper.IsRealPosition(row))
                    realsCount++;
                else
                    thesCount++;
            }
            if (realsCount > 0 && thesCount > 0)
                SpreadsView.Separator = new RowSeparatorInfo(8, realsCount - 1);
            else
                SpreadsView.Separator = null;
        }

        private bool CheckContractSize(DataRow sourceRow, DataRow targetRow)
        {
            var targetLegRows = ViewModel.PositionsDataSet.GetPositionLegRows(targetRow);
            if (targetLegRows.Length == 0)
                return true;
            int tgtOptionIndex = Array.FindIndex(targetLegRows, (l) => PositionsControlDataSetHelper.IsOption(l));
            if (tgtOptionIndex == -1)
                return true;
            int tgtCntSize = targetLegRows[tgtOptionIndex].CNTRSIZE;
            int srcCntSize = 0;
            if (sourceRow is PositionsControlDataSet.LegsRow)
            {
                if (PositionsControlDataSetHelper.IsUnderlying((PositionsControlDataSet.LegsRow)sourceRow))
                    return true;
                srcCntSize = (sourceRow as PositionsControlDataSet.LegsRow).CNTRSIZE;
            }
            else if (sourceRow is PositionsControlDataSet.PositionsRow)
            {
                targetLegRows = ViewModel.PositionsDataSet.GetPositionLegRows(targetRow);
                if (targetLegRows.Length == 0)
                    return true;
                tgtOptionIndex = Array.FindIndex(targetLegRows, (l) => l.INSTRUMENT == (int)Instrument.Option ||
                    l.INSTRUMENT == (int)Instrument.Future || l.INSTRUMENT == (int)Instrument.FutureOption);
                if (tgtOptionIndex == -1)
                    return true;
                srcCntSize = targetLegRows[tgtOptionIndex].CNTRSIZE;
            }
            return srcCntSize == tgtCntSize;
        }
        #region Drag & Drop helpers

        void _dragDropHelper_BeginSpreadMove(DataRow row, int PositionFrom, int PositionTo)
        {
            ViewModel.BlockEvents();
        }

        void _dragDropHelper_EndSpreadMove(DataRow row, int PositionFrom, int PositionTo)
        {
            ViewModel.UnBlockEvents();
        }

        void _dragDropHelper_BeginLegMove(DataRow row, int SpreadIdFrom, int SpreadIdTo)
        {
            ViewModel.BlockEvents();
        }
        #endregion

        private void SpreadsView_DragObjectOver(object sender, DragObjectOverEventArgs e)
        {
            GridView view = sender as GridView;
            if (e.DragObject is GridColumn &&
                e.DropInfo.Index >= 0 &&
                (e.DropInfo.Index < 1 || e.DropInfo.Index >= view.VisibleColumns.Count))
            {
                e.DropInfo.Valid = false;
            }
            else if (e.DragObject is GridColumn &&
                e.DropInfo.Index >= 0 &&
                (e.DropInfo.Index >= 1 || e.DropInfo.Index < view.VisibleColumns.Count))
            {
                e.DropInfo.Valid = true;
            }
        }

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
            }
        }

        public void SaveLayout(string file)
        {
            if (ViewModel.ColumnManager == null)
                return;

            try
            {
                ViewModel.BlockEvents();
                ViewModel.ColumnManager.SaveLayout(file);
                _legColumnManager.SaveLayout(GetDetailLayoutFileName(file));
            }
            finally
            {
                ViewModel.UnBlockEvents();
            }
        }

        public void RestoreLayout(string file)
        {
            if (ViewModel.ColumnManager == null)
                return;

            try
            {
                ViewModel.BlockEvents();
                int width = colPosAction.Width;
                ViewModel.ColumnManager.RestoreLayout(file);
                _legColumnManager.RestoreLayout(GetDetailLayoutFileName(file));
                colPosAction.Width = width;
            }
            finally
            {
                ViewModel.UnBlockEvents();
            }
        }

        private static string GetDetailLayoutFileName(string masterFile)
        {
            FileInfo fileInfo = new FileInfo(masterFile);
            return fileInfo.FullName.Insert(fileInfo.FullName.Length - fileInfo.Extension.Length,
                "Detail");
        }

        public void RemoveColumn(GridColumn col)
        {
            ViewModel.ColumnManager.ShowColumn(col.FieldName, false);
        }

        private void posList_SpreadDrop(ISpread s)
        {
            ISpread spr = new Spread(s);
            ViewModel.AddSpread(spr);
        }

        private void LegsViewValidatingEditor(object sender, BaseContainerValidateEditorEventArgs e)
        {
            GridView view = sender as GridView;
            if (view != null && view.FocusedColumn.FieldName == "QTY" && Convert.ToInt32(e.Value) == 0)
            {
                e.Valid = false;
                DevExpress.Utils.FormatInfo fi = view.FocusedColumn.ColumnEdit.DisplayFormat;
                e.ErrorText = fi.FormatString;
            }
        }

        private void toolTipControllerTheoPos_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl1)
                return;
            GridView viewAtPoint = SpreadsView.GridControl.GetViewAt(e.ControlMousePosition) as GridView;
            if (viewAtPoint == null)
                return;
            GridHitInfo hitInfo = viewAtPoint.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest == GridHitTest.RowGroup)
                return;
            if (!hitInfo.InRowCell)
                return;
            e.Info = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell"), hitInfo.Column.ToolTip);
        }

        private void PositionListControl_Load(object sender, EventArgs e)
        {
            if (DesignMode)
                return;
            gridControl1.ForceInitialize();
        }

        private void beLegAction_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GridView view = gridControl1.FocusedView as GridView;
            if (view == null)
                return;

            if (e.Button.Index == 0)
            {
                ButtonEdit edit = sender as ButtonEdit;
                ButtonEditViewInfo viewInfo = edit.GetViewInfo() as ButtonEditViewInfo;
                EditorButtonObjectInfoArgs buttonInfo = viewInfo.ButtonInfoByButton(e.Button);
                Point topLeft = new Point(buttonInfo.Bounds.Left + 1, buttonInfo.Bounds.Bottom - 2);
                topLeft = edit.PointToScreen(topLeft);
                topLeft = gridControl1.PointToClient(topLeft);
                ((PositionListMenuHandler)ViewModel.ColumnManager.GridCustomization).ShowPopup(view, topLeft);
            }
        }

        private void bePosAction_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            GridView view = gridControl1.FocusedView as GridView;
            if (view == null)
                return;

            if (e.Button.Index == 0)
            {
                ButtonEdit edit = sender as ButtonEdit;
                ButtonEditViewInfo viewInfo = edit.GetViewInfo() as ButtonEditViewInfo;
                EditorButtonObjectInfoArgs buttonInfo = viewInfo.ButtonInfoByButton(e.Button);
                Point topLeft = new Point(buttonInfo.Bounds.Left + 1, buttonInfo.Bounds.Bottom - 2);
                topLeft = edit.PointToScreen(topLeft);
                topLeft = gridControl1.PointToClient(topLeft);
                ((PositionListMenuHandler)ViewModel.ColumnManager.GridCustomization).ShowPopup(view, topLeft);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            SerializableAppearanceObject serializableAppearanceObject1 = new SerializableAppearanceObject();
            GridLevelNode gridLevelNode1 = new GridLevelNode();
            SerializableAppearanceObject serializableAppearanceObject2 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject3 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject4 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject5 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject6 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject7 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject8 = new SerializableAppearanceObject();
            SerializableAppearanceObject serializableAppearanceObject9 = new SerializableAppearanceObject();
            LegsView = new SeparatorGridView();
            colLegSEL = new GridColumn();
            colSIDE = new GridColumn();
            ri_Icb = new RepositoryItemImageComboBox();
            colQTY = new GridColumn();
            ri_colQTY = new RepositoryItemSpinEdit();
            colOSYMBOL = new GridColumn();
            colEXPIRATION = new GridColumn();
            ri_lkpExpiration = new RepositoryItemLookUpEdit();
            colSTRIKE = new GridColumn();
            ri_cbSTRIKE = new RepositoryItemComboBox();
            colOTYPE = new GridColumn();
            colLegPrice = new GridColumn();
            colLegVolatility = new GridColumn();
            colCNTRSZ = new GridColumn();
            colValid = new GridColumn();
            colLegAction = new GridColumn();
            ri_beLegAction = new RepositoryItemButtonEdit();
            colLegIndex = new GridColumn();
            gridControl1 = new SeparatorGridControl();
            SpreadsView = new SeparatorGridView();
            colSpreadSEL = new GridColumn();
            colSPREADTYPE = new GridColumn();
            ri_cbSTYPE = new RepositoryItemComboBox();
            colCustomName = new GridColumn();
            colCustomNote = new GridColumn();
            colSPREADSIDE = new GridColumn();
            colUNDERLIER = new GridColumn();
            colPrice = new GridColumn();
            colDelta = new GridColumn();
            colMaxReward = new GridColumn();
            colMaxRisk = new GridColumn();
            colDelete = new GridColumn();
            ri_beDelete = new RepositoryItemButtonEdit();
            colPosAction = new GridColumn();
            ri_bePosAction = new RepositoryItemButtonEdit();
            colVisiblePosition = new GridColumn();
            ri_legPriceSpin = new RepositoryItemPriceSpinEdit();
            ri_legPriceButton = new RepositoryItemButtonEdit();
            ri_impVolButton = new RepositoryItemButtonEdit();
            ri_impVolSpin = new RepositoryItemSpinEdit();
            ri_spreadPriceSpin = new RepositoryItemPriceSpinEdit();
            ri_spreadPriceButton = new RepositoryItemButtonEdit();
            ri_ReadonlyText = new RepositoryItemTextEdit();
            toolTipControllerTheoPos = new ToolTipController();
            colUDESCRIPTION = new GridColumn();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            ((System.ComponentModel.ISupportInitialize)(LegsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_Icb)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_colQTY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_lkpExpiration)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_cbSTRIKE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_beLegAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(SpreadsView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_cbSTYPE)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_beDelete)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_bePosAction)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_legPriceSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_legPriceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_impVolButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_impVolSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_spreadPriceSpin)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_spreadPriceButton)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(ri_ReadonlyText)).BeginInit();
            SuspendLayout();
            // 
            // LegsView
            // 
            LegsView.BorderStyle = BorderStyles.NoBorder;
            LegsView.Columns.AddRange(new GridColumn[] {
                colLegSEL,
                colSIDE,
                colQTY,
                colOSYMBOL,
                colEXPIRATION,
                colSTRIKE,
                colOTYPE,
                colLegPrice,
                colLegVolatility,
                colCNTRSZ,
                colValid,
                colLegAction,
                colLegIndex});
            LegsView.GridControl = gridControl1;
            LegsView.Name = "LegsView";
            LegsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            LegsView.OptionsCustomization.AllowFilter = false;
            LegsView.OptionsCustomization.AllowGroup = false;
            LegsView.OptionsCustomization.AllowQuickHideColumns = false;
            LegsView.OptionsCustomization.AllowSort = false;
            LegsView.OptionsDetail.ShowDetailTabs = false;
            LegsView.OptionsFind.AllowFindPanel = false;
            LegsView.OptionsLayout.LayoutVersion = "7";
            LegsView.OptionsMenu.EnableGroupPanelMenu = false;
            LegsView.OptionsMenu.ShowAutoFilterRowItem = false;
            LegsView.OptionsMenu.ShowDateTimeGroupIntervalItems = false;
            LegsView.OptionsMenu.ShowGroupSortSummaryItems = false;
            LegsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            LegsView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            LegsView.OptionsView.AllowGlyphSkinning = true;
            LegsView.OptionsView.GroupFooterShowMode = GroupFooterShowMode.Hidden;
            LegsView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            LegsView.OptionsView.ShowDetailButtons = false;
            LegsView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            LegsView.OptionsView.ShowGroupExpandCollapseButtons = false;
            LegsView.OptionsView.ShowGroupPanel = false;
            LegsView.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            LegsView.PaintStyleName = "Skin";
            LegsView.RowHeightPad = 2;
            LegsView.Separator = null;
            LegsView.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(colLegIndex, DevExpress.Data.ColumnSortOrder.Ascending)});
            LegsView.ValidatingEditor += new BaseContainerValidateEditorEventHandler(LegsViewValidatingEditor);
            // 
            // colLegSEL
            // 
            colLegSEL.Caption = "Sel";
            colLegSEL.FieldName = "Sel";
            colLegSEL.Fixed = FixedStyle.Left;
            colLegSEL.Name = "colLegSEL";
            colLegSEL.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colLegSEL.OptionsColumn.AllowIncrementalSearch = false;
            colLegSEL.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colLegSEL.OptionsColumn.AllowMove = false;
            colLegSEL.OptionsColumn.AllowShowHide = false;
            colLegSEL.OptionsColumn.AllowSize = false;
            colLegSEL.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLegSEL.OptionsColumn.FixedWidth = true;
            colLegSEL.OptionsColumn.ShowCaption = false;
            colLegSEL.OptionsColumn.ShowInCustomizationForm = false;
            colLegSEL.OptionsColumn.ShowInExpressionEditor = false;
            colLegSEL.Width = 20;
            // 
            // colSIDE
            // 
            colSIDE.Caption = Resources.Side;
            colSIDE.ColumnEdit = ri_Icb;
            colSIDE.FieldName = "SIDE";
            colSIDE.Name = "colSIDE";
            colSIDE.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colSIDE.OptionsColumn.AllowShowHide = false;
            colSIDE.OptionsColumn.AllowSort = DefaultBoolean.False;
            colSIDE.OptionsColumn.ShowInCustomizationForm = false;
            colSIDE.Tag = true;
            colSIDE.ToolTip = Resources.Side;
            colSIDE.Visible = true;
            colSIDE.VisibleIndex = 0;
            // 
            // ri_Icb
            // 
            ri_Icb.AutoHeight = false;
            ri_Icb.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            ri_Icb.Name = "ri_Icb";
            // 
            // colQTY
            // 
            colQTY.AppearanceCell.Options.UseTextOptions = true;
            colQTY.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colQTY.Caption = Resources.Qty;
            colQTY.ColumnEdit = ri_colQTY;
            colQTY.FieldName = "QTY";
            colQTY.Name = "colQTY";
            colQTY.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colQTY.OptionsColumn.AllowShowHide = false;
            colQTY.OptionsColumn.AllowSort = DefaultBoolean.False;
            colQTY.OptionsColumn.ShowInCustomizationForm = false;
            colQTY.Tag = true;
            colQTY.ToolTip = Resources.Quantity;
            colQTY.Visible = true;
            colQTY.VisibleIndex = 1;
            // 
            // ri_colQTY
            // 
            ri_colQTY.AllowNullInput = DefaultBoolean.False;
            ri_colQTY.AutoHeight = false;
            ri_colQTY.Buttons.AddRange(new EditorButton[] {
                new EditorButton()});
            ri_colQTY.DisplayFormat.FormatType = FormatType.Numeric;
            ri_colQTY.IsFloatValue = false;
            ri_colQTY.Mask.EditMask = "N00";
            ri_colQTY.Mask.UseMaskAsDisplayFormat = true;
            ri_colQTY.Name = "ri_colQTY";
            // 
            // colOSYMBOL
            // 
            colOSYMBOL.Caption = Resources.Symbol;
            colOSYMBOL.FieldName = "USYMBOL";
            colOSYMBOL.Name = "colOSYMBOL";
            colOSYMBOL.OptionsColumn.AllowEdit = false;
            colOSYMBOL.OptionsColumn.AllowFocus = false;
            colOSYMBOL.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colOSYMBOL.OptionsColumn.AllowSort = DefaultBoolean.False;
            colOSYMBOL.OptionsColumn.ReadOnly = true;
            colOSYMBOL.ToolTip = "Symbol";
            colOSYMBOL.Visible = true;
            colOSYMBOL.VisibleIndex = 2;
            // 
            // colEXPIRATION
            // 
            colEXPIRATION.Caption = Resources.Expiration;
            colEXPIRATION.ColumnEdit = ri_lkpExpiration;
            colEXPIRATION.FieldName = "EXPIRATION";
            colEXPIRATION.Name = "colEXPIRATION";
            colEXPIRATION.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colEXPIRATION.OptionsColumn.AllowShowHide = false;
            colEXPIRATION.OptionsColumn.AllowSort = DefaultBoolean.False;
            colEXPIRATION.OptionsColumn.ShowInCustomizationForm = false;
            colEXPIRATION.Tag = true;
            colEXPIRATION.ToolTip = Resources.Expiration;
            colEXPIRATION.Visible = true;
            colEXPIRATION.VisibleIndex = 3;
            // 
            // ri_lkpExpiration
            // 
            ri_lkpExpiration.AutoHeight = false;
            ri_lkpExpiration.BestFitMode = BestFitMode.BestFitResizePopup;
            ri_lkpExpiration.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            ri_lkpExpiration.Columns.AddRange(new LookUpColumnInfo[] {
                new LookUpColumnInfo("ExpirationDate", "Expiration", 5, FormatType.DateTime, "MMM dd, yy", true, HorzAlignment.Default),
                new LookUpColumnInfo("ExpiryTypeString", 5, "Expiry Type")});
            ri_lkpExpiration.DisplayMember = "ExpirationDate";
            ri_lkpExpiration.Name = "ri_lkpExpiration";
            ri_lkpExpiration.NullText = "";
            ri_lkpExpiration.PopupFormMinSize = new Size(130, 0);
            ri_lkpExpiration.ShowFooter = false;
            ri_lkpExpiration.ShowHeader = false;
            // 
            // colSTRIKE
            // 
            colSTRIKE.AppearanceCell.Options.UseTextOptions = true;
            colSTRIKE.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colSTRIKE.Caption = Resources.Strike;
            colSTRIKE.ColumnEdit = ri_cbSTRIKE;
            colSTRIKE.FieldName = "STRIKE";
            colSTRIKE.Name = "colSTRIKE";
            colSTRIKE.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colSTRIKE.OptionsColumn.AllowShowHide = false;
            colSTRIKE.OptionsColumn.AllowSort = DefaultBoolean.False;
            colSTRIKE.OptionsColumn.ShowInCustomizationForm = false;
            colSTRIKE.Tag = true;
            colSTRIKE.ToolTip = Resources.Strike;
            colSTRIKE.Visible = true;
            colSTRIKE.VisibleIndex = 4;
            // 
            // ri_cbSTRIKE
            // 
            ri_cbSTRIKE.AutoHeight = false;
            ri_cbSTRIKE.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            ri_cbSTRIKE.Name = "ri_cbSTRIKE";
            ri_cbSTRIKE.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // colOTYPE
            // 
            colOTYPE.Caption = Resources.Type;
            colOTYPE.ColumnEdit = ri_Icb;
            colOTYPE.FieldName = "OTYPE";
            colOTYPE.Name = "colOTYPE";
            colOTYPE.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colOTYPE.OptionsColumn.AllowShowHide = false;
            colOTYPE.OptionsColumn.AllowSort = DefaultBoolean.False;
            colOTYPE.OptionsColumn.ShowInCustomizationForm = false;
            colOTYPE.Tag = true;
            colOTYPE.ToolTip = Resources.Type;
            colOTYPE.Visible = true;
            colOTYPE.VisibleIndex = 5;
            // 
            // colLegPrice
            // 
            colLegPrice.Caption = Resources.LegPrice;
            colLegPrice.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            colLegPrice.DisplayFormat.FormatType = FormatType.Numeric;
            colLegPrice.FieldName = "LegPrice";
            colLegPrice.Name = "colLegPrice";
            colLegPrice.OptionsColumn.AllowEdit = false;
            colLegPrice.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLegPrice.OptionsColumn.ShowInCustomizationForm = false;
            colLegPrice.OptionsFilter.AllowAutoFilter = false;
            colLegPrice.OptionsFilter.AllowFilter = false;
            colLegPrice.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            colLegPrice.ToolTip = Resources.LegPrice;
            // 
            // colLegVolatility
            // 
            colLegVolatility.AppearanceCell.Options.UseTextOptions = true;
            colLegVolatility.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colLegVolatility.Caption = Resources.Volatility;
            colLegVolatility.FieldName = "LegVolatility";
            colLegVolatility.Name = "colLegVolatility";
            colLegVolatility.OptionsColumn.AllowEdit = false;
            colLegVolatility.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLegVolatility.OptionsFilter.AllowAutoFilter = false;
            colLegVolatility.OptionsFilter.AllowFilter = false;
            colLegVolatility.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            colLegVolatility.ToolTip = Resources.Volatility;
            colLegVolatility.Visible = true;
            colLegVolatility.VisibleIndex = 6;
            // 
            // colCNTRSZ
            // 
            colCNTRSZ.Caption = Resources.SPC;
            colCNTRSZ.FieldName = "CNTRSIZE";
            colCNTRSZ.Name = "colCNTRSZ";
            colCNTRSZ.OptionsColumn.AllowEdit = false;
            colCNTRSZ.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colCNTRSZ.OptionsColumn.AllowSort = DefaultBoolean.False;
            colCNTRSZ.ToolTip = "Shares Per Contract";
            // 
            // colValid
            // 
            colValid.Caption = Resources.Valid;
            colValid.FieldName = "Valid";
            colValid.Name = "colValid";
            colValid.OptionsColumn.AllowEdit = false;
            colValid.OptionsColumn.AllowFocus = false;
            colValid.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colValid.OptionsColumn.AllowIncrementalSearch = false;
            colValid.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colValid.OptionsColumn.AllowMove = false;
            colValid.OptionsColumn.AllowShowHide = false;
            colValid.OptionsColumn.AllowSize = false;
            colValid.OptionsColumn.AllowSort = DefaultBoolean.False;
            colValid.OptionsColumn.ReadOnly = true;
            colValid.OptionsColumn.ShowInCustomizationForm = false;
            colValid.OptionsColumn.ShowInExpressionEditor = false;
            colValid.OptionsColumn.TabStop = false;
            // 
            // colLegAction
            // 
            colLegAction.ColumnEdit = ri_beLegAction;
            colLegAction.FieldName = "colLegAction";
            colLegAction.Fixed = FixedStyle.Right;
            colLegAction.Name = "colLegAction";
            colLegAction.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colLegAction.OptionsColumn.AllowIncrementalSearch = false;
            colLegAction.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colLegAction.OptionsColumn.AllowMove = false;
            colLegAction.OptionsColumn.AllowShowHide = false;
            colLegAction.OptionsColumn.AllowSize = false;
            colLegAction.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLegAction.OptionsColumn.FixedWidth = true;
            colLegAction.OptionsColumn.ShowCaption = false;
            colLegAction.OptionsColumn.ShowInCustomizationForm = false;
            colLegAction.OptionsFilter.AllowAutoFilter = false;
            colLegAction.OptionsFilter.AllowFilter = false;
            colLegAction.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            colLegAction.Visible = true;
            colLegAction.VisibleIndex = 7;
            colLegAction.Width = 20;
            // 
            // ri_beLegAction
            // 
            ri_beLegAction.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, ImageLocation.MiddleCenter, Resources.Actions, new KeyShortcut(Keys.None), serializableAppearanceObject1, "", null, null, true)});
            ri_beLegAction.Name = "ri_beLegAction";
            ri_beLegAction.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // colLegIndex
            // 
            colLegIndex.Caption = "Index";
            colLegIndex.FieldName = "LegNum";
            colLegIndex.Name = "colLegIndex";
            colLegIndex.OptionsColumn.AllowEdit = false;
            colLegIndex.OptionsColumn.AllowFocus = false;
            colLegIndex.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colLegIndex.OptionsColumn.AllowIncrementalSearch = false;
            colLegIndex.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colLegIndex.OptionsColumn.AllowMove = false;
            colLegIndex.OptionsColumn.AllowShowHide = false;
            colLegIndex.OptionsColumn.AllowSize = false;
            colLegIndex.OptionsColumn.AllowSort = DefaultBoolean.False;
            colLegIndex.OptionsColumn.FixedWidth = true;
            colLegIndex.OptionsColumn.ShowInCustomizationForm = false;
            colLegIndex.OptionsColumn.TabStop = false;
            colLegIndex.Width = 20;
            // 
            // gridControl1
            // 
            gridControl1.AllowDrop = true;
            gridControl1.Dock = DockStyle.Fill;
            gridLevelNode1.LevelTemplate = LegsView;
            gridLevelNode1.RelationName = "Positions_Legs";
            gridControl1.LevelTree.Nodes.AddRange(new GridLevelNode[] {
                gridLevelNode1});
            gridControl1.Location = new Point(0, 0);
            gridControl1.MainView = SpreadsView;
            gridControl1.Name = "gridControl1";
            gridControl1.RepositoryItems.AddRange(new RepositoryItem[] {
                ri_bePosAction,
                ri_colQTY,
                ri_cbSTYPE,
                ri_cbSTRIKE,
                ri_beLegAction,
                ri_Icb,
                ri_legPriceSpin,
                ri_legPriceButton,
                ri_impVolButton,
                ri_impVolSpin,
                ri_lkpExpiration,
                ri_beDelete,
                ri_spreadPriceSpin,
                ri_spreadPriceButton,
                ri_ReadonlyText});
            gridControl1.Size = new Size(580, 243);
            gridControl1.TabIndex = 0;
            gridControl1.ToolTipController = toolTipControllerTheoPos;
            gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                SpreadsView,
                LegsView});
            // 
            // SpreadsView
            // 
            SpreadsView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            SpreadsView.Appearance.HeaderPanel.TextOptions.HAlignment = HorzAlignment.Center;
            SpreadsView.Appearance.Row.Options.UseTextOptions = true;
            SpreadsView.Appearance.Row.TextOptions.HAlignment = HorzAlignment.Center;
            SpreadsView.BorderStyle = BorderStyles.NoBorder;
            SpreadsView.Columns.AddRange(new GridColumn[] {
                colSpreadSEL,
                colSPREADTYPE,
                colCustomName,
                colCustomNote,
                colSPREADSIDE,
                colUNDERLIER,
                colPrice,
                colDelta,
                colMaxReward,
                colMaxRisk,
                colDelete,
                colPosAction,
                colVisiblePosition});
            SpreadsView.GridControl = gridControl1;
            SpreadsView.GroupSummary.AddRange(new GridSummaryItem[] {
                new GridGroupSummaryItem(DevExpress.Data.SummaryItemType.Count, "PORTFOLIO", null, "")});
            SpreadsView.IndicatorWidth = 15;
            SpreadsView.Name = "SpreadsView";
            SpreadsView.OptionsBehavior.EditorShowMode = EditorShowMode.MouseDown;
            SpreadsView.OptionsCustomization.AllowSort = false;
            SpreadsView.OptionsDetail.AllowExpandEmptyDetails = true;
            SpreadsView.OptionsDetail.ShowDetailTabs = false;
            SpreadsView.OptionsFind.AllowFindPanel = false;
            SpreadsView.OptionsLayout.LayoutVersion = "9";
            SpreadsView.OptionsSelection.EnableAppearanceFocusedRow = false;
            SpreadsView.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CellSelect;
            SpreadsView.OptionsView.AllowGlyphSkinning = true;
            SpreadsView.OptionsView.AllowHtmlDrawHeaders = true;
            SpreadsView.OptionsView.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            SpreadsView.OptionsView.ShowFilterPanelMode = ShowFilterPanelMode.Never;
            SpreadsView.OptionsView.ShowGroupPanel = false;
            SpreadsView.OptionsView.ShowPreviewRowLines = DefaultBoolean.False;
            SpreadsView.PaintStyleName = "Skin";
            SpreadsView.RowHeightPad = 2;
            SpreadsView.Separator = null;
            SpreadsView.SortInfo.AddRange(new GridColumnSortInfo[] {
                new GridColumnSortInfo(colVisiblePosition, DevExpress.Data.ColumnSortOrder.Ascending)});
            // 
            // colSpreadSEL
            // 
            colSpreadSEL.Caption = "Sel";
            colSpreadSEL.FieldName = "SEL";
            colSpreadSEL.Fixed = FixedStyle.Left;
            colSpreadSEL.Name = "colSpreadSEL";
            colSpreadSEL.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colSpreadSEL.OptionsColumn.AllowIncrementalSearch = false;
            colSpreadSEL.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colSpreadSEL.OptionsColumn.AllowMove = false;
            colSpreadSEL.OptionsColumn.AllowShowHide = false;
            colSpreadSEL.OptionsColumn.AllowSize = false;
            colSpreadSEL.OptionsColumn.AllowSort = DefaultBoolean.False;
            colSpreadSEL.OptionsColumn.FixedWidth = true;
            colSpreadSEL.OptionsColumn.ShowCaption = false;
            colSpreadSEL.OptionsColumn.ShowInCustomizationForm = false;
            colSpreadSEL.OptionsColumn.ShowInExpressionEditor = false;
            colSpreadSEL.OptionsFilter.AllowAutoFilter = false;
            colSpreadSEL.OptionsFilter.AllowFilter = false;
            colSpreadSEL.Visible = true;
            colSpreadSEL.VisibleIndex = 0;
            colSpreadSEL.Width = 30;
            // 
            // colSPREADTYPE
            // 
            colSPREADTYPE.AppearanceCell.Options.UseTextOptions = true;
            colSPREADTYPE.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colSPREADTYPE.Caption = "Spread";
            colSPREADTYPE.ColumnEdit = ri_cbSTYPE;
            colSPREADTYPE.FieldName = "SPREADTYPE";
            colSPREADTYPE.Name = "colSPREADTYPE";
            colSPREADTYPE.OptionsColumn.AllowGroup = DefaultBoolean.True;
            colSPREADTYPE.OptionsColumn.AllowShowHide = false;
            colSPREADTYPE.OptionsColumn.AllowSort = DefaultBoolean.True;
            colSPREADTYPE.OptionsColumn.ShowInCustomizationForm = false;
            colSPREADTYPE.OptionsFilter.AllowFilter = false;
            colSPREADTYPE.Tag = true;
            colSPREADTYPE.Visible = true;
            colSPREADTYPE.VisibleIndex = 1;
            colSPREADTYPE.Width = 262;
            // 
            // ri_cbSTYPE
            // 
            ri_cbSTYPE.Appearance.Options.UseTextOptions = true;
            ri_cbSTYPE.Appearance.TextOptions.HAlignment = HorzAlignment.Near;
            ri_cbSTYPE.AutoHeight = false;
            ri_cbSTYPE.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            ri_cbSTYPE.Name = "ri_cbSTYPE";
            ri_cbSTYPE.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // colCustomName
            // 
            colCustomName.AppearanceCell.Options.UseTextOptions = true;
            colCustomName.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colCustomName.Caption = Resources.Notes;
            colCustomName.FieldName = "CustomName";
            colCustomName.Name = "colCustomName";
            // 
            // colCustomNote
            // 
            colCustomNote.AppearanceCell.Options.UseTextOptions = true;
            colCustomNote.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Near;
            colCustomNote.Caption = Resources.CustomNote;
            colCustomNote.FieldName = "CustomNote";
            colCustomNote.Name = "colCustomNote";
            colCustomNote.OptionsColumn.AllowShowHide = false;
            colCustomNote.OptionsColumn.ShowInCustomizationForm = false;
            colCustomNote.OptionsColumn.ShowInExpressionEditor = false;
            // 
            // colSPREADSIDE
            // 
            colSPREADSIDE.Caption = Resources.Side;
            colSPREADSIDE.FieldName = "Side";
            colSPREADSIDE.Name = "colSPREADSIDE";
            colSPREADSIDE.OptionsColumn.AllowEdit = false;
            colSPREADSIDE.OptionsColumn.AllowFocus = false;
            colSPREADSIDE.OptionsColumn.AllowGroup = DefaultBoolean.True;
            colSPREADSIDE.OptionsColumn.AllowSort = DefaultBoolean.True;
            colSPREADSIDE.OptionsColumn.ReadOnly = true;
            colSPREADSIDE.OptionsFilter.AllowFilter = false;
            colSPREADSIDE.Tag = true;
            // 
            // colUNDERLIER
            // 
            colUNDERLIER.Caption = Resources.Underlying;
            colUNDERLIER.FieldName = "USYMBOL";
            colUNDERLIER.Name = "colUNDERLIER";
            colUNDERLIER.OptionsColumn.AllowEdit = false;
            colUNDERLIER.OptionsColumn.AllowFocus = false;
            colUNDERLIER.OptionsColumn.AllowGroup = DefaultBoolean.True;
            colUNDERLIER.OptionsColumn.AllowSort = DefaultBoolean.True;
            colUNDERLIER.OptionsColumn.ReadOnly = true;
            colUNDERLIER.OptionsFilter.AllowAutoFilter = false;
            colUNDERLIER.OptionsFilter.AllowFilter = false;
            colUNDERLIER.ToolTip = "OSI Symbol";
            colUNDERLIER.Width = 143;
            // 
            // colPrice
            // 
            colPrice.AppearanceCell.Options.UseTextOptions = true;
            colPrice.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colPrice.Caption = Resources.MktPrice;
            colPrice.FieldName = "UserPrice";
            colPrice.Name = "colPrice";
            colPrice.OptionsColumn.AllowSort = DefaultBoolean.False;
            colPrice.OptionsColumn.ShowInExpressionEditor = false;
            colPrice.OptionsFilter.AllowAutoFilter = false;
            colPrice.OptionsFilter.AllowFilter = false;
            colPrice.OptionsFilter.FilterBySortField = DefaultBoolean.False;
            colPrice.ShowButtonMode = ShowButtonModeEnum.ShowAlways;
            colPrice.Visible = true;
            colPrice.VisibleIndex = 2;
            colPrice.Width = 107;
            // 
            // colDelta
            // 
            colDelta.AppearanceCell.Options.UseTextOptions = true;
            colDelta.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Far;
            colDelta.Caption = Resources.Delta;
            colDelta.FieldName = "PosDelta";
            colDelta.Name = "colDelta";
            colDelta.OptionsColumn.AllowEdit = false;
            colDelta.OptionsColumn.AllowFocus = false;
            colDelta.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colDelta.OptionsColumn.AllowIncrementalSearch = false;
            colDelta.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colDelta.OptionsColumn.AllowSort = DefaultBoolean.False;
            colDelta.OptionsColumn.ShowInExpressionEditor = false;
            colDelta.OptionsFilter.AllowAutoFilter = false;
            colDelta.OptionsFilter.AllowFilter = false;
            colDelta.Visible = true;
            colDelta.VisibleIndex = 3;
            colDelta.Width = 112;
            // 
            // colMaxReward
            // 
            colMaxReward.Caption = "Max Profit";
            colMaxReward.FieldName = "MaxReward";
            colMaxReward.Name = "colMaxReward";
            colMaxReward.OptionsColumn.AllowEdit = false;
            colMaxReward.OptionsColumn.AllowIncrementalSearch = false;
            colMaxReward.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colMaxReward.OptionsColumn.ShowInExpressionEditor = false;
            colMaxReward.OptionsFilter.AllowAutoFilter = false;
            colMaxReward.OptionsFilter.AllowFilter = false;
            colMaxReward.Visible = true;
            colMaxReward.VisibleIndex = 4;
            // 
            // colMaxRisk
            // 
            colMaxRisk.Caption = "Max Loss";
            colMaxRisk.DisplayFormat.FormatString = "-#,0.00";
            colMaxRisk.FieldName = "MaxRisk";
            colMaxRisk.Name = "colMaxRisk";
            colMaxRisk.OptionsColumn.AllowEdit = false;
            colMaxRisk.OptionsColumn.AllowIncrementalSearch = false;
            colMaxRisk.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colMaxRisk.OptionsColumn.ShowInExpressionEditor = false;
            colMaxRisk.OptionsFilter.AllowAutoFilter = false;
            colMaxRisk.OptionsFilter.AllowFilter = false;
            colMaxRisk.Visible = true;
            colMaxRisk.VisibleIndex = 5;
            // 
            // colDelete
            // 
            colDelete.ColumnEdit = ri_beDelete;
            colDelete.FieldName = "colDelete";
            colDelete.Fixed = FixedStyle.Right;
            colDelete.MaxWidth = 23;
            colDelete.MinWidth = 23;
            colDelete.Name = "colDelete";
            colDelete.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colDelete.OptionsColumn.AllowIncrementalSearch = false;
            colDelete.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colDelete.OptionsColumn.AllowMove = false;
            colDelete.OptionsColumn.AllowShowHide = false;
            colDelete.OptionsColumn.AllowSize = false;
            colDelete.OptionsColumn.AllowSort = DefaultBoolean.False;
            colDelete.OptionsColumn.FixedWidth = true;
            colDelete.OptionsColumn.ShowCaption = false;
            colDelete.OptionsColumn.ShowInCustomizationForm = false;
            colDelete.OptionsFilter.AllowAutoFilter = false;
            colDelete.OptionsFilter.AllowFilter = false;
            colDelete.Visible = true;
            colDelete.VisibleIndex = 6;
            colDelete.Width = 23;
            // 
            // ri_beDelete
            // 
            ri_beDelete.AllowGlyphSkinning = DefaultBoolean.True;
            ri_beDelete.AutoHeight = false;
            ri_beDelete.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Delete, "", -1, true, true, false, ImageLocation.MiddleCenter, Resources.Delete, new KeyShortcut(Keys.None), serializableAppearanceObject2, "", null, null, true)});
            ri_beDelete.Name = "ri_beDelete";
            ri_beDelete.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // colPosAction
            // 
            colPosAction.ColumnEdit = ri_bePosAction;
            colPosAction.FieldName = "colPosAction";
            colPosAction.Fixed = FixedStyle.Right;
            colPosAction.MaxWidth = 23;
            colPosAction.MinWidth = 23;
            colPosAction.Name = "colPosAction";
            colPosAction.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colPosAction.OptionsColumn.AllowIncrementalSearch = false;
            colPosAction.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colPosAction.OptionsColumn.AllowMove = false;
            colPosAction.OptionsColumn.AllowShowHide = false;
            colPosAction.OptionsColumn.AllowSize = false;
            colPosAction.OptionsColumn.AllowSort = DefaultBoolean.False;
            colPosAction.OptionsColumn.FixedWidth = true;
            colPosAction.OptionsColumn.ShowCaption = false;
            colPosAction.OptionsColumn.ShowInCustomizationForm = false;
            colPosAction.OptionsFilter.AllowAutoFilter = false;
            colPosAction.OptionsFilter.AllowFilter = false;
            colPosAction.Visible = true;
            colPosAction.VisibleIndex = 7;
            colPosAction.Width = 23;
            // 
            // ri_bePosAction
            // 
            ri_bePosAction.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Ellipsis, "", -1, true, true, false, ImageLocation.MiddleCenter, Resources.Actions, new KeyShortcut(Keys.None), serializableAppearanceObject3, "", null, null, true)});
            ri_bePosAction.Name = "ri_bePosAction";
            ri_bePosAction.TextEditStyle = TextEditStyles.DisableTextEditor;
            // 
            // colVisiblePosition
            // 
            colVisiblePosition.FieldName = "VisiblePosition";
            colVisiblePosition.Name = "colVisiblePosition";
            colVisiblePosition.OptionsColumn.AllowEdit = false;
            colVisiblePosition.OptionsColumn.AllowFocus = false;
            colVisiblePosition.OptionsColumn.AllowGroup = DefaultBoolean.False;
            colVisiblePosition.OptionsColumn.AllowIncrementalSearch = false;
            colVisiblePosition.OptionsColumn.AllowMerge = DefaultBoolean.False;
            colVisiblePosition.OptionsColumn.AllowMove = false;
            colVisiblePosition.OptionsColumn.AllowShowHide = false;
            colVisiblePosition.OptionsColumn.AllowSize = false;
            colVisiblePosition.OptionsColumn.ReadOnly = true;
            colVisiblePosition.OptionsColumn.ShowCaption = false;
            colVisiblePosition.OptionsColumn.ShowInCustomizationForm = false;
            colVisiblePosition.OptionsColumn.ShowInExpressionEditor = false;
            colVisiblePosition.OptionsColumn.TabStop = false;
            colVisiblePosition.OptionsFilter.AllowAutoFilter = false;
            colVisiblePosition.OptionsFilter.AllowFilter = false;
            colVisiblePosition.OptionsFilter.AllowFilterModeChanging = DefaultBoolean.False;
            colVisiblePosition.SortMode = ColumnSortMode.Custom;
            // 
            // ri_legPriceSpin
            // 
            ri_legPriceSpin.AllowNullInput = DefaultBoolean.False;
            ri_legPriceSpin.AutoHeight = false;
            ri_legPriceSpin.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Clear, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject4, "Return to Market Price", null, null, true)});
            ri_legPriceSpin.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            ri_legPriceSpin.DisplayFormat.FormatType = FormatType.Numeric;
            ri_legPriceSpin.Formatter = null;
            ri_legPriceSpin.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            ri_legPriceSpin.Mask.BeepOnError = true;
            ri_legPriceSpin.Mask.EditMask = "######,0.00;######,0.00 (CR)";
            ri_legPriceSpin.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            ri_legPriceSpin.Name = "ri_legPriceSpin";
            // 
            // ri_legPriceButton
            // 
            ri_legPriceButton.AutoHeight = false;
            ri_legPriceButton.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.OK, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject5, "Edit Price", null, null, true)});
            ri_legPriceButton.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            ri_legPriceButton.DisplayFormat.FormatType = FormatType.Numeric;
            ri_legPriceButton.Mask.EditMask = "#,0.00;#,0.00 (CR)";
            ri_legPriceButton.Mask.MaskType = MaskType.Numeric;
            ri_legPriceButton.Name = "ri_legPriceButton";
            ri_legPriceButton.ReadOnly = true;
            ri_legPriceButton.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // ri_impVolButton
            // 
            ri_impVolButton.AutoHeight = false;
            ri_impVolButton.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.OK, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject6, "Edit Volatility", null, null, true)});
            ri_impVolButton.Name = "ri_impVolButton";
            ri_impVolButton.ReadOnly = true;
            ri_impVolButton.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // ri_impVolSpin
            // 
            ri_impVolSpin.AllowNullInput = DefaultBoolean.False;
            ri_impVolSpin.AutoHeight = false;
            ri_impVolSpin.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Clear, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject7, "Return to Implied Volatility", null, null, true)});
            ri_impVolSpin.DisplayFormat.FormatString = "P2";
            ri_impVolSpin.DisplayFormat.FormatType = FormatType.Numeric;
            ri_impVolSpin.EditFormat.FormatString = "P2";
            ri_impVolSpin.EditFormat.FormatType = FormatType.Numeric;
            ri_impVolSpin.Increment = new decimal(new int[] { 1, 0, 0, 262144 });
            ri_impVolSpin.Mask.BeepOnError = true;
            ri_impVolSpin.Mask.EditMask = "p";
            ri_impVolSpin.MaxValue = new decimal(new int[] { 15, 0, 0, 0 });
            ri_impVolSpin.Name = "ri_impVolSpin";
            // 
            // ri_spreadPriceSpin
            // 
            ri_spreadPriceSpin.AllowNullInput = DefaultBoolean.False;
            ri_spreadPriceSpin.Appearance.Options.UseTextOptions = true;
            ri_spreadPriceSpin.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            ri_spreadPriceSpin.Buttons.AddRange(new EditorButton[] {
                new EditorButton(),
                new EditorButton(ButtonPredefines.Clear, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject8, "Return to Market Price", null, null, true)});
            ri_spreadPriceSpin.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            ri_spreadPriceSpin.DisplayFormat.FormatType = FormatType.Numeric;
            ri_spreadPriceSpin.Formatter = null;
            ri_spreadPriceSpin.Increment = new decimal(new int[] { 1, 0, 0, 131072 });
            ri_spreadPriceSpin.Mask.BeepOnError = true;
            ri_spreadPriceSpin.Mask.EditMask = "######,0.00;######,0.00 (CR)";
            ri_spreadPriceSpin.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            ri_spreadPriceSpin.Name = "ri_spreadPriceSpin";
            // 
            // ri_spreadPriceButton
            // 
            ri_spreadPriceButton.Appearance.Options.UseTextOptions = true;
            ri_spreadPriceButton.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            ri_spreadPriceButton.AutoHeight = false;
            ri_spreadPriceButton.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.OK, "", -1, true, true, false, ImageLocation.MiddleCenter, null, new KeyShortcut(Keys.None), serializableAppearanceObject9, "Edit Price", null, null, true)});
            ri_spreadPriceButton.DisplayFormat.FormatString = "#,0.00;#,0.00 (CR)";
            ri_spreadPriceButton.DisplayFormat.FormatType = FormatType.Numeric;
            ri_spreadPriceButton.Mask.EditMask = "#,0.00;#,0.00 (CR)";
            ri_spreadPriceButton.Mask.MaskType = MaskType.Numeric;
            ri_spreadPriceButton.Name = "ri_spreadPriceButton";
            ri_spreadPriceButton.ReadOnly = true;
            ri_spreadPriceButton.TextEditStyle = TextEditStyles.HideTextEditor;
            // 
            // ri_ReadonlyText
            // 
            ri_ReadonlyText.AllowFocused = false;
            ri_ReadonlyText.Appearance.Options.UseTextOptions = true;
            ri_ReadonlyText.Appearance.TextOptions.HAlignment = HorzAlignment.Far;
            ri_ReadonlyText.AutoHeight = false;
            ri_ReadonlyText.Name = "ri_ReadonlyText";
            ri_ReadonlyText.ReadOnly = true;
            // 
            // toolTipControllerTheoPos
            // 
            toolTipControllerTheoPos.GetActiveObjectInfo += new ToolTipControllerGetActiveObjectInfoEventHandler(toolTipControllerTheoPos_GetActiveObjectInfo);
            // 
            // colUDESCRIPTION
            // 
            colUDESCRIPTION.Caption = Resources.Description;
            colUDESCRIPTION.FieldName = "UDESCRIPTION";
            colUDESCRIPTION.Name = "colUDESCRIPTION";
            colUDESCRIPTION.OptionsColumn.AllowEdit = false;
            colUDESCRIPTION.OptionsColumn.AllowFocus = false;
            colUDESCRIPTION.OptionsColumn.AllowIncrementalSearch = false;
            colUDESCRIPTION.OptionsColumn.AllowMove = false;
            colUDESCRIPTION.OptionsColumn.AllowSize = false;
            colUDESCRIPTION.OptionsColumn.AllowSort = DefaultBoolean.False;
            colUDESCRIPTION.OptionsColumn.ReadOnly = true;
            colUDESCRIPTION.Visible = true;
            colUDESCRIPTION.VisibleIndex = 0;
            colUDESCRIPTION.Width = 325;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = Resources.Bid;
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 1;
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = Resources.Ask;
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 2;
            // 
            // PositionListControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(gridControl1);
            Name = "PositionListControl";
            Size = new Size(580, 243);
            Load += new EventHandler(PositionListControl_Load);
            ((System.ComponentModel.ISupportInitialize)(LegsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_Icb)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_colQTY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_lkpExpiration)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_cbSTRIKE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_beLegAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(gridControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(SpreadsView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_cbSTYPE)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_beDelete)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_bePosAction)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_legPriceSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_legPriceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_impVolButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_impVolSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_spreadPriceSpin)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_spreadPriceButton)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(ri_ReadonlyText)).EndInit();
            ResumeLayout(false);
        }
    }
}
