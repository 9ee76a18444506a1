/*
 * Saves a GridView's column layout as XML and restores it. GetViewLayoutObject captures the view's
 * LayoutVersion plus each column's name, visibility, visible index and width; Serialize writes
 * that object with XmlSerializer. Deserialize reads a file and compares versions against a fresh
 * snapshot of the view, and ApplyViewLayoutObject matches the saved columns by name.
 */
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin
{
    /// <summary>
    /// Writes a view's column layout (visibility, position, width) to a file and gives it back to the view.
    /// A layout saved under another LayoutVersion of the view is not applied.
    /// </summary>
    public class GridViewLayoutSerializer
    {
        public GridViewLayoutSerializer()
        {
            // Widths are restored unless a caller turns this off.
            RestoreColumnWidth = true;
        }

        /// <summary>Whether applying a layout gives the columns their saved widths.</summary>
        public bool RestoreColumnWidth { get; set; }

        public void Serialize(string file, GridView view)
        {
            // Overwrites the file; the XML declaration is omitted.
            using (XmlWriter writer = XmlWriter.Create(file, new XmlWriterSettings { OmitXmlDeclaration = true, Indent = true }))
            {
                new XmlSerializer(typeof(ViewLayout)).Serialize(writer, GetViewLayoutObject(view));
            }
        }

        public void Deserialize(string file, GridView view)
        {
            ViewLayout layout;
            using (var reader = new StreamReader(file))
            {
                layout = (ViewLayout)new XmlSerializer(typeof(ViewLayout)).Deserialize(reader);
            }
            // A missing Version element reads as 0, and so does an unparsable LayoutVersion, so
            // those two cases match.
            if (layout.Version == GetViewLayoutObject(view).Version)
            {
                ApplyViewLayoutObject(view, layout);
            }
        }

        public virtual ViewLayout GetViewLayoutObject(GridView view)
        {
            int version;
            // TryParse leaves version at 0 when LayoutVersion is empty or not a number.
            int.TryParse(view.OptionsLayout.LayoutVersion, out version);
            return new ViewLayout
            {
                Version = version,
                Columns = view.Columns.Cast<GridColumn>().Select(c => new ViewLayout.ColumnInfo
                    { ColumnName = c.Name, Visible = c.Visible, VisibleIndex = c.VisibleIndex, Width = c.Width }).ToArray()
            };
        }

        public virtual void ApplyViewLayoutObject(GridView view, ViewLayout vl)
        {
            // The finally block ensures EndUpdate runs even if applying throws, so the view is not
            // left locked.
            view.BeginUpdate();
            try
            {
                // Saved names the view no longer has are dropped; view columns absent from the
                // file keep their current state.
                var saved = vl.Columns.Select(ci => new { Info = ci, Column = view.Columns.ColumnByName(ci.ColumnName) })
                    .Where(c => c.Column != null).ToList();
                foreach (var c in saved)
                {
                    // Hides every matched column first, so the indexes set below build on an empty
                    // visible set.
                    c.Column.VisibleIndex = -1;
                    if (RestoreColumnWidth)
                    {
                        c.Column.Width = c.Info.Width;
                    }
                }
                // Assigning in ascending saved order places columns left to right. Example: A
                // saved at 1 and B at 0 gives B at 0, then A at 1, producing B, A.
                foreach (var c in saved.Where(c => c.Info.Visible).OrderBy(c => c.Info.VisibleIndex))
                {
                    c.Column.VisibleIndex = c.Info.VisibleIndex;
                }
            }
            finally
            {
                view.EndUpdate();
            }
        }

        /// <summary>A view's layout, written with the XtraSerializer root of the grid's own layout files.</summary>
        [XmlRoot("XtraSerializer")]
        public class ViewLayout
        {
            public ViewLayout()
            {
                // Starts empty so that a new layout never has null Columns.
                Columns = new ColumnInfo[0];
            }

            public int Version { get; set; }
            public ColumnInfo[] Columns { get; set; }

            public class ColumnInfo
            {
                public string ColumnName { get; set; }
                public bool Visible { get; set; }
                public int VisibleIndex { get; set; }
                public int Width { get; set; }
            }
        }
    }
}
