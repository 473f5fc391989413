/*
 * Builds the tab page for publishing files. It creates a Feed_PublishFiles control and copies the
 * saved ChannelPublishFiles settings from the XmlSerialization object into the control's text
 * boxes, combo box, numeric fields and check boxes. It then loads the saved file items into the
 * control's normal list view. A value that fails to convert, or that a control rejects, is
 * replaced by a fixed default instead of stopping construction. If any saved item is dropped while
 * loading, the settings Items array is rebuilt from the list view so that the two match.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Drawing;
using System.ComponentModel;
using ChannelsAndFeeds;

namespace ChannelsAndFeeds
{
    public class Channel_PublishFiles : TabPage
    {
        public Feed_PublishFiles feed_PublishFiles;
        private System.ComponentModel.IContainer components = null;

        public Channel_PublishFiles(ref XmlSerialization xmlSerialization)
        {
            InitializeComponent();
            // Layout stays suspended while the child control is created and filled, and is resumed
            // at the end of the constructor.
            this.SuspendLayout();

            FeedPublishFiles feedPublishFiles = xmlSerialization.xmlSettings.ChannelPublishFiles.FeedPublishFiles;

            this.feed_PublishFiles = new Feed_PublishFiles(ref xmlSerialization);
            this.feed_PublishFiles.Anchor = AnchorStyles.Top
                                             | AnchorStyles.Left
                                             | AnchorStyles.Right;

            this.feed_PublishFiles.textBoxEmailAddressNormal.Text = feedPublishFiles.EmailAddressNormal;

            this.feed_PublishFiles.comboBoxPictureFormatsMobile.Text = feedPublishFiles.PictureFormatsMobile;

            try
            {
                // This falls back to 100 if the value does not convert, or if it lies outside the
                // NumericUpDown's Minimum and Maximum, since assigning such a Value also throws.
                this.feed_PublishFiles.numericUpDownQualityLevelMobile.Value = Convert.ToInt32(feedPublishFiles.QualityLevelMobile);
            }
            catch
            {
                this.feed_PublishFiles.numericUpDownQualityLevelMobile.Value = 100;
            }

            try
            {
                this.feed_PublishFiles.numericUpDownWidthMobile.Value = Convert.ToInt32(feedPublishFiles.WidthMobile);
            }
            catch
            {
                this.feed_PublishFiles.numericUpDownWidthMobile.Value = 100;
            }

            try
            {
                // Height uses the same fallback pattern with 80, and width above uses 100.
                this.feed_PublishFiles.numericUpDownHeightMobile.Value = Convert.ToInt32(feedPublishFiles.HeightMobile);
            }
            catch
            {
                this.feed_PublishFiles.numericUpDownHeightMobile.Value = 80;
            }

            this.feed_PublishFiles.textBoxEmailAddressMobile.Text = feedPublishFiles.Email2Sms;

            try
            {
                // A null setting makes ToLower throw, and text other than true or false makes
                // Convert.ToBoolean throw; either way the box is left unchecked.
                this.feed_PublishFiles.checkBoxEnableDisableNormal.Checked
                    = Convert.ToBoolean(feedPublishFiles.EnableDisableNormal.ToLower());
            }
            catch
            {
                this.feed_PublishFiles.checkBoxEnableDisableNormal.Checked = false;
            }

            try
            {
                this.feed_PublishFiles.checkBoxEnableDisableMobile.Checked
                    = Convert.ToBoolean(feedPublishFiles.EnableDisableMobile.ToLower());
            }
            catch
            {
                this.feed_PublishFiles.checkBoxEnableDisableMobile.Checked = false;
            }

            // The mobile check box can be used only while normal publishing is checked; this sets
            // its starting state from the loaded values.
            if (this.feed_PublishFiles.checkBoxEnableDisableNormal.Checked)
            {
                this.feed_PublishFiles.checkBoxEnableDisableMobile.Enabled = true;
            }
            else
            {
                this.feed_PublishFiles.checkBoxEnableDisableMobile.Enabled = false;
            }

            // A null or empty Items array skips loading altogether.
            if (   feedPublishFiles.Items != null
                && feedPublishFiles.Items.Length > 0)
            {
                // source holds the previous item's path so that adjacent repeats can be skipped;
                // indexListViewNormalItems counts only the items actually added and is passed to
                // the feed control with each one.
                bool existsFile = false;
                string source = "";
                int indexListViewNormalItems = 0;

                for (int index = 0; index < feedPublishFiles.Items.Length; index++)
                {
                    try
                    {
                        // Existence is checked on the path as stored, before doubled backslashes
                        // are collapsed. A null Source makes IndexOf throw, which is caught and
                        // treated as a missing file.
                        existsFile = File.Exists(feedPublishFiles.Items[index].Source);

                        // The loop repeats because one Replace pass only halves a run: four
                        // backslashes become two after the first pass and one after the second.
                        while (feedPublishFiles.Items[index].Source.IndexOf(@"\\") != -1)
                        {
                            feedPublishFiles.Items[index].Source = feedPublishFiles.Items[index].Source.Replace(@"\\", @"\");
                        }
                    }
                    catch
                    {
                        existsFile = false;
                    }

                    // The comparison ignores case and looks only at the item just before, so only
                    // adjacent repeats are skipped. For example, A, a, B adds A and B.
                    if (   existsFile
                        && String.Compare(source, feedPublishFiles.Items[index].Source, true) != 0)
                    {
                        this.feed_PublishFiles.listViewNormal_AddNewItemInListViewNormalFromSettingsXml(
                            feedPublishFiles.Items[index].Source,
                            feedPublishFiles.Items[index].Price,
                            feedPublishFiles.Items[index].Description,
                            indexListViewNormalItems);

                        indexListViewNormalItems++;
                    }

                    // This is recorded for every item, whether or not the item was added.
                    source = feedPublishFiles.Items[index].Source;
                }

                // A skipped entry leaves the count short; for example, three saved items with one
                // missing file give two added. The Items array is then replaced with one entry per
                // list view row.
                if (indexListViewNormalItems != feedPublishFiles.Items.Length)
                {
                    feedPublishFiles.Items = new FeedPublishFilesItem[this.feed_PublishFiles.listViewNormal.Items.Count];

                    uint index = 0;

                    foreach (ListViewItem item in this.feed_PublishFiles.listViewNormal.Items)
                    {
                        feedPublishFiles.Items[index] = new FeedPublishFilesItem();

                        // Sub-item columns 7, 1 and 6 are read back as Source, Price and
                        // Description.
                        feedPublishFiles.Items[index].Source = item.SubItems[7].Text;
                        feedPublishFiles.Items[index].Price = item.SubItems[1].Text;
                        feedPublishFiles.Items[index].Description = item.SubItems[6].Text;

                        index++;
                    }
                }
            }
            
            this.Controls.Add(this.feed_PublishFiles);

            // The page takes its width from the feed control it hosts.
            this.Width = this.feed_PublishFiles.Width;

            this.ResumeLayout(false);
        }

        /// <summary>
        /// The components container is disposed only on an explicit dispose, and TabPage then
        /// releases the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ImageIndex selects the tab's icon from the owning TabControl's image list, and Text and
        /// ToolTipText label the tab.
        /// </summary>
        private void InitializeComponent()
        {
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ImageIndex = 4;
            this.Text = "c-p[Files]";
            this.ToolTipText = "Channel Publish[Files]";
        }
    }
}
