// The start: plays Windows Explorer's part for the band, and no more. It puts the band in a
// window, hands it the window as its site (settings loaded, tabs built) and takes the site away
// when the window closes (settings saved).
using System;
using System.Drawing;
using System.Windows.Forms;
using ChannelsAndFeeds;

static class Program
{
	[STAThread]
	static void Main()
	{
		MainChannelsAndFeeds band = new MainChannelsAndFeeds();
		band.Dock = DockStyle.Fill;
		Form window = new Form();
		window.Text = band.Title;
		window.ClientSize = new Size(900, 650);
		window.Controls.Add(band);
		band.SetSite(window);
		window.FormClosed += delegate { band.SetSite(null); };
		Application.Run(window);
	}
}
