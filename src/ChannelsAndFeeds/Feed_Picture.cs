/*
 * Fetches one picture again and again over HTTP, HTTPS or FTP, shows it scaled to a size the user
 * picks, and can save each frame as a timestamped image file and add it to an AVI file. Ticking
 * the enable box creates a Forms timer. Each tick starts a worker thread unless one is still
 * running. The worker downloads the picture, posts the display, save and marker updates to the
 * window thread captured in the constructor, and then writes the AVI frame itself. The worker, the
 * timer and the handlers share scaleImage, imageSave, threadSecond and currentOpenedAviFile. The
 * size boxes rescale from scaleImage and then lay the control out again.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;//Image
using System.Drawing.Drawing2D;//InterpolationMode
using System.Drawing.Imaging;//Bitmap.Save
using System.Net;//WebResponse
using System.IO;//Stream
using System.Threading;//Thread
using AviWorksheet;//Creating avi file


namespace ChannelsAndFeeds {

    public class Feed_Picture : System.Windows.Forms.UserControl {
        /// <summary>
        /// Holds the AVI path while the worker writes a frame, and "" otherwise. Unticking the
        /// enable box waits while this is set and its "_Temp.avi" companion exists.
        /// </summary>
        string                                  currentOpenedAviFile = "";
        /// <summary>
        /// In this file this index and the next one are used only to give each feed its own FTP
        /// temporary file name.
        /// </summary>
        uint                                    indexChannel_Picture;
        uint                                    indexFeed_Picture;
        /// <summary>
        /// Full-size clone of the last download, owned by the window thread. It is null until the
        /// first download succeeds. The size boxes rescale from it, so shrinking and then growing
        /// the picture loses no detail.
        /// </summary>
        Image scaleImage=null;//For Change Size Runtime By User
        /// <summary>
        /// The last picture at picture-box size, disposed and replaced on each update; SaveNewImage
        /// makes its files from it.
        /// </summary>
        Bitmap imageSave = null;//For Change Size Runtime By User
        /// <summary>
        /// Non-null while a download runs; the tick starts a new worker only when this is null or
        /// the thread has ended.
        /// </summary>
        Thread threadSecond = null;
        /// <summary>
        /// Captured in the constructor, so the control must be built on the window's thread for the
        /// worker's posts to reach it.
        /// </summary>
        SynchronizationContext windowThread;
        /// <summary>
        /// Null while the feed is disabled; only the enable handler creates and destroys it.
        /// </summary>
        public System.Windows.Forms.Timer timerRefresh;
        /// <summary>
        /// Each AVI frame builds new AviWork objects into this field, and each one replaces the
        /// last.
        /// </summary>
        AviWork                                 aw=null;//Creating avi file
        /// <summary>
        /// Filled once by the compressor step and reused by "2.Previous" while
        /// isVideoCompressorSelected is true.
        /// </summary>
        AviInstruments.AVICOMPRESSOPTIONS selectVideoCompressorFromDialog;
        bool isVideoCompressorSelected = false;
        /// <summary>
        /// File names are appended straight to this folder and the AVI folder below, so both are
        /// expected to end with a separator; the path buttons keep one trailing backslash.
        /// </summary>
        public string                           saveInPicturesPath;
        public string                           saveInAviPath;
        /// <summary>
        /// Supplies installedDirectory, which the FTP temporary file and the WebServer copy are
        /// written under.
        /// </summary>
        FilesAndPaths getPaths;
        public Button buttonPictureBoxOriginalSize;
        public ComboBox comboBoxSaveInPictures;
        public RadioButton radioButtonSaveInAviNo;
        public RadioButton radioButtonSaveInAviYes;
        public System.Windows.Forms.NumericUpDown numericUpDownFrameRate;
        public System.Windows.Forms.Label labelFrameRate;
        public NumericUpDown numericUpDownRefresh;
        public NumericUpDown numericUpDownHeight;
        public NumericUpDown numericUpDownWidth;
        public System.Windows.Forms.Label labelRefresh;
        public System.Windows.Forms.Label labelHeight;
        public System.Windows.Forms.Label labelWidth;
        public System.Windows.Forms.Label labelSaveInPictures;
        public System.Windows.Forms.Label labelSaveInAvi;
        public System.Windows.Forms.Label labelUrl;
        public System.Windows.Forms.Label labelTitle;
        public System.Windows.Forms.TextBox textBoxTitle;
        public System.Windows.Forms.TextBox textBoxUrl;
        public PictureBox pictureBox;
        public GroupBox groupBox;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.Label labelError;
        public System.Windows.Forms.Label labelCompressor;
        public System.Windows.Forms.ComboBox comboBoxCompressor;
        public System.Windows.Forms.NumericUpDown numericUpDownSizeOfAvi;
        public System.Windows.Forms.Label labelSizeOfAvi;
        public System.Windows.Forms.Button buttonSaveInPicturesPath;
        public System.Windows.Forms.Button buttonSaveInAviPath;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogPictures;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialogAvi;

        public System.Windows.Forms.CheckBox checkBoxEnableDisable;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Compression starts as "1.No", so AVI frames are written uncompressed until another
        /// choice is made.
        /// </summary>
        public Feed_Picture(uint indexChannel_Picture, uint indexFeed_Picture) {
            this.indexChannel_Picture = indexChannel_Picture;
            this.indexFeed_Picture = indexFeed_Picture;
            InitializeComponent();
            this.comboBoxCompressor.Text = "1.No";
            this.comboBoxCompressor.Enabled = false;
            getPaths = new FilesAndPaths();

            timerRefresh = null;
            // The worker uses this context for every UI change, so it must be read here on the
            // creating thread.
            windowThread = SynchronizationContext.Current;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Disposing the timer stops further ticks; components owns the tooltip.
            if (disposing) {
                if (timerRefresh != null) {
                    timerRefresh.Dispose();
                }
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.checkBoxEnableDisable = new System.Windows.Forms.CheckBox();
            this.buttonSaveInAviPath = new System.Windows.Forms.Button();
            this.buttonSaveInPicturesPath = new System.Windows.Forms.Button();
            this.numericUpDownSizeOfAvi = new System.Windows.Forms.NumericUpDown();
            this.labelSizeOfAvi = new System.Windows.Forms.Label();
            this.labelError = new System.Windows.Forms.Label();
            this.textBoxUrl = new System.Windows.Forms.TextBox();
            this.buttonPictureBoxOriginalSize = new System.Windows.Forms.Button();
            this.comboBoxCompressor = new System.Windows.Forms.ComboBox();
            this.comboBoxSaveInPictures = new System.Windows.Forms.ComboBox();
            this.radioButtonSaveInAviNo = new System.Windows.Forms.RadioButton();
            this.radioButtonSaveInAviYes = new System.Windows.Forms.RadioButton();
            this.numericUpDownFrameRate = new System.Windows.Forms.NumericUpDown();
            this.labelCompressor = new System.Windows.Forms.Label();
            this.labelFrameRate = new System.Windows.Forms.Label();
            this.numericUpDownRefresh = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownHeight = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWidth = new System.Windows.Forms.NumericUpDown();
            this.labelRefresh = new System.Windows.Forms.Label();
            this.labelHeight = new System.Windows.Forms.Label();
            this.labelWidth = new System.Windows.Forms.Label();
            this.labelSaveInPictures = new System.Windows.Forms.Label();
            this.labelSaveInAvi = new System.Windows.Forms.Label();
            this.labelUrl = new System.Windows.Forms.Label();
            this.labelTitle = new System.Windows.Forms.Label();
            this.textBoxTitle = new System.Windows.Forms.TextBox();
            this.pictureBox = new System.Windows.Forms.PictureBox();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.folderBrowserDialogPictures = new System.Windows.Forms.FolderBrowserDialog();
            this.folderBrowserDialogAvi = new System.Windows.Forms.FolderBrowserDialog();
            this.groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeOfAvi)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameRate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox.Controls.Add(this.checkBoxEnableDisable);
            this.groupBox.Controls.Add(this.buttonSaveInAviPath);
            this.groupBox.Controls.Add(this.buttonSaveInPicturesPath);
            this.groupBox.Controls.Add(this.numericUpDownSizeOfAvi);
            this.groupBox.Controls.Add(this.labelSizeOfAvi);
            this.groupBox.Controls.Add(this.labelError);
            this.groupBox.Controls.Add(this.textBoxUrl);
            this.groupBox.Controls.Add(this.buttonPictureBoxOriginalSize);
            this.groupBox.Controls.Add(this.comboBoxCompressor);
            this.groupBox.Controls.Add(this.comboBoxSaveInPictures);
            this.groupBox.Controls.Add(this.radioButtonSaveInAviNo);
            this.groupBox.Controls.Add(this.radioButtonSaveInAviYes);
            this.groupBox.Controls.Add(this.numericUpDownFrameRate);
            this.groupBox.Controls.Add(this.labelCompressor);
            this.groupBox.Controls.Add(this.labelFrameRate);
            this.groupBox.Controls.Add(this.numericUpDownRefresh);
            this.groupBox.Controls.Add(this.numericUpDownHeight);
            this.groupBox.Controls.Add(this.numericUpDownWidth);
            this.groupBox.Controls.Add(this.labelRefresh);
            this.groupBox.Controls.Add(this.labelHeight);
            this.groupBox.Controls.Add(this.labelWidth);
            this.groupBox.Controls.Add(this.labelSaveInPictures);
            this.groupBox.Controls.Add(this.labelSaveInAvi);
            this.groupBox.Controls.Add(this.labelUrl);
            this.groupBox.Controls.Add(this.labelTitle);
            this.groupBox.Controls.Add(this.textBoxTitle);
            this.groupBox.Controls.Add(this.pictureBox);
            this.groupBox.Location = new System.Drawing.Point(7, 8);
            this.groupBox.Name = "groupBox";
            this.groupBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.groupBox.Size = new System.Drawing.Size(152, 440);
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "Feed Picture";
            this.toolTip.SetToolTip(this.groupBox, "View live webcam feed");
            // 
            // checkBoxEnableDisable
            // 
            this.checkBoxEnableDisable.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.checkBoxEnableDisable.Location = new System.Drawing.Point(12, 17);
            this.checkBoxEnableDisable.Name = "checkBoxEnableDisable";
            this.checkBoxEnableDisable.Size = new System.Drawing.Size(106, 16);
            this.checkBoxEnableDisable.TabIndex = 0;
            this.checkBoxEnableDisable.Text = "Enable / Disable";
            this.toolTip.SetToolTip(this.checkBoxEnableDisable, "Turn on/off live webcam feed");
            this.checkBoxEnableDisable.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisable_CheckedChanged);
            // 
            // buttonSaveInAviPath
            // 
            this.buttonSaveInAviPath.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSaveInAviPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSaveInAviPath.Location = new System.Drawing.Point(86, 408);
            this.buttonSaveInAviPath.Name = "buttonSaveInAviPath";
            this.buttonSaveInAviPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonSaveInAviPath.Size = new System.Drawing.Size(58, 19);
            this.buttonSaveInAviPath.TabIndex = 25;
            this.buttonSaveInAviPath.Text = "Set Path";
            this.toolTip.SetToolTip(this.buttonSaveInAviPath, "Choose Path for Saving Avi on Your Hard Disk");
            this.buttonSaveInAviPath.Click += new System.EventHandler(this.buttonSaveInAviPath_Click);
            // 
            // buttonSaveInPicturesPath
            // 
            this.buttonSaveInPicturesPath.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonSaveInPicturesPath.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonSaveInPicturesPath.Location = new System.Drawing.Point(8, 408);
            this.buttonSaveInPicturesPath.Name = "buttonSaveInPicturesPath";
            this.buttonSaveInPicturesPath.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonSaveInPicturesPath.Size = new System.Drawing.Size(58, 19);
            this.buttonSaveInPicturesPath.TabIndex = 15;
            this.buttonSaveInPicturesPath.Text = "Set Path";
            this.toolTip.SetToolTip(this.buttonSaveInPicturesPath, "Choose Path for Saving Pictures on Your Hard Disk");
            this.buttonSaveInPicturesPath.Click += new System.EventHandler(this.buttonSaveInPicturesPath_Click);
            // 
            // numericUpDownSizeOfAvi
            // 
            this.numericUpDownSizeOfAvi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericUpDownSizeOfAvi.Location = new System.Drawing.Point(96, 380);
            this.numericUpDownSizeOfAvi.Maximum = new decimal(new int[] {
            9999,
            0,
            0,
            0});
            this.numericUpDownSizeOfAvi.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownSizeOfAvi.Name = "numericUpDownSizeOfAvi";
            this.numericUpDownSizeOfAvi.ReadOnly = true;
            this.numericUpDownSizeOfAvi.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownSizeOfAvi.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownSizeOfAvi.TabIndex = 24;
            this.numericUpDownSizeOfAvi.ThousandsSeparator = true;
            this.toolTip.SetToolTip(this.numericUpDownSizeOfAvi, "Set Size of Each Avi File in Mega Bytes");
            this.numericUpDownSizeOfAvi.Value = new decimal(new int[] {
            50,
            0,
            0,
            0});
            // 
            // labelSizeOfAvi
            // 
            this.labelSizeOfAvi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelSizeOfAvi.Location = new System.Drawing.Point(69, 366);
            this.labelSizeOfAvi.Name = "labelSizeOfAvi";
            this.labelSizeOfAvi.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelSizeOfAvi.Size = new System.Drawing.Size(72, 12);
            this.labelSizeOfAvi.TabIndex = 23;
            this.labelSizeOfAvi.Text = ":Size of Avi";
            this.toolTip.SetToolTip(this.labelSizeOfAvi, "Set Size of Each Avi File in Mega Bytes");
            // 
            // labelError
            // 
            this.labelError.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.labelError.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelError.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.labelError.Location = new System.Drawing.Point(128, 146);
            this.labelError.Name = "labelError";
            this.labelError.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelError.Size = new System.Drawing.Size(16, 16);
            this.labelError.TabIndex = 5;
            this.labelError.Text = "!";
            this.labelError.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.toolTip.SetToolTip(this.labelError, "Show Different Colors when Different Errors will be Occure");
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
            this.textBoxUrl.Text = "Url";
            this.toolTip.SetToolTip(this.textBoxUrl, "Insert Url to Some Picture in Web [http, https and ftp protocols are accepted]. F" +
                    "or ftp resorce write: host (space) user (space) pass ");
            // 
            // buttonPictureBoxOriginalSize
            // 
            this.buttonPictureBoxOriginalSize.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.buttonPictureBoxOriginalSize.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPictureBoxOriginalSize.Location = new System.Drawing.Point(8, 200);
            this.buttonPictureBoxOriginalSize.Name = "buttonPictureBoxOriginalSize";
            this.buttonPictureBoxOriginalSize.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.buttonPictureBoxOriginalSize.Size = new System.Drawing.Size(136, 19);
            this.buttonPictureBoxOriginalSize.TabIndex = 6;
            this.buttonPictureBoxOriginalSize.Text = "Original Size";
            this.toolTip.SetToolTip(this.buttonPictureBoxOriginalSize, "Resize Picture to its Original Size");
            this.buttonPictureBoxOriginalSize.Click += new System.EventHandler(this.buttonPictureBoxOriginalSize_Click);
            // 
            // comboBoxCompressor
            // 
            this.comboBoxCompressor.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.comboBoxCompressor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxCompressor.DropDownWidth = 100;
            this.comboBoxCompressor.Items.AddRange(new object[] {
            "1.No",
            "2.Previous",
            "3.Choose New One"});
            this.comboBoxCompressor.Location = new System.Drawing.Point(96, 336);
            this.comboBoxCompressor.MaxDropDownItems = 3;
            this.comboBoxCompressor.Name = "comboBoxCompressor";
            this.comboBoxCompressor.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxCompressor.Size = new System.Drawing.Size(48, 21);
            this.comboBoxCompressor.TabIndex = 22;
            this.toolTip.SetToolTip(this.comboBoxCompressor, "Choose to Use Video Compressor for Current Avi File to Keep More HDD Place");
            // 
            // comboBoxSaveInPictures
            // 
            this.comboBoxSaveInPictures.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.comboBoxSaveInPictures.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSaveInPictures.Items.AddRange(new object[] {
            "No",
            "Bmp",
            "Emf",
            "Exif",
            "Gif",
            "Icon",
            "Jpeg",
            "Png",
            "Tiff",
            "Wmf"});
            this.comboBoxSaveInPictures.Location = new System.Drawing.Point(8, 380);
            this.comboBoxSaveInPictures.MaxDropDownItems = 10;
            this.comboBoxSaveInPictures.Name = "comboBoxSaveInPictures";
            this.comboBoxSaveInPictures.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.comboBoxSaveInPictures.Size = new System.Drawing.Size(48, 21);
            this.comboBoxSaveInPictures.TabIndex = 14;
            this.toolTip.SetToolTip(this.comboBoxSaveInPictures, "Choose to Save Current Picture in One of Nine Graphics File Formats");
            // 
            // radioButtonSaveInAviNo
            // 
            this.radioButtonSaveInAviNo.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButtonSaveInAviNo.Checked = true;
            this.radioButtonSaveInAviNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonSaveInAviNo.Location = new System.Drawing.Point(104, 259);
            this.radioButtonSaveInAviNo.Name = "radioButtonSaveInAviNo";
            this.radioButtonSaveInAviNo.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonSaveInAviNo.Size = new System.Drawing.Size(40, 16);
            this.radioButtonSaveInAviNo.TabIndex = 18;
            this.radioButtonSaveInAviNo.TabStop = true;
            this.radioButtonSaveInAviNo.Text = "No";
            this.toolTip.SetToolTip(this.radioButtonSaveInAviNo, "Don\'t Create and Add Each Picture to Avi File Format");
            // 
            // radioButtonSaveInAviYes
            // 
            this.radioButtonSaveInAviYes.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.radioButtonSaveInAviYes.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.radioButtonSaveInAviYes.Location = new System.Drawing.Point(96, 243);
            this.radioButtonSaveInAviYes.Name = "radioButtonSaveInAviYes";
            this.radioButtonSaveInAviYes.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.radioButtonSaveInAviYes.Size = new System.Drawing.Size(48, 16);
            this.radioButtonSaveInAviYes.TabIndex = 17;
            this.radioButtonSaveInAviYes.Text = "Yes";
            this.toolTip.SetToolTip(this.radioButtonSaveInAviYes, "Create and Add Each Picture to Avi File Format");
            this.radioButtonSaveInAviYes.CheckedChanged += new System.EventHandler(this.radioButtonSaveInAviYes_CheckedChanged);
            // 
            // numericUpDownFrameRate
            // 
            this.numericUpDownFrameRate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericUpDownFrameRate.Location = new System.Drawing.Point(96, 297);
            this.numericUpDownFrameRate.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.numericUpDownFrameRate.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFrameRate.Name = "numericUpDownFrameRate";
            this.numericUpDownFrameRate.ReadOnly = true;
            this.numericUpDownFrameRate.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownFrameRate.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownFrameRate.TabIndex = 20;
            this.toolTip.SetToolTip(this.numericUpDownFrameRate, "Change Refresh Rate for Current Avi in Frames Per Seconds");
            this.numericUpDownFrameRate.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // labelCompressor
            // 
            this.labelCompressor.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelCompressor.Location = new System.Drawing.Point(69, 322);
            this.labelCompressor.Name = "labelCompressor";
            this.labelCompressor.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelCompressor.Size = new System.Drawing.Size(72, 12);
            this.labelCompressor.TabIndex = 21;
            this.labelCompressor.Text = ":Compressor";
            this.toolTip.SetToolTip(this.labelCompressor, "Choose to Use Video Compressor for Current Avi File to Keep More HDD Place");
            // 
            // labelFrameRate
            // 
            this.labelFrameRate.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelFrameRate.Location = new System.Drawing.Point(69, 283);
            this.labelFrameRate.Name = "labelFrameRate";
            this.labelFrameRate.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelFrameRate.Size = new System.Drawing.Size(72, 12);
            this.labelFrameRate.TabIndex = 19;
            this.labelFrameRate.Text = ":Frame Rate";
            this.toolTip.SetToolTip(this.labelFrameRate, "Change Refresh Rate for Current Avi in Frames Per Seconds");
            // 
            // numericUpDownRefresh
            // 
            this.numericUpDownRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericUpDownRefresh.Location = new System.Drawing.Point(8, 330);
            this.numericUpDownRefresh.Maximum = new decimal(new int[] {
            1000000,
            0,
            0,
            0});
            this.numericUpDownRefresh.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownRefresh.Name = "numericUpDownRefresh";
            this.numericUpDownRefresh.ReadOnly = true;
            this.numericUpDownRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownRefresh.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownRefresh.TabIndex = 12;
            this.toolTip.SetToolTip(this.numericUpDownRefresh, "Change Refresh Time Interval in Seconds");
            this.numericUpDownRefresh.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.numericUpDownRefresh.ValueChanged += new System.EventHandler(this.numericUpDownRefresh_ValueChanged);
            // 
            // numericUpDownHeight
            // 
            this.numericUpDownHeight.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericUpDownHeight.Location = new System.Drawing.Point(8, 277);
            this.numericUpDownHeight.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownHeight.Name = "numericUpDownHeight";
            this.numericUpDownHeight.ReadOnly = true;
            this.numericUpDownHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownHeight.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownHeight.TabIndex = 10;
            this.toolTip.SetToolTip(this.numericUpDownHeight, "Change Height of Picture");
            this.numericUpDownHeight.Value = new decimal(new int[] {
            80,
            0,
            0,
            0});
            this.numericUpDownHeight.ValueChanged += new System.EventHandler(this.numericUpDownHeight_ValueChanged);
            // 
            // numericUpDownWidth
            // 
            this.numericUpDownWidth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.numericUpDownWidth.Location = new System.Drawing.Point(8, 237);
            this.numericUpDownWidth.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numericUpDownWidth.Name = "numericUpDownWidth";
            this.numericUpDownWidth.ReadOnly = true;
            this.numericUpDownWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.numericUpDownWidth.Size = new System.Drawing.Size(48, 20);
            this.numericUpDownWidth.TabIndex = 8;
            this.toolTip.SetToolTip(this.numericUpDownWidth, "Change Width of Picture");
            this.numericUpDownWidth.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numericUpDownWidth.ValueChanged += new System.EventHandler(this.numericUpDownWidth_ValueChanged);
            // 
            // labelRefresh
            // 
            this.labelRefresh.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelRefresh.Location = new System.Drawing.Point(10, 304);
            this.labelRefresh.Name = "labelRefresh";
            this.labelRefresh.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelRefresh.Size = new System.Drawing.Size(48, 26);
            this.labelRefresh.TabIndex = 11;
            this.labelRefresh.Text = "Refresh (in Sec.):";
            this.toolTip.SetToolTip(this.labelRefresh, "Change Refresh Time Interval in Seconds");
            // 
            // labelHeight
            // 
            this.labelHeight.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelHeight.Location = new System.Drawing.Point(10, 264);
            this.labelHeight.Name = "labelHeight";
            this.labelHeight.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelHeight.Size = new System.Drawing.Size(40, 12);
            this.labelHeight.TabIndex = 9;
            this.labelHeight.Text = "Height:";
            this.toolTip.SetToolTip(this.labelHeight, "Change Height of Picture");
            // 
            // labelWidth
            // 
            this.labelWidth.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelWidth.Location = new System.Drawing.Point(10, 224);
            this.labelWidth.Name = "labelWidth";
            this.labelWidth.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelWidth.Size = new System.Drawing.Size(40, 12);
            this.labelWidth.TabIndex = 7;
            this.labelWidth.Text = "Width:";
            this.toolTip.SetToolTip(this.labelWidth, "Change Width of Picture");
            // 
            // labelSaveInPictures
            // 
            this.labelSaveInPictures.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelSaveInPictures.Location = new System.Drawing.Point(10, 354);
            this.labelSaveInPictures.Name = "labelSaveInPictures";
            this.labelSaveInPictures.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelSaveInPictures.Size = new System.Drawing.Size(56, 25);
            this.labelSaveInPictures.TabIndex = 13;
            this.labelSaveInPictures.Text = "Save in Pictures:";
            this.toolTip.SetToolTip(this.labelSaveInPictures, "Choose to Save Current Picture in One of Nine Graphics File Formats");
            // 
            // labelSaveInAvi
            // 
            this.labelSaveInAvi.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.labelSaveInAvi.Location = new System.Drawing.Point(77, 227);
            this.labelSaveInAvi.Name = "labelSaveInAvi";
            this.labelSaveInAvi.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.labelSaveInAvi.Size = new System.Drawing.Size(64, 12);
            this.labelSaveInAvi.TabIndex = 16;
            this.labelSaveInAvi.Text = ":Save in Avi";
            this.toolTip.SetToolTip(this.labelSaveInAvi, "Choose to Save Current Picture in Avi File Format");
            // 
            // labelUrl
            // 
            this.labelUrl.Location = new System.Drawing.Point(10, 76);
            this.labelUrl.Name = "labelUrl";
            this.labelUrl.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelUrl.Size = new System.Drawing.Size(24, 12);
            this.labelUrl.TabIndex = 3;
            this.labelUrl.Text = "Url:";
            this.toolTip.SetToolTip(this.labelUrl, "Insert Url to Some Picture in Web [http, https and ftp protocols are accepted]");
            // 
            // labelTitle
            // 
            this.labelTitle.Location = new System.Drawing.Point(10, 40);
            this.labelTitle.Name = "labelTitle";
            this.labelTitle.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.labelTitle.Size = new System.Drawing.Size(32, 12);
            this.labelTitle.TabIndex = 1;
            this.labelTitle.Text = "Title:";
            this.toolTip.SetToolTip(this.labelTitle, "Choose Title of This Feed");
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
            this.textBoxTitle.Text = "Title";
            this.toolTip.SetToolTip(this.textBoxTitle, "Choose Title of This Feed");
            // 
            // pictureBox
            // 
            this.pictureBox.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.pictureBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBox.Location = new System.Drawing.Point(26, 114);
            this.pictureBox.Name = "pictureBox";
            this.pictureBox.Size = new System.Drawing.Size(100, 80);
            this.pictureBox.TabIndex = 94;
            this.pictureBox.TabStop = false;
            this.toolTip.SetToolTip(this.pictureBox, "This is the Last Successful Update of Picture for the Moment");
            // 
            // folderBrowserDialogPictures
            // 
            this.folderBrowserDialogPictures.Description = "Select the directory in that you want to save the files in graphics format";
            // 
            // folderBrowserDialogAvi
            // 
            this.folderBrowserDialogAvi.Description = "Select the directory in that you want to save the files in avi format";
            // 
            // Feed_Picture
            // 
            this.Controls.Add(this.groupBox);
            this.Name = "Feed_Picture";
            this.Size = new System.Drawing.Size(166, 456);
            this.groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownSizeOfAvi)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFrameRate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRefresh)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownHeight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidth)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
        /// <summary>
        /// When you change PictureBox Size
        /// </summary>
        public void CalculateCorrectHeightOfFeedWhenResizePictureBox() {
            //Calculate properly Height of this UserControl
            this.Height = 424 - 48 + pictureBox.Height;
            // Centres the picture box in the group box and puts the marker 2 pixels to its right,
            // centred vertically. With the default 80-pixel picture, the height set above is 424 -
            // 48 + 80 = 456, the designer height.
            pictureBox.Location = new Point(groupBox.Width / 2 - pictureBox.Width / 2, pictureBox.Location.Y);
            labelError.Location = new Point(pictureBox.Location.X + pictureBox.Width + 2, pictureBox.Location.Y + pictureBox.Height / 2 - labelError.Height / 2);
        }

        /// <summary>
        /// Ticking creates the timer only if none exists. Its interval is seconds × 1000; the
        /// default of 60 gives 60000 ms, and the 1000000 maximum gives 1e9, which still fits an
        /// int. The tick is then called at once, so the first picture does not wait a full
        /// interval.
        /// </summary>
        public void checkBoxEnableDisable_CheckedChanged(object sender, System.EventArgs e) {
            if (this.checkBoxEnableDisable.Checked) {
                if (timerRefresh == null) {
                    timerRefresh = new System.Windows.Forms.Timer();
                    timerRefresh.Tick += new EventHandler(Feed_PictureThreadTimer_Tick);
                    timerRefresh.Interval = ((int)numericUpDownRefresh.Value) * 1000;
                    timerRefresh.Enabled = true;
                    this.Feed_PictureThreadTimer_Tick(sender, e);
                }
            }
            else {
                // Before stopping, the handler waits for a running AVI write to finish, with the
                // box disabled and a wait cursor shown.
                if (currentOpenedAviFile != "") {
                    this.checkBoxEnableDisable.Enabled = false;
                    this.Cursor = Cursors.WaitCursor;
                    // This loop sleeps on the window thread, so anything the worker posts runs
                    // only after the loop ends.
                    while (File.Exists(currentOpenedAviFile + "_Temp.avi")) {
                        Thread.Sleep(1000);
                    }
                    this.Cursor = Cursors.Default;
                    this.checkBoxEnableDisable.Enabled = true;
                }
                // Disabling and dropping the timer means a later tick cannot start a new worker.
                if (timerRefresh != null) {
                    timerRefresh.Enabled = false;
                    timerRefresh.Dispose();
                    timerRefresh = null;
                }
                // The worker clears threadSecond when it ends, so it is read once.
                Thread thread = threadSecond;
                if (thread != null) {
                    if (thread.IsAlive) {
                        thread.Abort();
                    }
                    threadSecond = null;
                }
                GC.Collect();
            }
        }

        /// <summary>
        /// A tick while the previous download is still running does nothing, so slow downloads skip
        /// ticks instead of overlapping. If starting a thread fails, the reference is cleared so
        /// the next tick tries again.
        /// </summary>
        void Feed_PictureThreadTimer_Tick(object sender, System.EventArgs e) {
            Thread thread = this.threadSecond;
            if (thread == null) {
                try {
                    this.threadSecond = new Thread(new ThreadStart(timerRefresh_ThreadSecond));
                    this.threadSecond.Start();
                }
                catch {
                    MessageBox.Show("Please restart the application. If problem still persist download and run program again",
                        "Error is occure. System resourses are not enought");
                    threadSecond = null;
                    GC.Collect();
                }
            }
            else if (thread.IsAlive == false) {
                // A finished thread that has not yet cleared the field is replaced the same way as
                // a null one.
                try {
                    this.threadSecond = new Thread(new ThreadStart(timerRefresh_ThreadSecond));
                    this.threadSecond.Start();
                }
                catch {
                    MessageBox.Show("Please restart the application. If problem still persist download and run program again", "Error is occure. System resourses are not enought");
                    threadSecond = null;
                    GC.Collect();
                }
            }
        }

        /// <summary>
        /// Refresh pictures and save to pictures, avi file
        /// </summary>
        public void timerRefresh_ThreadSecond() {
            // Runs on the worker thread. Each kind of failure ends in a catch that posts a
            // coloured marker with the message as its tooltip.
            try {
                WebRequest webRequest=null;
                WebResponse response=null;
                Stream stream=null;
                Image tempImage=null;
                string []setFtpSettings;
                string ftpHostAndPath, ftpUser, ftpPassword, ftpHost, ftpRemotePath;
                // Any text that does not start with "ftp" goes through WebRequest. Its
                // WebException failures reach the status-coloured catch below.
                if (this.textBoxUrl.Text.StartsWith("ftp") == false) {
                    webRequest = WebRequest.Create(this.textBoxUrl.Text);
                    webRequest.Method = "GET";
                    response = webRequest.GetResponse();
                    stream = response.GetResponseStream();
                    try {
                        tempImage = Image.FromStream(stream);
                    }
                    finally {
                        stream.Close();
                        response.Close();
                    }
                }
                else {
                    // FTP text is "host/path user pass", split on spaces. One part logs in
                    // anonymously, two parts give the user with the default password, and three or
                    // more parts use the first three.
                    setFtpSettings = this.textBoxUrl.Text.Split(new char[] { ' ' });
                    if (setFtpSettings.Length <= 1) {
                        ftpHostAndPath = this.textBoxUrl.Text;
                        ftpUser = "anonymous";
                        ftpPassword = "anonymous@anonymous.net";
                    }
                    else if(setFtpSettings.Length == 2) {
                        ftpHostAndPath = setFtpSettings[0];
                        ftpUser = setFtpSettings[1];
                        ftpPassword = "anonymous@anonymous.net";
                    }
                    else {
                        ftpHostAndPath = setFtpSettings[0];
                        ftpUser = setFtpSettings[1];
                        ftpPassword = setFtpSettings[2];
                    }
                    // The host is the text before the first '/'. For "ftphost/cam/a.jpg" the host
                    // is "ftphost" and the path is "cam/a.jpg". Text with no '/' gives IndexOf -1,
                    // and Substring throws, which ends in the general catch.
                    ftpHost = ftpHostAndPath.Substring(0, ftpHostAndPath.IndexOf('/', 0));
                    ftpHost = ftpHost.Trim(new Char[] { '/' });
                    ftpRemotePath = ftpHostAndPath.Substring(ftpHostAndPath.IndexOf('/', 0));
                    ftpRemotePath = ftpRemotePath.Trim(new Char[] { '/' });
                    FtpClient client = new FtpClient(ftpHost, ftpUser, ftpPassword);
                    client.Login();
                    client.BinaryMode = true;
                    // Every download of this feed reuses its own temporary file in the install
                    // directory. It is read back into an Image and then deleted, and a failed
                    // delete is ignored.
                    client.Download(ftpRemotePath,getPaths.installedDirectory+"ftpTempPicture"+indexChannel_Picture+"_"+indexFeed_Picture);
                    client.Close();
                    // The file is opened only after the client has closed, so the download is
                    // complete before it is read.
                    FileStream ftpFileStream = new FileStream(getPaths.installedDirectory + "ftpTempPicture"+indexChannel_Picture+"_"+indexFeed_Picture, FileMode.Open);
                    try {
                        tempImage = Image.FromStream(ftpFileStream);
                    }
                    finally {
                        ftpFileStream.Close();
                    }
                    try {
                        File.Delete(getPaths.installedDirectory + "ftpTempPicture"+indexChannel_Picture+"_"+indexFeed_Picture);
                    }
                    catch { }
                }

                // libgdiplus reads a picture that gives no resolution at 0 dpi, where GDI+ reads
                // 96, and ResizeNewImage's SetResolution refuses 0.
                if (tempImage.HorizontalResolution == 0) {
                    ((Bitmap)tempImage).SetResolution(96, 96);
                }
                // The pictures and the controls belong to the window's thread, where the size
                // boxes rescale the pictures too: the download is handed there, in order with the
                // marker changes below, and the AVI gets its own copy of it.
                Bitmap bm = radioButtonSaveInAviYes.Checked ? (Bitmap)tempImage.Clone() : null;
                // Post returns at once, so the worker goes on to the AVI step while this display
                // update may still be pending.
                this.PostToWindowThread(delegate {
                    try {
                        // The previous full-size picture is disposed before it is replaced, so
                        // only one is ever held.
                        if (scaleImage != null) {
                            scaleImage.Dispose();
                            scaleImage = null;
                        }
                        scaleImage = (Image)tempImage.Clone();
                        // Also writes the full picture to the WebServer folder, named after the
                        // URL text past its last '/', with '/' and '.' trimmed from both ends;
                        // ".../cam/shot.jpg" gives "shot.jpg". If the text has no '/', LastIndexOf
                        // gives -1, Remove throws, and the catch below shows the marker.
                        scaleImage.Save(getPaths.installedDirectory + "WebServer" + Path.DirectorySeparatorChar + ((this.textBoxUrl.Text.Remove(0, this.textBoxUrl.Text.LastIndexOf("/"))).Trim('/','.')));
                        buttonPictureBoxOriginalSize.Text = "Original Size - " + tempImage.Width + "x" + tempImage.Height;
                        // A download that already matches the box is shown without resampling.
                        // Either branch leaves pictureBox.Image and imageSave as two separate
                        // copies.
                        if(tempImage.Width==pictureBox.Width && tempImage.Height == pictureBox.Height) {
                            if(pictureBox.Image!=null) {
                                pictureBox.Image.Dispose();
                                pictureBox.Image=null;
                            }
                            pictureBox.Image = (Image)tempImage.Clone();
                            if(imageSave!=null) {
                                imageSave.Dispose();
                                imageSave = null;
                            }
                            imageSave = (Bitmap)tempImage.Clone();
                            // The download is disposed here, on the window thread. The worker
                            // touches it only before posting, and the AVI uses the bm clone
                            // instead.
                            tempImage.Dispose();
                        }
                        else {
                            ResizeNewImage(tempImage);
                            tempImage.Dispose();
                            tempImage = null;
                        }

                        // Saving runs after imageSave has been replaced, so the file holds this
                        // download.
                        if (comboBoxSaveInPictures.Text.CompareTo("No") != 0) {
                            SaveNewImage();
                        }
                        // After the picture is shown and saved the marker is hidden and the
                        // tooltips describe the last good picture; an AVI failure below shows the
                        // marker again.
                        labelError.BackColor=this.BackColor;
                        labelError.Visible=false;
                        toolTip.SetToolTip(labelError, "This is the Last Successful Update of Picture for the Moment");
                        toolTip.SetToolTip(pictureBox, "This is the Last Successful Update of Picture for the Moment");
                    }
                    catch(Exception e) {
                        // These are the same colours the worker's IOException and general catches
                        // use, so a failure shows the same colour here or there.
                        labelError.BackColor = e is IOException ? Color.DeepSkyBlue : Color.LightGoldenrodYellow;
                        labelError.Visible = true;
                        toolTip.SetToolTip(labelError, "Error: " + e.Message);
                        toolTip.SetToolTip(pictureBox, "Error: " + e.Message);
                    }
                });
                // The AVI step runs on the worker and reads the control values directly.
                if (radioButtonSaveInAviYes.Checked) {
                    try {
                        // Keeps the feed from being unticked while the AVI file is being written;
                        // the final post after the catches enables it again.
                        this.PostToWindowThread(delegate { this.checkBoxEnableDisable.Enabled = false; });
                        string aviPath = "";
                        string aviFileStat = "";
                        try {
                            // Rolls the file over once it passes the size box value in MB ×
                            // 1,000,000 bytes; the default of 50 gives 50,000,000. The full file
                            // is renamed with a "day-month-year_hour-minute-second_" UTC prefix,
                            // and a new file starts under the plain title.
                            FileInfo aviFileInfo = new FileInfo(this.saveInAviPath + textBoxTitle.Text + ".avi");
                            if (aviFileInfo.Exists && aviFileInfo.Length > this.numericUpDownSizeOfAvi.Value * 1000000) {
                                aviFileInfo.MoveTo(this.saveInAviPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + this.textBoxTitle.Text + ".avi");
                            }
                            aviPath = this.saveInAviPath + this.textBoxTitle.Text + ".avi";
                        }
                        catch {
                            aviPath = this.saveInAviPath + this.textBoxTitle.Text + ".avi";
                        }
                        // Set before writing, so that unticking the box can wait on the temporary
                        // file.
                        currentOpenedAviFile = aviPath;//It was close after creating avifile but then we use it in timer method
                        // The compressor choice is matched by text, ignoring case. "1.No" writes
                        // the frame at picture-box size and frame rate without compression.
                        if (String.Compare(this.comboBoxCompressor.Text, "1.No", true) == 0) {
                            aw = new AviWork(aviPath, ref bm, pictureBox.Width, pictureBox.Height, (int)numericUpDownFrameRate.Value, false, false);
                        }
                        else if (String.Compare(this.comboBoxCompressor.Text, "2.Previous", true) == 0) {
                            // "2.Previous" reuses stored options. If none have been chosen yet, it
                            // fills them first, the same way "3" does.
                            if(isVideoCompressorSelected) {
                                aw = new AviWork(aviPath, ref bm, pictureBox.Width, pictureBox.Height, (int)numericUpDownFrameRate.Value, true, false, ref selectVideoCompressorFromDialog);
                            }
                            else {
                                selectVideoCompressorFromDialog = default(AviInstruments.AVICOMPRESSOPTIONS);
                                // This constructor fills the options struct through its ref
                                // parameter; the object it returns is replaced on the next line.
                                aw = new AviWork(ref selectVideoCompressorFromDialog);
                                aw = new AviWork(aviPath, ref bm, pictureBox.Width, pictureBox.Height, (int)numericUpDownFrameRate.Value, true, false, ref selectVideoCompressorFromDialog);
                                isVideoCompressorSelected = true;
                            }
                        }
                        else {
                            selectVideoCompressorFromDialog = default(AviInstruments.AVICOMPRESSOPTIONS);
                            aw = new AviWork(ref selectVideoCompressorFromDialog);
                            aw = new AviWork(aviPath, ref bm, pictureBox.Width, pictureBox.Height, (int)numericUpDownFrameRate.Value, true, false, ref selectVideoCompressorFromDialog);
                            isVideoCompressorSelected = true;
                            // After one choice the combo moves to "2.Previous", so later frames
                            // reuse the options instead of asking again.
                            this.PostToWindowThread(delegate { comboBoxCompressor.Text = "2.Previous"; });
                        }
                        // This overload writes a description of the AVI file into aviFileStat, which
                        // is then appended to the compressor and size tooltips.
                        aw = new AviWork(aviPath, ref aviFileStat);
                        this.PostToWindowThread(delegate {
                            toolTip.SetToolTip(labelCompressor,"Choose to Use Video Compressor for Current Avi File to Keep More HDD Place\nAvi File Info:\n" + aviFileStat);
                            toolTip.SetToolTip(comboBoxCompressor,"Choose to Use Video Compressor for Current Avi File to Keep More HDD Place\nAvi File Info:\n" + aviFileStat);
                            toolTip.SetToolTip(labelSizeOfAvi,"Set Size of Each Avi File in Mega Bytes\nAvi File Info:\n"+aviFileStat);
                            toolTip.SetToolTip(numericUpDownSizeOfAvi, "Set Size of Each Avi File in Mega Bytes\nAvi File Info:\n" + aviFileStat);
                        });
                        // Cleared only on success. After a failure the path stays set, so the
                        // catch can find its temporary file.
                        currentOpenedAviFile = "";
                        this.PostToWindowThread(delegate { this.checkBoxEnableDisable.Enabled = true; });
                    }
                    catch (Exception exAvi) {
                        // Removes any temporary AVI files left by the failed write, clearing their
                        // attributes first; failures to delete are ignored.
                        try {
                            File.SetAttributes(currentOpenedAviFile + "_Temp.avi", FileAttributes.Normal);
                            File.Delete(currentOpenedAviFile + "_Temp.avi");
                        }
                        catch { }
                        try {
                            File.SetAttributes("c:\\_temp_123454321ff43211.avi", FileAttributes.Normal);
                            File.Delete("c:\\_temp_123454321ff43211.avi");
                        }
                        catch { }
                        // Magenta marks an AVI failure, apart from the download and display
                        // colours.
                        this.PostToWindowThread(delegate {
                            labelError.BackColor = Color.Magenta;
                            labelError.Visible = true;
                            toolTip.SetToolTip(labelError, "Error: " + exAvi.Message);
                            toolTip.SetToolTip(pictureBox, "Error: " + exAvi.Message);
                        });
                    }
                }
            }
            catch (System.Net.WebException exWeb) {
                // Each WebException status gets its own colour, except ConnectFailure and
                // SecureChannelFailure, which share blue. Statuses not listed get YellowGreen.
                this.PostToWindowThread(delegate {
                    switch(exWeb.Status) {
                    case WebExceptionStatus.ConnectFailure:
                        labelError.BackColor = Color.Blue;
                        break;
                    case WebExceptionStatus.ConnectionClosed:
                        labelError.BackColor = Color.Pink;
                        break;
                    case WebExceptionStatus.KeepAliveFailure:
                        labelError.BackColor = Color.Purple;
                        break;
                    case WebExceptionStatus.MessageLengthLimitExceeded:
                        labelError.BackColor = Color.Orange;
                        break;
                    case WebExceptionStatus.NameResolutionFailure:
                        labelError.BackColor = Color.Red;
                        break;
                    case WebExceptionStatus.Pending:
                        labelError.BackColor = Color.Violet;
                        break;
                    case WebExceptionStatus.PipelineFailure:
                        labelError.BackColor = Color.Yellow;
                        break;
                    case WebExceptionStatus.ProtocolError:
                        labelError.BackColor = Color.Gold;
                        break;
                    case WebExceptionStatus.ProxyNameResolutionFailure:
                        labelError.BackColor = Color.Cyan;
                        break;
                    case WebExceptionStatus.ReceiveFailure:
                        labelError.BackColor = Color.Coral;
                        break;
                    case WebExceptionStatus.RequestCanceled:
                        labelError.BackColor = Color.Brown;
                        break;
                    case WebExceptionStatus.SecureChannelFailure:
                        labelError.BackColor = Color.Blue;
                        break;
                    case WebExceptionStatus.SendFailure:
                        labelError.BackColor = Color.Bisque;
                        break;
                    case WebExceptionStatus.ServerProtocolViolation:
                        labelError.BackColor = Color.Aqua;
                        break;
                    case WebExceptionStatus.Success:
                        labelError.BackColor = this.BackColor;
                        break;
                    case WebExceptionStatus.Timeout:
                        labelError.BackColor=Color.Plum;
                        break;
                    case WebExceptionStatus.TrustFailure:
                        labelError.BackColor=Color.Salmon;
                        break;
                    case WebExceptionStatus.UnknownError:
                        labelError.BackColor=Color.Tan;
                        break;
                    default:
                        labelError.BackColor=Color.YellowGreen;
                        break;
                    }

                    labelError.Visible=true;
                    // The marker's tooltip names the status, and the picture's tooltip gives the
                    // full message.
                    toolTip.SetToolTip(labelError, "Error: " + exWeb.Status);
                    toolTip.SetToolTip(pictureBox, "Error: " + exWeb.Message);
                });
            }
            catch (System.IO.IOException exStream) {
                // IOException uses the same DeepSkyBlue as the display step's catch.
                this.PostToWindowThread(delegate {
                    labelError.BackColor = Color.DeepSkyBlue;
                    labelError.Visible = true;
                    toolTip.SetToolTip(labelError, "Error: " + exStream.Message);
                    toolTip.SetToolTip(pictureBox, "Error: " + exStream.Message);
                });
            }
            catch(Exception e) {
                this.PostToWindowThread(delegate {
                    labelError.BackColor = Color.LightGoldenrodYellow;
                    labelError.Visible = true;
                    toolTip.SetToolTip(labelError, "Error: " + e.Message);
                    toolTip.SetToolTip(pictureBox, "Error: " + e.Message);
                });
            }
            // Runs after every outcome, so the box disabled for an AVI write is enabled again even
            // when the write failed.
            this.PostToWindowThread(delegate { this.checkBoxEnableDisable.Enabled = true; });
            // Clearing the field lets the next tick start a worker; the disable handler reads it
            // only once because this line can run at any time.
            this.threadSecond = null;
            GC.Collect();
        }

        // The pictures, the boxes and the marker belong to the window's thread, the one that made
        // this feed: the worker posts its work there, in order, even while this feed's tab has no
        // window yet.
        private void PostToWindowThread(MethodInvoker work) {
            // Posted delegates read their captured variables, such as tempImage and the
            // exceptions, when they run on the window thread, not when they are posted.
            this.windowThread.Post(delegate { work(); } , null);
        }

        /// <summary>
        /// Draws the source into a 24-bit bitmap of the picture-box size with bicubic sampling,
        /// without keeping the aspect ratio: 640x480 into 100x80 is stretched from 4:3 to 5:4. A
        /// zero width or height, which the size boxes allow, makes the Bitmap constructor throw.
        /// That failure, like any other here, is swallowed and the previous picture stays.
        /// </summary>
        private void ResizeNewImage(Image newBmp) {
            try {
                Bitmap resizeBitmap = new Bitmap(pictureBox.Width, pictureBox.Height, PixelFormat.Format24bppRgb);
                // Copies the source dpi into the new bitmap; the worker has already replaced a 0
                // dpi with 96.
                resizeBitmap.SetResolution(newBmp.HorizontalResolution, newBmp.VerticalResolution);
                Graphics resizeGraph = Graphics.FromImage(resizeBitmap);
                resizeGraph.InterpolationMode = InterpolationMode.HighQualityBicubic;
                resizeGraph.DrawImage(newBmp, new Rectangle(0, 0, pictureBox.Width, pictureBox.Height), new Rectangle(0, 0, newBmp.Width, newBmp.Height), GraphicsUnit.Pixel);
                resizeGraph.Dispose();
                if (pictureBox.Image != null) {
                    pictureBox.Image.Dispose();
                    pictureBox.Image = null;
                }
                // The box and imageSave each get their own clone, and the working bitmap is
                // disposed.
                pictureBox.Image = (Image)resizeBitmap.Clone();
                if (imageSave != null) {
                    imageSave.Dispose();
                    imageSave = null;
                }
                imageSave = (Bitmap)resizeBitmap.Clone();
                resizeBitmap.Dispose();
                GC.Collect();
            }
            catch {}
        }

        /// <summary>
        /// Saves imageSave as a thumbnail at the size box values, in the format of the selected
        /// combo index. Index 0 ("No") or nothing selected (-1) shows a message instead. File names
        /// go down to the second, so two saves with one title in the same second overwrite each
        /// other.
        /// </summary>
        private void SaveNewImage() {
            // libgdiplus opens the file itself, past MONO_IOMAP: the folder gets this system's
            // separators.
            string saveInPicturesPath = this.saveInPicturesPath.Replace('\\', Path.DirectorySeparatorChar);
            if(imageSave != null) {
                // The size boxes and the picture box hold the same values, so this thumbnail
                // normally keeps imageSave's size.
                Image saveThumbImage = imageSave.GetThumbnailImage((int)numericUpDownWidth.Value, (int)numericUpDownHeight.Value, null, new System.IntPtr());
                switch(comboBoxSaveInPictures.SelectedIndex) {
                case 1:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".bmp", ImageFormat.Bmp);
                    break;
                case 2:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".emf", ImageFormat.Emf);
                    break;
                case 3:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".exif", ImageFormat.Exif);
                    break;
                case 4:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".gif", ImageFormat.Gif);
                    break;
                case 5:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".ico", ImageFormat.Icon);
                    break;
                case 6:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".jpg", ImageFormat.Jpeg);
                    break;
                case 7:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".png", ImageFormat.Png);
                    break;
                case 8:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".tiff", ImageFormat.Tiff);
                    break;
                case 9:
                    saveThumbImage.Save(saveInPicturesPath + DateTime.UtcNow.ToString("dd-MM-yyyy_H-mm-ss_") + textBoxTitle.Text + ".wmf", ImageFormat.Wmf);
                    break;
                default:
                    MessageBox.Show(comboBoxSaveInPictures.Text + "- Please, select some of avaliable image formats to save a picture in hard disk");
                    break;
                }
                saveThumbImage.Dispose();
            }
            GC.Collect();
        }

        /// <summary>
        /// Parses the caption set by the worker: "Original Size - 640x480" splits on '-' into "
        /// 640x480", then on 'x' into " 640" and "480", and int.Parse allows the spaces. Before any
        /// download the caption has no '-', so indexing fails and 100x80 is used. A size above the
        /// 10000 box maximum makes Value throw, and the default is used too.
        /// </summary>
        private void buttonPictureBoxOriginalSize_Click(object sender, EventArgs e) {
            string[] captionParts = this.buttonPictureBoxOriginalSize.Text.Split(new char[] { '-' });
            string[] originalSize = captionParts.Length > 1 ? captionParts[1].Split(new char[] { 'x' }) : new string[0];
            try {
                this.numericUpDownWidth.Value = pictureBox.Width = int.Parse(originalSize[0]);
            }
            catch {
                this.numericUpDownWidth.Value = pictureBox.Width = 100;
            }
            try {
                this.numericUpDownHeight.Value = pictureBox.Height = int.Parse(originalSize[1]);
            }
            catch {
                this.numericUpDownHeight.Value = pictureBox.Height = 80;
            }
            // Setting a box to the value it already has raises no ValueChanged, so the height
            // handler is called directly to rescale and lay out with both values.
            numericUpDownHeight_ValueChanged(sender, e);
        }

        /// <summary>
        /// Applies both box values, not just the one that changed, so the picture always matches
        /// both boxes. It then rescales from the full-size download and saves again if saving is
        /// on.
        /// </summary>
        private void numericUpDownWidth_ValueChanged(object sender, System.EventArgs e) {
            pictureBox.Width = (int)this.numericUpDownWidth.Value;
            pictureBox.Height = (int)this.numericUpDownHeight.Value;
            if(scaleImage != null) {
                ResizeNewImage(scaleImage);
                if (comboBoxSaveInPictures.Text.CompareTo("No") != 0) {
                    SaveNewImage();
                }
            }
            CalculateCorrectHeightOfFeedWhenResizePictureBox();
        }

        /// <summary>
        /// Does the same as the width handler, so either box gives the same result.
        /// </summary>
        private void numericUpDownHeight_ValueChanged(object sender, System.EventArgs e) {
            pictureBox.Width = (int)this.numericUpDownWidth.Value;
            pictureBox.Height = (int)this.numericUpDownHeight.Value;
            if(scaleImage != null) {
                ResizeNewImage(scaleImage);
                if (comboBoxSaveInPictures.Text.CompareTo("No") != 0) {
                    SaveNewImage();
                }
            }
            CalculateCorrectHeightOfFeedWhenResizePictureBox();
        }

        /// <summary>
        /// A new interval takes effect on a running timer; while the feed is disabled it is read
        /// when the timer is created.
        /// </summary>
        private void numericUpDownRefresh_ValueChanged(object sender, System.EventArgs e) {
            if (timerRefresh != null)
                timerRefresh.Interval = (int)numericUpDownRefresh.Value * 1000;
        }

        /// <summary>
        /// Normalises the folder to one trailing backslash before showing the dialog, and appends
        /// one to any folder chosen. SaveNewImage turns the backslashes into this system's
        /// separator.
        /// </summary>
        private void buttonSaveInPicturesPath_Click(object sender, EventArgs e) {
            this.saveInPicturesPath = saveInPicturesPath.TrimEnd(new char[]{'\\'});
            this.saveInPicturesPath += '\\';
            this.folderBrowserDialogPictures.SelectedPath = saveInPicturesPath;
            DialogResult result = folderBrowserDialogPictures.ShowDialog();
            if(result == DialogResult.OK) {
                saveInPicturesPath = folderBrowserDialogPictures.SelectedPath + "\\";
            }
        }

        /// <summary>
        /// The two radio buttons share one group, so this handler also runs when "No" is picked.
        /// The compressor combo is only ever disabled here; nothing in this handler enables it
        /// again.
        /// </summary>
        private void radioButtonSaveInAviYes_CheckedChanged(object sender, System.EventArgs e) {
            if(radioButtonSaveInAviYes.Checked) {
                labelFrameRate.Enabled = true;
                numericUpDownFrameRate.Enabled = true;
                labelCompressor.Enabled = true;
                labelSizeOfAvi.Enabled = true;
                numericUpDownSizeOfAvi.Enabled = true;
            }
            else {
                labelFrameRate.Enabled = false;
                numericUpDownFrameRate.Enabled = false;
                labelCompressor.Enabled = false;
                comboBoxCompressor.Enabled = false;
                labelSizeOfAvi.Enabled = false;
                numericUpDownSizeOfAvi.Enabled = false;
            }
        }

        /// <summary>
        /// Does the same as the pictures path button; this folder is used as it is, without
        /// changing its separators.
        /// </summary>
        private void buttonSaveInAviPath_Click(object sender, EventArgs e) {
            this.saveInAviPath = saveInAviPath.TrimEnd(new char[] { '\\' });
            this.saveInAviPath += '\\';
            this.folderBrowserDialogAvi.SelectedPath = saveInAviPath;
            DialogResult result = folderBrowserDialogAvi.ShowDialog();
            if (result == DialogResult.OK) {
                saveInAviPath = folderBrowserDialogAvi.SelectedPath + "\\";
            }

        }
    }
}
