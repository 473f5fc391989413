using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO;
using System.Text;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Captures the screen every Refresh seconds and publishes it as Screen.html (and Screen.wml for
	/// mobile phones) in the web server folder.
	/// </summary>
	public class Feed_PublishScreen : System.Windows.Forms.UserControl
	{
		XmlSerialization xmlSerialize;
		FilesAndPaths getPaths;
		public string ipWebServerAddress;
		private string webServerDirectory;
		private System.Windows.Forms.Timer timerRefresh;
		private Bitmap lastCapturedScreen;
		/// <summary>
		/// The formats in the order of the picture format combo boxes.
		/// </summary>
		private static ImageFormat[] pictureFormats = new ImageFormat[9] { ImageFormat.Bmp, ImageFormat.Emf, ImageFormat.Exif, ImageFormat.Gif, ImageFormat.Icon, ImageFormat.Jpeg, ImageFormat.Png, ImageFormat.Tiff, ImageFormat.Wmf };
		public GroupBox groupBox;
		private GroupBox groupBoxPublishToNormalBrowser;
		public CheckBox checkBoxEnableDisableNormal;
		private Label labelRefresh;
		public NumericUpDown numericUpDownRefresh;
		private Label labelPictureFormatsNormal;
		public ComboBox comboBoxPictureFormatsNormal;
		private Label labelWidthNormal;
		private Label labelHeightNormal;
		public NumericUpDown numericUpDownWidthNormal;
		public NumericUpDown numericUpDownHeightNormal;
		private Button buttonShowLastCapturedScreen;
		private TextBox textBoxUrlNormal;
		public TextBox textBoxEmailAddressNormal;
		private Button buttonSendLinkToSomeComputerViaEmailNormal;
		private GroupBox groupBoxPublishToMobileBrowser;
		public CheckBox checkBoxEnableDisableMobile;
		private Label labelPictureFormatsMobile;
		public ComboBox comboBoxPictureFormatsMobile;
		private Label labelQualityLevelMobile;
		public NumericUpDown numericUpDownQualityLevelMobile;
		private Label labelWidthMobile;
		private Label labelHeightMobile;
		public NumericUpDown numericUpDownWidthMobile;
		public NumericUpDown numericUpDownHeightMobile;
		private TextBox textBoxUrlMobile;
		public TextBox textBoxEmailAddressMobile;
		private Button buttonSendLinkToMobilePhoneViaEmail2Sms;
		private Button buttonSaveNewValuesInSettingsXml;
		private ToolTip toolTip;
		private System.ComponentModel.IContainer components;

		public Feed_PublishScreen(ref XmlSerialization xmlSerialize)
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
				this.ipWebServerAddress = "http://TurnOnWebServerToShareFiles/";
			}

			// The captures and pages go into this folder, so it must exist before anything is written.
			this.webServerDirectory = getPaths.installedDirectory + "WebServer" + Path.DirectorySeparatorChar;
			if ( !Directory.Exists(this.webServerDirectory) )
			{
				Directory.CreateDirectory(this.webServerDirectory);
			}
		}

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
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBoxPublishToNormalBrowser = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableDisableNormal = new System.Windows.Forms.CheckBox();
			this.labelRefresh = new System.Windows.Forms.Label();
			this.numericUpDownRefresh = new System.Windows.Forms.NumericUpDown();
			this.labelPictureFormatsNormal = new System.Windows.Forms.Label();
			this.comboBoxPictureFormatsNormal = new System.Windows.Forms.ComboBox();
			this.labelWidthNormal = new System.Windows.Forms.Label();
			this.labelHeightNormal = new System.Windows.Forms.Label();
			this.numericUpDownWidthNormal = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownHeightNormal = new System.Windows.Forms.NumericUpDown();
			this.buttonShowLastCapturedScreen = new System.Windows.Forms.Button();
			this.textBoxUrlNormal = new System.Windows.Forms.TextBox();
			this.textBoxEmailAddressNormal = new System.Windows.Forms.TextBox();
			this.buttonSendLinkToSomeComputerViaEmailNormal = new System.Windows.Forms.Button();
			this.groupBoxPublishToMobileBrowser = new System.Windows.Forms.GroupBox();
			this.checkBoxEnableDisableMobile = new System.Windows.Forms.CheckBox();
			this.labelPictureFormatsMobile = new System.Windows.Forms.Label();
			this.comboBoxPictureFormatsMobile = new System.Windows.Forms.ComboBox();
			this.labelQualityLevelMobile = new System.Windows.Forms.Label();
			this.numericUpDownQualityLevelMobile = new System.Windows.Forms.NumericUpDown();
			this.labelWidthMobile = new System.Windows.Forms.Label();
			this.labelHeightMobile = new System.Windows.Forms.Label();
			this.numericUpDownWidthMobile = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownHeightMobile = new System.Windows.Forms.NumericUpDown();
			this.textBoxUrlMobile = new System.Windows.Forms.TextBox();
			this.textBoxEmailAddressMobile = new System.Windows.Forms.TextBox();
			this.buttonSendLinkToMobilePhoneViaEmail2Sms = new System.Windows.Forms.Button();
			this.buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox.SuspendLayout();
			this.groupBoxPublishToNormalBrowser.SuspendLayout();
			this.groupBoxPublishToMobileBrowser.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightNormal)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQualityLevelMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthMobile)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightMobile)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.groupBoxPublishToNormalBrowser);
			this.groupBox.Controls.Add(this.groupBoxPublishToMobileBrowser);
			this.groupBox.Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			this.groupBox.Location = new System.Drawing.Point(7, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(136, 672);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed Publish[Screen]";
			this.toolTip.SetToolTip(this.groupBox, "Screen Channel");
			// 
			// groupBoxPublishToNormalBrowser
			// 
			this.groupBoxPublishToNormalBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.checkBoxEnableDisableNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.labelRefresh);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.numericUpDownRefresh);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.labelPictureFormatsNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.comboBoxPictureFormatsNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.labelWidthNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.labelHeightNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.numericUpDownWidthNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.numericUpDownHeightNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.buttonShowLastCapturedScreen);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.textBoxUrlNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.textBoxEmailAddressNormal);
			this.groupBoxPublishToNormalBrowser.Controls.Add(this.buttonSendLinkToSomeComputerViaEmailNormal);
			this.groupBoxPublishToNormalBrowser.Location = new System.Drawing.Point(8, 24);
			this.groupBoxPublishToNormalBrowser.Name = "groupBoxPublishToNormalBrowser";
			this.groupBoxPublishToNormalBrowser.Size = new System.Drawing.Size(120, 310);
			this.groupBoxPublishToNormalBrowser.TabIndex = 0;
			this.groupBoxPublishToNormalBrowser.TabStop = false;
			this.groupBoxPublishToNormalBrowser.Text = "Publish to Normal Browser";
			this.toolTip.SetToolTip(this.groupBoxPublishToNormalBrowser, "Publish to normal browser the captured screen");
			// 
			// checkBoxEnableDisableNormal
			// 
			this.checkBoxEnableDisableNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableNormal.Location = new System.Drawing.Point(12, 22);
			this.checkBoxEnableDisableNormal.Name = "checkBoxEnableDisableNormal";
			this.checkBoxEnableDisableNormal.Size = new System.Drawing.Size(106, 30);
			this.checkBoxEnableDisableNormal.TabIndex = 0;
			this.checkBoxEnableDisableNormal.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisableNormal, "Turn on/off normal screen feed");
			this.checkBoxEnableDisableNormal.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisableNormal_CheckedChanged);
			// 
			// labelRefresh
			// 
			this.labelRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelRefresh.Location = new System.Drawing.Point(10, 54);
			this.labelRefresh.Name = "labelRefresh";
			this.labelRefresh.Size = new System.Drawing.Size(48, 28);
			this.labelRefresh.TabIndex = 1;
			this.labelRefresh.Text = "Refresh (sec):";
			this.toolTip.SetToolTip(this.labelRefresh, "Change capture time interval in seconds");
			// 
			// numericUpDownRefresh
			// 
			this.numericUpDownRefresh.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownRefresh.Location = new System.Drawing.Point(10, 84);
			this.numericUpDownRefresh.Maximum = new decimal(new int[] {1000000, 0, 0, 0});
			this.numericUpDownRefresh.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownRefresh.Name = "numericUpDownRefresh";
			this.numericUpDownRefresh.ReadOnly = true;
			this.numericUpDownRefresh.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownRefresh.TabIndex = 2;
			this.toolTip.SetToolTip(this.numericUpDownRefresh, "Change capture time interval in seconds");
			this.numericUpDownRefresh.Value = new decimal(new int[] {60, 0, 0, 0});
			this.numericUpDownRefresh.ValueChanged += new System.EventHandler(this.numericUpDownRefresh_ValueChanged);
			// 
			// labelPictureFormatsNormal
			// 
			this.labelPictureFormatsNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelPictureFormatsNormal.Location = new System.Drawing.Point(62, 54);
			this.labelPictureFormatsNormal.Name = "labelPictureFormatsNormal";
			this.labelPictureFormatsNormal.Size = new System.Drawing.Size(48, 28);
			this.labelPictureFormatsNormal.TabIndex = 3;
			this.labelPictureFormatsNormal.Text = "Picture Formats:";
			this.toolTip.SetToolTip(this.labelPictureFormatsNormal, "Choose your screen picture format");
			// 
			// comboBoxPictureFormatsNormal
			// 
			this.comboBoxPictureFormatsNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.comboBoxPictureFormatsNormal.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPictureFormatsNormal.Items.AddRange(new object[] {
			"bmp",
			"emf",
			"exif",
			"gif",
			"icon",
			"jpg",
			"png",
			"tiff",
			"wmf"});
			this.comboBoxPictureFormatsNormal.Location = new System.Drawing.Point(62, 84);
			this.comboBoxPictureFormatsNormal.MaxDropDownItems = 10;
			this.comboBoxPictureFormatsNormal.Name = "comboBoxPictureFormatsNormal";
			this.comboBoxPictureFormatsNormal.Size = new System.Drawing.Size(48, 21);
			this.comboBoxPictureFormatsNormal.TabIndex = 4;
			this.toolTip.SetToolTip(this.comboBoxPictureFormatsNormal, "Choose your screen picture format");
			// 
			// labelWidthNormal
			// 
			this.labelWidthNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWidthNormal.Location = new System.Drawing.Point(10, 110);
			this.labelWidthNormal.Name = "labelWidthNormal";
			this.labelWidthNormal.Size = new System.Drawing.Size(48, 14);
			this.labelWidthNormal.TabIndex = 5;
			this.labelWidthNormal.Text = "Width:";
			this.toolTip.SetToolTip(this.labelWidthNormal, "Change width of screen picture");
			// 
			// labelHeightNormal
			// 
			this.labelHeightNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelHeightNormal.Location = new System.Drawing.Point(62, 110);
			this.labelHeightNormal.Name = "labelHeightNormal";
			this.labelHeightNormal.Size = new System.Drawing.Size(48, 14);
			this.labelHeightNormal.TabIndex = 7;
			this.labelHeightNormal.Text = "Height:";
			this.toolTip.SetToolTip(this.labelHeightNormal, "Change height of screen picture");
			// 
			// numericUpDownWidthNormal
			// 
			this.numericUpDownWidthNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownWidthNormal.Location = new System.Drawing.Point(10, 125);
			this.numericUpDownWidthNormal.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			this.numericUpDownWidthNormal.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownWidthNormal.Name = "numericUpDownWidthNormal";
			this.numericUpDownWidthNormal.ReadOnly = true;
			this.numericUpDownWidthNormal.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWidthNormal.TabIndex = 6;
			this.toolTip.SetToolTip(this.numericUpDownWidthNormal, "Change width of screen picture");
			this.numericUpDownWidthNormal.Value = new decimal(new int[] {800, 0, 0, 0});
			// 
			// numericUpDownHeightNormal
			// 
			this.numericUpDownHeightNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownHeightNormal.Location = new System.Drawing.Point(62, 125);
			this.numericUpDownHeightNormal.Maximum = new decimal(new int[] {10000, 0, 0, 0});
			this.numericUpDownHeightNormal.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownHeightNormal.Name = "numericUpDownHeightNormal";
			this.numericUpDownHeightNormal.ReadOnly = true;
			this.numericUpDownHeightNormal.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownHeightNormal.TabIndex = 8;
			this.toolTip.SetToolTip(this.numericUpDownHeightNormal, "Change height of screen picture");
			this.numericUpDownHeightNormal.Value = new decimal(new int[] {600, 0, 0, 0});
			// 
			// buttonShowLastCapturedScreen
			// 
			this.buttonShowLastCapturedScreen.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonShowLastCapturedScreen.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonShowLastCapturedScreen.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonShowLastCapturedScreen.Location = new System.Drawing.Point(8, 150);
			this.buttonShowLastCapturedScreen.Name = "buttonShowLastCapturedScreen";
			this.buttonShowLastCapturedScreen.Size = new System.Drawing.Size(104, 40);
			this.buttonShowLastCapturedScreen.TabIndex = 9;
			this.buttonShowLastCapturedScreen.Text = "Show Last Captured Screen";
			this.toolTip.SetToolTip(this.buttonShowLastCapturedScreen, "Show the last captured screen");
			this.buttonShowLastCapturedScreen.Click += new System.EventHandler(this.buttonShowLastCapturedScreen_Click);
			// 
			// textBoxUrlNormal
			// 
			this.textBoxUrlNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUrlNormal.Location = new System.Drawing.Point(8, 196);
			this.textBoxUrlNormal.Name = "textBoxUrlNormal";
			this.textBoxUrlNormal.ReadOnly = true;
			this.textBoxUrlNormal.Size = new System.Drawing.Size(104, 20);
			this.textBoxUrlNormal.TabIndex = 10;
			this.textBoxUrlNormal.Text = "Turn On Web Share!";
			this.toolTip.SetToolTip(this.textBoxUrlNormal, "This is web & local address of the screen page");
			// 
			// textBoxEmailAddressNormal
			// 
			this.textBoxEmailAddressNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEmailAddressNormal.Location = new System.Drawing.Point(8, 220);
			this.textBoxEmailAddressNormal.Name = "textBoxEmailAddressNormal";
			this.textBoxEmailAddressNormal.Size = new System.Drawing.Size(104, 20);
			this.textBoxEmailAddressNormal.TabIndex = 11;
			this.textBoxEmailAddressNormal.Text = "Email Address";
			this.toolTip.SetToolTip(this.textBoxEmailAddressNormal, "Write email address of some recipient. He will receive web address via email of current resource");
			// 
			// buttonSendLinkToSomeComputerViaEmailNormal
			// 
			this.buttonSendLinkToSomeComputerViaEmailNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToSomeComputerViaEmailNormal.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Location = new System.Drawing.Point(8, 245);
			this.buttonSendLinkToSomeComputerViaEmailNormal.Name = "buttonSendLinkToSomeComputerViaEmailNormal";
			this.buttonSendLinkToSomeComputerViaEmailNormal.Size = new System.Drawing.Size(104, 56);
			this.buttonSendLinkToSomeComputerViaEmailNormal.TabIndex = 12;
			this.buttonSendLinkToSomeComputerViaEmailNormal.Text = "Send Link to Some Computer via Email";
			this.toolTip.SetToolTip(this.buttonSendLinkToSomeComputerViaEmailNormal, "Send this resource to normal email address.");
			this.buttonSendLinkToSomeComputerViaEmailNormal.Click += new System.EventHandler(this.buttonSendLinkToSomeComputerViaEmailNormal_Click);
			// 
			// groupBoxPublishToMobileBrowser
			// 
			this.groupBoxPublishToMobileBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.checkBoxEnableDisableMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelPictureFormatsMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.comboBoxPictureFormatsMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelQualityLevelMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownQualityLevelMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelWidthMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelHeightMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownWidthMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.numericUpDownHeightMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxUrlMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxEmailAddressMobile);
			this.groupBoxPublishToMobileBrowser.Controls.Add(this.buttonSendLinkToMobilePhoneViaEmail2Sms);
			this.groupBoxPublishToMobileBrowser.Location = new System.Drawing.Point(8, 342);
			this.groupBoxPublishToMobileBrowser.Name = "groupBoxPublishToMobileBrowser";
			this.groupBoxPublishToMobileBrowser.Size = new System.Drawing.Size(120, 266);
			this.groupBoxPublishToMobileBrowser.TabIndex = 1;
			this.groupBoxPublishToMobileBrowser.TabStop = false;
			this.groupBoxPublishToMobileBrowser.Text = "Publish to Mobile Browser";
			this.toolTip.SetToolTip(this.groupBoxPublishToMobileBrowser, "Publish to mobile browser the captured screen");
			// 
			// checkBoxEnableDisableMobile
			// 
			this.checkBoxEnableDisableMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisableMobile.Location = new System.Drawing.Point(12, 22);
			this.checkBoxEnableDisableMobile.Name = "checkBoxEnableDisableMobile";
			this.checkBoxEnableDisableMobile.Size = new System.Drawing.Size(106, 30);
			this.checkBoxEnableDisableMobile.TabIndex = 0;
			this.checkBoxEnableDisableMobile.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisableMobile, "Turn on/off mobile screen feed");
			this.checkBoxEnableDisableMobile.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisableMobile_CheckedChanged);
			// 
			// labelPictureFormatsMobile
			// 
			this.labelPictureFormatsMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelPictureFormatsMobile.Location = new System.Drawing.Point(10, 54);
			this.labelPictureFormatsMobile.Name = "labelPictureFormatsMobile";
			this.labelPictureFormatsMobile.Size = new System.Drawing.Size(48, 28);
			this.labelPictureFormatsMobile.TabIndex = 1;
			this.labelPictureFormatsMobile.Text = "Picture Formats:";
			this.toolTip.SetToolTip(this.labelPictureFormatsMobile, "Choose your mobile picture format");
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
			this.comboBoxPictureFormatsMobile.Location = new System.Drawing.Point(10, 84);
			this.comboBoxPictureFormatsMobile.MaxDropDownItems = 10;
			this.comboBoxPictureFormatsMobile.Name = "comboBoxPictureFormatsMobile";
			this.comboBoxPictureFormatsMobile.Size = new System.Drawing.Size(48, 21);
			this.comboBoxPictureFormatsMobile.TabIndex = 2;
			this.toolTip.SetToolTip(this.comboBoxPictureFormatsMobile, "Choose your mobile picture format");
			// 
			// labelQualityLevelMobile
			// 
			this.labelQualityLevelMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelQualityLevelMobile.Location = new System.Drawing.Point(62, 54);
			this.labelQualityLevelMobile.Name = "labelQualityLevelMobile";
			this.labelQualityLevelMobile.Size = new System.Drawing.Size(48, 28);
			this.labelQualityLevelMobile.TabIndex = 3;
			this.labelQualityLevelMobile.Text = "Quality Level:";
			this.toolTip.SetToolTip(this.labelQualityLevelMobile, "Choose Jpg compression level of mobile picture");
			// 
			// numericUpDownQualityLevelMobile
			// 
			this.numericUpDownQualityLevelMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownQualityLevelMobile.Location = new System.Drawing.Point(62, 84);
			this.numericUpDownQualityLevelMobile.Name = "numericUpDownQualityLevelMobile";
			this.numericUpDownQualityLevelMobile.ReadOnly = true;
			this.numericUpDownQualityLevelMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownQualityLevelMobile.TabIndex = 4;
			this.toolTip.SetToolTip(this.numericUpDownQualityLevelMobile, "Choose Jpg compression level of mobile picture");
			this.numericUpDownQualityLevelMobile.Value = new decimal(new int[] {100, 0, 0, 0});
			// 
			// labelWidthMobile
			// 
			this.labelWidthMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelWidthMobile.Location = new System.Drawing.Point(10, 110);
			this.labelWidthMobile.Name = "labelWidthMobile";
			this.labelWidthMobile.Size = new System.Drawing.Size(48, 14);
			this.labelWidthMobile.TabIndex = 5;
			this.labelWidthMobile.Text = "Width:";
			this.toolTip.SetToolTip(this.labelWidthMobile, "Change width of mobile picture");
			// 
			// labelHeightMobile
			// 
			this.labelHeightMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.labelHeightMobile.Location = new System.Drawing.Point(62, 110);
			this.labelHeightMobile.Name = "labelHeightMobile";
			this.labelHeightMobile.Size = new System.Drawing.Size(48, 14);
			this.labelHeightMobile.TabIndex = 7;
			this.labelHeightMobile.Text = "Height:";
			this.toolTip.SetToolTip(this.labelHeightMobile, "Change height of mobile picture");
			// 
			// numericUpDownWidthMobile
			// 
			this.numericUpDownWidthMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownWidthMobile.Location = new System.Drawing.Point(10, 125);
			this.numericUpDownWidthMobile.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.numericUpDownWidthMobile.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownWidthMobile.Name = "numericUpDownWidthMobile";
			this.numericUpDownWidthMobile.ReadOnly = true;
			this.numericUpDownWidthMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownWidthMobile.TabIndex = 6;
			this.toolTip.SetToolTip(this.numericUpDownWidthMobile, "Change width of mobile picture");
			this.numericUpDownWidthMobile.Value = new decimal(new int[] {100, 0, 0, 0});
			// 
			// numericUpDownHeightMobile
			// 
			this.numericUpDownHeightMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.numericUpDownHeightMobile.Location = new System.Drawing.Point(62, 125);
			this.numericUpDownHeightMobile.Maximum = new decimal(new int[] {1000, 0, 0, 0});
			this.numericUpDownHeightMobile.Minimum = new decimal(new int[] {1, 0, 0, 0});
			this.numericUpDownHeightMobile.Name = "numericUpDownHeightMobile";
			this.numericUpDownHeightMobile.ReadOnly = true;
			this.numericUpDownHeightMobile.Size = new System.Drawing.Size(48, 20);
			this.numericUpDownHeightMobile.TabIndex = 8;
			this.toolTip.SetToolTip(this.numericUpDownHeightMobile, "Change height of mobile picture");
			this.numericUpDownHeightMobile.Value = new decimal(new int[] {80, 0, 0, 0});
			// 
			// textBoxUrlMobile
			// 
			this.textBoxUrlMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxUrlMobile.Location = new System.Drawing.Point(8, 152);
			this.textBoxUrlMobile.Name = "textBoxUrlMobile";
			this.textBoxUrlMobile.ReadOnly = true;
			this.textBoxUrlMobile.Size = new System.Drawing.Size(104, 20);
			this.textBoxUrlMobile.TabIndex = 9;
			this.textBoxUrlMobile.Text = "Turn On Wap Share!";
			this.toolTip.SetToolTip(this.textBoxUrlMobile, "This is web & local address of the mobile screen page");
			// 
			// textBoxEmailAddressMobile
			// 
			this.textBoxEmailAddressMobile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.textBoxEmailAddressMobile.Location = new System.Drawing.Point(8, 176);
			this.textBoxEmailAddressMobile.Name = "textBoxEmailAddressMobile";
			this.textBoxEmailAddressMobile.Size = new System.Drawing.Size(104, 20);
			this.textBoxEmailAddressMobile.TabIndex = 10;
			this.textBoxEmailAddressMobile.Text = "EmailToSms Address";
			this.toolTip.SetToolTip(this.textBoxEmailAddressMobile, "Write mobile email address (email2sms, emailTosms) of some recipient. He will receive web address via email of current resource");
			// 
			// buttonSendLinkToMobilePhoneViaEmail2Sms
			// 
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Location = new System.Drawing.Point(8, 201);
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Name = "buttonSendLinkToMobilePhoneViaEmail2Sms";
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Size = new System.Drawing.Size(104, 56);
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.TabIndex = 11;
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Text = "Send Link to Mobile Phone via email2sms";
			this.toolTip.SetToolTip(this.buttonSendLinkToMobilePhoneViaEmail2Sms, "Send this resource to mobile (email2sms, emailTosms) email address.");
			this.buttonSendLinkToMobilePhoneViaEmail2Sms.Click += new System.EventHandler(this.buttonSendLinkToMobilePhoneViaEmail2Sms_Click);
			// 
			// buttonSaveNewValuesInSettingsXml
			// 
			this.buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSaveNewValuesInSettingsXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(16, 614);
			this.buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			this.buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			this.buttonSaveNewValuesInSettingsXml.TabIndex = 2;
			this.buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			this.toolTip.SetToolTip(this.buttonSaveNewValuesInSettingsXml, "Save current values in Settings.xml");
			this.buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			// 
			// Feed_PublishScreen
			// 
			this.Controls.Add(this.groupBox);
			this.Name = "Feed_PublishScreen";
			this.Size = new System.Drawing.Size(150, 680);
			this.groupBox.ResumeLayout(false);
			this.groupBoxPublishToNormalBrowser.ResumeLayout(false);
			this.groupBoxPublishToMobileBrowser.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightNormal)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownQualityLevelMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthMobile)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightMobile)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Normal on starts capturing; a timer is created only when none exists, so the call the band
		/// makes after the settings already checked the box starts no second one. Normal off stops
		/// capturing, deletes Screen.html and disables the mobile box.
		/// </summary>
		public void checkBoxEnableDisableNormal_CheckedChanged(object sender, EventArgs e)
		{
			if (this.checkBoxEnableDisableNormal.Checked)
			{
				this.checkBoxEnableDisableMobile.Enabled = true;
				if (this.timerRefresh == null)
				{
					this.timerRefresh = new System.Windows.Forms.Timer(this.components);
					this.timerRefresh.Tick += new EventHandler(this.timerRefresh_Tick);
					this.timerRefresh.Interval = (int)this.numericUpDownRefresh.Value * 1000;
					this.timerRefresh.Enabled = true;
				}
			}
			else
			{
				this.checkBoxEnableDisableMobile.Enabled = false;
				if (this.timerRefresh != null)
				{
					this.timerRefresh.Enabled = false;
					this.timerRefresh.Dispose();
					this.timerRefresh = null;
				}
				this.textBoxUrlNormal.Text = "Turn On Web Share!";
				try
				{
					File.Delete(this.webServerDirectory + "Screen.html");
				}
				catch
				{
				}
			}
		}

		private void checkBoxEnableDisableMobile_CheckedChanged(object sender, EventArgs e)
		{
			if (!this.checkBoxEnableDisableMobile.Checked)
			{
				this.textBoxUrlMobile.Text = "Turn On Wap Share!";
				try
				{
					File.Delete(this.webServerDirectory + "Screen.wml");
				}
				catch
				{
				}
			}
		}

		private void numericUpDownRefresh_ValueChanged(object sender, EventArgs e)
		{
			if (this.timerRefresh != null)
				this.timerRefresh.Interval = (int)this.numericUpDownRefresh.Value * 1000;
		}

		/// <summary>
		/// Captures the whole screen, saves it scaled as Screen.(format) and writes Screen.html; with
		/// mobile on, also the mobile copy and Screen.wml.
		/// </summary>
		private void timerRefresh_Tick(object sender, EventArgs e)
		{
			try
			{
				Rectangle bounds = Screen.PrimaryScreen.Bounds;
				Bitmap capturedScreen = new Bitmap(bounds.Width, bounds.Height);
				Graphics graphics = Graphics.FromImage(capturedScreen);
				graphics.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
				graphics.Dispose();
				if (this.lastCapturedScreen != null)
					this.lastCapturedScreen.Dispose();
				this.lastCapturedScreen = capturedScreen;

				string fileNameNormal = SaveCapturedScreen(this.comboBoxPictureFormatsNormal, this.numericUpDownWidthNormal, this.numericUpDownHeightNormal, null);
				File.WriteAllLines(this.webServerDirectory + "Screen.html", new string[]
					{
						"<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">",
						"<html>",
						"<head>",
						"<style type=\"text/css\">",
						".bodyOfTable",
						"\t{",
						"\tfont-family: Verdana; font-size:11px; text-decoration:none; color:#185f1b",
						"\t}",
						"</style>",
						"</head>",
						"<body bgcolor=\"#e1e7b6\">",
						"<table border=\"0\" cellpadding=\"5\" cellspacing=\"5\" align=\"center\">",
						"<tr align=\"center\">",
						"\t<td><a href=\"" + this.ipWebServerAddress + fileNameNormal + "\" target='_new'><img src=\"" + fileNameNormal + "\" width=\"" + this.numericUpDownWidthNormal.Value + "\" height=\"" + this.numericUpDownHeightNormal.Value + "\" border=0></a></td>",
						"</tr>",
						"<tr align=\"center\">",
						"\t<td class=\"bodyOfTable\">" + DateTime.Now.ToUniversalTime().ToString("r") + "</td>",
						"</tr>",
						"</table>",
						"</body>",
						"</html>"
					}, Encoding.ASCII);
				this.textBoxUrlNormal.Text = this.ipWebServerAddress + "Screen.html" + "   or   " + this.webServerDirectory + "Screen.html";

				if (this.checkBoxEnableDisableMobile.Checked)
				{
					string fileNameMobile = SaveCapturedScreen(this.comboBoxPictureFormatsMobile, this.numericUpDownWidthMobile, this.numericUpDownHeightMobile, this.numericUpDownQualityLevelMobile);
					File.WriteAllLines(this.webServerDirectory + "Screen.wml", new string[]
						{
							"<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?>",
							"<wml>",
							"<card id=\"MobileSharedScreen\" title=\"My Shared Screen for Wap Enabled Devices\">",
							"<p align=\"center\">",
							"<a href=\"" + this.ipWebServerAddress + fileNameMobile + "\"><img src=\"" + fileNameMobile + "\" alt=\"Screen\" width=\"" + this.numericUpDownWidthMobile.Value + "\" height=\"" + this.numericUpDownHeightMobile.Value + "\"/></a><br/>",
							"<small><i>" + DateTime.Now.ToUniversalTime().ToString("r") + "</i></small>",
							"</p>",
							"</card>",
							"</wml>"
						}, Encoding.GetEncoding("ISO-8859-1"));
					this.textBoxUrlMobile.Text = this.ipWebServerAddress + "Screen.wml" + "   or   " + this.webServerDirectory + "Screen.wml";
				}
			}
			catch (System.Exception exc)
			{
				// A message box every Refresh seconds would bury the desktop; the error shows in the address box.
				this.textBoxUrlNormal.Text = exc.Message;
			}
		}

		/// <summary>
		/// Saves the last capture stretched to the chosen width and height in the chosen format
		/// (jpg at the quality level when one is given) as Screen.(format); returns the file name.
		/// </summary>
		private string SaveCapturedScreen(ComboBox comboBoxPictureFormats, NumericUpDown numericUpDownWidth, NumericUpDown numericUpDownHeight, NumericUpDown numericUpDownQualityLevel)
		{
			string fileName = "Screen." + comboBoxPictureFormats.Text;
			Bitmap scaledScreen = new Bitmap((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value);
			Graphics graphics = Graphics.FromImage(scaledScreen);
			graphics.DrawImage(this.lastCapturedScreen, 0, 0, scaledScreen.Width, scaledScreen.Height);
			graphics.Dispose();
			try
			{
				ImageFormat imageFormat = pictureFormats[comboBoxPictureFormats.SelectedIndex];
				if (numericUpDownQualityLevel != null && imageFormat.Equals(ImageFormat.Jpeg))
				{
					EncoderParameters encoderParameters = new EncoderParameters(1);
					encoderParameters.Param[0] = new EncoderParameter(System.Drawing.Imaging.Encoder.Quality, (long)numericUpDownQualityLevel.Value);
					foreach (ImageCodecInfo imageCodecInfo in ImageCodecInfo.GetImageEncoders())
					{
						if (imageCodecInfo.MimeType == "image/jpeg")
							scaledScreen.Save(this.webServerDirectory + fileName, imageCodecInfo, encoderParameters);
					}
				}
				else
				{
					scaledScreen.Save(this.webServerDirectory + fileName, imageFormat);
				}
			}
			finally
			{
				scaledScreen.Dispose();
			}
			return fileName;
		}

		/// <summary>
		/// Opens ShowCaptureScreen with a copy of the last capture, so the next capture can replace it.
		/// </summary>
		private void buttonShowLastCapturedScreen_Click(object sender, EventArgs e)
		{
			ShowCaptureScreen showCaptureScreen = new ShowCaptureScreen();
			PictureBox pictureBox = new PictureBox();
			pictureBox.SizeMode = PictureBoxSizeMode.AutoSize;
			if (this.lastCapturedScreen != null)
				pictureBox.Image = new Bitmap(this.lastCapturedScreen);
			showCaptureScreen.Controls.Add(pictureBox);
			showCaptureScreen.Show();
		}

		private void buttonSendLinkToSomeComputerViaEmailNormal_Click(object sender, EventArgs e)
		{
			SendLinkViaEmail(this.textBoxEmailAddressNormal.Text, "My Shared Monitoring Screen", "Screen.html");
		}

		private void buttonSendLinkToMobilePhoneViaEmail2Sms_Click(object sender, EventArgs e)
		{
			SendLinkViaEmail(this.textBoxEmailAddressMobile.Text, "My Shared Monitoring Screen for Mobile Phones", "Screen.wml");
		}

		/// <summary>
		/// The whole page is the mail body when it can be read, otherwise its address. The default
		/// mail program is opened through a mailto link.
		/// </summary>
		private void SendLinkViaEmail(string emailAddress, string subject, string pageName)
		{
			string fileText;
			try
			{
				fileText = File.ReadAllText(this.webServerDirectory + pageName, Encoding.GetEncoding("ISO-8859-1"));
			}
			catch
			{
				fileText = this.ipWebServerAddress + pageName;
			}
			System.Diagnostics.Process.Start(@"mailto:" + emailAddress + "?" + "Subject=" + subject + " at " + DateTime.Now.ToUniversalTime().ToString("r") + " on this Url " + this.ipWebServerAddress + pageName + "&" + @"Body=" + fileText);
		}

		public void buttonSaveNewValuesInSettingsXml_Click(object sender, EventArgs e)
		{
			if (xmlSerialize != null)
			{
				FeedPublishScreen feedPublishScreen = xmlSerialize.xmlSettings.ChannelPublishScreen.FeedPublishScreen;
				feedPublishScreen.EnableDisableNormal = this.checkBoxEnableDisableNormal.Checked.ToString();
				feedPublishScreen.Refresh = this.numericUpDownRefresh.Value.ToString();
				feedPublishScreen.PictureFormatsNormal = this.comboBoxPictureFormatsNormal.Text;
				feedPublishScreen.WidthNormal = this.numericUpDownWidthNormal.Value.ToString();
				feedPublishScreen.HeightNormal = this.numericUpDownHeightNormal.Value.ToString();
				feedPublishScreen.EmailAddressNormal = this.textBoxEmailAddressNormal.Text;
				feedPublishScreen.EnableDisableMobile = this.checkBoxEnableDisableMobile.Checked.ToString();
				feedPublishScreen.PictureFormatsMobile = this.comboBoxPictureFormatsMobile.Text;
				feedPublishScreen.QualityLevelMobile = this.numericUpDownQualityLevelMobile.Value.ToString();
				feedPublishScreen.WidthMobile = this.numericUpDownWidthMobile.Value.ToString();
				feedPublishScreen.HeightMobile = this.numericUpDownHeightMobile.Value.ToString();
				feedPublishScreen.Email2Sms = this.textBoxEmailAddressMobile.Text;
				xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
			}
		}
	}
}
