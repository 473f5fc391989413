using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class StartTests
	{
		static readonly string settings = new FilesAndPaths().fileXmlSettings;
		/// <summary>
		/// The order the band builds its tabs in; the context menu lists the same names.
		/// </summary>
		static readonly string[] allTabs = { "c[Rss] #1", "c[Picture] #1", "c-p[Rss]", "c-p[Picture]", "c-p[Files]", "c-p[Screen]", "c[MyRss]", "Settings" };

		// Attaches a band in a shown window as the host does; returns its tab strip.
		static TabControl Attach(Form window, MainChannelsAndFeeds band, out string[] messages)
		{
			window.Controls.Add(band);
			messages = Ui.ClosingMessageBoxes(() => band.SetSite(window)).ToArray();
			window.Show();
			return (TabControl)band.Controls[0];
		}

		[Fact]
		public void WithoutSettingsTheBandWritesTheDefaultsBuildsEveryTabAndSavesOnDetach()
		{
			File.Delete(settings);
			using (Form window = new Form())
			{
				MainChannelsAndFeeds band = new MainChannelsAndFeeds();
				string[] messages;
				TabControl tabs = Attach(window, band, out messages);
				Assert.Equal(allTabs, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
				Assert.Equal(allTabs, tabs.ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
				Assert.Equal(8, tabs.ImageList.Images.Count);
				tabs.ContextMenu.MenuItems[6].PerformClick();
				Assert.Equal("c[MyRss]", tabs.SelectedTab.Text);

				XmlSerialization written = new XmlSerialization();
				written.LoadSettingsIntoValues(settings);
				Assert.Equal("Yahoo", written.xmlSettings.ChannelsRss[0].Items[0].Title);
				Assert.Equal(60, written.xmlSettings.ChannelsPicture[0].Items[0].Refresh);

				((Channel_Rss)tabs.TabPages[0]).items[0].textBoxTitle.Text = "Changed";
				((Channel_Rss)tabs.TabPages[0]).buttonSaveNewValuesInSettingsXml_Click(null, null);
				// Deleting the file first shows that the detach below writes it anew.
				File.Delete(settings);
				band.SetSite(null);
				written.LoadSettingsIntoValues(settings);
				Assert.Equal("Changed", written.xmlSettings.ChannelsRss[0].Items[0].Title);
			}
		}

		[Fact]
		public void ChannelCountsThatTheSettingsDoNotHoldGiveTheDefaultTabsOnce()
		{
			new XmlSerialization().LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(settings);
			string defaults = File.ReadAllText(settings);
			foreach (string kind in new[] { "Rss", "Picture" })
			{
				// A count of 2 while only one channel of that kind is stored must still give one
				// default tab per kind, not two.
				File.WriteAllText(settings, defaults.Replace("<" + kind + ">1</" + kind + ">", "<" + kind + ">2</" + kind + ">"));
				using (Form window = new Form())
				{
					string[] messages;
					TabControl tabs = Attach(window, new MainChannelsAndFeeds(), out messages);
					Assert.Equal(allTabs, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
				}
			}
		}

		[Fact]
		public void SettingsThatAreNotXmlAreReportedAndReplacedWithTheDefaults()
		{
			File.WriteAllText(settings, "not xml");
			using (Form window = new Form())
			{
				string[] messages;
				TabControl tabs = Attach(window, new MainChannelsAndFeeds(), out messages);
				// The load error is reported in a message box.
				Assert.Contains(messages, m => m.Contains("Can't load 'Settings.xml' file"));
				Assert.Equal(allTabs, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
			}
			// The unreadable file is replaced with the default XML.
			Assert.StartsWith("<?xml", File.ReadAllText(settings));
		}
	}
}
