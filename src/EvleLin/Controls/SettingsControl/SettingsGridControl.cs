/*
 * A vertical property grid whose editor posting can be switched off. While BreakPost is true,
 * which is its starting value, finishing an edit returns true without running the base posting
 * logic. Edited values go through the normal VGridControl posting only after BreakPost is set to
 * false.
 */
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid.ViewInfo;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraLayout.Customization.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraVerticalGrid.Drawing;
using DevExpress.XtraVerticalGrid.Events;
using DevExpress.XtraEditors.Drawing;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using DevExpress.XtraVerticalGrid;

namespace EvleLin.Controls.SettingsControl
{
    public class SettingsGridControl : VGridControl
    {
        /// <summary>
        /// Public and true by default, so posting stays suppressed until a caller explicitly sets
        /// it to false.
        /// </summary>
        public bool BreakPost = true;
        protected override bool PostEditorCore(bool causeValidation)
        {
            // Returning true here skips base.PostEditorCore entirely, so causeValidation is
            // ignored and no validation or posting happens while the flag is set.
            if (BreakPost)
                return true;
           return base.PostEditorCore(causeValidation); ;
        }
    }
}
