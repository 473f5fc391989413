/*
 * Gathers the RSS items, picture items, shared files, shared screen and MyRss tree nodes that the
 * main form passes in into one list, and publishes that list as Rss.xml and, optionally, as a WML
 * page Rss.wml in the WebServer folder under the install directory. The load button fills
 * listViewNormal from the channel objects. The check boxes, the Delete key and column sorting then
 * rewrite the files from the list's current rows, so the files mirror the list rather than the
 * channel sources. The mail buttons read a written file back and hand it to the default mail
 * program through a mailto link. ListViewItemComparer does the column sort, and the settings
 * button stores the check box and address values through the shared XmlSerialization object.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Windows.Forms;

namespace ChannelsAndFeeds
	{
	/// <summary>
	/// Keeps references to the main form's channel objects and reads their controls' current text
	/// each time the list is loaded; it does not own or dispose them.
	/// </summary>
	public class Feed_PublishRss : System.Windows.Forms.UserControl
		{
		//Get XmlSerialization from other Feed
		XmlSerialization xmlSerialize;

		//Flag for sorting mode :) Acending or Descending
		public enum SortOrder { AscendingOrder = 1, DescendingOrder }
		/// <summary>
		/// True means the next header click sorts ascending. Each click flips it whatever column is
		/// clicked, so clicking Title and then Link gives ascending Title, then descending Link.
		/// </summary>
		bool AscendingOrDescendingNormal;

		//Get FilesAndPaths from other Feed
		FilesAndPaths getPaths;

		//Getting native IP address
		public string ipWebServerAddress;

		//Application Channel_Rss
		private Channel_Rss[] channel_Rss;

		//Application Channel_Picture
		private Channel_Picture[] channel_Picture;

		//Application Channel_MyRss
		private Channel_MyRss channel_MyRss;

		//Application Channel_PublishFiles :) If it will not be null :)
		private Channel_PublishFiles channel_PublishFiles;

		//Application Channel_PublishScreen :) If it will not be null :)
		private Channel_PublishScreen channel_PublishScreen;

		//This is main feed :) Windows Form User Components

		public System.Windows.Forms.GroupBox groupBox;
		private System.Windows.Forms.Button buttonSaveNewValuesInSettingsXml;
		private System.Windows.Forms.GroupBox groupBoxPublishToMobileBrowser;
		private System.Windows.Forms.TextBox textBoxUrlMobile;
		public System.Windows.Forms.TextBox textBoxEmailAddressMobile;
		public System.Windows.Forms.CheckBox checkBoxEnableDisableMobile;
		private System.Windows.Forms.Button buttonSendLinkToMobilePhoneViaEmail2Sms;
		private System.Windows.Forms.GroupBox groupBoxPublishToNormalBrowser;
		private System.Windows.Forms.Button buttonLoadMonitoringFeeds;
		/// <summary>
		/// Rows have six columns in a fixed order: 0 number, 1 channel text, 2 feed name, 3 title,
		/// 4 description, 5 link. Matching, file writing and sorting all index SubItems by these
		/// positions. AllowColumnReorder changes only the display order, not these indices.
		/// </summary>
		private System.Windows.Forms.ListView listViewNormal;
		private System.Windows.Forms.Button buttonSendLinkToSomeComputerViaEmailNormal;
		public System.Windows.Forms.TextBox textBoxEmailAddressNormal;
		public System.Windows.Forms.CheckBox checkBoxEnableDisableNormal;
		private System.Windows.Forms.TextBox textBoxUrlNormal;
		private System.Windows.Forms.ColumnHeader columnHeaderDescription;
		private System.Windows.Forms.ToolTip toolTip;
		/// <summary>
		/// Gets one image per added row, in the order rows are added, so a row's ImageIndex is the
		/// image count minus one taken just after its icon was added. It is cleared on each load
		/// and when the last row is deleted.
		/// </summary>
		private System.Windows.Forms.ImageList imageList;
		/// <summary>
		/// Shows the byte count of Rss.wml after each mobile write, and goes back to its caption
		/// when mobile publishing is switched off.
		/// </summary>
		private System.Windows.Forms.Label labelSizeOfFileRssMobile;
		private System.Windows.Forms.ColumnHeader columnHeaderNo;
		private System.Windows.Forms.ColumnHeader columnHeaderTitle;
		private System.Windows.Forms.ColumnHeader columnHeaderChannel;
		private System.Windows.Forms.ColumnHeader columnHeaderLink;
		private System.Windows.Forms.ColumnHeader columnHeaderFeed;
		/// <summary>
		/// Owns imageList and toolTip, which are created with it in InitializeComponent and
		/// released together in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;

		//Constructor of Feed_PublishRss :)
		public Feed_PublishRss( ref XmlSerialization xmlSerialize ,

			ref Channel_Rss[] channel_Rss ,
			ref Channel_Picture[] channel_Picture ,
			ref Channel_MyRss channel_MyRss ,
			ref Channel_PublishFiles channel_PublishFiles ,
			ref Channel_PublishScreen channel_PublishScreen )
			{
			//This add to us at last all components of main form :)
			this.InitializeComponent();

			//Get XmlSerialization passed from main form :)
			this.xmlSerialize = xmlSerialize;

			//Set sortMode to Acending as default :)
			this.AscendingOrDescendingNormal = true;

			//Get Application Channel_Rss passed from main form :)
			this.channel_Rss = channel_Rss;

			//Get Application Channel_Picture passed from main form :)
			this.channel_Picture = channel_Picture;

			//Get Application channel_MyRss passed from main form :)
			this.channel_MyRss = channel_MyRss;

			//Get Application Channel_PublishFiles passed from main form :)
			this.channel_PublishFiles = channel_PublishFiles;

			//Get Application Channel_PublishScreen passed from main form :)
			this.channel_PublishScreen = channel_PublishScreen;

			//create new here
			getPaths = new FilesAndPaths();

			//Getting ip web server address IP[NAT] :) If is NAT
			try
				{
				this.ipWebServerAddress = "http://" + System.Net.Dns.GetHostName() + "/";
				}
			catch
				{
				// When the host name lookup throws, a placeholder URL with the same trailing slash
				// keeps the later concatenations well formed.
				this.ipWebServerAddress = "http://TurnOnWebServerToShareFiles/";
				}

			//Create WebServer dir
			if ( Directory.Exists( getPaths.installedDirectory + @"\WebServer\" ) == false )
				{
				//Create directory because it don't exist :)
				Directory.CreateDirectory( getPaths.installedDirectory + @"\WebServer\" );
				}
			}

		//Disposing of Feed_PublishRss :)
		//overridden to dispose components if needed.
		protected override void Dispose( bool disposing )
			{
			// Only the designer components are released on an explicit Dispose; the channel
			// objects passed to the constructor are left to their owner.
			if( disposing )
				{
				if( components != null )
					{
					components.Dispose() ;
					}
				}
			base.Dispose( disposing ) ;
			}

		//Initializing all components here :)
		private void InitializeComponent()
			{
			this.components = new System.ComponentModel.Container();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			this.groupBoxPublishToMobileBrowser = new System.Windows.Forms.GroupBox();
			this.labelSizeOfFileRssMobile = new System.Windows.Forms.Label();
			this.textBoxUrlMobile = new System.Windows.Forms.TextBox();
			this.textBoxEmailAddressMobile = new System.Windows.Forms.TextBox();
			this.checkBoxEnableDisableMobile = new System.Windows.Forms.CheckBox();
			this.buttonSendLinkToMobilePhoneViaEmail2Sms = new System.Windows.Forms.Button();
			this.groupBoxPublishToNormalBrowser = new System.Windows.Forms.GroupBox();
			this.buttonLoadMonitoringFeeds = new System.Windows.Forms.Button();
			this.listViewNormal = new System.Windows.Forms.ListView();
			this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderChannel = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderFeed = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTitle = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderLink = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList( this.components );
			this.buttonSendLinkToSomeComputerViaEmailNormal = new System.Windows.Forms.Button();
			this.textBoxEmailAddressNormal = new System.Windows.Forms.TextBox();
			this.checkBoxEnableDisableNormal = new System.Windows.Forms.CheckBox();
			this.textBoxUrlNormal = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip( this.components );
			this.groupBox.SuspendLayout();
			this.groupBoxPublishToMobileBrowser.SuspendLayout();
			this.groupBoxPublishToNormalBrowser.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.groupBox.Controls.Add( this.buttonSaveNewValuesInSettingsXml );
			this.groupBox.Controls.Add( this.groupBoxPublishToMobileBrowser );
			this.groupBox.Controls.Add( this.groupBoxPublishToNormalBrowser );
			this.groupBox.Location = new System.Drawing.Point( 7, 8 );
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size( 136, 620 );
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed Publish[Rss]";
			this.toolTip.SetToolTip( this.groupBox, "Rss Channel" );
			// 
			// buttonSaveNewValuesInSettingsXml
			// 
			this.buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSaveNewValuesInSettingsXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point( 16, 556 );
			this.buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			this.buttonSaveNewValuesInSettingsXml.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size( 104, 48 );
			this.buttonSaveNewValuesInSettingsXml.TabIndex = 2;
			this.buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			this.toolTip.SetToolTip( this.buttonSaveNewValuesInSettingsXml, "Save current values in Settings.xml" );
			this.buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler( this.buttonSaveNewValuesInSettingsXml_Click );
			// 
			// groupBoxPublishToMobileBrowser
			// 
			this.groupBoxPublishToMobileBrowser.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.groupBoxPublishToMobileBrowser.Controls.Add( this.labelSizeOfFileRssMobile );
			this.groupBoxPublishToMobileBrowser.Controls.Add( this.textBoxUrlMobile );
			this.groupBoxPublishToMobileBrowser.Controls.Add( this.textBoxEmailAddressMobile );
			this.groupBoxPublishToMobileBrowser.Controls.Add( this.checkBoxEnableDisableMobile );
			this.groupBoxPublishToMobileBrowser.Controls.Add( this.buttonSendLinkToMobilePhoneViaEmail2Sms );
			this.groupBoxPublishToMobileBrowser.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (System.Byte) ( 204 ) ) );
			this.groupBoxPublishToMobileBrowser.Location = new System.Drawing.Point( 8, 352 );
			this.groupBoxPublishToMobileBrowser.Name = "groupBoxPublishToMobileBrowser";
			this.groupBoxPublishToMobileBrowser.Size = new System.Drawing.Size( 120, 186 );
			this.groupBoxPublishToMobileBrowser.TabIndex = 1;
			this.groupBoxPublishToMobileBrowser.TabStop = false;
			this.groupBoxPublishToMobileBrowser.Text = "Publish to Mobile Browser";
			this.toolTip.SetToolTip( this.groupBoxPublishToMobileBrowser, "Publish to mobile browser this rss channel" );
			// 
			// labelSizeOfFileRssMobile
			// 
			this.labelSizeOfFileRssMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelSizeOfFileRssMobile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSizeOfFileRssMobile.Location = new System.Drawing.Point( 8, 159 );
			this.labelSizeOfFileRssMobile.Name = "labelSizeOfFileRssMobile";
			this.labelSizeOfFileRssMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelSizeOfFileRssMobile.Size = new System.Drawing.Size( 104, 19 );
			this.labelSizeOfFileRssMobile.TabIndex = 4;
			this.labelSizeOfFileRssMobile.Text = "Size of Rss.wml";
			this.labelSizeOfFileRssMobile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip( this.labelSizeOfFileRssMobile, "This is file size of Rss.wml" );
			// 
			// textBoxUrlMobile
			// 
			this.textBoxUrlMobile.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.textBoxUrlMobile.Location = new System.Drawing.Point( 8, 56 );
			this.textBoxUrlMobile.Name = "textBoxUrlMobile";
			this.textBoxUrlMobile.ReadOnly = true;
			this.textBoxUrlMobile.Size = new System.Drawing.Size( 104, 20 );
			this.textBoxUrlMobile.TabIndex = 1;
			this.textBoxUrlMobile.Text = "Turn On Wap Share!";
			this.toolTip.SetToolTip( this.textBoxUrlMobile, "This is web & local address of mobile rss channels" );
			// 
			// textBoxEmailAddressMobile
			// 
			this.textBoxEmailAddressMobile.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.textBoxEmailAddressMobile.Location = new System.Drawing.Point( 8, 80 );
			this.textBoxEmailAddressMobile.Name = "textBoxEmailAddressMobile";
			this.textBoxEmailAddressMobile.Size = new System.Drawing.Size( 104, 20 );
			this.textBoxEmailAddressMobile.TabIndex = 2;
			this.textBoxEmailAddressMobile.Text = "EmailToSms Address";
			this.toolTip.SetToolTip( this.textBoxEmailAddressMobile, "Write mobile email address (email2sms, emailTosms) of some recipient. He will re" +
				"ceive web address via email of current resource" );
			// 
			// checkBoxEnableDisableMobile
			// 
			this.checkBoxEnableDisableMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableMobile.Location = new System.Drawing.Point( 12, 29 );
			this.checkBoxEnableDisableMobile.Name = "checkBoxEnableDisableMobile";
			this.checkBoxEnableDisableMobile.Size = new System.Drawing.Size( 106, 16 );
			this.checkBoxEnableDisableMobile.TabIndex = 0;
			this.checkBoxEnableDisableMobile.Text = "Enable / Disable";
			this.toolTip.SetToolTip( this.checkBoxEnableDisableMobile, "Turn on/off mobile rss feed" );
			this.checkBoxEnableDisableMobile.CheckedChanged += new System.EventHandler( this.checkBoxEnableDisableMobile_CheckedChanged );
			// 
			// buttonSendLinkToMobilePhoneViaEmail2Sms
			// 
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Location = new System.Drawing.Point( 8, 105 );
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Name = "buttonSendLinkToMobilePhoneViaEmail2Sms";
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Size = new System.Drawing.Size( 104, 48 );
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.TabIndex = 3;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Text = "Send Link to Mobile Phone via email2sms";
			this.toolTip.SetToolTip( this.buttonSendLinkToMobilePhoneViaEmail2Sms, "Send this resource to mobile (email2sms, emailTosms) email address." );
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Click += new System.EventHandler( this.buttonSendLinkToMobilePhoneViaEmail2Sms_Click );
			// 
			// groupBoxPublishToNormalBrowser
			// 
			this.groupBoxPublishToNormalBrowser.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom ) | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.buttonLoadMonitoringFeeds );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.listViewNormal );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.buttonSendLinkToSomeComputerViaEmailNormal );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.textBoxEmailAddressNormal );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.checkBoxEnableDisableNormal );
			this.groupBoxPublishToNormalBrowser.Controls.Add( this.textBoxUrlNormal );
			this.groupBoxPublishToNormalBrowser.Location = new System.Drawing.Point( 8, 24 );
			this.groupBoxPublishToNormalBrowser.Name = "groupBoxPublishToNormalBrowser";
			this.groupBoxPublishToNormalBrowser.Size = new System.Drawing.Size( 120, 320 );
			this.groupBoxPublishToNormalBrowser.TabIndex = 0;
			this.groupBoxPublishToNormalBrowser.TabStop = false;
			this.groupBoxPublishToNormalBrowser.Text = "Publish to Normal Browser";
			this.toolTip.SetToolTip( this.groupBoxPublishToNormalBrowser, "Publish to normal browser this rss channel" );
			// 
			// buttonLoadMonitoringFeeds
			// 
			this.buttonLoadMonitoringFeeds.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonLoadMonitoringFeeds.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonLoadMonitoringFeeds.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonLoadMonitoringFeeds.Location = new System.Drawing.Point( 8, 56 );
			this.buttonLoadMonitoringFeeds.Name = "buttonLoadMonitoringFeeds";
			this.buttonLoadMonitoringFeeds.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonLoadMonitoringFeeds.Size = new System.Drawing.Size( 104, 32 );
			this.buttonLoadMonitoringFeeds.TabIndex = 1;
			this.buttonLoadMonitoringFeeds.Text = "Load Monitoring Feeds";
			this.toolTip.SetToolTip( this.buttonLoadMonitoringFeeds, "Load all created channels and feeds" );
			this.buttonLoadMonitoringFeeds.Click += new System.EventHandler( this.buttonLoadMonitoringFeeds_Click );
			// 
			// listViewNormal
			// 
			this.listViewNormal.AllowColumnReorder = true;
			this.listViewNormal.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.listViewNormal.AutoArrange = false;
			this.listViewNormal.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
					this.columnHeaderNo,
					this.columnHeaderChannel,
					this.columnHeaderFeed,
					this.columnHeaderTitle,
					this.columnHeaderDescription,
					this.columnHeaderLink} );
			this.listViewNormal.Font = new System.Drawing.Font( "Times New Roman", 8F );
			this.listViewNormal.FullRowSelect = true;
			this.listViewNormal.LabelWrap = false;
			this.listViewNormal.Location = new System.Drawing.Point( 8, 92 );
			this.listViewNormal.MultiSelect = false;
			this.listViewNormal.Name = "listViewNormal";
			this.listViewNormal.Size = new System.Drawing.Size( 104, 120 );
			this.listViewNormal.SmallImageList = this.imageList;
			this.listViewNormal.TabIndex = 2;
			this.toolTip.SetToolTip( this.listViewNormal, "List of all created channels and feeds" );
			this.listViewNormal.View = System.Windows.Forms.View.Details;
			this.listViewNormal.KeyDown += new System.Windows.Forms.KeyEventHandler( this.listViewNormal_KeyDown );
			this.listViewNormal.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.listViewNormal_ColumnClick );
			// 
			// columnHeaderNo
			// 
			this.columnHeaderNo.Text = "No";
			this.columnHeaderNo.Width = 26;
			// 
			// columnHeaderChannel
			// 
			this.columnHeaderChannel.Text = "Channel";
			this.columnHeaderChannel.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderChannel.Width = 50;
			// 
			// columnHeaderFeed
			// 
			this.columnHeaderFeed.Text = "Feed";
			this.columnHeaderFeed.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderFeed.Width = 39;
			// 
			// columnHeaderTitle
			// 
			this.columnHeaderTitle.Text = "Title";
			this.columnHeaderTitle.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderTitle.Width = 35;
			// 
			// columnHeaderDescription
			// 
			this.columnHeaderDescription.Text = "Description";
			this.columnHeaderDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderDescription.Width = 66;
			// 
			// columnHeaderLink
			// 
			this.columnHeaderLink.Text = "Link";
			this.columnHeaderLink.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderLink.Width = 34;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size( 16, 16 );
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonSendLinkToSomeComputerViaEmailNormal
			// 
			this.buttonSendLinkToSomeComputerViaEmailNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToSomeComputerViaEmailNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Location = new System.Drawing.Point( 8, 264 );
			this.buttonSendLinkToSomeComputerViaEmailNormal.Name = "buttonSendLinkToSomeComputerViaEmailNormal";
			this.buttonSendLinkToSomeComputerViaEmailNormal.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Size = new System.Drawing.Size( 104, 48 );
			this.buttonSendLinkToSomeComputerViaEmailNormal.TabIndex = 5;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Text = "Send Link to Some Computer via Email";
			this.toolTip.SetToolTip( this.buttonSendLinkToSomeComputerViaEmailNormal, "Send this resource to normal email address." );
			this.buttonSendLinkToSomeComputerViaEmailNormal.Click += new System.EventHandler( this.buttonSendLinkToSomeComputerViaEmailNormal_Click );
			// 
			// textBoxEmailAddressNormal
			// 
			this.textBoxEmailAddressNormal.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.textBoxEmailAddressNormal.Location = new System.Drawing.Point( 8, 240 );
			this.textBoxEmailAddressNormal.Name = "textBoxEmailAddressNormal";
			this.textBoxEmailAddressNormal.Size = new System.Drawing.Size( 104, 20 );
			this.textBoxEmailAddressNormal.TabIndex = 4;
			this.textBoxEmailAddressNormal.Text = "Email Address";
			this.toolTip.SetToolTip( this.textBoxEmailAddressNormal, "Write email address of some recipient. He will receive web address via email of " +
				"current resource" );
			// 
			// checkBoxEnableDisableNormal
			// 
			this.checkBoxEnableDisableNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableNormal.Location = new System.Drawing.Point( 12, 29 );
			this.checkBoxEnableDisableNormal.Name = "checkBoxEnableDisableNormal";
			this.checkBoxEnableDisableNormal.Size = new System.Drawing.Size( 106, 16 );
			this.checkBoxEnableDisableNormal.TabIndex = 0;
			this.checkBoxEnableDisableNormal.Text = "Enable / Disable";
			this.toolTip.SetToolTip( this.checkBoxEnableDisableNormal, "Turn on/off normal rss feed" );
			this.checkBoxEnableDisableNormal.CheckedChanged += new System.EventHandler( this.checkBoxEnableDisableNormal_CheckedChanged );
			// 
			// textBoxUrlNormal
			// 
			this.textBoxUrlNormal.Anchor = ( (System.Windows.Forms.AnchorStyles) ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left ) | System.Windows.Forms.AnchorStyles.Right ) );
			this.textBoxUrlNormal.Location = new System.Drawing.Point( 8, 216 );
			this.textBoxUrlNormal.Name = "textBoxUrlNormal";
			this.textBoxUrlNormal.ReadOnly = true;
			this.textBoxUrlNormal.Size = new System.Drawing.Size( 104, 20 );
			this.textBoxUrlNormal.TabIndex = 3;
			this.textBoxUrlNormal.Text = "Turn On Web Share!";
			this.toolTip.SetToolTip( this.textBoxUrlNormal, "This is web & local address of normal rss channels" );
			// 
			// Feed_PublishRss
			// 
			this.Controls.Add( this.groupBox );
			this.Name = "Feed_PublishRss";
			this.Size = new System.Drawing.Size( 150, 636 );
			this.groupBox.ResumeLayout( false );
			this.groupBoxPublishToMobileBrowser.ResumeLayout( false );
			this.groupBoxPublishToNormalBrowser.ResumeLayout( false );
			this.ResumeLayout( false );

			}

		//Loading all current available feed in monitoring mode :)
		private void buttonLoadMonitoringFeeds_Click( System.Object sender ,
			System.EventArgs e )
			{
			// j walks the channel array and k the items of one channel in the RSS and picture
			// passes. i is the row number shown in column 0; it starts at 1 and advances only when
			// a row is added, so merged duplicates take no number.
			ushort j ,
				k;

			//item count :)
			uint i = 1;

			//Clear listViewNormal
			this.listViewNormal.Items.Clear();
			// Clearing the list and the images together keeps each row's ImageIndex aligned with
			// the image added for it. Since the list starts empty, the "found" branches below can
			// only match rows added earlier in this same pass.
			this.imageList.Images.Clear();

			//Rss feed
			for ( j = 0 ; j < this.channel_Rss.Length ; j++ )
				{
				//Get more Rss feeds :)
				for ( k = 0 ; k < this.channel_Rss[ j ].items.Length ; k++ )
					{
					//Multiple soures :) Yes is multiple - because you can add it to watching twice or more :)
					bool foundItemInListViewNormalUrl = false;

					//Search by url
					foreach ( ListViewItem item in this.listViewNormal.Items )
						{
						//Check if it is equal :)
						if ( String.Compare( this.channel_Rss[ j ].items[ k ].textBoxUrl.Text ,

							item.SubItems[5].Text ,

							true ) == 0 )
							{
							//Change all columns properties :)
							item.SubItems[3].Text = this.channel_Rss[ j ].items[ k ].textBoxTitle.Text;
							// A match means two RSS items share a link, compared ignoring case.
							// The later item's title and "category, description" overwrite the
							// earlier row, e.g. category "News" and description "Daily" become
							// "News, Daily".
							item.SubItems[4].Text = this.channel_Rss[ j ].items[ k ].textBoxCategory.Text + ", " +
								this.channel_Rss[ j ].items[ k ].textBoxDescription.Text;
							// Because the comparison ignored case, rewriting the link with the
							// later item's text can change only its letter case.
							item.SubItems[5].Text = this.channel_Rss[ j ].items[ k ].textBoxUrl.Text;

							//If found - don't add it :)
							foundItemInListViewNormalUrl = true;
							// Stop at the first matching row. There is only one row per link,
							// because a duplicate is merged instead of added.
							break;
							}
						}

					// Items whose link is three characters or shorter, including empty ones, get
					// no row. The icon is loaded from a resource embedded in this control's
					// assembly.
					if ( foundItemInListViewNormalUrl == false &&
						this.channel_Rss[ j ].items[ k ].textBoxUrl.Text.Length > 3 )
						{
						//Add small image :)
						this.imageList.Images.Add( new Icon( this.GetType() ,
							"Feed_Rss.ico" ) );

						//Add real new item due its not found :)
						//must use item.indexOf + num(icon)
						listViewNormal.Items.Add( i.ToString() ,
							this.imageList.Images.Count - 1 );
						// The new row was just appended, so Count-1 addresses it. AddRange fills
						// columns 1 to 5 after the number text given to Items.Add.
						listViewNormal.Items[listViewNormal.Items.Count-1].SubItems.AddRange( new string[5] { this.channel_Rss[j].Text ,
                                                    		this.channel_Rss[j].items[k].Name ,
						    this.channel_Rss[j].items[k].textBoxTitle.Text ,
                                                    		this.channel_Rss[j].items[k].textBoxCategory.Text+", "+
                                                    		this.channel_Rss[j].items[k].textBoxDescription.Text,
                                                    		this.channel_Rss[j].items[k].textBoxUrl.Text } );

						//Auto resize every colums width
						foreach ( ListViewItem item in this.listViewNormal.Items )
							{
							// For each column, a width of -1 sizes it to the longest cell and -2
							// sizes it to the header. Every row in this loop overwrites the same
							// Width, so only the last row's comparison decides, e.g. a last row
							// numbered "7", shorter than "No", leaves column 0 sized to its
							// header.
							if ( item.SubItems[0].Text.Length >= this.listViewNormal.Columns[0].Text.Length )
								{
								this.listViewNormal.Columns[0].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[0].Width = -2;
								}

							if ( item.SubItems[1].Text.Length >= this.listViewNormal.Columns[1].Text.Length )
								{
								this.listViewNormal.Columns[1].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[1].Width = -2;
								}

							if ( item.SubItems[2].Text.Length >= this.listViewNormal.Columns[2].Text.Length )
								{
								this.listViewNormal.Columns[2].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[2].Width = -2;
								}

							if ( item.SubItems[3].Text.Length >= this.listViewNormal.Columns[3].Text.Length )
								{
								this.listViewNormal.Columns[3].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[3].Width = -2;
								}

							if ( item.SubItems[4].Text.Length >= this.listViewNormal.Columns[4].Text.Length )
								{
								this.listViewNormal.Columns[4].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[4].Width = -2;
								}

							if ( item.SubItems[5].Text.Length >= this.listViewNormal.Columns[5].Text.Length )
								{
								this.listViewNormal.Columns[5].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[5].Width = -2;
								}
							}

						//up the ++i for next new Item :)
						i++;
						}
					}
				}

			//Picture feed
			for ( j = 0 ; j < this.channel_Picture.Length ; j++ )
				{
				//Get more Picture feeds :)
				for ( k = 0 ; k < this.channel_Picture[ j ].items.Length ; k++ )
					{
					//Multiple soures :) Yes is multiple - because you can add it to watching twice or more :)
					bool foundItemInListViewNormalUrl = false;

					//Search by url
					foreach ( ListViewItem item in this.listViewNormal.Items )
						{
						//Check if it is equal :)
						if ( String.Compare( this.channel_Picture[ j ].items[ k ].textBoxUrl.Text ,

							item.SubItems[5].Text ,

							true ) == 0 )
							{
							//Change all columns properties :)
							item.SubItems[3].Text = this.channel_Picture[ j ].items[ k ].textBoxTitle.Text;
							// Picture rows describe the camera as "Web Camera, WxH, Nsec.", e.g.
							// width 320, height 240 and refresh 5 give "Web Camera, 320x240,
							// 5sec.".
							item.SubItems[4].Text = "Web Camera, " +
								this.channel_Picture[ j ].items[ k ].numericUpDownWidth.Value + "x" +
								this.channel_Picture[ j ].items[ k ].numericUpDownHeight.Value + ", " +
								this.channel_Picture[ j ].items[ k ].numericUpDownRefresh.Value + "sec.";
							item.SubItems[5].Text = this.channel_Picture[ j ].items[ k ].textBoxUrl.Text;

							//If found - don't add it :)
							foundItemInListViewNormalUrl = true;
							break;
							}
						}

					// Uses the same three-character link filter as RSS items. Picture and RSS rows
					// share one list, so a picture item whose link equals an earlier RSS row's
					// link updates that row, camera description included, instead of adding one.
					if ( foundItemInListViewNormalUrl == false &&
						this.channel_Picture[ j ].items[ k ].textBoxUrl.Text.Length > 3 )
						{
						//Add small image :)
						this.imageList.Images.Add( new Icon( this.GetType() ,
							"Feed_Picture.ico" ) );

						//Add real new item due its not found :)
						//must use item.indexOf + num(icon)
						listViewNormal.Items.Add( i.ToString() ,
							this.imageList.Images.Count - 1 );
						listViewNormal.Items[listViewNormal.Items.Count-1].SubItems.AddRange( new string[5] { 
													this.channel_Picture[j].Text ,
                                                    this.channel_Picture[j].items[k].Name ,
						    this.channel_Picture[j].items[k].textBoxTitle.Text ,
													"Web Camera, " +
                                                    this.channel_Picture[j].items[k].numericUpDownWidth.Value + "x" +
                                                    this.channel_Picture[j].items[k].numericUpDownHeight.Value + ", " +
                                                    this.channel_Picture[j].items[k].numericUpDownRefresh.Value + "sec." ,
                                                    this.channel_Picture[j].items[k].textBoxUrl.Text } );

						//Auto resize every colums width
						foreach ( ListViewItem item in this.listViewNormal.Items )
							{
							// Same sizing rule as in the RSS pass: the last row in the list
							// decides each column's mode.
							if ( item.SubItems[0].Text.Length >= this.listViewNormal.Columns[0].Text.Length )
								{
								this.listViewNormal.Columns[0].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[0].Width = -2;
								}

							if ( item.SubItems[1].Text.Length >= this.listViewNormal.Columns[1].Text.Length )
								{
								this.listViewNormal.Columns[1].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[1].Width = -2;
								}

							if ( item.SubItems[2].Text.Length >= this.listViewNormal.Columns[2].Text.Length )
								{
								this.listViewNormal.Columns[2].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[2].Width = -2;
								}

							if ( item.SubItems[3].Text.Length >= this.listViewNormal.Columns[3].Text.Length )
								{
								this.listViewNormal.Columns[3].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[3].Width = -2;
								}

							if ( item.SubItems[4].Text.Length >= this.listViewNormal.Columns[4].Text.Length )
								{
								this.listViewNormal.Columns[4].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[4].Width = -2;
								}

							if ( item.SubItems[5].Text.Length >= this.listViewNormal.Columns[5].Text.Length )
								{
								this.listViewNormal.Columns[5].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[5].Width = -2;
								}
							}

						//up the ++i for next new Item :)
						i++;
						}
					}
				}

			//PublishFiles Rss :)
			if ( channel_PublishFiles != null )
				{
				// Shared files are matched by "name.extension" against the Title column. All of
				// them link to the single Files.html page.
				if ( channel_PublishFiles.feed_PublishFiles != null )
					{
					//Search on every item
					foreach ( ListViewItem itemChannels in channel_PublishFiles.feed_PublishFiles.listViewNormal.Items )
						{
						//Multiple soures :) Yes is multiple - because you can add it to watching twice or more :)
						bool foundItemInListViewNormalUrl = false;

						//Search by url
						foreach ( ListViewItem itemMonitoring in this.listViewNormal.Items )
							{
							//Check if it is equal :)
							if ( String.Compare( itemChannels.SubItems[2].Text + "." +
								itemChannels.SubItems[3].Text ,

								itemMonitoring.SubItems[3].Text ,

								true ) == 0 )
								{
								//Change every column :)
								itemMonitoring.SubItems[3].Text = itemChannels.SubItems[2].Text + "." +
									itemChannels.SubItems[3].Text;
								// A shared file already listed under the same "name.extension"
								// title gets its price, from column 1 of the source list, and its
								// comment, from column 6, refreshed. Both column positions in the
								// source list are taken as they are.
								itemMonitoring.SubItems[4].Text = "Price: " + itemChannels.SubItems[1].Text + ", " +
									"Comment: " + itemChannels.SubItems[6].Text;
								itemMonitoring.SubItems[5].Text = this.channel_PublishFiles.feed_PublishFiles.ipWebServerAddress + @"Files.html";

								//If found - don't add it :)
								foundItemInListViewNormalUrl = true;
								break;
								}
							}

						//If not found - so add it :)
						if ( foundItemInListViewNormalUrl == false )
							{
							//Add small image :)
							this.imageList.Images.Add( this.channel_PublishFiles.feed_PublishFiles.imageList.Images[itemChannels.ImageIndex] );

							//Add real new item due its not found :)
							//must use item.indexOf + num(icon)
							listViewNormal.Items.Add( i.ToString() ,
								this.imageList.Images.Count - 1 );
							// The Channel column takes the PublishFiles channel's text and the
							// Feed column the feed control's Name. Its icon is a copy of the
							// source list's image at that row's ImageIndex. There is no
							// minimum-length check here, so each source row is either merged or
							// added.
							listViewNormal.Items[listViewNormal.Items.Count-1].SubItems.AddRange( new string[5] { this.channel_PublishFiles.Text ,
							    this.channel_PublishFiles.feed_PublishFiles.Name ,

								itemChannels.SubItems[2].Text + "." +
								itemChannels.SubItems[3].Text ,

								"Price: " + itemChannels.SubItems[1].Text + ", " +
								"Comment: " + itemChannels.SubItems[6].Text ,

								this.channel_PublishFiles.feed_PublishFiles.ipWebServerAddress + @"Files.html" } );

							//Auto resize every colums width
							foreach ( ListViewItem item in this.listViewNormal.Items )
								{
								// Same last-row sizing rule as the earlier passes.
								if ( item.SubItems[0].Text.Length >= this.listViewNormal.Columns[0].Text.Length )
									{
									this.listViewNormal.Columns[0].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[0].Width = -2;
									}

								if ( item.SubItems[1].Text.Length >= this.listViewNormal.Columns[1].Text.Length )
									{
									this.listViewNormal.Columns[1].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[1].Width = -2;
									}

								if ( item.SubItems[2].Text.Length >= this.listViewNormal.Columns[2].Text.Length )
									{
									this.listViewNormal.Columns[2].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[2].Width = -2;
									}

								if ( item.SubItems[3].Text.Length >= this.listViewNormal.Columns[3].Text.Length )
									{
									this.listViewNormal.Columns[3].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[3].Width = -2;
									}

								if ( item.SubItems[4].Text.Length >= this.listViewNormal.Columns[4].Text.Length )
									{
									this.listViewNormal.Columns[4].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[4].Width = -2;
									}

								if ( item.SubItems[5].Text.Length >= this.listViewNormal.Columns[5].Text.Length )
									{
									this.listViewNormal.Columns[5].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[5].Width = -2;
									}
								}

							//up the ++i for next new Item :)
							i++;
							}
						}
					}
				}

            //PublishScreen Rss :)
            if (channel_PublishScreen != null)
				{
				// Screen sharing adds at most one row. The match compares the Feed, Title and
				// Description columns run together against the feed Name followed by "Screen" and
				// the fixed description, which is exactly what the add branch writes. Since the
				// list was cleared first, only an earlier row whose three columns run together to
				// the same text matches, and only its link is refreshed.
				if ( channel_PublishScreen.feed_PublishScreen != null )
					{
					//Multiple soures :) Yes is multiple - because you can add it to watching twice or more :)
					bool foundItemInListViewNormalUrl = false;

					//Search by url
					foreach ( ListViewItem itemMonitoring in this.listViewNormal.Items )
						{
						//Check if it is equal :)
						if ( String.Compare( this.channel_PublishScreen.feed_PublishScreen.Name + "Screen" +
							"My Shared Desktop Picture" ,

							itemMonitoring.SubItems[2].Text + itemMonitoring.SubItems[3].Text + itemMonitoring.SubItems[4].Text ,

							true ) == 0 )
							{
							//Change every column :)
							itemMonitoring.SubItems[5].Text = this.channel_PublishScreen.feed_PublishScreen.ipWebServerAddress + @"Screen.html";

							//If found - don't add it :)
							foundItemInListViewNormalUrl = true;
							break;
							}
						}

					//Because not found add new feed
					if ( foundItemInListViewNormalUrl == false )
						{
						//Add small image :)
						this.imageList.Images.Add( new Icon( this.GetType() ,
							"Feed_PublishScreen.ico" ) );

						//Add real new item due its not found :)
						//must use item.indexOf + num(icon)
						listViewNormal.Items.Add( i.ToString() ,
							this.imageList.Images.Count - 1 );
						// The link uses the screen feed's own ipWebServerAddress rather than this
						// control's, with Screen.html appended.
						listViewNormal.Items[listViewNormal.Items.Count-1].SubItems.AddRange( new string[5] { this.channel_PublishScreen.Text ,
				            this.channel_PublishScreen.feed_PublishScreen.Name ,

							"Screen" ,

							"My Shared Desktop Picture" ,

							this.channel_PublishScreen.feed_PublishScreen.ipWebServerAddress + @"Screen.html" } );

						//Auto resize every colums width
						foreach ( ListViewItem item in this.listViewNormal.Items )
							{
							// Same last-row sizing rule as the earlier passes.
							if ( item.SubItems[0].Text.Length >= this.listViewNormal.Columns[0].Text.Length )
								{
								this.listViewNormal.Columns[0].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[0].Width = -2;
								}

							if ( item.SubItems[1].Text.Length >= this.listViewNormal.Columns[1].Text.Length )
								{
								this.listViewNormal.Columns[1].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[1].Width = -2;
								}

							if ( item.SubItems[2].Text.Length >= this.listViewNormal.Columns[2].Text.Length )
								{
								this.listViewNormal.Columns[2].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[2].Width = -2;
								}

							if ( item.SubItems[3].Text.Length >= this.listViewNormal.Columns[3].Text.Length )
								{
								this.listViewNormal.Columns[3].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[3].Width = -2;
								}

							if ( item.SubItems[4].Text.Length >= this.listViewNormal.Columns[4].Text.Length )
								{
								this.listViewNormal.Columns[4].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[4].Width = -2;
								}

							if ( item.SubItems[5].Text.Length >= this.listViewNormal.Columns[5].Text.Length )
								{
								this.listViewNormal.Columns[5].Width = -1;
								}
							else
								{
								this.listViewNormal.Columns[5].Width = -2;
								}
							}

						//up the ++i for next new Item :)
						i++;
						}
					}
				}

			//Monitor MyRss :)
            if (channel_MyRss != null)
				{
				// Each top-level tree node is one MyRss entry. The code expects it to have at
				// least three children, each with a child of its own: the title under the first,
				// the link under the second and the description under the third. The link is the
				// match key.
				if ( channel_MyRss.feed_MyRss != null )
					{
					//Search on every item
                    foreach (TreeNode node in channel_MyRss.feed_MyRss.treeView.Nodes) //from feed_MyRss
						{
						//Multiple soures :) Yes is multiple - because you can add it to watching twice or more :)
						bool foundItemInListViewNormalUrl = false;

						//Search by url
						foreach ( ListViewItem itemMonitoring in this.listViewNormal.Items )
							{
							//Check if it is equal :)
							if ( String.Compare( node.Nodes[1].Nodes[0].Text ,
								itemMonitoring.SubItems[5].Text ,

								true ) == 0 )
								{
								//Change every column :)
								itemMonitoring.SubItems[3].Text = node.Nodes[0].Nodes[0].Text;
								// The description comes from the third child and the link from the
								// second, the same order the add branch uses for columns 3 to 5.
								itemMonitoring.SubItems[4].Text = node.Nodes[2].Nodes[0].Text;
								itemMonitoring.SubItems[5].Text = node.Nodes[1].Nodes[0].Text;

								//If found - don't add it :)
								foundItemInListViewNormalUrl = true;
								break;
								}
							}

						//If not found - so add it :)
                        if (foundItemInListViewNormalUrl == false && node.Nodes[1].Nodes[0].Text.Length > 3)
							{
							//Add small image :)
							this.imageList.Images.Add( new Icon( this.GetType() ,
								"Feed_PublishMyRss.ico" ) );

							//Add real new item due its not found :)
							//must use item.indexOf + num(icon)
							listViewNormal.Items.Add( i.ToString() ,
								this.imageList.Images.Count - 1 );
                            // The Feed column joins the feed control's Name and the node's own
                            // text, e.g. Name "MyFeed" and node "Tech" give "MyFeed, Tech".
                            listViewNormal.Items[listViewNormal.Items.Count - 1].SubItems.AddRange(new string[5] { this.channel_MyRss.Text,
                                this.channel_MyRss.feed_MyRss.Name + ", " + node.Text ,  
                                node.Nodes[0].Nodes[0].Text, 
                                node.Nodes[2].Nodes[0].Text,
                                node.Nodes[1].Nodes[0].Text});                          

							//Auto resize every colums width
							foreach ( ListViewItem item in this.listViewNormal.Items )
								{
								// Same last-row sizing rule as the earlier passes.
								if ( item.SubItems[0].Text.Length >= this.listViewNormal.Columns[0].Text.Length )
									{
									this.listViewNormal.Columns[0].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[0].Width = -2;
									}

								if ( item.SubItems[1].Text.Length >= this.listViewNormal.Columns[1].Text.Length )
									{
									this.listViewNormal.Columns[1].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[1].Width = -2;
									}

								if ( item.SubItems[2].Text.Length >= this.listViewNormal.Columns[2].Text.Length )
									{
									this.listViewNormal.Columns[2].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[2].Width = -2;
									}

								if ( item.SubItems[3].Text.Length >= this.listViewNormal.Columns[3].Text.Length )
									{
									this.listViewNormal.Columns[3].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[3].Width = -2;
									}

								if ( item.SubItems[4].Text.Length >= this.listViewNormal.Columns[4].Text.Length )
									{
									this.listViewNormal.Columns[4].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[4].Width = -2;
									}

								if ( item.SubItems[5].Text.Length >= this.listViewNormal.Columns[5].Text.Length )
									{
									this.listViewNormal.Columns[5].Width = -1;
									}
								else
									{
									this.listViewNormal.Columns[5].Width = -2;
									}
								}

							//up the ++i for next new Item :)
							i++;
							}
						}
					}
				}

			//create normal monitored item list :)
			if ( this.checkBoxEnableDisableNormal.Checked == true )
				{
				// Rss.xml is rewritten only when normal publishing is on. With it off, the list is
				// refilled but no file changes.
				this.listViewNormal_CreateAddRemoveModifyItems();
				}

			//Force GC.Collect() to refresh memory :)
			System.GC.Collect();
			}

		//This procedure will make Rss files Xml or Wml for Normal :)
		private void listViewNormal_CreateAddRemoveModifyItems()
			{
			// The header lines are built on each call, so pubDate and lastBuildDate both carry the
			// current UTC time in the "r" (RFC 1123) pattern with invariant culture, and the
			// channel link points at Rss.xml under ipWebServerAddress.
			short i;

			//Rss Content header list :)
			string[] rssContent = {@"<?xml version=" + "\"1.0\" encoding=\"iso-8859-1\" ?>",
                                      		@"<rss version=" + "\"2.0\">",
						              		  @"<channel>",
                                      		@"  <title>My Shared Rss</title>",
                                      		@"  <link>" + this.ipWebServerAddress + @"Rss.xml</link>",
                                      		@"  <description>My Shared Rss</description>",
                                      		@"  <language>en-us</language>",
                                      		@"  <copyright>Copyright 2001-2005 RenvoLin.com Ltd. All Rights Reserved.</copyright>",
                                      		@"  <managingEditor>RenvoLin.com</managingEditor>",
                                      		@"  <webMaster>RenvoLin.com</webMaster>",
                                      		@"  <pubDate>" + DateTime.UtcNow.ToString("r" ,
							    System.Globalization.DateTimeFormatInfo.InvariantInfo) + @"</pubDate>",
                                      		@"  <lastBuildDate>" + DateTime.UtcNow.ToString("r" ,
							     System.Globalization.DateTimeFormatInfo.InvariantInfo) + @"</lastBuildDate>",
                                      		@"  <category>Rss</category>",
                                      		@"  <generator>RenvoLin.com Content System 1.0</generator>",
                                      		@"  <image>",
                                      		@"    <title>RenvoLin</title>",
                                      		@"    <url>http://renvolin.com/logo_renvolin.com.gif</url>",
                                      		@"    <link>http://renvolin.com</link>",
                                      		@"    <width>144</width>",
                                      		@"    <height>36</height>",
                                      		@"  </image>"}; //footer line must not be declared in rssContent list below

			//Rss Footer list :)
			string[] rssFooter = {@"</channel>",
									  	 @"</rss>"};

			//Create Normal rss content :)
			System.IO.StreamWriter writerRss = null;

			// The writer opens with append set to false, so each call replaces Rss.xml whole. The
			// ISO-8859-1 encoding matches the XML declaration, and characters outside it are
			// written as '?' by the encoding's replacement fallback.
			try
				{
				//Make Rss content now :)
				writerRss = new System.IO.StreamWriter( getPaths.installedDirectory +
					@"\WebServer\Rss.xml" ,

					false ,

					Encoding.GetEncoding( "ISO-8859-1" ) );

				//Header :)
				for ( i = 0 ; i < rssContent.Length ; i++ )
					{
					writerRss.WriteLine( rssContent[i] );
					}

				//All item :)
				foreach ( ListViewItem itemMonitoring in this.listViewNormal.Items )
					{
					// Each list row becomes one item, in display order, so sorting the list
					// changes the order of items in the file.
					writerRss.WriteLine( @"  <item>" );
					writerRss.Write( @"    <title>" );
					// Escaping turns <, >, &, quotes and apostrophes into entities, e.g. "Q&A"
					// becomes "Q&amp;A", so text from a row cannot break the XML.
					writerRss.Write( EscapeXmlText( itemMonitoring.SubItems[3].Text ) );

					writerRss.WriteLine( @"</title>" );
					writerRss.Write( @"    <link>" );
					// The item link comes from column 5, which for shared files is the single
					// Files.html page.
					writerRss.Write( EscapeXmlText( itemMonitoring.SubItems[5].Text ) );
					writerRss.WriteLine( @"</link>" );
					writerRss.Write( @"    <description>" );
					writerRss.Write( EscapeXmlText( itemMonitoring.SubItems[4].Text ) );
					writerRss.WriteLine( @"</description>" );
					writerRss.Write( @"    <category>" );

					// The category joins the Channel and Feed columns with ", ".
					writerRss.Write( EscapeXmlText( itemMonitoring.SubItems[1].Text + ", " +
						itemMonitoring.SubItems[2].Text ) );

					writerRss.WriteLine( @"</category>" );
					writerRss.WriteLine( @"  </item>" );
					}

				//Make Rss footer :)
				for ( i = 0 ; i < rssFooter.Length ; i++ )
					{
					writerRss.WriteLine( rssFooter[i] );
					}

				//Start to make Rss.wml for mobile browsers :) If is allowed :) ->forward
				if ( checkBoxEnableDisableMobile.Checked == true )
					{
					// The WML page is written while Rss.xml is still open, but to a separate file
					// built from the same rows. Its errors are caught and reported inside that
					// method, so they do not reach this catch.
					this.listViewNormal_CreateAddRemoveModifyMobileItems();
					}

				//Show every path
				this.textBoxUrlNormal.Text = this.ipWebServerAddress + @"Rss.xml   or   " +
					this.getPaths.installedDirectory + @"WebServer\Rss.xml";

				//Save rss content now :)
				writerRss.Flush();
				// Closing releases the file handle, so the mail button's reader can open Rss.xml
				// afterwards.
				writerRss.Close();
				writerRss = null;
				}
			catch ( System.Exception err )
				{
				// Any failure from opening to flushing shows the message. Rss.xml may then be left
				// partly written, and a failure before the address line leaves the text box
				// unchanged.
				MessageBox.Show( err.Message ,

					"Error is occure while trying to make files share table" );

				// The writer is closed here only if it was opened, so a failed open does not lead
				// to a call on null.
				if ( writerRss != null )
					{
					//Close because of error :(
					writerRss.Close();
					writerRss = null;
					}
				}
			}

		//Creating Normal Rss feeds :)
		private void checkBoxEnableDisableNormal_CheckedChanged( object sender , System.EventArgs e )
			{
			// Checking writes Rss.xml from the current rows and unlocks the mobile check box;
			// mobile publishing is offered only while normal publishing is on.
			if ( this.checkBoxEnableDisableNormal.Checked == true )
				{
				//Create add / remove / modifi Items
				listViewNormal_CreateAddRemoveModifyItems();

				this.checkBoxEnableDisableMobile.Enabled = true;
				}
			else
				{
				// Disabling the mobile check box keeps its Checked value. An existing Rss.wml is
				// therefore not deleted here, and mobile output resumes as soon as normal
				// publishing is switched on again and the XML is rewritten.
				this.checkBoxEnableDisableMobile.Enabled = false;
				this.textBoxUrlNormal.Text = "Turn On Web Share!";

				// File.Delete does not throw for a missing file, so this catch covers errors such
				// as a locked file or missing permission, which are ignored.
				try
					{
					//Destroy file of Rss.xml :)
					File.Delete( this.getPaths.installedDirectory + @"\WebServer\Rss.xml" );
					}
				catch
					{
					//Nothing :)
					}
				}
			}

		//Delete Rss in listViewNormal :)
		private void listViewNormal_KeyDown( object sender , System.Windows.Forms.KeyEventArgs e )
			{
			// Only the Delete key acts. MultiSelect is off, so at most one row is selected.
			if ( e.KeyCode == Keys.Delete )
				{
				//Delete one item :) Only one is allowed not multiple :)
				if ( this.listViewNormal.SelectedItems.Count > 0 )
					{
					//Getting index and watch carf of SelectedIndex :) Deleting process
					int n = this.listViewNormal.SelectedItems[0].Index;
					// The removed row's image stays in imageList, so the remaining rows keep valid
					// ImageIndex values. The row now at the same index is selected next, or the
					// one before it if the last row was removed, e.g. removing index 2 of 3 rows
					// selects index 1. Numbers are then rewritten from 1.
					this.listViewNormal.Items[n].Remove();

					//Update Selction of items and imageList nicely
					if ( this.listViewNormal.Items.Count == 0 )
						{
						//Clear all items
						this.imageList.Images.Clear();
						}
					else if ( this.listViewNormal.Items.Count > n )
						{
						//There are some items and the next item can be selected :)
						this.listViewNormal.Items[n].Selected = true;
						}
					else
						{
						//There are some items after deleting only previous item can be selected :)
						this.listViewNormal.Items[n - 1].Selected = true;
						}

					//Resort index numbers after rename items index list becaused deleted :)
					for ( int i = 0 ; i < this.listViewNormal.Items.Count ; i++ )
						{
						//Rename items index list :)
						this.listViewNormal.Items[i].SubItems[0].Text = "" + ( i + 1 );
						}

					// The file is rewritten from the list, so the deleted row disappears from
					// Rss.xml, but the next load rebuilds the rows from the channels and brings it
					// back.
					if ( this.checkBoxEnableDisableNormal.Checked == true )
						{
						//Add / Remove rss items to Rss.xml file
						this.listViewNormal_CreateAddRemoveModifyItems();
						}
					}
				}
			}

		//Column sorting mode asc or desc on clicking column header
		private void listViewNormal_ColumnClick( System.Object sender , System.Windows.Forms.ColumnClickEventArgs e )
			{
			// Swallows any exception from sorting; the file writer reports its own errors inside.
			try
				{
				if ( this.AscendingOrDescendingNormal == true )
					{
					// Assigning ListViewItemSorter makes the ListView sort at once with the new
					// comparer. A fresh comparer on each click carries the chosen column and
					// direction.
					this.listViewNormal.ListViewItemSorter = new ListViewItemComparer( e.Column , Feed_PublishRss.SortOrder.AscendingOrder );
					this.AscendingOrDescendingNormal = false;
					}
				else
					{
					this.listViewNormal.ListViewItemSorter = new ListViewItemComparer( e.Column , Feed_PublishRss.SortOrder.DescendingOrder );
					this.AscendingOrDescendingNormal = true;
					}

				// Rewriting after the sort puts the items in Rss.xml in the new display order.
				if ( this.checkBoxEnableDisableNormal.Checked == true )
					{
					//Add / Remove rss items to Rss.xml file
					this.listViewNormal_CreateAddRemoveModifyItems();
					}
				}
			catch
				{
				//Nothing to do :)
				}
			}

        //While clicking button link to some computer through email normal :)
        private void buttonSendLinkToSomeComputerViaEmailNormal_Click(object sender, System.EventArgs e)
			{
			// Always replaced, either by the escaped file text in the try or by the URL in the
			// catch.
			string rssContent = "";

			System.IO.StreamReader readRss = null;

			try
				{
				// Reads back the Rss.xml that the list method wrote. When normal publishing is off
				// the file has usually been deleted, and the catch then sends only the URL.
				readRss = new System.IO.StreamReader( getPaths.installedDirectory + @"WebServer\Rss.xml" ,
					Encoding.GetEncoding( "ISO-8859-1" ) );

				// Percent-encoding the whole file makes its <, >, & and line breaks usable inside
				// the mailto query, e.g. "<rss" becomes "%3Crss". This makes the text several
				// times longer, which the length check below limits.
				rssContent = Uri.EscapeDataString( readRss.ReadToEnd() );
				readRss.Close();
				readRss = null;
				// Escaped for the link; past what a command line holds (32767 characters) the
				// body is the URL.
				if ( rssContent.Length > 32000 )
					throw new PathTooLongException();
				}
			catch
				{
				//Error :( Not found!
				rssContent = this.ipWebServerAddress + "Rss.xml";
				// Any failure, whether a missing file, a read error or the length limit, falls
				// back to the Rss.xml URL as the body.
				readRss = null;
				}

			// The address is inserted as typed, so the default text "Email Address" is used unless
			// the user replaces it.
			string emailAddress = this.textBoxEmailAddressNormal.Text;

			// Starting a "mailto:" string makes the shell open the default mail program with To,
			// Subject and Body filled in. The subject carries the current UTC time in the "r"
			// pattern and the Rss.xml URL.
			Process.Start( "mailto:" + emailAddress +
				"?Subject=My Shared Monitoring Rss Channels at " +
				System.DateTime.UtcNow.ToString( "r" ) +

				" on this Url " + this.ipWebServerAddress + "Rss.xml" +

				"&Body=" + rssContent );

			//Force GC.Collect() to refresh memory :)
			System.GC.Collect();
			}

		//Create Rss.wml from listViewNormal :) Using wml Rss
		private void listViewNormal_CreateAddRemoveModifyMobileItems()
			{
			// The header and footer frame a two-column WML table whose first data row shows the
			// current UTC time, followed by a dashed separator row.
			short i;

			//Rss Mobile Content header list :)
			string[] rssMobileContent = {@"<?xml version=" + "\"1.0\" encoding=" + "\"ISO-8859-1\" ?>",
											@"<wml>",
                                      		@"  <card id=" + "\"MobileSharedRss\" title=" + "\"My Shared Rss for Wap Enabled Devices\">",
											@"  <p align=" + "\"center\">",
                                    		@"  <table columns=" + "\"2\">",
                                    		@"  <tr>",
                                    		@"    <td><b>Today:</b></td>",
                                      		@"    <td><small><i>" + DateTime.UtcNow.ToString("r" ,
							    System.Globalization.DateTimeFormatInfo.InvariantInfo) + @"</i></small></td>",
                                     		@"  </tr>",
											@"  <tr>",
                                    		@"    <td><b>----------</b></td>",
                                     		@"    <td><b>----------</b></td>",
                                      		@"  </tr>"}; //footer line must not be declared in rssContent list below

			//Rss Mobile Footer list :)
			string[] rssMobileFooter = { @"  </table>",
									 	 @"  </p>",
								  		 @"  </card>",
										 @"</wml>"};

			//Create Mobile rss content :)
			System.IO.StreamWriter writerRss = null;

			// Overwrites Rss.wml on each call, using the same ISO-8859-1 encoding as the XML file.
			try
				{
				//Make Rss content now :)
				writerRss = new System.IO.StreamWriter( getPaths.installedDirectory + @"\WebServer\Rss.wml" ,
					false , Encoding.GetEncoding( "ISO-8859-1" ) );

				//Header :)
				for ( i = 0 ; i < rssMobileContent.Length ; i++ )
					{
					writerRss.WriteLine( rssMobileContent[i] );
					}

				//All item :)
				foreach ( ListViewItem itemMonitoring in this.listViewNormal.Items )
					{
					// Each list row becomes four table rows: title, link, description and a dashed
					// separator.
					writerRss.WriteLine( @"  <tr>" );
					writerRss.WriteLine( @"    <td><b>Title:</b></td>" );

					writerRss.WriteLine( "    <td><big>" + EscapeXmlText( itemMonitoring.SubItems[3].Text ) + "</big></td>" );

					writerRss.WriteLine( @"  </tr>" );
					writerRss.WriteLine( @"  <tr>" );
					writerRss.WriteLine( @"    <td><b>Link:</b></td>" );

					// The link appears twice and is escaped both times: once as the href value,
					// where escaping quotes keeps the attribute closed, and once as the text
					// shown.
					writerRss.WriteLine( "    <td><a href=\"" + EscapeXmlText( itemMonitoring.SubItems[5].Text ) + "\"><small><i>" +
						EscapeXmlText( itemMonitoring.SubItems[5].Text ) + "</i></small></a></td>" );

					writerRss.WriteLine( @"  </tr>" );
					writerRss.WriteLine( @"  <tr>" );
					writerRss.WriteLine( @"    <td><b>Description:</b></td>" );

					writerRss.WriteLine( "    <td><big>" + EscapeXmlText( itemMonitoring.SubItems[4].Text ) + "</big></td>" );
					writerRss.WriteLine( @"  </tr>" );
					writerRss.WriteLine( @"  <tr>" );
					writerRss.WriteLine( @"    <td><b>----------</b></td>" );
					writerRss.WriteLine( @"    <td><b>----------</b></td>" );
					writerRss.WriteLine( @"  </tr>" );
					}

				//Make Rss footer :)
				for ( i = 0 ; i < rssMobileFooter.Length ; i++ )
					{
					writerRss.WriteLine( rssMobileFooter[i] );
					}

				//Show every path
				this.textBoxUrlMobile.Text = this.ipWebServerAddress + @"Rss.wml   or   " +
					this.getPaths.installedDirectory + @"WebServer\Rss.wml";

				//Save rss content now :)
				writerRss.Flush();
				// The file must be closed before it is measured, so that FileInfo sees the flushed
				// length.
				writerRss.Close();
				writerRss = null;

				//Show rss file size :)
				FileInfo fileRssContent = new FileInfo( this.getPaths.installedDirectory + @"\WebServer\Rss.wml" );
				// ISO-8859-1 writes one byte per character, so this count equals the characters
				// written, line breaks included.
				this.labelSizeOfFileRssMobile.Text = fileRssContent.Length.ToString() + " bytes";
				}
			catch ( System.Exception err )
				{
				// Handled the same way as in the XML writer. The label and the URL box may keep
				// older values when writing fails partway.
				MessageBox.Show( err.Message ,

					"Error is occure while trying to make files share table" );

				if ( writerRss != null )
					{
					//Close because of error :(
					writerRss.Close();
					writerRss = null;
					}
				}
			}

		//While checking checkBoxEnableDisableMobile :) Mobile Rss.wml is created
		private void checkBoxEnableDisableMobile_CheckedChanged( object sender , System.EventArgs e )
			{
			// Checking writes Rss.wml from the current rows even if Rss.xml has not been written,
			// because it reads listViewNormal directly.
			if ( this.checkBoxEnableDisableMobile.Checked == true )
				{
				//Create add / remove / modifi Items
				listViewNormal_CreateAddRemoveModifyMobileItems();
				}
			else
				{
				// Unchecking resets the address box and the size label to their starting captions
				// before the file is removed.
				this.textBoxUrlMobile.Text = "Turn On Wap Share!";
				this.labelSizeOfFileRssMobile.Text = "Size of Rss.wml";

				// Delete failures are ignored here, as they are for Rss.xml.
				try
					{
					//Destroy file of Rss.wml :)
					File.Delete( this.getPaths.installedDirectory + @"\WebServer\Rss.wml" );
					}
				catch
					{
					//Nothing :)
					}
				}
			}

		//While clicking button link to mobile phone through email minimal :)
		//Preferred way of solution :)
		private void buttonSendLinkToMobilePhoneViaEmail2Sms_Click( System.Object sender ,
			System.EventArgs e )
			{
			string rssContent = "";

			System.IO.StreamReader readRssWml = null;

			try
				{
				// Uses the same read-back, escape and length-limit scheme as the normal mail
				// button, applied to Rss.wml.
				readRssWml = new System.IO.StreamReader( getPaths.installedDirectory + @"WebServer\Rss.wml" ,
					Encoding.GetEncoding( "ISO-8859-1" ) );

				rssContent = Uri.EscapeDataString( readRssWml.ReadToEnd() );
				readRssWml.Close();
				readRssWml = null;
				// Escaped for the link; past what a command line holds (32767 characters) the
				// body is the URL.
				if ( rssContent.Length > 32000 )
					throw new PathTooLongException();
				}
			catch
				{
				//Error :( Not found!
				rssContent = this.ipWebServerAddress + "Rss.wml";
				// On any failure the body becomes the Rss.wml URL instead of the page itself.
				readRssWml = null;
				}

			string mobileEmailAddress = this.textBoxEmailAddressMobile.Text;

			// The subject names the Rss.wml URL, so the recipient gets the address even when the
			// body holds the escaped page.
			Process.Start( "mailto:" + mobileEmailAddress +
				"?Subject=My Shared Monitoring Rss Channels for Mobile Phones at " +
				System.DateTime.UtcNow.ToString( "r" ) +

				" on this Url " + this.ipWebServerAddress + "Rss.wml" +

				"&Body=" + rssContent );

			//Force GC.Collect() to refresh memory :)
			System.GC.Collect();
			}

		//Save New Values in Settings.xml :)
		public void buttonSaveNewValuesInSettingsXml_Click( System.Object sender ,
			System.EventArgs e )
			{
			// Nothing is stored when there is no serializer. The check boxes are stored as the
			// text "True" or "False" from bool.ToString.
			if ( this.xmlSerialize != null )
				{
				//Change Feed_PublishRss properties :)
				this.xmlSerialize.xmlSettings.ChannelPublishRss.FeedPublishRss.EnableDisableNormal =
					this.checkBoxEnableDisableNormal.Checked.ToString();
				this.xmlSerialize.xmlSettings.ChannelPublishRss.FeedPublishRss.EmailAddressNormal =
					this.textBoxEmailAddressNormal.Text;

				this.xmlSerialize.xmlSettings.ChannelPublishRss.FeedPublishRss.EnableDisableMobile =
					this.checkBoxEnableDisableMobile.Checked.ToString();
				// All four values are set on the settings object before the single save call
				// writes the settings file.
				this.xmlSerialize.xmlSettings.ChannelPublishRss.FeedPublishRss.Email2Sms =
					this.textBoxEmailAddressMobile.Text;

				//Save it to Settings.xml :)
				this.xmlSerialize.SaveSettingsFromValues( this.getPaths.fileXmlSettings );
				}
			}



		//Encode text for use in xml / wml element content and attributes :)
		private static string EscapeXmlText( string text )
			{
			// SecurityElement.Escape replaces &, <, >, " and ' with their entity forms, e.g. "a<b"
			// becomes "a&lt;b". Given null it returns null, which the writers print as nothing.
			return System.Security.SecurityElement.Escape( text );
			}

		//---There is some useful procedures for list view sorting permissions---
		//Sorting Columns for listViewNormal :)
		private class ListViewItemComparer : System.Collections.IComparer
			{
			/// <summary>
			/// Direction, using the SortOrder enum of the enclosing control.
			/// </summary>
			private SortOrder sortOrder;
			/// <summary>
			/// Zero-based column index taken from ColumnClickEventArgs.Column, matching the
			/// SubItems positions.
			/// </summary>
			private int col;
			/// <summary>
			/// Ascending on the number column; this control itself uses only the two-argument form.
			/// </summary>
			public ListViewItemComparer( )
				{
				this.sortOrder = SortOrder.AscendingOrder;
				this.col = 0;
				}
			public ListViewItemComparer( int column ,
				SortOrder sortOrder )
				{
				this.sortOrder = sortOrder;
				this.col = column;
				}
			/// <summary>
			/// Descending order swaps x and y instead of negating the result.
			/// </summary>
			public int Compare( object x ,
				object y )
				{
				try
					{
					//No, Number sorting mode :)
					if ( col == 0 )
						{
						// The number column is compared as integers, so "10" sorts after "9".
						if ( sortOrder == SortOrder.AscendingOrder )
							return Convert.ToInt32( ( ( ListViewItem ) x ).SubItems[this.col].Text , 10 ).CompareTo(
								Convert.ToInt32( ( ( ListViewItem ) y ).SubItems[this.col].Text , 10 ) );
						else return Convert.ToInt32( ( ( ListViewItem ) y ).SubItems[this.col].Text , 10 ).CompareTo(
								Convert.ToInt32( ( ( ListViewItem ) x ).SubItems[this.col].Text , 10 ) );
						}
					else
						{
						//All else column's sorting ;) show strings as it is :)
						if ( sortOrder == SortOrder.AscendingOrder )
							return String.Compare( ( ( ListViewItem ) x ).SubItems[this.col].Text ,
								( ( ListViewItem ) y ).SubItems[this.col].Text );
						else return String.Compare( ( ( ListViewItem ) y ).SubItems[this.col].Text ,
								( ( ListViewItem ) x ).SubItems[this.col].Text );
						}
					}
				catch
					{
					// Any failure, such as non-numeric text in column 0 or a missing subitem,
					// makes the pair compare as equal, so those rows get no defined order relative
					// to each other.
					return 0;
					}
				}
			}
		}
	}
