using System;
using System.IO;
using System.Net;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// The general settings: the web server that shares the WebServer folder on port 80, and
	/// adding and removing feeds and channels of the RSS and Picture tabs.
	/// </summary>
	public class Feed_Settings : System.Windows.Forms.UserControl
	{
		XmlSerialization xmlSerialize;
		FilesAndPaths getPaths;
		Channel_Rss[] channel_Rss;
		Channel_Picture[] channel_Picture;
		TabControl tabControl;
		Channel_Settings channel_Settings;
		HttpListener httpListener;
		private System.Windows.Forms.ToolTip toolTip;
		private System.Windows.Forms.GroupBox groupBox;
		public System.Windows.Forms.CheckBox checkBoxTurnOnOffWebServer;
		private System.Windows.Forms.ComboBox comboBoxChannel;
		private System.Windows.Forms.Button buttonAddFeed;
		private System.Windows.Forms.ComboBox comboBoxFeed;
		private System.Windows.Forms.Button buttonRemoveFeed;
		private System.Windows.Forms.Button buttonAddChannelRss;
		private System.Windows.Forms.Button buttonAddChannelPicture;
		private System.ComponentModel.IContainer components;
/*-------------------------------------------------------------------------*/
		public Feed_Settings(ref XmlSerialization xmlSerialize, ref Channel_Rss[] channel_Rss, ref Channel_Picture[] channel_Picture, ref Channel_PublishRss channel_PublishRss, ref Channel_PublishPicture channel_PublishPicture, ref Channel_PublishFiles channel_PublishFiles, ref Channel_PublishScreen channel_PublishScreen, ref Channel_MyRss channel_MyRss, ref TabControl tabControl, Channel_Settings channel_Settings)
		{
			InitializeComponent();
			this.xmlSerialize = xmlSerialize;
			this.getPaths = new FilesAndPaths();
			this.channel_Rss = channel_Rss;
			this.channel_Picture = channel_Picture;
			this.tabControl = tabControl;
			this.channel_Settings = channel_Settings;
			// The fill reads the channel arrays, so it must run after they are set.
			this.comboBoxChannel_Fill();
		}
/*-------------------------------------------------------------------------*/
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
				if (this.httpListener != null)
				{
					// Closing the listener also ends its serving thread.
					this.httpListener.Close();
				}
			}
			base.Dispose(disposing);
		}
		#region Component Designer generated code
