/*
 * Validates spread positions and their legs in a positions data set and shows the results in a
 * DevExpress master-detail grid. ValidateSpread resets a position, classifies each leg through
 * validateLeg, which looks up underlyings by symbol and options through findOption, and writes
 * status codes and error texts back onto both rows. The grid handlers then read those results.
 * Spreads-view indicators get an error bitmap when RowError is non-empty, and leg indicators get
 * it when Status is not Valid. ValidateOnColumnChanged refreshes option legs after an edit.
 */
using System;
using System.Data;
using EvleLin.Properties;
using AnalyzerInterface;

namespace EvleLin
{
    class PositionListSpreadsValidator
    {
        /// <summary>
        /// Source of leg rows, used by GetPositionLegRows and for identifying the EXPIRATION
        /// column.
        /// </summary>
        private PositionsControlDataSet dataSet;
        /// <summary>
        /// Error bitmap shared by both indicator draw handlers; it is prepared once in the
        /// constructor.
        /// </summary>
        private System.Drawing.Bitmap _bmpError;
        /// <summary>
        /// Instrument store that validateLeg and findOption search for underlyings and options.
        /// </summary>
        private IInstrumentsDataSet instrumentDataSet;
        /// <summary>
        /// Hooks indicator drawing on the spreads view and on the first level node's pattern view,
        /// which holds leg rows. The tooltip handler is attached only when the grid has a tooltip
        /// controller; without one, no error tooltips appear.
        /// </summary>
        public PositionListSpreadsValidator(DevExpress.XtraGrid.Views.Grid.GridView SpreadView, PositionsControlDataSet ds, IInstrumentsDataSet instrumentDataSet)
        {
            dataSet = ds;
            this.instrumentDataSet = instrumentDataSet;
            spreadsView = SpreadView;
            spreadsView.CustomDrawRowIndicator += new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(spreadsView_CustomDrawRowIndicator);
            if (spreadsView.GridControl.ToolTipController != null)
                spreadsView.GridControl.ToolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(ToolTipController_GetActiveObjectInfo);
            // The cast yields null if the first level template is not a GridView; leg indicators
            // are then drawn normally.
            DevExpress.XtraGrid.Views.Grid.GridView legView = spreadsView.GridControl.LevelTree.Nodes[0].LevelTemplate as DevExpress.XtraGrid.Views.Grid.GridView;
            if (legView != null)
                legView.CustomDrawRowIndicator +=new DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventHandler(legsView_CustomDrawRowIndicator);
            _bmpError = Resources.Error;
            // Makes the colour of the top-left pixel transparent so the bitmap's background does
            // not cover the indicator cell.
            _bmpError.MakeTransparent(_bmpError.GetPixel(0, 0));

        }

