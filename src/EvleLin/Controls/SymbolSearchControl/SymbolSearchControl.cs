/*
 * Shows a modal symbol search dialog and keeps the symbol the user picked. DoModal builds a fresh
 * form for each call, gives it three page controllers that each receive this control, and shows
 * it. On OK, the result is read from the form's selected page before the form is disposed. The
 * filter settings and the supported country names are set in the constructor, and the search
 * provider is assigned from outside.
 */
using AnalyzerInterface;
using DevExpress.XtraEditors;
using OXDoc;
using System;
using System.Linq;
using System.Windows.Forms;

namespace EvleLin.Controls.SymbolSearchControl
{
    public class SymbolSearchControl : AnalyzerInterface.ISymbolSearchControl
    {

        private string _symbolResult;
        private SymbolSearchForm _form;

        public ISymbolSearchFilterSettings OptionsFilterSettings
        {
            get;
            set;
        }

        public string[] CountriesSupported
        {
            get;
            set;
        }

        public string SymbolResult => _symbolResult;

        public SymbolSearchForm Form => _form;

        public SymbolSearchControl()
        {
    
            this.OptionsFilterSettings = new FilterSettings();
            // Country names are copied into an array once, at construction.
            this.CountriesSupported = Constants.Countries.Select(c => c.Name).ToArray();

        }

        public bool DoModal()
        {
            try
            {
                _form = new SymbolSearchForm();
                _form.StockController = new StockPageController(this);
                _form.OptionsController = new OptionsPageController(this);
                _form.IndexController = new IndexPageController(this);


                if (_form.ShowDialog() == DialogResult.OK){

                    // This runs before the finally block disposes the form, because GetlResult
                    // reads the result through _form.
                    _symbolResult = GetlResult();
                    return true;

                }else{

                    // SymbolResult keeps whatever value an earlier successful call left in it.
                    return false;

                }

            }
            catch (Exception ex){

                // Errors are shown to the user and reported as false rather than rethrown.
                XtraMessageBox.Show(string.Format(Properties.Resources.Exception1 + ex.Message), Properties.Resources.ErrorString, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return false;

            }
            finally
            {
                // This runs on every path, so no form is reused between calls.
                _form.Dispose();
            }
   
        }

        public ISymbolSearchProvider SearchProvider
        {
            get;
            set;
        }


        private string GetlResult(){


             var controller = _form.SelectedPage;

             // With no selected page, the result is an empty string rather than null.
             if (controller == null) return string.Empty;

             return controller.SymbolResult;

        }
        
    }
}
