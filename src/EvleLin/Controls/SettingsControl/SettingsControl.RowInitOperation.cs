/*
 * Grid row operation for the settings vertical grid. For each row it is executed on, it reads the
 * row's cell value for record 0 from vGridControl1 and passes it to the form's
 * handleRowDependancies. The form also declares its help and settings-changed delegate types here.
 */
using System.Data;

using log4net;
using OptionsCache.ProcessMonitor;
using AnalyzerInterface;
using MarketDataEngine;

using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraVerticalGrid.Views;
using DevExpress.XtraVerticalGrid;

namespace EvleLin.Controls.SettingsControl
{
    public partial class SettingsControl : DevExpress.XtraEditors.XtraUserControl
    {
        public class RowInitOperation : DevExpress.XtraVerticalGrid.Rows.RowOperation
        {
            /// <summary>
            /// Settings form whose grid and dependency handler are used on every Execute call.
            /// </summary>
            private SettingsControl form;

            public RowInitOperation(SettingsControl f)
            {
                this.form = f;
            }

            public override void Execute(BaseRow row)
            {
                // Reads the cell at record index 0, and the same index is passed on. The operation
                // always looks at the first record only.
                object value = form.vGridControl1.GetCellValue(row, 0);
                form.handleRowDependancies(row, value, 0);
            }
        }

        /// <summary>
        /// Delegate types nested in the form, with no parameters for help and with the changed
        /// DataColumn for settings changes.
        /// </summary>
        public delegate void OnHelpEvent();
        public delegate void SettingsChangedEventHandler(object sender, DataColumn col);
    }
}
