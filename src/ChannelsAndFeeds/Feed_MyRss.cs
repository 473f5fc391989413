/*
 * A WinForms panel for building RSS 2.0 channels as a tree and writing them into the shared
 * settings object. Each root node is a "Channel #n" holding five field nodes (Title, Link,
 * Description, Category, LastBuildDate) followed by "Item #n" nodes, and each item holds four
 * field nodes (Title, Link, Description, PubDate); every field node has one child whose text is
 * the value. The add buttons append nodes in this shape, the Delete key removes a channel or item
 * and renumbers what remains, and label edits on nodes with children are reverted. The save button
 * reads the tree by position into xmlSerialize.xmlSettings and then calls SaveSettingsFromValues.
 */
using System;
using System.IO;
using System.Drawing;
using System.Net;
using System.ComponentModel;
using System.Windows.Forms;

namespace ChannelsAndFeeds
{
	public class Feed_MyRss : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Reference handed in by the caller; the save handler writes into its xmlSettings and
		/// saves through it.
		/// </summary>
		XmlSerialization xmlSerialize;
		FilesAndPaths getPaths;
		/// <summary>
		/// Set once in the constructor from the host name, or to a fixed fallback URL.
		/// </summary>
		public string ipWebServerAddress;
		/// <summary>
		/// Holds a node's text from BeforeLabelEdit so AfterLabelEdit can put it back.
		/// </summary>
		string labelBeforeEdit;
		private System.Windows.Forms.ToolTip toolTip;
		public System.Windows.Forms.CheckBox checkBoxEnableDisable;
		public System.Windows.Forms.TreeView treeView;
		private System.Windows.Forms.GroupBox groupBox;
		public System.Windows.Forms.CheckBox checkBoxExpandAll;
		private System.Windows.Forms.Button buttonAddNewElement;
		private System.Windows.Forms.Button buttonAddNewChannel;
		private System.Windows.Forms.Button buttonSaveNewValuesInSettingsXml;
		private System.Windows.Forms.ImageList imageList;
		private System.ComponentModel.IContainer components;
/*-------------------------------------------------------------------------*/
		public Feed_MyRss(ref XmlSerialization xmlSerialize)
		{
			InitializeComponent();
			try
			{
				// The icon becomes image index 0, which channel nodes use; if loading fails, the
				// list stays empty and construction carries on.
				imageList.Images.Add(new System.Drawing.Icon(this.GetType(), "Feed_PublishMyRss.ico"));
			}
			catch
			{
				// in case of error - do nothing
			}

			this.labelBeforeEdit = "";
			this.xmlSerialize = xmlSerialize;
			this.getPaths = new FilesAndPaths();

			try
			{
				ipWebServerAddress = "http://" + System.Net.Dns.GetHostName() + "/";
			}
			catch
			{
				ipWebServerAddress = "http://TurnOnWebServerToShareFiles/";
			}

			// Makes sure a WebServer folder exists under the install directory, creating it if
			// needed.
			if(!Directory.Exists(getPaths.installedDirectory + "\\WebServer\\"))
			{
				Directory.CreateDirectory(getPaths.installedDirectory + "\\WebServer\\");
			}
		}
/*-------------------------------------------------------------------------*/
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
		#region Component Designer generated code
/*-------------------------------------------------------------------------*/
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.buttonAddNewChannel = new System.Windows.Forms.Button();
			this.checkBoxExpandAll = new System.Windows.Forms.CheckBox();
			this.checkBoxEnableDisable = new System.Windows.Forms.CheckBox();
			this.buttonAddNewElement = new System.Windows.Forms.Button();
			this.treeView = new System.Windows.Forms.TreeView();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			this.groupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.groupBox.Controls.Add(this.buttonAddNewChannel);
			this.groupBox.Controls.Add(this.checkBoxExpandAll);
			this.groupBox.Controls.Add(this.checkBoxEnableDisable);
			this.groupBox.Controls.Add(this.buttonAddNewElement);
			this.groupBox.Controls.Add(this.treeView);
			this.groupBox.Location = new System.Drawing.Point(7, 8);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(152, 560);
			this.groupBox.TabIndex = 0;
			this.groupBox.TabStop = false;
			this.groupBox.Text = "Feed MyRss";
			this.toolTip.SetToolTip(this.groupBox, "Create and publish your own rss 2.0 feeds");
			// 
			// buttonAddNewChannel
			// 
			this.buttonAddNewChannel.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAddNewChannel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddNewChannel.Location = new System.Drawing.Point(12, 70);
			this.buttonAddNewChannel.Name = "buttonAddNewChannel";
			this.buttonAddNewChannel.Size = new System.Drawing.Size(128, 24);
			this.buttonAddNewChannel.TabIndex = 2;
			this.buttonAddNewChannel.Text = "Add New Channel";
			this.toolTip.SetToolTip(this.buttonAddNewChannel, "Add new rss feed");
			this.buttonAddNewChannel.Click += new System.EventHandler(this.buttonAddNewChannel_Click);
			// 
			// checkBoxExpandAll
			// 
			this.checkBoxExpandAll.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxExpandAll.Location = new System.Drawing.Point(45, 99);
			this.checkBoxExpandAll.Name = "checkBoxExpandAll";
			this.checkBoxExpandAll.Size = new System.Drawing.Size(62, 25);
			this.checkBoxExpandAll.TabIndex = 3;
			this.checkBoxExpandAll.Text = "Expand All";
			this.toolTip.SetToolTip(this.checkBoxExpandAll, "Expand all items in all rss feeds");
			this.checkBoxExpandAll.CheckedChanged += new System.EventHandler(this.checkBoxExpandAll_CheckedChanged);
			// 
			// checkBoxEnableDisable
			// 
			this.checkBoxEnableDisable.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.checkBoxEnableDisable.Location = new System.Drawing.Point(12, 17);
			this.checkBoxEnableDisable.Name = "checkBoxEnableDisable";
			this.checkBoxEnableDisable.Size = new System.Drawing.Size(106, 16);
			this.checkBoxEnableDisable.TabIndex = 0;
			this.checkBoxEnableDisable.Text = "Enable / Disable";
			this.toolTip.SetToolTip(this.checkBoxEnableDisable, "Turn on/off rss feeds");
			this.checkBoxEnableDisable.CheckedChanged += new System.EventHandler(this.checkBoxEnableDisable_CheckedChanged);
			// 
			// buttonAddNewElement
			// 
			this.buttonAddNewElement.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonAddNewElement.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonAddNewElement.Location = new System.Drawing.Point(12, 40);
			this.buttonAddNewElement.Name = "buttonAddNewElement";
			this.buttonAddNewElement.Size = new System.Drawing.Size(128, 24);
			this.buttonAddNewElement.TabIndex = 1;
			this.buttonAddNewElement.Text = "Add New Element";
			this.toolTip.SetToolTip(this.buttonAddNewElement, "Add new item to your existing rss feed");
			this.buttonAddNewElement.Click += new System.EventHandler(this.buttonAddNewElement_Click);
			// 
			// treeView
			// 
			this.treeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.treeView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeView.HotTracking = true;
			this.treeView.ImageList = this.imageList;
			this.treeView.Indent = 15;
			this.treeView.LabelEdit = true;
			this.treeView.Location = new System.Drawing.Point(3, 128);
			this.treeView.Name = "treeView";
			this.treeView.Size = new System.Drawing.Size(145, 346);
			this.treeView.TabIndex = 4;
			this.toolTip.SetToolTip(this.treeView, "List of your rss feeds");
			this.treeView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.treeView_KeyDown);
			this.treeView.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_AfterLabelEdit);
			this.treeView.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.treeView_BeforeLabelEdit);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth24Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// buttonSaveNewValuesInSettingsXml
			// 
			this.buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			this.buttonSaveNewValuesInSettingsXml.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(31, 501);
			this.buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			this.buttonSaveNewValuesInSettingsXml.RightToLeft = System.Windows.Forms.RightToLeft.No;
			this.buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			this.buttonSaveNewValuesInSettingsXml.TabIndex = 1;
			this.buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			this.toolTip.SetToolTip(this.buttonSaveNewValuesInSettingsXml, "Save current values in Settings.xml");
			this.buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			// 
			// Feed_MyRss
			// 
			this.Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			this.Controls.Add(this.groupBox);
			this.Name = "Feed_MyRss";
			this.Size = new System.Drawing.Size(166, 576);
			this.groupBox.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion
