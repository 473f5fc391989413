/*
 * Event data that carries a single integer index to its handlers.
 */
using System;

namespace ExtendedControls
{
	public class PriceDescriptionEventArgs : EventArgs
	{
		public int index = 0;

		public PriceDescriptionEventArgs(int index)
		{
			this.index = index;
		}
	}
}