        /// <summary>
        /// Puts the error bitmap on a leg row's indicator whenever its Status differs from Valid,
        /// the code written by ValidateSpread and ValidateOnColumnChanged.
        /// </summary>
        void legsView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Info.IsRowIndicator && view != null)
            {
                PositionsControlDataSet.LegsRow legsRow = view.GetDataRow(e.RowHandle)
                    as PositionsControlDataSet.LegsRow;
                // Rows that are not leg rows, such as group rows, keep default drawing.
                if (legsRow == null)
                    return;
                if (legsRow.Status != (int)PositionListControl.LegStatus.Valid)
                {
                    // Draws the standard indicator first, then the bitmap inside the bounds shrunk
                    // by one pixel per side; Handled stops the grid from drawing over it.
                    e.Painter.DrawObject(e.Info);
                    System.Drawing.Rectangle rect = e.Bounds;
                    rect.Inflate(-1, -1);
                    Utils.GridCellDrawHelper.DrawBitmap(_bmpError, e.Graphics, rect);
                    e.Handled = true;
                }

            }
        }

        /// <summary>
        /// Positions are flagged by RowError rather than Status, so the bitmap appears exactly when
        /// an error text was left on the row.
        /// </summary>
        void spreadsView_CustomDrawRowIndicator(object sender, DevExpress.XtraGrid.Views.Grid.RowIndicatorCustomDrawEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView view = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (e.Info.IsRowIndicator && view != null)
            {
                PositionsControlDataSet.PositionsRow row = view.GetDataRow(e.RowHandle)
                    as PositionsControlDataSet.PositionsRow;
                if (row == null)
                    return;
                if (row.RowError != string.Empty)
                {
                    e.Painter.DrawObject(e.Info);
                    System.Drawing.Rectangle rect = e.Bounds;
                    rect.Inflate(-1, -1);
                    Utils.GridCellDrawHelper.DrawBitmap(_bmpError, e.Graphics, rect);
                    e.Handled = true;
                }

            }
        }
        /// <summary>
        /// Supplies a tooltip only for row indicators whose data row carries a RowError; any other
        /// hit leaves e.Info null, so no tooltip shows.
        /// </summary>
        void ToolTipController_GetActiveObjectInfo(object sender, DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != spreadsView.GridControl)
                return;
            // GetViewAt can return a detail view under the mouse, so leg rows with a RowError get
            // tooltips too.
            DevExpress.XtraGrid.Views.Grid.GridView view = spreadsView.GridControl.GetViewAt(e.ControlMousePosition)
                as DevExpress.XtraGrid.Views.Grid.GridView;
            if (view == null)
                return;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition);
            if (hitInfo.HitTest != DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator)
                return;
            DevExpress.Utils.ToolTipControlInfo info = null;
            object objId;
            DataRow row = view.GetDataRow(hitInfo.RowHandle);
            if ((row != null) && (!string.IsNullOrEmpty(row.RowError)))
            {
                // The id joins the hit-test name with the row handle, so handle 3 and handle 4
                // give different ids and the tooltip refreshes when the mouse moves to another
                // row.
                objId = DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitTest.RowIndicator.ToString() + hitInfo.RowHandle.ToString();
                info = new DevExpress.Utils.ToolTipControlInfo(objId, row.RowError);
            }
            e.Info = info;
        }

        private DevExpress.XtraGrid.Views.Grid.GridView spreadsView;
        /// <summary>
        /// Resets the position and its legs, then revalidates each leg. Every invalid leg
        /// overwrites the position's Status and RowError, so the last invalid leg decides them. For
        /// example, legs classified Valid, Expired and InvalidStrike leave the position at
        /// InvalidStrike with that message. Each invalid leg keeps its own message and is logged
        /// with its symbol.
        /// </summary>
        public void ValidateSpread(PositionsControlDataSet.PositionsRow pr)
        {

            try
            {
                // A null Status stays null; only a non-null status other than Valid is reset.
                if (!(pr.IsStatusNull() || pr.Status == (int)PositionListControl.LegStatus.Valid))
                    pr.Status = (int)PositionListControl.LegStatus.Valid;
                if (!(string.IsNullOrEmpty(pr.RowError)))
                    pr.RowError = "";
                PositionsControlDataSet.LegsRow[] legRows = dataSet.GetPositionLegRows(pr);
                foreach (PositionsControlDataSet.LegsRow lr in legRows)
                {
                    if (!(string.IsNullOrEmpty(lr.RowError)))
                        lr.RowError = "";

                    PositionListControl.LegStatus status = validateLeg(lr);
                    // A leg whose Status is null keeps null even when validation found a problem;
                    // the position still receives the status.
                    if (!(lr.IsStatusNull()) && lr.Status != (int)status)
                        lr.Status = (int)status;


                    if (status != PositionListControl.LegStatus.Valid)
                    {
                        pr.Status = (int)status;
                        switch (status)
                        {
                            case PositionListControl.LegStatus.Expired:
                                pr.RowError = Properties.Resources.ValidateErr1;
                                lr.RowError = Properties.Resources.Expired;
                                break;
                            case PositionListControl.LegStatus.InvalidExpiration:
                                pr.RowError = Properties.Resources.ValidateErr2;
                                lr.RowError = Properties.Resources.InvalidExpiration;
                                break;
                            case PositionListControl.LegStatus.InvalidOrMissingSymbol:
                                pr.RowError = Properties.Resources.ValidateErr3;
                                lr.RowError = Properties.Resources.MissingSymbolInformation;
                                break;
                            case PositionListControl.LegStatus.InvalidStrike:
                                pr.RowError = Properties.Resources.ValidateErr4;
                                lr.RowError = Properties.Resources.InvalidStrike;
                                break;
                            case PositionListControl.LegStatus.NotLoaded:
                                pr.RowError = Properties.Resources.ValidateErr5;
                                lr.RowError = Properties.Resources.ValidateErr7;
                                break;
                            case PositionListControl.LegStatus.InvalidOrMissingInstrumentType:
                                pr.RowError = Properties.Resources.ValidateErr8;
                                lr.RowError = Properties.Resources.InvalidOrMissingInstrumentType;
                                break;
                        }
                        string sym = lr.IsLegSymbolNull() ? "" : lr.LegSymbol;
                        LogHelper.For(this).ErrorFormat("{0} : {1}", sym, lr.RowError);
                    }
                }
            }

            catch (Exception e)
            {
                // An exception marks the position ValidationError, deselects it and sets a generic
                // error. Legs keep whatever the loop had already written.
                pr.Status = (int)PositionListControl.LegStatus.ValidationError;
                pr.SEL = false;
                pr.RowError = Properties.Resources.ValidateErr6;
                LogHelper.For(this).Error("Exception", e);
            }
        }

        /// <summary>
        /// Checks run in order and the first failure wins. A missing instrument type fails first.
        /// Underlyings then fail on a missing symbol or no instrument with that symbol. Options
        /// fail on a missing expiration, a null or non-positive strike, no matching instrument, or
        /// trading that ended before the local now. Legs of neither kind count as NotLoaded. A
        /// valid option leg also has LegSymbol overwritten with the found instrument's symbol.
        /// </summary>
        private PositionListControl.LegStatus validateLeg(PositionsControlDataSet.LegsRow lr)
        {
            if (lr.IsINSTRUMENTNull())
                return PositionListControl.LegStatus.InvalidOrMissingInstrumentType;
            if (PositionsControlDataSetHelper.IsUnderlying(lr))
            {
                if (lr.IsLegSymbolNull())
                    return PositionListControl.LegStatus.InvalidOrMissingSymbol;
                if (instrumentDataSet.Instruments.BySymbol(lr.LegSymbol)==null)
                    return PositionListControl.LegStatus.NotLoaded;
                return PositionListControl.LegStatus.Valid;
            }
            if (PositionsControlDataSetHelper.IsOption(lr))
            {
                if (lr.IsEXPIRATIONNull())
                    return PositionListControl.LegStatus.InvalidExpiration;
                // A strike of -1, as written by ValidateOnColumnChanged, is caught here as
                // InvalidStrike.
                if (lr.IsSTRIKENull() || lr.STRIKE <= 0)
                    return PositionListControl.LegStatus.InvalidStrike;
                IInstrument instrument = findOption(lr);
                if (instrument == null)
                    return PositionListControl.LegStatus.NotLoaded;
                else
                {
                    if (instrument.EndTradingTime.Value < DateTime.Now)
                        return PositionListControl.LegStatus.Expired;
                    else
                    {
                        lr.LegSymbol = instrument.Symbol.Value;
                        return PositionListControl.LegStatus.Valid;
                    }
                }
            }
            return PositionListControl.LegStatus.NotLoaded;
        }

        /// <summary>
        /// Builds the option lookup from the leg's type, expiration, strike, contract size and
        /// expiry type, plus the parent position's underlying symbol. It returns null for
        /// underlying legs.
        /// </summary>
        private IInstrument findOption(PositionsControlDataSet.LegsRow lr)
        {


            if (PositionsControlDataSetHelper.IsUnderlying(lr))
                return null;

            OptionType optType = (OptionType)lr.OTYPE;
            DateTime expiration = lr.EXPIRATION;
            double strike = lr.STRIKE;
            int cntrsize = lr.CNTRSIZE;


            // A null StandardOption flag counts as a standard option.
            bool standard = (lr.IsStandardOptionNull() || lr.StandardOption);
            ExpiryType expType = (ExpiryType)lr.ExpType;

            return OptionsCache.Queries.FindOption(instrumentDataSet.Instruments, lr.PositionsRow.USYMBOL, optType, expiration, strike, cntrsize, expType, standard);
        }

        /// <summary>
        /// Runs after an edit. Position rows are ignored; for a leg edit, every non-underlying leg
        /// of the same position is looked up again. A match copies the instrument's symbol, root,
        /// type, expiration, strike, standard flag and expiry type into the leg, and marks the leg
        /// and position Valid with no error.
        /// </summary>
        public void ValidateOnColumnChanged(DataRow Row, DataColumn col)
        {
            if (Row is PositionsControlDataSet.PositionsRow)
                return;
            foreach (PositionsControlDataSet.LegsRow lr in dataSet.GetPositionLegRows(Row))
            {
                if ((int)InstrumentTypes.Underlying == lr.INSTRUMENT)
                    continue;
                IInstrument instrument = findOption(lr);
                if (instrument != null)
                {
                    lr.PositionsRow.RowError = "";
                    lr.LegSymbol = instrument.Symbol.Value;
                    lr.Root = instrument.Root.Value;
                    lr.OTYPE = (int)instrument.OptType.Value;
                    lr.EXPIRATION = instrument.Expiration.Value;
                    lr.STRIKE = instrument.Strike.Value;
                    lr.StandardOption = InstrumentHelper.IsStandardOption(instrument);
                    lr.ExpType = (int)instrument.ExpirType.Value;
                    lr.Status = (int)PositionListControl.LegStatus.Valid;
                    lr.PositionsRow.Status = (int)PositionListControl.LegStatus.Valid;
                }
                else
                {

                    // Without a match, only an expiration change invalidates the leg. Strike -1
                    // and an empty symbol mark it, and the position is flagged InvalidStrike and
                    // deselected. A failed match after edits to other columns changes nothing.
                    if (col == dataSet.Legs.EXPIRATIONColumn)
                    {
                        lr.STRIKE = -1.0;
                        lr.Status = (int)PositionListControl.LegStatus.InvalidStrike;
                        lr.LegSymbol = "";
                        lr.PositionsRow.RowError = Properties.Resources.ValidateErr4;
                        lr.PositionsRow.Status = (int)PositionListControl.LegStatus.InvalidStrike;
                        lr.PositionsRow.SEL = false;
                        continue;
                    }
                }
            }
        }

        /// <summary>
        /// A position passes only with a non-empty underlying symbol and spread type and a non-null
        /// SEL flag.
        /// </summary>
        public static bool CheckDataIntegrity(PositionsControlDataSet.PositionsRow prow)
        {
            if (prow.IsUSYMBOLNull() || string.IsNullOrEmpty(prow.USYMBOL))
                return false;
            if (prow.IsSPREADTYPENull() || string.IsNullOrEmpty(prow.SPREADTYPE))
                return false;
            if (prow.IsSELNull())
                return false;
            return true;
        }
        /// <summary>
        /// A leg passes only when its required fields are non-null, it has a parent position, both
        /// symbols are non-empty, and option legs have type, expiration and strike set. Status must
        /// be non-null, but its value is not checked.
        /// </summary>
        public static bool CheckDataIntegrity(PositionsControlDataSet.LegsRow lrow)
        {
            if (
                lrow.IsSIDENull() || lrow.IsINSTRUMENTNull() || lrow.IsQTYNull() ||
                lrow.IsLegNumNull() || lrow.IsCNTRSIZENull() || lrow.IsStatusNull() ||
                lrow.PositionsRow == null)
                return false;
            if (lrow.IsLegSymbolNull() || string.IsNullOrEmpty(lrow.LegSymbol))
                return false;
            if (lrow.IsUSYMBOLNull() || string.IsNullOrEmpty(lrow.USYMBOL))
                return false;
            if (PositionsControlDataSetHelper.IsOption(lrow))
            {
                if (lrow.IsOTYPENull() || lrow.IsEXPIRATIONNull() || lrow.IsSTRIKENull())
                    return false;
            }
            return true;
        }

    }
}
