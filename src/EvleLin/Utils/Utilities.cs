/*
 * Static helpers for a DevExpress WinForms UI: a check on whether a file can be opened for
 * writing, routines that fill image combo boxes and popup menus from an enum's values, and one
 * that swaps repository items' context menus. The enum helpers draw values from
 * Enums.EnumToList<T>, caption each entry with Enums.GetDescription and skip any value in the
 * optional exclude list.
 */
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using AnalyzerInterface;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace EvleLin.Utils {
    public static class Utilities {
        private const int ERROR_SHARING_VIOLATION = 32;
        private const int ERROR_LOCK_VIOLATION = 33;

        /// <summary>
        /// Opens an existing file with default read-write access and reports it in use if the
        /// stream cannot write or opening throws an IO or access exception. A missing file returns
        /// false and is not created.
        /// </summary>
        public static bool IsFileInUse(string fileName) {
            try {

                if (File.Exists(fileName)) {
                    using(FileStream s = new FileStream(fileName, FileMode.OpenOrCreate)) {
                        return !s.CanWrite;
                    }
                }
                return false;
            } catch (IOException) {
                return true;
            } catch (UnauthorizedAccessException) {
                return true;
            }
        }

        private static bool IsFileLocked(Exception exception) {
            // Keeps the low 16 bits of the HRESULT, which hold the Win32 code for Win32-derived
            // errors, e.g. 0x80070020 masks to 32, a sharing violation.
            int errorCode = Marshal.GetHRForException(exception) & ((1 << 16) - 1);
            return errorCode == ERROR_SHARING_VIOLATION || errorCode == ERROR_LOCK_VIOLATION;
        }

        /// <summary>
        /// Items are appended without clearing, so a second call adds duplicates.
        /// </summary>
        public static void FillComboWithEnum<T> (RepositoryItemImageComboBox combo, params T[] excludeList) {
            foreach (T item in Enums.EnumToList<T>()) {
                if (excludeList.Length == 0 || !excludeList.Contains(item)) {
                    ImageComboBoxItem cbi = new ImageComboBoxItem(Enums.GetDescription(item as Enum), item);
                    // Replaces the boxed enum with its Int32 form so the editor stores plain
                    // integers. The unboxing cast throws for enums whose underlying type is not
                    // int.
                    cbi.Value = (Int32)cbi.Value;
                    combo.Items.Add(cbi);
                }
            }
        }

        public static void FillComboWithEnum<T> (ImageComboBoxEdit combo, params T[] excludeList) {
            foreach (T item in Enums.EnumToList<T>()) {
                if (excludeList.Length == 0 || !excludeList.Contains(item)) {
                    ImageComboBoxItem cbi = new ImageComboBoxItem(Enums.GetDescription(item as Enum), item);
                    cbi.Value = (Int32)cbi.Value;
                    combo.Properties.Items.Add(cbi);
                }
            }
        }

        public static void FillMenuWithEnum<T> (DXPopupMenu menu, EventHandler handler, params T[] excludeList) {
            // Clearing first makes repeated calls replace the menu rather than extend it.
            menu.Items.Clear();
            foreach (T item in Enums.EnumToList<T>()) {
                if (excludeList.Length == 0 || !excludeList.Contains(item)) {
                    menu.Items.Add(new DXMenuItem(Enums.GetDescription(item as Enum), handler) {
                        Tag = item,
                        Enabled = true,
                        BeginGroup = false
                    });
                }
            }
        }

        public static void FillMenuWithEnum<T> (PopupMenu menu, EventHandler handler, params T[] excludeList) {
            menu.ClearLinks();
            foreach (T item in Enums.EnumToList<T>()) {
                if (excludeList.Length == 0 || !excludeList.Contains(item)) {
                    menu.DrawMenuSideStrip = DevExpress.Utils.DefaultBoolean.False;
                    BarButtonItem n = new BarButtonItem();
                    n.Caption = Enums.GetDescription(item as Enum);
                    n.Tag = item;
                    // Passes the clicked BarItem as sender, so the handler reads the enum value
                    // from the sender's Tag.
                    n.ItemClick += (s, e) => handler(e.Item, e);
                    menu.AddItem(n);
                }
            }
        }

        public static void DisableContextMenu(System.Collections.Generic.IEnumerable<RepositoryItem> ris) {
            // One empty menu instance is shared by every item and replaces each editor's own
            // context menu.
            System.Windows.Forms.ContextMenu c = new System.Windows.Forms.ContextMenu();
            foreach (RepositoryItem ri in ris) {
                ri.ContextMenu = c;
            }
        }
    }
}
