/*
 * Shows option spreads as a banded matrix: one row per strike pair, grouped by expiration, with
 * the call spread in the left band, strikes in the middle and the put spread in the right band.
 * SetSpreads fills _dataSet and registers each row's call and put spread with the
 * MarketDataSpreadCalculator under the IDs n and n+1. Price ticks are written into row cells, and
 * the grid is refreshed when each batch ends. Grid events paint buy/sell, in-the-money, order-leg,
 * expected-move and break-even cues, and turn clicks, drags and menu choices into SpreadClick,
 * SendOrder, ClosePosition and RollPosition events. DataCalculator must be assigned before
 * Initialize, and Initialize must run before SetSpreads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using OptionsCache.BindingTypedList ;
using AnalyzerInterface;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Base;
using MarketDataEngine;
using OptionsComplex2010;
using OptionsComplex2010.MaxGainLoss;
using DevExpress.LookAndFeel;
using DevExpress.Data;
using OrderEntryControls;
using EvleLin.Controls.SpreadsMtxControl;
using OptionsCache;

using OptionTypes = AnalyzerInterface.Constants.OptionTypes ;
using EvleLin.Controls.FormatIndicatorControl;

namespace EvleLin
{
    public partial class SpreadsMartixControl : XtraUserControl 
    {
        /// <summary>
        /// Text drawn in the middle of the grid while it has no rows. SetSpreads resets it to null
        /// after every load, so SetEmptyText has to be called after loading to take effect.
        /// </summary>
        string _emptyText ;

        /// <summary>
        /// Saves the expanded or collapsed state of the expiration groups before SetSpreads
        /// rebuilds the rows, and puts it back afterwards.
        /// </summary>
        GridViewExpansionStateHelper _expansionHelper ;
        /// <summary>
        /// Created in Initialize. SetColumnsWidth, ShowControlSettingsMenu and AppWindowHandle
        /// check it for null. RestoreDefaultLayout, SaveLayout, RestoreLayout and RemoveColumn
        /// assume Initialize has already run.
        /// </summary>
        SpreadsMatrixControlColumnManager _columnManager ;
        IInstrumentsDataSet instrumentsDataSet ;
        /// <summary>
        /// Backing field of DataCalculator. Row IDs from SetSpreads are its spread keys: the call
        /// spread uses the even ID and the put spread uses the next odd ID.
        /// </summary>
        MarketDataSpreadCalculator _spreadCalculator ;

        /// <summary>
        /// Optional providers passed to Initialize. When one is null, its feature turns off: the
        /// volatility summary shows "--", expected-move shading is not drawn, and position text and
        /// position actions are not offered.
        /// </summary>
        IVolatilityAverageProvider _volAvProvider ;
        IUnderlyingProbabilityProvider _underlyingProbProvider ;
        IPositionInformationProvider _posProvider ;
        /// <summary>
        /// True when the first loaded row's call spread has exactly one leg. Symbol columns,
        /// _symbolKey, order-leg highlighting, break-even bars and position actions all depend on
        /// it.
        /// </summary>
        bool _singles ;

        GroupSummayHandler groupSummaryHandler ;

        /// <summary>
        /// Holds the hit info from a left mouse-down that may start a drag. MouseMove reads it and
        /// clears it once a drag starts, and GetToolTipInfo checks it to show "Roll" during a drag.
        /// </summary>
        DragDropInfo _dragDropInfo = new DragDropInfo() ;
        /// <summary>
        /// Grid data source. Each record is created with the even ID of its call spread, and the
        /// tick handler looks records up by that ID.
        /// </summary>
        SpreadsMatrixControlDataSet _dataSet = new SpreadsMatrixControlDataSet();
        /// <summary>
        /// Row and cell highlight used for hover and drop targets. OptionView_RowCellStyle skips
        /// buy/sell fore colors and in-the-money shading on tracked cells so the highlight stays
        /// visible.
        /// </summary>
        EvleLin.Utils.HotTrackCellHelper _hotTrackCell ;
        Cursor _dragCursor ;
        /// <summary>
        /// These six colors are recomputed from the current skin in LookAndFeel_StyleChanged. They
        /// start out empty until the constructor calls it.
        /// </summary>
        Color GroupRowForeColor ;
        Color GroupRowBackColor ;
        Color _expMoveForeColor ;
        Color _expMoveBackColor ;
        Color _hotTrackRowColor ;
        Color _inTheMoneyColor ;

        /// <summary>
        /// Only the first SetSpreads call expands the first monthly expiration. Later loads rely on
        /// the expansion state saved by _expansionHelper.
        /// </summary>
        bool _bFirstLoad = true ;
        /// <summary>
        /// Maps each option symbol to the data-source index of its row, filled only in singles
        /// mode. Indices count rows 0, 1, 2, and so on, matching the order rows are added to
        /// _dataSet. A symbol that appears twice makes Dictionary.Add throw, which the catch in
        /// SetSpreads logs; no rows after that point are loaded.
        /// </summary>
        Dictionary<string, int> _symbolKey = new Dictionary<string, int>() ;

        /// <summary>
        /// The order spread last read from SelectedSpreadProvider by GetSelectedOrderLeg.
        /// Break-even painting reads it, and the SpreadChanged handler reads it to refresh the rows
        /// that were highlighted before.
        /// </summary>
        ISpread _highlitedSpread ;
        ISpreadProvider _selectedSpreadProvider ;

        /// <summary>
        /// Binds the data source, creates the helpers that wrap gridView1, subscribes all view and
        /// control events, and computes the skin colors before the first paint.
        /// </summary>
        public SpreadsMartixControl()
        {
            // Must run first, because every later statement uses the designer-created grid, bands
            // and columns.
            InitializeComponent();

            // This is needed to resolve a UI issue when drawing a spread with more than twenty rows with the highlight (via GridView1:CustomDrawEmptyForeground)
            gridView1.BestFitMaxRowCount = 20 ;

            // Makes the Puts, Calls and header-panel fonts bold by copying each current font with
            // Bold added. UseFont has to be set, or the appearance ignores the new font.
            this.gridBandPuts.AppearanceHeader.Font = new Font(this.gridBandPuts.AppearanceHeader.Font, this.gridBandPuts.AppearanceHeader.Font.Style | FontStyle.Bold);
            this.gridBandPuts.AppearanceHeader.Options.UseFont = true ;

            this.gridBandCalls.AppearanceHeader.Font = new Font(this.gridBandCalls.AppearanceHeader.Font, this.gridBandCalls.AppearanceHeader.Font.Style | FontStyle.Bold);
            this.gridBandCalls.AppearanceHeader.Options.UseFont = true ;

            this.gridView1.Appearance.HeaderPanel.Font = new Font(this.gridView1.Appearance.HeaderPanel.Font, this.gridView1.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
            this.gridView1.Appearance.HeaderPanel.Options.UseFont = true ;

            // The data source is set before GridViewExpansionStateHelper and HotTrackCellHelper
            // are built on gridView1.
            this.gridControl1.DataSource = _dataSet;
            _expansionHelper = new GridViewExpansionStateHelper(gridView1) ;
            _hotTrackCell = new EvleLin.Utils.HotTrackCellHelper(gridView1) ;

// View-level events handle painting, display text, summaries, clicks, hover tracking and column
// drags inside the grid.
gridView1.MouseDown += GridView1MouseDown;
gridView1.MouseMove += GridView1MouseMove;
gridView1.MouseLeave += gridView1_MouseLeave;
gridView1.RowCellClick += GridView1RowCellClick;
gridView1.RowCellStyle += OptionView_RowCellStyle;
gridView1.CustomColumnDisplayText += GridView1_CustomColumnDisplayText;
gridView1.CustomDrawColumnHeader += gridView1_CustomDrawColumnHeader;
gridView1.CustomDrawGroupRow += gridView1_CustomDrawGroupRow;
gridView1.CustomSummaryCalculate += gridView1_CustomSummaryCalculate;
gridView1.CustomDrawEmptyForeground += gridView1_CustomDrawEmptyForeground;
gridView1.CustomRowCellEdit += GridView1_CustomRowCellEdit;
gridView1.DragObjectOver += gridView1_DragObjectOver;
gridView1.CustomDrawCell += this.GridView1_CustomDrawCell;


// Control-level drag events handle drops of order legs and positions. Their coordinates are in
// screen space and are converted with PointToClient before hit testing.
gridControl1.DragOver += gridControl1_DragOver;
gridControl1.DragDrop += gridControl1_DragDrop;
gridControl1.GiveFeedback += gridControl1_GiveFeedback;

                         // Called directly once, so the colors exist before the first paint. The
                         // subscription below recomputes them whenever the skin changes.
                         LookAndFeel_StyleChanged(this, new EventArgs()) ;

                         LookAndFeel.StyleChanged += LookAndFeel_StyleChanged;
        }

        /// <summary>
        /// Any column whose field name equals "Delta" after RemovePrefix is shown with the
        /// read-only, HTML-capable ri_Delta editor. All other columns keep their default editor.
        /// </summary>
        private void GridView1_CustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            string colField = SpreadsMatrixControlColumnManager.RemovePrefix(e.Column.FieldName) ;
            if (colField == "Delta") {
                e.RepositoryItem = ri_Delta ;
            }
        }

        /// <summary>
        /// Write-only. Assigning a value recaptions the Delta columns and may recalculate values
        /// through SetBetaSymbol. The string itself is not stored by this control.
        /// </summary>
        public string BetaWeightingSymbol {
            set { SetBetaSymbol(value) ; }
        }

        /// <summary>
        /// Does nothing when DataCalculator is null. Otherwise it refreshes the Delta column
        /// caption from its indicator, if one exists, and then recalculates.
        /// </summary>
        private void SetBetaSymbol(string symbol) {
            if (DataCalculator != null) {
                HandlerBase indicator = DataCalculator.GetIndicator("Delta") ;
                if (indicator != null) {
                    SetColumnCaption(indicator) ;
                }

                // This is required to refesh previously calculated greeks values
                if (DataCalculator.GetSpreads().Count < 720) {   // Experience shows that Refresh() can take a long longer on large matrix...
                    DataCalculator.Refresh(false);
                }
            }
        }

        /// <summary>
        /// Builds the palette from the active skin. The expected-move background is the row back
        /// color shaded by 0.35, and the hot-track color is shaded by 0.25. The in-the-money color
        /// is shaded by 0.1 on bright backgrounds and 0.12 on dark ones.
        /// </summary>
        void LookAndFeel_StyleChanged(object sender, EventArgs e)
        {
            SkinsHelper.GetGridGroupRowColors(LookAndFeel, out GroupRowForeColor, out GroupRowBackColor) ;
            Color rowBackColor = SkinsHelper.GetGridRowBackColor(LookAndFeel) ;
            _expMoveBackColor = ColorHelper.Shade(rowBackColor, 0.35f) ;
            Color rowForeColor = SkinsHelper.GetGridRowForeColor(LookAndFeel ) ;
            _expMoveForeColor = rowForeColor ;
            _hotTrackRowColor = ColorHelper.Shade(rowBackColor, 0.25f) ;
            // A brightness above 0.5 counts as a light skin. For example, a white background
            // (brightness 1.0) picks 0.1, and a dark gray at 0.2 picks 0.12.
            float isk = (rowBackColor.GetBrightness() > 0.5) == true ? 0.1f : 0.12f ;
            _inTheMoneyColor = ColorHelper.Shade(rowBackColor, isk) ;
        }

        /// <summary>
        /// Styles each cell in a fixed order. Bid/ask fore colors and NVP colors apply only to
        /// cells that are neither order legs nor hot-tracked. In-the-money shading comes next, then
        /// a bold strike font, and the order-leg background is applied last so it replaces any
        /// in-the-money shading.
        /// </summary>
        void OptionView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            GridView view = sender as GridView ;
            if (view == null) { return ;}

            BandedGridColumn col = e.Column as BandedGridColumn ;
            if (col == null) { return ; }

            ISpreadLeg leg = GetSelectedOrderLeg(e.RowHandle, e.Column) ;
            bool isHotTracked = _hotTrackCell.IsCellTracked(e.RowHandle, e.Column) ;
            if (leg == null && !isHotTracked) {
                // The Ask cell is the buy side and uses BuyColor. The Bid cell is the sell side
                // and uses SellColor.
                if (col == colCALL_Ask || col == colPUT_Ask) {
                    e.Appearance.ForeColor = Constants.BuyColor ;
                } else if (col == colCALL_Bid || col == colPUT_Bid) {
                    e.Appearance.ForeColor = Constants.SellColor ;
                } 

                // Tick values are stored as NVP objects, and each can carry its own fore color. If
                // an NVP does not request one, UseForeColor is turned off, which also cancels the
                // bid/ask color set just above.
                NVP nvp = e.CellValue as NVP ;
                if (nvp != null) {
                    if(nvp.UseForeColor) {
                        e.Appearance.ForeColor = nvp.ForeColor ;
                    } else {
                        e.Appearance.Options.UseForeColor = false ;
                    }
                }
            }

            // Shades call and put cells whose spread has positive net intrinsic value, as computed
            // by GetIntrinsicValue. Hot-tracked cells are left unshaded.
            if (col.OwnerBand == gridBandCalls || col.OwnerBand == gridBandPuts) {
                if (!isHotTracked && GetIntrinsicValue(view, e.RowHandle, col) > 0) {
                    e.Appearance.BackColor = _inTheMoneyColor ;
                }
            }

            if (col.OwnerBand == gridBandStrike) {
                e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold) ;
            }

            // A positive leg ratio marks a bought leg with BuyColor, and a negative ratio marks a
            // sold leg with SellColor. A ratio of zero leaves the background unchanged.
            if (leg != null) {
                int quantity = leg.Ratio ; // No direction management here.
                if (quantity != 0) {
                    Color backcolor = quantity > 0 ? Constants.BuyColor : Constants.SellColor ;
                    e.Appearance.BackColor = backcolor ;
                }
            }
        }

        /// <summary>
        /// Draws only on strike cells. It shades the expected-move range and, in singles mode, adds
        /// break-even bars. It returns quietly when the row, the expiration, the probability
        /// provider, the underlying, or a non-zero last price is missing.
        /// </summary>
        void GridView1_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column != colSTRIKE) { return; }
            GridView view = sender as GridView ;
            SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = view.GetRow(e.RowHandle) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
            if (dataRow == null) { return; }
            ExpirationsContainer exp = dataRow.Expiration as ExpirationsContainer ;
            if (exp == null) { return ;}

            if (_underlyingProbProvider == null) { return;} ;

            IInstrument option = exp.Info ;
            if (option == null) { return ; }
            IInstrument underlying = InstrumentHelper.GetUnderlying(option) ;
            if (underlying == null) { return ; }
            if (underlying.Last.Empty) { return;}
            double dLast = underlying.Last.Value ;
            if (dLast == 0) { return ;}

            double dStrikeMin = 0, dStrikeMax = 0, dStrikeMid = 0;

            // Gets the price range this row covers, from halfway to the previous strike up to
            // halfway to the next one within the same expiration group.
            if (!GetCellStrikeBounds(view, e.RowHandle, out dStrikeMin, out dStrikeMid, out dStrikeMax)) { return;}
            
            // Show expected Move

            double dEM = GetExpectedMove(view, e.RowHandle) ;

            // GetExpectedMove returns NaN when no move can be computed, and then no shading is
            // drawn.
            if(!double.IsNaN(dEM)) {
                // Example: last price 100 and expected move 4.5 give a shaded range from 95.5 to
                // 104.5.
                double dUpperMove = dLast + dEM ;
                double dLowerMove = dLast - dEM ;
                PaintExpectedMoveZones(e, dUpperMove, dLowerMove, dStrikeMin, dStrikeMax) ;
            }

            // Show Break Even for Single only on One Expiration and underlying.

            if (Singles) {
                // Break-even bars appear only when all of these hold: the highlighted order spread
                // has legs in a single expiration, this row has exactly one expiration equal to
                // the spread's earliest one, and the spread's underlying is the same instance as
                // the row's underlying.
                if (_highlitedSpread != null && !SpreadHelper.MultiExpirations(_highlitedSpread)) {
                    if (_highlitedSpread.Legs.Count > 0) {
                        if (exp.Get().Count == 1 && SpreadHelper.GetEarliestExpiration(_highlitedSpread) == exp.Get().First()) {
                            IInstrument und = SpreadHelper.GetUnderlying(_highlitedSpread) ;
                            if (und == underlying) {
                                PaintBreakEvenZones(e, dStrikeMin, dStrikeMax) ;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Finds the first break-even price strictly inside the cell's strike range. The cell is
        /// split at that price: the top part is colored by the sign before the break-even and the
        /// bottom part by the opposite sign. With no break-even inside the cell, the whole cell is
        /// colored from its neighbours.
        /// </summary>
        void PaintBreakEvenZones(RowCellCustomDrawEventArgs e, double dStrikeMin, double dStrikeMax)
        {
            BEData[] breakEvenPoints = MaxMinGainCalculator.CalculateBreakEvenPoints(_highlitedSpread) ;
            if (breakEvenPoints.Length == 0) { return; }

            IEnumerable<BEData> beContained = breakEvenPoints.Where(bep => bep.Price > dStrikeMin && bep.Price < dStrikeMax) ;
            
            if (beContained.Count() > 0) {
                BEData be = beContained.First() ;
                Rectangle upperRectPaint = e.Bounds ;
                Rectangle lowerRectPaint = e.Bounds ;
                int cellHeight = e.Bounds.Height ;
                // The top edge of the cell stands for dStrikeMin. Example: range 97.5 to 102.5,
                // break-even at 100, cell height 20 gives paintHeight = 2.5 / 5 × 20 = 10 pixels
                // for each half.
                int paintHeight = (int)((be.Price - dStrikeMin) / (dStrikeMax - dStrikeMin) * cellHeight);
                upperRectPaint.Height = paintHeight ;
                PaintCellBreakEven(e, upperRectPaint, be.MinMaxBefore > 0) ;
                upperRectPaint.Y += paintHeight ;
                upperRectPaint.Height = cellHeight - paintHeight ; 
                PaintCellBreakEven(e, upperRectPaint, be.MinMaxBefore < 0) ;
            } else {
                bool positiveBreak = false ;

                // When no break-even is inside the cell, the sign comes from the first break-even
                // above the cell, using the P/L sign before it. If every break-even is below the
                // cell, the sign is taken as the opposite of the last entry's sign before it. If
                // dStrikeMax equals the last price exactly, positiveBreak stays false.
                int firstGreaterThanStrikeMax = breakEvenPoints.FindIndex(be => be.Price > dStrikeMax) ;
                if (firstGreaterThanStrikeMax != -1) {
                    positiveBreak = breakEvenPoints[firstGreaterThanStrikeMax].MinMaxBefore > 0  ;
                } else if (dStrikeMax > breakEvenPoints.Last().Price) {
                    positiveBreak = breakEvenPoints.Last().MinMaxBefore < 0 ;
                }
                Rectangle fullRectPaint = e.Bounds ;
                PaintCellBreakEven(e, fullRectPaint, positiveBreak) ;
            }
        }

        /// <summary>
        /// Shades the part of the cell that lies inside the expected-move range. The whole cell is
        /// shaded when the range covers it. The bottom part is shaded when the lower bound falls
        /// inside the cell, and the top part when the upper bound does. If both bounds fall inside
        /// one cell, only the lower branch runs.
        /// </summary>
        void PaintExpectedMoveZones(RowCellCustomDrawEventArgs e, double upperMove, double lowerMove, double dStrikeMin, double dStrikeMax)
        {
            if (lowerMove < dStrikeMin && upperMove > dStrikeMax) {
                        Rectangle fullCell = e.Bounds ;
                        PaintCellExpectedMove(e, fullCell) ;
            } else if (lowerMove > dStrikeMin && lowerMove < dStrikeMax) {
                        int cellHeight = e.Bounds.Height ;
                        Rectangle paintRect = e.Bounds ;
                        // Example: range 95 to 105, height 20 and lowerMove 98 give paintHeight =
                        // 7 / 10 × 20 = 14. The rectangle starts 6 pixels down, so prices above 98
                        // are shaded at the bottom of the cell.
                        int paintHeight = (int)((dStrikeMax - lowerMove) / (dStrikeMax - dStrikeMin) * cellHeight);
                        paintRect.Y += (cellHeight - paintHeight);
                        paintRect.Height = paintHeight ;
                        PaintCellExpectedMove(e, paintRect);
            } else if (upperMove > dStrikeMin && upperMove < dStrikeMax) {
                        int cellHeight = e.Bounds.Height ;
                        Rectangle paintRect = e.Bounds ;
                        // Example: range 95 to 105, height 20 and upperMove 102 give a 14-pixel
                        // band from the top of the cell, covering prices below 102.
                        int paintHeight = (int)((upperMove - dStrikeMin) / (dStrikeMax - dStrikeMin) * cellHeight) ;
                        paintRect.Height = paintHeight ;
                        PaintCellExpectedMove(e,paintRect);
            } 
        }

        /// <summary>
        /// Draws 4-pixel bars in the up or down color: on the left edge when the highlighted spread
        /// has a call, and on the right edge when it has a put. Empty rectangles are skipped.
        /// </summary>
        void PaintCellBreakEven(RowCellCustomDrawEventArgs e, Rectangle paintRect, bool positive )
        {
            if (paintRect.Height == 0 || paintRect.Width == 0) { return;}
            // Remark: greeks exposures images do no support Alpha.
            // Draw Left rectangle
            if (_highlitedSpread.HasCall() ) {
                // The left bar starts one pixel before the cell. The right bar ends one pixel past
                // the cell's right edge.
                paintRect.X -= 1 ;
                paintRect.Width = 4 ;
                e.Graphics.FillRectangle(new SolidBrush(positive ? AnalyzerInterface.Constants.UpColor : AnalyzerInterface.Constants.DownColor), paintRect); 
            }

            // Draw Right rectangle
            if (_highlitedSpread.HasPut()) {
                paintRect.X = e.Bounds.X + e.Bounds.Width - 4 + 1 ;
                paintRect.Width = 4 ;
                e.Graphics.FillRectangle(new SolidBrush(positive ? AnalyzerInterface.Constants.UpColor : AnalyzerInterface.Constants.DownColor), paintRect); 
            }
        }


        /// <summary>
        /// Fills the given part of the cell with the expected-move background. Rectangles with zero
        /// height or width are skipped.
        /// </summary>
        void PaintCellExpectedMove(RowCellCustomDrawEventArgs e, Rectangle paintRect)
        {
            if (paintRect.Height == 0 || paintRect.Width == 0) { return ; }
            e.Graphics.FillRectangle(new SolidBrush(_expMoveBackColor), paintRect); 
        }

        /// <summary>
        /// Computes the price range of a strike row. StrikeMid is the midpoint of the row's
        /// strikes, and each bound lies halfway to the midpoint of the neighbouring row in the same
        /// group. Example: mids 95, 100 and 105 give 97.5 to 102.5 for the middle row. A missing
        /// neighbour is mirrored: a first row at 95 next to 100 gets 92.5 to 97.5.
        /// </summary>
        bool GetCellStrikeBounds(GridView view, int RowHandle, out double StrikeLo, out double StrikeMid, out double StrikeHi)
        {
            StrikeLo = StrikeMid = StrikeHi = -1 ;

            SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = view.GetRow(RowHandle) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
            if (dataRow == null) { return false ; }
            // Neighbours count only when their parent group handle matches this row's. This keeps
            // a row from taking bounds from a strike in another expiration.
            int iGroupRowHandle = view.GetParentRowHandle(RowHandle);
            StrikesContainer sc = dataRow.Strike as StrikesContainer ;
            if (sc == null) { return false;} 
            List<double> strikes = sc.Get();
            StrikeMid = (strikes.Min() + strikes.Max()) / 2 ;

            double dLowerStrikeMid = -1, dUpperStrikeMid = -1 ;

            // Calculating strike lower bound for current cell 
            if (RowHandle > 0) {
                int iPreviousGroupRowHandle = view.GetParentRowHandle(RowHandle - 1);
                if (view.IsValidRowHandle(iPreviousGroupRowHandle) && iPreviousGroupRowHandle == iGroupRowHandle) {
                    SpreadsMatrixControlDataSet.SpreadMtxRow dataRowPrevious = view.GetRow(RowHandle - 1) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
                    if (dataRowPrevious != null) {
                        sc = dataRowPrevious.Strike as StrikesContainer ;
                        if (sc != null) {
                            strikes = sc.Get();
                            dLowerStrikeMid = (strikes.Min() + strikes.Max()) / 2;
                        }
                    }
                }
            }

            // Calculating strike upper bound for current cell 
            int iNextGroupRowHandle = view.GetParentRowHandle(RowHandle + 1);
            if (view.IsValidRowHandle(iNextGroupRowHandle) && iNextGroupRowHandle == iGroupRowHandle) {
                        SpreadsMatrixControlDataSet.SpreadMtxRow dataRowNext = view.GetRow(RowHandle + 1) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
                        if (dataRowNext != null) {
                            sc = dataRowNext.Strike as StrikesContainer ;
                            if (sc != null) {
                                strikes = sc.Get();
                                dUpperStrikeMid = (strikes.Min() + strikes.Max()) / 2;
                            }
                        }
                    }
            

            if (dLowerStrikeMid != -1) {
                StrikeLo = StrikeMid - (StrikeMid - dLowerStrikeMid) / 2 ;
            }

            if (dUpperStrikeMid != -1) {
                StrikeHi = StrikeMid + (dUpperStrikeMid - StrikeMid) / 2 ;
            }

            // The -1 sentinel marks a bound that was not found. When the row has no neighbour at
            // all, both bounds stay -1 and the method still returns true.
            if (StrikeLo == -1 && StrikeHi != -1) {
                StrikeLo = StrikeMid - (StrikeHi - StrikeMid);
            }
            if (StrikeHi == -1 && StrikeLo != -1) {
                StrikeHi = StrikeMid + (StrikeMid - StrikeLo);
            }

            return true;
        }

        /// <summary>
        /// Stores the data set and providers, subscribes to the calculator's tick and batch events,
        /// and activates the Bid and Ask fields. It then builds the column manager over the bands
        /// and applies the default layout. It dereferences DataCalculator, so that must be set
        /// first, and each extra call adds another event subscription.
        /// </summary>
        public void Initialize(IInstrumentsDataSet dataSet, IVolatilityAverageProvider volAvProvider = null, 
                                                            IUnderlyingProbabilityProvider underlyingProbProvider = null, 
                                                            IPositionInformationProvider posProvider = null,
                                                            ISpreadBuilder spreadBuilder = null)
        {
            instrumentsDataSet = dataSet;

            // Get a batch notification that everything is complete
            groupSummaryHandler = new GroupSummayHandler(gridView1, false) ;
            SpreadBuilder = spreadBuilder ;

            _spreadCalculator.SpreadTickAsync += spreadCalculator_SpreadTick;
            _spreadCalculator.OnBatch += spreadCalculator_OnBatch ;

            _spreadCalculator.ActivateField(OptionsCache.Instrument.Names.Bid.FieldName, true);
            _spreadCalculator.ActivateField(OptionsCache.Instrument.Names.Ask.FieldName, true);

            SpreadsMatrixColumnSet columnSet = new SpreadsMatrixColumnSet() ;
            columnSet.GridBandCalls     = gridBandCalls;
            columnSet.GridBandPuts      = gridBandPuts;
            columnSet.colEXPIRATION     = colEXPIRATION;
            columnSet.colSTRIKE         = colSTRIKE ;

            _columnManager = new SpreadsMatrixControlColumnManager(gridView1, new EvleLin.Controls.SpreadsMtxControl.SpreadsMatrixControlGridCustomization(this, gridView1, HelpConstants.ActivePanelEnum.SpreadsOptionsChain), _spreadCalculator, _dataSet, columnSet );

            // Registers both symbol columns with a factor of 1.4 in the column manager's
            // relative-width list before the default layout is built.
            _columnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colCALL_Symbol, 1.4));
            _columnManager.RelativeWithList.Add(new Tuple<GridColumn, double>(colPUT_Symbol, 1.4));

            _columnManager.InitDefaultLayout() ;

            // Popup Right Mouse Button

            new EvleLin.Controls.SpreadsMtxControl.SpreadsMatrixControlRightClickMenuHandler(this, gridView1);

            _volAvProvider = volAvProvider ;
            _underlyingProbProvider = underlyingProbProvider;
            _posProvider = posProvider;
         }

        /// <summary>
        /// Detaches itself while SetSelection runs, because ClearSelection and SelectCells raise
        /// SelectionChanged again and would otherwise re-enter this handler.
        /// </summary>
        void SpreadsMartixControl_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            gridView1.SelectionChanged -= SpreadsMartixControl_SelectionChanged ;
            SetSelection();
            gridView1.SelectionChanged += SpreadsMartixControl_SelectionChanged ;
        }

        /// <summary>
        /// Widens the selection to the whole band of the first selected visible cell. The band's
        /// columns are selected in the focused row, not in the row of that selected cell.
        /// </summary>
        void SetSelection()
        {
            GridCell[] gridCells = gridView1.GetSelectedCells().Where(c => c.Column.Visible == true).ToArray();
            if (gridCells.Length > 0)
            {
                BandedGridColumn selectedColumn = gridCells[0].Column as BandedGridColumn;
                if (selectedColumn != null)
                {
                    GridBand parentBand = selectedColumn.OwnerBand;
                    if (parentBand != null)
                    {
                        BandedGridColumn firstColumn = parentBand.Columns[0];
                        int lastCol = parentBand.Columns.Count -1;
                        BandedGridColumn lastColumn = parentBand.Columns[lastCol] ;

                        gridView1.ClearSelection();
                        gridView1.SelectCells(gridView1.FocusedRowHandle, firstColumn, gridView1.FocusedRowHandle, lastColumn);        
                    }
                }
            }
        }

        /// <summary>
        /// Draws _emptyText in the middle of the view, in the control-dark system color, only while
        /// the view has no rows and the text is not null or empty.
        /// </summary>
        void gridView1_CustomDrawEmptyForeground(object sender, DevExpress.XtraGrid.Views.Base.CustomDrawEventArgs e)
        {
            if ((sender as GridView).RowCount != 0 || string.IsNullOrEmpty(_emptyText)) { return; }
            StringFormat sf = new StringFormat();
            sf.Alignment = StringAlignment.Center;
            sf.LineAlignment = StringAlignment.Center;
            e.Graphics.DrawString(_emptyText, e.Appearance.Font, SystemBrushes.ControlDark, new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), sf);
        }

        /// <summary>
        /// Sets the cursor to the position it already has, in response to a key event. The tooltip
        /// object that GetToolTipInfo builds includes the current modifier keys in its identity.
        /// </summary>
        public void ApplicationKeyEvent(object sender, KeyEventArgs e)
        {
             Cursor.Position = new Point(Cursor.Position.X, Cursor.Position.Y);
        }

        /// <summary>
        /// Uses the group's first data row to get a representative option for the volatility
        /// provider.
        /// </summary>
        private double GetVolatilityAverage(int GroupRowHandle)
        {
            IInstrument option = GetOneOptionFromGroupRow(GroupRowHandle) ;
            return GetVolatilityAverage(option) ;
        }

        private double GetVolatilityAverage(IInstrument option)
        {
            if (_volAvProvider != null) {
                if(option != null) {
                    return _volAvProvider.GetAverage(option) ;
                }
            }
            // double.MaxValue means "no average available". The VolAverage summary checks for it
            // and shows "--" instead.
            return double.MaxValue ;
        }

        /// <summary>
        /// Returns the mean of the absolute high and low values that the provider gives for the
        /// underlying's last price and the option's end-of-trading time. Example: high 5 and low -4
        /// give 4.5. Returns NaN when the row, the expiration, the provider, the underlying or its
        /// last price is missing, or when either value is NaN.
        /// </summary>
        double GetExpectedMove(GridView view, int RowHandle)
        {

            SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = view.GetRow(RowHandle) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
            if (dataRow == null) { return double.NaN ; }
            ExpirationsContainer exp = dataRow.Expiration as ExpirationsContainer ;
            if (exp == null) { return double.NaN;} 

            if (_underlyingProbProvider == null) { return double.NaN;} ;

            IInstrument option = exp.Info ;
            IInstrument underlying = InstrumentHelper.GetUnderlying(option) ;
            if (underlying == null || underlying.Last.Empty) { return double.NaN; }

            IInstrument und = InstrumentHelper.GetUnderlying(option) ;
            double dUnderlyingPrice = und.Last.Value ;
            double high, low ;
            if (_underlyingProbProvider.GetExpectedMove(dUnderlyingPrice, option.EndTradingTime.Value.ToOADate(), 1, out high, out low)) {
                if (double.IsNaN(high) || double.IsNaN(low)) {
                    return double.NaN ;
                }
                return (Math.Abs(high) + Math.Abs(low)) / 2 ;
            }

            return double.NaN ;
        }

        /// <summary>
        /// Fills the three custom group summaries from the designer, and only in the Finalize
        /// stage. VolAverage uses the designer's percent format. StandardDeviations becomes an HTML
        /// fragment such as "(±4.50)" in the expected-move colors. PositionsInfo becomes the group
        /// position badges.
        /// </summary>
        private void gridView1_CustomSummaryCalculate(object sender, CustomSummaryEventArgs e)
        {
            GridView view = sender as GridView;
            string fieldName = (e.Item as GridSummaryItem).FieldName;
            if (e.SummaryProcess == CustomSummaryProcess.Finalize) {
                if (fieldName == "VolAverage") {
                    // "--" is set before each lookup, so an early return leaves a readable
                    // placeholder instead of an empty summary.
                    e.TotalValue = "--" ;
                    double vol = GetVolatilityAverage(e.GroupRowHandle);
                    if (vol == double.MaxValue) { return; }
                    e.TotalValue = vol ;
                } else if (fieldName == "StandardDeviations") {
                    e.TotalValue = "--" ;

                    // The expected move is taken from the group's first data row, converted from
                    // the group row handle.
                    double avgMove = GetExpectedMove(view, view.GetDataRowHandleByGroupRowHandle(e.GroupRowHandle));

                    string avMoveText = !double.IsNaN(avgMove) ?
                        FormattersFactory.GetPriceFormatterMinus().FormatPrice(avgMove) : "--";
                    e.TotalValue = string.Format("<backcolor={0}><color={1}>(±{2})</color></backcolor>", ColorTranslator.ToHtml(_expMoveBackColor), ColorTranslator.ToHtml(_expMoveForeColor), avMoveText);
                } else if (fieldName == "PositionsInfo") {
                    e.TotalValue = GetGroupPositionText(sender, e);
                }
            }
        }

        #region MENU VALIDATION

        /// <summary>
        /// Allows rolling only when all of these hold: a data row, a position provider, singles
        /// mode, a CALL_Position or PUT_Position column, and a non-aggregate position in the option
        /// whose symbol appears on the same row's side. The checks are the same as in
        /// CanClosePosition.
        /// </summary>
        public bool CanRollPosition(int RowHandle, GridColumn col)
        {
            if (RowHandle < 0 || col == null) { return false; }
            if (_posProvider == null) { return false; }
            if (!_singles) { return false; }
            string symbol = "";
            if (col.FieldName == "CALL_Position") {
                symbol = gridView1.GetRowCellValue(RowHandle, colCALL_Symbol) as string;
            } else if (col.FieldName == "PUT_Position") {
                symbol = gridView1.GetRowCellValue(RowHandle, colPUT_Symbol) as string ;
            } else {
                return false ;
            }

            PositionQuantity posQ = _posProvider.GetPositionQuantity(symbol);
            if (!posQ.HasValue) { return false; }
            if (posQ.Aggregate) { return false; }
            return true ;
        }

        /// <summary>
        /// Gets the option symbol from the symbol column on the side of the clicked position
        /// column, then asks the provider for its quantity. Positions that do not exist or are
        /// aggregate cannot be closed.
        /// </summary>
        public bool CanClosePosition(int RowHandle, GridColumn col)
        {
            if (RowHandle < 0 || col == null) { return false; }
            if (_posProvider == null) { return false; }
            if (!_singles) { return false; }
            string symbol = "";
            if (col.FieldName == "CALL_Position") {
                symbol = gridView1.GetRowCellValue(RowHandle, colCALL_Symbol) as string;
            } else if (col.FieldName == "PUT_Position") {
                symbol = gridView1.GetRowCellValue(RowHandle, colPUT_Symbol) as string ;
            } else {
                return false ;
            }

            PositionQuantity posQ = _posProvider.GetPositionQuantity(symbol);
            if (!posQ.HasValue) { return false; }
            if (posQ.Aggregate) { return false; }
            return true ;
        }

        /// <summary>
        /// Doubling and analysing a position use the same conditions as closing it.
        /// </summary>
        public bool CanDoublePosition(int RowHandle, GridColumn col)
        {
            return CanClosePosition(RowHandle, col) ;
        }

        public bool CanAnalyzePosition(int RowHandle, GridColumn col)
        {
            return CanClosePosition(RowHandle, col) ;
        }
		
        #endregion

        /// <summary>
        /// Builds the group row's position badges from the provider's group quantity for the
        /// group's representative option. Returns an empty string when there is no provider or no
        /// option.
        /// </summary>
        private string GetGroupPositionText(object sender, CustomSummaryEventArgs e)
        {
            string positions = "";
            if (_posProvider != null) {
                IInstrument option = GetOneOptionFromGroupRow(e.GroupRowHandle);
                if (option != null) {
                    PositionQuantity gpq = _posProvider.GetGroupPositionQuantity(option);
                    positions = FormatGroupPositionString(gpq);
                }
            }
            return positions;
        }

        /// <summary>
        /// In singles mode it uses only the first symbol, with qty = ShortQuantity + LongQuantity.
        /// Example: -3 and 5 give "+2". Aggregate positions are shown as plain text. Other
        /// positions get a white bold badge in SellColor or BuyColor, or " 0 " when they are flat.
        /// In multi-leg mode it shows a bold "pos" if any leg has a position.
        /// </summary>
        private string GetRowPositionText(string[] symbols)
        {
            string positions = "";
            if (symbols.Length == 0 || _posProvider == null) { return positions; }
            if (_singles) {
                PositionQuantity q = _posProvider.GetPositionQuantity(symbols[0]);
                if (!q.HasValue) { return positions; }
                int qty = q.ShortQuantity + q.LongQuantity;
                if (q.Aggregate) {
                    if (qty <= 0) {
                        positions = string.Format("{0}", qty);
                    } else if (qty > 0) {
                        positions = string.Format("+{0}", qty);
                    }
                } else {
                    if (qty < 0) {
                        positions = string.Format("<backcolor={0}><color=255, 255, 255><b> {1} </b></color></backcolor>", ColorTranslator.ToHtml(Constants.SellColor), qty);
                    } else if (qty > 0) {
                        positions = string.Format("<backcolor={0}><color=255, 255, 255><b> +{1} </b></color></backcolor>", ColorTranslator.ToHtml(Constants.BuyColor), qty);
                    } else {
                        positions = string.Format(" {0} ", qty);
                    }
                }
            } else {
                bool hasPositions = false;
                foreach (string s in symbols) {
                    PositionQuantity posQty = _posProvider.GetPositionQuantity(s) ;
                    if (posQty.HasValue) {
                        hasPositions = true;
                        break;
                    }
                }
                if (hasPositions) {
                    return "<b>pos</b>";
                }
            }
            return positions;
        }

        /// <summary>
        /// Appends a short badge and then a long badge, each only when its quantity is non-zero.
        /// Example: short -2 and long 3 give two adjacent badges reading -2 and +3. Returns an
        /// empty string when there is no value.
        /// </summary>
        private string FormatGroupPositionString(PositionQuantity gpq)
        {
            string positions = "";
            if (gpq.HasValue) {
                if (gpq.ShortQuantity != 0) {
                    positions = string.Format("<backcolor={0}><color=255, 255, 255><b> {1} </b></color></backcolor>", ColorTranslator.ToHtml(AnalyzerInterface.Constants.SellColor), gpq.ShortQuantity);
                }
                if (gpq.LongQuantity != 0) {
                    positions = positions + string.Format("<backcolor={0}><color=255, 255, 255><b> +{1} </b></color></backcolor>", ColorTranslator.ToHtml(AnalyzerInterface.Constants.BuyColor), gpq.LongQuantity);
                }
            }

            return positions;
        }

        /// <summary>
        /// Puts back the default cursor when the mouse leaves the view.
        /// </summary>
        private void gridView1_MouseLeave(object sender, EventArgs e)
        {
            this.gridControl1.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Tints monthly expiration group rows with the group back color shaded by 0.12, and draws
        /// non-standard expirations in bold italic.
        /// </summary>
        void gridView1_CustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            if((sender as GridView).IsGroupRow(e.RowHandle)) {
                GridGroupRowInfo group = e.Info as GridGroupRowInfo;
                if(group != null) {
                    ExpirationsContainer expirationsContainer = group.EditValue as ExpirationsContainer ;
                    if(expirationsContainer != null) {
                        if (expirationsContainer.Info.ExpirType.Value == ExpiryType.Monthly) {
                            e.Appearance.BackColor = ColorHelper.Shade(GroupRowBackColor, 0.12f);
                        }
                        if (!expirationsContainer.StandardOption) {
                            e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold | FontStyle.Italic);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Layout persistence is passed to the column manager, so Initialize must have run before
        /// these are called.
        /// </summary>
        public void RestoreDefaultLayout()
        {
            _columnManager.RestoreDefaultLayout();
        }

        public void SaveLayout(string file)
        {
            _columnManager.SaveLayout(file);
        }

        public void RestoreLayout(string file) 
        {
            _columnManager.RestoreLayout(file);
        }

        /// <summary>
        /// Removes the sort arrow from the expiration header, because the view keeps a fixed
        /// ascending sort on that column. The loop breaks right after Remove so the modified
        /// collection is not enumerated again, and the bounds are recalculated without the arrow.
        /// </summary>
        void gridView1_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            if (e.Column == colEXPIRATION) {
                foreach (DevExpress.Utils.Drawing.DrawElementInfo item in e.Info.InnerElements) {
                    if (item.ElementPainter is DevExpress.Utils.Drawing.SortedShapeObjectPainter) {
                        e.Info.InnerElements.Remove(item);
                        e.Painter.CalcObjectBounds(e.Info);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Expiration cells list every expiration of the row in Constants.ExpirationFormat, joined
        /// by " / ". Position cells get their text from GetRowPositionText, using the option legs
        /// of that row's call or put spread.
        /// </summary>
        private void GridView1_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            GridView view = (GridView)sender;
            if (e.Column == colEXPIRATION) {
                if (!view.IsGroupRow(e.GroupRowHandle)) {
                    ExpirationsContainer expirations = e.Value as ExpirationsContainer;
                    if (expirations != null) {
                        List<DateTime> exps = expirations.Get();
                        string expText = "";
                        int i = 0;
                        foreach (DateTime exp in exps) {
                            if (i++ > 0) { expText = expText + " / "; }
                            expText = expText + exp.ToString(Constants.ExpirationFormat) ;
                        }
                        e.DisplayText = expText;
                    }
                }
            }
            else {
                if(e.Column.FieldName == this.colCALL_Position.FieldName) {
                    // Turns the data-source index into a row handle so the row object can be read.
                    // Rows that are not currently valid in the view are left with their default
                    // text.
                    int groupRowHandle = gridView1.GetRowHandle(e.ListSourceRowIndex);
                    if (!gridView1.IsValidRowHandle(groupRowHandle)) { return ; }
                    SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = (SpreadsMatrixControlDataSet.SpreadMtxRow) view.GetRow(groupRowHandle) ;
                    if (dataRow == null) { return;}
                    StrikesContainer sc = dataRow.Strike as StrikesContainer ;
                    if (sc == null) { return;}
                    // Legs for which InstrumentHelper.IsOption is false are dropped, so only
                    // option symbols are checked for positions.
                    string[] calls =  sc.PutCallSpread.Call.Legs.Where(l => InstrumentHelper.IsOption(l.DataRow)).Select(l => l.DataRow.Symbol.Value).ToArray() ;
                    e.DisplayText = GetRowPositionText( calls );
                }
                else if (e.Column.FieldName == this.colPUT_Position.FieldName) {
                    int groupRowHandle = gridView1.GetRowHandle(e.ListSourceRowIndex);
                    if (!gridView1.IsValidRowHandle(groupRowHandle)) { return; }
                    SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = (SpreadsMatrixControlDataSet.SpreadMtxRow) view.GetRow(groupRowHandle);
                    if (dataRow == null) { return; }
                    StrikesContainer sc = dataRow.Strike as StrikesContainer ;
                    if (sc == null) { return;}
                    string[] puts =  sc.PutCallSpread.Put.Legs.Where(l => InstrumentHelper.IsOption(l.DataRow)).Select(l => l.DataRow.Symbol.Value).ToArray() ;
                    e.DisplayText = GetRowPositionText( puts );
                }
            }
        }

        /// <summary>
        /// Empties both the calculator and the data set, then repaints. The calculator is not
        /// stopped and _symbolKey is not cleared here.
        /// </summary>
        public void Clear()
        {
            _spreadCalculator.RemoveAllSpreads();
            _dataSet.Clear();
            gridControl1.Refresh();
        }

        public AnalyzerInterface.IPositionInformationProvider PositionsProvider
        {
            get { return _posProvider;}
        }

        /// <summary>
        /// Loads the put/call spreads into the matrix
        /// </summary>
        /// <param name="rows"></param>
        public void SetSpreads(IEnumerable<IPutCallSpreads> rows) 
        {
            // Saves the expansion state before the rows are cleared, so it can be restored after
            // the rebuild.
            _expansionHelper.SaveExpansionViewInfo(colEXPIRATION);
            try {
                // Stops the calculator while the spreads and rows are replaced. It is restarted in
                // finally, after the new rows and spreads are in place.
                _spreadCalculator.Stop();

                _symbolKey.Clear();
                _spreadCalculator.RemoveAllSpreads();

                _dataSet.Clear();

                // Suspends grid updates during the loop. EndDataUpdate in finally makes sure the
                // view is resumed even if an exception occurs.
                gridView1.BeginDataUpdate();

                int i = 0 ;
                int iSpreadKey = 0 ;
                foreach (IPutCallSpreads pcSpreads in rows) {
                    if (i == 0) {
                        // The singles flag and SpreadName come only from the first row, and every
                        // later row is handled the same way.
                        _singles = pcSpreads.Call.Legs.Count == 1 ;
                        SpreadName = pcSpreads.Call.Name ;
                    }

                    // Each row uses two consecutive IDs: the call spread gets the even ID i and
                    // the put spread gets i + 1. Example: the third row gets 4 and 5. The record
                    // itself is created with the call's ID, which the tick handler later looks up.
                    int iid = i ;
                    int iidput = i + 1;
                    SpreadsMatrixControlDataSet.SpreadMtxRow mr = _dataSet.NewRecord(iid);
                    mr.Expiration   = PutCallSpreadsHelper.GetExpirations(pcSpreads, gridView1);
                    mr.Strike       = PutCallSpreadsHelper.GetStrikes(pcSpreads) ;

                    // In singles mode the symbol cells and _symbolKey are filled from the first
                    // leg of each side. iSpreadKey advances once per row to match the row's
                    // data-source index. Multi-leg rows show "N/A" as their symbol.
                    if (_singles) {
                        IInstrument opCall = pcSpreads.Call.Legs[0].DataRow;
                        IInstrument opPut = pcSpreads.Put.Legs[0].DataRow;
                        if (opCall != null && opPut != null) {
                            mr["CALL_Symbol"].ValueAsObject = opCall.Symbol.Value ;
                            mr["PUT_Symbol"].ValueAsObject = opPut.Symbol.Value ;
                            _symbolKey.Add(opCall.Symbol.Value, iSpreadKey);
                            _symbolKey.Add(opPut.Symbol.Value, iSpreadKey);
                        }
                        iSpreadKey++;
                    } else {
                        mr["CALL_Symbol"].ValueAsObject = "N/A";
                        mr["PUT_Symbol"].ValueAsObject = "N/A";
                    }
                    _dataSet.Add(mr);

                    i += 2;

                    // The IDs are written onto the caller's spread objects before they are added
                    // to the calculator.
                    pcSpreads.Call.SpreadID = iid;
                    pcSpreads.Put.SpreadID = iidput;

                    _spreadCalculator.AddSpread(pcSpreads.Call);
                    _spreadCalculator.AddSpread(pcSpreads.Put );
                }
            }
            catch (Exception ex) {
                // Any exception stops the loop and is logged. The rows added up to that point stay
                // in the grid.
                LogHelper.For(this).Error("Exception Allocationg Chains", ex ) ;
            }
            finally {
                gridView1.EndDataUpdate();
                _expansionHelper.LoadExpansionViewInfo(colEXPIRATION);
                SetColumnsWidth();
                // After the rows are rebuilt, the calculator does a full refresh and is restarted.
                // The empty text is cleared, and the first monthly group is expanded only on the
                // very first load.
                _spreadCalculator.Refresh(true) ;
                _spreadCalculator.Start();
                _emptyText = null ;

                if (_bFirstLoad) {
                    ExpandFirstMonthlyExpiration();
                    _bFirstLoad = false ;
                }
            }
        }

        public GridView GetGridView()
        {
            return gridView1;
        }

        /// <summary>
        /// Returns the row handle for an option symbol loaded in singles mode. Returns -1 in
        /// multi-leg mode or for an unknown symbol.
        /// </summary>
        private int GetRowHandleBySymbol(string symbol) {
            if (!_singles) { return -1;}
            int iIndex = -1 ;
            if (_symbolKey.TryGetValue(symbol, out iIndex)) {
                return gridView1.GetRowHandle(iIndex) ;
            }
            return -1 ;
        }

        /// <summary>
        /// Limits column drags. In the Calls band, a drop index at or after the last column is
        /// rejected; with 5 columns, index 4 or higher is refused. In the Puts band, indices 0 and
        /// 1 are rejected. Drops onto the customization form (index -101) are refused, while
        /// RealPositionSpread drag objects are accepted.
        /// </summary>
        void gridView1_DragObjectOver(object sender, DevExpress.XtraGrid.Views.Base.DragObjectOverEventArgs e)
        {
            BandedGridColumn bandedCol = e.DragObject as BandedGridColumn;
            if (bandedCol != null) {
                if (e.DropInfo.Index >= 0) {
                    GridControl gc = gridControl1 as GridControl;
                    if (gc != null && gc.MainView is GridView) {
                        GridView gv = gc.MainView as GridView;
                        if (gv != null) {
                            if (bandedCol.OwnerBand == gridBandCalls) {
                                if (e.DropInfo.Index >= gridBandCalls.Columns.Count - 1) { // Last CALL Column 
                                    e.DropInfo.Valid = false ;
                                } else {
                                    e.DropInfo.Valid = true ;    
                                }
                            }
                            else if (bandedCol.OwnerBand == gridBandPuts) {
                                if (e.DropInfo.Index <= 1) {  // First PUT Column 
                                    e.DropInfo.Valid = false ;
                                } else {
                                    e.DropInfo.Valid = true ;
                                }
                            }
                        }
                    }
                }
                else if (e.DropInfo.Index == -101) {    // Removing from customization form.
                    e.DropInfo.Valid = false ;
                }
            }
            else if (e.DragObject is RealPositionSpread) {
                e.DropInfo.Valid = true ;
            }
        }

        void gridControl1_GiveFeedback(object sender, GiveFeedbackEventArgs e)
        {
            if( _dragCursor != null && e.Effect == DragDropEffects.Move) {
                // Set custom cursor.
                e.UseDefaultCursors = false ;
                Cursor.Current = _dragCursor ;
            }
        }

        /// <summary>
        /// Handles two kinds of drop on a row cell. An order leg replaces that leg of the order
        /// spread with this cell's spread and repaints the row. A position drag is accepted only on
        /// a position column; it rebuilds the source position from its original hit info and raises
        /// a roll with the current modifier keys.
        /// </summary>
        void gridControl1_DragDrop(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(typeof(RealPosHitInfo)) || e.Data.GetDataPresent(typeof(Spread.Leg))) {
                Point p = ((GridControl)sender).PointToClient(new Point(e.X, e.Y));
                GridHitInfo hitInfoAt = gridView1.CalcHitInfo(p) ;
                if (hitInfoAt == null) { return;}
                if (!hitInfoAt.InRowCell) { return ;}

                object o = e.Data.GetData(typeof(Spread.Leg));
                if (o != null) {
                    // Replace Order Leg 
                    ISpreadLeg leg = (ISpreadLeg)o;
                    RaiseReplaceOrderLeg(leg, hitInfoAt.RowHandle, hitInfoAt.Column) ;
                    // Do Refresh cell to remove the leg.
                    gridView1.RefreshRow(hitInfoAt.RowHandle) ;
                    return ;
                }
                o = e.Data.GetData(typeof(RealPosHitInfo)) ;
                if (o != null) {
                    if (IsPositionColumn(hitInfoAt.Column)) {   // Only Position Columns are drag sources.
                        RealPosHitInfo hitInfo = (RealPosHitInfo)o ;
                        RealPositionSpread rps = GetRealPositionSpread(hitInfo.HitInfo.RowHandle, hitInfo.HitInfo.Column) ;
                        if (rps == null) { return ;}
                        RaiseRollPositionTo(rps, hitInfoAt.RowHandle, hitInfoAt.Column, Control.ModifierKeys) ;
                    }
                }
            }
        }

        /// <summary>
        /// Starts each pass with no drop effect and cleared highlighting, so moving off a valid
        /// target removes the cue. A dragged leg highlights the hovered row in the band under the
        /// cursor. A position drag highlights a position cell other than its source and moves the
        /// tooltip along.
        /// </summary>
        void gridControl1_DragOver(object sender, DragEventArgs e)
        {
            e.Effect = DragDropEffects.None;
            _hotTrackCell.Reset() ;
            if (e.Data.GetDataPresent(typeof(RealPosHitInfo)) || e.Data.GetDataPresent(typeof(Spread.Leg))) {
                Point p = ((GridControl)sender).PointToClient(new Point(e.X, e.Y));
                GridHitInfo hitInfoAt = gridView1.CalcHitInfo(p) ;
                if (hitInfoAt == null) { return ;}
                if (!hitInfoAt.InRowCell) { return ;}
                object o = e.Data.GetData(typeof(Spread.Leg));
                if (o != null) {
                    ISpreadLeg leg = (ISpreadLeg)o;
                    e.Effect = DragDropEffects.Move;
                    GridBand band = hitInfoAt.Column is BandedGridColumn ? (hitInfoAt.Column as BandedGridColumn).OwnerBand : null ;
                    _hotTrackCell.TrackRow(hitInfoAt.RowHandle, new GridBand[]{band}) ;
                    return ;
                }
                o = e.Data.GetData(typeof(RealPosHitInfo)) ;
                if (o != null) {
                    if (IsPositionColumn(hitInfoAt.Column)) {
                        RealPosHitInfo hitInfo = (RealPosHitInfo)e.Data.GetData(typeof(RealPosHitInfo));
                        // check if it is dropped on the same cell as the drag source
                        if (hitInfo.HitInfo.Column == hitInfoAt.Column && hitInfo.HitInfo.RowHandle == hitInfoAt.RowHandle) { return ;}
                        e.Effect = DragDropEffects.Move;
                        _hotTrackCell.TrackCell(hitInfoAt.RowHandle, hitInfoAt.Column) ;
                        ToolTipControlInfo tooltip = GetToolTipInfo(hitInfoAt); 
                        toolTipController1.ShowHint(tooltip); // Refresh tooltip to move it accordingly
                    }
                }
            }
        }

        /// <summary>
        /// On a left press, records the hit info when the cell holds a selected order leg or a
        /// position that can be closed. Any other press clears the record, so no drag can start
        /// from it.
        /// </summary>
        void GridView1MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                GridView view = (GridView)sender ;
                _dragDropInfo.downHitInfo = null ;

                GridHitInfo hitInfo = view.CalcHitInfo(e.X, e.Y);
                if (!hitInfo.InRow || hitInfo.Column == null) { return; }

                if (GetSelectedOrderLeg(hitInfo.RowHandle, hitInfo.Column) != null) {
                    _dragDropInfo.downHitInfo = hitInfo; // allow drag it from a call from the order area
                    return ;
                }

                if (IsPositionColumn(hitInfo.Column)) {  // only position columns can start a drag and drop operation
                    if ( CanClosePosition(hitInfo.RowHandle, hitInfo.Column) ) {
                        _dragDropInfo.downHitInfo = hitInfo;  // remember the hit info. use at the next MouseMove
                    }
                }
            }
        }

        /// <summary>
        /// A drag starts once the pointer leaves a SystemInformation.DragSize rectangle centred on
        /// the press point. Example: a 4×4 size at (100,50) covers x 98–101 and y 48–51, so
        /// (102,50) starts the drag. An order leg is dragged before a position is checked. Hover
        /// tracking and the tooltip are updated after every move.
        /// </summary>
        void GridView1MouseMove(object sender, MouseEventArgs e)
        {
            GridView view = (GridView)sender;
            if(view == null) { return; }
            if (e.Button == MouseButtons.Left && _dragDropInfo.downHitInfo != null) {
                Size dragSize = SystemInformation.DragSize;
                Rectangle dragRect = new Rectangle(new Point(_dragDropInfo.downHitInfo.HitPoint.X - dragSize.Width / 2, _dragDropInfo.downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                _dragCursor = null ;

                if (!dragRect.Contains(e.X, e.Y)) {
                    int rowHnd = _dragDropInfo.downHitInfo.RowHandle;
                    // Negative handles are group rows and are never used as drag sources.
                    if (rowHnd < 0 || rowHnd == int.MinValue) { return; }
                    GridColumn col = _dragDropInfo.downHitInfo.Column ;
                    if (col == null) { return; }

                    // Drag-and-Drop Choice: is it order leg ?
                    ISpreadLeg leg = GetSelectedOrderLeg(rowHnd, col) ;
                    if (leg != null) {
                        view.GridControl.DoDragDrop(leg, DragDropEffects.All);  
                        _dragDropInfo.downHitInfo = null ;
                        // Marks the mouse event as handled once DoDragDrop returns, so the grid
                        // does not also treat it as a click or a selection.
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    } 
                    // Or is it position ?
                    else if (IsPositionColumn(col)) {
                        if (!CanClosePosition(rowHnd, col)) { return ;}
                        view.GridControl.DoDragDrop(new RealPosHitInfo(_dragDropInfo.downHitInfo), DragDropEffects.All);
                        _dragDropInfo.downHitInfo = null;
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }

                
            }

            GridHitInfo hitInfo = view.CalcHitInfo(e.Location);
            SetTrack(hitInfo);
            ToolTipControlInfo tooltip = GetToolTipInfo(hitInfo); 

            

            toolTipController1.ShowHint(tooltip);
        }

        /// <summary>
        /// Returns the leg of the selected order spread whose symbol matches the option in this
        /// call or put cell. Each call also re-reads _highlitedSpread from the provider, and the
        /// paint code uses that value. Strike and position columns, multi-leg mode, and an empty or
        /// missing order all return null.
        /// </summary>
        ISpreadLeg GetSelectedOrderLeg(int RowHandle, GridColumn c)
        {
                BandedGridColumn bcol = c as BandedGridColumn ;
                if (bcol == null) { return null; }

                if (!_singles) { return null;}

                if (SelectedSpreadProvider == null) { return null;}
                _highlitedSpread = SelectedSpreadProvider.Spread;
                if (_highlitedSpread == null || _highlitedSpread.Legs.Count == 0) { return null; }

                if (bcol == colCALL_Position || bcol == colPUT_Position) { return null; }

                SpreadsMatrixControlDataSet.SpreadMtxRow row = (SpreadsMatrixControlDataSet.SpreadMtxRow)gridView1.GetRow(RowHandle);
                if (row == null) { return null; }

                object osymbol = GetOptionSymbol(RowHandle, bcol); 
                if (osymbol == null) { return null;}

                IEnumerable<ISpreadLeg> matchingLeg = _highlitedSpread.Legs.Where(l => l.DataRow.Symbol.Value == osymbol.ToString()) ;
                if (matchingLeg.Count() > 0) {
                    return matchingLeg.First();
                } else {
                    return null ;
                }

        }

        /// <summary>
        /// Reads the CALL_Symbol or PUT_Symbol entry of the row, depending on which band the column
        /// belongs to. Strike and position columns return null.
        /// </summary>
        string GetOptionSymbol(int RowHandle, BandedGridColumn bcol)
        {
            SpreadsMatrixControlDataSet.SpreadMtxRow row = (SpreadsMatrixControlDataSet.SpreadMtxRow)gridView1.GetRow(RowHandle);
            if (row == null) { return null; }
            if (bcol == colCALL_Position || bcol == colPUT_Position) { return null ;}
            object val = null;
            if (bcol.OwnerBand == gridBandCalls) {
                val = row["CALL_Symbol"];
            } else if (bcol.OwnerBand == gridBandPuts) {
                val = row["PUT_Symbol"];
            } else {
                return null;
            }

            if (val == null) { return null; }
            return val.ToString();
        }

        /// <summary>
        /// Walks up to the outermost parent. Returns it only when it is a top-level Form; if the
        /// control has no parent, it checks itself.
        /// </summary>
        protected Form FindTopLevelForm()
        {
            Control parent = this;
            while (parent.Parent != null) {
                parent = parent.Parent ;
            }

            var parentForm = parent as Form ;
            return (parentForm != null && parentForm.TopLevel) ? parentForm : null;
        }

        /// <summary>
        /// Clears the highlight over empty space, over non-cell areas, or when no column is hit.
        /// Hovering a call or put cell tracks that band together with the strike band in the
        /// hot-track color. Hovering the strike band leaves the current tracking as it is.
        /// </summary>
        private void SetTrack(GridHitInfo hitInfo)
        {
            if (hitInfo.HitTest == GridHitTest.EmptyRow || !hitInfo.InRowCell) {
                _hotTrackCell.Reset();
                return;
            }
            if (hitInfo.Column != null) {
                GridBand band = hitInfo.Column is BandedGridColumn ? (hitInfo.Column as BandedGridColumn).OwnerBand : null;
                if (band != gridBandStrike) {
                    _hotTrackCell.TrackRow(hitInfo.RowHandle, new GridBand[]{band, gridBandStrike}, _hotTrackRowColor);
                }
            } else {
                _hotTrackCell.Reset();
            }
        }

        /// <summary>
        /// The grid is refreshed once, when a calculator batch ends, not on every tick.
        /// </summary>
        void spreadCalculator_OnBatch( object sender, bool begin) {
            if(!begin) {
            gridView1.RefreshData();
            }
        }

        /// <summary>
        /// Writes each tick value into the row that holds its spread. An even tag is a call spread
        /// whose record ID is the tag itself; an odd tag is a put spread whose record ID is the tag
        /// minus 1. Example: tag 5 updates record 4, in columns named "PUT_" + field.
        /// </summary>
        void spreadCalculator_SpreadTick(DataTickEventArgs e)
        {
            int key = (int)e.Tag ;
            bool bCall = key % 2 == 0;  // The pair is always even.

            SpreadsMatrixControlDataSet.SpreadMtxRow previousRowFile = _dataSet.Find(bCall ? key : key - 1) as SpreadsMatrixControlDataSet.SpreadMtxRow;
            if (previousRowFile == null) { return; }

            // Locks the value collection while iterating it, since ticks arrive through the
            // calculator's async event.
            lock (e.Values) {
                foreach (NVP nvp in e.Values) {
                    string colName = bCall ? "CALL_" + nvp.Field : "PUT_" + nvp.Field;

                    // Only fields that already have a column in _dataSet are stored. The whole NVP
                    // is stored so OptionView_RowCellStyle can read its colors later.
                    if (_dataSet.ContainsColumn(colName)) {
                        previousRowFile[colName].ValueAsObject = nvp;
                    }
                }
            }
        }

        /// <summary>
        /// Treats a row as standard unless its expiration container exists and reports a
        /// non-standard option.
        /// </summary>
        bool isStandardOptionRow(GridView view, int RowHandle)
        {
            ExpirationsContainer exps = view.GetRowCellValue(RowHandle, colEXPIRATION) as ExpirationsContainer ;
            if (exps != null && !exps.StandardOption) {
                return false ;
            }
            return true ;
        }

        /// <summary>
        /// Handles only single left clicks. Ctrl alone always raises SpreadClick. In Trade mode it
        /// closes a position, else sends an order from a bid or ask cell, else raises SpreadClick.
        /// In Analyze mode it analyses a position, else raises SpreadClick. Any other
        /// LeftClickAction does nothing.
        /// </summary>
        void GridView1RowCellClick(object sender, RowCellClickEventArgs e)
        {
            GridView view = sender as GridView;
            if (view == null || e.Column == null || e.Clicks > 1) { return; }
            if (e.Button != MouseButtons.Left ) { return; }

            if (Control.ModifierKeys == Keys.Control) {
                RaiseSpreadClick(e.Column, e.RowHandle, Control.ModifierKeys);
                return ;
            }

            if (LeftClickAction == AnalyzerInterface.ClickAction.Trade) {
                if (CanClosePosition(e.RowHandle, e.Column)) {
                    RaiseClosePosition(e.Column, e.RowHandle, Control.ModifierKeys);
                }
                else if (CanTrade(view, e.Column)) {
                    RaiseSendOrder(e.Column, e.RowHandle, Control.ModifierKeys);
                }
                else {
                    RaiseSpreadClick(e.Column, e.RowHandle, Control.ModifierKeys);
                }
            }
            else if (LeftClickAction == AnalyzerInterface.ClickAction.Analyze) {
                if(CanAnalyzePosition(e.RowHandle, e.Column)) {
                    RaiseAnalyzePosition(e.Column, e.RowHandle, Control.ModifierKeys) ;
                }
                else  {
                RaiseSpreadClick(e.Column, e.RowHandle, Control.ModifierKeys);
                }
            }
        }

        /// <summary>
        /// Maps a cell to its spread key with GetSpreadId and returns the calculator's own spread
        /// object. The callers shown here copy it before changing ratios or IDs.
        /// </summary>
        public AnalyzerInterface.ISpread GetSpreadAtRowCol(GridView view, int rowHandle, GridColumn c)
        {
            if (rowHandle < 0 || rowHandle == int.MinValue || c == null) { return null; }
            int iSpreadKey = GetSpreadId(view, rowHandle, c) ;
            if (iSpreadKey == -1) { return null;}
            ISpreadWithValues spreadCalculated = _spreadCalculator.GetSpread(iSpreadKey);
            if (spreadCalculated == null) { return null; }
            return spreadCalculated.Spread;
        }

        /// <summary>
        /// Returns a copy of the cell's spread set up for an order. A Bid cell gives a Sell copy
        /// with every leg ratio negated, so +1/-1 becomes -1/+1. Every other column gives a Buy
        /// copy with ratios unchanged. SpreadID -1 keeps the copy apart from the calculator's
        /// spreads.
        /// </summary>
        ISpread GetSpreadCopyOppositeSideAtRowCol(GridView view, int rowHandle, GridColumn c) 
        {
            if (rowHandle < 0 || rowHandle == int.MinValue || c == null) { return null; }
            ISpread spread = GetSpreadAtRowCol(view, rowHandle, c);
            if (spread == null) { return null;}
            Side side = GetColumnSide(view, c) ;
            
            ISpread spreadCp = new Spread(spread);

            int prunec = 0 ;
            if (side == Side.Bid) {
                prunec = -1 ;
                spreadCp.Side = Side.Sell ;
            } else {
                prunec = 1 ;
                spreadCp.Side = Side.Buy ;
            }

            foreach (ISpreadLeg leg in spreadCp.Legs) {
                leg.Ratio *= prunec;
            }

            spreadCp.SpreadID = -1 ;

            return spreadCp;
        }

        /// <summary>
        /// Takes the row's ID, which is the call spread's even ID, and adds one for columns to the
        /// right of the strike column in visible order. Example: row ID 6 with a put bid gives 7. A
        /// hidden column has VisibleIndex -1 and maps to the call side.
        /// </summary>
        int GetSpreadId(GridView view, int rowHandle, GridColumn c) 
        {
            int iSpreadKey = -1 ;
            if (c != null) {
                SpreadsMatrixControlDataSet.SpreadMtxRow rowData = (SpreadsMatrixControlDataSet.SpreadMtxRow)view.GetRow(rowHandle);
                if (rowData == null) { return -1 ;}
                iSpreadKey = rowData.Id ;
                if(c.VisibleIndex > colSTRIKE.VisibleIndex ) { iSpreadKey++; } // CALL side or PUT side = +1 
            }
            return iSpreadKey ;
        }

        /// <summary>
        /// Only the bid and ask columns have a side. Strike, symbol, position and indicator columns
        /// return Side.Invalid, which callers treat as a non-trading column.
        /// </summary>
        internal AnalyzerInterface.Side GetColumnSide(GridView view, GridColumn c)
        {
            AnalyzerInterface.Side side = Side.Invalid;
            if (c == null) { return side; }

            switch (c.FieldName) {
                case "CALL_Ask" :
                case "PUT_Ask" :
                    side = Side.Ask ;
                    break ;
                case "CALL_Bid":
                case "PUT_Bid" :
                    side = Side.Bid;
                    break ;
            }

            return side;
        }

        public bool IsBidColumn(GridColumn col)
        {
            if (col == null) { return false; }
            return col.FieldName == "CALL_Bid" || col.FieldName == "PUT_Bid";
        }

        public bool IsAskColumn(GridColumn col)
        {
            if (col == null) { return false; }
            return col.FieldName == "CALL_Ask" || col.FieldName == "PUT_Ask";
        }

        public bool IsPositionColumn(GridColumn col)
        {
            if (col == null) { return false; }
            return col.FieldName == "CALL_Position" || col.FieldName == "PUT_Position";
        }


        /// <summary>
        /// Sums intrinsic value × ratio over option legs that have an intrinsic value, and rounds
        /// to two decimals. Example: a long call at 3.20 and a short call at 1.10 give 2.10. A
        /// missing spread gives 0.
        /// </summary>
        private double GetIntrinsicValue(GridView view, int RowHandle, BandedGridColumn bcol)
        {
            ISpread spread = GetSpreadAtRowCol(view, RowHandle, bcol);
            if (spread == null) { return 0; }
            return Math.Round(spread.Legs.Where(l => InstrumentHelper.IsOption(l.DataRow) && !l.DataRow.Intrinsic.Empty).Sum(l => l.DataRow.Intrinsic.Value * l.Ratio), 2);
        }

        /// <summary>
        /// Uses the group's first data row and returns the Info instrument of its expiration
        /// container. Returns null when the row or the container is missing.
        /// </summary>
        private IInstrument GetOneOptionFromGroupRow(int groupRowHandle)
        {
            int iFirstRow = gridView1.GetDataRowHandleByGroupRowHandle(groupRowHandle);
            SpreadsMatrixControlDataSet.SpreadMtxRow dataRow = gridView1.GetRow(iFirstRow) as SpreadsMatrixControlDataSet.SpreadMtxRow ;
            if (dataRow == null) { return null; }
            ExpirationsContainer exp = dataRow.Expiration as ExpirationsContainer ;
            if (exp == null ) { return null;}
            IInstrument option = exp.Info;
            return option;
        }

        /// <summary>
        /// Column widths are recalculated each time visibility changes. Before Initialize, this
        /// call does nothing.
        /// </summary>
        private void SpreadsMartixControl_VisibleChanged(object sender, EventArgs e)
        {
            SetColumnsWidth();
        }

        /// <summary>
        /// Copies the symbols of the spread at the first selected row, on the side of the given
        /// column, separated by spaces. Every leg is cast to Spread.Leg.
        /// </summary>
        public void CopySymbolToClipboard(GridColumn col)
        {
            int[] selSpreadStructures = gridView1.GetSelectedRows();
            if (selSpreadStructures.Length == 0) { return; }
            int iRowHandle = selSpreadStructures[0];
            ISpread spread = GetSpreadAtRowCol(gridView1, iRowHandle, col) ;
            if (spread == null) { return;}
            if (spread.Legs.Count == 0) { return;}

            string strCopy = "" ;
            foreach (ISpreadLeg leg in spread.Legs) {
                string column = ((Spread.Leg)leg).DataRow.Symbol.Value;
                if (strCopy.Length > 0) {
                    strCopy = strCopy + " " ;
                }
                strCopy = strCopy + column ;
            }
            Clipboard.SetText(strCopy);
        }

        /// <summary>
        /// Asks the position provider to turn the cell's spread into the matching real position.
        /// Returns null when there is no provider, no result or no legs. Otherwise the side is
        /// derived from the position's legs.
        /// </summary>
        private RealPositionSpread GetRealPositionSpread(int RowHandle, GridColumn col)
        {
            if (_posProvider == null) { return null; }
            ISpread spread = GetSpreadAtRowCol(gridView1, RowHandle, col);
            RealPositionSpread rps = _posProvider.CreateRealSpread(spread) ;
            if(rps == null) { return null; } 
            if(rps.Legs.Count == 0) {return null;}
            rps.Side = SpreadHelper.GetSpreadSide(rps) ;
            return rps ;
        }

        #region RAISE EVENT

        /// <summary>
        /// Raises nothing unless the column is a bid or ask column and the opposite-side copy has
        /// legs.
        /// </summary>
        public void RaiseSendOrder(GridColumn col, int RowHandle, Keys keys)
        {
            if (SendOrder == null) { return ; }
            if (GetColumnSide(gridView1, col) == Side.Invalid) { return;}
            ISpread spread = GetSpreadCopyOppositeSideAtRowCol(gridView1, RowHandle, col) ;
            if (spread == null) { return ; }
            if (spread.Legs.Count == 0) { return; }
            SendOrder(this, new SpreadClickEventArgs(spread, keys, true)) ;
        }

        /// <summary>
        /// Sends a copy of the current real position as a new order, with the same leg ratios.
        /// </summary>
        public void RaiseDoublePosition(GridColumn col, int RowHandle, Keys keys) 
        {
            if (SendOrder == null) { return ; }
            RealPositionSpread rps = GetRealPositionSpread(RowHandle, col); 
            if (rps == null) { return;} 
            ISpread spread = new Spread(rps) ;
            SendOrder(this, new SpreadClickEventArgs(spread, keys, false)) ;
        }

        public void RaiseClosePosition(GridColumn col, int RowHandle, Keys keys)
        {
            if (ClosePosition == null) { return; }
            RealPositionSpread rps = GetRealPositionSpread(RowHandle, col) ;  
            if (rps == null) { return; }
            ClosePosition(this, new RealPositionEventArgs(rps, keys)) ;
        }

        public bool IsSelectedOrderLeg(int RowHandle, GridColumn c)
        {
            return GetSelectedOrderLeg(RowHandle, c) != null ;
        }

        public void RaiseRemoveOrderLeg(int RowHandle, GridColumn col)
        {
            if (RemoveOrderLeg == null) { return; }
            ISpreadLeg leg = GetSelectedOrderLeg(RowHandle, col);
            if (leg != null) {
                RemoveOrderLeg(this, leg);
            }            
        }

        public void RaiseRollPosition(GridColumn col, int RowHandle, Keys keys = Keys.None)
        {
            if (RollPosition == null) { return; }
            RealPositionSpread rps = GetRealPositionSpread(RowHandle, col) ;  
            if (rps == null) { return; }
            RollPosition(this, new RollPositionEventArgs(rps, null, keys)) ;
        }

        /// <summary>
        /// Works only in singles mode. It copies the destination cell's spread and the selected
        /// order. Each destination leg replaces the dragged leg in the order copy and takes over
        /// its ratio. Example: order +1 X / -1 Y, with Y dropped on Z's cell, becomes +1 X / -1 Z.
        /// The result is re-recognized, detached with ID -1, and sent.
        /// </summary>
        public void RaiseReplaceOrderLeg(ISpreadLeg leg, int DestinationRowHandle, GridColumn col)
        {
            if (!(col is BandedGridColumn)) { return;}
            if (!_singles) { return;}

            ISpread dstSpread = GetSpreadAtRowCol(gridView1, DestinationRowHandle, col) ;
            if (dstSpread == null || dstSpread.Legs.Count == 0) {return ; }
            dstSpread = new Spread(dstSpread) ;
                         
            if (SelectedSpreadProvider == null) { return ;}
            ISpread orderSpread = SelectedSpreadProvider.Spread ;
            if (orderSpread == null || orderSpread.Legs.Count == 0) { return;} 
            orderSpread = new Spread(orderSpread) ;
            foreach(ISpreadLeg dstLeg in dstSpread.Legs) {
                int ix = orderSpread.Legs.FindIndex(l => l.DataRow.Symbol.Value == leg.DataRow.Symbol.Value) ;
                if (ix != -1) {
                    dstLeg.Ratio = orderSpread.Legs[ix].Ratio ;
                    orderSpread.Legs[ix] = dstLeg ;
                }
            }

            SpreadHelper.RecognizeSpread(orderSpread) ;
            orderSpread.SpreadID = -1 ;

            SendOrder(this, new SpreadClickEventArgs(orderSpread, Keys.None, false)) ;
        }

        /// <summary>
        /// Copies the destination spread and gives each of its legs the negated ratio of the
        /// position leg at the same index. Example: a position leg +2 becomes -2. Legs beyond the
        /// shorter list keep their ratios. The original position is sent along as the roll source.
        /// </summary>
        public void RaiseRollPositionTo(RealPositionSpread rps, int DestinationRowHandle, GridColumn col, Keys keys = Keys.None)
        {
            if (RollPosition == null) { return; }
            
            if (rps == null) { return; }
            if (rps.Legs.Count == 0) { return; }

            ISpread dstSpread = GetSpreadAtRowCol(gridView1, DestinationRowHandle, col);
            if (dstSpread == null) { return; }

            ISpread dstSpCp= new Spread(dstSpread);

            for (int i = 0; i < rps.Legs.Count && i < dstSpCp.Legs.Count; i++) {
                dstSpCp.Legs[i].Ratio = -rps.Legs[i].Ratio;
            }

            RollPosition(this, new RollPositionEventArgs(rps, dstSpCp, keys));
        }

        /// <summary>
        /// Middle columns pass the calculator's own spread. Bid and ask columns pass the
        /// opposite-side copy. In both cases Side is then set to the column's value (Ask, Bid or
        /// Invalid) before the event is raised.
        /// </summary>
        public void RaiseSpreadClick(GridColumn col, int RowHandle, Keys keys)
        {
            if (SpreadClick == null) { return ; }

            ISpread spread ;

            Side side = GetColumnSide(gridView1, col) ;
            if ( side == Side.Invalid) {    // Middle Column
                spread = GetSpreadAtRowCol(gridView1, RowHandle, col) ;
            } else {
                spread = GetSpreadCopyOppositeSideAtRowCol(gridView1, RowHandle, col) ;
            }

            if (spread == null) { return; }
            spread.Side = side ;

            RaiseSpreadClick(spread, Control.ModifierKeys);
        }



        /// <summary>
        /// The event arguments use Control.ModifierKeys as read when the event is raised.
        /// </summary>
        public void RaiseSpreadClick(ISpread spread, Keys keys)
        {
            if (SpreadClick != null) {
                SpreadClick(this, new SpreadClickEventArgs(spread, Control.ModifierKeys, true));
            }
        }

        /// <summary>
        /// Sends the real position to SpreadClick with ID -1, so it is handled as a spread not tied
        /// to a grid cell.
        /// </summary>
        public void RaiseAnalyzePosition(GridColumn col, int RowHandle, Keys keys)
        {
            if (SpreadClick == null) { return ;}
            ISpread spread = GetRealPositionSpread(RowHandle, col) ; ;
            if (spread == null) { return; }
            spread.SpreadID = -1;
            SpreadClick(this, new SpreadClickEventArgs(spread, Control.ModifierKeys, false));
        }

        /// <summary>
        /// Same as RaiseAnalyzePosition, but the position is inverted first, so the closing trade
        /// is analysed.
        /// </summary>
        public void RaiseAnalyzeClosingTrade(GridColumn col, int RowHandle, Keys keys)
        {
            if (SpreadClick == null) { return; }

            ISpread spread = GetRealPositionSpread(RowHandle, col) ; ;
            if (spread == null) { return; }

            SpreadHelper.Invert(spread);
            spread.SpreadID = -1;

            SpreadClick(this, new SpreadClickEventArgs(spread, Control.ModifierKeys, false));
        }

        /// <summary>
        /// Only bid and ask columns can trade. Multi-leg rows are also blocked while
        /// Constants.DisableSpreadsTrading is set.
        /// </summary>
        public bool CanTrade(GridView view, GridColumn col)
        {
            if (view == null || col == null) { return false; }

            if (!Singles && Constants.DisableSpreadsTrading) { return false; }

            return (GetColumnSide(view, col) != Side.Invalid) ;
        }

        /// <summary>
        /// Looks up the column's indicator by its field name without prefix. Requires
        /// DataCalculator to be set.
        /// </summary>
        internal bool ColumnHasEditableProperties(GridColumn col)
        {
            if (col == null) { return false;}
            string fieldName = SpreadsMatrixControlColumnManager.RemovePrefix(col.FieldName) ;
            HandlerBase indicator = DataCalculator.GetIndicator(fieldName);
            return indicator != null && indicator.HasEditableProperties();
        }

        /// <summary>
        /// Opens the format dialog for the column's indicator. On OK, both sides are recaptioned
        /// and the indicator settings are serialized. Without an indicator, the dialog opens with
        /// no selected object.
        /// </summary>
        internal void ShowColumnProperties(GridColumn col)
        {
            if (col == null) { return;}
            FormatIndicatorForm f = new FormatIndicatorForm();

            string fieldName = SpreadsMatrixControlColumnManager.RemovePrefix(col.FieldName) ;
            HandlerBase indicator = DataCalculator.GetIndicator(fieldName);
            if (indicator != null) {
                f.SelectedObject = indicator;
            }
            if (f.ShowDialog() == DialogResult.OK) {
                SetColumnCaption(indicator) ;
                DataCalculator.Serialize();
            }
        }

        /// <summary>
        /// Applies the indicator caption to both the CALL_ and the PUT_ column. When a caption
        /// color is enabled, the caption is wrapped as HTML, for example
        /// "&lt;color=Red&gt;Delta&lt;/color&gt;". An empty caption leaves both columns as they
        /// are.
        /// </summary>
        private void SetColumnCaption(HandlerBase indicator)
        {
            if (indicator != null) {
                string colCaption = indicator.Caption;
                if (!string.IsNullOrEmpty(colCaption)) {
                    if (indicator.UseCaptionForeColor) {
                        colCaption = string.Format("<color={0}>{1}</color>", ColorTranslator.ToHtml(indicator.CaptionForeColor), indicator.Caption) ;
                    }
                    GridColumn colCall = gridView1.Columns.ColumnByFieldName("CALL_" + indicator.FieldName);
                    GridColumn colPut = gridView1.Columns.ColumnByFieldName("PUT_" + indicator.FieldName);

                    if (colCall != null) {
                        colCall.Caption = colCaption;
                    }
                    if (colPut != null) {
                        colPut.Caption = colCaption;
                    }
                }
            }
        }

        /// <summary>
        /// Hides the column through the column manager, by its field name.
        /// </summary>
        public void RemoveColumn(GridColumn col)
        {
            _columnManager.ShowColumn(col.FieldName, false);
        }

        internal void ShowOptionChainProperties()
        {
            if (ShowTitleRowProperties != null) {
                ShowTitleRowProperties(this, EventArgs.Empty) ;
            }
        }
        #endregion

        #region HOT TRACK (HIGHLIGHT)

        /// <summary>
        /// Supplies tooltips only for row cells of this grid. Empty rows and headers get none.
        /// </summary>
        void toolTipController1_GetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            if (e.SelectedControl != gridControl1) { return; }
            GridView view = gridControl1.GetViewAt(e.ControlMousePosition) as GridView;
            if (view == null) { return ; }
            GridHitInfo hitInfo = view.CalcHitInfo(e.ControlMousePosition) ;
            if (hitInfo.HitTest == GridHitTest.EmptyRow || !hitInfo.InRowCell) { return; }
            e.Info = GetToolTipInfo(hitInfo);
        }

        /// <summary>
        /// The tooltip object's identity includes the current modifier keys. Bid cells read "Sell"
        /// or "Analyze Sell" and Ask cells read "Buy" or "Analyze Buy", depending on
        /// LeftClickAction. During a left drag from a position, the tip reads "Roll". Position
        /// cells read "Close". Null hides the tip when no real position exists.
        /// </summary>
        ToolTipControlInfo GetToolTipInfo(GridHitInfo hitInfo)
        {
            Keys state = Control.ModifierKeys;

            ToolTipControlInfo res = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "cell" + state.ToString()), "");
            res.ImmediateToolTip = true;
            res.AllowHtmlText = DefaultBoolean.True;
            res.ToolTipType = ToolTipType.Standard;

            if (IsBidColumn(hitInfo.Column)) {
                if (LeftClickAction == AnalyzerInterface.ClickAction.Analyze) {
                    res.Text = "Analyze Sell";
                } else if (LeftClickAction == AnalyzerInterface.ClickAction.Trade) {
                    res.Text = "Sell";
                }
            } else  if (IsAskColumn(hitInfo.Column)) {
                if (LeftClickAction == AnalyzerInterface.ClickAction.Analyze) {
                    res.Text = "Analyze Buy";
                } else if (LeftClickAction == AnalyzerInterface.ClickAction.Trade) {
                    res.Text = "Buy";
                }
            } else if (MouseButtons == MouseButtons.Left && _dragDropInfo.downHitInfo != null) {
                if (GetRealPositionSpread(_dragDropInfo.downHitInfo.RowHandle, _dragDropInfo.downHitInfo.Column) == null) {
                    return null ;
                }
                res.Text = "Roll";
            } else if (IsPositionColumn(hitInfo.Column)) { 
                if (GetRealPositionSpread(hitInfo.RowHandle, hitInfo.Column) == null) {
                    return null ;
                }
                res.Text = "Close";
            } 

            return res;
        }
        #endregion

        #region RIGHT CLICK MENU

        /// <summary>
        /// Handles menu actions for a spread that is passed in. Buy and Sell send an order, or with
        /// Ctrl raise SpreadClick instead. The analyse actions raise SpreadClick. Every other
        /// action is ignored.
        /// </summary>
        public void OnSpreadRightClickMenu(RightClickMenuAction action, ISpread spread)
        {
            if (spread == null) { return; }
            switch (action) {
                case RightClickMenuAction.Buy:
                case RightClickMenuAction.Sell:
                    if (Control.ModifierKeys == Keys.Control) {
                        RaiseSpreadClick(spread, Keys.Control);
                        return;
                    }
                    if (SendOrder != null) {
                        SendOrder(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
                case RightClickMenuAction.AnalyzeBuy:
                case RightClickMenuAction.AnalyzeSell:
                    if (SpreadClick != null) {
                        SpreadClick(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
            }
        }

        /// <summary>
        /// Handles menu actions for a grid cell. Buy uses a copy of the cell's spread and Sell uses
        /// an inverted copy, both with ID -1. The analyse variants also set Side. The remaining
        /// actions call the matching Raise method or copy the symbols to the clipboard.
        /// </summary>
        public void OnRightClickMenu(RightClickMenuAction action, int row, GridColumn col)
        {
            switch (action) {
                case RightClickMenuAction.Buy: {
                    ISpread spread = GetSpreadAtRowCol(gridView1, row, col);
                    spread = new Spread(spread);
                    spread.SpreadID = -1;
                    if (Control.ModifierKeys == Keys.Control) {
                        RaiseSpreadClick(spread, Keys.Control);
                        return;
                    }
                    if (SendOrder != null) {
                        SendOrder(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
                }
                case RightClickMenuAction.Sell: {
                    ISpread spread = GetSpreadAtRowCol(gridView1, row, col);
                    spread = SpreadHelper.GetInvertedCopy(spread);
                    spread.SpreadID = -1;
                    if (Control.ModifierKeys == Keys.Control) {
                        RaiseSpreadClick(spread, Keys.Control);
                        return;
                    }
                    if (SendOrder != null) {
                        SendOrder(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
                }
                case RightClickMenuAction.AnalyzeBuy: {
                    ISpread spread = GetSpreadAtRowCol(gridView1, row, col);
                    spread = new Spread(spread);
                    spread.Side = Side.Buy;
                    spread.SpreadID = -1;
                    if (SpreadClick != null) {
                        SpreadClick(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
                }
                case RightClickMenuAction.AnalyzeSell: {
                    ISpread spread = GetSpreadAtRowCol(gridView1, row, col);
                    spread = SpreadHelper.GetInvertedCopy(spread);
                    spread.Side = Side.Sell;
                    spread.SpreadID = -1;
                    if (SpreadClick != null) {
                        SpreadClick(this, new SpreadClickEventArgs(spread, Keys.None, true));
                    }
                    break;
                }
                case RightClickMenuAction.CopySymbol:
                    CopySymbolToClipboard(col);
                    break;
                case RightClickMenuAction.Help:
                    // Posts the right-click help message to AppWindowHandle, with this panel's ID
                    // as wParam. The handle is zero before Initialize.
                    AnalyzerInterface.Utils.NativeInterops.PostMessage(AppWindowHandle, HelpHelper.WM_RIGHTCLICK_HELP, (IntPtr)(int)HelpConstants.ActivePanelEnum.SpreadsOptionsChain, IntPtr.Zero);
                    break;
                case RightClickMenuAction.ClosePosition:
                    RaiseClosePosition(col, row, Keys.None);
                    break;
                case RightClickMenuAction.RollPosition:
                    RaiseRollPosition(col, row, Keys.None);
                    break;
                case RightClickMenuAction.AnalyzeClosingTrade:
                    RaiseAnalyzeClosingTrade(col, row, Keys.None);
                    break;
                case RightClickMenuAction.AnalyzeDuplicateTrade:
                    RaiseAnalyzePosition(col, row, Keys.None);
                    break;
            }
        }

        public void ShowControlSettingsMenu(Point pt, Control ctl)
        {
            if (_columnManager != null) {
                _columnManager.GridCustomization.ShowControlSettingsMenu(pt, ctl);
            }
        }

        #endregion

        /// <summary>
        /// Reads the expiry type of the group's representative option, or returns Unknown when
        /// there is none.
        /// </summary>
        private ExpiryType GetGroupExpiryType(int GroupRowHandle)
        {
            IInstrument option = GetOneOptionFromGroupRow(GroupRowHandle);
            if (option != null) {
                return option.ExpirType.Value;
            }
            return ExpiryType.Unknown;
        }

        /// <summary>
        /// Group row handles are negative, starting at -1 and counting down. The loop stops at the
        /// first invalid handle and expands only the first monthly group it finds.
        /// </summary>
        private void ExpandFirstMonthlyExpiration()
        {
            for (int groupRowHandle = -1; groupRowHandle > int.MinValue; groupRowHandle--) {
                if (!gridView1.IsValidRowHandle(groupRowHandle)) { break; }
                if (GetGroupExpiryType(groupRowHandle) == ExpiryType.Monthly) {
                    gridView1.SetRowExpanded(groupRowHandle, true);
                    return;
                }
            }
        }

        public void SetColumnsWidth()
        {
            if (_columnManager != null) {
                _columnManager.SetColumnsWidth();
            }
        }

        /// <summary>
        /// Drag payload for a position drag. Its own type lets DragOver and DragDrop tell it apart
        /// from order-leg drags through GetDataPresent.
        /// </summary>
        private class RealPosHitInfo
        {
            public GridHitInfo HitInfo {get; private set;}

            public RealPosHitInfo(GridHitInfo other) {
                HitInfo = other ;
            }
        }

        // see: http://www.devexpress.com/Support/Center/Example/Details/E752
        private class DragDropInfo
        {
            /// <summary>
            /// Set by GridView1MouseDown and cleared when a drag starts or on a new left press.
            /// </summary>
            public GridHitInfo downHitInfo;

            public void Clear() {
                downHitInfo = null;
            }
        }

        // Event when either BID or ASK is clicked
        public event SpreadClickEventHandler SpreadClick ;

        /// <summary>
        /// Order events raised by clicks, drops and menu actions. Most raise methods return early
        /// when no handler is attached.
        /// </summary>
        public event SendOrderEventHandler SendOrder;
        public event RealPositionEventHandler ClosePosition;
        public event RollPositionEventHandler RollPosition;
        public event EventHandler ShowTitleRowProperties;
        public event RemoveOrderLegEventHandler RemoveOrderLeg;

        /// <summary>
        /// Must be assigned before Initialize, which subscribes to this calculator. Replacing it
        /// later does not move the existing subscriptions.
        /// </summary>
        public MarketDataSpreadCalculator DataCalculator
        {
            get { return _spreadCalculator;}
            set
            {
                _spreadCalculator = value;
            }
        }

        /// <summary>
        /// Read-only view of the singles flag, set by SetSpreads from the first row.
        /// </summary>
        public bool Singles 
        {
            get { return _singles ; }
        }

        /// <summary>
        /// SetSpreads clears this text, so it should be set after a load that leaves the grid
        /// empty.
        /// </summary>
        public void SetEmptyText(string s)
        {
            _emptyText = s ;
        }

        public string SpreadName { get; set; }

        /// <summary>
        /// Stored on the column manager. A value assigned before Initialize is discarded, and
        /// reading it before Initialize gives IntPtr.Zero.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            private get {
                if (_columnManager != null) {
                    return _columnManager.AppWindowHandle ;
                }
                return IntPtr.Zero ;
            }
            set {
                if (_columnManager != null) {
                    _columnManager.AppWindowHandle = value ;
                }
            }
        }

        /// <summary>
        /// Setting a non-null provider subscribes to its SpreadChanged event, so the highlighted
        /// order-leg rows repaint when the order changes.
        /// </summary>
        public ISpreadProvider SelectedSpreadProvider
        {
            get { return _selectedSpreadProvider ; }
            set {
                _selectedSpreadProvider = value ;
                if (_selectedSpreadProvider != null) {
                    _selectedSpreadProvider.SpreadChanged += _selectedSpreadProvider_SpreadChanged ;
                }
            }
        }

        /// <summary>
        /// Runs only in singles mode. It repaints the rows of the previously highlighted legs and
        /// of the new spread's legs. Repainting calls GetSelectedOrderLeg, which then updates
        /// _highlitedSpread to the new spread.
        /// </summary>
        void _selectedSpreadProvider_SpreadChanged(object sender, ISpread spread)
        {
            if (!_singles) { return ; }

            // Refresh the rows of the previously highlighted legs
            if (_highlitedSpread != null) {
                _highlitedSpread.Legs.ForEach(l => {
                    int rowHandle = GetRowHandleBySymbol(l.DataRow.Symbol.Value) ;
                    if (rowHandle != -1) {
                        gridView1.RefreshRow(rowHandle) ;
                    }
                }) ;
            }

            // Refresh the rows of the new legs
            spread.Legs.ForEach(l => {
                int rowHandle = GetRowHandleBySymbol(l.DataRow.Symbol.Value) ;
                if (rowHandle != -1) {
                    gridView1.RefreshRow(rowHandle) ;
                }
            }) ;
        }

        /// <summary>
        /// Chooses what a plain left click and the bid/ask tooltips do: Trade sends or closes, and
        /// Analyze opens the analysis. With any other value, clicks without Ctrl do nothing.
        /// </summary>
        public AnalyzerInterface.ClickAction LeftClickAction { get; set; }

        public ISpreadBuilder SpreadBuilder { get; set; }
    }
}
