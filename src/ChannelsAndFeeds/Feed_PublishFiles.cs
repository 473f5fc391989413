/*
 * Builds two shared-files pages in the WebServer folder under the install directory and keeps them
 * up to date: Files.html for desktop browsers and Files.wml for WAP devices. Files picked in a
 * dialog or restored from settings become rows of listViewNormal. Each row gets a copy in the
 * WebServer folder and a mirror row in listViewMobile, matched by name and extension, and price,
 * description and delete edits are passed on to the mirror and to the copies. While the normal
 * feed checkbox is on, most changes rewrite Files.html, and that rewrite also rewrites Files.wml
 * while the mobile checkbox is on. Longer jobs are scheduled on threadSecond with the controls
 * disabled; button handlers resize pictures for mobile use, mail the page through a mailto URL and
 * save everything through xmlSerialize.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using BandObjectLib;
using System.IO;
using System.Collections;
using System.Text;
using System.Runtime.InteropServices;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Publishes selected files as HTML and WML pages in the web server folder.
	/// </summary>
	public class Feed_PublishFiles : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Settings object handed in by the constructor. The save button writes every control value
		/// and the item list into its xmlSettings tree and persists it; when it is null, saving
		/// does nothing.
		/// </summary>
		XmlSerialization xmlSerialize;
		/// <summary>
		/// Supplies installedDirectory, the root under which the WebServer folder holds every copy,
		/// icon, thumbnail and generated page, and fileXmlSettings, the file the save button
		/// writes.
		/// </summary>
		FilesAndPaths getPaths;
		public string ipWebServerAddress;
		/// <summary>
		/// Worker thread of a pending publish job; null means no job. Handlers start a job only
		/// when it is null, and every job method sets it back to null when finished, so a click
		/// that arrives while a job is still pending aborts that job instead of starting another.
		/// </summary>
		Thread threadSecond;
		public GroupBox groupBox;
		private GroupBox groupBoxPublishToMobileBrowser;
		private TextBox textBoxUrlMobile;
		public TextBox textBoxEmailAddressMobile;
		public CheckBox checkBoxEnableDisableMobile;
		private Button buttonSendLinkToMobilePhoneViaEmail2Sms;
		private GroupBox groupBoxPublishToNormalBrowser;
		private Button buttonSendLinkToSomeComputerViaEmailNormal;
		public TextBox textBoxEmailAddressNormal;
		public CheckBox checkBoxEnableDisableNormal;
		private TextBox textBoxUrlNormal;
		private OpenFileDialog openFileDialog;
		private Button buttonSelectFilesForShare;
		/// <summary>
		/// Small-icon list shared by both list views. Icons are only ever appended, never removed
		/// one at a time, so an existing row's image index stays valid after other rows are
		/// deleted; the whole list is cleared only when listViewNormal becomes empty.
		/// </summary>
		public ImageList imageList;
		/// <summary>
		/// Master list of shared files. Sub-items by position: 0 row number, 1 price, 2 name
		/// without extension, 3 extension, 4 size in bytes, 5 creation date in UTC RFC 1123 form, 6
		/// description, 7 full source path. Page generation, the mobile mirror and settings saving
		/// all read these fixed positions.
		/// </summary>
		public ExtendedControls.ExtendedListView listViewNormal;
		private Button buttonChangeSizeAndFormatOfSelectedPicturesMobile;
		private Label labelQualityLevelMobile;
		/// <summary>
		/// JPEG quality passed to the encoder when the mobile output format is jpg; the designer
		/// sets it to 100.
		/// </summary>
		public NumericUpDown numericUpDownQualityLevelMobile;
		/// <summary>
		/// Target thumbnail height for mobile pictures, held between 1 and 1000 by the designer,
		/// default 80.
		/// </summary>
		public NumericUpDown numericUpDownHeightMobile;
		/// <summary>
		/// Target thumbnail width for mobile pictures, held between 1 and 1000 by the designer,
		/// default 100.
		/// </summary>
		public NumericUpDown numericUpDownWidthMobile;
		private Label labelHeightMobile;
		private Label labelWidthMobile;
		/// <summary>
		/// Output format for mobile resizing. Its selected index plus one chooses the case in
		/// SavePicturesInSelectedFormatAndSizeMobile, so the item order bmp, emf, exif, gif, icon,
		/// jpg, png, tiff, wmf must stay aligned with cases 1 to 9.
		/// </summary>
		public ComboBox comboBoxPictureFormatsMobile;
		private Label labelPictureFormatsMobile;
		/// <summary>
		/// Mirror list for the WAP feed, one column wider than listViewNormal because of the
		/// dimension column. Sub-items: 0 number, 1 price, 2 name, 3 extension, 4 size, 5 dimension
		/// as WxH or ---, 6 date, 7 description, 8 full path. Description and path therefore sit
		/// one position later than in listViewNormal.
		/// </summary>
		private ListView listViewMobile;
		private ColumnHeader columnHeaderNameMobile;
		private ColumnHeader columnHeaderTypeMobile;
		private ColumnHeader columnHeaderSizeMobile;
		private ColumnHeader columnHeaderDateMobile;
		private ColumnHeader columnHeaderDescriptionMobile;
		private ColumnHeader columnHeaderDimensionMobile;
		private Button buttonSaveNewValuesInSettingsXml;
		private ToolTip toolTip;
		private ColumnHeader columnHeaderNoMobile;
		private ColumnHeader columnHeaderPriceMobile;
		private ColumnHeader columnHeaderSourceMobile;
		private Label labelSizeOfFilesMobile;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Takes the shared settings object, derives the base URL from the machine's DNS host name
		/// and makes sure the WebServer folder exists before any copy, icon save or page write
		/// targets it.
		/// </summary>
		public Feed_PublishFiles(ref XmlSerialization xmlSerialize)
		{
			InitializeComponent();

			this.xmlSerialize = xmlSerialize;

			getPaths = new FilesAndPaths();

			try
			{
				this.ipWebServerAddress = "http://" + System.Net.Dns.GetHostName() + "/";
			}
			catch
			{
				// When the host name cannot be resolved, links use a placeholder host whose name
				// tells the reader to start the web server.
				this.ipWebServerAddress = "http://TurnOnWebServerToShareFiles/";
			}

			threadSecond = null;

			// Created once here; every later File.Copy, icon save and StreamWriter in this class
			// writes into this folder without checking for it.
			if ( !Directory.Exists(getPaths.installedDirectory + "\\WebServer\\") )
			{
				Directory.CreateDirectory(getPaths.installedDirectory + "\\WebServer\\");
			}
		}

		/// <summary>
		/// Standard WinForms dispose; components owns the image list and tooltip created by the
		/// designer and releases them only on explicit disposal.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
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
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			this.groupBoxPublishToMobileBrowser = new System.Windows.Forms.GroupBox();
			this.listViewMobile = new System.Windows.Forms.ListView();
			this.columnHeaderNoMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderPriceMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderNameMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderTypeMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSizeMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDimensionMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDateMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderDescriptionMobile = new System.Windows.Forms.ColumnHeader();
			this.columnHeaderSourceMobile = new System.Windows.Forms.ColumnHeader();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.labelQualityLevelMobile = new System.Windows.Forms.Label();
			this.numericUpDownQualityLevelMobile = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownHeightMobile = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownWidthMobile = new System.Windows.Forms.NumericUpDown();
			this.labelHeightMobile = new System.Windows.Forms.Label();
			this.labelWidthMobile = new System.Windows.Forms.Label();
			this.comboBoxPictureFormatsMobile = new System.Windows.Forms.ComboBox();
			this.labelPictureFormatsMobile = new System.Windows.Forms.Label();
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile = new System.Windows.Forms.Button();
			this.labelSizeOfFilesMobile = new System.Windows.Forms.Label();
			this.textBoxUrlMobile = new System.Windows.Forms.TextBox();
			this.textBoxEmailAddressMobile = new System.Windows.Forms.TextBox();
			this.checkBoxEnableDisableMobile = new System.Windows.Forms.CheckBox();
			this.buttonSendLinkToMobilePhoneViaEmail2Sms = new System.Windows.Forms.Button();
			this.groupBoxPublishToNormalBrowser = new System.Windows.Forms.GroupBox();
			this.listViewNormal = new ExtendedControls.ExtendedListView(this.components);
			this.buttonSelectFilesForShare = new System.Windows.Forms.Button();
			this.buttonSendLinkToSomeComputerViaEmailNormal = new System.Windows.Forms.Button();
			this.textBoxEmailAddressNormal = new System.Windows.Forms.TextBox();
			this.checkBoxEnableDisableNormal = new System.Windows.Forms.CheckBox();
			this.textBoxUrlNormal = new System.Windows.Forms.TextBox();
			this.openFileDialog = new System.Windows.Forms.OpenFileDialog();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox.SuspendLayout();
			this.groupBoxPublishToMobileBrowser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQualityLevelMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthMobile)).BeginInit();
			this.groupBoxPublishToNormalBrowser.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBox.Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			this.groupBox.Controls.Add(this.groupBoxPublishToMobileBrowser);
			this.groupBox.Controls.Add(this.groupBoxPublishToNormalBrowser);
			this.groupBox.Location = new System.Drawing.Point(7, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(136, 864);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed Publish[Files]";
			this.toolTip.SetToolTip(this.groupBox, "Sharing files (web shop) channel");
			// 
			// buttonSaveNewValuesInSettingsXml
			// 
			this.buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSaveNewValuesInSettingsXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(16, 797);
			this.buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			this.buttonSaveNewValuesInSettingsXml.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			this.buttonSaveNewValuesInSettingsXml.TabIndex = 2;
			this.buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			this.toolTip.SetToolTip(this.buttonSaveNewValuesInSettingsXml, "Save current values in Settings.xml");
			this.buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			// 
			// groupBoxPublishToMobileBrowser
			// 
			this.groupBoxPublishToMobileBrowser.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.listViewMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelQualityLevelMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownQualityLevelMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownHeightMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownWidthMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelHeightMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelWidthMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.comboBoxPictureFormatsMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelPictureFormatsMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.buttonChangeSizeAndFormatOfSelectedPicturesMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelSizeOfFilesMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxUrlMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxEmailAddressMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.checkBoxEnableDisableMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.buttonSendLinkToMobilePhoneViaEmail2Sms);
			this.groupBoxPublishToMobileBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(204)));
			this.groupBoxPublishToMobileBrowser.Location = new System.Drawing.Point(8, 352);
			this.groupBoxPublishToMobileBrowser.Name = "groupBoxPublishToMobileBrowser";
			this.groupBoxPublishToMobileBrowser.Size = new System.Drawing.Size(120, 429);
			this.groupBoxPublishToMobileBrowser.TabIndex = 1;
			this.groupBoxPublishToMobileBrowser.TabStop = false;
			this.groupBoxPublishToMobileBrowser.Text = "Publish to Mobile Browser";
			this.toolTip.SetToolTip(this.groupBoxPublishToMobileBrowser, "Publish to mobile browser this sharing files (web shop) channel");
			// 
			// listViewMobile
			// 
			this.listViewMobile.AllowColumnReorder = true;
			this.listViewMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewMobile.AutoArrange = false;
			this.listViewMobile.CheckBoxes = true;
			this.listViewMobile.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																							 this.columnHeaderNoMobile,
																							 this.columnHeaderPriceMobile,
																							 this.columnHeaderNameMobile,
																							 this.columnHeaderTypeMobile,
																							 this.columnHeaderSizeMobile,
																							 this.columnHeaderDimensionMobile,
																							 this.columnHeaderDateMobile,
																							 this.columnHeaderDescriptionMobile,
																							 this.columnHeaderSourceMobile});
			this.listViewMobile.Font = new System.Drawing.Font("Times New Roman", 8F);
			this.listViewMobile.FullRowSelect = true;
			this.listViewMobile.LabelWrap = false;
			this.listViewMobile.Location = new System.Drawing.Point(8, 56);
			this.listViewMobile.MultiSelect = false;
			this.listViewMobile.Name = "listViewMobile";
			this.listViewMobile.Size = new System.Drawing.Size(104, 99);
			this.listViewMobile.SmallImageList = this.imageList;
			this.listViewMobile.TabIndex = 1;
			this.toolTip.SetToolTip(this.listViewMobile, "List of all selected mobile files for sharing (web shop)");
			this.listViewMobile.View = System.Windows.Forms.View.Details;
			this.listViewMobile.SelectedIndexChanged += new System.EventHandler(this.listViewMobile_SelectedIndexChanged);
			// 
			// columnHeaderNoMobile
			// 
			this.columnHeaderNoMobile.Text = "No";
			this.columnHeaderNoMobile.Width = 26;
			// 
			// columnHeaderPriceMobile
			// 
			this.columnHeaderPriceMobile.Text = "Price";
			this.columnHeaderPriceMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderPriceMobile.Width = 36;
			// 
			// columnHeaderNameMobile
			// 
			this.columnHeaderNameMobile.Text = "Name";
			this.columnHeaderNameMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderNameMobile.Width = 39;
			// 
			// columnHeaderTypeMobile
			// 
			this.columnHeaderTypeMobile.Text = "Type";
			this.columnHeaderTypeMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderTypeMobile.Width = 37;
			// 
			// columnHeaderSizeMobile
			// 
			this.columnHeaderSizeMobile.Text = "Size";
			this.columnHeaderSizeMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderSizeMobile.Width = 30;
			// 
			// columnHeaderDimensionMobile
			// 
			this.columnHeaderDimensionMobile.Text = "Dimension";
			this.columnHeaderDimensionMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderDimensionMobile.Width = 62;
			// 
			// columnHeaderDateMobile
			// 
			this.columnHeaderDateMobile.Text = "Date";
			this.columnHeaderDateMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderDateMobile.Width = 34;
			// 
			// columnHeaderDescriptionMobile
			// 
			this.columnHeaderDescriptionMobile.Text = "Description";
			this.columnHeaderDescriptionMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderDescriptionMobile.Width = 66;
			// 
			// columnHeaderSourceMobile
			// 
			this.columnHeaderSourceMobile.Text = "Source";
			this.columnHeaderSourceMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
			this.columnHeaderSourceMobile.Width = 40;
			// 
			// imageList
			// 
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// labelQualityLevelMobile
			// 
			this.labelQualityLevelMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelQualityLevelMobile.Location = new System.Drawing.Point(62, 159);
			this.labelQualityLevelMobile.Name = "labelQualityLevelMobile";
			this.labelQualityLevelMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelQualityLevelMobile.Size = new System.Drawing.Size(46, 25);
			this.labelQualityLevelMobile.TabIndex = 6;
			this.labelQualityLevelMobile.Text = "Quality Level:";
			this.toolTip.SetToolTip(this.labelQualityLevelMobile, "Choose Jpg compression level of mobile picture");
			// 
			// numericUpDownQualityLevelMobile
			// 
			this.numericUpDownQualityLevelMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownQualityLevelMobile.Location = new System.Drawing.Point(62, 185);
			this.numericUpDownQualityLevelMobile.Name = "numericUpDownQualityLevelMobile";
			this.numericUpDownQualityLevelMobile.ReadOnly = true;
			this.numericUpDownQualityLevelMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownQualityLevelMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownQualityLevelMobile.TabIndex = 7;
			this.toolTip.SetToolTip(this.numericUpDownQualityLevelMobile, "Choose Jpg compression level of mobile picture");
			this.numericUpDownQualityLevelMobile.Value = new System.Decimal(new int[] {
																						  100,
																						  0,
																						  0,
																						  0});
			this.numericUpDownQualityLevelMobile.Click += new System.EventHandler(this.numericUpDownQualityLevelMobile_Click);
			// 
			// numericUpDownHeightMobile
			// 
			this.numericUpDownHeightMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownHeightMobile.Location = new System.Drawing.Point(62, 221);
			this.numericUpDownHeightMobile.Maximum = new System.Decimal(new int[] {
																					   1000,
																					   0,
																					   0,
																					   0});
			this.numericUpDownHeightMobile.Minimum = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  0});
			this.numericUpDownHeightMobile.Name = "numericUpDownHeightMobile";
			this.numericUpDownHeightMobile.ReadOnly = true;
			this.numericUpDownHeightMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownHeightMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownHeightMobile.TabIndex = 9;
			this.toolTip.SetToolTip(this.numericUpDownHeightMobile, "Change height of mobile picture");
			this.numericUpDownHeightMobile.Value = new System.Decimal(new int[] {
																					80,
																					0,
																					0,
																					0});
			// 
			// numericUpDownWidthMobile
			// 
			this.numericUpDownWidthMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownWidthMobile.Location = new System.Drawing.Point(10, 221);
			this.numericUpDownWidthMobile.Maximum = new System.Decimal(new int[] {
																					  1000,
																					  0,
																					  0,
																					  0});
			this.numericUpDownWidthMobile.Minimum = new System.Decimal(new int[] {
																					 1,
																					 0,
																					 0,
																					 0});
			this.numericUpDownWidthMobile.Name = "numericUpDownWidthMobile";
			this.numericUpDownWidthMobile.ReadOnly = true;
			this.numericUpDownWidthMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.numericUpDownWidthMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWidthMobile.TabIndex = 5;
			this.toolTip.SetToolTip(this.numericUpDownWidthMobile, "Change width of mobile picture");
			this.numericUpDownWidthMobile.Value = new System.Decimal(new int[] {
																				   100,
																				   0,
																				   0,
																				   0});
			// 
			// labelHeightMobile
			// 
			this.labelHeightMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelHeightMobile.Location = new System.Drawing.Point(62, 208);
			this.labelHeightMobile.Name = "labelHeightMobile";
			this.labelHeightMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelHeightMobile.Size = new System.Drawing.Size(40, 12);
			this.labelHeightMobile.TabIndex = 8;
			this.labelHeightMobile.Text = "Height:";
			this.toolTip.SetToolTip(this.labelHeightMobile, "Change height of mobile picture");
			// 
			// labelWidthMobile
			// 
			this.labelWidthMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWidthMobile.Location = new System.Drawing.Point(10, 208);
			this.labelWidthMobile.Name = "labelWidthMobile";
			this.labelWidthMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelWidthMobile.Size = new System.Drawing.Size(40, 12);
			this.labelWidthMobile.TabIndex = 4;
			this.labelWidthMobile.Text = "Width:";
			this.toolTip.SetToolTip(this.labelWidthMobile, "Change width of mobile picture");
			// 
			// comboBoxPictureFormatsMobile
			// 
			this.comboBoxPictureFormatsMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.comboBoxPictureFormatsMobile.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPictureFormatsMobile.Items.AddRange(new object[] {
																			  "bmp",
																			  "emf",
																			  "exif",
																			  "gif",
																			  "icon",
																			  "jpg",
																			  "png",
																			  "tiff",
																			  "wmf"});
			this.comboBoxPictureFormatsMobile.Location = new System.Drawing.Point(10, 184);
			this.comboBoxPictureFormatsMobile.MaxDropDownItems = 10;
			this.comboBoxPictureFormatsMobile.Name = "comboBoxPictureFormatsMobile";
			this.comboBoxPictureFormatsMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.comboBoxPictureFormatsMobile.Size = new System.Drawing.Size(48, 21);
			this.comboBoxPictureFormatsMobile.TabIndex = 3;
			this.toolTip.SetToolTip(this.comboBoxPictureFormatsMobile, "Choose your mobile picture format");
			// 
			// labelPictureFormatsMobile
			// 
			this.labelPictureFormatsMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelPictureFormatsMobile.Location = new System.Drawing.Point(10, 158);
			this.labelPictureFormatsMobile.Name = "labelPictureFormatsMobile";
			this.labelPictureFormatsMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelPictureFormatsMobile.Size = new System.Drawing.Size(46, 25);
			this.labelPictureFormatsMobile.TabIndex = 2;
			this.labelPictureFormatsMobile.Text = "Picture Formats:";
			this.toolTip.SetToolTip(this.labelPictureFormatsMobile, "Choose your mobile picture format");
			// 
			// buttonChangeSizeAndFormatOfSelectedPicturesMobile
			// 
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Location = new System.Drawing.Point(5, 246);
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Name = "buttonChangeSizeAndFormatOfSelectedPicturesMobile";
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Size = new System.Drawing.Size(110, 48);
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.TabIndex = 10;
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Text = "Change Size and Format of Selected Picture(s)";
			this.toolTip.SetToolTip(this.buttonChangeSizeAndFormatOfSelectedPicturesMobile, "Change size and format of selected picture(s)");
			this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Click += new System.EventHandler(this.buttonChangeSizeAndFormatOfSelectedPicturesMobile_Click);
			// 
			// labelSizeOfFilesMobile
			// 
			this.labelSizeOfFilesMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelSizeOfFilesMobile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.labelSizeOfFilesMobile.Location = new System.Drawing.Point(8, 402);
			this.labelSizeOfFilesMobile.Name = "labelSizeOfFilesMobile";
			this.labelSizeOfFilesMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.labelSizeOfFilesMobile.Size = new System.Drawing.Size(104, 19);
			this.labelSizeOfFilesMobile.TabIndex = 14;
			this.labelSizeOfFilesMobile.Text = "Size of Files.wml";
			this.labelSizeOfFilesMobile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.toolTip.SetToolTip(this.labelSizeOfFilesMobile, "This is file size of Files.wml");
			// 
			// textBoxUrlMobile
			// 
			this.textBoxUrlMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUrlMobile.Location = new System.Drawing.Point(8, 299);
			this.textBoxUrlMobile.Name = "textBoxUrlMobile";
			this.textBoxUrlMobile.ReadOnly = true;
			this.textBoxUrlMobile.Size = new System.Drawing.Size(104, 20);
			this.textBoxUrlMobile.TabIndex = 11;
			this.textBoxUrlMobile.Text = "Turn On Wap Share!";
			this.toolTip.SetToolTip(this.textBoxUrlMobile, "This is web & local address of mobile sharing files (web shop)");
			// 
			// textBoxEmailAddressMobile
			// 
			this.textBoxEmailAddressMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEmailAddressMobile.Location = new System.Drawing.Point(8, 324);
			this.textBoxEmailAddressMobile.Name = "textBoxEmailAddressMobile";
			this.textBoxEmailAddressMobile.Size = new System.Drawing.Size(104, 20);
			this.textBoxEmailAddressMobile.TabIndex = 12;
			this.textBoxEmailAddressMobile.Text = "EmailToSms Address";
			this.toolTip.SetToolTip(this.textBoxEmailAddressMobile, "Write mobile email address (email2sms, emailTosms) of some recipient. He will rec" +
				"eive web address via email of current resource");
			// 
			// checkBoxEnableDisableMobile
			// 
			this.checkBoxEnableDisableMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableMobile.Location = new System.Drawing.Point(12, 29);
			this.checkBoxEnableDisableMobile.Name = "checkBoxEnableDisableMobile";
			this.checkBoxEnableDisableMobile.Size = new System.Drawing.Size(106, 16);
			this.checkBoxEnableDisableMobile.TabIndex = 0;
			this.checkBoxEnableDisableMobile.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisableMobile, "Turn on/off mobile sharing files (web shop) feed");
			this.checkBoxEnableDisableMobile.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisableMobile_CheckedChanged);
			// 
			// buttonSendLinkToMobilePhoneViaEmail2Sms
			// 
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Location = new System.Drawing.Point(8, 349);
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Name = "buttonSendLinkToMobilePhoneViaEmail2Sms";
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Size = new System.Drawing.Size(104, 48);
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.TabIndex = 13;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Text = "Send Link to Mobile Phone via email2sms";
			this.toolTip.SetToolTip(this.buttonSendLinkToMobilePhoneViaEmail2Sms, "Send this resource to mobile (email2sms, emailTosms) email address.");
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Click += new System.EventHandler(this.buttonSendLinkToMobilePhoneViaEmail2Sms_Click);
			// 
			// groupBoxPublishToNormalBrowser
			// 
			this.groupBoxPublishToNormalBrowser.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.listViewNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.buttonSelectFilesForShare);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.buttonSendLinkToSomeComputerViaEmailNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.textBoxEmailAddressNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.checkBoxEnableDisableNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.textBoxUrlNormal);
			this.groupBoxPublishToNormalBrowser.Location = new System.Drawing.Point(8, 24);
			this.groupBoxPublishToNormalBrowser.Name = "groupBoxPublishToNormalBrowser";
			this.groupBoxPublishToNormalBrowser.Size = new System.Drawing.Size(120, 320);
			this.groupBoxPublishToNormalBrowser.TabIndex = 0;
			this.groupBoxPublishToNormalBrowser.TabStop = false;
			this.groupBoxPublishToNormalBrowser.Text = "Publish to Normal Browser";
			this.toolTip.SetToolTip(this.groupBoxPublishToNormalBrowser, "Publish to normal browser this sharing files (web shop) channel");
			// 
			// listViewNormal
			// 
			this.listViewNormal.AllowColumnReorder = true;
			this.listViewNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.listViewNormal.AutoArrange = false;
			this.listViewNormal.Font = new System.Drawing.Font("Times New Roman", 8F);
			this.listViewNormal.FullRowSelect = true;
			this.listViewNormal.LabelEdit = true;
			this.listViewNormal.LabelWrap = false;
			this.listViewNormal.Location = new System.Drawing.Point(8, 92);
			this.listViewNormal.MultiSelect = false;
			this.listViewNormal.Name = "listViewNormal";
			this.listViewNormal.Size = new System.Drawing.Size(104, 120);
			this.listViewNormal.SmallImageList = this.imageList;
			this.listViewNormal.TabIndex = 2;
			this.toolTip.SetToolTip(this.listViewNormal, "List of all selected files for sharing (web shop)");
			this.listViewNormal.View = System.Windows.Forms.View.Details;
			this.listViewNormal.ChangeDescription += new ExtendedControls.ChangePriceDescriptionEventHandler(this.listViewNormal_ChangeDescription);
			this.listViewNormal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewNormal_KeyDown);
			this.listViewNormal.ChangePrice += new ExtendedControls.ChangePriceDescriptionEventHandler(this.listViewNormal_ChangePrice);
			this.listViewNormal.Validated += new System.EventHandler(this.listViewNormal_Validated);
			// 
			// buttonSelectFilesForShare
			// 
			this.buttonSelectFilesForShare.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSelectFilesForShare.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSelectFilesForShare.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSelectFilesForShare.Location = new System.Drawing.Point(8, 56);
			this.buttonSelectFilesForShare.Name = "buttonSelectFilesForShare";
			this.buttonSelectFilesForShare.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSelectFilesForShare.Size = new System.Drawing.Size(104, 32);
			this.buttonSelectFilesForShare.TabIndex = 1;
			this.buttonSelectFilesForShare.Text = "Select File(s) for Share";
			this.toolTip.SetToolTip(this.buttonSelectFilesForShare, "Select files for sharing (web shop)");
			this.buttonSelectFilesForShare.Click += new System.EventHandler(this.buttonSelectFilesForShare_Click);
			// 
			// buttonSendLinkToSomeComputerViaEmailNormal
			// 
			this.buttonSendLinkToSomeComputerViaEmailNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToSomeComputerViaEmailNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Location = new System.Drawing.Point(8, 264);
			this.buttonSendLinkToSomeComputerViaEmailNormal.Name = "buttonSendLinkToSomeComputerViaEmailNormal";
			this.buttonSendLinkToSomeComputerViaEmailNormal.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Size = new System.Drawing.Size(104, 48);
			this.buttonSendLinkToSomeComputerViaEmailNormal.TabIndex = 5;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Text = "Send Link to Some Computer via Email";
			this.toolTip.SetToolTip(this.buttonSendLinkToSomeComputerViaEmailNormal, "Send this resource to normal email address.");
			this.buttonSendLinkToSomeComputerViaEmailNormal.Click += new System.EventHandler(this.buttonSendLinkToSomeComputerViaEmailNormal_Click);
			// 
			// textBoxEmailAddressNormal
			// 
			this.textBoxEmailAddressNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEmailAddressNormal.Location = new System.Drawing.Point(8, 240);
			this.textBoxEmailAddressNormal.Name = "textBoxEmailAddressNormal";
			this.textBoxEmailAddressNormal.Size = new System.Drawing.Size(104, 20);
			this.textBoxEmailAddressNormal.TabIndex = 4;
			this.textBoxEmailAddressNormal.Text = "Email Address";
			this.toolTip.SetToolTip(this.textBoxEmailAddressNormal, "Write email address of some recipient. He will receive web address via email of c" +
				"urrent resource");
			// 
			// checkBoxEnableDisableNormal
			// 
			this.checkBoxEnableDisableNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableNormal.Location = new System.Drawing.Point(12, 29);
			this.checkBoxEnableDisableNormal.Name = "checkBoxEnableDisableNormal";
			this.checkBoxEnableDisableNormal.Size = new System.Drawing.Size(106, 16);
			this.checkBoxEnableDisableNormal.TabIndex = 0;
			this.checkBoxEnableDisableNormal.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisableNormal, "Turn on/off normal sharing files (web shop) feed");
			this.checkBoxEnableDisableNormal.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisableNormal_CheckedChanged);
			// 
			// textBoxUrlNormal
			// 
			this.textBoxUrlNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUrlNormal.Location = new System.Drawing.Point(8, 216);
			this.textBoxUrlNormal.Name = "textBoxUrlNormal";
			this.textBoxUrlNormal.ReadOnly = true;
			this.textBoxUrlNormal.Size = new System.Drawing.Size(104, 20);
			this.textBoxUrlNormal.TabIndex = 3;
			this.textBoxUrlNormal.Text = "Turn On Web Share!";
			this.toolTip.SetToolTip(this.textBoxUrlNormal, "This is web & local address of normal sharing files (web shop)");
			// 
			// openFileDialog
			// 
			this.openFileDialog.Filter = "All files (*.*)|*.*";
			this.openFileDialog.Multiselect = true;
			this.openFileDialog.Title = "Select File(s) for Share";
			// 
			// Feed_PublishFiles
			// 
			this.Controls.Add(this.groupBox);
			this.Name = "Feed_PublishFiles";
			this.Size = new System.Drawing.Size(150, 880);
			this.toolTip.SetToolTip(this, "This is Setting Feed of Application. From Here You can Modify Some Program Proper" +
				"ties.");
			this.groupBox.ResumeLayout(false);
			this.groupBoxPublishToMobileBrowser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQualityLevelMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthMobile)).EndInit();
			this.groupBoxPublishToNormalBrowser.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		// Normal
		public void listViewNormal_AddNewItemInListViewNormalFromSettingsXml(string fullPath, string price, string description, int index)
		{
			// Restores one saved item: loads its icon, adds a row with the saved price and
			// description, mirrors it into listViewMobile, copies the file into WebServer, applies
			// the price rule and rewrites the page if the normal feed is on. index must be the
			// position the new row takes in listViewNormal, that is, items are restored in order
			// from zero, because preventPaidResources reads listViewNormal.Items[index].
			Image imageIcon =null;
			// The icon falls back in three steps: the file itself loaded as a picture, then the
			// shell's small icon for the file, then the icon resource embedded in this assembly.
			// If all three fail, nothing is added to imageList.
			try
			{
				imageIcon = Image.FromFile(fullPath);
			}
			catch
			{
				try
				{
					Win32Api.SHFILEINFO shellFileInfo = new Win32Api.SHFILEINFO();
					// SHGetFileInfo fills hIcon with the small icon for this path; the handle is
					// converted into a managed bitmap and then released with DestroyIcon.
					Win32Api.SHGetFileInfo(fullPath, 0, ref shellFileInfo, (uint) Marshal.SizeOf(shellFileInfo), Win32Api.SHGFI_ICON | Win32Api.SHGFI_SMALLICON);
					imageIcon = Bitmap.FromHicon(shellFileInfo.hIcon);
					Win32Api.DestroyIcon(shellFileInfo.hIcon);
				}
				catch
				{
					try
					{
						imageIcon = Bitmap.FromHicon(new System.Drawing.Icon( this.GetType(), "Feed_PublishFiles.ico" ).Handle);
					}
					catch
					{
						imageIcon = null;
					}
				}
			}
			if ( imageIcon != null )
			{
				// A clone goes into imageList so the loaded image can be disposed right away.
				imageList.Images.Add( (Image)imageIcon.Clone() );
				imageIcon.Dispose();
				imageIcon = null;
			}
			try
			{
				System.IO.FileInfo getFileInfo = new System.IO.FileInfo(fullPath);
				// Row in listViewNormal column order. The number is count plus one, so rows are
				// numbered from 1; the extension loses its dot, so C:\music\song.mp3 gives name
				// song and type mp3.
				string[] fileItem = {
										"" + (listViewNormal.Items.Count + 1),
										price,
										Path.GetFileNameWithoutExtension( fullPath ),
										Path.GetExtension( fullPath ).Trim(new char[]{'.', '\\'}),
										getFileInfo.Length.ToString(),
										getFileInfo.CreationTimeUtc.ToString("r"),
										description,
										Path.GetFullPath( fullPath )
									};
				// Later rows use the last icon in imageList, which is the one just added for this
				// file; the very first row uses index 0. If no icon could be added for this file,
				// the row shows the previous file's icon.
				if (listViewNormal.Items.Count > 0)
					listViewNormal.Items.Add( new ListViewItem(fileItem, imageList.Images.Count-1) );
				else
					listViewNormal.Items.Add( new ListViewItem(fileItem, 0) );
				// Width -1 sizes a column to its longest item text and -2 to its header text. Each
				// pass of this loop overwrites all widths, so the last row decides: a row whose
				// text is at least as long as the header gives -1. Example: number 12 (two
				// characters) against header No (two characters) gives -1.
				foreach (ListViewItem item in listViewNormal.Items)
				{
					if (item.SubItems[0].Text.Length >= listViewNormal.Columns[0].Text.Length)
						listViewNormal.Columns[0].Width = -1;
					else
						listViewNormal.Columns[0].Width = -2;
					if (item.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
						listViewNormal.Columns[1].Width = -1;
					else
						listViewNormal.Columns[1].Width = -2;
					if (item.SubItems[2].Text.Length >= listViewNormal.Columns[2].Text.Length)
						listViewNormal.Columns[2].Width = -1;
					else
						listViewNormal.Columns[2].Width = -2;
					if (item.SubItems[3].Text.Length >= listViewNormal.Columns[3].Text.Length)
						listViewNormal.Columns[3].Width = -1;
					else
						listViewNormal.Columns[3].Width = -2;
					if (item.SubItems[4].Text.Length >= listViewNormal.Columns[4].Text.Length)
						listViewNormal.Columns[4].Width = -1;
					else
						listViewNormal.Columns[4].Width = -2;
					if (item.SubItems[5].Text.Length >= listViewNormal.Columns[5].Text.Length)
						listViewNormal.Columns[5].Width = -1;
					else
						listViewNormal.Columns[5].Width = -2;
					if (item.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
						listViewNormal.Columns[6].Width = -1;
					else
						listViewNormal.Columns[6].Width = -2;
					if (item.SubItems[7].Text.Length >= listViewNormal.Columns[7].Text.Length)
						listViewNormal.Columns[7].Width = -1;
					else
						listViewNormal.Columns[7].Width = -2;
				}

				// The mobile mirror gets the same price and description and picks its icon from
				// the same last imageList entry.
				listViewMobile_AddNewItemInListViewMobile(fullPath, price, description);

				// The file is copied into WebServer under its own name, overwriting an older copy;
				// a failed copy is ignored and the row stays in both lists.
				try
				{
					//copy resources in Web Server folder
					if (!IsSameFile(fullPath, getPaths.installedDirectory + "\\WebServer\\" + Path.GetFileName( fullPath )))
						File.Copy(fullPath, getPaths.installedDirectory + "\\WebServer\\" + Path.GetFileName( fullPath ), true);
				}
				catch{}
				// Runs after the copy, so a positive price replaces the fresh copy with a
				// thumbnail or deletes it, while zero copies the original again.
				preventPaidResources(index, price);

				// The whole page is rewritten after each restored item, so restoring N items
				// writes Files.html N times.
				if (checkBoxEnableDisableNormal.Checked == true)
				{
					listViewNormal_CreateAddRemoveModifyItems();
				}
			}
			catch
			{
			}
		}
		
		/// <summary>
		/// Adds a row for a file that already sits in WebServer, such as a resized mobile picture,
		/// with price 0 and description ---. It adds no icon and makes no copy, and the mirror row
		/// is added by the caller beforehand.
		/// </summary>
		private void listViewNormal_AddNewItemInListViewNormal(string fullPath)
		{
			// Backslashes become the platform separator so FileInfo and Path resolve the same file
			// on Windows and on systems that use forward slashes.
			fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
			try
			{
				System.IO.FileInfo getFileInfo = new System.IO.FileInfo(fullPath);
				string[] fileItem = {
					"" + (listViewNormal.Items.Count + 1),
					"0",
					Path.GetFileNameWithoutExtension( fullPath ),
					Path.GetExtension( fullPath ).Trim(new char[]{'.', '\\'}),
					getFileInfo.Length.ToString(),
					getFileInfo.CreationTimeUtc.ToString("r"),
					"---",
					Path.GetFullPath( fullPath )
								};
				// With no icon added here, a new row takes whatever icon was appended last, or
				// index 0 for the first row.
				if (listViewNormal.Items.Count > 0)
					listViewNormal.Items.Add( new ListViewItem(fileItem, imageList.Images.Count-1) );
				else
					listViewNormal.Items.Add( new ListViewItem(fileItem, 0) );
				// Same last-row-decides column autosizing as in the restore path.
				foreach (ListViewItem item in listViewNormal.Items)
				{
					if (item.SubItems[0].Text.Length >= listViewNormal.Columns[0].Text.Length)
						listViewNormal.Columns[0].Width = -1;
					else
						listViewNormal.Columns[0].Width = -2;
					if (item.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
						listViewNormal.Columns[1].Width = -1;
					else
						listViewNormal.Columns[1].Width = -2;
					if (item.SubItems[2].Text.Length >= listViewNormal.Columns[2].Text.Length)
						listViewNormal.Columns[2].Width = -1;
					else
						listViewNormal.Columns[2].Width = -2;
					if (item.SubItems[3].Text.Length >= listViewNormal.Columns[3].Text.Length)
						listViewNormal.Columns[3].Width = -1;
					else
						listViewNormal.Columns[3].Width = -2;
					if (item.SubItems[4].Text.Length >= listViewNormal.Columns[4].Text.Length)
						listViewNormal.Columns[4].Width = -1;
					else
						listViewNormal.Columns[4].Width = -2;
					if (item.SubItems[5].Text.Length >= listViewNormal.Columns[5].Text.Length)
						listViewNormal.Columns[5].Width = -1;
					else
						listViewNormal.Columns[5].Width = -2;
					if (item.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
						listViewNormal.Columns[6].Width = -1;
					else
						listViewNormal.Columns[6].Width = -2;
					if (item.SubItems[7].Text.Length >= listViewNormal.Columns[7].Text.Length)
						listViewNormal.Columns[7].Width = -1;
					else
						listViewNormal.Columns[7].Width = -2;
				}

				if (checkBoxEnableDisableNormal.Checked == true)
				{
					listViewNormal_CreateAddRemoveModifyItems();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rewrites Files.html from scratch out of listViewNormal and then Files.wml when the
		/// mobile feed is on. The page holds a summary table, a grid of item cards three to a row
		/// and, when any item is priced, cart script and a payment form. Each item's icon is saved
		/// next to the page as name.ext.jpg, and the fixed parts below are written in a set order
		/// around the generated rows.
		/// </summary>
		private void listViewNormal_CreateAddRemoveModifyItems()
		{
			string fileName = "";
			
			// Part 1, always written first: doctype, start of the head and the CSS classes the
			// tables below refer to.
			string[] HTML_file_part_1 = {
											"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">",
											"<html>",
											"<head>",
											"<style type=\"text/css\">",
											".headOfTable",
											"	{",
											"	font-family: Verdana; font-size:11px; font-weight: bold; text-align:center; color: white",
											"	}",
											".bodyOfTable",
											"	{",
											"	font-family: Verdana; font-size:11px; text-decoration:none; color:#185f1b",
											"	}",
											".PictureTableHead",
											"	{",
											"	font-family: Verdana; font-size:11px;  font-weight: bold; text-align:left; color:#185f1b",
											"	}",
											".PictureTableBody",
											"	{",
											"	font-family: Verdana; font-size:11px;  text-align:left; color:#185f1b",
											"	}",
											".DescriptionTableHead",
											"	{",
											"	font-family: Verdana; font-size:10px;  font-weight: bold; text-align:left; color:#185f1b",
											"	}",
											".DescriptionTableBody",
											"	{",
											"	font-family: Verdana; font-size:9px;  text-align:left; color:#185f1b",
											"	}",
											"</style>"
										};
			// Part 2 opens the script and the count() function that sums ticked prices. The code
			// below writes the rest of count() between this part and part 3.
			string[] HTML_file_part_2 = {
											"<script>",
											"function count()",
											"{",
											"var i = 0;",
											"var price_only = 0;",
											"var price_fees = 0;",
											"var price_vat = 0;",
											"var price_total = 0;",
											""
										};
			// Part 3 ends count(): 3% fees are added to the sum, then 20% VAT on the sum with
			// fees, each rounded to two decimals and copied into the form. Example: one ticked
			// item at 10 gives fees 0.3, VAT 2.06 (20% of 10.3) and total 12.36. It also defines
			// sendMailToAuthor for the links in part 11.
			string[] HTML_file_part_3 = {
											"",
											"price_only = i;",
											"// 3% / 100% * i == 3% commission for GalleryEscrow.example",
											"price_fees = (3 / 100) * i;",
											"i += (3 / 100) * i;",
											"// 20% / 100% * i == 20% VAT",
											"price_vat = (20 / 100) * i;",
											"i += (20 / 100) * i;",
											"price_total = i;",
											"",
											"//the formula to round any number to x decimal points is:",
											"//1) Multiple the original number by 10^x (10 to the power of x)",
											"//2) Apply Math.round() to the result",
											"//3) Divide result by 10^x",
											"//Math.round(i * 10)/10   == round \"original\" to 1 decimal",
											"//Math.round(i * 100)/100 == round \"original\" to 2 decimal",
											"//Math.round(i * 1000)/1000 == round \"original\" to 3 decimal",
											"price_only = Math.round(price_only * 100)/100;",
											"price_fees = Math.round(price_fees * 100)/100;",
											"price_vat = Math.round(price_vat * 100)/100;",
											"price_total = Math.round(i * 100)/100;",
											"",
											"document.calc.amount2.value = price_only;",
											"document.calc.price_only.value = price_only;",
											"",
											"document.calc.amount3.value = price_fees;",
											"document.calc.price_fees.value = price_fees;",
											"",
											"document.calc.amount4.value = price_vat;",
											"document.calc.price_vat.value = price_vat;",
											"",
											"document.calc.amount.value = price_total;",
											"document.calc.price_total.value = price_total;",
											"}",
											"function sendMailToAuthor()",
											"{",
											"	document.location = \"mailto:\" + \"channels\" + \"\" + \"\" + \"\" + \"\" + \"@\" + \"\" + \"\" + \"\" + \"\" + \"\" + \"galleryescrow.example\" + \"?subject=ChannelsAndFeeds request [\" + (new Date()).toGMTString() + \"]&body=\";",
											"}"
										};
			// Part 4 begins with the brace that closes countSelectedItems, which is written just
			// before it, then adds init_pay_to_email, which fills the hidden recipient field at
			// checkout, and closes the script.
			string[] HTML_file_part_4 = {
											"}",
											"function init_pay_to_email()",
											"{",
											"	calc.pay_to_email.value = \"channels\" + \"\" + \"\" + \"\" + \"\" + \"@\" + \"\" + \"\" + \"\" + \"\" + \"\" + \"galleryescrow.example\";",
											"}",
											"</script>"
										};
			// Part 5 opens the form named calc that posts to the payment processor in a new
			// window; count() fills its hidden amount fields. It is written just before the card
			// grid, so the cards' checkboxes and hidden name fields fall inside this form.
			string[] HTML_file_part_5 = {
											"<!--",
											"Start Payment Processor Form (from Moneybookers.com merchand agent)",
											"-->",
											"<form action=\"https://www.moneybookers.com/app/payment.pl?rid=YOUR_REFERRAL_ID\" method=\"post\" target=\"_blank\" name=\"calc\">",
											"<input type=\"hidden\" name=\"pay_to_email\" value=\"\">",
											"<input type=\"hidden\" name=\"status_url\" value=\"http://channels.galleryescrow.example\"> ",
											"<input type=\"hidden\" name=\"language\" value=\"EN\">",
											"<input type=\"hidden\" name=\"currency\" value=\"EUR\">",
											"<input type=\"hidden\" name=\"amount\" value=\"1\">",
											"<input type=\"hidden\" name=\"amount2_description\" value=\"Product(s) Price:\">",
											"<input type=\"hidden\" name=\"amount2\" value=\"\"> ",
											"<input type=\"hidden\" name=\"amount3_description\" value=\"Handling Fees & Charges (3%):\"> ",
											"<input type=\"hidden\" name=\"amount3\" value=\"\"> ",
											"<input type=\"hidden\" name=\"amount4_description\" value=\"VAT (20%):\"> ",
											"<input type=\"hidden\" name=\"amount4\" value=\"\"> ",
											"<input type=\"hidden\" name=\"detail1_description\" value=\"Count of requested items for purchase:\">",
											"<input type=\"hidden\" name=\"detail1_text\" value=\"\">",
											"<input type=\"hidden\" name=\"confirmation_note\" value=\"Send email with names of selected items and web address (ip address) of selected gallery to channels (AT) galleryescrow.example. Then Wait. GalleryEscrow.example will back to you email with requested items as soon as possible\">",
											"<!--",
											"End Payment Processor Form (from Moneybookers.com merchand agent)",
											"-->",
											""
										};
			// Part 6 shows the price, fees, VAT and total boxes that count() fills, plus the
			// checkout and send-mail buttons, and closes the form opened by part 5. Parts 5 and 6
			// are written only when some item is priced.
			string[] HTML_file_part_6 = {
											"",
											"<!--",
											"Start Submit Form",
											"-->",
											"<table border=\"0\" align=\"center\">",
											"<tr>",
											"	<table align=\"center\">",
											"	<tr>",
											"		<td class=\"PictureTableHead\">Price:</td>",
											"		<td class=\"PictureTableBody\">&#8364;<input type=\"textbox\" size=\"10\" name=\"price_only\"></td>",
											"	</tr>",
											"	<tr>",
											"		<td class=\"PictureTableHead\">Fees (3%):</td>",
											"		<td class=\"PictureTableBody\">&#8364;<input type=\"textbox\" size=\"10\" name=\"price_fees\"></td>",
											"	</tr>",
											"	<tr>",
											"		<td class=\"PictureTableHead\">VAT (20%):</td>",
											"		<td class=\"PictureTableBody\">&#8364;<input type=\"textbox\" size=\"10\" name=\"price_vat\"></td>",
											"	</tr>",
											"	<tr>",
											"		<td class=\"PictureTableHead\">Total:</td>",
											"		<td class=\"PictureTableBody\">&#8364;<input type=\"textbox\" size=\"10\" name=\"price_total\"></td>",
											"	</tr>",
											"	</table>",
											"	<table align=\"center\">",
											"	<tr>",
											"		<td style=\"FONT-FAMILY: verdana, helvetica; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 12px;TEXT-DECORATION : none;TEXT-ALIGN: center;\">",
											"			<b>1.</b>",
											"		</td>",
											"		<td class=\"PictureTableHead\">",
											"			<input type=\"submit\" name=\"checkout\" value=\"1. Proceed to Checkout\" onClick=\"countSelectedItems(); init_pay_to_email(); calc.submit();\"></td>",
											"		</td>",
											"	</tr>",
											"	<tr>",
											"		<td style=\"FONT-FAMILY: verdana, helvetica; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 12px;TEXT-DECORATION : none;TEXT-ALIGN: center;\">",
											"			<b>2.</b>",
											"		</td>",
											"		<td class=\"PictureTableHead\">",
											"			<input type=\"button\" name=\"buttonSendMail\" value=\"2. Send this email\" onClick=\"sendMail();\">",
											"		</td>",
											"	</tr>",
											"	<tr>",
											"		<td style=\"FONT-FAMILY: verdana, helvetica; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 12px;TEXT-DECORATION : none;TEXT-ALIGN: center;\">",
											"			<b>3.</b>",
											"		</td>",
											"		<td style=\"width:200;FONT-FAMILY: verdana, helvetica; FONT-WEIGHT: normal; FONT-STYLE: normal; FONT-SIZE: 9px;TEXT-DECORATION : none;TEXT-ALIGN: center;\">",
											"			Wait. you will receive email with requested items as soon as possible!",
											"		</td>",
											"	</tr>",
											"	</table>",
											"</tr>",
											"</table>",
											"</form>",
											"<!--",
											"End Submit Form",
											"-->",
										};
			// Part 7 ends the head and starts the body with both buttons disabled; the condition
			// written into count() enables them once a priced item is ticked. Used only when
			// prices exist.
			string[] HTML_file_part_7 = {
											"</head>",
											"<body bgcolor=\"#e1e7b6\" onLoad=\"calc.checkout.disabled=true; calc.buttonSendMail.disabled=true;\">"
										};
			// Part 8: the same end of head and start of body without the button hooks, used when
			// no item is priced or the list is empty.
			string[] HTML_file_part_8 = {
											"</head>",
											"<body bgcolor=\"#e1e7b6\">"
										};
			// Part 9 opens the full-page layout table and the summary table with its header row;
			// each item then adds one row of seven cells.
			string[] HTML_file_part_9 = {
											"<table cellspacing=\"0\" cellpadding=\"0\" height=\"100%\" width=\"100%\" border=\"0\" align=\"center\">",
											"<tbody>",
											"<tr>",
											"<td>",
											"\r\n",
											"<table class=\"headOfTable\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\" bgcolor=\"#000000\">",
											"<tr>",
											"	<td>Image</td>",
											"	<td>Price [&#8364;]</td>",
											"	<td>Name</td>",
											"	<td>Type</td>",
											"	<td>Size [bytes]</td>",
											"	<td>Date</td>",
											"	<td>Description</td>",
											"</tr>",
										};
			// Part 10 closes the summary table and opens the grid table whose cells hold the item
			// cards.
			string[] HTML_file_part_10 = {
											 "</table>",
											 "\r\n",
											 "<table border=\"0\" cellpadding=\"5\" cellspacing=\"5\"  width=\"100%\">",
											 "<tr align=\"center\">",
											 "<td>",
											 ""
										 };
			string[] HTML_file_part_for_description_table_11 = {
											 "",
											 "<!--",
											 "Start Description Table",
											 "-->",
											 "<table border=\"0\" align=\"center\" width=\"100%\">",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Steps (for sellers):</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>1.</b> Create your gallery</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>2.</b> Send web address (ip address) of created gallery and your email to <a href=\"javascript:sendMailToAuthor();\">channels (AT) galleryescrow.example</a> to registrate your web shop gallery</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>3.</b> Make promotions like marketing and advertisement of your gallery to generate more traffic and more clients</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>4.</b> Wait. <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will send alert with requested items immediately to you when someone wants to buy items from your gallery.</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>5.</b> Then you must send email with requested items to <a href=\"javascript:sendMailToAuthor();\">channels (AT) galleryescrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>6.</b> After that you will receive from <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> your money via <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a></td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Steps (for buyers):</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>1.</b> Select items form some gallery</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>2.</b> Send Money to <a href=\"javascript:sendMailToAuthor();\">channels (AT) galleryescrow.example</a> via <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>3.</b> Send email with names of selected items and web address (ip address) of selected gallery to <a href=\"javascript:sendMailToAuthor();\">channels (AT) galleryescrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>4.</b> Wait. <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will send email to you with requested items as soon as possible</td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Discount:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>1.</b>If creator of the gallery owns copyrights of selling items:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will keep 2% from selling price</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will keep 1% (up to EUR 0.50) to send money from buyer to seller. This tax is for <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a>, not for <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>=> total price is: 3% + price of all buying items without VAT</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><b>2.</b>If creator of the gallery dose not owns copyrights of selling items:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- Mp3 item: The price of each mp3 song with another's copyrights is:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.07 for song author</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.015 for gallery owner</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.015 for <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>=> &#8364;0.10 total end price</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- Movie item: The price of each film with another's copyrights is:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.70 for movie author</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.15 for gallery owner</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>- &#8364;0.15 for <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol><ol>=> &#8364;1.00 total end price</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- Other item: The price is under preposition. Contact <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> for details</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will keep 1% from selling price</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will keep 2% (up to EUR 1.00) to send money from buyer to seller and to copyrights owner. This tax is for <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a>, not for <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a></td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>=> total price is: 3% + price of all buying items without VAT</td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Info for owners of copyrights:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will send to each copyrights owner (like MPAA, RIAA, personal, etc.) via <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a> 70% of price for each sold item:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- &#8364;0,07 for each Mp3 song (from &#8364;0,10 end price without VAT)</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><ol>- &#8364;0,70 for each film movie (from &#8364;1,00 end price without VAT)</td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Description of escrow trading service:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> is arbiter between seller and buyer. This guarantee correct, honest, secure and fast process in buying and selling via all channels galleries. When buyer made his payment via <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a> and sent email with requested items and ip address of gallery to <a href=\"javascript:sendMailToAuthor();\">channels (AT) galleryescrow.example</a>, <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will connect with the author of the current gallery. He will send to <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> by email requested items. After that <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> will send requested items to buyer and money to seller. The process is simple and fast.</td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Security of transaction:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> use one of the best european payment processors- <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a>. All payments are guaranteed by <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a>' unique secure payment system, there is no charge back risk to worry about. <a href=\"https://www.moneybookers.com/app/?rid=YOUR_REFERRAL_ID\">MoneyBookers.com</a>' proven verification procedures allow fast identification and prosecution of fraudsters.</td></tr>",
											 "</tr>",
											 "<tr align=\"center\">",
											 "	<tr><td class=\"DescriptionTableHead\">Copyright infringement:</td></tr>",
											 "	<tr><td class=\"DescriptionTableBody\"><ol><a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> respects copyright and other laws. <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> requires all users of channel galleries to comply with copyright and other laws. ",
											 "		<a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> does not by the supply of the software authorise you to infringe the copyright or other rights of third parties.",
											 "		<a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> dosen't allow unauthorized copy of any protected from copyright law resourse (such mp3, movie, picture and etc.). ",
											 "		<a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a> make no representations or warranties regarding the files downloaded by <a href=\"http://www.galleryescrow.example\">GalleryEscrow.example</a>'s users.  ",
											 "		Copying or distributing unauthorized files may violate copyright laws. Compliance with the copyright law is solely the user's responsibility. ",
											 "		As a condition to use the Software, you agree that you must not use the Software to infringe the intellectual property or other rights of others, in any way. ",
											 "		The unauthorised reproduction, distribution, modification, public display, communication to the public or public performance of copyrighted works is an infringement of copyright.",
											 "		Users are entirely responsible for their conduct and for ensuring that it complies with all applicable copyright and data- protection laws. ",
											 "		In the event a user fails to comply with laws regarding copyrights, other intellectual property rights, data-protection and privacy, ",
											 "		such a user may be exposed to civil and criminal liability, including possible fines and jail time.</td></tr>",
											 "</tr>",
											 "</table>",
											 "<!--",
											 "End Description Table",
											 "-->",
										 };
			// Part 12 closes the layout table, the body and the document.
			string[] HTML_file_part_12 = {
											 "\r\n",
											 "</td>",
											 "</tr>",
											 "</tbody>",
											 "</table>",
											 "</body>",
											 "</html>"
										 };
			// Declared outside the try so the catch can close the writer and dispose a half-built
			// icon after a failure.
			StreamWriter sw = null;
			Image imageIcon = null;
			string []info;
			try
			{
				// false overwrites the page instead of appending to it.
				sw = new StreamWriter(getPaths.installedDirectory + "\\WebServer\\Files.html", false);
				// An empty list still gives a complete page with the header row and the
				// description table, written by the else branch below.
				if (listViewNormal.Items.Count > 0)
				{
					// Normal feed generator
					for( short i=0; i< HTML_file_part_1.Length; i++ )
						sw.WriteLine( HTML_file_part_1[i] );
					// An item counts as priced when its price text is not exactly 0. The test is
					// on the text, so 0.00 counts as priced here, while the Decimal.Parse tests
					// further down treat it as zero.
					bool containsPrices= false;
					for (int i=0; i < listViewNormal.Items.Count; i++)
					{
						if ( String.Compare(listViewNormal.Items[i].SubItems[1].Text, "0", true) != 0)
						{
							containsPrices= true;
							break;
						}
					}
					if (containsPrices)
					{
						for( short k=0; k< HTML_file_part_2.Length; k++ )
							sw.WriteLine( HTML_file_part_2[k] );
						int i;
						int j = 0;
						// Writes the condition that enables the buttons when any priced box is
						// ticked. The last priced index j closes the expression and so appears
						// twice, which leaves the result unchanged. Example: priced rows 1 and 3
						// give if (  calc.item1.checked || calc.item3.checked ||
						// calc.item3.checked ).
						sw.Write("if (  ");
						for (i=0; i<listViewNormal.Items.Count; i++)
						{
							if ( String.Compare(listViewNormal.Items[i].SubItems[1].Text, "0", true) != 0)
							{
								sw.Write("calc.item" + i + ".checked || ");
								j = i;
							}
						}
						sw.WriteLine("calc.item" + j + ".checked )");
						sw.WriteLine("	{");
						sw.WriteLine("	calc.checkout.disabled = false;");
						sw.WriteLine("	calc.buttonSendMail.disabled = false;");
						sw.WriteLine("	}");
						sw.WriteLine("else");
						sw.WriteLine("	{");
						sw.WriteLine("	calc.checkout.disabled = true;");
						sw.WriteLine("	calc.buttonSendMail.disabled = true;");
						sw.WriteLine("	}");
						sw.WriteLine("");

						// One line per priced row adds that checkbox's value to i when ticked; the
						// value carries the price with a dot as decimal separator so Number can
						// read it.
						for (i=0; i<listViewNormal.Items.Count; i++)
						{
							if ( String.Compare(listViewNormal.Items[i].SubItems[1].Text, "0", true) != 0)
							{
								sw.WriteLine("i =   calc.item" + i + ".checked?new Number(document.calc.item" + i + ".value) + i:i;");
							}
						}

						for( short k=0; k< HTML_file_part_3.Length; k++ )
							sw.WriteLine( HTML_file_part_3[k] );
						
						// sendMail opens a mailto whose subject carries the total and the date and
						// whose body lists this gallery's base URL followed by one [n.][name ==
						// price Euro] entry per ticked item.
						sw.WriteLine("");
						sw.WriteLine("function sendMail()");
						sw.WriteLine("{");
						sw.WriteLine("	var i = 1;");
						sw.WriteLine("	var send_items=\"\";");
						for (i=0; i<listViewNormal.Items.Count; i++)
						{
							if ( String.Compare(listViewNormal.Items[i].SubItems[1].Text, "0", true) != 0)
							{
								sw.WriteLine("	if ( calc.item" + i + ".checked )");
								sw.WriteLine("		{");
								sw.WriteLine("		send_items += \"[\" + i + \".][\" + calc.item" + i + "_name.value + \" == \" + calc.item" + i + ".value + \" Euro]\";");
								sw.WriteLine("		i++;");
								sw.WriteLine("		}");
							}
						}
						
						// ipWebServerAddress is inserted when the page is written, so the page
						// keeps the address it was generated with.
						sw.WriteLine("	document.location = \"mailto:\" + \"channels\" + \"\" + \"\" + \"\" + \"\" + \"@\" + \"\" + \"\" + \"\" + \"\" + \"\" + \"galleryescrow.example\" + \"?subject=[Total == \" + document.calc.price_total.value + \" Euro],[\" + (new Date()).toGMTString() + \"]&body=\" + \"[" + this.ipWebServerAddress + "],\" + send_items + \"[Total == \" + document.calc.price_total.value + \" Euro]\";");
						sw.WriteLine("}");
						sw.WriteLine("");
						// countSelectedItems puts the number of ticked items into the hidden
						// detail1_text field before checkout.
						sw.WriteLine("function countSelectedItems()");
						sw.WriteLine("{");
						sw.WriteLine("	var i = 0;");
						for (i=0; i<listViewNormal.Items.Count; i++)
						{
							if ( String.Compare(listViewNormal.Items[i].SubItems[1].Text, "0", true) != 0)
							{
								sw.WriteLine("	if ( calc.item" + i + ".checked )");
								sw.WriteLine("		{");
								sw.WriteLine("		i++;");
								sw.WriteLine("		}");
							}
						}
						sw.WriteLine("	document.calc.detail1_text.value = \"<b>\" + i + \"</b>\";");

						// The leading brace of part 4 closes countSelectedItems, so the two writes
						// must stay adjacent.
						for( short k=0; k< HTML_file_part_4.Length; k++ )
							sw.WriteLine( HTML_file_part_4[k] );

						for( short k=0; k< HTML_file_part_7.Length; k++ )
							sw.WriteLine( HTML_file_part_7[k] );
					}
					else
					{
						for( short i=0; i< HTML_file_part_8.Length; i++ )
							sw.WriteLine( HTML_file_part_8[i] );
					}

					for( short i=0; i< HTML_file_part_9.Length; i++ )
						sw.WriteLine( HTML_file_part_9[i] );

					// Card data is collected during the summary pass in row order, so position i
					// in these lists, in isImage and in listViewNormal.Items all refer to the same
					// item.
					ArrayList fileItemPrice= new ArrayList();
					ArrayList fileItemLink= new ArrayList();
					ArrayList fileItemType= new ArrayList();
					ArrayList fileItemSize= new ArrayList();
					ArrayList fileItemDate= new ArrayList();
					ArrayList fileItemDesc= new ArrayList();
					bool[] isImage= new bool[listViewNormal.Items.Count];
					uint itemCounter= 0;
					foreach (ListViewItem item in listViewNormal.Items)
					{
						// The link target is name.ext, the name the copy has in WebServer.
						fileName= item.SubItems[2].Text + "." + item.SubItems[3].Text;
						// Rows alternate two grey shades by index and turn white while the mouse
						// is over them.
						if (item.Index %2 == 0)
						{
							sw.WriteLine("<tr bgcolor=\"#D0D0D0\" align=\"center\" onMouseOver=\"this.style.backgroundColor='#FFFFFF'\" onMouseOut=\"this.style.backgroundColor=''\">");
						}
						else
						{
							sw.WriteLine("<tr bgcolor=\"#E8E8E8\" align=\"center\" onMouseOver=\"this.style.backgroundColor='#FFFFFF'\" onMouseOut=\"this.style.backgroundColor=''\">");
						}
						try
						{
							// show images tags
							Image originalImage = Image.FromFile(item.SubItems[7].Text);
							// A file that loads as a picture gets a 16x16 thumbnail and is marked
							// as an image; anything else gets the shell icon or the embedded one.
							imageIcon = originalImage.GetThumbnailImage(16, 16, null, IntPtr.Zero);
							originalImage.Dispose();
							originalImage = null;
							isImage[itemCounter]= true;
						}
						catch
						{
							// show files tags
							isImage[itemCounter]= false;
							try
							{
								Win32Api.SHFILEINFO shellFileInfo = new Win32Api.SHFILEINFO();
								Win32Api.SHGetFileInfo(item.SubItems[7].Text, 0, ref shellFileInfo, (uint) Marshal.SizeOf(shellFileInfo), Win32Api.SHGFI_ICON | Win32Api.SHGFI_SMALLICON);
								imageIcon = Bitmap.FromHicon(shellFileInfo.hIcon);
								Win32Api.DestroyIcon(shellFileInfo.hIcon);
							}
							catch
							{
								try
								{
									using (System.Drawing.Icon fileIcon = new System.Drawing.Icon( this.GetType(), "Feed_PublishFiles.ico" ))
										imageIcon = Bitmap.FromHicon(fileIcon.Handle);
								}
								catch
								{
									imageIcon = null;
								}
							}
						}
						fileItemPrice.Add(item.SubItems[1].Text);
						fileItemLink.Add(fileName);
						fileItemType.Add(item.SubItems[3].Text);
						fileItemSize.Add(item.SubItems[4].Text);
						fileItemDate.Add(item.SubItems[5].Text);
						fileItemDesc.Add(item.SubItems[6].Text);
						// Each icon is saved as JPEG next to the page as name.ext.jpg, for example
						// song.mp3.jpg. If all three icon sources failed, imageIcon is null, this
						// call throws, and the outer catch shows the message and stops writing the
						// page.
						imageIcon.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Jpeg);
						imageIcon.Dispose();
						imageIcon= null;
						// The file name is HTML-escaped once here and reused in every href and src
						// of the row.
						string linkText = EncodeText(fileName);
						// A priced file that is not a picture links to its icon instead of the
						// file itself; pictures and free files link to the file. For a priced
						// picture, the file in WebServer is already the small thumbnail written by
						// preventPaidResources.
						if (isImage[itemCounter] == false && Decimal.Parse((string)fileItemPrice[(int)itemCounter]) > 0)
						{
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'><img src=\"" + linkText + ".jpg\" width=\"16\" height=\"16\" align=\"absmiddle\" border=\"0\"></a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[1].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[2].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[3].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[4].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[5].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + ".jpg\" target='_new'>" + EncodeText(item.SubItems[6].Text) + "</a></td>");
						}
						else
						{
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'><img src=\"" + linkText + ".jpg\" width=\"16\" height=\"16\" align=\"absmiddle\" border=\"0\"></a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[1].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[2].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[3].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[4].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[5].Text) + "</a></td>");
							sw.WriteLine("	<td><a class=\"bodyOfTable\" href=\"" + this.ipWebServerAddress + "" + linkText + "\" target='_new'>" + EncodeText(item.SubItems[6].Text) + "</a></td>");
						}
						sw.WriteLine("</tr>");
						itemCounter++;
					}
					// Part 10 closes the summary and opens the grid; the payment form, when
					// present, opens right after, before the cards, so their inputs belong to it.
					for( short i=0; i< HTML_file_part_10.Length; i++ )
						sw.WriteLine( HTML_file_part_10[i] );
					if( containsPrices== true )
					{
						for( short i=0; i< HTML_file_part_5.Length; i++ )
							sw.WriteLine( HTML_file_part_5[i] );
					}
					// 3 columns for a row
					itemCounter= 0;
					// itemCounter now counts cards in the current grid row. Every card ends with
					// </td><td>, and before a fourth card the row is closed and a new one opened.
					// Example: seven items give rows of 3, 3 and 1 cards.
					for( int i=0; i<fileItemLink.Count; i++ )
					{
						if (itemCounter == 3)
						{
							sw.WriteLine("</td>");
							sw.WriteLine("</tr>");
							sw.WriteLine("<tr align=\"center\">");
							sw.WriteLine("<td>");
							sw.WriteLine("");
							itemCounter= 0;
						}
						sw.WriteLine("<table>");
						// Image/File name
						sw.WriteLine("<tr align=\"center\">");
						sw.WriteLine("	<td>");
						sw.WriteLine("	<table>");
						// Card picture: pictures show themselves scaled to 100x80, priced
						// non-pictures show and link their icon, and free non-pictures show the
						// icon but link the file.
						if (isImage[i] == true)
						{
							// show images tags
							sw.WriteLine("		<tr><td><a href=\"" + this.ipWebServerAddress + "" + EncodeText((string)fileItemLink[i]) + "\" target='_new'><img src=\"" + EncodeText((string)fileItemLink[i]) + "\" width=\"100\" height=\"80\" border=0></a></td></tr>");
						}
						else if (Decimal.Parse((string)fileItemPrice[i]) > 0)
						{
							// show files tags
							sw.WriteLine("		<tr><td><a href=\"" + this.ipWebServerAddress + "" + EncodeText((string)fileItemLink[i]) + ".jpg\" target='_new'><img src=\"" + EncodeText((string)fileItemLink[i]) + ".jpg\" width=\"100\" height=\"80\" border=0></a></td></tr>");
						}
						else
						{
							// show files tags
							sw.WriteLine("		<tr><td><a href=\"" + this.ipWebServerAddress + "" + EncodeText((string)fileItemLink[i]) + "\" target='_new'><img src=\"" + EncodeText((string)fileItemLink[i]) + ".jpg\" width=\"100\" height=\"80\" border=0></a></td></tr>");
						}
						sw.WriteLine("	</table>");
						sw.WriteLine("	</td>");
						sw.WriteLine("</tr>");
						// Item Data Grid
						sw.WriteLine("<tr align=\"center\">");
						sw.WriteLine("	<td>");
						sw.WriteLine("	<table width=\"200\">");
						// No
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">No:</td>");
						// Card number is the position plus one, the same numbering the rows carry
						// after renumbering.
						sw.WriteLine("			<td class=\"PictureTableBody\">" + (i+1) + "</td>");
						sw.WriteLine("		</tr>");
						// Price
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Price [&#8364;]:</td>");
						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemPrice[i]) + "</td>");
						// for normal only (for adding to Shopping Cart)
						if ( String.Compare((string)fileItemPrice[i], "0", true) != 0)
						{
							// Hidden item{i}_name field that sendMail reads to list ticked names;
							// written only for priced items, the same set that gets a checkbox.
							sw.WriteLine("			<td><input type=\"hidden\" name=\"item" + i + "_name\" value=\"" + EncodeText((string)fileItemLink[i]) + "\"></td>");
						}
						sw.WriteLine("		</tr>");
						// Name
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Name:</td>");
 						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemLink[i]) + "</td>");
						sw.WriteLine("		</tr>");
						// Type
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Type:</td>");
						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemType[i]) + "</td>");
						sw.WriteLine("		</tr>");
						// Size
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Size [bytes]:</td>");
						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemSize[i]) + "</td>");
						sw.WriteLine("		</tr>");
						// Date
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Date:</td>");
						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemDate[i]) + "</td>");
						sw.WriteLine("		</tr>");
						// Description
						sw.WriteLine("		<tr>");
						sw.WriteLine("			<td class=\"PictureTableHead\">Description:</td>");
						sw.WriteLine("			<td class=\"PictureTableBody\">" + EncodeText((string)fileItemDesc[i]) + "</td>");
						sw.WriteLine("		</tr>");

						// picture tags

							if (isImage[i] == true)
							{
								// Tags are read from the source path in column 7, not from the
								// WebServer copy, and listed in a text area; the finally disposes
								// the image and clears the list on every path.
								Image theImage = null;
								ArrayList infoTags = null;
								try
								{
									theImage = Image.FromFile(listViewNormal.Items[i].SubItems[7].Text);
									infoTags = new ArrayList();
									GrabMp3andPictureTags grabPictureTags = new GrabMp3andPictureTags();
									grabPictureTags.ReadTags_Graphics(ref theImage, ref infoTags);
									if (infoTags.Count > 0)
									{
										sw.WriteLine("		<tr>");
										sw.WriteLine("			<td class=\"PictureTableHead\">Additional Tech Info [Exif Tags]:</td>");
										sw.WriteLine("			<td class=\"PictureTableBody\">");
										sw.WriteLine("			<textarea name=\"id\" rows=\"3\" cols=\"25\" style=\"border: 1px solid #000000;background-color:white;font-family: Verdana, Arial, Helvetica, sans-serif;font-size: 9px;\">");
										// All tags but the last end with a newline; the last is
										// written without one so the text area holds no trailing
										// empty line.
										for( int dk= 0; dk< infoTags.Count-1; dk++ )
											sw.WriteLine( EncodeText(infoTags[dk].ToString()) );
										sw.Write( EncodeText(infoTags[infoTags.Count-1].ToString()) );
										sw.WriteLine("</textarea>");
										sw.WriteLine("			</td>");
										sw.WriteLine("		</tr>");
									}
								}
								catch
								{
									if (theImage != null)
									{
										theImage.Dispose();
										theImage = null;
									}
									if (infoTags != null)
										infoTags.Clear();
								}
								finally
								{
									if (theImage != null)
									{
										theImage.Dispose();
										theImage = null;
									}
									if (infoTags != null)
										infoTags.Clear();
								}
							}
							else
							{
								// mp3 tags
								info= ((string)fileItemLink[i]).Split(new char[] {'.'});
								// A non-picture is treated as MP3 when the text after the last dot
								// of its name is mp3, case ignored; its ID tags are then read from
								// the source path.
								if (info.Length > 0 && String.Compare(info[info.Length-1], "mp3", true) == 0)
								{
									ArrayList infoTags = null;
									try
									{
										infoTags = new ArrayList();
										GrabMp3andPictureTags grabMp3 = new GrabMp3andPictureTags();
										grabMp3.MP3_ReadTags(listViewNormal.Items[i].SubItems[7].Text, ref infoTags);
										if (infoTags.Count > 0)
										{
											sw.WriteLine("		<tr>");
											sw.WriteLine("			<td class=\"PictureTableHead\">Additional Tech Info [Mp3 Tags]:</td>");
											sw.WriteLine("			<td class=\"PictureTableBody\">");
											sw.WriteLine("			<textarea name=\"id\" rows=\"3\" cols=\"25\" style=\"border: 1px solid #000000;background-color:white;font-family: Verdana, Arial, Helvetica, sans-serif;font-size: 9px;\">");
											for( int dk= 0; dk< infoTags.Count-1; dk++ )
												sw.WriteLine( EncodeText(infoTags[dk].ToString()) );
											sw.Write( EncodeText(infoTags[infoTags.Count-1].ToString()) );
											sw.WriteLine("</textarea>");
											sw.WriteLine("			</td>");
											sw.WriteLine("		</tr>");
										}
									}
									catch
									{
										if (infoTags != null)
											infoTags.Clear();
									}
									finally
									{
										if (infoTags != null)
											infoTags.Clear();
									}
								}
							}
						// Priced items get the Add to Shopping Cart checkbox, which reruns count()
						// on each click.
						if ( String.Compare((string)fileItemPrice[i], "0", true) != 0)
						{
							// for normal only (for adding to Shopping Cart)
							sw.WriteLine("		<tr>");
							sw.WriteLine("			<td class=\"PictureTableHead\">Add to Shopping Cart:</td>");
							// The comma becomes a dot so the script can parse the value, for
							// example 2,50 becomes 2.50.
							sw.WriteLine("			<td class=\"PictureTableBody\"><input type=\"checkbox\" size=\"10\" name=\"item" + i + "\" onclick=\"count()\" value=\"" + EncodeText(((string)fileItemPrice[i]).Replace(",", ".")) + "\"></td>");
							sw.WriteLine("		</tr>");
						}
						sw.WriteLine("	</table>");
						sw.WriteLine("	</td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("</table>");
						sw.WriteLine("");
						sw.WriteLine("</td>");
						sw.WriteLine("<td>");
						sw.WriteLine("");
						itemCounter++;
					}
					fileItemPrice.Clear();
					fileItemLink.Clear();
					fileItemType.Clear();
					fileItemSize.Clear();
					fileItemDate.Clear();
					fileItemDesc.Clear();

					sw.WriteLine("</td>");
					sw.WriteLine("</tr>");
					sw.WriteLine("</table>");
					// Totals and buttons follow the grid and close the form opened by part 5.
					if (containsPrices)
					{
						for( short i=0; i< HTML_file_part_6.Length; i++ )
							sw.WriteLine( HTML_file_part_6[i] );
					}
					for( short i=0; i< HTML_file_part_for_description_table_11.Length; i++ )
						sw.WriteLine( HTML_file_part_for_description_table_11[i] );
					for( short i=0; i< HTML_file_part_12.Length; i++ )
						sw.WriteLine( HTML_file_part_12[i] );
				}
				else
				{
					// Empty list: header, empty summary table and description only, without script
					// or form.
					for( short i=0; i< HTML_file_part_1.Length; i++ )
						sw.WriteLine( HTML_file_part_1[i] );
					for( short i=0; i< HTML_file_part_8.Length; i++ )
						sw.WriteLine( HTML_file_part_8[i] );
					for( short i=0; i< HTML_file_part_9.Length; i++ )
						sw.WriteLine( HTML_file_part_9[i] );
					sw.WriteLine("</table>");
					for( short i=0; i< HTML_file_part_for_description_table_11.Length; i++ )
						sw.WriteLine( HTML_file_part_for_description_table_11[i] );
					for( short i=0; i< HTML_file_part_12.Length; i++ )
						sw.WriteLine( HTML_file_part_12[i] );
				}

				// Mobile browsers feed generator after Normal
				if (checkBoxEnableDisableMobile.Checked == true)
				{
					// Files.wml is rewritten after every normal rewrite, but only while the mobile
					// feed is on.
					listViewMobile_CreateAddRemoveModifyItems();
				}

				// Shows both the web URL and the local path of the page.
				textBoxUrlNormal.Text = this.ipWebServerAddress + "Files.html" + 
					"   or   " + 
					getPaths.installedDirectory + "WebServer\\Files.html";

				// Flushing and closing release the file so the web server can serve the new page.
				sw.Flush();
				sw.Close();
				sw = null;
			}
			catch( Exception exc )
			{
				// Any failure shows the message and closes the writer, leaving the page as far as
				// it got.
				MessageBox.Show(exc.Message, "Error is occure while trying to make files share table");

				if (sw != null)
				{
					sw.Close();
					sw = null;
				}
				if (imageIcon != null)
				{
					imageIcon.Dispose();
					imageIcon = null;
				}
			}
		}

		/// <summary>
		/// Turning the normal feed on schedules a page rewrite on threadSecond with all controls
		/// disabled. Turning it off disables the mobile checkbox, resets the URL box and deletes
		/// Files.html.
		/// </summary>
		private void checkBoxEnableDisableNormal_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.checkBoxEnableDisableNormal.Checked == true )
			{
				// Before the window exists (settings being loaded) the work runs here, as the catch path below does.
				if (!this.IsHandleCreated) { checkBoxEnableDisableNormal_CheckedChanged_Threading(); return; }
				try
				{
					if (threadSecond == null)
					{
						// The thread method at once marshals itself to the window thread, so the
						// rewrite runs only after this handler returns and the disabling below is
						// already in place.
						threadSecond = new Thread( new ThreadStart(checkBoxEnableDisableNormal_CheckedChanged_Threading) );
						threadSecond.Start();
						checkBoxEnableDisableNormal.Enabled = false;
						buttonSelectFilesForShare.Enabled = false;
						listViewNormal.Enabled = false;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = false;
						checkBoxEnableDisableMobile.Enabled = false;
						listViewMobile.Enabled = false;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = false;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = false;
						buttonSaveNewValuesInSettingsXml.Enabled = false;
					}
					else
					{
						// A job is still pending: this click aborts it and re-enables the
						// controls, so no rewrite happens for it.
						if (threadSecond.IsAlive)
							threadSecond.Abort();
						threadSecond = null;
						checkBoxEnableDisableNormal.Enabled = true;
						buttonSelectFilesForShare.Enabled = true;
						listViewNormal.Enabled = true;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
						checkBoxEnableDisableMobile.Enabled = true;
						listViewMobile.Enabled = true;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
						buttonSaveNewValuesInSettingsXml.Enabled = true;
					}
				}
				catch
				{
					// If starting the thread fails, the rewrite runs directly in this handler and
					// the controls are re-enabled afterwards.
					if (threadSecond.IsAlive)
							threadSecond.Abort();
					threadSecond = null;
					checkBoxEnableDisableNormal_CheckedChanged_Threading();
					checkBoxEnableDisableNormal.Enabled = true;
					buttonSelectFilesForShare.Enabled = true;
					listViewNormal.Enabled = true;
					buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
					checkBoxEnableDisableMobile.Enabled = true;
					listViewMobile.Enabled = true;
					buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
					buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
					buttonSaveNewValuesInSettingsXml.Enabled = true;
				}
			}
			else
			{
				// The mobile checkbox is disabled because Files.wml is otherwise rewritten only
				// from the normal rewrite.
				this.checkBoxEnableDisableMobile.Enabled = false;
				this.textBoxUrlNormal.Text = "Turn On Web Share!";
				try
				{
					System.IO.File.Delete(getPaths.installedDirectory + "\\WebServer\\Files.html");
				}
				catch{}
			}
		}

		private void checkBoxEnableDisableNormal_CheckedChanged_Threading()
		{
			// The lists and boxes belong to the window's thread: once it exists, the work runs there.
			if (this.InvokeRequired) { this.Invoke(new ThreadStart(checkBoxEnableDisableNormal_CheckedChanged_Threading)); return; }
			// Rewrites the page, then re-enables every control and clears threadSecond so the next
			// handler can start a new job.
			listViewNormal_CreateAddRemoveModifyItems();
			// enabling control
			checkBoxEnableDisableMobile.Enabled = true;
			checkBoxEnableDisableNormal.Enabled = true;
			buttonSelectFilesForShare.Enabled = true;
			listViewNormal.Enabled = true;
			buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
			checkBoxEnableDisableMobile.Enabled = true;
			listViewMobile.Enabled = true;
			buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
			buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
			buttonSaveNewValuesInSettingsXml.Enabled = true;
			threadSecond = null;
			GC.Collect();
		}

		/// <summary>
		/// Adds the files chosen in the dialog through the same threadSecond scheme as the feed
		/// checkboxes.
		/// </summary>
		private void buttonSelectFilesForShare_Click(object sender, System.EventArgs e)
		{
			if (this.openFileDialog.ShowDialog() == DialogResult.OK)
			{
				try
				{
					if (threadSecond == null)
					{
						threadSecond = new Thread( new ThreadStart(buttonSelectFilesForShare_Click_Threading) );
						threadSecond.Start();
						checkBoxEnableDisableNormal.Enabled = false;
						buttonSelectFilesForShare.Enabled = false;
						listViewNormal.Enabled = false;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = false;
						checkBoxEnableDisableMobile.Enabled = false;
						listViewMobile.LabelEdit = false;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = false;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = false;
						buttonSaveNewValuesInSettingsXml.Enabled = false;
					}
					else
					{
						if (threadSecond.IsAlive)
							threadSecond.Abort();
						threadSecond = null;
						checkBoxEnableDisableNormal.Enabled = true;
						buttonSelectFilesForShare.Enabled = true;
						listViewNormal.Enabled = true;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
						checkBoxEnableDisableMobile.Enabled = true;
						listViewNormal.LabelEdit = true;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
						buttonSaveNewValuesInSettingsXml.Enabled = true;
					}
				}
				catch
				{
					if (threadSecond.IsAlive)
						threadSecond.Abort();
					threadSecond = null;
					buttonSelectFilesForShare_Click_Threading();
					checkBoxEnableDisableNormal.Enabled = true;
					buttonSelectFilesForShare.Enabled = true;
					listViewNormal.Enabled = true;
					buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
					checkBoxEnableDisableMobile.Enabled = true;
					listViewMobile.LabelEdit = true;
					buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
					buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
					buttonSaveNewValuesInSettingsXml.Enabled = true;
				}
			}
		}

		private void buttonSelectFilesForShare_Click_Threading()
		{
			// Runs on the window thread and reads openFileDialog.FileNames, which still holds the
			// dialog's last result.
			if (this.InvokeRequired) { this.Invoke(new ThreadStart(buttonSelectFilesForShare_Click_Threading)); return; }
			bool isItemAlreadyInItems;
			string nameWithoutExtension, extension;
			Image imageIcon;
			Win32Api.SHFILEINFO shellFileInfo;
			System.IO.FileInfo getFileInfo;
			string[] fileItem;
			foreach (string fileName in openFileDialog.FileNames)
			{
				// A file is skipped when a row already has the same name and extension, compared
				// case-sensitively, so same-named files from different folders count as the same
				// item.
				isItemAlreadyInItems = false;
				foreach (ListViewItem item in listViewNormal.Items)
				{
					nameWithoutExtension = Path.GetFileNameWithoutExtension( fileName );
					extension = Path.GetExtension( fileName ).Trim(new char[]{'.', '\\'});
					if (String.Compare(nameWithoutExtension + extension, item.SubItems[2].Text + item.SubItems[3].Text) == 0)
					{
						isItemAlreadyInItems = true;
						break;
					}
				}
				if  (isItemAlreadyInItems == false)
				{
					// adding item & its icon
					imageIcon= null;
					try
					{
						imageIcon = Image.FromFile(fileName);
					}
					catch
					{
						try
						{
							shellFileInfo = new Win32Api.SHFILEINFO();
							Win32Api.SHGetFileInfo(fileName, 0, ref shellFileInfo, (uint) Marshal.SizeOf(shellFileInfo), Win32Api.SHGFI_ICON | Win32Api.SHGFI_SMALLICON);
							imageIcon = Bitmap.FromHicon(shellFileInfo.hIcon);
							Win32Api.DestroyIcon(shellFileInfo.hIcon);
						}
						catch
						{
							try
							{
								imageIcon = Bitmap.FromHicon(new System.Drawing.Icon( this.GetType(), "Feed_PublishFiles.ico" ).Handle);
							}
							catch
							{
								imageIcon = null;
							}
						}
					}
					if ( imageIcon != null )
					{
						imageList.Images.Add( (Image)imageIcon.Clone() );
						imageIcon.Dispose();
						imageIcon = null;
					}
					// New rows start free with description ---, so the price rule needs no call
					// here.
					getFileInfo = new System.IO.FileInfo(fileName);
					fileItem = new string[]{
												"" + (listViewNormal.Items.Count + 1),
												"0",
												Path.GetFileNameWithoutExtension( fileName ),
												Path.GetExtension( fileName ).Trim(new char[]{'.', '\\'}),
												getFileInfo.Length.ToString(),
												getFileInfo.CreationTimeUtc.ToString("r"),
												"---",
												Path.GetFullPath( fileName )
											};
					if (listViewNormal.Items.Count > 0)
						listViewNormal.Items.Add( new ListViewItem(fileItem, imageList.Images.Count-1) );
					else
						listViewNormal.Items.Add( new ListViewItem(fileItem, 0) );
					foreach (ListViewItem item in listViewNormal.Items)
					{
						if (item.SubItems[0].Text.Length >= listViewNormal.Columns[0].Text.Length)
							listViewNormal.Columns[0].Width = -1;
						else
							listViewNormal.Columns[0].Width = -2;
						if (item.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
							listViewNormal.Columns[1].Width = -1;
						else
							listViewNormal.Columns[1].Width = -2;
						if (item.SubItems[2].Text.Length >= listViewNormal.Columns[2].Text.Length)
							listViewNormal.Columns[2].Width = -1;
						else
							listViewNormal.Columns[2].Width = -2;
						if (item.SubItems[3].Text.Length >= listViewNormal.Columns[3].Text.Length)
							listViewNormal.Columns[3].Width = -1;
						else
							listViewNormal.Columns[3].Width = -2;
						if (item.SubItems[4].Text.Length >= listViewNormal.Columns[4].Text.Length)
							listViewNormal.Columns[4].Width = -1;
						else
							listViewNormal.Columns[4].Width = -2;
						if (item.SubItems[5].Text.Length >= listViewNormal.Columns[5].Text.Length)
							listViewNormal.Columns[5].Width = -1;
						else
							listViewNormal.Columns[5].Width = -2;
						if (item.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
							listViewNormal.Columns[6].Width = -1;
						else
							listViewNormal.Columns[6].Width = -2;
						if (item.SubItems[7].Text.Length >= listViewNormal.Columns[7].Text.Length)
							listViewNormal.Columns[7].Width = -1;
						else
							listViewNormal.Columns[7].Width = -2;
					}

					// Mirror row with the same free price and placeholder description.
					listViewMobile_AddNewItemInListViewMobile(fileName, "0", "---");

					try
					{
						// copy resources in Web Server folder
						if (!IsSameFile(fileName, getPaths.installedDirectory + "\\WebServer\\" + Path.GetFileName( fileName )))
							File.Copy(fileName, getPaths.installedDirectory + "\\WebServer\\" + Path.GetFileName( fileName ), true);
					}
					catch{}
				}
			}
			// The page is rewritten once after the whole batch rather than once per file.
			if (checkBoxEnableDisableNormal.Checked == true)
			{
				listViewNormal_CreateAddRemoveModifyItems();
			}
			checkBoxEnableDisableNormal.Enabled = true;
			buttonSelectFilesForShare.Enabled = true;
			listViewNormal.Enabled = true;
			buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
			checkBoxEnableDisableMobile.Enabled = true;
			listViewMobile.LabelEdit = true;
			buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
			buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
			buttonSaveNewValuesInSettingsXml.Enabled = true;
			threadSecond = null;
			GC.Collect();
		}

		/// <summary>
		/// Delete removes the selected row everywhere: mirror rows with the same name and
		/// extension, the WebServer copy, its .jpg icon and the row itself.
		/// </summary>
		private void listViewNormal_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				if (listViewNormal.SelectedItems.Count > 0)
				{
					// With MultiSelect off, the first selected item is the only one.
					int selectedItemIndex = listViewNormal.SelectedItems[0].Index;
					foreach (ListViewItem itemMobile in listViewMobile.Items)
					{
						if ( itemMobile.SubItems[2].Text.CompareTo( listViewNormal.Items[selectedItemIndex].SubItems[2].Text ) == 0 &&
							itemMobile.SubItems[3].Text.CompareTo( listViewNormal.Items[selectedItemIndex].SubItems[3].Text ) == 0 )
						{
							itemMobile.Remove();
						}
					}
					try
					{
						System.IO.File.Delete( getPaths.installedDirectory + "\\WebServer\\" + 
							listViewNormal.Items[selectedItemIndex].SubItems[2].Text + "." + listViewNormal.Items[selectedItemIndex].SubItems[3].Text );
					}
					catch{}
					try
					{
						System.IO.File.Delete( getPaths.installedDirectory + "\\WebServer\\" + 
							listViewNormal.Items[selectedItemIndex].SubItems[2].Text + "." + listViewNormal.Items[selectedItemIndex].SubItems[3].Text + ".jpg" );
					}
					catch{}
					// After removal the selection stays at the same position, or moves up one when
					// the last row was deleted; when the list becomes empty, the shared icon list
					// is cleared as well.
					listViewNormal.Items[selectedItemIndex].Remove();
					if (listViewNormal.Items.Count == 0)
						imageList.Images.Clear();
					else if (listViewNormal.Items.Count > selectedItemIndex)
						listViewNormal.Items[selectedItemIndex].Selected = true;
					else
						listViewNormal.Items[selectedItemIndex-1].Selected = true;
					// Both lists are renumbered from 1 so numbering has no gaps; the generated
					// pages show these numbers.
					for (int itemIndex = 0; itemIndex < listViewNormal.Items.Count; itemIndex++)
					{
						listViewNormal.Items[itemIndex].SubItems[0].Text = "" + (itemIndex + 1);
					}
					for (int itemIndex = 0; itemIndex < listViewMobile.Items.Count; itemIndex++)
					{
						listViewMobile.Items[itemIndex].SubItems[0].Text = "" + (itemIndex + 1);
					}
					if (checkBoxEnableDisableNormal.Checked == true)
					{
						listViewNormal_CreateAddRemoveModifyItems();
					}
				}
			}		
		}

		/// <summary>
		/// After editing, only price (column 1) and description (column 6) can have changed text,
		/// so only those two columns are resized.
		/// </summary>
		private void listViewNormal_Validated(object sender, System.EventArgs e)
		{
			foreach (ListViewItem itemNormal in listViewNormal.Items)
			{
				//1
				if (itemNormal.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
					listViewNormal.Columns[1].Width = -1;
				else
					listViewNormal.Columns[1].Width = -2;
				//6
				if (itemNormal.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
					listViewNormal.Columns[6].Width = -1;
				else
					listViewNormal.Columns[6].Width = -2;
			}
		}

		/// <summary>
		/// Raised by the extended list view after a price edit, with e.index the edited row. The
		/// first mirror row with the same name and extension, case ignored, takes the new price,
		/// then the WebServer copy is brought in line with it.
		/// </summary>
		private void listViewNormal_ChangePrice(object sender, ExtendedControls.PriceDescriptionEventArgs e)
		{
			foreach (ListViewItem itemMobile in listViewMobile.Items)
			{
				if ( String.Compare(itemMobile.SubItems[2].Text, listViewNormal.Items[e.index].SubItems[2].Text, true) == 0 &&
					String.Compare(itemMobile.SubItems[3].Text, listViewNormal.Items[e.index].SubItems[3].Text, true) == 0 )
				{
					itemMobile.SubItems[1].Text = listViewNormal.Items[e.index].SubItems[1].Text;
					break;
				}
			}
			
			preventPaidResources(e.index, listViewNormal.Items[e.index].SubItems[1].Text);

			if (checkBoxEnableDisableNormal.Checked == true)
			{
				listViewNormal_CreateAddRemoveModifyItems();
			}
		}

		/// <summary>
		/// Copies the edited description from column 6 of listViewNormal to column 7 of
		/// listViewMobile, where the mirror keeps it.
		/// </summary>
		private void listViewNormal_ChangeDescription(object sender, ExtendedControls.PriceDescriptionEventArgs e)
		{
			foreach (ListViewItem itemMobile in listViewMobile.Items)
			{
				if ( String.Compare(itemMobile.SubItems[2].Text, listViewNormal.Items[e.index].SubItems[2].Text, true) == 0 &&
					String.Compare(itemMobile.SubItems[3].Text, listViewNormal.Items[e.index].SubItems[3].Text, true) == 0 )
				{
					itemMobile.SubItems[7].Text = listViewNormal.Items[e.index].SubItems[6].Text;
					break;
				}
			}

			if (checkBoxEnableDisableNormal.Checked == true)
			{
				listViewNormal_CreateAddRemoveModifyItems();
			}
		}
		
		/// <summary>
		/// Keeps the WebServer copy of row index in line with its price. A positive price replaces
		/// a picture copy by a 100x80 JPEG thumbnail under the same name and deletes a non-picture
		/// copy; zero, negative or unparsable prices copy the original from column 7 back.
		/// </summary>
		private void preventPaidResources(int index, string price)
		{
			// for normal file//Files.html
			decimal money;
			try
			{
				// Unparsable text such as abc or an empty string counts as 0 and leads to the free
				// branch.
				money =  decimal.Parse(price);
			}
			catch
			{
				money =  0;
			}
			if (money > 0)
			{
				// resize all pictures for paid pictures in listViewNormal only
				Image imageIcon=null;
				bool isFileAnImage=false;
				try
				{
					imageIcon = null;
					isFileAnImage = false;
					try
					{
						// Reads the current WebServer copy, which is the original on the first
						// call; a later call on a priced picture reads the earlier thumbnail.
						Image originalImage = Image.FromFile((getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text).Replace('\\', Path.DirectorySeparatorChar));
						imageIcon = originalImage.GetThumbnailImage(100, 80, null, IntPtr.Zero);
						originalImage.Dispose();
						originalImage = null;
						isFileAnImage = true;
					}
					catch
					{
						isFileAnImage = false;
						try
						{
							Win32Api.SHFILEINFO shellFileInfo = new Win32Api.SHFILEINFO();
							Win32Api.SHGetFileInfo(getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text, 0, ref shellFileInfo, (uint) Marshal.SizeOf(shellFileInfo), Win32Api.SHGFI_ICON | Win32Api.SHGFI_SMALLICON);
							imageIcon = Bitmap.FromHicon(shellFileInfo.hIcon);
							Win32Api.DestroyIcon(shellFileInfo.hIcon);
						}
						catch
						{
							try
							{
								imageIcon = Bitmap.FromHicon(new System.Drawing.Icon( this.GetType(), "Feed_PublishFiles.ico" ).Handle);
							}
							catch
							{
								imageIcon = null;
							}
						}
					}
					try
					{
						// The copy is deleted first so the thumbnail can take its place; for
						// non-pictures nothing is written back.
						System.IO.File.Delete( getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text);
					}
					catch{}
					if (isFileAnImage == true)
					{
						try
						{
							// The thumbnail is JPEG data even when the name keeps another
							// extension, such as photo.png.
							imageIcon.Save((getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text).Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Jpeg);
						}
						catch{}
					}
					if (imageIcon != null)
					{
						imageIcon.Dispose();
						imageIcon = null;
					}
				}
				catch
				{
				}
			}
			else
			{
				// copy the original file in files.html
				try
				{
					string sourcePath = listViewNormal.Items[index].SubItems[7].Text;
					// Skipped when source and destination are the same file, as for an item whose
					// source already lies in WebServer.
					if (!IsSameFile(sourcePath, getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text))
						System.IO.File.Copy(sourcePath, getPaths.installedDirectory + "\\WebServer\\" + listViewNormal.Items[index].SubItems[2].Text + "." + listViewNormal.Items[index].SubItems[3].Text, true);
				}
				catch
				{
				}
			}
		}

		// A file that already is its WebServer copy is not copied: Windows refuses a copy onto the
		// same file, and Mono empties the file.
		private static bool IsSameFile(string path1, string path2)
		{
			// Both paths get the platform separator and are made absolute before an exact
			// comparison, so paths that differ only in letter case count as different.
			return Path.GetFullPath(path1.Replace('\\', Path.DirectorySeparatorChar)) == Path.GetFullPath(path2.Replace('\\', Path.DirectorySeparatorChar));
		}

		
		// Send link via email (Normal)
		private void buttonSendLinkToSomeComputerViaEmailNormal_Click(object sender, System.EventArgs e)
		{
			// Opens the default mail program through a mailto URL built from the recipient box, a
			// subject holding the current UTC time and the page URL, and a body holding either the
			// escaped page or its URL.
			string mailBody = "";
			StreamReader streamLocal = null;
			try
			{
				// The mail body is the whole page text, read as ISO-8859-1 and escaped for the link.
				// If the file cannot be read, or the link would be longer than a command line holds
				// (32767 characters), the body falls back to the page URL.
				streamLocal = new StreamReader( getPaths.installedDirectory + "WebServer\\Files.html",Encoding.GetEncoding( "ISO-8859-1" ) );
				mailBody = Uri.EscapeDataString(streamLocal.ReadToEnd());
				streamLocal.Close();
				streamLocal = null;
				if (mailBody.Length > 32000)
					throw new PathTooLongException();
			}
			catch
			{
				mailBody = this.ipWebServerAddress + "Files.html";
				streamLocal = null;
			}
			// Process.Start hands the mailto URL to the shell; the recipient text is used as
			// typed.
			Process.Start(
				"mailto:" + 
				textBoxEmailAddressNormal.Text + 
				"?Subject=My Shared Files at " + 
				System.DateTime.UtcNow.ToString("r") + 
				" on this Url " + 
				this.ipWebServerAddress +
				"Files.html" + 
				"&Body=" + 
				mailBody
				);
			GC.Collect();
		}
		// Normal end


		// Mobile
		// mobile feed
		private void listViewMobile_AddNewItemInListViewMobile(string fullPath, string price, string description)
		{
			// Appends a mirror row to listViewMobile, adding a dimension when the file loads as a
			// picture. Separators are normalized first, and column 8 keeps that normalized path
			// for later loads.
			fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
			string theSize = "";
			Image mobileImage = null;
			try
			{
				mobileImage = Image.FromFile(fullPath);
				// Example: a 640 by 480 picture gives 640x480; files that do not load as pictures
				// give ---.
				theSize = mobileImage.Width + "x" + mobileImage.Height;
			}
			catch
			{
				theSize = "---";
			}
			finally
			{
				if (mobileImage != null)
				{
					mobileImage.Dispose();
					mobileImage = null;
				}
			}
			try
			{
				// Later rows use the last icon in imageList and the first uses index 0, as in
				// listViewNormal.
				System.IO.FileInfo getFileInfo = new System.IO.FileInfo(fullPath);
				// for image
				if (listViewMobile.Items.Count > 0)
					listViewMobile.Items.Add( "" + (listViewMobile.Items.Count + 1), imageList.Images.Count-1);
				else
					listViewMobile.Items.Add( "1", 0);
				// Sub-items 1 to 8 follow the number; column 8 is the path the resize button and
				// selection handler load from.
				listViewMobile.Items[listViewMobile.Items.Count-1].SubItems.AddRange( 
					new string[]
										{	price,
										Path.GetFileNameWithoutExtension( fullPath ),
										Path.GetExtension( fullPath ).Trim(new char[]{'.', '\\'}),
										getFileInfo.Length.ToString(),
										theSize,
										getFileInfo.CreationTimeUtc.ToString("r"),
										description,
										fullPath
									}
					);
				// Nine columns autosized with the same last-row-decides rule as listViewNormal.
				foreach (ListViewItem item in listViewMobile.Items)
				{
					if (item.SubItems[0].Text.Length >= listViewMobile.Columns[0].Text.Length)
						listViewMobile.Columns[0].Width = -1;
					else
						listViewMobile.Columns[0].Width = -2;
					if (item.SubItems[1].Text.Length >= listViewMobile.Columns[1].Text.Length)
						listViewMobile.Columns[1].Width = -1;
					else
						listViewMobile.Columns[1].Width = -2;
					if (item.SubItems[2].Text.Length >= listViewMobile.Columns[2].Text.Length)
						listViewMobile.Columns[2].Width = -1;
					else
						listViewMobile.Columns[2].Width = -2;
					if (item.SubItems[3].Text.Length >= listViewMobile.Columns[3].Text.Length)
						listViewMobile.Columns[3].Width = -1;
					else
						listViewMobile.Columns[3].Width = -2;
					if (item.SubItems[4].Text.Length >= listViewMobile.Columns[4].Text.Length)
						listViewMobile.Columns[4].Width = -1;
					else
						listViewMobile.Columns[4].Width = -2;
					if (item.SubItems[5].Text.Length >= listViewMobile.Columns[5].Text.Length)
						listViewMobile.Columns[5].Width = -1;
					else
						listViewMobile.Columns[5].Width = -2;
					if (item.SubItems[6].Text.Length >= listViewMobile.Columns[6].Text.Length)
						listViewMobile.Columns[6].Width = -1;
					else
						listViewMobile.Columns[6].Width = -2;
					if (item.SubItems[7].Text.Length >= listViewMobile.Columns[7].Text.Length)
						listViewMobile.Columns[7].Width = -1;
					else
						listViewMobile.Columns[7].Width = -2;
					if (item.SubItems[8].Text.Length >= listViewMobile.Columns[8].Text.Length)
						listViewMobile.Columns[8].Width = -1;
					else
						listViewMobile.Columns[8].Width = -2;
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Rewrites Files.wml as one WML card holding a two-column table: label and value rows per
		/// item, read from listViewNormal rather than the mirror, separated by dashed rows.
		/// Pictures add a dimension row and their Exif tags; MP3 files add their ID tags.
		/// </summary>
		private void listViewMobile_CreateAddRemoveModifyItems()
		{
			string fileName = "";

			// Mobile feed generator
			string[] WML_file_part_1 = {
										   "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?>",
										   "\r\n",
										   "<wml>",
										   "<card id=\"MobileSharedFiles\" title=\"My Shared Files for Wap Enable Devices\">",
										   "<p align=\"center\">",
										   "<table columns=\"2\">"
									   };
			string[] WML_file_part_2 = {
										   "</table>",
										   "</p>",
										   "</card>",
										   "</wml>"
									   };
			StreamWriter sw = null;
			Image imageIcon;
			try
			{
				// ISO-8859-1 matches the encoding named in the XML declaration of part 1.
				sw = new StreamWriter(getPaths.installedDirectory + "\\WebServer\\Files.wml", false, Encoding.GetEncoding("ISO-8859-1"));

				for( short i=0; i< WML_file_part_1.Length; i++ )
					sw.WriteLine( WML_file_part_1[i] );
				foreach (ListViewItem itemNormal in listViewNormal.Items)
				{
					// icon for equal extension
					imageIcon = null;
					try
					{
						// The source is loaded as a picture only to tell pictures apart and to
						// read their size and tags; the finally below disposes it.
						imageIcon = Image.FromFile(itemNormal.SubItems[7].Text);
					}
					catch
					{
						imageIcon = null;
					}
						fileName = itemNormal.SubItems[2].Text + "." + itemNormal.SubItems[3].Text ;
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>No:</b></td>");
						sw.WriteLine("	<td><i>" + itemNormal.SubItems[0].Text + "</i></td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Price [&#8364;]:</b></td>");
						sw.WriteLine("	<td><i>" + EncodeText(itemNormal.SubItems[1].Text) + "</i></td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Name:</b></td>");
						// The name links to the WebServer copy through the base URL.
						sw.WriteLine("	<td><a href=\"" + this.ipWebServerAddress + "" + EncodeText(fileName) + "\"><small><i>" + EncodeText(itemNormal.SubItems[2].Text) + "</i></small></a></td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Type:</b></td>");
						sw.WriteLine("	<td><i>" + EncodeText(itemNormal.SubItems[3].Text) + "</i></td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Size:</b></td>");
						sw.WriteLine("	<td><i>" + EncodeText(itemNormal.SubItems[4].Text) + "</i></td>");
						sw.WriteLine("</tr>");
						if (imageIcon != null)
						{
							sw.WriteLine("<tr>");
							sw.WriteLine("	<td><b>Dimension:</b></td>");
							sw.WriteLine("	<td><i>" + imageIcon.Width + "x" + imageIcon.Height + "</i></td>");
							sw.WriteLine("</tr>");
						}
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Date:</b></td>");
						sw.WriteLine("	<td><i>" + EncodeText(itemNormal.SubItems[5].Text) + "</i></td>");
						sw.WriteLine("</tr>");
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>Description:</b></td>");
						sw.WriteLine("	<td><i>" + EncodeText(itemNormal.SubItems[6].Text) + "</i></td>");
						sw.WriteLine("</tr>");

						if (imageIcon != null)
						{
							ArrayList infoExif = null;
							try
							{
								infoExif = new ArrayList();
								GrabMp3andPictureTags grabPictureTags = new GrabMp3andPictureTags();
								// The loaded picture is passed by reference, and the finally
								// disposes whatever the reference holds afterwards.
								grabPictureTags.ReadTags_Graphics(ref imageIcon, ref infoExif);
								if (infoExif.Count > 0)
								{
									sw.WriteLine("<tr>");
									sw.WriteLine("	<td><b>Additional Tech Info [Exif Tags]:</b></td>");
									sw.WriteLine("	<td><i>");
									// Every tag ends with <br/> so each shows on its own line in
									// the card.
									for( int i= 0; i< infoExif.Count; i++ )
										sw.WriteLine( EncodeText(infoExif[i].ToString()) + "<br/>" );
									sw.WriteLine("	</i></td>");
									sw.WriteLine("</tr>");
								}
							}
							catch
							{
							}
							finally
							{
								if (imageIcon != null)
								{
									imageIcon.Dispose();
									imageIcon = null;
								}
								if (infoExif != null)
									infoExif.Clear();
							}
						}
						else
						{
							// MP3 detection uses the text after the last dot of the full source
							// path, case ignored.
							string []infoMp3 = itemNormal.SubItems[7].Text.Split(new char[] {'.'});
							if (infoMp3.Length > 0 && String.Compare(infoMp3[infoMp3.Length-1], "mp3", true) == 0)
							{
								ArrayList infoTags = null;
								try
								{
									infoTags = new ArrayList();
									GrabMp3andPictureTags grabMp3 = new GrabMp3andPictureTags();
									grabMp3.MP3_ReadTags(itemNormal.SubItems[7].Text, ref infoTags);
									if (infoTags.Count > 0)
									{
										sw.WriteLine("<tr>");
										sw.WriteLine("	<td><b>Additional Tech Info [Exif Tags]:</b></td>");
										sw.WriteLine("	<td><i>");
										for( int i= 0; i< infoTags.Count; i++ )
											sw.WriteLine( EncodeText(infoTags[i].ToString()) + "<br/>" );
										sw.WriteLine("	</i></td>");
										sw.WriteLine("</tr>");
									}
								}
								catch
								{
								}
								finally
								{
									if (infoTags != null)
										infoTags.Clear();
								}
							}
						}
						sw.WriteLine("<tr>");
						sw.WriteLine("	<td><b>----------</b></td>");
						sw.WriteLine("	<td><b>----------</b></td>");
						sw.WriteLine("</tr>");
				}
				for( short i=0; i< WML_file_part_2.Length; i++ )
					sw.WriteLine( WML_file_part_2[i] );

				// Shows the web URL and local path, as the normal URL box does.
				textBoxUrlMobile.Text = this.ipWebServerAddress + "Files.wml" + 
					"   or   " + 
					getPaths.installedDirectory + "WebServer\\Files.wml";
			}
			catch( Exception exc )
			{
				// On failure the message is shown and the finally closes the writer, leaving a
				// partial file.
				MessageBox.Show(exc.Message, "Error is occure while trying to make files share table");
			}
			finally
			{
				if (sw != null)
				{
					sw.Close();
					sw = null;
				}
			}
		}

		/// <summary>
		/// Same job scheme as the normal checkbox. Turning the mobile feed off deletes Files.wml
		/// and resets the URL box and the size label.
		/// </summary>
		private void checkBoxEnableDisableMobile_CheckedChanged(object sender, System.EventArgs e)
		{
			if ( this.checkBoxEnableDisableMobile.Checked == true )
			{
				if (!this.IsHandleCreated) { checkBoxEnableDisableMobile_CheckedChanged_Threading(); return; }
				try
				{
					if (threadSecond == null)
					{
						threadSecond = new Thread( new ThreadStart(checkBoxEnableDisableMobile_CheckedChanged_Threading) );
						threadSecond.Start();
						checkBoxEnableDisableNormal.Enabled = false;
						buttonSelectFilesForShare.Enabled = false;
						listViewNormal.Enabled = false;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = false;
						checkBoxEnableDisableMobile.Enabled = false;
						listViewMobile.Enabled = false;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = false;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = false;
						buttonSaveNewValuesInSettingsXml.Enabled = false;
					}
					else
					{
						if (threadSecond.IsAlive)
							threadSecond.Abort();
						threadSecond = null;
						checkBoxEnableDisableNormal.Enabled = true;
						buttonSelectFilesForShare.Enabled = true;
						listViewNormal.Enabled = true;
						buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
						checkBoxEnableDisableMobile.Enabled = true;
						listViewMobile.Enabled = true;
						buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
						buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
						buttonSaveNewValuesInSettingsXml.Enabled = true;
					}
				}
				catch
				{
					if (threadSecond.IsAlive)
						threadSecond.Abort();
					threadSecond = null;
					checkBoxEnableDisableMobile_CheckedChanged_Threading();
					checkBoxEnableDisableNormal.Enabled = true;
					buttonSelectFilesForShare.Enabled = true;
					listViewNormal.Enabled = true;
					buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
					checkBoxEnableDisableMobile.Enabled = true;
					listViewMobile.Enabled = true;
					buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
					buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
					buttonSaveNewValuesInSettingsXml.Enabled = true;
				}
			}
			else
			{
				textBoxUrlMobile.Text = "Turn On Wap Share!";
				try
				{
					System.IO.File.Delete(getPaths.installedDirectory + "\\WebServer\\Files.wml");
				}
				catch{}
				labelSizeOfFilesMobile.Text = "Size of Files.wml";
			}
		}

		private void checkBoxEnableDisableMobile_CheckedChanged_Threading()
		{
			if (this.InvokeRequired) { this.Invoke(new ThreadStart(checkBoxEnableDisableMobile_CheckedChanged_Threading)); return; }
			// Rewrites Files.wml, then shows its new size in bytes and re-enables the controls.
			listViewMobile_CreateAddRemoveModifyItems();

			// detect size of Files.wml
			System.IO.FileInfo wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\Files.wml");
			labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
			checkBoxEnableDisableNormal.Enabled = true;
			buttonSelectFilesForShare.Enabled = true;
			listViewNormal.Enabled = true;
			buttonSendLinkToSomeComputerViaEmailNormal.Enabled = true;
			checkBoxEnableDisableMobile.Enabled = true;
			listViewMobile.Enabled = true;
			buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
			buttonSendLinkToMobilePhoneViaEmail2Sms.Enabled = true;
			buttonSaveNewValuesInSettingsXml.Enabled = true;
			threadSecond = null;
			GC.Collect();
		}

		/// <summary>
		/// Enables the format list and resize button only when the selected file in column 8 loads
		/// as a picture; with MultiSelect off the loop runs at most once.
		/// </summary>
		private void listViewMobile_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			foreach(ListViewItem item in listViewMobile.SelectedItems)
			{
				Image mobileIcon = null;
				try
				{
					mobileIcon = Image.FromFile(item.SubItems[8].Text);
					this.comboBoxPictureFormatsMobile.Enabled = true;
					this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = true;
				}
				catch
				{
					this.comboBoxPictureFormatsMobile.Enabled = false;
					this.buttonChangeSizeAndFormatOfSelectedPicturesMobile.Enabled = false;
				}
				finally
				{
					if (mobileIcon != null)
					{
						mobileIcon.Dispose();
						mobileIcon = null;
					}
					GC.Collect();
				}
			}
		}

		/// <summary>
		/// Resizes every checked mirror row: loads the file in column 8, makes a thumbnail of the
		/// chosen width and height and saves it in the chosen format. Rows whose file does not load
		/// as a picture fail quietly and are skipped.
		/// </summary>
		private void buttonChangeSizeAndFormatOfSelectedPicturesMobile_Click(object sender, System.EventArgs e)
		{
			if (this.listViewMobile.CheckedItems.Count > 0)
			{
				foreach( ListViewItem item in this.listViewMobile.Items )
				{
					if ( item.Checked == true )
					{
						Image imageMobile = null;
						Image resizedImageMobile = null;
						try
						{
							imageMobile = Image.FromFile(item.SubItems[8].Text);
							// GetThumbnailImage produces exactly the requested size without
							// keeping proportions, so 640x480 with 100 by 80 becomes 100x80.
							resizedImageMobile = imageMobile.GetThumbnailImage((int)this.numericUpDownWidthMobile.Value, (int)this.numericUpDownHeightMobile.Value, null, IntPtr.Zero);
							SavePicturesInSelectedFormatAndSizeMobile(ref resizedImageMobile, 
								item.SubItems[2].Text + "." + item.SubItems[3].Text, 
								item.SubItems[1].Text, 
								item.SubItems[7].Text,
								item.Index);
						}
						catch
						{
						}
						finally
						{
							if (imageMobile != null)
							{
								imageMobile.Dispose();
								imageMobile = null;
							}
						}
					}
				}
				// The mobile page is rewritten once after all checked rows; the normal page may
				// already have been rewritten for each new file.
				if (checkBoxEnableDisableMobile.Checked == true)
				{
					listViewMobile_CreateAddRemoveModifyItems();
				}
			}
			else
			{
				// With no rows at all the message asks to select files; with rows but none
				// checked, it asks to check one.
				if (listViewMobile.Items.Count == 0)
					MessageBox.Show("Please Select at Least One Graphics File", "Change Size and Format of Selected Graphics File(s):");
				else
					MessageBox.Show("Please Check at Least One Graphics File", "Change Size and Format of Selected Graphics File(s):");
			}
		}

		/// <summary>
		/// Saves the resized image into WebServer as name.ext plus the new extension, so photo.jpg
		/// saved as png gives photo.jpg.png, then adds it to both lists unless an identical mirror
		/// row exists. The image passed by reference is disposed and set to null on every path.
		/// </summary>
		private void SavePicturesInSelectedFormatAndSizeMobile(
			ref Image imageMobile, string fileName, string price, string description, int index)
		{
			if (imageMobile != null)
			{
				try
				{
					System.IO.FileInfo wsFileInfo = null;
					// Cases 1 to 9 follow the combo items in order; with nothing selected
					// SelectedIndex is -1, giving 0 and the default case.
					switch (this.comboBoxPictureFormatsMobile.SelectedIndex+1)
					{
						case 1:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".bmp").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Bmp);
							// The duplicate check runs after saving, so it compares against the
							// file just written: the same name, type, byte size and dimension mean
							// no new rows, though the file was still overwritten.
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".bmp",
								fileName, 
								"bmp",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".bmp");
								// The size label shows the byte size of the new file.
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								// Mirror row first, carrying the source row's price and
								// description, then the normal row, which is free with description
								// --- and may rewrite the page.
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".bmp", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".bmp");
							}
							break;
						case 2:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".emf").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Emf);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".emf",
								fileName, 
								"emf",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".emf");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".emf", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".emf");
							}
							break;
						case 3:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".exif").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Exif);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".exif",
								fileName, 
								"exif",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".exif");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".exif", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".exif");
							}
							break;
						case 4:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".gif").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Gif);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".gif",
								fileName, 
								"gif",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".gif");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".gif", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".gif");
							}
							break;
						case 5:
							// The icon choice is saved with the .ico extension.
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".ico").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Icon);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".ico",
								fileName, 
								"ico",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".ico");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".ico", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".ico");
							}
							break;
						case 6:
							// JPEG is saved through the encoder found by MIME type, with a single
							// quality parameter taken from numericUpDownQualityLevelMobile.
							ImageCodecInfo imageCodecInfo = GetEncoderInfo("image/jpeg");
							EncoderParameters imageEncoderParameters = new EncoderParameters(1);
							imageEncoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)numericUpDownQualityLevelMobile.Value);
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg").Replace('\\', Path.DirectorySeparatorChar), imageCodecInfo, imageEncoderParameters);
							// The parameters are disposed right after the save that used them.
							imageEncoderParameters.Dispose();
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg",
								fileName, 
								"jpg",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".jpg");
							}
							break;
						case 7:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".png").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Png);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".png",
								fileName, 
								"png",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".png");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".png", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".png");
							}
							break;
						case 8:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".tiff").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Tiff);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".tiff",
								fileName, 
								"tiff",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".tiff");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".tiff", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".tiff");
							}
							break;
						case 9:
							imageMobile.Save((getPaths.installedDirectory + "\\WebServer\\" + fileName + ".wmf").Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Wmf);
							if ( !SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(
								getPaths.installedDirectory + "\\WebServer\\" + fileName + ".wmf",
								fileName, 
								"wmf",
								index ) )
							{
								wsFileInfo = new System.IO.FileInfo(getPaths.installedDirectory + "\\WebServer\\" + fileName + ".wmf");
								labelSizeOfFilesMobile.Text = wsFileInfo.Length.ToString() + " bytes";
								listViewMobile_AddNewItemInListViewMobile(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".wmf", 
									price, 
									description);
								listViewNormal_AddNewItemInListViewNormal(
									getPaths.installedDirectory + "\\WebServer\\" + fileName + ".wmf");
							}
							break;
						default:
							// Reached when no format is selected.
							MessageBox.Show(comboBoxPictureFormatsMobile.Text + "- Please, select some of avaliable image formats to save a picture in hard disk");
							break;
					}
					if (imageMobile != null)
					{
						imageMobile.Dispose();
						imageMobile = null;
					}
				}
				catch( Exception exc )
				{
					// Any save or list error is reported, and the image is still disposed.
					MessageBox.Show(exc.Message, "Error is occure while trying to save modified selected picture!");

					if (imageMobile != null)
					{
						imageMobile.Dispose();
						imageMobile = null;
					}
				}
			}
		}

		/// <summary>
		/// Returns true when listViewMobile already holds a row with this name and type, case
		/// ignored, and the same byte size and dimension as the file at fullPath. fileName is the
		/// name stored in column 2, such as photo.jpg, and fileType the new extension.
		/// </summary>
		private bool SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(string fullPath, 
			string fileName, string fileType, int index)
		{
			fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
			// check for resources in listViewMobile only
			string theSize;
			Image mobileImage=null;
			System.IO.FileInfo getFileInfo=null;
			try
			{
				mobileImage = Image.FromFile(fullPath);
				// Size and dimension come from the saved file; a file that does not load as a
				// picture gets --- and no FileInfo.
				theSize = mobileImage.Width + "x" + mobileImage.Height;
				getFileInfo = new System.IO.FileInfo(fullPath);
			}
			catch
			{
				theSize = "---";
			}
			finally
			{
				if (mobileImage != null)
				{
					mobileImage.Dispose();
					mobileImage = null;
				}
			}
			bool isDublicated = false;
			foreach( ListViewItem item in listViewMobile.Items )
			{
				if (String.Compare(item.SubItems[2].Text, fileName, true) == 0 && String.Compare(item.SubItems[3].Text, fileType, true) == 0)
				{
					if (String.Compare(item.SubItems[4].Text, getFileInfo.Length.ToString(), true) == 0 && 
						String.Compare(item.SubItems[5].Text, theSize, true) == 0 )
					{
						isDublicated = true;
						break;
					}
				}
			}
			return isDublicated;
		}
	  
		/// <summary>
		/// Escapes the five characters special in HTML and XML text and attributes. &amp; is
		/// replaced first so the entities added afterwards are not escaped again: a&lt;b &amp; "c"
		/// becomes a&amp;lt;b &amp;amp; &amp;quot;c&amp;quot;. Null gives an empty string.
		/// </summary>
		private static string EncodeText(string text)
		{
			if (text == null)
				return "";
			return text.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;").Replace("\"", "&quot;").Replace("'", "&#39;");
		}

		/// <summary>
		/// Linear search of the installed GDI+ encoders for an exact MIME type match; null when
		/// none matches.
		/// </summary>
		private static ImageCodecInfo GetEncoderInfo(string mimeType)
		{
			int j;
			ImageCodecInfo[] encoders;
			encoders = ImageCodecInfo.GetImageEncoders();
			for(j = 0; j < encoders.Length; ++j)
			{
				if(encoders[j].MimeType == mimeType)
					return encoders[j];
			}
			return null;
		}

		// quality level ==> automatic set to Jpeg
		private void numericUpDownQualityLevelMobile_Click(object sender, System.EventArgs e)
		{
			// Index 5 is the sixth combo item, jpg, which the save switch maps to case 6.
			this.comboBoxPictureFormatsMobile.SelectedIndex = 5;
		}

		// Send link via email (Mobile)
		private void buttonSendLinkToMobilePhoneViaEmail2Sms_Click(object sender, System.EventArgs e)
		{
			// Same scheme as the normal mail button, using the mobile recipient box and Files.wml.
			string mailBody = "";
			StreamReader streamLocal = null;
			try
			{
				// Escaped for the link, as the normal page is.
				streamLocal = new StreamReader( getPaths.installedDirectory + "WebServer\\Files.wml",Encoding.GetEncoding( "ISO-8859-1" ) );
				mailBody = Uri.EscapeDataString(streamLocal.ReadToEnd());
				streamLocal.Close();
				streamLocal = null;
				if (mailBody.Length > 32000)
					throw new PathTooLongException();
			}
			catch
			{
				mailBody = this.ipWebServerAddress + "Files.wml";
				streamLocal = null;
			}
			Process.Start(
				"mailto:" + 
				textBoxEmailAddressMobile.Text + 
				"?Subject=My Shared Files for Mobile Phones at " + 
				System.DateTime.UtcNow.ToString("r") + 
				" on this Url " + 
				this.ipWebServerAddress + 
				"Files.wml" + 
				"&Body=" + 
				mailBody
				);
			GC.Collect();
		}

		/// <summary>
		/// Copies the control values into the settings tree as strings, so a checked box gives True
		/// and a width of 100 gives 100, rebuilds the item array from listViewNormal and writes it
		/// to getPaths.fileXmlSettings. Each item keeps only source, price and description;
		/// everything else is read again from the file on restore.
		/// </summary>
		public void buttonSaveNewValuesInSettingsXml_Click(object sender, System.EventArgs e)
		{
			if (xmlSerialize != null)
			{
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableNormal = checkBoxEnableDisableNormal.Checked.ToString();
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.EmailAddressNormal = textBoxEmailAddressNormal.Text;
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableMobile = checkBoxEnableDisableMobile.Checked.ToString();
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.PictureFormatsMobile = comboBoxPictureFormatsMobile.Text;
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.QualityLevelMobile = numericUpDownQualityLevelMobile.Value.ToString();
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.WidthMobile = numericUpDownWidthMobile.Value.ToString();
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.HeightMobile = numericUpDownHeightMobile.Value.ToString();
				xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Email2Sms = textBoxEmailAddressMobile.Text;

				// listViewNormal
				if (listViewNormal.Items.Count > 0)
				{
					// The saved item array is rebuilt from the list in display order. An empty
					// list saves an empty array.
					xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items = new FeedPublishFilesItem[listViewNormal.Items.Count];
					// Items are stored in display order, so when they are restored in order each
					// row's index equals its array position.
					uint itemCounter=0;
					foreach(ListViewItem item in listViewNormal.Items)
					{
						xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items[itemCounter] = new FeedPublishFilesItem();
						// Source is the full path from column 7, the file that restoring reads and
						// copies.
						xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items[itemCounter].Source = item.SubItems[7].Text;
						xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items[itemCounter].Price = item.SubItems[1].Text;
						xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items[itemCounter].Description = item.SubItems[6].Text;
						itemCounter++;
					}
				}
				else
					xmlSerialize.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items = new FeedPublishFilesItem[0];

				xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
			}
		}
	}
}
