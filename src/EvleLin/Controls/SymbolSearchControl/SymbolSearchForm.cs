/*
 * Runs a search dialog with three tab pages, for stocks, options and indexes, each driven by a
 * controller assigned through a property. Assigning a controller binds that page's editors,
 * buttons, status label and result grid to the controller's properties and wires grid focus
 * changes back to it through SetSelectedRow. The lookup buttons call the controller's DoLookup,
 * and results appear in the grid whose DataSource is the controller's Results. The stock and index
 * pages can push their chosen symbol into the options controller and run an options lookup on the
 * options tab, so that shortcut needs OptionsController to be set as well. SelectedPage reports
 * the controller behind the active tab.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Base;


using OrderEntryControls;
using AnalyzerInterface;
using EvleLin.Properties;


namespace EvleLin.Controls.SymbolSearchControl
{
    public partial class SymbolSearchForm : XtraForm
    {
        /// <summary>
        /// Backing fields for the three page controllers. They stay null until assigned, and the
        /// event handlers call through them, so each controller must be set before its page is
        /// used.
        /// </summary>
        private StockPageController _stockController;
        private OptionsPageController _optionsController;
        private IndexPageController _indexController;
        #region controller for Search Controls

        /// <summary>
        /// Reads and writes the stock page controller. Assigning it rebinds every stock page
        /// control to the new instance.
        /// </summary>
        public StockPageController StockController 
        { 
            get
            {
                return _stockController;
            }
            set
            {
                _stockController = value;
                // Binding runs on every assignment. Each control's DataBindings is cleared first,
                // so a second controller replaces the old bindings instead of adding to them.
                BindStockPageControls();
            }
        }

        public OptionsPageController OptionsController
        {
            get
            {
                return _optionsController;
            }
            set
            {
                _optionsController = value;
                BindOptionsPageControls();
            }
        }

        public IndexPageController IndexController
        {
            get
            {
                return _indexController;
            }
            set
            {
                _indexController = value;
                BindIndexPageControls();
            }
        }

        #endregion

        /// <summary>
        /// Only builds the designer controls. No binding exists until the controller properties are
        /// assigned.
        /// </summary>
        public SymbolSearchForm()
        {
            InitializeComponent();

        }

        #region binding
      

        // pushes data to the various Stock controls
        private void BindStockPageControls()
        {
            // The page caption comes from resources, not from the controller.
            lbStock.Text = EvleLin.Properties.Resources.pageStockText;

            // set things that get enabled/disabled
            // via radio button
            radioGroupStock.DataBindings.Clear();
            // The radio group's SelectedIndex is bound both ways to SearchFieldIndex.
            // OnPropertyChanged pushes each click into the controller at once, not on validation.
            radioGroupStock.DataBindings.Add("SelectedIndex",
                StockController, "SearchFieldIndex",  false, DataSourceUpdateMode.OnPropertyChanged);

            edDescriptionStock.DataBindings.Clear();
            // The description box's Enabled is bound through RadioGroupBinder to the radio group's
            // SelectedIndex with argument 0. The symbol box below uses argument 1, so the two
            // editors key off different radio items.
            edDescriptionStock.DataBindings.Add(new RadioGroupBinder(
                "Enabled", radioGroupStock, "SelectedIndex", 0));
            // Designer settings upper-case typed text, so Description receives upper-case input.
            edDescriptionStock.DataBindings.Add("Text",
                StockController, "Description", false, DataSourceUpdateMode.OnPropertyChanged);

            edSymbolStock.DataBindings.Clear();
            edSymbolStock.DataBindings.Add(new RadioGroupBinder(
               "Enabled",radioGroupStock, "SelectedIndex", 1));
            edSymbolStock.DataBindings.Add("Text",
                StockController, "Symbol", false, DataSourceUpdateMode.OnPropertyChanged);

            // set countries in combo box
            this.SetStockCountries();
            cbStockCountry.DataBindings.Clear();
            // The binding is added before the default selection on the following lines. Setting
            // SelectedIndex to 0 then flows into Country through OnPropertyChanged.
            cbStockCountry.DataBindings.Add("EditValue",
                StockController, "Country", false, DataSourceUpdateMode.OnPropertyChanged);

            // make sure default has been selected
            cbStockCountry.SelectedIndex = 0;

            btnStockLookup.DataBindings.Clear();
            // No update mode is given here. The button only reads SearchEnabled, so the controller
            // alone decides when Lookup is clickable.
            btnStockLookup.DataBindings.Add("Enabled",
               StockController, "SearchEnabled");

            // set options model controlling the options button
            btnLookupOptionsForSelSymbol.DataBindings.Clear();
            btnLookupOptionsForSelSymbol.DataBindings.Add("Enabled",
               StockController, "OptionsButtonEnabled");

            // The options button takes both its enabled state and its caption from the controller,
            // so the caption can change with the selected result.
            btnLookupOptionsForSelSymbol.DataBindings.Add("Text",
               StockController, "OptionsButtonText", false, DataSourceUpdateMode.OnPropertyChanged);

            // set status
            lbStockSearchStatus.DataBindings.Clear();
            lbStockSearchStatus.DataBindings.Add("Text",
                StockController, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            // set results grid
            gridStocks.DataSource = StockController.Results;
            // The handler is detached before it is attached. Repeated controller assignments thus
            // leave exactly one subscription, and removing a handler that was never attached does
            // nothing.
            gridViewStocks.FocusedRowChanged -=new FocusedRowChangedEventHandler(gridViewStocks_FocusedRowChanged);
            gridViewStocks.FocusedRowChanged +=new FocusedRowChangedEventHandler(gridViewStocks_FocusedRowChanged);
        }

       
        /// <summary>
        /// Mirrors the stock binding for the options page. The category combo is filled before it
        /// is bound, so the bound EditValue can match an existing item value.
        /// </summary>
        private void BindOptionsPageControls()
        {
            lbOptions.Text = EvleLin.Properties.Resources.pageOptionsText;

            // add allowed categories to combo box
            SetOptionCategoriesCombo();
            cbOptionCategory.DataBindings.Clear();
            cbOptionCategory.DataBindings.Add("EditValue",
                OptionsController, "Category", false, DataSourceUpdateMode.OnPropertyChanged);

            edOptionsUnderlying.DataBindings.Clear();
            edOptionsUnderlying.DataBindings.Add("Text",
                OptionsController, "Underlying", false, DataSourceUpdateMode.OnPropertyChanged);

            // Country items are appended before binding and defaulting, as on the stock page.
            this.SetOptionCountries();
            cbOptionsCountry.DataBindings.Clear();
            cbOptionsCountry.DataBindings.Add("EditValue",
                OptionsController, "Country", false, DataSourceUpdateMode.OnPropertyChanged);

            // make sure default has been selected
            cbOptionsCountry.SelectedIndex = 0;

            // set search button via models property
            btnOptionsLookup.DataBindings.Clear();
            // The Lookup button's enabled state is read from SearchEnabled.
            btnOptionsLookup.DataBindings.Add("Enabled",
               OptionsController, "SearchEnabled");

            // set filter descriptions
            lbFilterStrikes.DataBindings.Clear();
            // The filter labels allow HTML strings (set in the designer), so the controller's
            // filter texts may carry formatting markup.
            lbFilterStrikes.DataBindings.Add("Text",
               OptionsController, "FilterStrikes", false, DataSourceUpdateMode.OnPropertyChanged);
            
            lbFilterExpirations.DataBindings.Clear();
            lbFilterExpirations.DataBindings.Add("Text",
               OptionsController, "FilterExpirations", false, DataSourceUpdateMode.OnPropertyChanged);
            
            lbFilterOptionType.DataBindings.Clear();
            lbFilterOptionType.DataBindings.Add("Text",
               OptionsController, "FilterOptionType", false, DataSourceUpdateMode.OnPropertyChanged);

            lbFilterSymbolType.DataBindings.Clear();
            lbFilterSymbolType.DataBindings.Add("Text",
               OptionsController, "FilterSymbolType", false, DataSourceUpdateMode.OnPropertyChanged);
            
            // set status
            lbOptionSearchStatus.DataBindings.Clear();
            lbOptionSearchStatus.DataBindings.Add("Text",
                OptionsController, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            // set results grid
            gridOptions.DataSource = OptionsController.Results;
            // Same detach-then-attach pattern as the stock grid, which keeps one handler per view.
            gridViewOptions.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridViewOptions_FocusedRowChanged);
            gridViewOptions.FocusedRowChanged += new FocusedRowChangedEventHandler(gridViewOptions_FocusedRowChanged);
        }

        
        /// <summary>
        /// Same structure as the stock page, bound to IndexController. Argument 0 applies to the
        /// description box and 1 to the symbol box.
        /// </summary>
        private void BindIndexPageControls()
        {
            lbIndex.Text = EvleLin.Properties.Resources.pageIndexText;

            // set things that get enabled/disabled
            // via radio button
            radioGroupIndex.DataBindings.Clear();
            radioGroupIndex.DataBindings.Add("SelectedIndex",
                IndexController, "SearchFieldIndex", false, DataSourceUpdateMode.OnPropertyChanged);

            edDescriptionIndex.DataBindings.Clear();
            edDescriptionIndex.DataBindings.Add(new RadioGroupBinder(
                "Enabled", radioGroupIndex, "SelectedIndex", 0));
            edDescriptionIndex.DataBindings.Add("Text",
                IndexController, "Description", false, DataSourceUpdateMode.OnPropertyChanged);

            edSymbolIndex.DataBindings.Clear();
            edSymbolIndex.DataBindings.Add(new RadioGroupBinder(
               "Enabled", radioGroupIndex, "SelectedIndex", 1));
            edSymbolIndex.DataBindings.Add("Text",
                IndexController, "Symbol", false, DataSourceUpdateMode.OnPropertyChanged);

            // set countries in combo box
            this.SetIndexCountries();
            cbIndexCountry.DataBindings.Clear();
            cbIndexCountry.DataBindings.Add("EditValue",
                IndexController, "Country", false, DataSourceUpdateMode.OnPropertyChanged);

            // make sure default has been selected
            cbIndexCountry.SelectedIndex = 0;

            btnIndexLookup.DataBindings.Clear();
            btnIndexLookup.DataBindings.Add("Enabled",
               IndexController, "SearchEnabled");

            // set options model controlling the options button
            btnIndexLookupOptions.DataBindings.Clear();
            btnIndexLookupOptions.DataBindings.Add("Enabled",
                IndexController, "OptionsButtonEnabled");

            btnIndexLookupOptions.DataBindings.Add("Text",
                IndexController, "OptionsButtonText", false, DataSourceUpdateMode.OnPropertyChanged);

            // set status
            lbIndexSearchStatus.DataBindings.Clear();
            lbIndexSearchStatus.DataBindings.Add("Text",
                IndexController, "Status", false, DataSourceUpdateMode.OnPropertyChanged);

            // set results grid
            gridIndex.DataSource = IndexController.Results;
            // The handler name differs from the view name but is used consistently in both lines.
            gridViewIndex.FocusedRowChanged -= new FocusedRowChangedEventHandler(gridViewIndexs_FocusedRowChanged);
            gridViewIndex.FocusedRowChanged += new FocusedRowChangedEventHandler(gridViewIndexs_FocusedRowChanged);
        }
        #endregion

        // update controller when user changes selection in grid
        private void gridViewStocks_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // The row object for the newly focused handle is forwarded unchanged. When no data row
            // is focused, the value passed on may be null.
            object row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.FocusedRowHandle);
            StockController.SetSelectedRow(row);
        }

        // update controller when user changes selection in grid
        private void gridViewOptions_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            object row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.FocusedRowHandle);
            OptionsController.SetSelectedRow(row);
        }

        // update controller when user changes selection in grid
        private void gridViewIndexs_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            object row = (sender as DevExpress.XtraGrid.Views.Grid.GridView).GetRow(e.FocusedRowHandle);
            IndexController.SetSelectedRow(row);
        }

      
       

        // populate combo box with string values
        private void SetStockCountries()
        {
            // Items are appended in the controller's enumeration order. Index 0, which the bind
            // methods select by default, is the first country the controller yields.
            foreach (string str in StockController.Countries)
                cbStockCountry.Properties.Items.Add(str);
        }

        private void SetOptionCountries()
        {
            foreach (string str in OptionsController.Countries)
                cbOptionsCountry.Properties.Items.Add(str);
        }
        private void SetIndexCountries()
        {
            foreach (string str in IndexController.Countries)
                cbIndexCountry.Properties.Items.Add(str);
        }

        // initiate lookup in Stock Controller
        private void btnStockLookup_Click(object sender, System.EventArgs e)
        {
            // instruct view model to do lookup
            StockController.DoLookup();
        }

        // initiate lookup in Option Controller
        private void btnOptionsLookup_Click(object sender, System.EventArgs e)
        {
            // Filter settings and category already live in the controller through bindings, so no
            // arguments are needed.
            OptionsController.DoLookup();
        }

        // initiate lookup in Index Controller
        private void btnIndexLookup_Click(object sender, System.EventArgs e)
        {
            // Runs the lookup with the index criteria already held in the bound controller.
            IndexController.DoLookup();
        }

        // add lookup categories to combo box
        private void SetOptionCategoriesCombo()
        {
            // Clearing first keeps categories from duplicating when a new options controller is
            // assigned.
            cbOptionCategory.Properties.Items.Clear();
            foreach (InstrumentType cat in OptionsController.GetOptionCategories())
            {
                // save the corresponding enum value as item value
                System.Enum anEnum = (System.Enum)cat;
                // The item shows the enum's description text but stores the InstrumentType value.
                // The EditValue bound to Category therefore carries the enum itself, not the text.
                DevExpress.XtraEditors.Controls.ImageComboBoxItem item = new DevExpress.XtraEditors.Controls.ImageComboBoxItem(
                    (string)Enums.GetDescription(anEnum), cat);
                cbOptionCategory.Properties.Items.Add(item);
            }
        }

        /// <summary>
        /// Tabs are matched by Name, not by reference. Null is returned when the selected page
        /// matches none of the three.
        /// </summary>
        public SymbolSearchControllerBase SelectedPage
        {
            get
            {
                if (xtraTabControl1.SelectedTabPage.Name == tabStocks.Name)
                    return this.StockController;
                else  if (xtraTabControl1.SelectedTabPage.Name == tabOptions.Name)
                    return this.OptionsController;
                else if (xtraTabControl1.SelectedTabPage.Name == tabIndex.Name)
                    return this.IndexController;
                return null;

            }
        }
        /// <summary>
        /// enable user to set filter options
        /// </summary>
        private void btnModifyFilter_Click(object sender, System.EventArgs e)
        {
            // The dialog starts from the controller's current filter settings.
            OptionsFilterForm form = new OptionsFilterForm();
            form.Settings = OptionsController.OptionsFilterSettings;

            DialogResult res = form.ShowDialog(this);

            // Settings are written back only on OK. Cancel or close leaves the controller's filter
            // as it was.
            if (res == DialogResult.OK)
            {
                OptionsController.OptionsFilterSettings = form.Settings;

            }
        }

        /// <summary>
        /// Category and underlying are set before the tab switch and DoLookup, so the lookup runs
        /// on the stock result's symbol. The bound category and underlying editors pick up the new
        /// values through their bindings.
        /// </summary>
        private void btnLookupOptionsForSelSymbol_Click(object sender, EventArgs e)
        {
           
            // set filter criteria as were used for stock symbol
            OptionsController.Category = InstrumentType.Option; 
            OptionsController.Underlying = StockController.SymbolResult;
            // Switching tabs shows the options results and makes SelectedPage return
            // OptionsController.
            xtraTabControl1.SelectedTabPage = tabOptions;

            OptionsController.DoLookup();
        }

        /// <summary>
        /// Same sequence as the stock shortcut, but it uses InstrumentType.IndexOption and the
        /// index controller's SymbolResult.
        /// </summary>
        private void btnIndexLookupOptions_Click(object sender, EventArgs e)
        {
            // set filter criteria as were used for index symbol
            OptionsController.Category = InstrumentType.IndexOption;
            OptionsController.Underlying = IndexController.SymbolResult;
            xtraTabControl1.SelectedTabPage = tabOptions;
            OptionsController.DoLookup();
        }

        /// <summary>
        /// The help topic follows the active tab. If no tab name matches, no help is opened.
        /// </summary>
        private void btnHelp_Click(object sender, EventArgs e)
        {
            if (xtraTabControl1.SelectedTabPage.Name == tabStocks.Name)
            {
                HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.UnderlyingSymbolSearchStocks);
               
            }
            else if (xtraTabControl1.SelectedTabPage.Name == tabOptions.Name)
            {
                HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.UnderlyingSymbolSearchOptions);
               
            }
            else if (xtraTabControl1.SelectedTabPage.Name == tabIndex.Name)
            {
                HelpHelper.InvokeHelp(HelpConstants.ActivePanelEnum.UnderlyingSymbolSearchIndexes);
            }
        }
    }
}
