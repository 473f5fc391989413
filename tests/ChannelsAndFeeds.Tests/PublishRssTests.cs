using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class PublishRssTests
	{
		static T Find<T>(Control page, string name) where T : Control
		{
			return (T)page.Controls.Find(name, true)[0];
		}

		static string[] Titles(string rssFile)
		{
			XmlDocument rss = new XmlDocument();
			rss.Load(rssFile);
			return rss.SelectNodes("/rss/channel/item/title").Cast<XmlNode>().Select(n => n.InnerText).ToArray();
		}

		[Fact]
		public void MonitoredFeedsArePublishedAsRssAndWmlAndADeletedRowLeavesThem()
		{
			FilesAndPaths paths = new FilesAndPaths();
			XmlSerialization xml = new XmlSerialization();
			// The band reads the shared settings file, so the defaults are written there.
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(paths.fileXmlSettings);
			// "Café" checks that non-ASCII text reaches both pages; the wml is read back as
			// ISO-8859-1.
			xml.xmlSettings.ChannelMyRss.FeedMyRss.Items = new[] { new ChannelItemMyRss { Title = "Café", Link = "http://localhost/mine", Description = "My own", Items = new FeedItemMyRss[0] } };
			xml.SaveSettingsFromValues(paths.fileXmlSettings);
			string rssXml = paths.installedDirectory + "WebServer/Rss.xml";
			using (Form window = new Form())
			{
				MainChannelsAndFeeds band = new MainChannelsAndFeeds();
				window.Controls.Add(band);
				band.SetSite(window);
				window.Show();
				TabControl tabs = (TabControl)band.Controls[0];
				tabs.SelectedIndex = 2;
				Control page = tabs.TabPages[2];
				Find<Button>(page, "buttonLoadMonitoringFeeds").PerformClick();
				ListView rows = Find<ListView>(page, "listViewNormal");
				// One row per monitored feed, in this order; the MyRss row is the feed set just
				// above.
				Assert.Equal(new[] { "c[Rss] #1", "c[Picture] #1", "c-p[Screen]", "c[MyRss]" }, rows.Items.Cast<ListViewItem>().Select(r => r.SubItems[1].Text));

				Find<CheckBox>(page, "checkBoxEnableDisableNormal").Checked = true;
				Find<CheckBox>(page, "checkBoxEnableDisableMobile").Checked = true;
				Assert.Equal(new[] { "Yahoo", "Web Camera - OceanCity", "Screen", "Café" }, Titles(rssXml));
				string wml = File.ReadAllText(paths.installedDirectory + "WebServer/Rss.wml", Encoding.GetEncoding("ISO-8859-1"));
				Assert.Contains("Web Camera - OceanCity", wml);
				Assert.Contains("Café", wml);

				rows.Items[1].Selected = true;
				// Deleting row 1 removes its picture item from Rss.xml and renumbers the rows
				// below.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(rows, new object[] { new KeyEventArgs(Keys.Delete) });
				Assert.Equal(new[] { "Yahoo", "Screen", "Café" }, Titles(rssXml));
				Assert.Equal("2", rows.Items[1].Text);

				Find<CheckBox>(page, "checkBoxEnableDisableNormal").Checked = false;
				// Turning the normal page off deletes Rss.xml.
				Assert.False(File.Exists(rssXml));
			}
		}
	}
}
