using System.Drawing;
using System.IO;
using ChannelsAndFeeds;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class PublishScreenTests
	{
		static readonly string WebServer = Path.Combine(new FilesAndPaths().installedDirectory, "WebServer");

		static string Page(string name)
		{
			return Path.Combine(WebServer, name);
		}

		/// <summary>The c-p[Screen] tab as the band builds it from the default settings, with its pages cleared.</summary>
		static Feed_PublishScreen Tab()
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Feed_PublishScreen feed = new Channel_PublishScreen(ref xml).feed_PublishScreen;
			// Old pages are deleted, so each wait below sees only newly written files.
			foreach (string name in new[] { "Screen.gif", "Screen.jpg", "Screen.html", "Screen.wml" })
				File.Delete(Page(name));
			return feed;
		}

		[Fact]
		public void CaptureGivesThePageAndTheMobilePageOfTheSetSizes()
		{
			Feed_PublishScreen feed = Tab();
			// The lowest refresh, so a capture comes within the wait.
			feed.numericUpDownRefresh.Value = 1;
			feed.checkBoxEnableDisableNormal.Checked = true;
			feed.checkBoxEnableDisableMobile.Checked = true;
			try
			{
				Assert.True(Ui.Pump(() => File.Exists(Page("Screen.wml"))));
				using (Image normal = Image.FromFile(Page("Screen.gif")))
					Assert.Equal(new Size(800, 600), normal.Size);
				using (Image mobile = Image.FromFile(Page("Screen.jpg")))
					Assert.Equal(new Size(100, 80), mobile.Size);
				Assert.Contains("<img src=\"Screen.gif\"", File.ReadAllText(Page("Screen.html")));
				Assert.Contains("<img src=\"Screen.jpg\"", File.ReadAllText(Page("Screen.wml")));
			}
			finally
			{
				// Turning normal off stops the capturing started here.
				feed.checkBoxEnableDisableNormal.Checked = false;
			}
		}

		[Fact]
		public void NormalOffStopsCapturingDeletesThePageAndDisablesMobile()
		{
			Feed_PublishScreen feed = Tab();
			feed.numericUpDownRefresh.Value = 1;
			feed.checkBoxEnableDisableNormal.Checked = true;
			// The band calls the handler again once every tab exists.
			feed.checkBoxEnableDisableNormal_CheckedChanged(null, null);
			Assert.True(Ui.Pump(() => File.Exists(Page("Screen.html"))));

			feed.checkBoxEnableDisableNormal.Checked = false;
			// The gif is deleted after capturing is off; its absence 1.5 s later shows no further
			// capture ran.
			File.Delete(Page("Screen.gif"));
			Ui.Pump(() => false, 1500);
			Assert.False(File.Exists(Page("Screen.html")));
			Assert.False(File.Exists(Page("Screen.gif")));
			// The mobile page depends on the normal one, so its box is disabled along with it.
			Assert.False(feed.checkBoxEnableDisableMobile.Enabled);
		}

		[Fact]
		public void MobileOffDeletesTheMobilePage()
		{
			Feed_PublishScreen feed = Tab();
			feed.checkBoxEnableDisableMobile.Checked = true;
			File.WriteAllText(Page("Screen.wml"), "<wml/>");
			feed.checkBoxEnableDisableMobile.Checked = false;
			Assert.False(File.Exists(Page("Screen.wml")));
		}
	}
}
