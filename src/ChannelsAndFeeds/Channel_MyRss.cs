using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ChannelsAndFeeds
{
    public class Channel_MyRss : TabPage
    {

        public Feed_MyRss feed_MyRss;

        private System.ComponentModel.IContainer components = null;

        public Channel_MyRss(ref XmlSerialization xmlSerialization)
        {
            InitializeComponent();

            this.SuspendLayout();

            // The tab reflects the stored settings once, at construction. Later changes to
            // xmlSerialization are not shown here.
            FeedMyRss feedMyRss = xmlSerialization.xmlSettings.ChannelMyRss.FeedMyRss;

            //feed_MyRss
            this.feed_MyRss = new Feed_MyRss(ref xmlSerialization);
            this.feed_MyRss.Anchor =
                (AnchorStyles.Top |
                 AnchorStyles.Left |
                 AnchorStyles.Right);

            //Checkbox EnableDisable
            try
            {

                // A missing or non-boolean value throws here and falls back to unchecked.
                this.feed_MyRss.checkBoxEnableDisable.Checked =
                            Convert.ToBoolean(feedMyRss.EnableDisable.ToLower());
            }
            catch
            {
                this.feed_MyRss.checkBoxEnableDisable.Checked = false;
            }

            //Checkbox ExpandAll
            try
            {

                this.feed_MyRss.checkBoxExpandAll.Checked =
                            Convert.ToBoolean(feedMyRss.ExpandAll.ToLower());
            }
            catch
            {
                this.feed_MyRss.checkBoxExpandAll.Checked = false;
            }

            //treeView
            int countChannel = 1;
            foreach (ChannelItemMyRss channelItemMyRss in feedMyRss.Items)
            {
                this.feed_MyRss.treeView.Nodes.Add(
                    new TreeNode("Channel #" + countChannel));

                // Every channel node first gets five field nodes at indexes 0-4: Title, Link,
                // Description, Category and LastBuildDate. Item nodes follow them.
                this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                     new TreeNode(
                         "Title",
                         new TreeNode[] { 
                            new TreeNode(channelItemMyRss.Title)}));

                this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                     new TreeNode(
                         "Link",
                         new TreeNode[] { 
                            new TreeNode(channelItemMyRss.Link)}));

                this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                     new TreeNode(
                         "Description",
                         new TreeNode[] { 
                            new TreeNode(channelItemMyRss.Description)}));

                this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                     new TreeNode(
                         "Category",
                         new TreeNode[] { 
                            new TreeNode(channelItemMyRss.Category)}));

                this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                     new TreeNode(
                         "LastBuildDate",
                         new TreeNode[] { 
                            new TreeNode(channelItemMyRss.LastBuildDate)}));

                int countFeed = 1;
                foreach (FeedItemMyRss feedItemMyRss in channelItemMyRss.Items)
                {
                    this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes.Add(
                        new TreeNode("Item #" + countFeed));

                    // Item k sits at index 4 + k, right after the five channel field nodes. Adding
                    // a channel field above would shift this index.
                    this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes[4 + countFeed].Nodes.Add(
                     new TreeNode(
                         "Title",
                         new TreeNode[] { 
                            new TreeNode(feedItemMyRss.Title)}));

                    this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes[4 + countFeed].Nodes.Add(
                     new TreeNode(
                         "Link",
                         new TreeNode[] { 
                            new TreeNode(feedItemMyRss.Link)}));
                    
                    this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes[4 + countFeed].Nodes.Add(
                     new TreeNode(
                         "Description",
                         new TreeNode[] { 
                            new TreeNode(feedItemMyRss.Description)}));

                    this.feed_MyRss.treeView.Nodes[countChannel - 1].Nodes[4 + countFeed].Nodes.Add(
                     new TreeNode(
                         "PubDate",
                         new TreeNode[] { 
                            new TreeNode(feedItemMyRss.PubDate)}));
                    countFeed++;
                }
                countChannel++;
            }

            // Added after the tree is filled, while layout is still suspended, so the tab lays out
            // once.
            this.Controls.Add(this.feed_MyRss);
            
            //this
            this.Width = this.feed_MyRss.Width;

            this.ResumeLayout(false);

        }

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// ImageIndex 6 refers to the image list of the owning TabControl, so the icon depends on
        /// that list.
        /// </summary>
        private void InitializeComponent()
        {
            //this
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ImageIndex = 6;
            this.Text = "c[MyRss]";
            this.ToolTipText = "Channel[MyRss]";
        }

        #endregion
    }
}
