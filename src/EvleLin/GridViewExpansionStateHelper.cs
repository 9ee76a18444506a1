/*
 * Saves and restores which rows of a DevExpress grid view are expanded, in three independent ways:
 * master rows by data row handle, group rows by group row handle, and group rows by the value of a
 * given column in each group's data row. Each Save method records into a list held by the
 * instance, and the matching Load method collapses everything and re-expands the recorded rows
 * between BeginUpdate and EndUpdate, so Save must run first on the same helper. The handle-based
 * restores expand whatever row now holds that handle, while the value-based pair follows groups by
 * their content.
 */
using System;
using System.Collections.Generic;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace EvleLin
{
	/// <summary>
	/// Helper class to save/restore expansion state of a subset of master and group rows
	/// </summary>
	public class GridViewExpansionStateHelper
	{
		private GridView view;
		/// <summary>
		/// Unlike the other two lists this one is never cleared; a value leaves it only when its
		/// group is seen collapsed.
		/// </summary>
		private List<object> lstGroupExpandedValues = new List<object> ();
		private List<int> lstMasterHandlesExpanded = new List<int> ();
		private List<int> lstGroupsExpanded = new List<int> ();
		public GridViewExpansionStateHelper (GridView v)
		{
			this.view = v;
		}

		public void SaveExpandedMasterRows ()
		{
			// With a single view on the control this returns early, keeping any handles saved
			// before.
			var tableCount = view.GridControl.Views.Count;
			//on slave side don't save any info
			if (tableCount == 1) {
				return;
			}
			//always reset for the same view
			lstMasterHandlesExpanded.Clear ();
			for (int i = 0; i < view.DataRowCount; i++) {
				//if row handle i expanded
				if (view.GetMasterRowExpanded (i)) {
					lstMasterHandlesExpanded.Add (i);
				}
			}
		}

		public void LoadExpandedMasterRows ()
		{
			// EndUpdate sits in finally so the view is never left in update mode if an expand call
			// throws.
			view.BeginUpdate ();
			try {
				view.CollapseAllDetails ();
				foreach (int rowHandle in lstMasterHandlesExpanded) {
					// Handles that are no longer valid after the data changed are skipped.
					if (view.IsValidRowHandle (rowHandle)) {
						view.SetMasterRowExpanded (rowHandle, true);
					}
				}
			} finally {
				view.EndUpdate ();
			}
		}

		public void SaveExpansionViewInfo (GridColumn col)
		{
			if(view.GroupedColumns.Count==0)
				return;
			
			
			// Group rows use negative handles counting down from -1, so the walk stops at the
			// first invalid handle.
			for (int rHandle = -1; rHandle > int.MinValue; rHandle--) {
				if (!view.IsValidRowHandle (rHandle))
					break;
				//grid column bind to Underlying FieldName
				int dataRowHandle = view.GetDataRowHandleByGroupRowHandle (rHandle);
				object exp = view.GetRowCellValue (dataRowHandle, col);
				if (view.GetRowExpanded (rHandle)) {
					// The static Equals also matches null cell values, so a null value can be
					// stored here.
					if (!lstGroupExpandedValues.Exists (o => Equals(o, exp)))
						lstGroupExpandedValues.Add (exp);
				} else {
					int idx = lstGroupExpandedValues.FindIndex (o => Equals (o, exp));
					if (idx != -1) {
						lstGroupExpandedValues.RemoveAt (idx);
					}
				}
			}
		}

		public void LoadExpansionViewInfo (GridColumn col)
		{
			if(view.GroupedColumns.Count==0)
				return;
			view.BeginUpdate ();
			try {
				view.CollapseAllGroups ();
				foreach (object o in lstGroupExpandedValues) {
					//for every underlying column value try to find the grouprowhandle on grouped side
					int gHandle = FindGroupRow (o, col);
					// int.MinValue is FindGroupRow's not-found result.
					if (gHandle != int.MinValue) {
						view.SetRowExpanded (gHandle, true);
					}	
				}
			} finally {
				view.EndUpdate ();
				
			}
		}
		private int FindGroupRow (
			object val,
			GridColumn col)
		{
			for (int rHandle = -1; rHandle > int.MinValue; rHandle--) {
				if (!view.IsValidRowHandle (rHandle))
					break;
				int dataRowHandle = view.GetDataRowHandleByGroupRowHandle (rHandle);
				object o=view.GetRowCellValue (dataRowHandle, col);
				// A null saved value never matches here, because o must be non-null.
				if (o != null && o.Equals (val))
					return rHandle;
			}
			return int.MinValue;
		}

		public void SaveExpandedGroupRows ()
		{
			if (view.GroupedColumns.Count == 0) {
				return;
			}
			//always reset for the same view
			lstGroupsExpanded.Clear ();
			for (int rHandle = -1; rHandle > int.MinValue; rHandle--) {
				if (!view.IsValidRowHandle (rHandle))
					break;
				if (view.GetRowExpanded (rHandle)) {
					lstGroupsExpanded.Add (rHandle);
				}
			}
		}

		public void LoadExpandedGroupRows ()
		{
			if(view.GroupedColumns.Count==0)
				return;
			view.BeginUpdate ();
			try {
				view.CollapseAllGroups ();

				foreach (int rowHandle in lstGroupsExpanded) {
					if (view.IsValidRowHandle (rowHandle)) {
						//don't recurse down
						view.SetRowExpanded (rowHandle, true, false);
					}
				}
			} finally {
				view.EndUpdate ();
			}
		}
	
	}
}