/*-------------------------------------------------------------------------*/
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.checkBoxTurnOnOffWebServer = new System.Windows.Forms.CheckBox();
			this.comboBoxChannel = new System.Windows.Forms.ComboBox();
			this.buttonAddFeed = new System.Windows.Forms.Button();
			this.comboBoxFeed = new System.Windows.Forms.ComboBox();
			this.buttonRemoveFeed = new System.Windows.Forms.Button();
			this.buttonAddChannelRss = new System.Windows.Forms.Button();
			this.buttonAddChannelPicture = new System.Windows.Forms.Button();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.checkBoxTurnOnOffWebServer);
			this.groupBox.Controls.Add(this.comboBoxChannel);
			this.groupBox.Controls.Add(this.buttonAddFeed);
			this.groupBox.Controls.Add(this.comboBoxFeed);
			this.groupBox.Controls.Add(this.buttonRemoveFeed);
			this.groupBox.Controls.Add(this.buttonAddChannelRss);
			this.groupBox.Controls.Add(this.buttonAddChannelPicture);
			this.groupBox.Location = new System.Drawing.Point(7, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(152, 222);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed Settings";
			// 
			// checkBoxTurnOnOffWebServer
			// 
			this.checkBoxTurnOnOffWebServer.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxTurnOnOffWebServer.Location = new System.Drawing.Point(12, 17);
			this.checkBoxTurnOnOffWebServer.Name = "checkBoxTurnOnOffWebServer";
			this.checkBoxTurnOnOffWebServer.Size = new System.Drawing.Size(128, 16);
			this.checkBoxTurnOnOffWebServer.TabIndex = 0;
			this.checkBoxTurnOnOffWebServer.Text = "Web Server";
			this.toolTip.SetToolTip(this.checkBoxTurnOnOffWebServer, "Share the WebServer folder over http on port 80");
			this.checkBoxTurnOnOffWebServer.CheckedChanged += new System.EventHandler(this.checkBoxTurnOnOffWebServer_CheckedChanged);
			// 
			// comboBoxChannel
			// 
			this.comboBoxChannel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.comboBoxChannel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxChannel.Location = new System.Drawing.Point(12, 44);
			this.comboBoxChannel.Name = "comboBoxChannel";
			this.comboBoxChannel.Size = new System.Drawing.Size(128, 21);
			this.comboBoxChannel.TabIndex = 1;
			this.toolTip.SetToolTip(this.comboBoxChannel, "Choose a channel");
			this.comboBoxChannel.SelectedIndexChanged += new System.EventHandler(this.comboBoxChannel_SelectedIndexChanged);
			// 
			// buttonAddFeed
			// 
			this.buttonAddFeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAddFeed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddFeed.Location = new System.Drawing.Point(12, 70);
			this.buttonAddFeed.Name = "buttonAddFeed";
			this.buttonAddFeed.Size = new System.Drawing.Size(128, 24);
			this.buttonAddFeed.TabIndex = 2;
			this.buttonAddFeed.Text = "Add Feed";
			this.toolTip.SetToolTip(this.buttonAddFeed, "Add a new feed to the chosen channel");
			this.buttonAddFeed.Click += new System.EventHandler(this.buttonAddFeed_Click);
			// 
			// comboBoxFeed
			// 
			this.comboBoxFeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.comboBoxFeed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxFeed.Location = new System.Drawing.Point(12, 104);
			this.comboBoxFeed.Name = "comboBoxFeed";
			this.comboBoxFeed.Size = new System.Drawing.Size(128, 21);
			this.comboBoxFeed.TabIndex = 3;
			this.toolTip.SetToolTip(this.comboBoxFeed, "Choose a feed of the chosen channel");
			// 
			// buttonRemoveFeed
			// 
			this.buttonRemoveFeed.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonRemoveFeed.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRemoveFeed.Location = new System.Drawing.Point(12, 130);
			this.buttonRemoveFeed.Name = "buttonRemoveFeed";
			this.buttonRemoveFeed.Size = new System.Drawing.Size(128, 24);
			this.buttonRemoveFeed.TabIndex = 4;
			this.buttonRemoveFeed.Text = "Remove Feed";
			this.toolTip.SetToolTip(this.buttonRemoveFeed, "Remove the chosen feed (a channel keeps at least one)");
			this.buttonRemoveFeed.Click += new System.EventHandler(this.buttonRemoveFeed_Click);
			// 
			// buttonAddChannelRss
			// 
			this.buttonAddChannelRss.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAddChannelRss.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddChannelRss.Location = new System.Drawing.Point(12, 164);
			this.buttonAddChannelRss.Name = "buttonAddChannelRss";
			this.buttonAddChannelRss.Size = new System.Drawing.Size(128, 24);
			this.buttonAddChannelRss.TabIndex = 5;
			this.buttonAddChannelRss.Text = "Add Channel[Rss]";
			this.toolTip.SetToolTip(this.buttonAddChannelRss, "Add a new rss channel tab");
			this.buttonAddChannelRss.Click += new System.EventHandler(this.buttonAddChannelRss_Click);
			// 
			// buttonAddChannelPicture
			// 
			this.buttonAddChannelPicture.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAddChannelPicture.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddChannelPicture.Location = new System.Drawing.Point(12, 192);
			this.buttonAddChannelPicture.Name = "buttonAddChannelPicture";
			this.buttonAddChannelPicture.Size = new System.Drawing.Size(128, 24);
			this.buttonAddChannelPicture.TabIndex = 6;
			this.buttonAddChannelPicture.Text = "Add Channel[Picture]";
			this.toolTip.SetToolTip(this.buttonAddChannelPicture, "Add a new picture channel tab");
			this.buttonAddChannelPicture.Click += new System.EventHandler(this.buttonAddChannelPicture_Click);
			// 
			// Feed_Settings
			// 
			this.Controls.Add(this.groupBox);
			this.Name = "Feed_Settings";
			this.Size = new System.Drawing.Size(166, 238);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		#endregion
/*-------------------------------------------------------------------------*/
		public void checkBoxTurnOnOffWebServer_CheckedChanged(object sender, System.EventArgs e)
		{
			// Closing the old listener first keeps port 80 held by at most one listener. Closing
			// it makes GetContext throw in its thread, which ends that thread.
			if (this.httpListener != null)
			{
				this.httpListener.Close();
				this.httpListener = null;
			}
			if (this.checkBoxTurnOnOffWebServer.Checked)
			{
				try
				{
					this.httpListener = new HttpListener();
					this.httpListener.Prefixes.Add("http://*:80/");
					this.httpListener.Start();
					Thread thread = new Thread(new ParameterizedThreadStart(this.httpListener_Serve));
					// A background thread does not keep the process alive once the band closes.
					thread.IsBackground = true;
					// The thread gets this listener as its argument rather than reading the field,
					// so it keeps serving the same listener after the field is replaced or nulled.
					thread.Start(this.httpListener);
				}
				catch (Exception ex)
				{
					this.httpListener = null;
					MessageBox.Show(ex.Message, ex.Source);
					// This re-enters the handler with no listener, which saves False. The outer
					// call then saves the same value again.
					this.checkBoxTurnOnOffWebServer.Checked = false;
				}
			}
			this.xmlSerialize.xmlSettings.ChannelSettings.FeedSettings.EnableDisableWebServer = this.checkBoxTurnOnOffWebServer.Checked.ToString();
			this.xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// Answers every request until the listener is closed: the last part of the path names a
		/// file in the WebServer folder, which is sent with a content type by its extension.
		/// </summary>
		private void httpListener_Serve(object listener)
		{
			try
			{
				while (true)
				{
					HttpListenerContext context = ((HttpListener)listener).GetContext();
					string fileName = context.Request.Url.LocalPath;
					// Only the text after the last '/' or '\' is kept, so /a/b/page.html reads
					// WebServer\page.html and subfolders are never reached. A path ending in '/'
					// leaves an empty name, the read fails and the answer is 404.
					// installedDirectory must end with a separator, since "WebServer" is joined to
					// it directly.
					fileName = Path.Combine(getPaths.installedDirectory + "WebServer", fileName.Substring(fileName.LastIndexOfAny(new char[] {'/', '\\'}) + 1));
					try
					{
						// The whole file is read before any header is set, so a missing or
						// unreadable file falls to 404 with nothing written yet.
						byte[] data = File.ReadAllBytes(fileName);
						switch (Path.GetExtension(fileName).ToLower())
						{
							case ".html": case ".htm": context.Response.ContentType = "text/html"; break;
							case ".xml": context.Response.ContentType = "text/xml"; break;
							case ".wml": context.Response.ContentType = "text/vnd.wap.wml"; break;
							case ".jpg": case ".jpeg": case ".exif": context.Response.ContentType = "image/jpeg"; break;
							// ".png" gives "image/png".
							case ".gif": case ".png": case ".bmp": case ".tiff": context.Response.ContentType = "image/" + Path.GetExtension(fileName).ToLower().Substring(1); break;
							case ".ico": context.Response.ContentType = "image/x-icon"; break;
							// ".wmf" gives "image/x-wmf".
							case ".wmf": case ".emf": context.Response.ContentType = "image/x-" + Path.GetExtension(fileName).ToLower().Substring(1); break;
							default: context.Response.ContentType = "application/octet-stream"; break;
						}
						context.Response.ContentLength64 = data.Length;
						context.Response.OutputStream.Write(data, 0, data.Length);
					}
					catch
					{
						context.Response.StatusCode = 404;
					}
					context.Response.Close();
				}
			}
			catch
			{
				// The listener was closed: the web server is off.
			}
		}
/*-------------------------------------------------------------------------*/
		private void comboBoxChannel_Fill()
		{
			this.comboBoxChannel.Items.Clear();
			// Rss channels come first, then pictures. With 2 rss and 3 picture channels, item 3 is
			// channel_Picture[1].
			foreach (Channel_Rss aaa in this.channel_Rss)
			{
				this.comboBoxChannel.Items.Add(aaa.Text);
			}
			foreach (Channel_Picture qqq in this.channel_Picture)
			{
				this.comboBoxChannel.Items.Add(qqq.Text);
			}
			// After a refill no channel is chosen, so no feeds are listed.
			this.comboBoxFeed.Items.Clear();
		}
/*-------------------------------------------------------------------------*/
		private void comboBoxChannel_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			int index = this.comboBoxChannel.SelectedIndex;
			this.comboBoxFeed.Items.Clear();
			if (index >= 0)
			{
				foreach (Control feed in (index < this.channel_Rss.Length) ? (Control[])this.channel_Rss[index].items : this.channel_Picture[index - this.channel_Rss.Length].items)
				{
					this.comboBoxFeed.Items.Add(feed.Name);
				}
			}
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// Puts the rebuilt page of a channel in the old page's place on the tab strip.
		/// </summary>
		private void tabControl_ReplacePage(TabPage oldPage, TabPage newPage)
		{
			// Inserting before removing keeps the old page's index valid, so the new page takes
			// its exact position.
			this.tabControl.TabPages.Insert(this.tabControl.TabPages.IndexOf(oldPage), newPage);
			this.tabControl.TabPages.Remove(oldPage);
			oldPage.Dispose();
			this.tabControl.SelectedTab = this.channel_Settings;
			// Refills the feed list from the new page; the handler does not use its arguments.
			this.comboBoxChannel_SelectedIndexChanged(null, null);
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// The settings get one more entry for the channel, then the rebuilt page's own save
		/// writes every feed of the page into them and saves Settings.xml.
		/// </summary>
		private void buttonAddFeed_Click(object sender, System.EventArgs e)
		{
			int index = this.comboBoxChannel.SelectedIndex;
			if (index < 0)
			{
				return;
			}
			if (index < this.channel_Rss.Length)
			{
				ChannelRss channelRss = this.xmlSerialize.xmlSettings.ChannelsRss[index];
				Array.Resize(ref channelRss.Items, channelRss.Items.Length + 1);
				channelRss.Items[channelRss.Items.Length - 1] = new FeedRss();
				// Arguments run left to right: the first captures the old page, and the new page
				// is built from the old page's items before the slot is overwritten.
				this.tabControl_ReplacePage(this.channel_Rss[index], this.channel_Rss[index] = new Channel_Rss((uint)index, this.channel_Rss[index].items, ref this.xmlSerialize));
				// Saving after the new page exists writes every feed, the new one included.
				this.channel_Rss[index].buttonSaveNewValuesInSettingsXml_Click(sender, e);
			}
			else
			{
				index -= this.channel_Rss.Length;
				ChannelPicture channelPicture = this.xmlSerialize.xmlSettings.ChannelsPicture[index];
				Array.Resize(ref channelPicture.Items, channelPicture.Items.Length + 1);
				channelPicture.Items[channelPicture.Items.Length - 1] = new FeedPicture();
				this.tabControl_ReplacePage(this.channel_Picture[index], this.channel_Picture[index] = new Channel_Picture((uint)index, this.channel_Picture[index].items, ref this.xmlSerialize));
				this.channel_Picture[index].buttonSaveNewValuesInSettingsXml_Click(sender, e);
			}
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// The chosen feed is turned off and dropped from the page and, at the same position, from
		/// the settings; the last feed of a channel stays.
		/// </summary>
		private void buttonRemoveFeed_Click(object sender, System.EventArgs e)
		{
			int index = this.comboBoxChannel.SelectedIndex;
			int feed = this.comboBoxFeed.SelectedIndex;
			// Fewer than two feeds means the channel keeps its last one. The feed index matches
			// both the settings Items and the page items.
			if (index < 0 || feed < 0 || this.comboBoxFeed.Items.Count < 2)
			{
				return;
			}
			if (index < this.channel_Rss.Length)
			{
				List<FeedRss> items = new List<FeedRss>(this.xmlSerialize.xmlSettings.ChannelsRss[index].Items);
				items.RemoveAt(feed);
				this.xmlSerialize.xmlSettings.ChannelsRss[index].Items = items.ToArray();
				// The feed is turned off before its page is replaced.
				this.channel_Rss[index].items[feed].checkBoxEnableDisable.Checked = false;
				this.tabControl_ReplacePage(this.channel_Rss[index], this.channel_Rss[index] = new Channel_Rss((uint)index, this.channel_Rss[index].items, this.channel_Rss[index].items[feed].Name, ref this.xmlSerialize));
			}
			else
			{
				index -= this.channel_Rss.Length;
				List<FeedPicture> items = new List<FeedPicture>(this.xmlSerialize.xmlSettings.ChannelsPicture[index].Items);
				items.RemoveAt(feed);
				this.xmlSerialize.xmlSettings.ChannelsPicture[index].Items = items.ToArray();
				this.channel_Picture[index].items[feed].checkBoxEnableDisable.Checked = false;
				this.tabControl_ReplacePage(this.channel_Picture[index], this.channel_Picture[index] = new Channel_Picture((uint)index, this.channel_Picture[index].items, this.channel_Picture[index].items[feed].Name, ref this.xmlSerialize));
			}
			// The rebuilt page is not saved here, so the settings are written directly.
			this.xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// A new channel tab goes after the last tab of its kind, where it is found after a
		/// restart and where the band's tab menu looks for it.
		/// </summary>
		private void buttonAddChannelRss_Click(object sender, System.EventArgs e)
		{
			XmlSettings xmlSettings = this.xmlSerialize.xmlSettings;
			int index = this.channel_Rss.Length;
			Array.Resize(ref xmlSettings.ChannelsRss, index + 1);
			xmlSettings.ChannelsRss[index] = new ChannelRss();
			xmlSettings.ChannelsRss[index].Items = new FeedRss[1] {new FeedRss()};
			// The count is kept equal to the channel array length.
			xmlSettings.Counts.Rss = (uint)(index + 1);
			Array.Resize(ref this.channel_Rss, index + 1);
			this.channel_Rss[index] = new Channel_Rss((uint)index, ref this.xmlSerialize);
			// Rss tabs hold positions 0 to Length-1, so the new one goes after the last rss tab
			// and before the pictures.
			this.tabControl.TabPages.Insert(index, this.channel_Rss[index]);
			this.channel_Rss[index].buttonSaveNewValuesInSettingsXml_Click(sender, e);
			this.band_Update();
		}
/*-------------------------------------------------------------------------*/
		private void buttonAddChannelPicture_Click(object sender, System.EventArgs e)
		{
			XmlSettings xmlSettings = this.xmlSerialize.xmlSettings;
			int index = this.channel_Picture.Length;
			Array.Resize(ref xmlSettings.ChannelsPicture, index + 1);
			xmlSettings.ChannelsPicture[index] = new ChannelPicture();
			xmlSettings.ChannelsPicture[index].Items = new FeedPicture[1] {new FeedPicture()};
			xmlSettings.Counts.Picture = (uint)(index + 1);
			Array.Resize(ref this.channel_Picture, index + 1);
			this.channel_Picture[index] = new Channel_Picture((uint)index, ref this.xmlSerialize);
			// With 2 rss and 1 picture channel, the new picture tab is inserted at 3.
			this.tabControl.TabPages.Insert(this.channel_Rss.Length + index, this.channel_Picture[index]);
			this.channel_Picture[index].buttonSaveNewValuesInSettingsXml_Click(sender, e);
			this.band_Update();
		}
/*-------------------------------------------------------------------------*/
		/// <summary>
		/// The band lists its channels in the tab strip's menu: it gets the grown arrays and
		/// builds the menu again.
		/// </summary>
		private void band_Update()
		{
			this.tabControl.SelectedTab = this.channel_Settings;
			this.comboBoxChannel_Fill();
			// When the parent is not the band, only this control's own list is refreshed.
			MainChannelsAndFeeds band = this.tabControl.Parent as MainChannelsAndFeeds;
			if (band != null)
			{
				// Array.Resize made new arrays, so the band still holds the old ones until they
				// are handed over here.
				band.channel_Rss = this.channel_Rss;
				band.channel_Picture = this.channel_Picture;
				band.tabControl_Create_ContextMenu();
			}
		}
	}
}
