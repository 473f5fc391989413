using System;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ChannelsAndFeeds;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class RssTests
	{
		const string Feed = "<?xml version=\"1.0\"?><rss version=\"2.0\"><channel><title>Local News</title><link>http://localhost/</link><category>Local</category>"
			+ "<description>News from here</description><pubDate>Mon, 01 Jan 2024 10:00:00 GMT</pubDate>"
			+ "<item><title>One</title><link>https://localhost/1</link><description>First story</description><pubDate>Mon, 01 Jan 2024 09:00:00 GMT</pubDate></item>"
			+ "<item><title>Two</title><link>https://localhost/2</link><description>Second story</description><pubDate>Mon, 01 Jan 2024 08:00:00 GMT</pubDate></item>"
			+ "<item><title>Three</title><link>https://localhost/3</link><description>Third story</description><pubDate>Mon, 01 Jan 2024 07:00:00 GMT</pubDate></item>"
			+ "</channel></rss>";

		/// <summary>
		/// Every test here enables the first feed of the first Rss channel, so all of them share
		/// this one cache file. A test that needs it present or absent sets that up itself.
		/// </summary>
		static readonly string cache = new FilesAndPaths().installedDirectory + "WebServer/ChannelRss-1_FeedRss-1";

		public RssTests()
		{
			// The band's other tabs make the WebServer folder when they are built.
			Directory.CreateDirectory(Path.GetDirectoryName(cache));
		}

		/// <summary>The page the band builds from the default settings, shown in a window; its one feed is enabled on url.</summary>
		static Feed_Rss Enable(string url, out Form window)
		{
			XmlSerialization xml = new XmlSerialization();
			// The defaults are written to a throwaway temp file rather than to Settings.xml.
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Channel_Rss page = new Channel_Rss(0, xml.xmlSettings.ChannelsRss[0].Items, ref xml);
			TabControl tabs = new TabControl();
			tabs.Dock = DockStyle.Fill;
			tabs.TabPages.Add(page);
			window = new Form();
			window.Controls.Add(tabs);
			window.Show();
			Feed_Rss feed = page.items[0];
			feed.textBoxUrl.Text = url;
			feed.checkBoxEnableDisable.Checked = true;
			// The refresh button is disabled while a download runs, so waiting for it to come back
			// waits out the first download.
			Assert.True(Ui.Pump(() => feed.buttonRefresh.Enabled));
			return feed;
		}

		static Color Marker(Feed_Rss feed)
		{
			return feed.Controls.Find("labelError", true)[0].BackColor;
		}

		[Fact]
		public void EnabledFeedIsDownloadedCachedAndShown()
		{
			using (TestHttpServer server = new TestHttpServer())
			{
				server.Files["feed.xml"] = Encoding.ASCII.GetBytes(Feed);
				Form window;
				Feed_Rss feed = Enable(server.Url + "feed.xml", out window);
				Assert.Equal("Local News", feed.textBoxTitle.Text);
				Assert.Equal("Local", feed.textBoxCategory.Text);
				// The description box joins the channel description and link as "description, [
				// link ]".
				Assert.Equal("News from here, [ http://localhost/ ]", feed.textBoxDescription.Text);
				Assert.Equal("Mon, 01 Jan 2024 10:00:00 GMT", feed.textBoxDate.Text);
				Assert.Equal(3, feed.treeView.Nodes.Count);
				TreeNode two = feed.treeView.Nodes[1];
				Assert.Equal("Two", two.Text);
				// Each item node holds three children in this order: description, link, date.
				Assert.Equal(new[] { "Second story", "https://localhost/2", "Mon, 01 Jan 2024 08:00:00 GMT" },
					new[] { two.Nodes[0].Text, two.Nodes[1].Text, two.Nodes[2].Text });
				Assert.Contains("<title>Two</title>", File.ReadAllText(cache));
				Assert.NotEqual(Color.Red, Marker(feed));

				// Refresh downloads again on the worker thread and shows the served file as it is now.
				server.Files["feed.xml"] = Encoding.ASCII.GetBytes(Feed.Substring(0, Feed.IndexOf("<item><title>Three")) + "</channel></rss>");
				feed.buttonRefresh.PerformClick();
				Assert.False(feed.buttonRefresh.Enabled);
				Assert.True(Ui.Pump(() => feed.buttonRefresh.Enabled));
				Assert.Equal(2, feed.treeView.Nodes.Count);
				Assert.DoesNotContain("<title>Three</title>", File.ReadAllText(cache));
				window.Close();
			}
		}

		[Fact]
		public void NonAsciiLettersAreCachedAndShownAndADoubleClickWithNoNodeSelectedDoesNothing()
		{
			using (TestHttpServer server = new TestHttpServer())
			{
				server.Files["feed.xml"] = Encoding.UTF8.GetBytes(Feed.Replace("Local News", "Café Zürich"));
				Form window;
				Feed_Rss feed = Enable(server.Url + "feed.xml", out window);
				Assert.Equal("Café Zürich", feed.textBoxTitle.Text);
				Assert.Contains("<title>Café Zürich</title>", File.ReadAllText(cache));

				feed.treeView.SelectedNode = null;
				// With nothing selected, the double-click handler must return without throwing.
				// OnDoubleClick is protected, hence the reflection call.
				typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(feed.treeView, new object[] { EventArgs.Empty });
				window.Close();
			}
		}

		[Fact]
		public void FailedDownloadShowsTheCachedCopyInYellow()
		{
			// missing.xml is never put in server.Files, so the download fails and only this cache
			// is left to show.
			File.WriteAllText(cache, Feed);
			using (TestHttpServer server = new TestHttpServer())
			{
				Form window;
				Feed_Rss feed = Enable(server.Url + "missing.xml", out window);
				Assert.Equal(Color.Yellow, Marker(feed));
				Assert.Equal(3, feed.treeView.Nodes.Count);
				window.Close();
			}
		}

		[Fact]
		public void FailedDownloadWithoutCacheIsRed()
		{
			// Earlier tests may leave the shared cache file behind.
			File.Delete(cache);
			using (TestHttpServer server = new TestHttpServer())
			{
				Form window;
				Feed_Rss feed = Enable(server.Url + "missing.xml", out window);
				Assert.Equal(Color.Red, Marker(feed));
				Assert.Empty(feed.treeView.Nodes);
				window.Close();
			}
		}

		[Fact]
		public void SavedFeedComesBackFromSettingsXml()
		{
			XmlSerialization xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Channel_Rss page = new Channel_Rss(0, xml.xmlSettings.ChannelsRss[0].Items, ref xml);
			page.items[0].textBoxUrl.Text = "https://localhost/feed.xml";
			page.items[0].textBoxTitle.Text = "Mine";
			page.items[0].checkBoxExpandAll.Checked = true;
			page.items[0].numericUpDownRefresh.Value = 30;
			// The handler is called directly with null sender and args. It writes the real
			// Settings.xml, which is the file loaded below.
			page.buttonSaveNewValuesInSettingsXml_Click(null, null);

			XmlSerialization loaded = new XmlSerialization();
			loaded.LoadSettingsIntoValues(new FilesAndPaths().fileXmlSettings);
			Feed_Rss feed = new Channel_Rss(0, loaded.xmlSettings.ChannelsRss[0].Items, ref loaded).items[0];
			Assert.Equal("https://localhost/feed.xml", feed.textBoxUrl.Text);
			Assert.Equal("Mine", feed.textBoxTitle.Text);
			Assert.True(feed.checkBoxExpandAll.Checked);
			Assert.Equal(30, feed.numericUpDownRefresh.Value);
		}
	}
}
