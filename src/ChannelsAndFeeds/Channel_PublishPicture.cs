/*
 * Builds the tab page for publishing pictures. It creates a Feed_PublishPicture control, handing
 * it the settings and the picture channels, and fills that control's email, format, quality, size
 * and enable fields from the saved ChannelPublishPicture settings. A value that cannot be
 * converted, or that a numeric field rejects, falls back to a fixed default. The mobile check box
 * is enabled only while normal publishing is checked. The finished control is added to the page,
 * and the page takes its width.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ChannelsAndFeeds
{
    public class Channel_PublishPicture : TabPage
    {
        public Feed_PublishPicture feed_PublishPicture;
        private System.ComponentModel.Container components = null;

        public Channel_PublishPicture(ref XmlSerialization xmlSerialization, ref Channel_Picture[] channel_Picture, uint countOfChannel_Picture)
        {
            InitializeComponent();
            this.SuspendLayout();

            FeedPublishPicture feedPublishPicture = xmlSerialization.xmlSettings.ChannelPublishPicture.FeedPublishPicture;

            // channel_Picture and countOfChannel_Picture are passed on unchanged; this class does
            // not read them itself.
            this.feed_PublishPicture = new Feed_PublishPicture(ref xmlSerialization, ref channel_Picture, countOfChannel_Picture);
            this.feed_PublishPicture.Anchor = AnchorStyles.Top
                                             | AnchorStyles.Left
                                             | AnchorStyles.Right;

            this.feed_PublishPicture.textBoxEmailAddressNormal.Text = feedPublishPicture.EmailAddressNormal;

            this.feed_PublishPicture.comboBoxPictureFormatsMobile.Text = feedPublishPicture.PictureFormatsMobile;

            try
            {
                // Defaults of 100 for quality, 100 for width and 80 for height are used when a
                // saved value does not convert or lies outside the control's Minimum and Maximum.
                this.feed_PublishPicture.numericUpDownQualityLevelMobile.Value = Convert.ToInt32(feedPublishPicture.QualityLevelMobile);
            }
            catch
            {
                this.feed_PublishPicture.numericUpDownQualityLevelMobile.Value = 100;
            }

            try
            {
                this.feed_PublishPicture.numericUpDownWidthMobile.Value = Convert.ToInt32(feedPublishPicture.WidthMobile);
            }
            catch
            {
                this.feed_PublishPicture.numericUpDownWidthMobile.Value = 100;
            }

            try
            {
                this.feed_PublishPicture.numericUpDownHeightMobile.Value = Convert.ToInt32(feedPublishPicture.HeightMobile);
            }
            catch
            {
                this.feed_PublishPicture.numericUpDownHeightMobile.Value = 80;
            }

            this.feed_PublishPicture.textBoxEmailAddressMobile.Text = feedPublishPicture.Email2Sms;

            try
            {
                // A null value throws at ToLower, and any text other than true or false throws in
                // Convert.ToBoolean; either leaves the box unchecked.
                this.feed_PublishPicture.checkBoxEnableDisableNormal.Checked
                    = Convert.ToBoolean(feedPublishPicture.EnableDisableNormal.ToLower());
            }
            catch
            {
                this.feed_PublishPicture.checkBoxEnableDisableNormal.Checked = false;
            }

            try
            {
                this.feed_PublishPicture.checkBoxEnableDisableMobile.Checked
                    = Convert.ToBoolean(feedPublishPicture.EnableDisableMobile.ToLower());
            }
            catch
            {
                this.feed_PublishPicture.checkBoxEnableDisableMobile.Checked = false;
            }

            // The mobile check box is usable only when normal publishing is checked, matching the
            // loaded state.
            if (this.feed_PublishPicture.checkBoxEnableDisableNormal.Checked)
            {
                this.feed_PublishPicture.checkBoxEnableDisableMobile.Enabled = true;
            }
            else
            {
                this.feed_PublishPicture.checkBoxEnableDisableMobile.Enabled = false;
            }

            this.Controls.Add(this.feed_PublishPicture);

            // The page width is matched to the hosted control.
            this.Width = this.feed_PublishPicture.Width;

            this.ResumeLayout(false);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ImageIndex 3 selects this tab's icon from the owning TabControl's image list; Text is
        /// the short tab label and ToolTipText the longer one.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ImageIndex = 3;
            this.Text = "c-p[Picture]";
            this.ToolTipText = "Channel Publish[Picture]";
        }
    }
}
