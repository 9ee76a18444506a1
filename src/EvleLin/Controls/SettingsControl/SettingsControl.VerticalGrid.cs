/*
 * Runs the vertical settings grid of SettingsControl: editing, rows that depend on other rows, and
 * the text shown for volatility trims. An edit first passes through
 * vGridControl1_CellValueChanging, which stops the grid's own post for most rows and writes the
 * value itself, clamping spin-edit numbers to their editor's MinValue and MaxValue. The committed
 * change then reaches vGridControl1_CellValueChanged, which runs handleRowDependancies and
 * refreshes the grid. handleRowDependancies shows, hides, enables or re-points other rows from the
 * new value, and stores the trim percentage worked out from the slider into the first settings
 * row. The trim text in the unbound cells and the slider tooltips comes from the format methods,
 * which read the same slider position through a linear mapping from trackbar positions to a
 * percent range.
 */
#region using

using DevExpress.XtraVerticalGrid.Rows;
using AnalyzerInterface;
using System;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraVerticalGrid;
using DevExpress.XtraVerticalGrid.Events;
using EvleLin.Properties;

#endregion

namespace EvleLin.Controls.SettingsControl
{
    public partial class SettingsControl : XtraUserControl
    {
        private void vGridControl1_CustomUnboundData(object sender, CustomDataEventArgs e)
        {
            // Supplies the display text of cell 1 of each volatility trim multi-editor row; only
            // reads are served, so a write to those unbound cells is ignored here.
            if (e.Row == merowOptVolatilityAllowTrim.PropertiesCollection[1].Row && e.IsGetData)
            {
                e.Value = formatOptVolatilityTrimValue();
            }
            else if (e.Row == merowStockVolatilityAllowTrim.PropertiesCollection[1].Row && e.IsGetData)
            {
                e.Value = formatStockVolatilityTrimValue();
            }
        }

        private void vGridControl1_ShowingEditor(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // this causes the read-only editors for these vgrid cells to show nothing
            // the values are drawn by our event above
            if (vGridControl1.FocusedRow == merowStockVolatilityAllowTrim && vGridControl1.FocusedRecordCellIndex == 1)
            {
                e.Cancel = true;
            }
            else if (vGridControl1.FocusedRow == merowOptVolatilityAllowTrim && vGridControl1.FocusedRecordCellIndex == 1)
            {
                e.Cancel = true;
            }
            else if (vGridControl1.FocusedRow == merowInterestRateAllowTrim && vGridControl1.FocusedRecordCellIndex == 1)
            {
                e.Cancel = true;
            }
        }

        private void ri_trackOptVolatilityTrimValue_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e)
        {
            // The tooltip shows the same text as the unbound cell, so it describes the whole trim
            // (percent and volatility type) instead of the raw trackbar position.
            e.ShowArgs.ToolTip = formatOptVolatilityTrimValue();
        }

        private void ri_trackStockVolatility_BeforeShowValueToolTip(object sender, TrackBarValueToolTipEventArgs e)
        {
            e.ShowArgs.ToolTip = formatStockVolatilityTrimValue();
        }
        /// <summary>
        /// Builds the option volatility trim text from three values: the check box in cell 0 of
        /// merowOptVolatilityAllowTrim, the description of the type in rowOptVolatilityType, and
        /// the percent from GetOptVolatilityTrimValue.
        /// </summary>
        private string formatOptVolatilityTrimValue()
        {
            object chk = vGridControl1.GetCellValue(merowOptVolatilityAllowTrim, 0, 0);
            // A check box that is unchecked or not yet loaded gives empty text, so the cell shows
            // nothing while trimming is off.
            if (chk == null || chk == DBNull.Value)
            {
                return "";
            }

            if ((bool)chk == false)
            {
                return "";
            }

            // This is an unboxing cast, so the cell must hold a value of the enum type or of its
            // underlying int.
            string fx = Enums.GetDescription((OptionVolatilityTypeId)vGridControl1.GetCellValue(rowOptVolatilityType, 0));
            double val = GetOptVolatilityTrimValue();
            // A zero trim means the plain volatility type, so only its description is shown.
            if (val == 0)
            {
                return fx;
            }

            // The trim is shown as a percent of the base value: a trim of 25 passes 125 and the
            // description to the PctOfValue format, and a trim of -10 passes 90.
            return string.Format(Resources.PctOfValue, 100 + val, fx);
        }
        /// <summary>
        /// Same steps as formatOptVolatilityTrimValue, using the stock volatility rows and
        /// GetStockVolatilityTrimValue.
        /// </summary>
        private string formatStockVolatilityTrimValue()
        {
            object chk = vGridControl1.GetCellValue(merowStockVolatilityAllowTrim, 0, 0);
            if (chk == null || chk == DBNull.Value)
            {
                return "";
            }

            if ((bool)chk == false)
            {
                return "";
            }

            string fx = Enums.GetDescription((StockVolatilityTypeId)vGridControl1.GetCellValue(rowStockVolatilityType, 0));
            double val = GetStockVolatilityTrimValue();
            if (val == 0)
            {
                return fx;
            }

            return string.Format(Resources.PctOfValue, 100 + val, fx);
        }

