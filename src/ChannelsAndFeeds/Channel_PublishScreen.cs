/*
 * Builds the tab page for the publish-screen channel. It creates a Feed_PublishScreen control and
 * fills its normal and mobile settings from the saved ChannelPublishScreen settings: enable flags,
 * refresh interval, picture formats, sizes, quality and email addresses. Each numeric field has
 * its own fallback for when conversion or the control's range check fails. Both enable flags fall
 * back to unchecked. The mobile check box's Enabled state is set last, from the loaded normal
 * check box.
 */
using System;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing;
using System.ComponentModel;
using ChannelsAndFeeds;

namespace ChannelsAndFeeds
{
    public class Channel_PublishScreen : TabPage
    {
        public Feed_PublishScreen feed_PublishScreen;
        private System.ComponentModel.Container components = null;

        public Channel_PublishScreen(ref XmlSerialization xmlSerialization)
        {
            InitializeComponent();
            this.SuspendLayout();

            FeedPublishScreen feedPublishScreen = xmlSerialization.xmlSettings.ChannelPublishScreen.FeedPublishScreen;

            this.feed_PublishScreen = new Feed_PublishScreen(ref xmlSerialization);
            this.feed_PublishScreen.Anchor = AnchorStyles.Top
                                             | AnchorStyles.Left
                                             | AnchorStyles.Right;

            try
            {
                // Unlike the other publish pages, no ToLower is applied here; any conversion
                // failure leaves the box unchecked.
                this.feed_PublishScreen.checkBoxEnableDisableNormal.Checked
                    = Convert.ToBoolean(feedPublishScreen.EnableDisableNormal);
            }
            catch
            {
                this.feed_PublishScreen.checkBoxEnableDisableNormal.Checked = false;
            }

            try
            {
                // The value is parsed as base 10. Zero is treated as unset and replaced by 60;
                // this includes a null setting, which Convert.ToInt32 turns into 0. For example,
                // "30" gives 30 and "0" gives 60.
                if (Convert.ToInt32(feedPublishScreen.Refresh, 10) != 0)
                {
                    this.feed_PublishScreen.numericUpDownRefresh.Value = Convert.ToInt32(feedPublishScreen.Refresh, 10);
                }
                else
                {
                    this.feed_PublishScreen.numericUpDownRefresh.Value = 60;
                }
            }
            catch
            {
                // Text that is not numeric, or a value outside the control's range, also gives 60.
                this.feed_PublishScreen.numericUpDownRefresh.Value = 60;
            }

            this.feed_PublishScreen.comboBoxPictureFormatsNormal.Text = feedPublishScreen.PictureFormatsNormal;

            try
            {
                // The normal size falls back to 800 by 600, unlike the 100 by 80 mobile size
                // below.
                this.feed_PublishScreen.numericUpDownWidthNormal.Value = Convert.ToInt32(feedPublishScreen.WidthNormal);
            }
            catch
            {
                this.feed_PublishScreen.numericUpDownWidthNormal.Value = 800;
            }

            try
            {
                this.feed_PublishScreen.numericUpDownHeightNormal.Value = Convert.ToInt32(feedPublishScreen.HeightNormal);
            }
            catch
            {
                this.feed_PublishScreen.numericUpDownHeightNormal.Value = 600;
            }

            this.feed_PublishScreen.textBoxEmailAddressNormal.Text = feedPublishScreen.EmailAddressNormal;

            try
            {
                // The mobile flag is parsed the same way as the normal flag above.
                this.feed_PublishScreen.checkBoxEnableDisableMobile.Checked
                    = Convert.ToBoolean(feedPublishScreen.EnableDisableMobile);
            }
            catch
            {
                this.feed_PublishScreen.checkBoxEnableDisableMobile.Checked = false;
            }

            this.feed_PublishScreen.comboBoxPictureFormatsMobile.Text = feedPublishScreen.PictureFormatsMobile;

            try
            {
                // Mobile quality, width and height default to 100, 100 and 80 when conversion or
                // the range check fails.
                this.feed_PublishScreen.numericUpDownQualityLevelMobile.Value = Convert.ToInt32(feedPublishScreen.QualityLevelMobile);
            }
            catch
            {
                this.feed_PublishScreen.numericUpDownQualityLevelMobile.Value = 100;
            }

            try
            {
                this.feed_PublishScreen.numericUpDownWidthMobile.Value = Convert.ToInt32(feedPublishScreen.WidthMobile);
            }
            catch
            {
                this.feed_PublishScreen.numericUpDownWidthMobile.Value = 100;
            }

            try
            {
                this.feed_PublishScreen.numericUpDownHeightMobile.Value = Convert.ToInt32(feedPublishScreen.HeightMobile);
            }
            catch
            {
                this.feed_PublishScreen.numericUpDownHeightMobile.Value = 80;
            }

            this.feed_PublishScreen.textBoxEmailAddressMobile.Text = feedPublishScreen.Email2Sms;

            // This runs after both flags are loaded, so the mobile box's Enabled state reflects
            // the loaded normal value.
            if (this.feed_PublishScreen.checkBoxEnableDisableNormal.Checked)
            {
                this.feed_PublishScreen.checkBoxEnableDisableMobile.Enabled = true;
            }
            else
            {
                this.feed_PublishScreen.checkBoxEnableDisableMobile.Enabled = false;
            }

            this.Controls.Add(this.feed_PublishScreen);

            // The page width follows the feed control.
            this.Width = this.feed_PublishScreen.Width;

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
        /// ImageIndex 5 selects the tab's icon from the owning TabControl's image list; Text and
        /// ToolTipText label the tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ImageIndex = 5;
            this.Text = "c-p[Screen]";
            this.ToolTipText = "Channel Publish[Screen]";
        }
    }
}