/*-------------------------------------------------------------------------*/
		public void checkBoxEnableDisable_CheckedChanged(object sender, System.EventArgs e)
		{
			// Enables or disables the editing controls together; the save button and this checkbox
			// are left alone, so the state can still be saved.
			if(checkBoxEnableDisable.Checked == true)
			{
				buttonAddNewElement.Enabled = true;
				buttonAddNewChannel.Enabled = true;
				checkBoxExpandAll.Enabled = true;
				treeView.Enabled = true;
			}
			else
			{
				buttonAddNewElement.Enabled = false;
				buttonAddNewChannel.Enabled = false;
				checkBoxExpandAll.Enabled = false;
				treeView.Enabled = false;
			}
		}
/*-------------------------------------------------------------------------*/
		private void buttonAddNewElement_Click(object sender, System.EventArgs e)
		{
			if(treeView.SelectedNode != null)
			{
				TreeNode selectedTreeViewNode;
				selectedTreeViewNode = treeView.SelectedNode;
				// Climbs from the selection to the nearest "Channel #" node, or to the root if
				// none matches. Selecting the empty value under an item's Title climbs Title, then
				// Item, then Channel.
				while(true)
				{
					if(selectedTreeViewNode.Text.StartsWith("Channel #"))
						break;
					if(null == selectedTreeViewNode.Parent)
						break;
					selectedTreeViewNode = selectedTreeViewNode.Parent;
				}

				// count current Items in Channel
				int numberItems;
				try
				{
					string[] strings;
					// Numbers the new item from the last child's text: "Item #3" splits to "3" and
					// gives 4. If the last child is a field such as "LastBuildDate", there is no
					// '#', strings[1] throws, and numbering restarts at 1.
					strings = selectedTreeViewNode.Nodes[selectedTreeViewNode.Nodes.Count - 1].Text.Split('#');
					numberItems = System.Convert.ToInt32(strings[1]) + 1;
				}
				catch
				{
					numberItems = 1;
				}

				try
				{
					// Adds four fields, each with an empty value child. Their order must match the
					// indexes 0–3 the save handler reads.
					selectedTreeViewNode.Nodes.Add(new TreeNode("Item #" + numberItems));
					selectedTreeViewNode.Nodes[selectedTreeViewNode.Nodes.Count - 1].Nodes.Add(new TreeNode("Title", new TreeNode[]{new TreeNode("")}));
					selectedTreeViewNode.Nodes[selectedTreeViewNode.Nodes.Count - 1].Nodes.Add(new TreeNode("Link", new TreeNode[]{new TreeNode("")}));
					selectedTreeViewNode.Nodes[selectedTreeViewNode.Nodes.Count - 1].Nodes.Add(new TreeNode("Description", new TreeNode[]{new TreeNode("")}));
					selectedTreeViewNode.Nodes[selectedTreeViewNode.Nodes.Count - 1].Nodes.Add(new TreeNode("PubDate", new TreeNode[]{new TreeNode("")}));
				}
				catch{}

				selectedTreeViewNode.Expand();
			}
			else
			{
                System.Windows.Forms.MessageBox.Show("You must select some Channel to add new Element (Item) into!", "Error is occure:");
			}
		}
