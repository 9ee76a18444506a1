/*
 * Remembers which group rows and which master rows of one GridView are expanded, as row handles,
 * and restores them later. Each Save call should come before its Load, because Load first
 * collapses everything and then reopens only the stored handles that are still valid. The Save
 * methods return early when there is no grouping or only one view in the grid, and then the
 * previous list stays in place.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using System.Collections.Generic;

namespace EvleLin
{
    public class SimpleExpansionStateHelper
	{
		private GridView view;

		private List<int> lstExpanded = new List<int>();
		private List<int> lstMasterExpanded = new List<int>();

	    public SimpleExpansionStateHelper(GridView v) { 
			this.view = v; 
		}

		//--------------- save / load lstExpanded info

		public void SaveExpansionViewInfo()
		{
			if(view.GroupedColumns.Count == 0)
				return;
			lstExpanded.Clear();
			// Group row handles run -1, -2, ... without gaps, so the scan stops at the first
			// invalid one.
			for(int i = -1; i > int.MinValue; i--)
			{
				if(!view.IsValidRowHandle(i)) break;
				if(view.GetRowExpanded(i))
					lstExpanded.Add(i);
			}
		}

		public void LoadExpansionViewInfo()
		{
			if(view.GroupedColumns.Count == 0)
				return;
			view.BeginUpdate();
			try
			{
				view.CollapseAllGroups();
				foreach(int i in lstExpanded)
					if(view.IsValidRowHandle(i))
						view.SetRowExpanded(i, true, false);
			}
			finally { view.EndUpdate(); }
		}

		//-------------- save / load lstMasterExpanded state

		public void SaveExpandedMasterRows()
		{
			if(view.GridControl.Views.Count == 1)
				return;
			lstMasterExpanded.Clear();
			for(int i = 0; i < view.DataRowCount; i++)
			{
				if(view.GetMasterRowExpanded(i))
					lstMasterExpanded.Add(i);
			}
		}

		public void LoadExpandedMasterRows()
		{
			view.BeginUpdate();
			try
			{			
				view.CollapseAllDetails();
				foreach(int i in lstMasterExpanded)
					if(view.IsValidRowHandle(i))
						view.SetMasterRowExpanded(i, true);
			}
			finally { view.EndUpdate(); }
		}
	}
}
