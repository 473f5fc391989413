// Stand-in for BandObjectLib, the desk-band library through which Windows Explorer hosts a band.
// Explorer is not on this machine: SetSite plays Explorer's site hand-over, no more.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BandObjectLib
{
	public enum BandObjectStyle { Vertical = 1 }

	[AttributeUsage(AttributeTargets.Class)]
	public class BandObjectAttribute : Attribute
	{
		public BandObjectAttribute(string name, BandObjectStyle style) { Name = name; Style = style; }
		public string Name;
		public BandObjectStyle Style;
		public string HelpText;
	}

	public class BandObject : UserControl
	{
		public string Title { get; set; }
		public Size MinSize { get; set; }

		/// <summary>A site attaches the band (OnExplorerAttached); null detaches it (OnExplorerDetaching).</summary>
		public void SetSite(object site)
		{
			if (site != null)
				OnExplorerAttached(EventArgs.Empty);
			else
				OnExplorerDetaching(EventArgs.Empty);
		}

		protected virtual void OnExplorerAttached(EventArgs ea) { }
		protected virtual void OnExplorerDetaching(EventArgs ea) { }
	}
}
