/*
 * Hosts the vertical Explorer band: a tab control whose tabs are the RSS channels, the picture
 * channels and six single channels (publish RSS, publish picture, publish files, publish screen,
 * MyRss and settings), all built from the settings held in an XmlSerialization. When Explorer
 * attaches, the settings file is loaded, MakeAllControls builds the tabs and
 * tabControl_Create_ContextMenu builds a right-click menu that lists them. If any of that throws,
 * the file is deleted, defaults are written and the build runs again. The tab order, the menu item
 * order and the click handler's counting all follow one fixed order, and the icon indices follow
 * the same channel kinds. When Explorer detaches, the settings are saved back to the same file.
 */
namespace ChannelsAndFeeds
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Runtime.InteropServices;
	using System.Windows.Forms;

	using BandObjectLib;

	/// <summary>
	/// The GUID identifies the band to COM and Explorer; the BandObject attribute supplies its menu
	/// name, its vertical style and its help text.
	/// </summary>
	[GuidAttribute("FFFFFFFF-46D4-4a98-AF68-0333EA26E113"), BandObject("Channels and Feeds v1.0", BandObjectStyle.Vertical, HelpText="Channels and Feeds")]
	public class MainChannelsAndFeeds : BandObject
	{
		/// <summary>
		/// Owns the image list, so Dispose releases it through this container.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TabControl tabControl;
		private ImageList imageList;
		/// <summary>
		/// One entry per RSS tab, in tab order; null until MakeAllControls fills it.
		/// </summary>
		public Channel_Rss[] channel_Rss;
		public Channel_Picture[] channel_Picture;
		/// <summary>
		/// Each single channel stays null if its constructor throws in MakeAllControls, and the
		/// context menu then gets no item for it.
		/// </summary>
		private Channel_PublishRss channel_PublishRss;
		private Channel_PublishPicture channel_PublishPicture;
		private Channel_PublishFiles channel_PublishFiles;
		private Channel_PublishScreen channel_PublishScreen;
		private Channel_MyRss channel_MyRss;
		private Channel_Settings channel_Settings;

		/// <summary>
		/// Supplies fileXmlSettings, the one path that loading, saving and the default fallback all
		/// use.
		/// </summary>
		private FilesAndPaths getPaths;
		/// <summary>
		/// Holds the loaded settings; it is created in OnExplorerAttached and passed by ref to
		/// every channel constructor.
		/// </summary>
		private XmlSerialization xmlSerialize;
		/// <summary>
		/// The current context menu items, kept so the next rebuild can dispose them.
		/// </summary>
		private MenuItem[] menuItems;

		public MainChannelsAndFeeds()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

            channel_Rss = null;
            channel_Picture = null;
            channel_PublishRss = null;
            channel_PublishPicture = null;
            channel_PublishFiles = null;
            channel_PublishScreen = null;
            channel_MyRss = null;
            channel_Settings = null;
            getPaths = new FilesAndPaths();
            xmlSerialize = null;
            menuItems = null;

			// Gives the tab strip a menu before any channel exists; tabControl_Create_ContextMenu
			// later disposes it and puts a full one in its place.
			this.tabControl.ContextMenu = new System.Windows.Forms.ContextMenu(this.menuItems);
			tabControl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.tabControl_MouseUp);

			// Icons are added in a fixed order, giving indices 0 to 7 that
			// tabControl_MenuItem_DrawItem picks by the item's text prefix. Icon(Type, string)
			// reads each icon from a resource embedded beside this type. Each load has its own
			// try, so a missing icon is skipped and every icon after it moves down one index.
			this.tabControl.ImageList = imageList;
			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_Rss.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_Picture.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishRss.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishPicture.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishFiles.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishScreen.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishMyRss.ico"));
			}
			catch{}

			try
			{
				tabControl.ImageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_Settings.ico"));
			}
			catch{}
		}

		/// <summary>
		/// Releases the image list through components, then the base band.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();

			this.tabControl = new System.Windows.Forms.TabControl();

			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// tabControl
			// 

			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.HotTrack = true;
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(150, 24);
			this.tabControl.SizeMode = System.Windows.Forms.TabSizeMode.FillToRight;
			this.tabControl.TabIndex = 0;
			this.tabControl.Text = "Channels and Feeds v1.0";
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// MainChannelsAndFeeds
			//
			this.Controls.Add(this.tabControl);
			this.Name = "MainChannelsAndFeeds";
			this.Size = new System.Drawing.Size(150, 24);
			this.MinSize = new System.Drawing.Size(150, 24);
			this.Title = "Channels and Feeds v1.0";
			this.ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// Shows the context menu at the pointer, in tab-control coordinates, when the right button
		/// is released.
		/// </summary>
		private void tabControl_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if(e.Button == System.Windows.Forms.MouseButtons.Right)
			{
				this.tabControl.ContextMenu.Show(this.tabControl, new Point(e.X, e.Y));
			}
		}

		/// <summary>
		/// Turns the clicked item's text into a tab index by walking the channels in the order
		/// MakeAllControls added their tabs and counting each one that doesn't match. The
		/// comparison ignores case, and the first match wins. Example: with 2 RSS channels and 1
		/// picture channel, clicking the publish-files item counts 2, then 3, then 4 for publish
		/// RSS and 5 for publish picture, so tab 5 is selected. If nothing matches, the selection
		/// is left as it was.
		/// </summary>
		private void tabControl_MouseUp_MenuItem_Click(object sender, System.EventArgs e)
		{
			string tabName = ((MenuItem)sender).Text;
			int tabNumber = 0;
			bool flag = true;

			// Only a match clears flag, so each later group is searched only while no earlier one
			// has matched.
			foreach(Channel_Rss rssChannel in this.channel_Rss)
			{
				if(string.Compare(rssChannel.Text, tabName, true) != 0)
					++tabNumber;
				else
				{
					flag = false;
					break;
				}
			}
			if(flag)
			{
				foreach(Channel_Picture pictureChannel in this.channel_Picture)
				{
					if(string.Compare(pictureChannel.Text, tabName, true) != 0)
						++tabNumber;
					else
					{
						flag = false;
						break;
					}
				}
				if(flag)
				{
					if(string.Compare(this.channel_PublishRss.Text, tabName, true) != 0)
					{
						++tabNumber;
						if(string.Compare(this.channel_PublishPicture.Text, tabName, true) != 0)
						{
							++tabNumber;
							if(string.Compare(this.channel_PublishFiles.Text, tabName, true) != 0)
							{
								++tabNumber;
								if(string.Compare(this.channel_PublishScreen.Text, tabName, true) != 0)
								{
									++tabNumber;
									if(string.Compare(this.channel_MyRss.Text, tabName, true) != 0)
									{
										++tabNumber;
										if(string.Compare(this.channel_Settings.Text, tabName, true) != 0)
										{
											//do nothing!
										}
										else
											this.tabControl.SelectedIndex = tabNumber;
									}
									else
										this.tabControl.SelectedIndex = tabNumber;
								}
								else
									this.tabControl.SelectedIndex = tabNumber;
							}
							else
								this.tabControl.SelectedIndex = tabNumber;
						}
						else
							this.tabControl.SelectedIndex = tabNumber;
					}
					else
						this.tabControl.SelectedIndex = tabNumber;
				}
				else
					this.tabControl.SelectedIndex = tabNumber;
			}
			else
				this.tabControl.SelectedIndex = tabNumber;
		}

		/// <summary>
		/// Owner-draws one menu item in this order: the highlight or menu background, then the text
		/// shifted right past an icon slot, then the icon picked by the text prefix, centred
		/// vertically. Example: bounds 20 pixels high with 16-pixel icons puts the icon at Top + 2.
		/// </summary>
		private void tabControl_MenuItem_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
		{
			SolidBrush brush;
			StringFormat sf;
			Font MenuFont;

			bool selected = (e.State & DrawItemState.Selected) > 0;
    
			if (selected)
			  e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Highlight, e.Bounds);
			else
			  e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Menu, e.Bounds);
   
			MenuItem mi = (MenuItem)sender;
			sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;
			MenuFont = System.Windows.Forms.SystemInformation.MenuFont;

			brush = new SolidBrush(System.Drawing.SystemColors.MenuText);
			e.Graphics.DrawString(mi.Text, MenuFont, brush, e.Bounds.Left + 2 + System.Windows.Forms.SystemInformation.SmallIconSize.Width, e.Bounds.Top + (e.Bounds.Height - MenuFont.Height) / 2, sf); 
			
			// The prefixes map to the order in which the constructor added the icons; text that
			// starts with none of them keeps 0, the RSS icon.
			int number = 0;

			if(mi.Text.StartsWith("c[Rss]"))
				number = 0;
			else if(mi.Text.StartsWith("c[Picture]"))
				number = 1;
			else if(mi.Text.StartsWith("c-p[Rss]"))
				number = 2;
			else if(mi.Text.StartsWith("c-p[Picture]"))
				number = 3;
			else if(mi.Text.StartsWith("c-p[Files]"))
				number = 4;
			else if(mi.Text.StartsWith("c-p[Screen]"))
				number = 5;
			else if(mi.Text.StartsWith("c[MyRss]"))
				number = 6;
			else if(mi.Text.StartsWith("Settings"))
				number = 7;

			e.Graphics.DrawImage(tabControl.ImageList.Images[number], e.Bounds.Left + 1, e.Bounds.Top + (e.Bounds.Height - System.Windows.Forms.SystemInformation.SmallIconSize.Height) / 2, System.Windows.Forms.SystemInformation.SmallIconSize.Width, System.Windows.Forms.SystemInformation.SmallIconSize.Height);
			
			if(sf != null)
				sf.Dispose();
			if(MenuFont != null)
				MenuFont.Dispose();
			if(brush != null)
				brush.Dispose();
		}

		/// <summary>
		/// The height is the larger of the menu font height and the small icon height, plus 2; a
		/// 13-pixel font with 16-pixel icons gives 18. The width is the text measured with a
		/// 1000-pixel layout limit, plus 2.
		/// </summary>
		private void tabControl_MenuItem_MeasureItem(object sender, System.Windows.Forms.MeasureItemEventArgs e)
		{
			MenuItem mi = (MenuItem)sender;
			int itemHeight = 0;
			Font MenuFont = System.Windows.Forms.SystemInformation.MenuFont;

			if(MenuFont.Height > System.Windows.Forms.SystemInformation.SmallIconSize.Height)
				itemHeight = MenuFont.Height + 2;
			else
				itemHeight = System.Windows.Forms.SystemInformation.SmallIconSize.Height + 2;
			
			int itemWidth = 0;

			StringFormat sf = new StringFormat();
			sf.Alignment = StringAlignment.Near;

			int textWidth = (int)(e.Graphics.MeasureString(mi.Text, MenuFont, 1000, sf).Width);
			itemWidth = textWidth + 2;

			e.ItemHeight = itemHeight;
			e.ItemWidth = itemWidth;

			if(sf != null)
				sf.Dispose();
			if(MenuFont != null)
				MenuFont.Dispose();
		}

		/// <summary>
		/// Rebuilds the menu from the current channels. The old items and the old menu are disposed
		/// first. Then one owner-drawn item is made for each RSS channel, each picture channel and
		/// each non-null single channel, in tab order. This must run after MakeAllControls has
		/// filled channel_Rss and channel_Picture. Any exception is reported in a message box, and
		/// the menu is left unbuilt.
		/// </summary>
		public void tabControl_Create_ContextMenu()
		{
			if(this.menuItems != null)
			{
				for(int i = 0; i < this.menuItems.Length; i++)
				{
					this.menuItems[i].Dispose();
				}
			}

			if(this.tabControl.ContextMenu != null)
				this.tabControl.ContextMenu.Dispose();

			try
			{
				// Size example: 3 RSS channels and 2 picture channels with all six single channels
				// present gives 3 + 2 + 6 = 11 items.
				this.menuItems = new System.Windows.Forms.MenuItem[this.channel_Rss.Length + this.channel_Picture.Length + ((this.channel_PublishRss == null) ? 0 : 1) + ((this.channel_PublishPicture == null) ? 0 : 1) + ((this.channel_PublishFiles == null) ? 0 : 1) + ((this.channel_PublishScreen == null) ? 0 : 1) + ((this.channel_MyRss == null) ? 0 : 1) + ((this.channel_Settings == null) ? 0 : 1)];
				
				// One running index is shared by all the groups, so each group continues where the
				// previous one stopped.
				uint i = 0;
				foreach(Channel_Rss rssChannel in this.channel_Rss)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(rssChannel.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				foreach(Channel_Picture pictureChannel in this.channel_Picture)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(pictureChannel.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_PublishRss != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_PublishRss.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_PublishPicture != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_PublishPicture.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_PublishFiles != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_PublishFiles.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_PublishScreen != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_PublishScreen.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_MyRss != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_MyRss.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}
				if(this.channel_Settings != null)
				{
					this.menuItems[i] = new System.Windows.Forms.MenuItem(this.channel_Settings.Text);
					this.menuItems[i].Click += new System.EventHandler(this.tabControl_MouseUp_MenuItem_Click);
					this.menuItems[i].DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.tabControl_MenuItem_DrawItem);
					this.menuItems[i].MeasureItem += new System.Windows.Forms.MeasureItemEventHandler(this.tabControl_MenuItem_MeasureItem);
					this.menuItems[i].OwnerDraw = true;
					++i;
				}

				// The new menu is attached only after every item has been built.
				this.tabControl.ContextMenu = new System.Windows.Forms.ContextMenu(this.menuItems);
			}
			catch(System.Exception ex)
			{
				System.Windows.Forms.MessageBox.Show("Can't create context menu!\nDetailed error is- " + ex.Message, "Error is occure:");
			}
		}
		/// <summary>
		/// Builds every tab from xmlSerialize.xmlSettings, adding them in the order the menu and
		/// the click handler assume: RSS channels, picture channels, then publish RSS, publish
		/// picture, publish files, publish screen, MyRss and settings. A failure in either channel
		/// group disposes what that group built and is rethrown to the caller. Each single channel
		/// is built in its own try, so a failed one stays null and gets no tab.
		/// </summary>
		private void MakeAllControls()
		{
			//First- open all Rss Feeds
			uint i = 0;
			try
			{
				// Counts.Rss sets the array size, and ChannelsRss is read at the same indices.
				this.channel_Rss = new Channel_Rss[this.xmlSerialize.xmlSettings.Counts.Rss];

				for(i = 0; i < this.xmlSerialize.xmlSettings.Counts.Rss; i++)
				{
					this.channel_Rss[i] = new Channel_Rss(i, this.xmlSerialize.xmlSettings.ChannelsRss[i].Items, ref this.xmlSerialize);
				}
				// Tabs are added only after every RSS channel has been built, so a failure in the
				// loop leaves none of them on the tab control.
				this.tabControl.Controls.AddRange(this.channel_Rss);
			}
			catch
			{
				// A channel that the settings can't build makes the caller build the defaults; the channels built so far go.
				for(uint built = 0; built < i; built++)
					this.channel_Rss[built].Dispose();
				// Rethrowing lets OnExplorerAttached fall back to the default settings.
				throw;
			}
			//Second - open all Picture Feeds
			uint q = 0;
			try
			{
				this.channel_Picture = new Channel_Picture[this.xmlSerialize.xmlSettings.Counts.Picture];

				for(q = 0; q < this.xmlSerialize.xmlSettings.Counts.Picture; q++)
				{
					this.channel_Picture[q] = new Channel_Picture(q, this.xmlSerialize.xmlSettings.ChannelsPicture[q].Items, ref this.xmlSerialize);
				}
				this.tabControl.Controls.AddRange(this.channel_Picture);
			}
			catch
			{
				// Same cleanup as for the RSS channels; q is the number of picture channels built
				// before the failure.
				for(uint built = 0; built < q; built++)
					this.channel_Picture[built].Dispose();
				throw;
			}

			try
			{
				// After the finished loop, q equals the picture channel count.
				this.channel_PublishPicture = new Channel_PublishPicture(ref this.xmlSerialize, ref this.channel_Picture, q);
			}
			catch{}
			try
			{
				this.channel_PublishFiles = new Channel_PublishFiles(ref this.xmlSerialize);
			}
			catch{}
			try
			{
				this.channel_PublishScreen = new Channel_PublishScreen(ref this.xmlSerialize);
			}
			catch{}
			try
			{
				this.channel_MyRss = new Channel_MyRss(ref this.xmlSerialize);
			}
			catch{}

			// Built after MyRss, publish files and publish screen because it takes references to
			// them; its tab is still added first among the single channels.
			try
			{
				this.channel_PublishRss = new Channel_PublishRss(ref this.xmlSerialize, ref this.channel_Rss, ref this.channel_Picture, ref this.channel_MyRss, ref this.channel_PublishFiles, ref this.channel_PublishScreen);
				this.tabControl.Controls.Add(this.channel_PublishRss);
			}
			catch{}
			try
			{
				// Each add has its own try, so a failed add skips only that tab.
				this.tabControl.Controls.Add(this.channel_PublishPicture);
			}
			catch{}
			try
			{
				this.tabControl.Controls.Add(this.channel_PublishFiles);
			}
			catch{}
			try
			{
				this.tabControl.Controls.Add(this.channel_PublishScreen);
			}
			catch{}
			try
			{
				this.tabControl.Controls.Add(this.channel_MyRss);
			}
			catch{}
			try
			{
				// Built last because it takes references to every other channel and to the tab
				// control itself.
				this.channel_Settings = new Channel_Settings(ref this.xmlSerialize, ref this.channel_Rss, ref this.channel_Picture, ref this.channel_PublishRss, ref this.channel_PublishPicture, ref this.channel_PublishFiles, ref this.channel_PublishScreen, ref this.channel_MyRss, ref this.tabControl);
				this.tabControl.Controls.Add(this.channel_Settings);
			}
			catch{}

			// Each feed's enable/disable handler runs once now that every tab exists. It is called
			// directly with a null sender and null arguments, so these handlers must accept nulls.
			foreach(Channel_Rss rssChannel in this.channel_Rss)
			{
				foreach(Feed_Rss rssFeed in rssChannel.items)
					rssFeed.checkBoxEnableDisable_CheckedChanged(null, null);
			}
			foreach(Channel_Picture pictureChannel in this.channel_Picture)
			{
				foreach(Feed_Picture pictureFeed in pictureChannel.items)
					pictureFeed.checkBoxEnableDisable_CheckedChanged(null, null);
			}
			// Both of these channels are optional, so each is checked for null along with its
			// single feed.
			if(this.channel_MyRss != null)
			{
				if(this.channel_MyRss.feed_MyRss != null)
					this.channel_MyRss.feed_MyRss.checkBoxEnableDisable_CheckedChanged(null, null);
			}
			if(this.channel_PublishScreen != null)
			{
				if(this.channel_PublishScreen.feed_PublishScreen !=null)
					this.channel_PublishScreen.feed_PublishScreen.checkBoxEnableDisableNormal_CheckedChanged(null, null);
			}
		}

		//Band special method
		protected override void OnExplorerDetaching(EventArgs ea)
		{
			// Saves the settings when Explorer detaches the band. If saving throws, the settings
			// file is deleted and a default file is written in its place.
			base.OnExplorerDetaching(ea);

			//save settings into Xml file
			if(xmlSerialize != null)
			{
				try
				{
					xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
				}
				catch
				{
					try
					{
						// Delete errors are ignored, so the default write still runs.
						System.IO.File.Delete(getPaths.fileXmlSettings);
					}
					catch{}

					xmlSerialize.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(getPaths.fileXmlSettings);
				}
			}
			else
				System.Windows.Forms.MessageBox.Show("There are not enough system resourse. Please reinstall the application!", "Error is ocure:");
		}

		protected override void OnExplorerAttached(EventArgs ea)
		{
			// Loads the settings and builds the tabs and the menu with layout suspended, so the
			// controls are arranged once at the end. If loading or any build step throws, the
			// settings file is deleted, every tab added so far is disposed, defaults are written
			// to the file and the build runs again. An exception in that second build is not
			// caught here.
			base.OnExplorerAttached(ea);

			this.tabControl.SuspendLayout();
			this.SuspendLayout();

			if((xmlSerialize = new XmlSerialization()) != null)
			{
				try
				{
					xmlSerialize.LoadSettingsIntoValues(getPaths.fileXmlSettings);
					MakeAllControls();
					tabControl_Create_ContextMenu();
				}
				catch
				{
					try
					{
						System.IO.File.Delete(getPaths.fileXmlSettings);
					}
					catch{}

					// The tabs that a failed build added go, so the defaults' tabs are not added beside them.
					while(this.tabControl.Controls.Count > 0)
						this.tabControl.Controls[0].Dispose();
					// Default settings are written to the same path before the rebuild reads them.
					xmlSerialize.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(getPaths.fileXmlSettings);
					MakeAllControls();
					tabControl_Create_ContextMenu();
				}
			}
			else
				System.Windows.Forms.MessageBox.Show("There are not enough system resourse. Please reinstall the application!", "Error is ocure:");

			this.tabControl.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
