/*
 * Declares three event delegate signatures pairing a sender with argument types for sub-item
 * editing, sub-item events and price-description changes.
 */
using System.Windows.Forms;
using System.Security;
using System.Security.Permissions;



namespace ExtendedControls 
{
	public delegate void SubItemEndEditingEventHandler(object sender, SubItemEndEditingEventArgs e);
	public delegate void SubItemEventHandler(object sender, SubItemEventArgs e);
	public delegate void ChangePriceDescriptionEventHandler(object sender, PriceDescriptionEventArgs e);
	

}
