/*
 * Builds the Settings tab around one Feed_Settings panel, passing it references to every channel
 * page, the tab control and this page itself. The web-server checkbox is initialised from the
 * stored setting and falls back to unchecked when the text is not a boolean. The page width
 * follows the panel.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;

namespace ChannelsAndFeeds
{
	public class Channel_Settings : TabPage
	{
		private Feed_Settings feed_Settings;
		
		private System.ComponentModel.Container components = null;
		
		public Channel_Settings(ref XmlSerialization xmlSerialization, ref Channel_Rss[] channel_Rss, ref Channel_Picture[] channel_Picture, ref Channel_PublishRss channel_PublishRss, ref Channel_PublishPicture channel_PublishPicture, ref Channel_PublishFiles channel_PublishFiles, ref Channel_PublishScreen channel_PublishScreen, ref Channel_MyRss channel_MyRss, ref TabControl tabControl)
		{
			InitializeComponent();
			SuspendLayout();
			
			// Shortcut to the stored settings used to initialise the checkbox below.
			FeedSettings feedSettings = xmlSerialization.xmlSettings.ChannelSettings.FeedSettings;
			
			feed_Settings = new Feed_Settings(ref xmlSerialization, ref channel_Rss, ref channel_Picture, ref channel_PublishRss, ref channel_PublishPicture, ref channel_PublishFiles, ref channel_PublishScreen, ref channel_MyRss, ref tabControl, this);
			
			feed_Settings.Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			
			try
			{
				feed_Settings.checkBoxTurnOnOffWebServer.Checked = Convert.ToBoolean(feedSettings.EnableDisableWebServer);
			}
			catch
			{
				feed_Settings.checkBoxTurnOnOffWebServer.Checked = false;
			}
			
			Controls.Add(feed_Settings);
			
			Width = feed_Settings.Width;
			
			ResumeLayout(false);
		}
		
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// ImageIndex 7 selects this tab's image from the owning TabControl's image list.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScroll = true;
			this.BackColor = SystemColors.Control;
			this.ImageIndex = 7;
			this.Text = "Settings";
			this.ToolTipText = "Channel[Settings]";
		}
	}
}
