// Stand-in for DevExpress.XtraTab (DevExpress can't be had): plain WinForms, only what EvleLin uses.
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public enum TabHeaderLocation { Top, Bottom, Left, Right }

    public enum TabOrientation { Default, Horizontal }

    public class PageAppearance
    {
        public PageAppearance()
        {
            HeaderActive = new AppearanceObject();
        }

        /// <summary>
        /// Kept but never read when this stub draws; in DevExpress it styles the header of the
        /// selected page.
        /// </summary>
        public AppearanceObject HeaderActive { get; private set; }
    }

    public class XtraTabPage : TabPage
    {
    }

    /// <summary>A TabControl of XtraTabPages.</summary>
    public class XtraTabControl : TabControl, ISupportInitialize
    {
        private XtraTabPage _pendingSelection;

        public XtraTabControl()
        {
            TabPages = new XtraTabPageCollection(this);
            AppearancePage = new PageAppearance();
        }

        public new XtraTabPageCollection TabPages { get; private set; }
        public PageAppearance AppearancePage { get; private set; }
        /// <summary>
        /// Stored only: this stub never turns the header text, unlike DevExpress, whose
        /// HeaderOrientation sets the direction of the tab captions.
        /// </summary>
        public TabOrientation HeaderOrientation { get; set; }

        public TabHeaderLocation HeaderLocation
        {
            get { return (TabHeaderLocation)(int)Alignment; }
            set { Alignment = (TabAlignment)(int)value; }
        }

        /// <summary>The page shown; one set before the pages are added is selected when it is added.</summary>
        public XtraTabPage SelectedTabPage
        {
            get { return (XtraTabPage)SelectedTab; }
            set
            {
                if (base.TabPages.Contains(value))
                {
                    SelectedTab = value;
                }
                else
                {
                    _pendingSelection = value;
                }
            }
        }

        internal void OnPageAdded(XtraTabPage page)
        {
            if (page == _pendingSelection)
            {
                SelectedTab = page;
                _pendingSelection = null;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class XtraTabPageCollection : IEnumerable<XtraTabPage>
    {
        private readonly XtraTabControl _owner;

        internal XtraTabPageCollection(XtraTabControl owner)
        {
            _owner = owner;
        }

        public int Count
        {
            get { return ((TabControl)_owner).TabPages.Count; }
        }

        public XtraTabPage this[int index]
        {
            get { return (XtraTabPage)((TabControl)_owner).TabPages[index]; }
        }

        public void Add(XtraTabPage page)
        {
            ((TabControl)_owner).TabPages.Add(page);
            _owner.OnPageAdded(page);
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (XtraTabPage page in pages)
            {
                Add(page);
            }
        }

        public IEnumerator<XtraTabPage> GetEnumerator()
        {
            foreach (TabPage page in ((TabControl)_owner).TabPages)
            {
                yield return (XtraTabPage)page;
            }
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }
    }
}
