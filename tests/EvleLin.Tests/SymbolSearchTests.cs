/*
 * Drives two modal dialogs through their named controls by handing GridInput.RunModal a list of
 * steps that set fields and press buttons. A fake provider stands in for the search service and
 * records each call's arguments, so a test can check both what a dialog asked for and what it
 * returned. The first test goes from a stock lookup to that stock's options, accepts one, and then
 * cancels a second run. The second test submits the options filter several times and expects one
 * validation message per bad submission, until valid input is accepted.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using AnalyzerInterface;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using EvleLin.Controls.SymbolSearchControl;
using Xunit;

namespace EvleLin.Tests
{
    // The symbol search dialog over the host's symbol directory, and its options filter.
    public class SymbolSearchTests
    {
        /// <summary>
        /// Each call appends its arguments, joined by spaces, to Calls and returns fixed rows: one
        /// stock XYZ, or two calls at strikes 95 and 100 expiring at SampleChain.Near.
        /// </summary>
        private class Provider : ISymbolSearchProvider
        {
            public readonly List<string> Calls = new List<string>();

            public IEnumerable<SymbolSearchResult> SearchSymbols(string text, InstrumentType type, SymbolSearchField field)
            {
                Calls.Add(string.Join(" ", text, type, field));
                return new[] { new SymbolSearchResult { Symbol = "XYZ", Description = "XYZ Corp", Exchange = "NYSE", Country = "US" } };
            }

            public IEnumerable<OptionSearchResult> SearchOptions(string underlying, InstrumentType category, SearchOptionsTypeMask typeMask,
                SearchOptionsPutCallMask putCallMask, int? expCount, DateTime? expFrom, DateTime? expTo, int? numStrikes, int? strikeFrom, int? strikeTo)
            {
                // Only the underlying, the category and the two counts are recorded, and
                // string.Join writes a null count as an empty string. The expected "XYZ Option 3
                // 3" therefore means the dialog passed 3 for both expCount and numStrikes.
                Calls.Add(string.Join(" ", underlying, category, expCount, numStrikes));
                return new[] { 95, 100 }.Select(k => new OptionSearchResult
                {
                    Symbol = "XYZ C" + k, OpType = OptionType.Call, Strike = k, Expiration = SampleChain.Near, Exchange = "", CountryCode = "US"
                }).ToList();
            }
        }

        /// <summary>
        /// Searches the whole control tree and takes the first match. A missing name throws
        /// IndexOutOfRangeException and a control of another type throws InvalidCastException, so a
        /// renamed control fails the test at once.
        /// </summary>
        private static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true)[0];
        }

        private static GridView Grid(Form form, string name)
        {
            // Rows are read through the grid's main view, which the cast requires to be a
            // GridView.
            return (GridView)Find<GridControl>(form, name).MainView;
        }

        [Fact]
        public void LookupOfAStockThenItsOptionsReturnsTheChosenOptionAndCancelReturnsFalse()
        {
            var provider = new Provider();
            var search = new SymbolSearchControl { SearchProvider = provider };
            var messages = new List<string>();

            // The middle step only checks a condition: it returns true once the stock grid holds a
            // row, which the next step needs because it clicks row 0.
            bool ok = GridInput.RunModal(search.DoModal, messages,
                () =>
                {
                    Find<RadioGroup>(search.Form, "radioGroupStock").SelectedIndex = 1;
                    Find<TextEdit>(search.Form, "edSymbolStock").Text = "XY";
                    Find<SimpleButton>(search.Form, "btnStockLookup").PerformClick();
                    return true;
                },
                () => Grid(search.Form, "gridStocks").RowCount > 0,
                () =>
                {
                    GridInput.Click(Grid(search.Form, "gridStocks"), 0, "Symbol");
                    Find<SimpleButton>(search.Form, "btnLookupOptionsForSelSymbol").PerformClick();
                    GridInput.Click(Grid(search.Form, "gridOptions"), 1, "Symbol");
                    Find<SimpleButton>(search.Form, "btnOk").PerformClick();
                    return true;
                });

            Assert.True(ok);
            Assert.Equal("XYZ C95", search.SymbolResult);
            // Two calls are expected: one symbol search for the typed text "XY" and one options
            // search for XYZ, the symbol chosen in the grid.
            Assert.Equal(new[] { "XY Stock Symbol", "XYZ Option 3 3" }, provider.Calls);
            Assert.Empty(messages);

            // Reuses the same control and messages list; pressing Cancel must make DoModal return
            // false.
            Assert.False(GridInput.RunModal(search.DoModal, messages, () =>
            {
                Find<SimpleButton>(search.Form, "btnCancel").PerformClick();
                return true;
            }));
        }

        [Fact]
        public void OptionsFilterKeepsOpenOnInvalidFieldsAndReturnsTheValidOnes()
        {
            var form = new OptionsFilterForm { Settings = new FilterSettings() };
            var messages = new List<string>();
            // OK pressed from the dialog's own message loop, where its message box can show
            Action ok = () => form.BeginInvoke((Action)(() => Find<SimpleButton>(form, "btnOk").PerformClick()));

            // Every step but the last leaves one field invalid, so the dialog stays open and adds
            // one message. Each step also repairs the fault left by the step before it.
            DialogResult result = GridInput.RunModal(form.ShowDialog, messages,
                () =>
                {
                    Find<RadioGroup>(form, "radioGroupStrike").SelectedIndex = 1;
                    Find<TextEdit>(form, "edStrikesFrom").Text = "110";
                    // A low strike of 110 above a high of 100 gives the first rejection.
                    Find<TextEdit>(form, "edStrikesTo").Text = "100";
                    ok();
                    return true;
                },
                () =>
                {
                    Find<TextEdit>(form, "edStrikesTo").Text = "120";
                    // With calls and puts both unchecked, the option-type check fails; calls stay
                    // unchecked for the rest of the test.
                    Find<CheckEdit>(form, "chkCalls").Checked = Find<CheckEdit>(form, "chkPuts").Checked = false;
                    ok();
                    return true;
                },
                () =>
                {
                    Find<CheckEdit>(form, "chkPuts").Checked = true;
                    // Unchecking composite, the only symbol-type box the test touches, gives the
                    // symbol-type message.
                    Find<CheckEdit>(form, "chkComposite").Checked = false;
                    ok();
                    return true;
                },
                () =>
                {
                    Find<CheckEdit>(form, "chkComposite").Checked = true;
                    Find<RadioGroup>(form, "radioGroupExpiration").SelectedIndex = 1;
                    Find<DateEdit>(form, "dateEditExpirationFrom").DateTime = DateTime.Today.AddDays(9);
                    // A To date of today+2 falls before the From date of today+9.
                    Find<DateEdit>(form, "dateEditExpirationTo").DateTime = DateTime.Today.AddDays(2);
                    ok();
                    return true;
                },
                () =>
                {
                    // From is now today-2, earlier than the To date but in the past.
                    Find<DateEdit>(form, "dateEditExpirationFrom").DateTime = DateTime.Today.AddDays(-2);
                    ok();
                    return true;
                },
                () =>
                {
                    // A From date of today itself is accepted, so the from-date check rejects only
                    // dates before today.
                    Find<DateEdit>(form, "dateEditExpirationFrom").DateTime = DateTime.Today;
                    ok();
                    return true;
                });

            Assert.Equal(new[]
            {
                "High Strike price must be greater than low", "You must select an option type", "You must select a symbol type",
                "The To date must be superior from the date From", "The From date must be superior to today's date"
            }, messages);
            Assert.Equal(DialogResult.OK, result);
            // The strikes keep 110 from the first step and 120 from the second, and calls were
            // left unchecked, so IncludeCalls is false.
            Assert.Equal(new[] { 110, 120 }, new[] { form.Settings.StrikesFrom, form.Settings.StrikesTo });
            Assert.False(form.Settings.IncludeCalls);
        }
    }
}
