using System.IO;
using System.Linq;
using System.Net;
using System.Windows.Forms;
using ChannelsAndFeeds;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class SettingsTests
	{
		static readonly FilesAndPaths paths = new FilesAndPaths();

		// The band as the host starts it (from the Settings.xml beside the dll, in a shown window),
		// on its Settings tab.
		static MainChannelsAndFeeds Start(Form window)
		{
			MainChannelsAndFeeds band = new MainChannelsAndFeeds();
			window.Controls.Add(band);
			band.SetSite(window);
			window.Show();
			TabControl tabs = (TabControl)band.Controls[0];
			tabs.SelectedIndex = tabs.TabCount - 1;
			return band;
		}

		static XmlSerialization Defaults()
		{
			var xml = new XmlSerialization();
			// Writes the defaults over the real Settings.xml, so each test starts from the same
			// saved state.
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(paths.fileXmlSettings);
			return xml;
		}

		static XmlSettings Saved()
		{
			var xml = new XmlSerialization();
			xml.LoadSettingsIntoValues(paths.fileXmlSettings);
			return xml.xmlSettings;
		}

		static T Find<T>(Control band, string name) where T : Control
		{
			return (T)band.Controls.Find(name, true)[0];
		}

		[Fact]
		public void ABandStartedWithTheWebServerOnServesTheWebServerFolderUntilTurnedOff()
		{
			var xml = Defaults();
			xml.xmlSettings.ChannelSettings.FeedSettings.EnableDisableWebServer = "true";
			xml.SaveSettingsFromValues(paths.fileXmlSettings);
			Directory.CreateDirectory(paths.installedDirectory + "WebServer");
			File.WriteAllText(Path.Combine(paths.installedDirectory + "WebServer", "Page.html"), "<html>shared</html>");
			using (Form window = new Form())
			{
				MainChannelsAndFeeds band = Start(window);
				// With no proxy, requests to localhost reach the band's server directly.
				WebClient client = new WebClient { Proxy = null };
				Assert.Equal("<html>shared</html>", client.DownloadString("http://localhost/Page.html"));
				Assert.Equal("text/html", client.ResponseHeaders["Content-Type"]);
				WebException missing = Assert.Throws<WebException>(() => client.DownloadString("http://localhost/Missing.html"));
				Assert.Equal(HttpStatusCode.NotFound, ((HttpWebResponse)missing.Response).StatusCode);

				// Unchecking stops the server and saves the setting at once, as the bool text
				// "False".
				Find<CheckBox>(band, "checkBoxTurnOnOffWebServer").Checked = false;
				Assert.Throws<WebException>(() => new WebClient { Proxy = null }.DownloadString("http://localhost/Page.html"));
				Assert.Equal("False", Saved().ChannelSettings.FeedSettings.EnableDisableWebServer);
			}
		}

		[Fact]
		public void AddingAndRemovingAFeedKeepsThePageAndTheSettingsInStep()
		{
			Defaults();
			using (Form window = new Form())
			{
				MainChannelsAndFeeds band = Start(window);
				TabControl tabs = (TabControl)band.Controls[0];
				Find<ComboBox>(band, "comboBoxChannel").SelectedIndex = 0;
				Find<Button>(band, "buttonAddFeed").PerformClick();
				Channel_Rss page = band.channel_Rss[0];
				// The page in channel_Rss and the first tab must be the same object after a feed
				// is added.
				Assert.Same(page, tabs.TabPages[0]);
				Assert.Equal("Feed[Rss] #2", page.items[1].groupBox.Text);
				page.items[1].textBoxTitle.Text = "Second";
				page.buttonSaveNewValuesInSettingsXml_Click(null, null);
				Assert.Equal(new[] { "Yahoo", "Second" }, Saved().ChannelsRss[0].Items.Select(i => i.Title));

				ComboBox feeds = Find<ComboBox>(band, "comboBoxFeed");
				feeds.SelectedIndex = 0;
				// Removing the first feed renumbers the rest and saves them without the Save
				// button.
				Find<Button>(band, "buttonRemoveFeed").PerformClick();
				page = band.channel_Rss[0];
				Assert.Same(page, tabs.TabPages[0]);
				Assert.Equal("Feed[Rss] #1", page.items.Single().Name);
				Assert.Equal("Second", page.items[0].textBoxTitle.Text);
				Assert.Equal(new[] { "Second" }, Saved().ChannelsRss[0].Items.Select(i => i.Title));

				// The last feed of a channel stays.
				feeds.SelectedIndex = 0;
				Find<Button>(band, "buttonRemoveFeed").PerformClick();
				Assert.Single(band.channel_Rss[0].items);
			}
		}

		[Fact]
		public void ANewChannelSurvivesASaveAndLoad()
		{
			Defaults();
			using (Form window = new Form())
			{
				MainChannelsAndFeeds band = Start(window);
				Find<Button>(band, "buttonAddChannelPicture").PerformClick();
				ComboBox channels = Find<ComboBox>(band, "comboBoxChannel");
				// The added channel takes the next number of its kind.
				channels.SelectedIndex = channels.Items.IndexOf("c[Picture] #2");
				Find<Button>(band, "buttonAddFeed").PerformClick();
				Assert.Contains("c[Picture] #2", ((TabControl)band.Controls[0]).ContextMenu.MenuItems.Cast<MenuItem>().Select(m => m.Text));
				// Detaching saves the new channel, which the second band then loads.
				band.SetSite(null);
			}
			using (Form window = new Form())
			{
				TabControl tabs = (TabControl)Start(window).Controls[0];
				// Index 2 comes after the first Rss and Picture channels.
				Assert.Equal("c[Picture] #2", tabs.TabPages[2].Text);
				Assert.Equal(2, ((Channel_Picture)tabs.TabPages[2]).items.Length);
			}
		}
	}
}
