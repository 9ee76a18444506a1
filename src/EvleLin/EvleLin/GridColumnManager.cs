/*
 * Keeps a DevExpress GridView's columns in step with a GridCustomization dialog and, when one is
 * supplied, a MarketDataSpreadCalculator whose handlers provide field names, captions and
 * per-handler overrides. The constructor subscribes to the dialog's events. Value-choice requests
 * are answered from the view's customizable columns, and add/remove requests go through
 * ShowColumn, which also activates or deactivates the matching calculator field. Layouts are saved
 * and restored through a GridViewLayoutSerializer, and each restore compares the visible
 * customizable columns before and after so that changed columns are passed to ShowColumn. Column
 * widths are spread over the grid width, with RelativeWithList weighting chosen columns.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Data;
using DevExpress.XtraCharts;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using AnalyzerInterface;
using MarketDataEngine;
using System.Xml;
using System.IO;
using DevExpress.XtraGrid.Columns;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraLayout;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;

namespace EvleLin
{
    public class GridColumnManager
    {
        #region fields

        public GridCustomization GridCustomization { get { return gc; } }

        /// <summary>
        /// Only forwards to the customization object; nothing is stored here.
        /// </summary>
        public IntPtr AppWindowHandle
        {
            get { return gc.AppWindowHandle; }
            set { gc.AppWindowHandle = value; }
        }

        /// <summary>
        /// Null when the two-argument constructor is used. AddCalculatorColumns needs it set; the
        /// other members check for null first.
        /// </summary>
        public MarketDataSpreadCalculator Calculator { get; private set; }

        public GridView View { get; private set; }


        /// <summary>
        /// Snapshot taken by RememberDefaultLayout and applied by LoadDefaultLayout; it is whatever
        /// the view looked like at the last snapshot.
        /// </summary>
        private GridViewLayoutSerializer.ViewLayout _defaultLayout;

        protected GridViewLayoutSerializer _serializer = new GridViewLayoutSerializer();
        private GridCustomization gc;

        /// <summary>
        /// the column will maintain their relative sized upon period resize
        /// </summary>
        public List<Tuple< GridColumn, double>> RelativeWithList = new List<Tuple<GridColumn, double>>();

        #endregion

        #region public members

        public GridViewLayoutSerializer LayoutSerializer { get { return _serializer; } }

        public GridColumnManager(GridView view, GridCustomization gc)
            : this(view, gc, null)
        { }

        /// <summary>
        /// The snapshot at the end records the view as passed in, before any calculator columns
        /// exist; AddCalculatorColumns takes it again afterwards.
        /// </summary>
        public GridColumnManager(GridView view, GridCustomization gc, MarketDataSpreadCalculator calc)
        {
            View = view;
            this.gc = gc;
            Calculator = calc;
            gc.NeedValueChoices += gc_NeedValueChoices; //for columns
            gc.OnAddColumn += gc_OnAddColumn;
            gc.OnRemoveColumn += gc_OnRemoveColumn;
            gc.OnApply += gc_OnApply;
            RememberDefaultLayout();
        }

        /// <summary>
        /// Adds one hidden column per handler inside a single update batch. The default snapshot is
        /// retaken so LoadDefaultLayout later knows these columns. A field that already has a
        /// column keeps it, because AddViewColumn returns the existing one.
        /// </summary>
        public void AddCalculatorColumns()
        {
            View.BeginUpdate();
            foreach (var h in Calculator.Handlers)
                AddColumn(h.FieldName, h.Caption, false);
            View.EndUpdate();
            RememberDefaultLayout(); 

        }

        /// <summary>
        /// Serializes the calculator only when the flag is false; a true flag does nothing here.
        /// </summary>
        void gc_OnApply(object sender, bool start)
        {
            if (!start)
            {
                if (Calculator != null)
                    Calculator.Serialize();
            }
        }

        /// <summary>
        /// One entry per column in View.Columns, hidden ones included, each paired with the handler
        /// of the same field name or with null.
        /// </summary>
        protected virtual List<ColumnDataObject> GetCurrentViewColumns()
        {
            var res = new List<ColumnDataObject>();
            foreach (GridColumn col in View.Columns)
            {
                var handler = Calculator != null ? 
                    Calculator.Handlers.Find( h => h.FieldName == col.FieldName) :
                    null;
                res.Add( new ColumnDataObject( col.FieldName, col.Caption, handler) );
            }
            return res;
        }

        /// <summary>
        /// Only columns the user may show or hide are listed. The caption comes from the handler
        /// when there is one, otherwise from the column.
        /// </summary>
        protected virtual List<ColumnDataObject> GetCustomizableColumns()
        {
            var res = new List<ColumnDataObject>();
            foreach (GridColumn col in View.Columns)
            {
                if (col.OptionsColumn.ShowInCustomizationForm && col.OptionsColumn.AllowShowHide)
                {
                    var handler = Calculator != null ?
                        Calculator.Handlers.Find(h => h.FieldName == col.FieldName) :
                        null;
                    res.Add(new ColumnDataObject(col.FieldName, handler != null ? handler.Caption : col.Caption, handler));

                }
            }
            return res;
        }

        public virtual void SaveLayout(string file)
        {
            try
            {
                _serializer.Serialize(file, View);
            }
            catch (Exception)
            { }

        }

        /// <summary>
        /// Loads the file, so it must already exist, as after SaveLayout. It adds a Handlers
        /// element holding a Base64 string of all handlers' override dictionaries, then rewrites
        /// the file. Nothing is added when there is no calculator or no handler has any override.
        /// </summary>
        protected void SaveHandlerProperties(String file)
        {
            if (Calculator == null) return;
            if (Calculator.Handlers.All(x => x.Overrides.Count == 0))
                return;
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            var HandlersNode = doc.CreateElement("Handlers");
            doc.FirstChild.AppendChild(HandlersNode);
            using (var stWriter = new StringWriter())
            {
                // One dictionary per handler, in handler order. Once any handler has overrides,
                // the empty ones are stored too.
                var dictArr = Calculator.Handlers.Select( h => (Dictionary<string, object>)h.Overrides).ToArray();
                {


                    try
                    {
                        using (MemoryStream memoryStream = new MemoryStream())
                        {
                            BinaryFormatter binaryFormatter = new BinaryFormatter();
                            binaryFormatter.Serialize(memoryStream, dictArr.ToArray());
                            memoryStream.Position = 0;
                            byte[] b = memoryStream.ToArray();
                            string s = Convert.ToBase64String(b);
                            HandlersNode.InnerText = s;
                        }
                    }
                    catch (Exception)
                    {

                    }
                }
            }
            // The file is saved even if serialization threw, leaving the Handlers element without
            // text.
            doc.Save(file);

        }

        #endregion

        #region Operations
        /// <summary>
        /// Widths are recomputed after deserializing so they fit the current grid width. A failure
        /// is only logged, and the view stays as the deserializer left it.
        /// </summary>
        protected virtual void restoreLayout(string file)
        {
            try
            {
                _serializer.Deserialize(file, View);
                SetColumnsWidth();
            }
            catch (Exception e)
            {
                LogHelper.For(this).ErrorFormat("Exception Restoring Layout from {0} : \n{1}", file, e.ToString());
            }
        }

        /// <summary>
        /// Expects the Handlers element directly under an XtraSerializer root; without it the
        /// handlers are left untouched.
        /// </summary>
        protected void RestoreHandlerProperties(string file)
        {
            if (Calculator == null)
                return;
            var doc = new XmlDocument();
            doc.Load(file);
            var handlerNode = doc.SelectSingleNode("/XtraSerializer/Handlers");
            if (handlerNode == null)
                return;
            IDictionary<string, object>[] dictArr;
            using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(handlerNode.InnerText)))
            {
                BinaryFormatter formatter = new BinaryFormatter();
                formatter.Binder = new OverridesBinder();
                dictArr = formatter.Deserialize(stream) as IDictionary<string, object>[];
            }
            // Merges rather than replaces. A dictionary without a FieldName key, or naming no
            // current handler, is skipped. Every other key overwrites that handler's override and
            // is announced with PropertyUpdated. Handlers missing from the file keep their current
            // overrides.
            foreach (var d in dictArr)
            {
                if (d.ContainsKey("FieldName"))
                {
                    string fieldName = (string)d["FieldName"];
                    int hIdx = Calculator.Handlers.FindIndex(h => h.FieldName == fieldName);
                    if (hIdx != -1)
                    {
                        foreach (var kv in d)
                        {
                            if ((string)kv.Key != "FieldName")
                            {
                                Calculator.Handlers[hIdx].Overrides[kv.Key] = kv.Value;
                                Calculator.Handlers[hIdx].PropertyUpdated(kv.Key);
                            }
                        }
                    }
                }
            }

        }

        #endregion

        #region Default Layout
        /// <summary>
        /// Applies the snapshot and widths only; the calculator fields are not activated here,
        /// which RestoreDefaultLayout handles.
        /// </summary>
        virtual public void LoadDefaultLayout()
        {
            _serializer.ApplyViewLayoutObject(View, _defaultLayout);
            SetColumnsWidth();
        }

        protected virtual void RememberDefaultLayout()
        {
            _defaultLayout = _serializer.GetViewLayoutObject(View);
        }

        #endregion

        /// <summary>
        /// Items that are not ColumnDataObject, or that have an empty caption, are ignored; the
        /// same filter applies when adding.
        /// </summary>
        void gc_OnRemoveColumn(object sender, GridCustomization.OnColumnEventArgs e)
        {
            var cdo = e.Item as ColumnDataObject;
            if (cdo == null) return;
            if (string.IsNullOrEmpty(cdo.Caption)) return;
            ShowColumn(cdo.FieldName, false);
        }

        void gc_OnAddColumn(object sender, GridCustomization.OnColumnEventArgs e)
        {
            var cdo = e.Item as ColumnDataObject;
            if (cdo == null) return;
            if (string.IsNullOrEmpty(cdo.Caption)) return;
            ShowColumn(cdo.FieldName, true);
        }

        /// <summary>
        /// AllValues lists every customizable column, visible or not; CurrentValues lists the
        /// visible ones in on-screen order.
        /// </summary>
        void gc_NeedValueChoices(object sender, GridCustomization.NeedValueChoicesEventArgs e)
        {
            var allValues = GetCustomizableColumns();
            e.AllValues = allValues.Distinct().ToArray();

            var currentValues = GetCustomizableVisibleColumnsInfo();
            e.CurrentValues = currentValues.Distinct().ToArray();
        }


        protected virtual List<GridColumn> GetCustomizableVisibleColumns()
        {
            var visibleCols = View.VisibleColumns.Cast<GridColumn>();
            return visibleCols.Where(c =>  c.OptionsColumn.ShowInCustomizationForm && c.OptionsColumn.AllowShowHide && c.Visible).ToList();
        }

        /// <summary>
        /// Ordered by VisibleIndex, so the dialog shows the current left-to-right order.
        /// </summary>
        protected virtual List<ColumnDataObject> GetCustomizableVisibleColumnsInfo()
        {
            var cols = GetCustomizableVisibleColumns().OrderBy(c => c.VisibleIndex);
            List<ColumnDataObject> ret = new List<ColumnDataObject>();
            foreach(var col in cols)
            {
                var handler = Calculator != null ? Calculator.Handlers.Find(h => h.FieldName == col.FieldName) : null;
                ret.Add(new ColumnDataObject( col.FieldName, col.Caption, handler));
            }
            return ret;
        }

        /// <summary>
        /// Handler overrides are reset before the layout changes.
        /// </summary>
        public virtual void RestoreDefaultLayout()
        {
            if (Calculator != null)
            {
                foreach (var handler in Calculator.Handlers)
                {
                    handler.ResetToDefaults();
                }
            }
            // Diff of visible columns around the load. For example, before {A,B,C} and after {B,D}
            // leaves A and C to hide and D to show. After the load A and C are already hidden and
            // D already visible, so ShowColumn mostly just passes the new state to the calculator
            // through ActivateField. The comparer also checks captions, so a field whose caption
            // changed is hidden and then shown, ending active.
            var origCols = GetCustomizableVisibleColumnsInfo();// not the same as GetCurrentViewColumns();
            LoadDefaultLayout();
            var newCols = GetCustomizableVisibleColumnsInfo();
            {
                var intersection = newCols.Intersect(origCols, new CdoFieldAndCaptionEqualityComparer()).ToList();
                foreach (var so in intersection)
                {
                    origCols.Remove(so);
                    newCols.Remove(so);
                }
                foreach (var so in origCols)
                {// stops showing
                    ShowColumn(so.FieldName, false);
                }
                foreach (var so in newCols)
                {// just adding
                    ShowColumn(so.FieldName, true);
                }
            }
        }

        /// <summary>
        /// Called when we need to restore one of the previously saved layouts
        /// </summary>
        /// <param name="file"></param>
        public virtual void RestoreLayout(string file)
        {
            // Same before/after diff as RestoreDefaultLayout, so calculator activation follows the
            // restored file. Handler overrides are not reset here.
            var origCols = GetCustomizableVisibleColumnsInfo();// not the same as GetCurrentViewColumns();
            restoreLayout(file);
            var newCols = GetCustomizableVisibleColumnsInfo();
            {
                var intersection = newCols.Intersect(origCols, new CdoFieldAndCaptionEqualityComparer()).ToList();
                foreach (var so in intersection)
                {
                    origCols.Remove(so);
                    newCols.Remove(so);
                }
                foreach (var so in origCols)
                {// stops showing
                    ShowColumn(so.FieldName, false);
                }
                foreach (var so in newCols)
                {// just adding
                    ShowColumn(so.FieldName, true);
                }
            }
        }

        /// <summary>
        /// Retakes the default snapshot from the view as it is now.
        /// </summary>
        public virtual void InitDefaultLayout()
        {
            RememberDefaultLayout();
        }

        /// <summary>
        /// An empty caption is filled from the calculator. If the field already has a column, that
        /// column is returned unchanged, and the calculator is told its current visibility rather
        /// than the visible argument.
        /// </summary>
        public virtual GridColumn AddColumn(string FieldName, string caption, bool visible, int visibleIndex = -1)
        {
            if (string.IsNullOrEmpty(caption) && Calculator != null)
                caption = Calculator.GetCaption(FieldName);
            var col = AddViewColumn(View, FieldName, caption, visible, visibleIndex);
            if (col != null && Calculator != null)
                Calculator.ActivateField(col.FieldName, col.Visible);
            return col;
        }

        /// <summary>
        /// The calculator is told about the request even when the column's visibility does not
        /// change. A newly shown column goes after the last visible one, a hidden one gets index
        /// -1, and only then are widths recomputed.
        /// </summary>
        public virtual void ShowColumn(string FieldName, bool show)
        {
            var col = View.Columns.ColumnByFieldName(FieldName);
            if (col==null) return; // we could notify, but no that:)
            if (Calculator != null)
                Calculator.ActivateField(col.FieldName, show);
            if (col.Visible != show)
            {
                col.Visible = show;
                col.VisibleIndex = show ? View.VisibleColumns.Count : -1;
                SetColumnsWidth();
            }
        }

        /// <summary>
        /// A visible column with index -1 is appended after the current visible columns. An
        /// existing column is returned without applying the caption, visibility or index. New
        /// columns are read-only, unsortable, ungroupable, unfilterable and centered.
        /// </summary>
        protected virtual GridColumn AddViewColumn(GridView view, string FieldName, string caption, bool visible = true, int index = -1)
        {
            if (visible && index == -1)
                index = view.VisibleColumns.Count;
            var col = view.Columns.ColumnByFieldName(FieldName);
            if (col != null)
                return col;

            col = view.Columns.AddField(FieldName);
            col.Caption = caption;
            col.FieldName = FieldName;
            col.OptionsColumn.AllowEdit = false;
            col.OptionsColumn.AllowFocus = false;
            col.OptionsColumn.ReadOnly = true;
            col.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
            col.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            col.OptionsFilter.AllowAutoFilter = false;
            col.OptionsFilter.AllowFilter = false;
            col.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            col.Visible = visible;
            col.VisibleIndex = index;
            return col;
        }

        /// <summary>
        /// Uses the whole grid control width as the area to divide.
        /// </summary>
        public virtual void SetColumnsWidth()
        {
            SetColumnsWidth(View.GridControl.Width);
        }

        /// <summary>
        /// Each sizable visible column counts as weight 1 unless listed in RelativeWithList. For
        /// example, a width of 600 with three sizable columns, one listed with weight 2, gives a
        /// total of 2+(3-1)=4 and a unit of 150. The listed column gets 300 and the others 150
        /// each, truncated to int.
        /// </summary>
        public virtual void SetColumnsWidth(double ResizableAreaWidth)// this is to set the initial width only
        {
            if (View.VisibleColumns.Count <= 0)
                return;
            try
            {
                View.BeginUpdate();
                var autoWidthSetting = View.OptionsView.ColumnAutoWidth;
                // Auto width is turned off while widths are assigned so the explicit values are
                // not overridden, then the previous setting is put back.
                View.OptionsView.ColumnAutoWidth = false;
                double totalRelativeWidth = RelativeWithList.Sum(i => i.Item2);
                var sizableColumns = View.VisibleColumns.Cast<GridColumn>().Where(c => c.OptionsColumn.AllowSize);
                totalRelativeWidth += sizableColumns.Count() - RelativeWithList.Count;// columns w/o relative width = 1
                double width = ResizableAreaWidth / totalRelativeWidth;
                foreach (var col in sizableColumns)
                {
                    var index = RelativeWithList.FindIndex(i => i.Item1 == col);
                    if (index != -1)
                        col.Width = (int)(width * RelativeWithList[index].Item2);
                    else
                        col.Width = (int)width;
                }
                View.OptionsView.ColumnAutoWidth = autoWidthSetting;
            }
            finally
            {
                // EndUpdate runs in finally so an exception cannot leave the view stuck in an
                // update.
                View.EndUpdate();
            }
        }

        private int CalculateColumnWidth(GridColumn col, string text)
        {
            var viewInfo = (GridViewInfo)View.GetViewInfo();
            int width1, width2;
            string caption = string.IsNullOrEmpty(col.Caption) ? "Wg" : col.Caption;
            try
            {
                System.Drawing.Graphics gr = viewInfo.GInfo.AddGraphics(null);
                width1 = Convert.ToInt32(viewInfo.PaintAppearance.Row.CalcTextSize(gr, caption, Int32.MaxValue).Width);
                width2 = Convert.ToInt32(viewInfo.PaintAppearance.Row.CalcTextSize(gr, text, Int32.MaxValue).Width);
            }
            finally
            {
                viewInfo.GInfo.ReleaseGraphics();
            }
            return Math.Max(width1, width2);
        }
    }
}
