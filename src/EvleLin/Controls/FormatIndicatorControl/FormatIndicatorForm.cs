/*
 * A modal dialog that edits a HandlerBase in a property grid and undoes the edits to its Overrides
 * dictionary unless the dialog closes with OK. Setting SelectedObject takes a snapshot of
 * Overrides before the grid can change anything. OnFormClosed writes that snapshot back for any
 * result other than OK.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;

namespace EvleLin.Controls.FormatIndicatorControl
{
    /// <summary>
    /// The Column Properties dialog: the editable properties of a calculated field in a property grid.
    /// Cancel gives the field back the properties it had.
    /// </summary>
    public class FormatIndicatorForm : XtraForm
    {
        private readonly PropertyGrid _grid = new PropertyGrid { Dock = DockStyle.Fill, ToolbarVisible = false };
        private HandlerBase _handler;
        private Dictionary<string, object> _saved;

        public FormatIndicatorForm()
        {
            Text = "Column Properties";
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 300);

            Control buttons = GridCustomizationForm.CreateOkCancelButtons(this);
            Controls.Add(_grid);
            Controls.Add(buttons);
        }

        public HandlerBase SelectedObject
        {
            get { return _handler; }
            set
            {
                _handler = value;
                // The Dictionary constructor copies the key/value pairs but shares the value
                // objects, so a cancel undoes added, removed or replaced keys, not changes made
                // inside a value object.
                _saved = value == null ? null : new Dictionary<string, object>(value.Overrides);
                _grid.SelectedObject = value;
            }
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            if (DialogResult != DialogResult.OK && _handler != null)
            {
                // Clearing first drops keys the grid added, then the loop puts back each saved
                // pair, so Overrides ends with exactly the keys it had when SelectedObject was
                // set.
                _handler.Overrides.Clear();
                foreach (KeyValuePair<string, object> saved in _saved)
                {
                    _handler.Overrides[saved.Key] = saved.Value;
                }
            }
            base.OnFormClosed(e);
        }
    }
}
