using System;
using System.Data;

namespace EvleLin {
	/// <summary>
	/// Keeps a parent's checked column in step with its children through the relation: parent true
	/// when every child is true, false when every child is false, DBNull when they are mixed.
	/// </summary>
	public class MasterDetailSelectionHandler {
		// the delegates I registered for
		public delegate void SelectionEventHandler(); // begin a massive selection (via an OK pressed in the selection dialog)
		public event SelectionEventHandler BeginSelection; // pause telling Positions control about changes, sums are invalid until massive selection is done
		public event SelectionEventHandler EndSelection;

		//holds our positions table "checked column"
		private DataColumn _chkParent;
		//holds our children table "checked column"
		private DataColumn _chkChild;
		//holds the relation between parent and children
		private DataRelation _relation;
		private bool _bDisableEvent;

		public bool	BlockEvents {
			get { return _bDisableEvent;}
			set {_bDisableEvent = value;}
		}

		public MasterDetailSelectionHandler(DataColumn chkParent,DataColumn chkChild,DataRelation relation) {
			_chkParent = chkParent;
			_chkChild = chkChild;
			_relation = relation;
			
			//subscribe to the columns changed events
			_chkParent.Table.ColumnChanged +=new DataColumnChangeEventHandler(OnColumnChanged);
			_chkChild.Table.ColumnChanged +=new DataColumnChangeEventHandler(OnColumnChanged);
		}

		// called when value is changing in a column of interest, to handle propagation between columns
		public void OnColumnChanged(object sender, DataColumnChangeEventArgs e) {
			// propagate the changes
			if (e.Column == _chkChild) {//a child has been modified
				//get the parent row
				DataRow parent = e.Row.GetParentRow(_relation);
				//do the modifications
				DoParentSelection(parent);
			} else if (e.Column == _chkParent) {//the parent has been modified
				// ProposedValue carries the new parent value down to the children.
				DoChildrenSelection(e.Row, e.ProposedValue);
			}
		}
		// called by OnColumnChanged to handle Position (parent) row selections state propagating onto its children (Legs)
		public void DoChildrenSelection(DataRow parentRow, object select) {
			if (_bDisableEvent)				// Suppress the loop on ColumnChanged events
				return;
			try {
				// Set before any child is written, so each child write's ColumnChanged returns
				// early instead of recomputing the parent; cleared in finally even when a cast
				// throws.
				_bDisableEvent = true;
				// BeginSelection is raised before the early returns below, and the finally always
				// raises EndSelection, so the two always come as a pair.
				if (BeginSelection != null)	// suppress updating to positions control until all done
					BeginSelection();

				if (parentRow == null)		//no parent
					return;

				// A DBNull parent (mixed state) leaves the children as they are.
				if (DBNull.Value == parentRow[_chkParent])
					return;

				//Get all child rows
				foreach(DataRow child in parentRow.GetChildRows(_relation))
					child[_chkChild] = (bool)select;
			} finally {

				if (EndSelection != null)
					EndSelection();
				_bDisableEvent = false;
			}

		}

		// called by OnColumnChanged to handle Leg selection radio buttons triggering propagation state up to its parent Position row
		public void DoParentSelection(DataRow parentRow) {
			if (_bDisableEvent)				// Suppress the loop on ColumnChanged events
				return;
			try {
				_bDisableEvent = true;
				if (BeginSelection != null)	// suppress updating to positions control until all done
					BeginSelection();

				if (parentRow == null)
					return;
				DataRow[] childs = parentRow.GetChildRows(_relation);
				// With no children both flags stay true, so the parent ends up checked.
				bool checkParent = true;
	
				bool uncheckParent = true;
	
				foreach (DataRow child in childs) {
					// Child values must be non-null bools; the cast throws on DBNull.
					checkParent = checkParent & (bool)child[_chkChild];
	
					uncheckParent = uncheckParent & !(bool)child[_chkChild];
				}
				if (checkParent) {
					parentRow[_chkParent] = true;
					return;
				}
				if (uncheckParent) {
					parentRow[_chkParent] = false;
					return;
				}
				// make this null to avoid any click
				parentRow[_chkParent] = DBNull.Value;
			}  finally {
				if (EndSelection != null)	// can push changes through to positions control when done
					EndSelection();
				_bDisableEvent = false;
			}
		}
	}
}
