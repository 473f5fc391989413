/*
 * Event data for the end of a cell edit: besides the row and column, it carries the text to store,
 * which handlers may replace, and a Cancel flag.
 */
using System;
using System.Windows.Forms;

namespace ExtendedControls
{
    public class SubItemEndEditingEventArgs : SubItemEventArgs
    {
        private string _text = String.Empty;
        private bool _cancel = true;

        public SubItemEndEditingEventArgs(ListViewItem item, int subItem, string display, bool cancel) : base (item, subItem)
        {
            _text = display;
            _cancel = cancel;
        }

        /// <summary>
        /// EndEditing writes this value into the cell after the handlers have run.
        /// </summary>
        public string DisplayText
        {
            get {return _text;}
            set {_text = value;}
        }

        public bool Cancel
        {
            get {return _cancel;}
            set {_cancel = value;}
        }
    }
}
