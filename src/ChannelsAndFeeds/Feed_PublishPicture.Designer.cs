namespace ChannelsAndFeeds
{
    partial class Feed_PublishPicture
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
            this.groupBoxPublishToMobileBrowser = new System.Windows.Forms.GroupBox();
            this.listViewMobile = new System.Windows.Forms.ListView();
            this.columnHeaderNoMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderNameMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTypeMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSizeMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDimensionMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDateMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescriptionMobile = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderPathMobile = new System.Windows.Forms.ColumnHeader();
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
            this.labelSizeOfFilePictureMobile = new System.Windows.Forms.Label();
            this.textBoxUrlMobile = new System.Windows.Forms.TextBox();
            this.textBoxEmailAddressMobile = new System.Windows.Forms.TextBox();
            this.checkBoxEnableDisableMobile = new System.Windows.Forms.CheckBox();
            this.buttonSendLinkToMobilePhoneViaEmail2Sms = new System.Windows.Forms.Button();
            this.groupBoxPublishToNormalBrowser = new System.Windows.Forms.GroupBox();
            this.buttonLoadMonitoringPictuers = new System.Windows.Forms.Button();
            this.listViewNormal = new System.Windows.Forms.ListView();
            this.columnHeaderNo = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderSize = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDimension = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.buttonSendLinkToSomeComputerViaEmailNormal = new System.Windows.Forms.Button();
            this.textBoxEmailAddressNormal = new System.Windows.Forms.TextBox();
            this.checkBoxEnableDisableNormal = new System.Windows.Forms.CheckBox();
            this.textBoxUrlNormal = new System.Windows.Forms.TextBox();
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
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.buttonSaveNewValuesInSettingsXml);
            this.groupBox.Controls.Add(this.groupBoxPublishToMobileBrowser);
            this.groupBox.Controls.Add(this.groupBoxPublishToNormalBrowser);
            this.groupBox.Location = new System.Drawing.Point(7, 8);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(136, 864);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Feed Publish[Picture]";
            this.toolTip.SetToolTip(this.groupBox, "Picture Channel");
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
            this.groupBoxPublishToMobileBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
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
            this.groupBoxPublishToMobileBrowser.Controls.Add(this.labelSizeOfFilePictureMobile);
            this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxUrlMobile);
            this.groupBoxPublishToMobileBrowser.Controls.Add(this.textBoxEmailAddressMobile);
            this.groupBoxPublishToMobileBrowser.Controls.Add(this.checkBoxEnableDisableMobile);
            this.groupBoxPublishToMobileBrowser.Controls.Add(this.buttonSendLinkToMobilePhoneViaEmail2Sms);
            this.groupBoxPublishToMobileBrowser.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.groupBoxPublishToMobileBrowser.Location = new System.Drawing.Point(8, 352);
            this.groupBoxPublishToMobileBrowser.Name = "groupBoxPublishToMobileBrowser";
            this.groupBoxPublishToMobileBrowser.Size = new System.Drawing.Size(120, 429);
            this.groupBoxPublishToMobileBrowser.TabIndex = 1;
            this.groupBoxPublishToMobileBrowser.TabStop = false;
            this.groupBoxPublishToMobileBrowser.Text = "Publish to Mobile Browser";
            this.toolTip.SetToolTip(this.groupBoxPublishToMobileBrowser, "Publish to mobile browser this picture channel");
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
            this.columnHeaderNameMobile,
            this.columnHeaderTypeMobile,
            this.columnHeaderSizeMobile,
            this.columnHeaderDimensionMobile,
            this.columnHeaderDateMobile,
            this.columnHeaderDescriptionMobile,
            this.columnHeaderPathMobile});
            this.listViewMobile.Font = new System.Drawing.Font("Times New Roman", 8F);
            this.listViewMobile.FullRowSelect = true;
            this.listViewMobile.LabelWrap = false;
            this.listViewMobile.Location = new System.Drawing.Point(8, 56);
            this.listViewMobile.MultiSelect = false;
            this.listViewMobile.Name = "listViewMobile";
            this.listViewMobile.Size = new System.Drawing.Size(104, 99);
            this.listViewMobile.SmallImageList = this.imageList;
            this.listViewMobile.TabIndex = 1;
            this.toolTip.SetToolTip(this.listViewMobile, "List of all created mobile picture channels and feeds");
            this.listViewMobile.View = System.Windows.Forms.View.Details;
            this.listViewMobile.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewMobile_ColumnClick);
            // 
            // columnHeaderNoMobile
            // 
            this.columnHeaderNoMobile.Text = "No";
            this.columnHeaderNoMobile.Width = 26;
            // 
            // columnHeaderNameMobile
            // 
            this.columnHeaderNameMobile.Text = "Name";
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
            // columnHeaderPathMobile
            // 
            this.columnHeaderPathMobile.Text = "Path";
            this.columnHeaderPathMobile.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderPathMobile.Width = 37;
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
            this.numericUpDownQualityLevelMobile.Value = new decimal(new int[] {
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
            this.numericUpDownHeightMobile.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownHeightMobile.Minimum = new decimal(new int[] {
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
            this.numericUpDownHeightMobile.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            // 
            // numericUpDownWidthMobile
            // 
            this.numericUpDownWidthMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.numericUpDownWidthMobile.Location = new System.Drawing.Point(10, 221);
            this.numericUpDownWidthMobile.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownWidthMobile.Minimum = new decimal(new int[] {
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
            this.numericUpDownWidthMobile.Value = new decimal(new int[] {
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
            // labelSizeOfFilePictureMobile
            // 
            this.labelSizeOfFilePictureMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelSizeOfFilePictureMobile.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelSizeOfFilePictureMobile.Location = new System.Drawing.Point(4, 402);
            this.labelSizeOfFilePictureMobile.Name = "labelSizeOfFilePictureMobile";
            this.labelSizeOfFilePictureMobile.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSizeOfFilePictureMobile.Size = new System.Drawing.Size(112, 19);
            this.labelSizeOfFilePictureMobile.TabIndex = 14;
            this.labelSizeOfFilePictureMobile.Text = "Size of Pictures.wml";
            this.labelSizeOfFilePictureMobile.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelSizeOfFilePictureMobile, "This is file size of Pictures.wml");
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
            this.toolTip.SetToolTip(this.textBoxUrlMobile, "This is web & local address of mobile picture channels");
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
            this.toolTip.SetToolTip(this.textBoxEmailAddressMobile, "Write mobile email address (email2sms, emailTosms) of some recipient. He will receive web address via email of current resource");
            // 
            // checkBoxEnableDisableMobile
            // 
            this.checkBoxEnableDisableMobile.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxEnableDisableMobile.Location = new System.Drawing.Point(12, 29);
            this.checkBoxEnableDisableMobile.Name = "checkBoxEnableDisableMobile";
            this.checkBoxEnableDisableMobile.Size = new System.Drawing.Size(106, 16);
            this.checkBoxEnableDisableMobile.TabIndex = 0;
            this.checkBoxEnableDisableMobile.Text = "Enable / Disable";
            this.toolTip.SetToolTip(this.checkBoxEnableDisableMobile, "Turn on/off mobile picture feed");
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
            this.groupBoxPublishToNormalBrowser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBoxPublishToNormalBrowser.Controls.Add(this.buttonLoadMonitoringPictuers);
            this.groupBoxPublishToNormalBrowser.Controls.Add(this.listViewNormal);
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
            this.toolTip.SetToolTip(this.groupBoxPublishToNormalBrowser, "Publish to normal browser this picture channel");
            // 
            // buttonLoadMonitoringPictuers
            // 
            this.buttonLoadMonitoringPictuers.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.buttonLoadMonitoringPictuers.Cursor = System.Windows.Forms.Cursors.Hand;
            this.buttonLoadMonitoringPictuers.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonLoadMonitoringPictuers.Location = new System.Drawing.Point(8, 56);
            this.buttonLoadMonitoringPictuers.Name = "buttonLoadMonitoringPictuers";
            this.buttonLoadMonitoringPictuers.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonLoadMonitoringPictuers.Size = new System.Drawing.Size(104, 32);
            this.buttonLoadMonitoringPictuers.TabIndex = 1;
            this.buttonLoadMonitoringPictuers.Text = "Load Monitoring Pictures";
            this.toolTip.SetToolTip(this.buttonLoadMonitoringPictuers, "Load all created picture channels and feeds");
            this.buttonLoadMonitoringPictuers.Click += new System.EventHandler(this.buttonLoadMonitoringPictuers_Click);
            // 
            // listViewNormal
            // 
            this.listViewNormal.AllowColumnReorder = true;
            this.listViewNormal.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.listViewNormal.AutoArrange = false;
            this.listViewNormal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderNo,
            this.columnHeaderName,
            this.columnHeaderType,
            this.columnHeaderSize,
            this.columnHeaderDimension,
            this.columnHeaderDate,
            this.columnHeaderDescription});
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
            this.toolTip.SetToolTip(this.listViewNormal, "List of all created picture channels and feeds");
            this.listViewNormal.View = System.Windows.Forms.View.Details;
            this.listViewNormal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.listViewNormal_KeyDown);
            this.listViewNormal.AfterLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewNormal_AfterLabelEdit);
            this.listViewNormal.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listViewNormal_ColumnClick);
            this.listViewNormal.BeforeLabelEdit += new System.Windows.Forms.LabelEditEventHandler(this.listViewNormal_BeforeLabelEdit);
            // 
            // columnHeaderNo
            // 
            this.columnHeaderNo.Text = "No";
            this.columnHeaderNo.Width = 26;
            // 
            // columnHeaderName
            // 
            this.columnHeaderName.Text = "Name";
            this.columnHeaderName.Width = 39;
            // 
            // columnHeaderType
            // 
            this.columnHeaderType.Text = "Type";
            this.columnHeaderType.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderType.Width = 37;
            // 
            // columnHeaderSize
            // 
            this.columnHeaderSize.Text = "Size";
            this.columnHeaderSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderSize.Width = 30;
            // 
            // columnHeaderDimension
            // 
            this.columnHeaderDimension.Text = "Dimension";
            this.columnHeaderDimension.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderDimension.Width = 62;
            // 
            // columnHeaderDate
            // 
            this.columnHeaderDate.Text = "Date";
            this.columnHeaderDate.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderDate.Width = 34;
            // 
            // columnHeaderDescription
            // 
            this.columnHeaderDescription.Text = "Description";
            this.columnHeaderDescription.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.columnHeaderDescription.Width = 66;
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
            this.toolTip.SetToolTip(this.textBoxEmailAddressNormal, "Write email address of some recipient. He will receive web address via email of current resource");
            // 
            // checkBoxEnableDisableNormal
            // 
            this.checkBoxEnableDisableNormal.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxEnableDisableNormal.Location = new System.Drawing.Point(12, 29);
            this.checkBoxEnableDisableNormal.Name = "checkBoxEnableDisableNormal";
            this.checkBoxEnableDisableNormal.Size = new System.Drawing.Size(106, 16);
            this.checkBoxEnableDisableNormal.TabIndex = 0;
            this.checkBoxEnableDisableNormal.Text = "Enable / Disable";
            this.toolTip.SetToolTip(this.checkBoxEnableDisableNormal, "Turn on/off normal picture feed");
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
            this.toolTip.SetToolTip(this.textBoxUrlNormal, "This is web & local address of normal picture channels");
            // 
            // Feed_PublishPicture
            // 
            this.Controls.Add(this.groupBox);
            this.Name = "Feed_PublishPicture";
            this.Size = new System.Drawing.Size(150, 880);
            this.toolTip.SetToolTip(this, "This is Setting Feed of Application. From Here You can Modify Some Program Properties.");
            this.groupBox.ResumeLayout(false);
            this.groupBoxPublishToMobileBrowser.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownQualityLevelMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeightMobile)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthMobile)).EndInit();
            this.groupBoxPublishToNormalBrowser.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.GroupBox groupBoxPublishToMobileBrowser;
        private System.Windows.Forms.TextBox textBoxUrlMobile;
        public System.Windows.Forms.TextBox textBoxEmailAddressMobile;
        public System.Windows.Forms.CheckBox checkBoxEnableDisableMobile;
        private System.Windows.Forms.Button buttonSendLinkToMobilePhoneViaEmail2Sms;
        private System.Windows.Forms.GroupBox groupBoxPublishToNormalBrowser;
        private System.Windows.Forms.Button buttonSendLinkToSomeComputerViaEmailNormal;
        public System.Windows.Forms.TextBox textBoxEmailAddressNormal;
        public System.Windows.Forms.CheckBox checkBoxEnableDisableNormal;
        private System.Windows.Forms.TextBox textBoxUrlNormal;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderSize;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ImageList imageList;
        private System.Windows.Forms.Label labelSizeOfFilePictureMobile;
        private System.Windows.Forms.ListView listViewNormal;
        private System.Windows.Forms.Button buttonChangeSizeAndFormatOfSelectedPicturesMobile;
        private System.Windows.Forms.Label labelQualityLevelMobile;
        public System.Windows.Forms.NumericUpDown numericUpDownQualityLevelMobile;
        public System.Windows.Forms.NumericUpDown numericUpDownHeightMobile;
        public System.Windows.Forms.NumericUpDown numericUpDownWidthMobile;
        private System.Windows.Forms.Label labelHeightMobile;
        private System.Windows.Forms.Label labelWidthMobile;
        public System.Windows.Forms.ComboBox comboBoxPictureFormatsMobile;
        private System.Windows.Forms.Label labelPictureFormatsMobile;
        private System.Windows.Forms.ListView listViewMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderNameMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderTypeMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderSizeMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderDateMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderDescriptionMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderPathMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderDimensionMobile;
        private System.Windows.Forms.ColumnHeader columnHeaderDimension;
        private System.Windows.Forms.Button buttonSaveNewValuesInSettingsXml;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Button buttonLoadMonitoringPictuers;
        private System.Windows.Forms.ColumnHeader columnHeaderNo;
        private System.Windows.Forms.ColumnHeader columnHeaderNoMobile;
    }
}
