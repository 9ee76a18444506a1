/*
 * Base class for symbol search page controllers: it keeps the owning control for subclasses, and
 * each page must accept a selected row and report the chosen symbol.
 */
using AnalyzerInterface;

namespace EvleLin.Controls.SymbolSearchControl
{
    public abstract class SymbolSearchControllerBase : NotifyPropertyChangeImpl
    {
        protected SymbolSearchControl _control = null;

        public SymbolSearchControllerBase(SymbolSearchControl control)
        {
            _control = control;
        }
        public abstract string SymbolResult
        {
            get;
        }
        public abstract void SetSelectedRow(object row);

    }
}
