/*
 * Shows an eight-column details list that sorts when a header is clicked and lets the user edit
 * the price and description cells in place. A mouse-up finds the clicked row and column, following
 * the order in which the columns are displayed, and raises the private SubItemClicked event. Its
 * handler records the row's current price and description, then places that column's editor text
 * box over the cell. Enter, Escape, leaving the editor, scrolling, resizing, or dragging or
 * resizing a header calls EndEditing, which raises SubItemEndEditing. Its handler normalises the
 * price and raises ChangePrice or ChangeDescription when the text differs. StartEditing and
 * EndEditing share the _editingControl, _editItem and _editSubItem fields, and EndEditing does
 * nothing while no edit is active.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace ExtendedControls
{
    public class ExtendedListView : System.Windows.Forms.ListView
    {
        private const int LVM_FIRST = 0x1000;
        private const int LVM_GETCOLUMNORDERARRAY = (LVM_FIRST + 59);
        /// <summary>
        /// Win32 message ids for horizontal scroll, vertical scroll and resize; WndProc cancels any
        /// active edit on each of them.
        /// </summary>
        private const int WM_HSCROLL = 276;
        private const int WM_VSCROLL = 277;
        private const int WM_SIZE = 5;
        private const int WM_NOTIFY = 0x4E;
        /// <summary>
        /// Header notification codes are negative offsets from HDN_FIRST: with -300 as the base,
        /// HDN_BEGINDRAG is -310, HDN_ITEMCHANGINGA is -300 and HDN_ITEMCHANGINGW is -320.
        /// </summary>
        private const int HDN_FIRST = (0 - 300);
        private const int HDN_BEGINDRAG = (HDN_FIRST - 10);
        private const int HDN_ITEMCHANGINGA = (HDN_FIRST - 0);
        private const int HDN_ITEMCHANGINGW = (HDN_FIRST - 20);

        // strings which for find previous value
        private string oldPrice;
        private string oldDescription;

        /// <summary>
        /// One sort toggle shared by all columns, where true means the next header click sorts
        /// ascending. Because it is not reset per column, clicking Price sorts ascending and then
        /// clicking Name sorts Name descending.
        /// </summary>
        private bool AscendingOrDescendingNormal;
        /// <summary>
        /// Inside this class, the name SortOrder refers to this nested enum rather than
        /// System.Windows.Forms.SortOrder, and the comparer below uses it.
        /// </summary>
        public enum SortOrder
        {
            /// <summary>
            /// List in ascending order
            /// </summary>
            AscendingOrder = 1,
            /// <summary>
            /// List in descending order
            /// </summary>
            DescendingOrder = 2,
        };

        /// <summary>
        /// Adding the control to the container makes the container its owner, so disposing the
        /// container also disposes it; the rest of the setup matches the parameterless constructor.
        /// </summary>
        public ExtendedListView(IContainer container)
        {
            ///
            /// Required for Windows.Forms Class Composition Designer support
            ///
            container.Add(this);
            InitializeComponent();

            this.AscendingOrDescendingNormal = true;
            
            // Indexed by column index, so the array must have one entry for each of the eight
            // columns. Columns 1 (Price) and 6 (Description) get the editable textBoxNormal, while
            // every other column gets the read-only textBoxNoEdit, which shows the cell text but
            // cannot change it.
            Editors = new Control[8] { textBoxNoEdit, textBoxNormal, textBoxNoEdit, textBoxNoEdit,
                                       textBoxNoEdit, textBoxNoEdit, textBoxNormal, textBoxNoEdit};
            // The control subscribes to its own private events, so the path from click to editor,
            // and from end of edit to validation, runs through these handlers.
            this.SubItemClicked += new SubItemEventHandler(ExtendedListView_SubItemClicked);
            this.SubItemEndEditing += new SubItemEndEditingEventHandler(ExtendedListView_SubItemEndEditing);
        }

        public ExtendedListView()
        {
            ///
            /// This call is required by the Windows.Forms Designer.
            ///
            InitializeComponent();
                        
            this.AscendingOrDescendingNormal = true;

            Editors = new Control[8] { textBoxNoEdit, textBoxNormal, textBoxNoEdit, textBoxNoEdit,
                                       textBoxNoEdit, textBoxNoEdit, textBoxNormal, textBoxNoEdit};
            this.SubItemClicked += new SubItemEventHandler(ExtendedListView_SubItemClicked);
            this.SubItemEndEditing += new SubItemEndEditingEventHandler(ExtendedListView_SubItemEndEditing);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
                if (components != null)
                    components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Editor controls used for each column
        /// </summary>
        private Control[] Editors;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        private System.Windows.Forms.ColumnHeader columnHeaderNo;
        private System.Windows.Forms.ColumnHeader columnHeaderPrice;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderSource;
        private System.Windows.Forms.TextBox textBoxNormal;
        private System.Windows.Forms.TextBox textBoxNoEdit;
        
        /// <summary>
        /// Adds the columns in a fixed order, No, Price, Name, Type, Size, Date, Description and
        /// Source, with indices 0 to 7; the comparer and the Editors array depend on these indices.
        /// It also adds both hidden editor text boxes as child controls of the list, and only
        /// textBoxNormal gets the key filter.
        /// </summary>
        private void InitializeComponent()
        {
            this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPrice = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.textBoxNormal = new System.Windows.Forms.TextBox();
            this.textBoxNoEdit = new System.Windows.Forms.TextBox();
            this.columnHeaderSource = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // columnHeaderNo
            // 
            this.columnHeaderNo.Text = "No";
            this.columnHeaderNo.Width = 26;
            // 
            // columnHeaderPrice
            // 
            this.columnHeaderPrice.Text = "Price";
            this.columnHeaderPrice.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderPrice.Width = 36;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderName.Width = 39;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderType.Width = 37;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSize.Width = 30;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderDate.Width = 34;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Description";
            this.columnHeaderDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderDescription.Width = 66;
            // 
            // textBoxNormal
            // 
            this.textBoxNormal.Location = new System.Drawing.Point(17, 17);
            this.textBoxNormal.Name = "textBoxNormal";
            this.textBoxNormal.Size = new System.Drawing.Size(0, 20);
            this.textBoxNormal.TabIndex = 0;
            this.textBoxNormal.Text = "";
            this.textBoxNormal.Visible = false;
            this.textBoxNormal.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.textBoxNormal_KeyPress);
            // 
            // textBoxNoEdit
            // 
            this.textBoxNoEdit.Location = new System.Drawing.Point(17, 54);
            this.textBoxNoEdit.Name = "textBoxNoEdit";
            this.textBoxNoEdit.ReadOnly = true;
            this.textBoxNoEdit.Size = new System.Drawing.Size(0, 20);
            this.textBoxNoEdit.TabIndex = 0;
            this.textBoxNoEdit.Text = "";
            this.textBoxNoEdit.Visible = false;
            // 
            // columnHeaderSource
            // 
            this.columnHeaderSource.Text = "Source";
            this.columnHeaderSource.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.columnHeaderSource.Width = 40;
            // 
            // ListViewEx
            // 
            this.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNo,
            this.columnHeaderPrice,
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderSize,
            this.columnHeaderDate,
            this.columnHeaderDescription,
            this.columnHeaderSource});
            this.Controls.Add(this.textBoxNormal);
            this.Controls.Add(this.textBoxNoEdit);
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FullRowSelect = true;
            this.View = System.Windows.Forms.View.Details;
            this.ResumeLayout(false);

        }
        #endregion Component Designer generated code

        #region Events
        /// <summary>
        /// Private events that only this class subscribes to, used for the click, begin-edit and
        /// end-edit steps.
        /// </summary>
        private event SubItemEventHandler SubItemClicked;
        private event SubItemEventHandler SubItemBeginEditing;

        private event SubItemEndEditingEventHandler SubItemEndEditing;

        /// <summary>
        /// Public notifications raised after the new text has been stored in the cell; their
        /// arguments carry the index of the edited row.
        /// </summary>
        public event ChangePriceDescriptionEventHandler ChangePrice;
        public event ChangePriceDescriptionEventHandler ChangeDescription;
        #endregion Events

        /// <summary>
        /// The null check avoids invoking the event when no handler is attached, which would throw
        /// a NullReferenceException.
        /// </summary>
        protected virtual void OnChangePrice(PriceDescriptionEventArgs e)
        {
            if (ChangePrice != null)
            {
                ChangePrice(this, e);
            }
        }
        
        protected virtual void OnChangeDescription(PriceDescriptionEventArgs e)
        {
            if (ChangeDescription != null)
            {
                ChangeDescription(this, e);
            }
        }
        
        /// <summary>
        /// This function check if in a price are not insert letters only numbers and ","
        /// </summary>
        private void textBoxNormal_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            //if press backspace
            if (e.KeyChar == 8)
            {
                // Backspace is allowed before the price filter runs, so a digit or comma can
                // always be deleted.
                e.Handled = false;
                return;
            }

            //if in textbox is price
            if (this._editSubItem == 1)
            {
                // This filter applies only while the Price column (index 1) is being edited, so
                // the Description editor, which uses the same text box, accepts any key.
                if ((e.KeyChar < '0' || e.KeyChar > '9') && (e.KeyChar != ','))
                {
                    e.Handled = true;
                }
                // if in message text box exist "," and you press "," makes it Handled
                if (e.KeyChar == ',')
                { 
                    // A second comma is refused: if the text is "12,5", Split gives two parts and
                    // the key is marked handled.
                    string[] priceParts = this._editingControl.Text.Split(',');
                    if (priceParts.Length > 1)
                    {
                        e.Handled = true;
                    }
                }
            }
        }
        
        /// <summary>
        /// Sort by column
        /// </summary>
        protected override void OnColumnClick(ColumnClickEventArgs e)
        { 
            // Assigning ListViewItemSorter makes the ListView sort at once with the new comparer,
            // and any exception thrown during that sort is swallowed by the empty catch.
            base.OnColumnClick(e);
            try
            {
                if (AscendingOrDescendingNormal == true)
                {
                    this.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.AscendingOrder);
                    AscendingOrDescendingNormal = false;
                }
                else
                {
                    this.ListViewItemSorter = new ListViewItemComparer(e.Column, SortOrder.DescendingOrder);
                    AscendingOrDescendingNormal = true;
                }
            }
            catch { }
        }
        
        // comparer for order by column
        private class ListViewItemComparer : System.Collections.IComparer
        {
            private SortOrder sortOrder;
            private int col;

            public ListViewItemComparer()
            {
                sortOrder = SortOrder.AscendingOrder;
                col = 0;
            }
        
            public ListViewItemComparer(int column, SortOrder sortOrder)
            {
                this.sortOrder = sortOrder;
                col = column;
            }
           
            /// <summary>
            /// Chooses how to compare by column: decimal for Price (1), base-10 integers for
            /// columns 0 and 4, DateTime.Parse for column 5, and culture string comparison for the
            /// rest. Descending order swaps x and y. Numeric comparison orders "9" before "10",
            /// where string comparison would put "10" first. Any parse or cast failure makes the
            /// pair compare as equal, returning 0.
            /// </summary>
            public int Compare(object x, object y)
            {
                try
                {
                    if (col == 1)
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            // Convert.ToDecimal parses with the current culture, so a comma in the
                            // price text is read as the decimal separator only under a culture
                            // that uses one.
                            return Decimal.Compare(Convert.ToDecimal(((ListViewItem)x).SubItems[col].Text), Convert.ToDecimal(((ListViewItem)y).SubItems[col].Text));
                        }
                        else
                        {
                            return Decimal.Compare(Convert.ToDecimal(((ListViewItem)y).SubItems[col].Text), Convert.ToDecimal(((ListViewItem)x).SubItems[col].Text));
                        }
                    }
                    else if ((col == 0) || (col == 4))
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            return Convert.ToInt32(((ListViewItem)x).SubItems[col].Text, 10).CompareTo(Convert.ToInt32(((ListViewItem)y).SubItems[col].Text, 10));
                        }
                        else
                        {
                            return Convert.ToInt32(((ListViewItem)y).SubItems[col].Text, 10).CompareTo(Convert.ToInt32(((ListViewItem)x).SubItems[col].Text, 10));
                        }
                    }
                    else if (col == 5)
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            return DateTime.Compare(DateTime.Parse(((ListViewItem)x).SubItems[col].Text), DateTime.Parse(((ListViewItem)y).SubItems[col].Text));
                        }
                        else
                        {
                            return DateTime.Compare(DateTime.Parse(((ListViewItem)y).SubItems[col].Text), DateTime.Parse(((ListViewItem)x).SubItems[col].Text));
                        }
                    }
                    else
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            return String.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                        }
                        else
                        {
                            return String.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
                        }
                    }
                }
                catch
                {
                    return 0;
                }
            }
        }

        #region WndProc windows messages
        /// <summary>
        /// Sequential layout mirrors the Win32 NMHDR header, so Marshal.PtrToStructure reads the
        /// sender window, the sender id and the notification code in that order.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private struct NMHDR
        {
            public IntPtr hwndFrom;
            public IntPtr idFrom;
            public int code;
        }

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wPar, IntPtr lPar);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int len, ref int[] order);

        /// <summary>
        /// Ends an active edit without keeping it before the base class processes the message, so
        /// the editor is not left at a stale position once the list moves or the columns change.
        /// </summary>
        protected override void WndProc(ref Message msg)
        {
            switch (msg.Msg)
            {
                case WM_SIZE:
                case WM_VSCROLL:
                case WM_HSCROLL:
                    EndEditing(false);  // cancel editing
                    break;
                // header dragging or resizing cancels editing
                case WM_NOTIFY:
                    // For WM_NOTIFY, LParam points to a notification that begins with an NMHDR
                    // header; only its code is examined here.
                    NMHDR nmhdr = (NMHDR)Marshal.PtrToStructure(msg.LParam, typeof(NMHDR));
                    // Starting a header drag, or a header item about to change (for example a
                    // column resize), in either the ANSI or the Unicode form, cancels the edit.
                    if (nmhdr.code == HDN_BEGINDRAG || nmhdr.code == HDN_ITEMCHANGINGA || nmhdr.code == HDN_ITEMCHANGINGW)
                    {
                        EndEditing(false);
                    }
                    break;
            }
            base.WndProc(ref msg);
        }
        #endregion

        /// <summary>
        /// Releasing any mouse button over a cell starts editing that cell.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            this.EditSubitemAt(new Point(e.X, e.Y));
        }

        /// <summary>
        /// When the point is not on a row, or lies past the last column, GetSubItemAt returns -1
        /// and nothing happens.
        /// </summary>
        private void EditSubitemAt(Point p)
        {
            ListViewItem item;
            int subItem = GetSubItemAt(p.X, p.Y, out item);
            if (subItem >= 0)
                this.OnSubItemClicked(new SubItemEventArgs(item, subItem));
        }

        /// <summary>
        /// Remembers the previous price and description and starts editing the clicked sub item
        /// </summary>
        private void ExtendedListView_SubItemClicked(object sender, SubItemEventArgs e)
        {
            // Both values are read whatever column was clicked, so each row needs at least seven
            // sub items; they are compared when editing ends.
            oldPrice = e.Item.SubItems[1].Text;
            oldDescription = e.Item.SubItems[6].Text;
            // begins editing column and extending on the whole column space
            StartEditing(Editors[e.SubItem], e.Item, e.SubItem);
        }

        private void ExtendedListView_SubItemEndEditing(object sender, SubItemEndEditingEventArgs e)
        {
            // validating price
             if (e.SubItem == 1)
            {
                try
                {
                    // Empty text makes this index throw, which the catch turns into the error
                    // message and a price of "0".
                    if (e.DisplayText[0] == ',')
                    {   // if number writed in format: ",13" change to "0,13"
                        e.DisplayText = "0" + e.DisplayText;
                    }
                    if (e.DisplayText[e.DisplayText.Length - 1] == ',')
                    {   // if number writed in format: "13," change to "13,0"
                        e.DisplayText += "0";
                    }

                    //This code makes inserted number to Money format number
                    decimal.Parse(e.DisplayText);
                    // The decimal.Parse call above throws for text that is not a number, which
                    // also leads to the catch. From here the text is cut, not rounded: "12,345"
                    // has its comma at 2 and 6-2=4>2, so it becomes "12,34", while "12,5" gives
                    // 4-2=2 and stays "12,5".
                    int startOfDecimal = e.DisplayText.IndexOf(",");
                    //if comma in price
                    if (startOfDecimal != -1)
                    {
                        //if after comma have 2 or more symbols then cut to 2
                        if (e.DisplayText.Length - startOfDecimal > 2)
                        {
                            e.DisplayText = e.DisplayText.Substring(0, startOfDecimal + 3);
                        }
                        else //else keep one symbol after comma
                        {
                            e.DisplayText = e.DisplayText.Substring(0, startOfDecimal + 2);
                        }
                    }
                    // Case-insensitive comparison. The new text is stored first, so a handler
                    // reading the sub item sees the new price.
                    if (String.Compare(e.DisplayText, oldPrice, true) != 0)
                    {
                        e.Item.SubItems[1].Text = e.DisplayText;
                        OnChangePrice(new PriceDescriptionEventArgs(e.Item.Index));
                    }
                }
                catch
                {
                    // The "0" set here is written into the cell by EndEditing, and ChangePrice is
                    // not raised for it.
                    MessageBox.Show("Price field is not in correct format. Only numbers allowed!", "Error is occure in input field");
                    e.DisplayText = "0";
                }
            }
            // calls when user changed description
            if (e.SubItem == 6)
            {
                // Description edits raise the event only when the text differs ignoring case. The
                // new text is stored first.
                if (String.Compare(e.DisplayText, oldDescription, true) != 0)
                {
                    e.Item.SubItems[6].Text = e.DisplayText;
                    OnChangeDescription(new PriceDescriptionEventArgs(e.Item.Index));
                }
            }
        }

        // return order of columns
        public int[] GetColumnOrder()
        {
            // Entry i gets the index of the column shown at position i.
            int[] order = new int[Columns.Count];
            // Maps display position to column index: if Price is dragged to the front, order[0] is
            // 1 and order[1] is 0.
            foreach (ColumnHeader c in Columns)
                order[c.DisplayIndex] = c.Index;
            return order;
        }

        /// <summary>
        /// Walks the columns in display order from the row's left edge, adding each width until x
        /// falls inside one, and returns that column's index rather than its position. With the row
        /// starting at 0 and widths 26 and 36, x=40 misses No (40 is not below 26) and lands in
        /// Price (below 62), so the result is 1. Returns -1 when no row is under the point or x
        /// lies beyond the last column.
        /// </summary>
        public int GetSubItemAt(int x, int y, out ListViewItem item)
        {
            item = this.GetItemAt(x, y);
            if (item != null)
            {
                int x1 = 0;
                Rectangle r;
                int[] order = this.GetColumnOrder();
                r = item.GetBounds(ItemBoundsPortion.Entire);
                x1 = r.Left;

                for (int i = 0; i < order.Length; i++)
                {
                    ColumnHeader c = Columns[order[i]];
                    if (x < x1 + c.Width)
                    {
                        return c.Index;
                    }
                    x1 += c.Width;
                }
            }
            return -1;
        }

        public Rectangle GetSubItemBounds(ListViewItem Item, int SubItem)
        {
            // Adds up the widths of the columns displayed before the target column, starting from
            // the row's left edge. With the default order, sub item 1 starts 26 pixels right of
            // the row's left edge and is 36 wide. The rectangle's height is the row's height.
            int[] order = GetColumnOrder();
            Rectangle r = Rectangle.Empty;
            if (SubItem >= order.Length)
                throw new IndexOutOfRangeException("SubItem " + SubItem + " out of range");
            if (Item == null)
                throw new ArgumentNullException("Item");
            // Retrieve the bounds of the entire ListViewItem.
            Rectangle lviBounds = Item.GetBounds(ItemBoundsPortion.Entire);
            int subItemX = lviBounds.Left;

            // Calculate the bounds as specified by the index of the subitem that was specified. 
            ColumnHeader col;
            int i;
            for (i = 0; i < order.Length; i++)
            {
                col = Columns[order[i]];
                if (col.Index == SubItem)
                    break;
                subItemX += col.Width;
            }

            r = new Rectangle(subItemX, lviBounds.Top, Columns[order[i]].Width, lviBounds.Height);

            return r;
        }

        /// <summary>
        /// Raised first in StartEditing, before the editor is positioned.
        /// </summary>
        protected void OnSubItemBeginEditing(SubItemEventArgs e)
        {
            if (SubItemBeginEditing != null)
                SubItemBeginEditing(this, e);
        }

        protected void OnSubItemEndEditing(SubItemEndEditingEventArgs e)
        {
            if (SubItemEndEditing != null)
                SubItemEndEditing(this, e);
        }
        protected void OnSubItemClicked(SubItemEventArgs e)
        {
            if (SubItemClicked != null)
                SubItemClicked(this, e);
        }

        // declaring objects which you needed
        private Control _editingControl;
        private ListViewItem _editItem;
        private int _editSubItem;

        /// <summary>
        /// The bounds of the cell, relative to the list, are clipped to the visible width of the
        /// list. They are then moved into the coordinates of the editor's parent, using the list's
        /// location and the screen origins of both parents; this requires both the list and the
        /// editor to have a parent. The editor is then filled with the cell text, shown and
        /// focused. The edit state saved at the end is what EndEditing and the price key filter
        /// read.
        /// </summary>
        public void StartEditing(Control c, ListViewItem Item, int SubItem)
        {
            OnSubItemBeginEditing(new SubItemEventArgs(Item, SubItem));

            Rectangle ItemBounds = GetSubItemBounds(Item, SubItem);
            // A cell scrolled partly off the left edge is trimmed: X=-10 with width 36 becomes X=0
            // with width 26.
            if (ItemBounds.X < 0) // reduce the width of the bounds by the amount it's off to the left
            {
                ItemBounds.Width += ItemBounds.X;
                ItemBounds.X = 0;
            }
            if (ItemBounds.X + ItemBounds.Width > this.Width) // reduce the width of the bounds such that it fits into the ListView
                ItemBounds.Width = this.Width - ItemBounds.Left;
            // Adjust the location of the selection rectangle to account for the left Margin of the ListView control
            ItemBounds.Offset(this.Left, this.Top);

            // Retrieve the Top and Left coordinates of the Parent and the ListView
            Point lvClient = new Point(0, 0);
            Point parentClient = this.Parent.PointToScreen(lvClient);
            Point ctrlClient = c.Parent.PointToScreen(lvClient);

            // Calculate the difference
            ItemBounds.Offset(parentClient.X - ctrlClient.X, parentClient.Y - ctrlClient.Y);

            c.Bounds = ItemBounds;
            c.Text = Item.SubItems[SubItem].Text;
            c.Visible = true;

            c.BringToFront();
            c.Focus();

            _editingControl = c;
            // These handlers are added at each start and removed in EndEditing, so each edit has
            // exactly one pair attached.
            _editingControl.Leave += new EventHandler(_editControl_Leave);
            _editingControl.KeyPress += new KeyPressEventHandler(_editControl_KeyPress);
            _editItem = Item;
            _editSubItem = SubItem;
        }

        private void _editControl_Leave(object sender, EventArgs e)
        {
            EndEditing(true);
        }

        /// <summary>
        /// Escape discards the edit and Enter keeps it; any other key is left to the text box.
        /// </summary>
        private void _editControl_KeyPress(object sender, KeyPressEventArgs e)
        {
            switch (e.KeyChar)
            {
                case (char)27:	// Escape
                    EndEditing(false);
                    break;
                case (char)13:	// Enter
                    EndEditing(true);
                    break;
            }
        }

        public void EndEditing(bool AcceptChanges)
        {
            // The guard makes extra calls harmless, for example a scroll message arriving after
            // the edit has already ended.
            if (_editingControl == null)
                return;
            // fire the end editing event
            SubItemEndEditingEventArgs et = new SubItemEndEditingEventArgs(_editItem, _editSubItem,
                           AcceptChanges ? _editingControl.Text : _editItem.SubItems[_editSubItem].Text, !AcceptChanges);
            // Handlers may replace DisplayText, and the next line writes whatever it holds at this
            // point into the cell. Cancel is true when the edit was discarded.
            OnSubItemEndEditing(et);
            _editItem.SubItems[_editSubItem].Text = et.DisplayText;

            // The Leave handler is removed before the editor is hidden, so a Leave raised by
            // hiding it does not call EndEditing again.
            _editingControl.Leave -= new EventHandler(_editControl_Leave);
            _editingControl.KeyPress -= new KeyPressEventHandler(_editControl_KeyPress);
            _editingControl.Visible = false;
            _editingControl = null;
            _editItem = null;
            // Setting -1 turns off the price key filter until the next edit begins.
            _editSubItem = -1;
        }
    }
}
