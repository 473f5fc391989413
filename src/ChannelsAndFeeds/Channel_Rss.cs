/*
 * Builds a scrollable tab page for one RSS channel, holding a vertical stack of feed editor panels
 * with a save button placed just below the last one. Each constructor fills the panel array in its
 * own way: one blank feed, the existing panels plus an appended blank one, the existing panels
 * minus one named feed, or fresh panels loaded from stored feed records. All four then size the
 * page to the first panel's width and add the button. The settings holder is shared by reference
 * with the caller. On click, panel i is copied into entry i of this channel's stored items, so
 * panel order must match stored item order.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace ChannelsAndFeeds
{
	public class Channel_Rss : TabPage
	{
		/// <summary>
		/// Zero-based position of this channel. It is shown one-based in the tab text and selects
		/// the ChannelsRss entry when saving.
		/// </summary>
		private uint indexChannel_Rss;
		
		/// <summary>
		/// Feed panels in top-to-bottom display order. The save handler maps index i to stored item
		/// i.
		/// </summary>
		public Feed_Rss[] items;
		
		private Button buttonSaveNewValuesInSettingsXml;       
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Shared settings object; when it is null, clicking save does nothing.
		/// </summary>
		private XmlSerialization xmlSerialize;
		/// <summary>
		/// Supplies the settings file path passed to the save call.
		/// </summary>
		private FilesAndPaths getPaths;
		
		/// <summary>
		/// Creates a channel page containing a single blank, disabled feed.
		/// </summary>
		public Channel_Rss(uint indexChannel_Rss, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Rss = indexChannel_Rss;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();
			
			InitializeComponent();
			SuspendLayout();
			
			// Replaces the ControlLightLight background that InitializeComponent just set.
			BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			
			// For example, index 0 gives "c[Rss] #1".
			Text = "c[Rss] #" + (indexChannel_Rss+1);
				
			items = new Feed_Rss[1];
			
			items[0] = new Feed_Rss(indexChannel_Rss, 0);
			
			items[0].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			items[0].Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			items[0].Location = new System.Drawing.Point(0, 0);
			items[0].Name = "Feed[Rss] #1";
			items[0].TabIndex = 0;
			items[0].groupBox.Text = "Feed[Rss] #1";
			items[0].checkBoxEnableDisable.Checked = false;
			items[0].textBoxTitle.Text = "";
			items[0].textBoxUrl.Text = "";
			items[0].textBoxCategory.Text = "";
			items[0].textBoxDescription.Text = "";
			// The "r" format writes an RFC 1123 timestamp taken from the current UTC time.
			items[0].textBoxDate.Text = DateTime.UtcNow.ToString("r");
			items[0].checkBoxExpandAll.Checked = false;
			// 15 is the same default the loading constructor falls back to.
			items[0].numericUpDownRefresh.Value = 15;
			// New feeds start unchecked, so their refresh button starts disabled to match.
			if(!items[0].checkBoxEnableDisable.Checked)
				items[0].buttonRefresh.Enabled = false;		
            
            this.Width = items[0].Width;
            
            buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			// Feed panels take tab indices 0 to n-1, so 25 × n keeps the button after them; one
			// feed gives 25.
			buttonSaveNewValuesInSettingsXml.TabIndex = 25*(items.Length);
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			// Centres the 104-pixel button: a page 600 wide gives x = 300 - 52 = 248. The y value
			// is the last panel's bottom edge minus 7, so the button overlaps it slightly.
			buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(this.Width/2-buttonSaveNewValuesInSettingsXml.Width/2, items[items.Length-1].Location.Y+items[items.Length-1].Height-7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
            Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			Controls.AddRange(this.items);
			
			// Passing false resumes layout without forcing an immediate layout pass.
			ResumeLayout(false);
		}
		
		/// <summary>
		/// Reuses the given panel objects in their order and appends one blank feed after them. For
		/// example, three panels become an array of four, and the new one is named "Feed[Rss] #4"
		/// with index 3.
		/// </summary>
		public Channel_Rss(uint indexChannel_Rss, Feed_Rss[] items, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Rss = indexChannel_Rss;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();
			
			InitializeComponent();
			SuspendLayout();
			
			BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			
			Text = "c[Rss] #" + (indexChannel_Rss+1);
			
			this.items = new Feed_Rss[items.Length+1];
		
			for(uint i=0; i<items.Length; i++)
			{
				this.items[i] = items[i];
			}
			
			// The new panel's feed index equals the old count, which is its zero-based position.
			this.items[items.Length] = new Feed_Rss(indexChannel_Rss, (uint)items.Length);
			
			// Takes its width from the previous last panel and sits directly below it.
			this.items[items.Length].Width = this.items[items.Length-1].Width;
			this.items[items.Length].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			this.items[items.Length].Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			this.items[items.Length].Location = new System.Drawing.Point(0, this.items[items.Length-1].Location.Y+this.items[items.Length-1].Height);
			this.items[items.Length].Name = "Feed[Rss] #"+(items.Length+1);
			this.items[items.Length].TabIndex = items.Length;
			this.items[items.Length].groupBox.Text = "Feed[Rss] #"+(items.Length+1);
			
			this.items[items.Length].checkBoxEnableDisable.Checked = false;
			this.items[items.Length].textBoxTitle.Text = "";
			this.items[items.Length].textBoxUrl.Text = "";
			this.items[items.Length].textBoxCategory.Text = "";
			this.items[items.Length].textBoxDescription.Text = "";
			this.items[items.Length].textBoxDate.Text = DateTime.UtcNow.ToString("r");
			this.items[items.Length].checkBoxExpandAll.Checked = false;
			this.items[items.Length].numericUpDownRefresh.Value = 15;
			if(!this.items[items.Length].checkBoxEnableDisable.Checked)
				this.items[items.Length].buttonRefresh.Enabled = false;		
            
            // The page width still follows the first panel, not the new one.
            this.Width = this.items[0].Width;
            
            buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25*(this.items.Length);
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(this.Width/2-buttonSaveNewValuesInSettingsXml.Width/2, this.items[this.items.Length-1].Location.Y+this.items[this.items.Length-1].Height-7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
            Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			Controls.AddRange(this.items);
			
			ResumeLayout(false);
		}
		
		/// <summary>
		/// Rebuilds the page without the panel whose Name matches, ignoring case. It then renumbers
		/// the remaining panels' names, tab indices and positions so that they stay contiguous. The
		/// result array is one shorter than the input.
		/// </summary>
		public Channel_Rss(uint indexChannel_Rss, Feed_Rss[] items, string nameOfSelectedFeedToExclude, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Rss = indexChannel_Rss;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();
			
			InitializeComponent();
			SuspendLayout();
			
			BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			
			Text = "c[Rss] #" + (indexChannel_Rss+1);
			
			this.items = new Feed_Rss[items.Length-1];
		
			int i = 0;
			int j = 0;
			
			// When the first panel is kept, it is pinned to the top and both cursors start at 1.
			// When it is the excluded one, the loop starts at 0 and skips it by the same
			// comparison.
			if(string.Compare(items[0].Name, nameOfSelectedFeedToExclude, true) != 0)
			{
				this.items[0] = items[0];
				this.items[0].Location = new System.Drawing.Point(0, 0);
				this.items[0].Name = "Feed[Rss] #1";
				this.items[0].TabIndex = 0;
				this.items[0].groupBox.Text = "Feed[Rss] #1";
				i = j = 1;
			}
			else
			{
				i = j = 0;
			}
			// i walks the source array and j the destination; j advances only for kept panels.
			// Excluding "#2" from four panels: i=0 is kept (j=1), i=1 is skipped, i=2 becomes "#2"
			// at j=1, and i=3 becomes "#3" at j=2.
			while(i<items.Length)
			{
				if(string.Compare(items[i].Name, nameOfSelectedFeedToExclude, true) != 0)
				{
					// Each kept panel is the same object as in the input, not a copy.
					this.items[j] = items[i];
					
					if(j > 0)
					{
						// Restacks each panel under the previous kept one, so the removed panel
						// leaves no gap.
						this.items[j].Location = new System.Drawing.Point(0, this.items[j-1].Location.Y+this.items[j-1].Height);
					}
					else
					{
						this.items[j].Location = new System.Drawing.Point(0, 0);
					}
					// Names are rewritten to match the new positions, because later exclusions
					// find panels by this name.
					this.items[j].Name = "Feed[Rss] #"+(j+1);
					this.items[j].TabIndex = j;
					this.items[j].groupBox.Text = "Feed[Rss] #"+(j+1);
					j++;
				}
				i++;
			} 
			
           	this.Width = this.items[0].Width;
            
            buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25*(this.items.Length);
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(this.Width/2-buttonSaveNewValuesInSettingsXml.Width/2, this.items[this.items.Length-1].Location.Y+this.items[this.items.Length-1].Height-7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
            Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			Controls.AddRange(this.items);
			
			ResumeLayout(false);
		}
		
		/// <summary>
		/// Creates fresh panels and fills them from stored string fields, parsing booleans and
		/// numbers with fallbacks.
		/// </summary>
		public Channel_Rss(uint indexChannel_Rss, FeedRss[] items, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Rss = indexChannel_Rss;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();
			
			InitializeComponent();
			SuspendLayout();
			
			BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			
			Text = "c[Rss] #" + (indexChannel_Rss+1);
				
			this.items = new Feed_Rss[items.Length];
			
			// All panels are created up front because the stacking loop reads the previous panel's
			// location and height.
			for(uint i=0; i<items.Length; i++)
			{
				this.items[i] = new Feed_Rss(indexChannel_Rss, i);
			}
			
			this.items[0].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
			this.items[0].Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
			this.items[0].Location = new System.Drawing.Point(0, 0);
			this.items[0].Name = "Feed[Rss] #1";
			this.items[0].TabIndex = 0;
			this.items[0].groupBox.Text = "Feed[Rss] #1";
			// Convert.ToBoolean accepts "True" or "False" in any case; any other text throws and
			// the box falls back to unchecked.
			try
			{
				this.items[0].checkBoxEnableDisable.Checked = Convert.ToBoolean(items[0].EnableDisable);
			}
			catch
			{
				this.items[0].checkBoxEnableDisable.Checked = false;
			}
			this.items[0].textBoxTitle.Text = items[0].Title;
			this.items[0].textBoxUrl.Text = items[0].Url;
			this.items[0].textBoxCategory.Text = items[0].Category;
			this.items[0].textBoxDescription.Text = items[0].Description;
			this.items[0].textBoxDate.Text = items[0].Date;
			try
			{
				this.items[0].checkBoxExpandAll.Checked = Convert.ToBoolean(items[0].ExpandAll);
			}
			catch 
			{
				this.items[0].checkBoxExpandAll.Checked = false;
			}
			try
			{
				// The value is parsed as base 10: "30" gives 30, while "0" gives 15. Text that
				// cannot be parsed, or a value the control rejects as out of range, throws and
				// also gives 15.
				if(Convert.ToInt32(items[0].Refresh, 10) != 0)
					this.items[0].numericUpDownRefresh.Value = Convert.ToInt32(items[0].Refresh, 10);
				else
					this.items[0].numericUpDownRefresh.Value = 15;
			}
			catch
			{
				this.items[0].numericUpDownRefresh.Value = 15;
			}
			// A stored disabled feed also gets a disabled refresh button.
			if(!this.items[0].checkBoxEnableDisable.Checked)
				this.items[0].buttonRefresh.Enabled = false;		
			
			// Applies the same loading as the first panel, stacking each panel directly under the
			// previous one.
			for(int i=1; i<items.Length; i++)
			{	
				this.items[i].BackColor = System.Drawing.Color.FromKnownColor(KnownColor.Control);
				this.items[i].Anchor = System.Windows.Forms.AnchorStyles.Top|System.Windows.Forms.AnchorStyles.Left|System.Windows.Forms.AnchorStyles.Right;
				this.items[i].Location = new System.Drawing.Point(0, this.items[i-1].Location.Y+this.items[i-1].Height);
				this.items[i].Name = "Feed[Rss] #"+(i+1);
				this.items[i].TabIndex = i;
				this.items[i].groupBox.Text = "Feed[Rss] #"+(i+1);
				try
				{
					this.items[i].checkBoxEnableDisable.Checked = Convert.ToBoolean(items[i].EnableDisable);
				}
				catch
				{
					this.items[i].checkBoxEnableDisable.Checked = false;
				}
				this.items[i].textBoxTitle.Text = items[i].Title;
				this.items[i].textBoxUrl.Text = items[i].Url;
				this.items[i].textBoxCategory.Text = items[i].Category;
				this.items[i].textBoxDescription.Text = items[i].Description;
				this.items[i].textBoxDate.Text = items[i].Date;
				try
				{
					this.items[i].checkBoxExpandAll.Checked = Convert.ToBoolean(items[i].ExpandAll);
				}
				catch 
				{
					this.items[i].checkBoxExpandAll.Checked = false;
				}
				try
				{
					if(Convert.ToInt32(items[i].Refresh, 10) != 0)
						this.items[i].numericUpDownRefresh.Value = Convert.ToInt32(items[i].Refresh, 10);
					else
						this.items[i].numericUpDownRefresh.Value = 15;
				}
				catch
				{
					this.items[i].numericUpDownRefresh.Value = 15;
				}
				if(!this.items[i].checkBoxEnableDisable.Checked)
					this.items[i].buttonRefresh.Enabled = false;		
			}
			
            this.Width = this.items[0].Width;
            
            buttonSaveNewValuesInSettingsXml = new System.Windows.Forms.Button();
			buttonSaveNewValuesInSettingsXml.Anchor = System.Windows.Forms.AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = System.Windows.Forms.Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25*(this.items.Length);
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new System.Drawing.Point(this.Width/2-buttonSaveNewValuesInSettingsXml.Width/2, this.items[this.items.Length-1].Location.Y+this.items[this.items.Length-1].Height-7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
            Controls.Add(this.buttonSaveNewValuesInSettingsXml);
			Controls.AddRange(this.items);
			
			ResumeLayout(false);
		}
		
		/// <summary>
		/// Disposes the component container if it exists, then lets the base TabPage dispose its
		/// child controls.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// AutoScroll lets the page scroll when the stacked panels are taller than the tab.
		/// ImageIndex picks the tab's image from the owning TabControl's image list.
		/// </summary>
		private void InitializeComponent()
		{
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ImageIndex = 0;
		}
		
		/// <summary>
		/// Writes every panel's current values into this channel's stored items as strings, then
		/// saves the whole settings file. Checkboxes become "True" or "False", which the loading
		/// constructor reads back with Convert.ToBoolean. The refresh value is written as its
		/// decimal text.
		/// </summary>
		public void buttonSaveNewValuesInSettingsXml_Click(object sender, System.EventArgs e)
		{
			if(xmlSerialize != null)
			{
				for(int i=0; i<items.Length; i++)
				{
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].EnableDisable = items[i].checkBoxEnableDisable.Checked.ToString();
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Title = items[i].textBoxTitle.Text;
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Url = items[i].textBoxUrl.Text;
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Category = items[i].textBoxCategory.Text;
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Description = items[i].textBoxDescription.Text;
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Date = items[i].textBoxDate.Text;
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].ExpandAll = items[i].checkBoxExpandAll.Checked.ToString();
					xmlSerialize.xmlSettings.ChannelsRss[indexChannel_Rss].Items[i].Refresh = items[i].numericUpDownRefresh.Value.ToString();
				}
				// Saving happens once, after every item has been updated.
				xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings); 
			}
		}
	}
}