        /// <summary>
        /// This code is used to scrub vgrid editor values to fall within their min/max bounds
        /// </summary>
        private void vGridControl1_CellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            try
            {
                // The handler stays detached for the whole body and is reattached in finally. The
                // SetCellValue calls below therefore don't raise CellValueChanging again, and the
                // early returns still restore the handler.
                vGridControl1.CellValueChanging -= vGridControl1_CellValueChanging; // avoid recurrsion

                // The history volatility bars and most-recent symbols editors keep the grid's
                // normal post of the edit, and nothing is written here for them.
                if (e.Row.Properties.RowEdit == ri_HistVolBarsBack || e.Row.Properties.RowEdit == ri_MaxMruSymbols)
                {
                    vGridControl1.BreakPost = false;
                    return;
                }
                
                // For every other row the grid's own post is stopped, so the value reaches the
                // data only through the SetCellValue calls below; a path that writes nothing drops
                // the edit.
                vGridControl1.BreakPost = true;

                if (e.Row is MultiEditorRow)
                {
                    // In a multi-editor row each cell has its own properties, so the editor is
                    // looked up by the edited cell index.
                    var ropts = (e.Row as MultiEditorRow).PropertiesCollection[e.CellIndex];
                    if (ropts != null)
                    {
                        // is it a number?
                        if (ropts.RowEdit == ri_spinInterestRateFixedValue || ropts.RowEdit == ri_spinStockVolAdjustment)
                        {
                            // scale value to fall within min/max constraints
                            HandleSpinEdits(ropts.RowEdit as RepositoryItemSpinEdit, e.Row, e.RecordIndex, e.CellIndex, e.Value);
                            return;
                        }
                    }

                    // not a number, do nothing for now
                    vGridControl1.SetCellValue(e.Row as MultiEditorRow, e.RecordIndex, e.CellIndex, e.Value);
                }
                else
                {
                    // is it a number?
                    if (e.Row.Properties.RowEdit == ri_spinStockVolatilityFixedValue ||
                        e.Row.Properties.RowEdit == ri_spinOptVolatilityFixedValue ||
                        e.Row.Properties.RowEdit == ri_spinInterestRateFixedValue ||
                        e.Row.Properties.RowEdit == ri_SpinEditStdDeviations)
                    {
                        // scale value to fall within min/max constraints
                        HandleSpinEdits(e.Row.Properties.RowEdit as RepositoryItemSpinEdit, e.Row, e.RecordIndex, e.CellIndex, e.Value);
                        return;
                    }

                    // not a number, do nothing for now
                    vGridControl1.SetCellValue(e.Row, e.RecordIndex, e.Value);
                }
            } 
            finally
            {
                vGridControl1.CellValueChanging += vGridControl1_CellValueChanging;
            }
        }

        /// <summary>
        /// Clamps the edited value into the spin editor's [MinValue, MaxValue] and writes it back
        /// to the same cell. For example, with min 0 and max 100 a typed 150 is stored as 100 and
        /// -5 as 0.
        /// </summary>
        private void HandleSpinEdits(RepositoryItemSpinEdit ctrl, BaseRow row, int rowIndex, int cellIndex, object value)
        {
            // is it a number?
            if (value != null && !string.IsNullOrEmpty(value.ToString()))
            {
                // scale value to fall within min/max constraints
                decimal max = ctrl.MaxValue;
                decimal min = ctrl.MinValue;
                // A null or empty value writes nothing, so with BreakPost set by the caller that
                // edit is lost; text that is not a number makes Convert.ToDecimal throw.
                decimal dvalue = Convert.ToDecimal(value);

                if (dvalue > max)
                {
                    dvalue = max;
                }
                else if (dvalue < min)
                {
                    dvalue = min;
                }

                // Multi-editor rows need the cell index to pick the cell, while plain editor rows
                // have only one.
                if (row is MultiEditorRow)
                {
                    vGridControl1.SetCellValue(row as MultiEditorRow, rowIndex, cellIndex, dvalue);
                }
                else
                {
                    vGridControl1.SetCellValue(row, rowIndex, dvalue);
                }
            }

        }

        private void vGridControl1_CellValueChanged(object sender, CellValueChangedEventArgs e)
        {
            // The dependency rules run after the value is committed, so they see the new value;
            // Refresh then repaints the rows whose visibility or state changed.
            handleRowDependancies(e.Row, e.Value, e.CellIndex);

            vGridControl1.Refresh(); // show new value picked up from dataset
        }

        // this function needed to handle an initialization related problem when changing user settings
        // removing it does not cause another AV - but caused a "flashing" effect that was visible
        // and confusing on startup. This call "pokes" the correct state to the UI before the visible event.
        private void preInitDependantControls()
        {
            RowInitOperation operation = new RowInitOperation(this);
            // The grid's RowsIterator applies the RowInitOperation to each row.
            vGridControl1.RowsIterator.DoOperation(operation);
        }

        // put rules in here that determine controls state based on other control's values
        private void handleRowDependancies(BaseRow Row, object Value, int cellIndex)
        {
            // DBNull arrives for empty cells, and no rule acts on it.
            if (Value == DBNull.Value)
            {
                return;
            }
            
            try
            {
                // inChangeEvent is set while the rules run and cleared in finally. A change raised
                // during that time, such as writing the trim value into the settings row, is not
                // handled again.
                if (inChangeEvent)
                {
                    return;
                }

                inChangeEvent = true;

                // Only the first matching row in this chain has its rule applied; the trim value
                // update further down is checked separately.
                if (rowOptVolatilityType == Row)
                {
                    // in english this line means the following - apply these rules if:
                    // this is for the rowOptVolatilityType control AND
                    // the value is not null (a bug in DevEx means these events get fired with null) AND
                    // the value changed to (0) - CONST
                    if (Value != null && (int)Value == (int)OptionVolatilityTypeId.Const)
                    {
                        // The Const volatility type shows the fixed value row and makes it
                        // focusable; any other type hides it.
                        rowOptVolatilityFixedValue.Visible = true;
                        rowOptVolatilityFixedValue.OptionsRow.AllowFocus = true;
                    }
                    else
                    {
                        rowOptVolatilityFixedValue.Visible = false;
                        rowOptVolatilityFixedValue.OptionsRow.AllowFocus = false;
                    }
                    // in english this line means the following - apply these rules if:
                    // this is for the merowOptVolatilityAllowTrim control AND
                    // the value changed to false/true (the check box)
                }
                else if (merowOptVolatilityAllowTrim == Row && cellIndex == 0) // checkbox cell
                {
                    // The trim check box enables the slider and its range row together; when
                    // unchecked, both are disabled and skipped by focus.
                    if (Value != null && (bool)Value)
                    {
                        rowOptVolatilityTrimSlider.Enabled = true;
                        rowOptVolatilityTrimSlider.OptionsRow.AllowFocus = true;
                        rowOptVolatilitySliderRange.Enabled = true;
                        rowOptVolatilitySliderRange.OptionsRow.AllowFocus = true;
                    }
                    else
                    {
                        rowOptVolatilityTrimSlider.Enabled = false;
                        rowOptVolatilityTrimSlider.OptionsRow.AllowFocus = false;
                        rowOptVolatilitySliderRange.Enabled = false;
                        rowOptVolatilitySliderRange.OptionsRow.AllowFocus = false;
                    }
                }
                else if (rowStockVolatilityType == Row)
                {
                    // in english this line means the following - apply these rules if:
                    // this is for the rowStockVolatilityType control AND
                    // the value is not null (a bug in DevEx means these events get fired with null) AND
                    // the value changed to (0) - CONST
                    if (Value != null && (int)Value == (int)StockVolatilityTypeId.Const)
                    {
                        rowStockVolatilityFixedValue.Visible = true;
                        rowStockVolatilityFixedValue.OptionsRow.AllowFocus = true;
                    }
                    else
                    {
                        rowStockVolatilityFixedValue.Visible = false;
                        rowStockVolatilityFixedValue.OptionsRow.AllowFocus = false;
                    }
                    // in english this line means the following - apply these rules if:
                    // this is for the merowStockVolatilityAllowTrim control AND
                    // the value changed to false/true (the check box)
                }
                else if (merowStockVolatilityAllowTrim == Row && cellIndex == 0) // checkbox is column firstone, index zero
                {
                    if (Value != null && (bool)Value)
                    {
                        rowStockVolatilityTrimSlider.Enabled = true;
                        rowStockVolatilityTrimSlider.OptionsRow.AllowFocus = true;
                        rowStockVolatilitySliderRange.Enabled = true;
                        rowStockVolatilitySliderRange.OptionsRow.AllowFocus = true;
                    }
                    else
                    {
                        rowStockVolatilityTrimSlider.Enabled = false;
                        rowStockVolatilityTrimSlider.OptionsRow.AllowFocus = false;
                        rowStockVolatilitySliderRange.Enabled = false;
                        rowStockVolatilitySliderRange.OptionsRow.AllowFocus = false;
                    }
                }
                else if (rowShowProbabilityCone == Row && cellIndex == 0)
                {
                    // The probability cone check box turns its standard deviation row and cross
                    // point row on and off together.
                    if (Value != null && (bool)Value)
                    {
                        rowStandardDeviations.Enabled = true;
                        rowStandardDeviations.OptionsRow.AllowFocus = true;
                        rowShowCrossPoints.Enabled = true;
                        rowShowCrossPoints.OptionsRow.AllowFocus = true;
                    }
                    else
                    {
                        rowStandardDeviations.Enabled = false;
                        rowStandardDeviations.OptionsRow.AllowFocus = false;
                        rowShowCrossPoints.Enabled = false;
                        rowShowCrossPoints.OptionsRow.AllowFocus = false;
                    }
                }
                else if (rowNumPlots == Row && Value != null && Value != DBNull.Value)
                {
                    // A value of any other type counts as one plot. For example, 3 shows rowPlot2
                    // and rowPlot3 and hides rowPlot4.
                    int val = 1;
                    if (Value is int)
                    {
                        val = (int)Value;
                    }
                    else if (Value is decimal)
                    {
                        val = decimal.ToInt32((decimal)Value);
                    }
                    rowPlot2.Visible = val > 1;
                    rowPlot3.Visible = val > 2;
                    rowPlot4.Visible = val > 3;
                }
                else if (rowDateRangeType == Row) // this is in reverse, since this is a combo box the editor is readonly, and the selection is editable
                {
                    // Only the Custom range makes the date range rows editable; every other range
                    // keeps the from and to editors read-only.
                    if (Value != null && (int)Value == (int)XDateRange.Custom)
                    {
                        // turn on editing for following field group
                        meRowDateRange.Enabled = true;
                        meDateFrom.RowEdit.ReadOnly = false;
                        meDateTo.RowEdit.ReadOnly = false;
                    }
                    else
                    {
                        meRowDateRange.Enabled = false;
                        meDateFrom.RowEdit.ReadOnly = true;
                        meDateTo.RowEdit.ReadOnly = true;
                    }
                }
                else if (merowInterestRateType == Row && cellIndex == 0)
                {
                    // Const binds merowRate to the fixed value column with the spin editor, and
                    // Automatic binds it to the auto value column, read-only and with no editor.
                    // Any other type leaves merowRate as it is.
                    if (Value != null && (InterestRateTypeId)Value == InterestRateTypeId.Const)
                    {
                        merowRate.FieldName =
                            settingsDataSet1.Settings.InterestRateFixedValueColumn.ColumnName;
                        merowRate.ReadOnly = false;
                        merowRate.RowEdit = ri_spinInterestRateFixedValue;
                    }
                    else if (Value != null && (InterestRateTypeId)Value == InterestRateTypeId.Automatic)
                    {
                        merowRate.FieldName =
                            settingsDataSet1.Settings.InterestRateAutoValueColumn.ColumnName;
                        merowRate.ReadOnly = true;
                        merowRate.RowEdit = null;
                    }
                }

                // && binds tighter than ||, so cellIndex == 0 is required only for the trim check
                // box row; a change in any of the other listed rows recomputes the trim.
                if (rowOptVolatilityType == Row || rowOptVolatilityFixedValue == Row || merowOptVolatilityAllowTrim == Row && (cellIndex == 0) ||
                    rowOptVolatilitySliderRange == Row || rowOptVolatilityTrimSlider == Row)
                {
                    double trimval = GetOptVolatilityTrimValue();
                    SettingsDataSet.SettingsRow settingsRow = settingsDataSet1.Settings[0];
                    if (settingsRow != null)
                    {
                        // Stores the slider's current percent, so the settings row holds the trim
                        // as a percent next to the slider position.
                        settingsRow.OptVolatilityTrimValue = trimval;
                    }
                }
                else if (rowStockVolatilityType == Row || rowStockVolatilityFixedValue == Row || merowStockVolatilityAllowTrim == Row && (cellIndex == 0) ||
                    rowStockVolatilitySliderRange == Row || rowStockVolatilityTrimSlider == Row)
                {
                    double trimval = GetStockVolatilityTrimValue();
                    SettingsDataSet.SettingsRow settingsRow = settingsDataSet1.Settings[0];
                    if (settingsRow != null)
                    {
                        settingsRow.StockVolatilityTrimValue = trimval;
                    }
                }
            }
            finally
            {
                inChangeEvent = false;
            }
        }

        // returns the actual percent for the trim value control
        public double GetOptVolatilityTrimValue()
        {
            // now set the trim min/max values
            OptVolSliderRangeId sliderRange = (OptVolSliderRangeId)settingsDataSet1.Settings[0].OptVolatilitySliderRange;
            // int.MinValue means the row has no trackbar editor or no value, and the trim is taken
            // as 0.
            int sliderval = getSliderPos(rowOptVolatilityTrimSlider);
            if (sliderval == int.MinValue)
            {
                return 0;
            }

            int max = 0;
            int min = 0;

            // The range setting picks a symmetric percent band. An id outside the three cases
            // leaves max and min at 0, so the result is 0.
            switch (sliderRange)
            {
                case OptVolSliderRangeId.Pct10:
                    max = 10;
                    min = -10;
                    break;
                case OptVolSliderRangeId.Pct50:
                    max = 50;
                    min = -50;
                    break;
                case OptVolSliderRangeId.Pct100:
                    max = 100;
                    min = -100;
                    break;
            }

            // Example: a trackbar from 0 to 100 at position 75 with Pct50 is 0.75 of the way from
            // -50 to 50, which gives 25.
            return translateTrackBarPosToValue(ri_trackOptVolatilityTrimValue, max, min, sliderval);
        }

        public double GetStockVolatilityTrimValue()
        {
            // now set the trim min/max values
            StockVolSliderRangeId sliderRange = (StockVolSliderRangeId)settingsDataSet1.Settings[0].StockVolatilitySliderRange;
            // Same mapping as GetOptVolatilityTrimValue, using the stock volatility slider range
            // and trackbar.
            int sliderval = getSliderPos(rowStockVolatilityTrimSlider);
            if (sliderval == int.MinValue)
            {
                return 0;
            }

            int max = 0;
            int min = 0;

            switch (sliderRange)
            {
                case StockVolSliderRangeId.Pct10:
                    max = 10;
                    min = -10;
                    break;
                case StockVolSliderRangeId.Pct50:
                    max = 50;
                    min = -50;
                    break;
                case StockVolSliderRangeId.Pct100:
                    max = 100;
                    min = -100;
                    break;
            }

            return translateTrackBarPosToValue(ri_trackStockVolatility, max, min, sliderval);
        }

        public double GetInterestRateForSliderPos()
        {
            // Maps the interest rate slider to a rate between the two cells of
            // merowInterestRateFromTo.
            int sliderval = getSliderPos(rowInterestRateTrimSlider);
            if (sliderval == int.MinValue)
            {
                return 0;
            }

            // Cell 0 is used as the lower end of the range and cell 1 as the upper end; a null in
            // either gives 0, and both must unbox as double.
            object oval = vGridControl1.GetCellValue(merowInterestRateFromTo, 0, 0);
            object omin = vGridControl1.GetCellValue(merowInterestRateFromTo, 0, 1);
            if (oval == null || omin == null)
            {
                return 0;
            }

            double max = (double)omin;
            double min = (double)oval;
            return translateTrackBarPosToValue(ri_trackInterestRate, max, min, sliderval);
        }

        /// <summary>
        /// This is the inverse of GetInterestRateForSliderPos. For example, bounds 2 and 6 on a
        /// trackbar from 0 to 100 and a rate of 3.5 give 0.375 of the range, which becomes position
        /// 37 once the int cast truncates.
        /// </summary>
        public int GetSliderPosForInterestRate(double val)
        {
            object oval = vGridControl1.GetCellValue(merowInterestRateFromTo, 0, 0);
            object omin = vGridControl1.GetCellValue(merowInterestRateFromTo, 0, 1);
            if (oval == null || omin == null)
            {
                return 0;
            }

            double max = (double)omin;
            double min = (double)oval;

            return translateValueToTrackBarPos(ri_trackInterestRate, max, min, val);
        }

        private double translateTrackBarPosToValue(RepositoryItemTrackBar tbar, double max, double min, int sliderval)
        {
            // Linear interpolation: the fraction of the trackbar range that the position covers is
            // applied to [min, max].
            double per = (double)(sliderval - tbar.Minimum)/(double)(tbar.Maximum - tbar.Minimum);
            return (max - min)*per + min;
        }
        private int translateValueToTrackBarPos(RepositoryItemTrackBar tbar, double max, double min, double val)
        {
            double per = (double)(val - min)/(double)(max - min);
            // The cast truncates toward zero, so a positive position is rounded down.
            return (int)((tbar.Maximum - tbar.Minimum)*per + tbar.Minimum);
        }

        /// <summary>
        /// Returns -1 if the row's editor is not a combo box; otherwise returns the index of the
        /// cell value among the combo items, which is also -1 when the value is not found.
        /// </summary>
        private int getComboSelectedIndex(EditorRow r)
        {
            RepositoryItemComboBox ri = r.Properties.RowEdit as RepositoryItemComboBox;
            if (ri == null)
            {
                return -1;
            }

            object val = vGridControl1.GetCellValue(r, 0);      
            return ri.Items.IndexOf(val);
        }

        // in the case of a trackbar, this value is also the same as the user set value
        private int getSliderPos(EditorRow r)
        {
            // The int.MinValue sentinel marks both "no trackbar" and "no value", and callers check
            // for it before mapping; the cast below needs a boxed int.
            if (!(r.Properties.RowEdit is RepositoryItemTrackBar))
            {
                return int.MinValue;
            }

            object val = vGridControl1.GetCellValue(r, 0);
            if (val == null)
            {
                return int.MinValue;
            }
            return (int)val;
        }
        private void vGridControl1_Click(object sender, EventArgs e)
        {
        }

        // render help for the row that has focus
        private void VGridControl1FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            if (e.Row == null) // this happens routenly when drag/dropping columns
            {
                return;
            }

            // The help text is looked up in the resources under the row's field name, and a row
            // without such a resource shows empty help.
            string fn = Resources.ResourceManager.GetString(e.Row.Properties.FieldName);
            lblColumn.Text = e.Row.Properties.Caption;
            lblHelp.Text = !string.IsNullOrEmpty(fn) ? fn : "";
        }

        private void btnHelp_Click(object sender, EventArgs e)
        {
            // Raises OnHelp for the host.
            OnHelp.Invoke();
        }

        private void ri_buttonStockVolAdjustment_ButtonClick(object sender, DevExpress.XtraEditors.Controls.ButtonPressedEventArgs e)
        {
            // The adjustment button resets the stock volatility adjustment in the settings row to
            // 0.
            settingsDataSet1.Settings[0].StockVolatilityAdjustment = 0;
        }
    }
}
