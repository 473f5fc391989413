/*
 * Event data naming one ListView row and the column index of one of its cells; both are set once
 * in the constructor and are read-only afterwards.
 */
using System;
using System.Windows.Forms;

namespace ExtendedControls
{
    public class SubItemEventArgs : EventArgs
    {
        private int _subItemIndex = -1;
        private ListViewItem _item = null;
        
        public SubItemEventArgs (ListViewItem item, int subItem)
        {
            _subItemIndex = subItem;
            _item = item;
        }

        public int SubItem
        {
            get {return _subItemIndex;}
        }

        public ListViewItem Item
        {
            get {return _item;}
        }     
    }
}
