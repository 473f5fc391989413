/*
 * Builds the tab page for publishing RSS. It creates a Feed_PublishRss control, passing it the
 * settings together with the RSS, picture, MyRss, publish-files and publish-screen channels. It
 * then fills the control's two email boxes and two enable check boxes from the saved
 * ChannelPublishRss settings. Unlike the picture and files pages, it sets no format, quality or
 * size fields. The mobile check box starts enabled only when normal publishing is checked.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace ChannelsAndFeeds
{
    public class Channel_PublishRss : TabPage
    {
        public Feed_PublishRss feed_PublishRss;
        private System.ComponentModel.Container components = null;

        public Channel_PublishRss(ref XmlSerialization xmlSerialization,
                                    ref Channel_Rss[] channel_Rss,
                                    ref Channel_Picture[] channel_Picture,
                                    ref Channel_MyRss channel_MyRss,
                                    ref Channel_PublishFiles channel_PublishFiles,
                                    ref Channel_PublishScreen channel_PublishScreen)
        {
            InitializeComponent();
            this.SuspendLayout();

            FeedPublishRss feedPublishRss = xmlSerialization.xmlSettings.ChannelPublishRss.FeedPublishRss;

            // The channel references are forwarded to the feed control; this page keeps none of
            // them in its own fields.
            this.feed_PublishRss = new Feed_PublishRss(ref xmlSerialization,
                                                        ref channel_Rss,
                                                        ref channel_Picture,
                                                        ref channel_MyRss,
                                                        ref channel_PublishFiles,
                                                        ref channel_PublishScreen);
            this.feed_PublishRss.Anchor = AnchorStyles.Top
                                             | AnchorStyles.Left
                                             | AnchorStyles.Right;

            this.feed_PublishRss.textBoxEmailAddressNormal.Text = feedPublishRss.EmailAddressNormal;

            this.feed_PublishRss.textBoxEmailAddressMobile.Text = feedPublishRss.Email2Sms;

            try
            {
                // The value is lowercased before Convert.ToBoolean. A null setting throws at
                // ToLower and, like text that does not parse, leaves the box unchecked.
                this.feed_PublishRss.checkBoxEnableDisableNormal.Checked
                    = Convert.ToBoolean(feedPublishRss.EnableDisableNormal.ToLower());
            }
            catch
            {
                this.feed_PublishRss.checkBoxEnableDisableNormal.Checked = false;
            }

            try
            {
                this.feed_PublishRss.checkBoxEnableDisableMobile.Checked
                    = Convert.ToBoolean(feedPublishRss.EnableDisableMobile.ToLower());
            }
            catch
            {
                this.feed_PublishRss.checkBoxEnableDisableMobile.Checked = false;
            }

            // The mobile check box can be toggled only while normal publishing is checked; this
            // sets its starting state from the loaded flag.
            if (this.feed_PublishRss.checkBoxEnableDisableNormal.Checked)
            {
                this.feed_PublishRss.checkBoxEnableDisableMobile.Enabled = true;
            }
            else
            {
                this.feed_PublishRss.checkBoxEnableDisableMobile.Enabled = false;
            }

            this.Controls.Add(this.feed_PublishRss);

            // The page width follows the hosted control's width.
            this.Width = this.feed_PublishRss.Width;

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
        /// ImageIndex 2 picks this tab's icon from the owning TabControl's image list; Text is the
        /// short tab label and ToolTipText the longer one.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ImageIndex = 2;
            this.Text = "c-p[Rss]";
            this.ToolTipText = "Channel Publish[Rss]";
        }
    }
}