/*-------------------------------------------------------------------------*/
		private void buttonAddNewChannel_Click(object sender, System.EventArgs e)
		{
			// count Channels
			int numberChannels;
			try
			{
				string[] strings;
				// Same scheme for channels: a last root of "Channel #2" gives 3; an empty tree
				// throws on index -1 and gives 1.
				strings = treeView.Nodes[treeView.Nodes.Count - 1].Text.Split('#');
				numberChannels = System.Convert.ToInt32(strings[1]) + 1;
			}
			catch
			{
				numberChannels = 1;
			}

			try
			{
				// Image index 0 for both normal and selected state, the icon added in the
				// constructor.
				treeView.Nodes.Add(new TreeNode("Channel #" + numberChannels, 0, 0));
				// Adds the five channel fields in the order the save handler reads at indexes 0–4.
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("Title", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("Link", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("Description", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("Category", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("LastBuildDate", new TreeNode[]{new TreeNode("")}));

				// Every new channel starts with one item, built the same way as in
				// buttonAddNewElement_Click.
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Add(new TreeNode("Item #" + 1));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes[treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Count - 1].Nodes.Add(new TreeNode("Title", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes[treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Count - 1].Nodes.Add(new TreeNode("Link", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes[treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Count - 1].Nodes.Add(new TreeNode("Description", new TreeNode[]{new TreeNode("")}));
				treeView.Nodes[treeView.Nodes.Count - 1].Nodes[treeView.Nodes[treeView.Nodes.Count - 1].Nodes.Count - 1].Nodes.Add(new TreeNode("PubDate", new TreeNode[]{new TreeNode("")}));
			}
			catch{}
		}
/*-------------------------------------------------------------------------*/
		private void checkBoxExpandAll_CheckedChanged(object sender, System.EventArgs e)
		{
			if(true == this.checkBoxExpandAll.Checked)
			{
				treeView.ExpandAll();
			}
			else
			{
				treeView.CollapseAll();
			}
		}
/*-------------------------------------------------------------------------*/
		private void treeView_BeforeLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			labelBeforeEdit = e.Node.Text;
		}
/*-------------------------------------------------------------------------*/
		private void treeView_AfterLabelEdit(object sender, System.Windows.Forms.NodeLabelEditEventArgs e)
		{
			// Checks the selected node, not e.Node. If it has children, the edit is cancelled and
			// the old text restored, so in practice only value leaves and other childless nodes
			// keep new text.
			if(treeView.SelectedNode.Nodes != null)
			{
				if(treeView.SelectedNode.Nodes.Count > 0)
				{
					e.CancelEdit = true;
					e.Node.Text = labelBeforeEdit;
				}
			}
		}
/*-------------------------------------------------------------------------*/
		private void treeView_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			if(treeView.SelectedNode != null)
			{
				if(e.KeyCode == Keys.Delete)
				{
					if(treeView.SelectedNode.Nodes != null)
					{
						// Only nodes with more than one child are deleted: channels have at least
						// five and items have four. Field nodes have one child and value leaves
						// have none, so Delete does nothing on them.
						if(treeView.SelectedNode.Nodes.Count > 1)
						{
							bool deleteChannel = false;
							// A node with no parent is a root node, and so a channel.
							if(treeView.SelectedNode.Parent != null)
							{
								deleteChannel = false;
							}
							else
							{
								deleteChannel = true;
							}

							treeView.SelectedNode.Nodes.Clear();
							// After removal, the renumbering below reads treeView.SelectedNode
							// again. It works on the siblings of whatever node is then selected,
							// and skips item renumbering if nothing is selected.
							treeView.SelectedNode.Remove();

							// Numbering restarts at 1. Removing Item #2 of three leaves Item #1
							// and Item #2.
							uint countItems = 1;
							if(false == deleteChannel)
							{
								if((treeView.SelectedNode != null) && (treeView.SelectedNode.Parent != null))
								{
									// renew [Item #] in Channel
									foreach(TreeNode node in treeView.SelectedNode.Parent.Nodes)
									{
										if(node.Text.StartsWith("Item #"))
										{
											node.Text = "Item #" + countItems++;
										}
									}
								}
							}
							else
							{
								// renew [Channel #] in TreeView
								foreach(TreeNode node in treeView.Nodes)
								{
									// Renames every root node in display order, whatever its
									// previous text was.
									node.Text = "Channel #" + countItems++;
								}
							}
						}
					}
				}
			}
            else if(e.KeyCode == Keys.Delete)
            {
                // Reached only when Delete is pressed with nothing selected.
                System.Windows.Forms.MessageBox.Show("You must select some Channel or Item to delete it!", "Error is occure:");
			}
		}
/*-------------------------------------------------------------------------*/
		public void buttonSaveNewValuesInSettingsXml_Click(object sender, System.EventArgs e)
		{
			if(xmlSerialize != null)
			{
				// Booleans are stored as bool.ToString() text, "True" or "False".
				xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.EnableDisable = this.checkBoxEnableDisable.Checked.ToString();
				xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.ExpandAll = this.checkBoxExpandAll.Checked.ToString();

				int countTreeNodeChannels = 0;
				// Replaces the stored channel array with one entry per root node.
				xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items = new ChannelItemMyRss[this.treeView.Nodes.Count];

				foreach(TreeNode treeNode in this.treeView.Nodes)
				{
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels] = new ChannelItemMyRss();
					// Fields are read by position, so a channel must still have its five field
					// nodes, each with a value child, at indexes 0–4.
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Title = treeNode.Nodes[0].Nodes[0].Text;
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Link = treeNode.Nodes[1].Nodes[0].Text;
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Description = treeNode.Nodes[2].Nodes[0].Text;
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Category = treeNode.Nodes[3].Nodes[0].Text;
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].LastBuildDate = treeNode.Nodes[4].Nodes[0].Text;

					int countTreeNodeChannelItems = 0;
					// The item array is sized as the child count minus the five fields. For
					// example, 5 fields plus 2 items gives a length of 2.
					xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items = new FeedItemMyRss[treeNode.Nodes.Count - 5];

					foreach(TreeNode treeNodeChannelItem in treeNode.Nodes)
					{
						// Only "Item #" children are copied, in tree order. The four fields are
						// read at indexes 0–3.
						if(treeNodeChannelItem.Text.StartsWith("Item #"))
						{
							xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items[countTreeNodeChannelItems] = new FeedItemMyRss();
							xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items[countTreeNodeChannelItems].Title = treeNodeChannelItem.Nodes[0].Nodes[0].Text;
							xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items[countTreeNodeChannelItems].Link = treeNodeChannelItem.Nodes[1].Nodes[0].Text;
							xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items[countTreeNodeChannelItems].Description = treeNodeChannelItem.Nodes[2].Nodes[0].Text;
							xmlSerialize.xmlSettings.ChannelMyRss.FeedMyRss.Items[countTreeNodeChannels].Items[countTreeNodeChannelItems].PubDate = treeNodeChannelItem.Nodes[3].Nodes[0].Text;

							countTreeNodeChannelItems++;
						}
					}

					countTreeNodeChannels++;
				}
				// Writes the updated settings to the settings file path from FilesAndPaths.
				xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
			}
		}
/*-------------------------------------------------------------------------*/
/*-------------------------------------------------------------------------*/
	}
}
