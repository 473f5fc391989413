/*
 * Shows one RSS feed in a Windows Forms control: it downloads the feed's URL into a cache file on
 * a worker thread, then parses that file on the window's thread. Ticking the enable box creates a
 * minute-based timer and runs a first refresh at once. Each timer tick or Refresh click starts a
 * download thread only if none is running. The worker hands the display step back through the
 * SynchronizationContext captured in the constructor. Parsing reads the cache twice, first for the
 * channel's own fields, then for each item, which becomes a tree node whose three children a
 * double-click opens. The "!" label's colour reports the outcome: red on failure, yellow when an
 * older cached file is shown, and the control's own back colour on success.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Xml;
using System.IO;
using System.Collections;
using System.Net;
using System.Text.RegularExpressions;
using System.Diagnostics;
using System.Drawing;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Summary description for Feed_Rss.
	/// </summary>
	public class Feed_Rss : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Zero-based position of this feed's channel. It is shifted by one in the cache file name,
		/// so channel 0 and feed 2 read and write "ChannelRss-1_FeedRss-3" under the WebServer
		/// folder.
		/// </summary>
		private uint indexChannel_Rss;
		private uint indexFeed_Rss;
		/// <summary>
		/// Supplies installedDirectory, the base folder for the cache file that both
		/// DownloadRssFile and CreateControls use.
		/// </summary>
		private FilesAndPaths getPaths;

		/// <summary>
		/// The running download thread, or null when idle. Both the worker (when it finishes) and
		/// the disable path clear it; the tick handler uses it to avoid starting a second download.
		/// </summary>
		System.Threading.Thread threadSecond;
		/// <summary>
		/// The context of the thread that constructed the control. PostToWindowThread posts every
		/// tree, box and progress-bar update through it.
		/// </summary>
		SynchronizationContext windowThread;
		/// <summary>
		/// Null while the feed is disabled. It is created only by the enable check box and disposed
		/// when that box is cleared or the control is disposed.
		/// </summary>
		public System.Windows.Forms.Timer timerRefresh;
		private System.Windows.Forms.ToolTip toolTip;
		public System.Windows.Forms.CheckBox checkBoxEnableDisable;
		public System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.Label labelTitle;
		private System.Windows.Forms.Label labelUrl;
		public System.Windows.Forms.NumericUpDown numericUpDownRefresh;
		private System.Windows.Forms.Label labelRefresh;
		public System.Windows.Forms.GroupBox groupBox;
		public System.Windows.Forms.Button buttonRefresh;
		public System.Windows.Forms.CheckBox checkBoxExpandAll;
		public System.Windows.Forms.TextBox textBoxTitle;
		public System.Windows.Forms.TextBox textBoxUrl;
		public System.Windows.Forms.TextBox textBoxCategory;
		private System.Windows.Forms.Label labelCategory;
		public System.Windows.Forms.TextBox textBoxDescription;
		public System.Windows.Forms.TextBox textBoxDate;
		private System.Windows.Forms.ProgressBar progressBar;
		private System.Windows.Forms.Label labelDescription;
		private System.Windows.Forms.Label labelDate;
		private System.Windows.Forms.Label labelError;
		private System.ComponentModel.IContainer components;

		public Feed_Rss(uint indexChannel_Rss , uint indexFeed_Rss)
		{
			//
			// Required for Windows Form Designer support
			//
			this.indexChannel_Rss = indexChannel_Rss;
			this.indexFeed_Rss = indexFeed_Rss;
			InitializeComponent();
			getPaths = new FilesAndPaths();
			timerRefresh = null;
            threadSecond = null;
			// This must run on the window's thread, because SynchronizationContext.Current is read
			// here and later used to return work from the worker.
			windowThread = SynchronizationContext.Current;
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
				// The refresh timer and the download are not among the components: they stop with the feed.
				if(this.timerRefresh != null)
				{
					this.timerRefresh.Dispose();
				}
				// The worker sets threadSecond to null when it ends, so the field is read once
				// into a local to keep the null check and the Abort on the same object.
				Thread download = this.threadSecond;
				if(download != null)
				{
					download.Abort();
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
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.labelTitle = new System.Windows.Forms.Label();
			this.textBoxUrl = new System.Windows.Forms.TextBox();
			this.labelUrl = new System.Windows.Forms.Label();
			this.numericUpDownRefresh = new System.Windows.Forms.NumericUpDown();
			this.labelRefresh = new System.Windows.Forms.Label();
			this.textBoxCategory = new System.Windows.Forms.TextBox();
			this.labelCategory = new System.Windows.Forms.Label();
			this.textBoxDate = new System.Windows.Forms.TextBox();
			this.labelDescription = new System.Windows.Forms.Label();
			this.labelDate = new System.Windows.Forms.Label();
			this.labelError = new System.Windows.Forms.Label();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.progressBar = new System.Windows.Forms.ProgressBar();
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.checkBoxExpandAll = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableDisable = new System.Windows.Forms.CheckBox();
			this.buttonRefresh = new System.Windows.Forms.Button();
			this.treeView = new System.Windows.Forms.TreeView();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).BeginInit();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxTitle.Location = new System.Drawing.Point(8, 53);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textBoxTitle.Size = new System.Drawing.Size(136, 20);
			this.textBoxTitle.TabIndex = 2;
			this.textBoxTitle.Text = "";
			this.toolTip.SetToolTip(this.textBoxTitle, "This is title of this feed");
			// 
			// labelTitle
			// 
			this.labelTitle.Location = new System.Drawing.Point(10, 40);
			this.labelTitle.Name = "labelTitle";
			this.labelTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelTitle.Size = new System.Drawing.Size(32, 12);
			this.labelTitle.TabIndex = 1;
			this.labelTitle.Text = "Title:";
			this.toolTip.SetToolTip(this.labelTitle, "Choose title of this feed");
			// 
			// textBoxUrl
			// 
			this.textBoxUrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUrl.Location = new System.Drawing.Point(8, 89);
			this.textBoxUrl.Name = "textBoxUrl";
			this.textBoxUrl.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textBoxUrl.Size = new System.Drawing.Size(136, 20);
			this.textBoxUrl.TabIndex = 4;
			this.textBoxUrl.Text = "";
			this.toolTip.SetToolTip(this.textBoxUrl, "this is url of this feed");
			// 
			// labelUrl
			// 
			this.labelUrl.Location = new System.Drawing.Point(10, 76);
			this.labelUrl.Name = "labelUrl";
			this.labelUrl.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelUrl.Size = new System.Drawing.Size(24, 12);
			this.labelUrl.TabIndex = 3;
			this.labelUrl.Text = "Url:";
			this.toolTip.SetToolTip(this.labelUrl, "Insert Url of some rss feed in Web [http, https]");
			// 
			// numericUpDownRefresh
			// 
			this.numericUpDownRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownRefresh.Location = new System.Drawing.Point(71, 274);
			this.numericUpDownRefresh.Maximum = new System.Decimal(new int[] {
																				 1000000,
																				 0,
																				 0,
																				 0});
			this.numericUpDownRefresh.Minimum = new System.Decimal(new int[] {
																				 1,
																				 0,
																				 0,
																				 0});
			this.numericUpDownRefresh.Name = "numericUpDownRefresh";
			this.numericUpDownRefresh.ReadOnly = true;
			this.numericUpDownRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownRefresh.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownRefresh.TabIndex = 14;
			this.toolTip.SetToolTip(this.numericUpDownRefresh, "Change Refresh Time Interval in Seconds");
			this.numericUpDownRefresh.Value = new System.Decimal(new int[] {
																			   15,
																			   0,
																			   0,
																			   0});
			this.numericUpDownRefresh.ValueChanged += new System.EventHandler(this.numericUpDownRefresh_ValueChanged);
			// 
			// labelRefresh
			// 
			this.labelRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelRefresh.Location = new System.Drawing.Point(73, 247);
			this.labelRefresh.Name = "labelRefresh";
			this.labelRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelRefresh.Size = new System.Drawing.Size(48, 26);
			this.labelRefresh.TabIndex = 13;
			this.labelRefresh.Text = "Refresh (in Min.):";
			this.toolTip.SetToolTip(this.labelRefresh, "Change Refresh Time Interval in Seconds");
			// 
			// textBoxCategory
			// 
			this.textBoxCategory.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxCategory.Location = new System.Drawing.Point(8, 126);
			this.textBoxCategory.Name = "textBoxCategory";
			this.textBoxCategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textBoxCategory.Size = new System.Drawing.Size(136, 20);
			this.textBoxCategory.TabIndex = 6;
			this.textBoxCategory.Text = "";
			this.toolTip.SetToolTip(this.textBoxCategory, "this is category of this feed");
			// 
			// labelCategory
			// 
			this.labelCategory.Location = new System.Drawing.Point(10, 112);
			this.labelCategory.Name = "labelCategory";
			this.labelCategory.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelCategory.Size = new System.Drawing.Size(53, 16);
			this.labelCategory.TabIndex = 5;
			this.labelCategory.Text = "Category:";
			this.toolTip.SetToolTip(this.labelCategory, "Choose category of this feed");
			// 
			// textBoxDate
			// 
			this.textBoxDate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDate.Location = new System.Drawing.Point(8, 222);
			this.textBoxDate.Name = "textBoxDate";
			this.textBoxDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.textBoxDate.Size = new System.Drawing.Size(136, 20);
			this.textBoxDate.TabIndex = 10;
			this.textBoxDate.Text = "";
			this.toolTip.SetToolTip(this.textBoxDate, "This is date of this feed");
			// 
			// labelDescription
			// 
			this.labelDescription.Location = new System.Drawing.Point(10, 150);
			this.labelDescription.Name = "labelDescription";
			this.labelDescription.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelDescription.Size = new System.Drawing.Size(64, 14);
			this.labelDescription.TabIndex = 7;
			this.labelDescription.Text = "Description:";
			this.toolTip.SetToolTip(this.labelDescription, "Choose description of this feed");
			// 
			// labelDate
			// 
			this.labelDate.Location = new System.Drawing.Point(10, 209);
			this.labelDate.Name = "labelDate";
			this.labelDate.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelDate.Size = new System.Drawing.Size(31, 12);
			this.labelDate.TabIndex = 9;
			this.labelDate.Text = "Date:";
			this.toolTip.SetToolTip(this.labelDate, "Choose date of this feed");
			// 
			// labelError
			// 
			this.labelError.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.labelError.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.labelError.Location = new System.Drawing.Point(128, 265);
			this.labelError.Name = "labelError";
			this.labelError.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelError.Size = new System.Drawing.Size(16, 16);
			this.labelError.TabIndex = 15;
			this.labelError.Text = "!";
			this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.labelError, "Show Different Colors when Different Errors will be Occure");
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.labelError);
			this.groupBox.Controls.Add(this.labelDate);
			this.groupBox.Controls.Add(this.labelDescription);
			this.groupBox.Controls.Add(this.progressBar);
			this.groupBox.Controls.Add(this.textBoxDate);
			this.groupBox.Controls.Add(this.textBoxDescription);
			this.groupBox.Controls.Add(this.textBoxCategory);
			this.groupBox.Controls.Add(this.labelCategory);
			this.groupBox.Controls.Add(this.numericUpDownRefresh);
			this.groupBox.Controls.Add(this.labelRefresh);
			this.groupBox.Controls.Add(this.textBoxUrl);
			this.groupBox.Controls.Add(this.labelUrl);
			this.groupBox.Controls.Add(this.labelTitle);
			this.groupBox.Controls.Add(this.textBoxTitle);
			this.groupBox.Controls.Add(this.checkBoxExpandAll);
			this.groupBox.Controls.Add(this.checkBoxEnableDisable);
			this.groupBox.Controls.Add(this.buttonRefresh);
			this.groupBox.Controls.Add(this.treeView);
			this.groupBox.Location = new System.Drawing.Point(7, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(152, 560);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed Rss";
			this.toolTip.SetToolTip(this.groupBox, "Rss feed");
			// 
			// progressBar
			// 
			this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.progressBar.Location = new System.Drawing.Point(3, 304);
			this.progressBar.Maximum = 1000;
			this.progressBar.Name = "progressBar";
			this.progressBar.Size = new System.Drawing.Size(145, 14);
			this.progressBar.Step = 1;
			this.progressBar.TabIndex = 16;
			this.toolTip.SetToolTip(this.progressBar, "this is progress indicator of grabbing feed");
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxDescription.Location = new System.Drawing.Point(8, 164);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDescription.Size = new System.Drawing.Size(136, 41);
			this.textBoxDescription.TabIndex = 8;
			this.textBoxDescription.Text = "";
			this.toolTip.SetToolTip(this.textBoxDescription, "this is description of this feed");
			// 
			// checkBoxExpandAll
			// 
			this.checkBoxExpandAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxExpandAll.Location = new System.Drawing.Point(8, 247);
			this.checkBoxExpandAll.Name = "checkBoxExpandAll";
			this.checkBoxExpandAll.Size = new System.Drawing.Size(62, 25);
			this.checkBoxExpandAll.TabIndex = 11;
			this.checkBoxExpandAll.Text = "Expand All";
			this.toolTip.SetToolTip(this.checkBoxExpandAll, "Expand all items in current rss feed");
			this.checkBoxExpandAll.CheckedChanged += new System.EventHandler(this.checkBoxExpandAll_CheckedChanged);
			// 
			// checkBoxEnableDisable
			// 
			this.checkBoxEnableDisable.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisable.Location = new System.Drawing.Point(12, 17);
			this.checkBoxEnableDisable.Name = "checkBoxEnableDisable";
			this.checkBoxEnableDisable.Size = new System.Drawing.Size(106, 16);
			this.checkBoxEnableDisable.TabIndex = 0;
			this.checkBoxEnableDisable.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisable, "Turn on/off this rss feed");
			this.checkBoxEnableDisable.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisable_CheckedChanged);
			// 
			// buttonRefresh
			// 
			this.buttonRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonRefresh.Location = new System.Drawing.Point(8, 273);
			this.buttonRefresh.Name = "buttonRefresh";
			this.buttonRefresh.Size = new System.Drawing.Size(54, 24);
			this.buttonRefresh.TabIndex = 12;
			this.buttonRefresh.Text = "Refresh";
			this.toolTip.SetToolTip(this.buttonRefresh, "Refresh/Update current rss feed");
			this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.HotTracking = true;
			this.treeView.ImageIndex = -1;
			this.treeView.Indent = 15;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(3, 320);
			this.treeView.Name = "treeView";
			this.treeView.SelectedImageIndex = -1;
			this.treeView.Size = new System.Drawing.Size(145, 236);
			this.treeView.TabIndex = 17;
			this.toolTip.SetToolTip(this.treeView, "View current rss feed");
			this.treeView.DoubleClick += new System.EventHandler(this.treeView_DoubleClick);
			// 
			// Feed_Rss
			// 
			this.Controls.Add(this.groupBox);
			this.Name = "Feed_Rss";
			this.Size = new System.Drawing.Size(166, 576);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).EndInit();
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion


		/// <summary>
		/// Ticking creates the timer only if none exists, so repeated ticks do not stack timers.
		/// Clearing the box stops both the timer and any download in progress.
		/// </summary>
		public void checkBoxEnableDisable_CheckedChanged(Object sender , EventArgs e)
		{
			if(this.checkBoxEnableDisable.Checked)
			{
				if(this.timerRefresh == null)
				{
					this.timerRefresh = new System.Windows.Forms.Timer();
					this.timerRefresh.Tick += new System.EventHandler(this.Feed_RssThreadTimer_Tick);
					// The spin box holds minutes: a value of 15 gives 15 × 60 × 1000 = 900000 ms
					// between ticks.
					this.timerRefresh.Interval = (int)this.numericUpDownRefresh.Value * (60*1000);
					this.timerRefresh.Enabled = true;
					// The timer's first tick would come only after a full interval, so the first
					// download starts here directly.
					this.Feed_RssThreadTimer_Tick(sender , e);
				}
			}
			else
			{
				// Refresh stays disabled until the next enable-and-download completes, because
				// timerRefresh_ShowRssFile is what turns it back on.
				this.buttonRefresh.Enabled = false;
				if(this.timerRefresh != null)
				{
					this.timerRefresh.Enabled = false;
					this.timerRefresh.Dispose();
					this.timerRefresh = null;
				}

				// Aborting the worker also means its posted display step never runs, so the tree
				// keeps its last contents.
				if(this.threadSecond != null)
				{
					if(this.threadSecond.IsAlive)
					{
						this.threadSecond.Abort();
					}
					this.threadSecond = null;
				}
				System.GC.Collect();
			}
		}

		private void Feed_RssThreadTimer_Tick(System.Object sender , System.EventArgs e)
		{
			// This allows only one download at a time. A tick or click that arrives while the
			// worker is still alive does nothing.
			if((this.threadSecond == null) || (this.threadSecond.IsAlive == false))
			{
				try
				{
					this.threadSecond = new System.Threading.Thread(new ThreadStart(this.timerRefresh_ThreadSecond));
					this.threadSecond.Start();
					// The URL box and Refresh stay disabled while the worker reads the URL and
					// writes the cache. timerRefresh_ShowRssFile re-enables both once the result
					// is shown.
					this.textBoxUrl.Enabled = false;
					this.buttonRefresh.Enabled = false;
				}
				catch
				{
					// Thread creation or Start failed, so the controls are given back and no
					// download is recorded as running.
					this.textBoxUrl.Enabled = true;
					this.buttonRefresh.Enabled = true;
					MessageBox.Show("Please restart the application. If problem still persist download and run program again" , "Error is occure. System resourses are not enought");
					this.threadSecond = null;
					System.GC.Collect();
				}
			}
		}

		/// <summary>
		/// This is the body of the worker thread. It downloads on the worker and then queues
		/// parsing and display on the window's thread, so CreateControls never runs on the worker.
		/// </summary>
		public void timerRefresh_ThreadSecond()
		{
			bool fileDownloaded = this.DownloadRssFile();
			// The download's success flag is captured in the posted delegate, so the display step
			// knows whether a cache file exists to parse.
			this.PostToWindowThread(delegate { this.timerRefresh_ShowRssFile(fileDownloaded); });
			// Clearing the field marks the feed idle, so the next tick may start a new download
			// even before the posted display has run.
			this.threadSecond = null;
		}

		// The tree, the boxes and the marker belong to the window's thread, the one that made this feed: the
		// worker posts its work there, in order, even while this feed's tab has no window yet.
		private void PostToWindowThread(MethodInvoker work)
		{
			this.windowThread.Post(delegate { work(); } , null);
		}

		/// <summary>
		/// This runs on the window's thread. The old items are always cleared, so a failed download
		/// with no cache leaves the tree empty.
		/// </summary>
		private void timerRefresh_ShowRssFile(bool fileDownloaded)
		{
			this.treeView.BeginUpdate();
			this.treeView.Nodes.Clear();
			if(fileDownloaded == true)
			{
				this.CreateControls();
			}
			this.treeView.EndUpdate();
			// The new nodes arrive collapsed, so the Expand All box's current state is applied to
			// them again.
			this.checkBoxExpandAll_CheckedChanged(null , null);
			this.textBoxUrl.Enabled = true;
			this.buttonRefresh.Enabled = true;
			System.GC.Collect();
		}

		private void CreateControls()
		{
			// The two tag tables are shared by every feed and built once. Each maps a lower-cased
			// element name to the case number used in the switches below. The channel table is
			// built only inside this branch, that is, only when the item table is also still
			// missing.
			if(globalVariables.rssItemTags == null)
			{
				//Create Hashtable and add ChannelHt
				Hashtable htDescIndex = new Hashtable(26 , 0.5f);
				htDescIndex.Add(("description") , 0);
				htDescIndex.Add(("content:encoded") , 1);
				htDescIndex.Add(("body") , 2);
				htDescIndex.Add(("abstract") , 3);
				htDescIndex.Add(("pubdate") , 4);
				htDescIndex.Add(("dc:date") , 5);
				htDescIndex.Add(("lastbuilddate") , 6);
				htDescIndex.Add(("lastmod") , 7);
				htDescIndex.Add(("created"), 8);
				htDescIndex.Add(("link") , 9);
				htDescIndex.Add(("title") , 10);
				htDescIndex.Add(("item") , 11);
				globalVariables.rssItemTags = htDescIndex;

				if(globalVariables.rssChannelTags == null)
				{
					//Create Hashtable for other words in Rss files
					Hashtable htOtherWords = new Hashtable(28 , 0.5f);
					htOtherWords.Add(("description") , 0);
					htOtherWords.Add(("content:encoded") , 1);
					htOtherWords.Add(("abstract") , 2);
					htOtherWords.Add(("pubdate") , 3);
					htOtherWords.Add(("dc:date") , 4);
					htOtherWords.Add(("lastbuilddate") , 5);
					htOtherWords.Add(("lastmod") , 6);
					htOtherWords.Add(("created"), 7);
					htOtherWords.Add(("link") , 8);
					htOtherWords.Add(("title") , 9);
					htOtherWords.Add(("category") , 10);
					htOtherWords.Add(("dc:subject"), 11);
					htOtherWords.Add(("item") , 12);
					globalVariables.rssChannelTags = htOtherWords;
				}
			}

			string title = "", description = "", link = "", date = "";
			FileInfo fileInfo = null;
			try
			{
				// The progress bar's scale is the cache file's size in bytes, so
				// reader.BaseStream.Position can be shown directly as progress. If the file can't
				// be inspected, the scale falls back to 1000.
				fileInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\ChannelRss-" + (this.indexChannel_Rss+1) + "_FeedRss-" + (this.indexFeed_Rss+1));
				this.progressBar.Maximum = (int)fileInfo.Length;
				this.progressBar.Minimum = 0;
				this.progressBar.Value = 0;
			}
			catch
			{
				this.progressBar.Maximum = 1000;
				this.progressBar.Minimum = 0;
				this.progressBar.Value = 0;
			}

			XmlTextReader xr = null;
			StreamReader reader = null;
			object ObjIndex;
			//First we have to Read Title , Description and Date of this Channel
			try
			{
				// First pass: read only the channel's own fields into the text boxes, stopping at
				// the channel's first item.
				reader = new StreamReader(getPaths.installedDirectory + @"\WebServer\ChannelRss-" + (this.indexChannel_Rss+1) + "_FeedRss-" + (this.indexFeed_Rss+1));
				xr = new XmlTextReader(reader);
				xr.XmlResolver = null;
				xr.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
				string AddToDescription = "";
				bool foundit = false;
				while (xr.Read()) 
				{
					// The element name is matched case-insensitively, so "Channel" and "CHANNEL"
					// also start the channel scan.
					if (xr.NodeType == System.Xml.XmlNodeType.Element && String.Compare(xr.Name, "channel" , true) == 0 )
					{
						foundit = false;
						while (xr.Read()) 
						{
							// Text and whitespace nodes have an empty Name, which has no entry in
							// the table, so only named elements reach the switch.
							ObjIndex = globalVariables.rssChannelTags[(xr.Name.ToLower())];
							if(ObjIndex != null)
							{
								switch ((int)ObjIndex)
								{
									case 0: 
									{
										// ReadString leaves the reader on the element's end tag,
										// and the loop's next Read moves past it, so the end tag
										// is not looked up again.
										this.textBoxDescription.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										// AddToDescription is filled by the channel's link (case
										// 8), so it is appended only if the link came before the
										// description. For example, link "host/a" and then
										// description "News" gives "News, [ host/a ]".
										this.textBoxDescription.Text = this.textBoxDescription.Text + AddToDescription;
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\n" , " ");
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\r" , " ");
										this.textBoxDescription.Text = treeView_RemoveSpecialCharactersInSomeXmlTags(this.textBoxDescription.Text);
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 1:
									{
										this.textBoxDescription.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.textBoxDescription.Text = this.textBoxDescription.Text + AddToDescription;
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\n" , " ");
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\r" , " ");
										this.textBoxDescription.Text = treeView_RemoveSpecialCharactersInSomeXmlTags(this.textBoxDescription.Text);
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 2:
									{
										this.textBoxDescription.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.textBoxDescription.Text = this.textBoxDescription.Text + AddToDescription;
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\n" , " ");
										this.textBoxDescription.Text = this.textBoxDescription.Text.Replace("\r" , " ");
										this.textBoxDescription.Text = treeView_RemoveSpecialCharactersInSomeXmlTags(this.textBoxDescription.Text);
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 3:
									{
										// Cases 3 to 7 are the date-like tags. Each one overwrites
										// the date box, so the last date tag before the first item
										// wins.
										this.textBoxDate.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 4:
									{
										this.textBoxDate.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 5:
									{
										this.textBoxDate.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 6:
									{
										this.textBoxDate.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 7:
									{
										this.textBoxDate.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 8:
									{
										// In the channel table, index 8 is "link". The link is not
										// shown on its own; it is kept to be appended to the
										// description.
										AddToDescription = ", [ " + xr.ReadString().Trim(new char[] {' ','\t','\r','\n'}) + " ]";
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 9:
									{
										// In the channel table, index 9 is "title", and it fills
										// the title box.
										this.textBoxTitle.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.textBoxTitle.Text = treeView_RemoveSpecialCharactersInSomeXmlTags(this.textBoxTitle.Text);
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 10:
									{
										// Cases 10 and 11 ("category" and "dc:subject") both fill
										// the category box, so the later one wins.
										this.textBoxCategory.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 11:
									{
										this.textBoxCategory.Text = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 12:
									{
										// Case 12 is the first "item" tag. It ends the channel
										// scan, so the items' own titles and links never overwrite
										// the channel's.
										foundit = true;
										break;	
									}
								}
							}

							// This breaks only on an element node. Once the item start tag is
							// reached, the inner loop ends and the outer loop merely reads on.
							if (xr.NodeType == System.Xml.XmlNodeType.Element)
							{
								if(foundit == true)
								{
									break;
								}
							}
						}
					}
				}
			}
			catch(System.Exception parsingEx)
			{
				// A parse error leaves whatever boxes were already filled, marks the label red,
				// and lets the second pass still run.
				this.labelError.BackColor = System.Drawing.Color.Red;
				this.toolTip.SetToolTip(this.labelError , "Error is occure. Channel element in rss format is not correct: " + parsingEx.Message);
				this.toolTip.SetToolTip(this.treeView, "Error is occure. Channel element in rss format is not correct: " + parsingEx.Message);
			}
			finally
			{
				if(reader != null)
				{
					reader.Close();
				}
				if(xr != null)
				{
					xr.Close();
				}
			}


			//Second we have to Read All Items of this Channel
			try
			{
				// Second pass: reopen the cache and build one tree node per "item" element.
				reader = new StreamReader(getPaths.installedDirectory + @"\WebServer\ChannelRss-" + (this.indexChannel_Rss+1) + "_FeedRss-" + (this.indexFeed_Rss+1));
				xr = new XmlTextReader(reader);
				xr.XmlResolver = null;
				xr.WhitespaceHandling = System.Xml.WhitespaceHandling.None;
				bool foundit = false;
				while (xr.Read()) 
				{
					if (xr.NodeType == System.Xml.XmlNodeType.Element && String.Compare(xr.Name, "item" , true) == 0 )
					{
						foundit = false;
						while (xr.Read()) 
						{
							// The item table uses its own numbering, which differs from the
							// channel table's.
							ObjIndex = globalVariables.rssItemTags[(xr.Name.ToLower())];
							if(ObjIndex != null)
							{
								switch ((int)ObjIndex)
								{
									case 0 :
									{
										// The first non-empty description-like tag wins
										// (description, content:encoded, body or abstract). Later
										// ones are skipped.
										if(description.Length == 0)
										{
											description = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
											description = description.Replace("\n" , " ");
											description = description.Replace("\r" , " ");
											treeView_RemoveSpecialCharactersInSomeXmlTags(ref description);
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 1:
									{
										if(description.Length == 0)
										{
											// ReadInnerXml keeps the markup inside content:encoded
											// and body. It also leaves the reader on the node
											// after the end tag. The loop's next Read would skip
											// past that node, so a directly following date or link
											// element is read here instead.
											description = xr.ReadInnerXml().Trim(new char[] {' ','\t','\r','\n'});
											if(String.Compare(xr.Name , "pubDate" , true) == 0 ||
												String.Compare(xr.Name , "dc:date" , true) == 0 ||
												String.Compare(xr.Name , "lastBuildDate" , true) == 0 ||
												String.Compare(xr.Name , "lastmod" , true) == 0 ||
												String.Compare(xr.Name , "created" , true) == 0)
											{
												// Read moves from the date element onto its text
												// node, so Value is the date text. This can replace
												// a date that is already stored.
												xr.Read();
												date = xr.Value;
											}
											else if(String.Compare(xr.Name , "link" , true) == 0)
											{
												xr.Read();
												link = xr.Value;
											}
											description = description.Replace("\n" , " ");
											description = description.Replace("\r" , " ");
											treeView_RemoveSpecialCharactersInSomeXmlTags(ref description);
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 2 :
									{
										if(description.Length == 0)
										{
											description = xr.ReadInnerXml().Trim(new char[] {' ','\t','\r','\n'});
											if(String.Compare(xr.Name , "pubDate" , true) == 0 ||
												String.Compare(xr.Name , "dc:date" , true) == 0 ||
												String.Compare(xr.Name , "lastBuildDate" , true) == 0 ||
												String.Compare(xr.Name , "lastmod" , true) == 0 ||
												String.Compare(xr.Name , "created" , true) == 0)
											{
												xr.Read();
												date = xr.Value;
											}
											else if(String.Compare(xr.Name , "link" , true) == 0)
											{
												xr.Read();
												link = xr.Value;
											}
											description = description.Replace("\n" , " ");
											description = description.Replace("\r" , " ");
											treeView_RemoveSpecialCharactersInSomeXmlTags(ref description);
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 3:
									{
										if(description.Length == 0)
										{
											description = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
											description = description.Replace("\n" , " ");
											description = description.Replace("\r" , " ");
											treeView_RemoveSpecialCharactersInSomeXmlTags(ref description);
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 4:
									{
										// Cases 4 to 8 are the date-like tags. Only the first
										// non-empty one is kept.
										if(date.Length == 0)
										{
											date = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 5:
									{
										if(date.Length == 0)
										{
											date = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 6:
									{
										if(date.Length == 0)
										{
											date = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 7:
									{
										if(date.Length == 0)
										{
											date = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 8:
									{
										if(date.Length == 0)
										{
											date = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 9:
									{
										if(link.Length == 0)
										{
											// The first link tag in the item wins.
											link = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										}
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 10:
									{
										// Unlike the other fields, the title has no emptiness
										// check, so the last title tag in the item wins.
										title = xr.ReadString().Trim(new char[] {' ','\t','\r','\n'});
										treeView_RemoveSpecialCharactersInSomeXmlTags(ref title);
										this.progressBar.Value = (int)(reader.BaseStream.Position);
										break;
									}
									case 11:
									{
										// The loop begins after the item's start tag, so the next
										// "item" name it meets is normally the closing </item>.
										// That sets foundit and ends this item below.
										foundit = true;
										break;
									}
								}
							}
							
							if (xr.NodeType == XmlNodeType.EndElement)
							{
								if(foundit == true)
								{
									break;
								}
							}
						}

						//If we are finished with this item we call Delegate Method and Send it all parohaters.
						AddNodeHandler delegateMethod = new AddNodeHandler(this.AddNodeToTreeView);
						// CreateControls already runs on the tree's thread, so this Invoke adds
						// the node synchronously before the fields are reset.
						this.treeView.Invoke(delegateMethod , new object[]{title , description , link , date});

						// The fields are cleared so that the first-wins checks start fresh for the
						// next item.
						title = "";
						description = "";
						link = "";
						date = "";
					}
				}

				// Yellow means the download failed and the older cache was shown. That warning is
				// kept. Any other colour, including red from the first pass, is reset to show
				// success.
				if(this.labelError.BackColor != System.Drawing.Color.Yellow)
				{
					this.labelError.BackColor = this.BackColor;
					this.toolTip.SetToolTip(this.labelError , "This is the Last Successful Update of Current Rss-Feed-News for the Moment");
					this.toolTip.SetToolTip(this.treeView, "This is the Last Successful Update of Current Rss-Feed-News for the Moment");
				}
			}
			catch(System.Exception ex)
			{
				this.labelError.BackColor = System.Drawing.Color.Red;
				this.toolTip.SetToolTip(this.labelError , "Error is occure. Current item element in rss format is not correct: " + ex.Message);
				this.toolTip.SetToolTip(this.treeView, "Error is occure. Current item element in rss format is not correct: " + ex.Message);
			}
			finally
			{
				// The bar is filled even after an error, so it never stays part-way.
				this.progressBar.Value = this.progressBar.Maximum;
				if(reader != null)
				{
					reader.Close();
				}
				if(xr != null)
				{
					xr.Close();
				}
			}
		}

		/// <summary>
		/// Turns an HTML fragment into plain text with tabs and line breaks. It is used only for
		/// the plain-text fallback of the description viewer. On any exception it returns the input
		/// unchanged.
		/// </summary>
		private string treeView_StripHTML(string source)
		{
			try
			{
				string result;

				// Remove HTML Development formatting
				// Replace line breaks with space
				// because browsers inserts space
				result = source.Replace("\r", " ");
				// Replace line breaks with space
				// because browsers inserts space
				result = result.Replace("\n", " ");
				// Remove step-formatting
				result = result.Replace("\t", string.Empty);
				// Remove repeating spaces because browsers ignore them
				result = System.Text.RegularExpressions.Regex.Replace(result,@"( )+", " ");

				// Remove the header (prepare first by clearing attributes)
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*head([^>])*>", "<head>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<( )*(/)( )*head( )*>)", "</head>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Newlines were already turned into spaces, so "." reaches across the whole text.
				// Because ".*" is greedy, it removes everything from the first <head> to the last
				// </head>. The same holds for script and style.
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<head>).*(</head>)", string.Empty, 
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// remove all scripts (prepare first by clearing attributes)
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*script([^>])*>", "<script>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<( )*(/)( )*script( )*>)", "</script>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<script>).*(</script>)", string.Empty,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// remove all styles (prepare first by clearing attributes)
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*style([^>])*>", "<style>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<( )*(/)( )*style( )*>)", "</style>",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"(<style>).*(</style>)", string.Empty,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// insert tabs in spaces of <td> tags
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*td([^>])*>", "\t",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// insert line breaks in places of <BR> and <LI> tags
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*br( )*>", "\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*li( )*>", "\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// insert line paragraphs (double line breaks) in place
				// if <P>, <DIV> and <TR> tags
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*div([^>])*>", "\r\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*tr([^>])*>", "\r\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<( )*p([^>])*>", "\r\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// Remove remaining tags like <a>, links, images,
				// comments etc - anything thats enclosed inside < >
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"<[^>]*>", string.Empty,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// replace special characters:
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&nbsp;", " " ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&bull;", " * " ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&lsaquo;", "<" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&rsaquo;", ">" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&trade;", "(tm)" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&frasl;", "/" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Entities are decoded only after every tag has been removed, so "&lt;b&gt;" stays
				// as the visible text "<b>" and is not stripped as a tag.
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&lt;", "<" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&gt;", ">" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&copy;", "(c)" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&reg;", "(r)" ,
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Remove all others. More can be added, see
				// http://hotwired.lycos.com/webmonkey/reference/special_characters/
				result = System.Text.RegularExpressions.Regex.Replace(result,
					@"&(.{2,6});", string.Empty, 
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// make line breaking consistent
				result = result.Replace("\n", "\r");

				// Remove extra line breaks and tabs:
				// replace over 2 breaks with 2 and over 4 tabs with 4. 
				// Prepare first to remove any whitespaces in between
				// the escaped characters and remove redundant tabs in between line breaks
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\r)( )+(\r)", "\r\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\t)( )+(\t)", "\t\t",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\t)( )+(\r)", "\t\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\r)( )+(\t)", "\r\t",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Remove redundant tabs
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\r)(\t)+(\r)", "\r\r",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				result = System.Text.RegularExpressions.Regex.Replace(result,
					"(\r)(\t)+", "\r\t",
					System.Text.RegularExpressions.RegexOptions.IgnoreCase);

				// Remove multiple tabs following a line break with just one tab
				string breaks = "\r\r\r";
				string tabs = "\t\t\t\t\t";
				// Each pass shrinks runs of the current length, growing by one character per pass:
				// "\r\r\r" becomes "\r\r", and five tabs become four. The bound is re-read from
				// the shrinking string on every pass.
				for (int index=0; index<result.Length; index++) 
				{
					result = result.Replace(breaks, "\r\r");
					result = result.Replace(tabs, "\t\t\t\t");
					breaks += "\r";
					tabs += "\t";
				}

				// Leading and trailing breaks are kept here; the caller trims them.
				return result;
			}
			catch
			{
				return source;
			}
		}

		/// <summary>
		/// Decodes a fixed list of numeric character references and &amp;quot;, &amp;amp;, &amp;lt;
		/// and &amp;gt;, including zero-padded forms such as "&amp;#032;". It returns the new
		/// string. The replacements run in order, so output from an earlier step can match a later
		/// one: "&amp;amp;#60;" becomes "&amp;#60;" and then "&lt;".
		/// </summary>
		private string treeView_RemoveSpecialCharactersInSomeXmlTags(string pattern)
		{
			pattern = pattern.Replace("&#32;" , " ");
			pattern = pattern.Replace("&#33;" ,"!");
			pattern = pattern.Replace("&quot;" ,"\"");
			pattern = pattern.Replace("&#34;" ,"\"");
			pattern = pattern.Replace("&#35;" ,"#");
			pattern = pattern.Replace("&#36;" ,"$");
			pattern = pattern.Replace("&#37;" ,"%");
			pattern = pattern.Replace("&amp;" ,"&");
			pattern = pattern.Replace("&#38;" ,"&");
			pattern = pattern.Replace("&#39;" , "'");
			pattern = pattern.Replace("&#40;" ,"(");
			pattern = pattern.Replace("&#41;" ,")");
			pattern = pattern.Replace("&#42;" ,"*");
			pattern = pattern.Replace("&#43;" ,"+");
			pattern = pattern.Replace("&#44;" ,",");
			pattern = pattern.Replace("&#45;" ,"-");
			pattern = pattern.Replace("&#46;" ,".");
			pattern = pattern.Replace("&#47;" ,"/");
			pattern = pattern.Replace("&#58;" ,":");
			pattern = pattern.Replace("&#59;" ,";");
			pattern = pattern.Replace("&#60;" ,"<");
			pattern = pattern.Replace("&lt;" ,"<");
			pattern = pattern.Replace("&#61;" ,"=");
			pattern = pattern.Replace("&#62;" ,">");
			pattern = pattern.Replace("&gt;" ,">");
			pattern = pattern.Replace("&#63;" ,"?");
			pattern = pattern.Replace("&#64;" ,"@");
			pattern = pattern.Replace("&#91;" ,"[");
			pattern = pattern.Replace("&#92;" ,@"\");
			pattern = pattern.Replace("&#93;" ,"]");
			pattern = pattern.Replace("&#94;" ,"^");
			pattern = pattern.Replace("&#95;" ,"_");
			pattern = pattern.Replace("&#96;" ,"`");
			pattern = pattern.Replace("&#123;" ,"{");
			pattern = pattern.Replace("&#124;" ,"|");
			pattern = pattern.Replace("&#125;" ,"}");
			pattern = pattern.Replace("&#126;" ,"~");
			pattern = pattern.Replace("&#032;" , " ");
			pattern = pattern.Replace("&#033;" ,"!");
			pattern = pattern.Replace("&#034;" ,"\"");
			pattern = pattern.Replace("&#035;" ,"#");
			pattern = pattern.Replace("&#036;" ,"$");
			pattern = pattern.Replace("&#037;" ,"%");
			pattern = pattern.Replace("&#038;" ,"&");
			pattern = pattern.Replace("&#039;" , "'");
			pattern = pattern.Replace("&#040;" ,"(");
			pattern = pattern.Replace("&#041;" ,")");
			pattern = pattern.Replace("&#042;" ,"*");
			pattern = pattern.Replace("&#043;" ,"+");
			pattern = pattern.Replace("&#044;" ,",");
			pattern = pattern.Replace("&#045;" ,"-");
			pattern = pattern.Replace("&#046;" ,".");
			pattern = pattern.Replace("&#047;" ,"/");
			pattern = pattern.Replace("&#058;" ,":");
			pattern = pattern.Replace("&#059;" ,";");
			pattern = pattern.Replace("&#060;" ,"<");
			pattern = pattern.Replace("&#061;" ,"=");
			pattern = pattern.Replace("&#062;" ,">");
			pattern = pattern.Replace("&#063;" ,"?");
			pattern = pattern.Replace("&#064;" ,"@");
			pattern = pattern.Replace("&#091;" ,"[");
			pattern = pattern.Replace("&#092;" ,@"\");
			pattern = pattern.Replace("&#093;" ,"]");
			pattern = pattern.Replace("&#094;" ,"^");
			pattern = pattern.Replace("&#095;" ,"_");
			pattern = pattern.Replace("&#096;" ,"`");
			pattern = pattern.Replace("&#0123;" ,"{");
			pattern = pattern.Replace("&#0124;" ,"|");
			pattern = pattern.Replace("&#0125;" ,"}");
			pattern = pattern.Replace("&#0126;" ,"~");
			return pattern;
		}

		/// <summary>
		/// This is the same replacement table as the string-returning overload, but the result is
		/// written back into the caller's variable.
		/// </summary>
		private void treeView_RemoveSpecialCharactersInSomeXmlTags(ref string pattern)
		{
			pattern = pattern.Replace("&#32;" , " ");
			pattern = pattern.Replace("&#33;" ,"!");
			pattern = pattern.Replace("&quot;" ,"\"");
			pattern = pattern.Replace("&#34;" ,"\"");
			pattern = pattern.Replace("&#35;" ,"#");
			pattern = pattern.Replace("&#36;" ,"$");
			pattern = pattern.Replace("&#37;" ,"%");
			pattern = pattern.Replace("&amp;" ,"&");
			pattern = pattern.Replace("&#38;" ,"&");
			pattern = pattern.Replace("&#39;" , "'");
			pattern = pattern.Replace("&#40;" ,"(");
			pattern = pattern.Replace("&#41;" ,")");
			pattern = pattern.Replace("&#42;" ,"*");
			pattern = pattern.Replace("&#43;" ,"+");
			pattern = pattern.Replace("&#44;" ,",");
			pattern = pattern.Replace("&#45;" ,"-");
			pattern = pattern.Replace("&#46;" ,".");
			pattern = pattern.Replace("&#47;" ,"/");
			pattern = pattern.Replace("&#58;" ,":");
			pattern = pattern.Replace("&#59;" ,";");
			pattern = pattern.Replace("&#60;" ,"<");
			pattern = pattern.Replace("&lt;" ,"<");
			pattern = pattern.Replace("&#61;" ,"=");
			pattern = pattern.Replace("&#62;" ,">");
			pattern = pattern.Replace("&gt;" ,">");
			pattern = pattern.Replace("&#63;" ,"?");
			pattern = pattern.Replace("&#64;" ,"@");
			pattern = pattern.Replace("&#91;" ,"[");
			pattern = pattern.Replace("&#92;" ,@"\");
			pattern = pattern.Replace("&#93;" ,"]");
			pattern = pattern.Replace("&#94;" ,"^");
			pattern = pattern.Replace("&#95;" ,"_");
			pattern = pattern.Replace("&#96;" ,"`");
			pattern = pattern.Replace("&#123;" ,"{");
			pattern = pattern.Replace("&#124;" ,"|");
			pattern = pattern.Replace("&#125;" ,"}");
			pattern = pattern.Replace("&#126;" ,"~");
			pattern = pattern.Replace("&#032;" , " ");
			pattern = pattern.Replace("&#033;" ,"!");
			pattern = pattern.Replace("&#034;" ,"\"");
			pattern = pattern.Replace("&#035;" ,"#");
			pattern = pattern.Replace("&#036;" ,"$");
			pattern = pattern.Replace("&#037;" ,"%");
			pattern = pattern.Replace("&#038;" ,"&");
			pattern = pattern.Replace("&#039;" , "'");
			pattern = pattern.Replace("&#040;" ,"(");
			pattern = pattern.Replace("&#041;" ,")");
			pattern = pattern.Replace("&#042;" ,"*");
			pattern = pattern.Replace("&#043;" ,"+");
			pattern = pattern.Replace("&#044;" ,",");
			pattern = pattern.Replace("&#045;" ,"-");
			pattern = pattern.Replace("&#046;" ,".");
			pattern = pattern.Replace("&#047;" ,"/");
			pattern = pattern.Replace("&#058;" ,":");
			pattern = pattern.Replace("&#059;" ,";");
			pattern = pattern.Replace("&#060;" ,"<");
			pattern = pattern.Replace("&#061;" ,"=");
			pattern = pattern.Replace("&#062;" ,">");
			pattern = pattern.Replace("&#063;" ,"?");
			pattern = pattern.Replace("&#064;" ,"@");
			pattern = pattern.Replace("&#091;" ,"[");
			pattern = pattern.Replace("&#092;" ,@"\");
			pattern = pattern.Replace("&#093;" ,"]");
			pattern = pattern.Replace("&#094;" ,"^");
			pattern = pattern.Replace("&#095;" ,"_");
			pattern = pattern.Replace("&#096;" ,"`");
			pattern = pattern.Replace("&#0123;" ,"{");
			pattern = pattern.Replace("&#0124;" ,"|");
			pattern = pattern.Replace("&#0125;" ,"}");
			pattern = pattern.Replace("&#0126;" ,"~");
		}

		/// <summary>
		/// This delegate type lets CreateControls pass an item's four fields through
		/// treeView.Invoke.
		/// </summary>
		private delegate void AddNodeHandler(string title , string description , string link , string date);
		private void AddNodeToTreeView(string title , string description , string link , string date)
		{
			// The child order is fixed (description at 0, link at 1, date at 2), and
			// treeView_DoubleClick relies on these indices.
			this.treeView.Nodes.Add(new TreeNode(title , new TreeNode[]{new TreeNode(description) ,new TreeNode(link) , new TreeNode(date)}));
		}


		//This method downloads given url. If it successes returns True , otherwise False
		private bool DownloadRssFile()
		{
			// Runs on the worker thread. It returns true if a usable cache file exists afterwards,
			// either freshly downloaded or left from an earlier run.
			bool fileDownloaded = false;

			// This reset is posted ahead of the later progress updates, and a
			// SynchronizationContext runs posted work in order, so 50 and 100 are measured on a
			// 1000-step scale.
			this.PostToWindowThread(delegate
			{
				this.progressBar.Maximum = 1000;
				this.progressBar.Minimum = 0;
				this.progressBar.Value = 0;
			});

			//For Reading Source of that URL
			HttpWebRequest httpWebRequest = null;
			HttpWebResponse httpWebResponse = null;
			StreamReader readTextFile = null;
			StreamWriter writeTextFile = null;
			try
			{
				// The URL is read from the URL box, which the tick handler disabled so it can't
				// change during the download.
				httpWebRequest = (HttpWebRequest)HttpWebRequest.Create(this.textBoxUrl.Text);
				httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();
				// The cache file is opened for overwriting only after GetResponse has returned. A
				// failed request therefore leaves the previous file untouched for the fallback
				// below.
				readTextFile = new StreamReader(httpWebResponse.GetResponseStream() , System.Text.Encoding.UTF8);

				//For wrigint Source of that URL
				writeTextFile = new StreamWriter(getPaths.installedDirectory + @"\WebServer\ChannelRss-" + (this.indexChannel_Rss+1) + "_FeedRss-" + (this.indexFeed_Rss+1) , false);

				this.PostToWindowThread(delegate { this.progressBar.Value = 50; });
				string tempStringReader = "";
				// The file is copied line by line and written back with WriteLine, so line endings
				// in the cache are the writer's own.
				while ((tempStringReader = readTextFile.ReadLine()) != null) 
				{
					writeTextFile.WriteLine(tempStringReader);
				}
				fileDownloaded = true;
				this.PostToWindowThread(delegate
				{
					this.progressBar.Value = 100;
					this.labelError.BackColor = this.BackColor;
					this.toolTip.SetToolTip(this.labelError , "This is the Last Successful Download of Current Rss-Feed-News for the Moment");
					this.toolTip.SetToolTip(this.treeView, "This is the Last Successful Download of Current Rss-Feed-News for the Moment");
				});
			}
			catch(System.Exception exDownload)
			{
				try
				{
					// Fallback: any non-empty cache file from an earlier run counts as usable. A
					// missing file also lands in the catch and counts as not usable.
					FileInfo fileTempDownload = new FileInfo(getPaths.installedDirectory + @"\WebServer\ChannelRss-" + (this.indexChannel_Rss+1) + "_FeedRss-" + (this.indexFeed_Rss+1));
					if(fileTempDownload.Length > 0)
					{
						fileDownloaded = true;
					}
					else
					{
						fileDownloaded = false;
					}
				}
				catch
				{
					fileDownloaded = false;
				}

				// The exception and the flag are captured in the delegate, which runs later on the
				// window's thread.
				this.PostToWindowThread(delegate
				{
					if(fileDownloaded == false)
					{
						this.progressBar.Value = this.progressBar.Maximum;
						this.labelError.BackColor = System.Drawing.Color.Red;
						this.toolTip.SetToolTip(this.labelError , "Error is occure while trying to download current Rss-Feed-News: " + exDownload.Message);
						this.toolTip.SetToolTip(this.treeView, "Error is occure while trying to download current Rss-Feed-News: " + exDownload.Message);
					}
					else
					{
						this.labelError.BackColor = System.Drawing.Color.Yellow;
						this.toolTip.SetToolTip(this.labelError , "Error is occure while trying to download current Rss-Feed-News.\nOld version of this file is loaded!");
						this.toolTip.SetToolTip(this.treeView, "Error is occure while trying to download current Rss-Feed-News.\nOld version of this file is loaded!");
					}
				});
			}
			finally
			{
				// The writer is flushed and closed even after a failure, so the cache file is
				// released before CreateControls reopens it.
				if(readTextFile != null)
				{
					readTextFile.Close();
				}
				if(httpWebResponse != null)
				{
					httpWebResponse.Close();
				}
				if(writeTextFile != null)
				{
					writeTextFile.Flush();
					writeTextFile.Close();
				}
			}

			return fileDownloaded;
		}

		
		/// <summary>
		/// Only leaf nodes react, so double-clicking an item's title does nothing; every item node
		/// has three children.
		/// </summary>
		private void treeView_DoubleClick(object sender, System.EventArgs e)
		{
			if(this.treeView.SelectedNode != null && this.treeView.SelectedNode.Nodes.Count == 0)
			{
				// Child 0 is the description. It opens in a viewer window, while the link and date
				// children open the item's link in the browser.
				if(this.treeView.SelectedNode.Index == 0)
				{
					//Create a screen for viewing that text
					ShowRssScreen sR = new ShowRssScreen();
					sR.Text += " - " + this.treeView.SelectedNode.Parent.Text;
					sR.textBoxTitle.Text = this.treeView.SelectedNode.Parent.Text;
					//Try to Read as HTML
					try
					{
						// The description text goes in unencoded, because it may carry markup kept
						// by ReadInnerXml. The date is HTML-encoded.
						string data = "<font style=\"FONT-FAMILY: Arial; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 13px;\">" + this.treeView.SelectedNode.Text + "</font>";
						data += "<br><font style=\"FONT-FAMILY: Arial; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 10px;\">" + WebUtility.HtmlEncode(this.treeView.SelectedNode.Parent.Nodes[2].Text) + "</font>";
						// Encoding.Unicode's preamble is the UTF-16 byte order mark. Decoding it
						// gives a one-character prefix at the front of the document string.
						byte[] bPreamble = System.Text.Encoding.Unicode.GetPreamble();
						string sPreamble = System.Text.Encoding.Unicode.GetString(bPreamble , 0 , bPreamble.Length);
						data = sPreamble + data;
						sR.htmlEngine.LoadDocument(data);
					}
					//Try to Read as Normal Text
					catch
					{
						// If the HTML viewer throws, the description and date are shown instead as
						// stripped plain text in a visible text box.
						sR.textBoxDescription.Text = this.treeView.SelectedNode.Text;
						sR.textBoxDescription.Text += "\r\n" + this.treeView.SelectedNode.Parent.Nodes[2].Text;
						sR.textBoxDescription.Text = this.treeView_StripHTML(sR.textBoxDescription.Text);
						sR.textBoxDescription.Text = sR.textBoxDescription.Text.Trim(new char[] {' ','\t','\r','\n'});
						sR.textBoxDescription.Visible = true;
					}

					// The viewer gets the item's link from child 1.
					sR.urlNews = this.treeView.SelectedNode.Parent.Nodes[1].Text;
					sR.Show();
					// Selection moves to the item node, so the same child can be double-clicked
					// again at once.
					this.treeView.SelectedNode = this.treeView.SelectedNode.Parent;
				}
				else
				{
					if(this.treeView.SelectedNode.Parent.Nodes[1].Text.StartsWith("http://") || this.treeView.SelectedNode.Parent.Nodes[1].Text.StartsWith("https://"))
					{
						Process.Start(this.treeView.SelectedNode.Parent.Nodes[1].Text);
					}
					else
					{
						Process.Start("http://" + this.treeView.SelectedNode.Parent.Nodes[1].Text);
					}
				}
			}
		}

		/// <summary>
		/// Besides the user's clicks, timerRefresh_ShowRssFile calls this with null arguments to
		/// reapply the box's state to a freshly filled tree.
		/// </summary>
		private void checkBoxExpandAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(this.checkBoxExpandAll.Checked)
			{
				this.treeView.ExpandAll();
			}
			else
			{
				this.treeView.CollapseAll();
			}
		}

		/// <summary>
		/// This goes through the same path as a timer tick, so a click during a running download is
		/// ignored.
		/// </summary>
		private void buttonRefresh_Click(object sender, System.EventArgs e)
		{
			if(this.checkBoxEnableDisable.Checked)
			{
				this.Feed_RssThreadTimer_Tick(sender , e);
			}
			else
			{
				MessageBox.Show("You must enable this feed to refresh" , "Enable current feed" , System.Windows.Forms.MessageBoxButtons.OK , MessageBoxIcon.Information);
			}
		}

		/// <summary>
		/// This takes effect only while the feed is enabled. Otherwise the new value is read when
		/// the timer is next created.
		/// </summary>
		private void numericUpDownRefresh_ValueChanged(object sender, System.EventArgs e)
		{
			if(this.timerRefresh != null)
			{
				// The value is in minutes, as on enable: 30 gives 1800000 ms.
				this.timerRefresh.Interval = (int)this.numericUpDownRefresh.Value * (60*1000);
			}
		}
	}
}
