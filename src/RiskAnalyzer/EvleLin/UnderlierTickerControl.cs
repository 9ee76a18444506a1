/*
 * Shows a one-row ticker grid for a single underlying symbol, fed by a market-data spread
 * calculator. Initialize subscribes to the calculator's ticks and creates the column manager,
 * which adds hidden object-typed table columns so grid columns can bind to the ticker table.
 * SetUnderlier resets that table to one row and registers a one-leg spread, and each tick writes
 * its changed NVP values into that row, where the cell-style handler reads their colours. Mouse
 * tracking highlights Bid and Ask cells, and clicking one raises UnderlinerClick with a sell or
 * buy equity spread. DataCalculator must be set before Initialize is given a non-null dataset, and
 * Initialize must run before the control loads for the default layout to be built.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using MarketDataEngine;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using OptionsCache;

namespace EvleLin
{
  /// <summary>
  /// Column manager for the ticker grid; it makes sure every grid column it adds or binds has a
  /// matching column in the UnderlierTicker table.
  /// </summary>
  public class UnderlierContolColumnManager : GridColumnManager
  {
    private UnderlierTickerControlDataSet _dataSet;

    public UnderlierContolColumnManager(DevExpress.XtraGrid.Views.Grid.GridView view, GridCustomization gc, MarketDataSpreadCalculator calc, UnderlierTickerControlDataSet dataSet) : base(view, gc, calc, CalculatorCategory.Default)
    {
      // All four arguments are required; a null one throws an ArgumentException that carries no
      // message.
      if (view == null || gc == null || calc == null || dataSet == null)
      {
        throw new ArgumentException();
      }

      _dataSet = dataSet;
    }

    #region Public members

    // adds a new braodcast column (if not already there)
    public override GridColumn AddColumn(string FieldName, string caption = "", int visibleIndex = -1)
    {
      // create a new column in the data source if there isn't one
      if (_dataSet.UnderlierTicker.Columns.Contains(FieldName) == false)
      {
        // The column is typed object so a tick can store the whole NVP, with its colours, rather
        // than just a raw value; MappingType.Hidden keeps it out of XML written from the dataset.
        DataColumn dataColumn = new DataColumn(FieldName, typeof(object), null, MappingType.Hidden);
        _dataSet.UnderlierTicker.Columns.Add(dataColumn);
      }

      // The visibleIndex argument is not passed on; the base call always receives -1.
      GridColumn retGridColumn = base.AddColumn(FieldName, caption, -1);
      return retGridColumn;
    }

    /// <summary>
    /// Same table-column check as AddColumn, so a restored layout can bind fields the table does
    /// not have yet.
    /// </summary>
    public override void BindColumn(string field)
    {
      // create a new column in the data source if there isn't one
      if (_dataSet.UnderlierTicker.Columns.Contains(field) == false)
      {
        DataColumn dataColumn = new DataColumn(field, typeof(object), null, MappingType.Hidden);
        _dataSet.UnderlierTicker.Columns.Add(dataColumn);
      }

      // call base
      base.BindColumn(field);
    }

    public override void InitDefaultLayout()
    {
      // make sure the underlying broadcast grid has finished its thing
      View.GridControl.ForceInitialize();

      // add our required columns
      AddColumn(OptionsCache.Instrument.Names.Last.FieldName);
      AddColumn(OptionsCache.Instrument.Names.NetChg.FieldName);
      AddColumn(OptionsCache.Instrument.Names.Bid.FieldName);
      AddColumn(OptionsCache.Instrument.Names.Ask.FieldName);
      AddColumn(OptionsCache.Instrument.Names.High.FieldName);
      AddColumn(OptionsCache.Instrument.Names.Low.FieldName);
      AddColumn(OptionsCache.Instrument.Names.Volume.FieldName);
      AddColumn(OptionsCache.Instrument.Names.HstVolatility.FieldName);

      // The default columns are added before the base layout step runs.
      base.InitDefaultLayout();
    }

    #endregion
  }

  /// <summary>
  /// This is the main wrapper for the underlier ticker.  It contains:
  /// - Grid control
  /// - Grid view
  /// - Data source
  /// - Column management by attaching to column field names
  /// - Custom bindings for grid source
  /// </summary>
  public partial class UnderlierTickerControl : DevExpress.XtraEditors.XtraUserControl
  {
    public class ViewColumnEventArgs : EventArgs
    {
      public ViewColumnEventArgs(GridColumn col)
      {
        Column = col;
      }

      public GridColumn Column { get; private set; }
    }

    #region fields

    public class UnderlinerClickEventArgs : EventArgs
    {
      private readonly ISpread _spread;
      private readonly Side _side;

      public UnderlinerClickEventArgs(ISpread spread, Side side)
      {
        _spread = spread;
        _side = side;
      }

      public ISpread Spread
      {
        get { return _spread; }
      }

      public Side Side
      {
        get { return _side; }
      }
    }

    public delegate void UnderlinerClickEventHandler(object sender, UnderlinerClickEventArgs e);

    /// <summary>
    /// Write-only, and forwarded only once Initialize has created the column manager; a value set
    /// earlier is dropped.
    /// </summary>
    public IntPtr AppWindowHandle
    {
     set
     {
       if (_columnManager != null)
       {
         _columnManager.AppWindowHandle = value;
       }
     }
      }
    IInstrumentsDataSet instrumentsDataSet;
    string _currentSymbol = "";
    UnderlierContolColumnManager _columnManager;
    /// <summary>
    /// Holds a row handle and a column handle; {-1, -1} means no cell is hot-tracked.
    /// </summary>
    int[] _hotTrackCell = { -1, -1 };
    MarketDataSpreadCalculator _calc;
    public MarketDataSpreadCalculator DataCalculator
    {
      get { return _calc;  }
      set { _calc = value; }
    }

    public event UnderlinerClickEventHandler UnderlinerClick;

    public int[] HotTrackCell
    {
      get
      {
        return _hotTrackCell;
      }
      set
      {
        // Arrays that are not two long, and values equal to the current cell, are ignored, so
        // repeated mouse moves over one cell cause no repaint.
        if (value.GetLength(0) != 2) { return; }
        if (_hotTrackCell[0] == value[0] && _hotTrackCell[1] == value[1]) { return;}

        // The old row is refreshed here and the new row after the assignment, so the old highlight
        // is cleared and the new one drawn.
        gridView1.RefreshRow(_hotTrackCell[0]);
        Trace.WriteLine(gridView1.GridControl.Cursor.ToString());
        _hotTrackCell = value;
        if (_hotTrackCell[0] >= 0 && _hotTrackCell[1] >= 0)
        {
          gridView1.GridControl.Cursor = Cursors.Hand;
        }
        else
        {
          gridView1.GridControl.Cursor = Cursors.Default;
        }
        Trace.WriteLine(gridView1.GridControl.Cursor.ToString());
        gridView1.RefreshRow(_hotTrackCell[0]);
      }
    }
    #endregion

    public UnderlierTickerControl()
    {
      InitializeComponent();

      // Copies the existing header font with bold added to its style.
      gridView1.Appearance.HeaderPanel.Font = new Font(gridView1.Appearance.HeaderPanel.Font, gridView1.Appearance.HeaderPanel.Font.Style | FontStyle.Bold);
      gridView1.Appearance.HeaderPanel.Options.UseFont = true;
      gridView1.RowCellStyle += UnderlyingView_RowCellStyle;
      gridView1.RowCellClick += UnderlyingViewClick;
      gridView1.MouseMove += UnderlyingViewMouseMove;
      gridView1.MouseLeave += gridView1_MouseLeave;
    }
    
    public void Initialize(IInstrumentsDataSet dataSet)
    {
      instrumentsDataSet = dataSet;
      // With a null dataset no column manager is created, so Load, the layout methods and
      // AppWindowHandle do nothing.
      if (instrumentsDataSet != null)
      {
        _calc.SpreadTick += _calc_SpreadTick;
        _columnManager = new UnderlierContolColumnManager(gridView1, new GridCustomization(gridView1, HelpConstants.ActivePanelEnum.ActivePanelUnspecified), _calc, _dataSet);
      }
    }
    public void SetUnderlier(string symbol)
    {
      // The table is cleared and refilled with exactly one row, because the tick handler only ever
      // writes to row 0.
      _dataSet.UnderlierTicker.Clear();
      UnderlierTickerControlDataSet.UnderlierTickerRow dataRow = _dataSet.UnderlierTicker.NewUnderlierTickerRow();
      dataRow.SYMBOL = symbol;
      _dataSet.UnderlierTicker.AddUnderlierTickerRow(dataRow);
      _currentSymbol = symbol;
      // Drops the previous symbol's spread before the new one is added, so ticks come only from
      // the current symbol.
      _calc.RemoveAllSpreads();
      IInstrument i = instrumentsDataSet.Instruments.BySymbol(symbol);
      // For an unknown symbol the row keeps its SYMBOL but no spread is registered, so it receives
      // no ticks.
      if (i == null) { return; }

      ISpread equityOrderSpread = new Spread();
      // A single leg with ratio 1 on the instrument.
      ISpreadLeg leg = new Spread.Leg(i, 1);
      equityOrderSpread.Legs.Add(leg);
      _calc.AddSpread(equityOrderSpread);
    }
    public DevExpress.XtraGrid.Views.Grid.GridView GetGridView()
    {
      return gridView1;
    }

    private void gridView1_MouseLeave(object sender, EventArgs e)
    {
      HotTrackCell = new[] {-1, -1};
    }

    #region IDXMenuManager

    public DevExpress.Utils.Menu.IDXMenuManager MenuManager
    {
      get
      {
        return gridControl1.MenuManager;
      }
      set
      {
        gridControl1.MenuManager = value;
      }
    }

    #endregion

    private void _calc_SpreadTick(DataTickEventArgs e)
    {
      // Ticks that arrive before SetUnderlier has added a row are ignored.
      if (_dataSet.UnderlierTicker.Rows.Count == 0)
      {
        return;
      }
      try
      {
        DataRow dataRow = _dataSet.UnderlierTicker[0];
        foreach (NVP v in e.Values)
        {
          if (v.Dirty)
          {
            // Values whose field has no table column are skipped, but their Dirty flag is still
            // cleared below.
            if (_dataSet.UnderlierTicker.Columns.Contains(v.Field))
            {
              // Stores the NVP object itself so UnderlyingView_RowCellStyle can read its colours.
              dataRow[v.Field] = v;
            }
            v.Dirty = false;
          }
        }
      }
      catch (Exception ex)
      {
        // Any failure while copying values is logged at debug level and the tick is dropped.
        AnalyzerInterface.LogHelper.For(this).Debug(
            "Exception Loading Settings. Will use defaults", ex);
      }
    }

    private void UnderlierTickerControl_Load(object sender, EventArgs e)
    {
      if (!DesignMode && _columnManager != null)
        _columnManager.InitDefaultLayout();
    }

    #region Layout

    public void RestoreDefaultLayout()
    {
      if (_columnManager != null) { _columnManager.RestoreDefaultLayout(); }
    }

    public void SaveLayout(string file)
    {
      if (_columnManager != null) { _columnManager.SaveLayout(file); }
    }

    public void RestoreLayout(string file)
    {
      if (_columnManager != null) { _columnManager.RestoreLayout(file); }
    }
    #endregion

    #region Grid events

    void UnderlyingView_RowCellStyle(object sender, RowCellStyleEventArgs e)
    {
      GridView underlyingView = sender as GridView;

      if (underlyingView == null)
      {
        return; // Hmmm. What?
      }
      // Cells holding anything other than an NVP keep the view's default appearance.
      NVP nvp = e.CellValue as NVP;
      if (nvp == null)
      {
        return;
      }
      if (nvp.UseBackColor)
      {
        e.Appearance.BackColor = nvp.BackColor;
      }
      else
      {
        // Without a colour from the NVP, the back-colour override is switched off.
        e.Appearance.Options.UseBackColor = false;
      }
      if (nvp.UseForeColor)
      {
        e.Appearance.ForeColor = nvp.ForeColor;
      }
      else
      {
        e.Appearance.Options.UseForeColor = false;
      }
      // The hot-tracked cell's back colour goes through ColorHelper.Lerp with White and a factor
      // of 0.2.
      if (e.RowHandle == HotTrackCell[0] && e.Column.ColumnHandle == HotTrackCell[1])
      {
        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.White, 0.2f);
      }
      // for Bid/Offer cells, highlight colours
      float factor = e.Appearance.BackColor.GetBrightness() > 0.2 ? 0.12f : 0.2f;
      if (e.Column.FieldName == OptionsCache.Instrument.Names.Bid.FieldName)
      {
        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.Blue, factor);
      }
      else if (e.Column.FieldName == OptionsCache.Instrument.Names.Ask.FieldName)
      {
        e.Appearance.BackColor = ColorHelper.Lerp(e.Appearance.BackColor, Color.Red, factor);
      }
    }

    void UnderlyingViewMouseMove(object sender, MouseEventArgs e)
    {
      GridHitInfo info;

      info = gridView1.CalcHitInfo(e.X, e.Y);
      // Outside a row cell the hot track is left as it is; gridView1_MouseLeave clears it when the
      // pointer leaves the grid.
      if (info.InRowCell == false) { return; }
      // Columns are matched by caption here, not by field name as in the style handler, so
      // renaming a caption changes which cells track.
      if (info.Column.Caption == "Bid" || info.Column.Caption == "Ask")
      {
        HotTrackCell = new[] {info.RowHandle, info.Column.ColumnHandle};
      }
      else
      {
        HotTrackCell = new[] { -1, -1 };
      }
    }

    void UnderlyingViewClick(object sender, RowCellClickEventArgs e)
    {
      if (UnderlinerClick == null) { return; }
      GridView underlyingView = sender as GridView;

      if (underlyingView == null)
      {
        return; // Hmmm. What?
      }
      // Side starts at 0 so the check below can tell that neither a Bid nor an Ask cell was
      // clicked.
      Side side = 0;
      int ratio = 100;
      switch (e.Column.Caption)
      {
        case "Bid":
          // Clicking Bid builds a sell with ratio -100; clicking Ask builds a buy with ratio 100.
          side = Side.Sell;
          ratio = -100;
          break;
        case "Ask":
          side = Side.Buy;
          break;
      }
      if (side == 0)
      {
        return;
      }
      // The instrument is looked up again from the current symbol; if it is not found, no event is
      // raised.
      IInstrument underlyingInstrument = instrumentsDataSet.Instruments.BySymbol(_currentSymbol);
      if (underlyingInstrument == null)
      {
        return;
      }
      // A new spread named "Equity" is built for each click, separate from the one registered with
      // the calculator.
      var spread = new Spread {Name = "Equity"};
      spread.Legs.Add(new Spread.Leg(underlyingInstrument, ratio));

      DataRowView dataRowView = underlyingView.GetRow(e.RowHandle) as DataRowView;
      // A click on a row that is not a DataRowView raises no event.
      if (dataRowView == null)
      {
        return;
      }
      var spreadArgs = new UnderlinerClickEventArgs(spread, side);
      UnderlinerClick(this, spreadArgs);
    }
    #endregion
  }
}
