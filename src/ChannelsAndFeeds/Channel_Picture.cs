/*
 * Shows one picture channel as a scrolling tab page. Its feed panels (Feed_Picture) are stacked
 * top to bottom, with a single save button below the last one. Four constructors build the panel
 * array: one default feed, the existing panels plus one new default feed, the existing panels
 * minus one named feed, or new panels filled from FeedPicture settings records. Each constructor
 * ends the same way, sizing the page to the first panel and placing the button, and the Layout
 * handler keeps the stacking as panel heights change. The save button copies each panel's control
 * values, by position, into the matching settings entry and writes the settings file.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// A tab page holding every feed panel of one picture channel; the order of panels in items is
	/// the order used when saving to settings.
	/// </summary>
	public class Channel_Picture :  TabPage
	{	
		/// <summary>
		/// Position of this channel within xmlSettings.ChannelsPicture, used on save; the tab
		/// caption shows it plus one, so index 0 reads "#1".
		/// </summary>
		uint indexChannel_Picture;
		/// <summary>
		/// Feed panels in display order; panel k sits directly under panel k-1 and is saved to
		/// settings entry k.
		/// </summary>
		public Feed_Picture[] items;
		Button buttonSaveNewValuesInSettingsXml;
		/// <summary>
		/// Settings object received from the caller; the save handler writes into this same object
		/// and then saves it, so the caller's object is the one that changes.
		/// </summary>
		XmlSerialization xmlSerialize;
		/// <summary>
		/// Supplies the settings file path that the save handler writes to.
		/// </summary>
		FilesAndPaths getPaths;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Builds a channel with one feed panel in its default state: disabled, empty title and
		/// URL, a 100x80 picture, refresh 60, no picture saving, and AVI off with its frame rate,
		/// compressor and size controls greyed out.
		/// </summary>
		public Channel_Picture(uint indexChannel_Picture, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Picture = indexChannel_Picture;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();

			InitializeComponent();
			// InitializeComponent has already hooked the Layout handler, which reads items and the
			// button; layout stays suspended until both exist.
			SuspendLayout();

			// Replaces the window colour set in InitializeComponent with the control colour that
			// the feed panels also use.
			BackColor = Color.FromKnownColor (KnownColor.Control);
			Text = "c[Picture] #" + (indexChannel_Picture + 1);

			items = new Feed_Picture[1];

			items[0] = new Feed_Picture(indexChannel_Picture, 0);
			items[0].BackColor = Color.FromKnownColor (KnownColor.Control);
			items[0].Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
			items[0].Location = new Point(0, 0);
			items[0].Name = "Feed[Picture] #" + 1;
			items[0].TabIndex = 0;
			items[0].groupBox.Text = "Feed[Picture] #" + 1;
			items[0].checkBoxEnableDisable.Checked = false;
			items[0].textBoxTitle.Text = "";
			items[0].textBoxUrl.Text = "";
			items[0].pictureBox.Width = 100;
			items[0].pictureBox.Height = 80;
			items[0].buttonPictureBoxOriginalSize.Text = "Original Size - " + 100 + "x" + 80;
			items[0].numericUpDownWidth.Value = 100;
			items[0].numericUpDownHeight.Value = 80;
			items[0].numericUpDownRefresh.Value = 60;
			items[0].comboBoxSaveInPictures.Text = "No";
			items[0].saveInPicturesPath = "";
			// The AVI No choice is selected, so the three AVI settings below start disabled; their
			// values are still filled in because the save handler stores them whether enabled or
			// not.
			items[0].radioButtonSaveInAviYes.Checked = false;
			items[0].radioButtonSaveInAviNo.Checked = true;
			items[0].labelFrameRate.Enabled = false;
			items[0].numericUpDownFrameRate.Enabled = false;
			items[0].labelCompressor.Enabled = false;
			items[0].comboBoxCompressor.Enabled = false;
			items[0].labelSizeOfAvi.Enabled = false;
			items[0].numericUpDownSizeOfAvi.Enabled = false;

			items[0].numericUpDownFrameRate.Value = 1;
			items[0].comboBoxCompressor.Text = "No";
			items[0].numericUpDownSizeOfAvi.Value = 50;
			items[0].saveInAviPath = "";

			// The page takes the first panel's width; the button is centred on this width.
			Width = items[0].Width;

			buttonSaveNewValuesInSettingsXml = new Button();
			buttonSaveNewValuesInSettingsXml.Anchor = AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			// The tab index grows with the feed count, e.g. 1 feed gives 25 and 3 feeds give 75.
			buttonSaveNewValuesInSettingsXml.TabIndex = 25 * items.Length;
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			// Centred horizontally and raised 7 pixels into the last panel; e.g. a page 600 wide
			// gives x = 600/2 - 104/2 = 248.
			buttonSaveNewValuesInSettingsXml.Location = new Point(Width / 2 - buttonSaveNewValuesInSettingsXml.Width / 2, items[items.Length - 1].Location.Y + items[items.Length - 1].Height - 7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
			this.Controls.Add(buttonSaveNewValuesInSettingsXml);
			this.Controls.AddRange(items);

			// Passing false resumes without forcing an immediate layout pass; the Layout handler
			// restacks on the next one.
			ResumeLayout(false);
		}

		/// <summary>
		/// Rebuilds the channel from its existing panels and appends one new default feed at the
		/// bottom. The passed array must hold at least one panel, because the new panel copies the
		/// width and position of the last one. The same panel objects are reused, and adding them
		/// to this page's controls moves them from any previous parent.
		/// </summary>
		public Channel_Picture(uint indexChannel_Picture, Feed_Picture[] items, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Picture = indexChannel_Picture;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();

			InitializeComponent();
			SuspendLayout();

			BackColor = Color.FromKnownColor (KnownColor.Control);
			Text = "c[Picture] #" + (indexChannel_Picture + 1);

			uint i = 0;
			// One slot more than given: slots 0..n-1 hold the passed panels and slot n holds the
			// new one.
			this.items = new Feed_Picture[items.Length + 1];
			
			for(i = 0; i < items.Length; i++)
			{
				this.items[i] = items[i];
			}

			// The new panel's feed index is n, so with 2 existing feeds it gets index 2 and shows
			// "#3".
			this.items[items.Length] = new Feed_Picture(this.indexChannel_Picture, (uint)items.Length);
			this.items[items.Length].Width = this.items[items.Length-1].Width;
				
			this.items[items.Length].BackColor = Color.FromKnownColor (KnownColor.Control);
			this.items[items.Length].Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
			// Placed right under the previous last panel, at that panel's Y plus its height.
			this.items[items.Length].Location = new Point(0, this.items[items.Length-1].Location.Y + this.items[items.Length-1].Height);
			this.items[items.Length].Name = "Feed[Picture] #" + (items.Length + 1);
			this.items[items.Length].TabIndex = items.Length;
			this.items[items.Length].groupBox.Text = "Feed[Picture] #" + (items.Length + 1);
			this.items[items.Length].checkBoxEnableDisable.Checked = false;
			this.items[items.Length].textBoxTitle.Text = "";
			this.items[items.Length].textBoxUrl.Text = "";
			this.items[items.Length].pictureBox.Width = 100;
			this.items[items.Length].pictureBox.Height = 80;
			this.items[items.Length].buttonPictureBoxOriginalSize.Text = "Original Size - " + 100 + "x" + 80;
			this.items[items.Length].numericUpDownWidth.Value = 100;
			this.items[items.Length].numericUpDownHeight.Value = 80;
			this.items[items.Length].numericUpDownRefresh.Value = 60;
			this.items[items.Length].comboBoxSaveInPictures.Text = "No";
			this.items[items.Length].saveInPicturesPath = "";
			this.items[items.Length].radioButtonSaveInAviYes.Checked = false;
			this.items[items.Length].radioButtonSaveInAviNo.Checked = true;
			this.items[items.Length].labelFrameRate.Enabled = false;
			this.items[items.Length].numericUpDownFrameRate.Enabled = false;
			this.items[items.Length].labelCompressor.Enabled = false;
			this.items[items.Length].comboBoxCompressor.Enabled = false;
			this.items[items.Length].labelSizeOfAvi.Enabled = false;
			this.items[items.Length].numericUpDownSizeOfAvi.Enabled = false;

			this.items[items.Length].numericUpDownFrameRate.Value = 1;
			this.items[items.Length].comboBoxCompressor.Text = "No";
			this.items[items.Length].numericUpDownSizeOfAvi.Value = 50;
			this.items[items.Length].saveInAviPath = "";
			
			Width = this.items[0].Width;

			buttonSaveNewValuesInSettingsXml = new Button();
			buttonSaveNewValuesInSettingsXml.Anchor = AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25 * this.items.Length;
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new Point(Width / 2 - buttonSaveNewValuesInSettingsXml.Width / 2, this.items[this.items.Length - 1].Location.Y + this.items[this.items.Length - 1].Height - 7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
			this.Controls.Add(buttonSaveNewValuesInSettingsXml);
			this.Controls.AddRange(this.items);

			ResumeLayout(false);
		}
	
		/// <summary>
		/// Rebuilds the channel without the panel whose Name equals nameOfSelectedFeedToExclude,
		/// compared ignoring case, then renumbers and restacks the rest. The new array is one
		/// shorter than the input, so exactly one panel is expected to match.
		/// </summary>
		public Channel_Picture(uint indexChannel_Picture, Feed_Picture[] items, string nameOfSelectedFeedToExclude, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Picture = indexChannel_Picture;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();

			InitializeComponent();
			SuspendLayout();

			BackColor = Color.FromKnownColor (KnownColor.Control);
			Text = "c[Picture] #" + (indexChannel_Picture + 1);

			this.items = new Feed_Picture[items.Length - 1];

			int i = 0, j = 0;

			// The first panel is handled before the loop so that, when it is kept, the loop can
			// start at input and output position 1.
			if (String.Compare(items[0].Name, nameOfSelectedFeedToExclude, true) != 0) 
			{
				this.items[0] = items[0];
				this.items[0].Location = new Point(0, 0);
				this.items[0].Name = "Feed[Picture] #1";
				this.items[0].TabIndex = 0;
				this.items[0].groupBox.Text = "Feed[Picture] #1";
				
				i = j = 1;
			}
			else
			{
				i = j = 0;
			}
			// i walks the input and j the output, and j only advances for kept panels. E.g. with
			// three panels and "#2" excluded, old #1 stays at j=0, old #2 is skipped, and old #3
			// goes to j=1 and is renamed "Feed[Picture] #2".
			while(i < items.Length)
			{
				if (String.Compare(items[i].Name, nameOfSelectedFeedToExclude, true) != 0) 
				{					
					this.items[j] = items[i];
					if(j != 0)
					{
						// Each kept panel sits right under the kept panel before it, which closes
						// the gap left by the removed one.
						this.items[j].Location = new Point(0, this.items[j - 1].Location.Y + this.items[j - 1].Height);
					}
					else
					{
						this.items[j].Location = new Point(0, 0);
					}
					// Name, tab index and caption all follow the new position j, counted from 1 in
					// the text.
					this.items[j].Name = "Feed[Picture] #" + (j + 1);
					this.items[j].TabIndex = j;
					this.items[j].groupBox.Text = "Feed[Picture] #" + (j + 1);
					
					j++;
				}
				i++;
			}
			
			Width = this.items[0].Width;

			buttonSaveNewValuesInSettingsXml = new Button();
			buttonSaveNewValuesInSettingsXml.Anchor = AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25 * this.items.Length;
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new Point(Width / 2 - buttonSaveNewValuesInSettingsXml.Width / 2, this.items[this.items.Length - 1].Location.Y + this.items[this.items.Length - 1].Height - 7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
			this.Controls.Add(buttonSaveNewValuesInSettingsXml);
			this.Controls.AddRange(this.items);

			ResumeLayout(false);
		}
		
		/// <summary>
		/// Builds the channel from FeedPicture settings records, creating one new panel per record
		/// with its feed index and copying the record's values into the controls. At least one
		/// record is needed, because the first record is handled on its own before the loop. A zero
		/// frame rate or zero AVI size is replaced by 1 or 50, and that default is also written
		/// back into the record.
		/// </summary>
		public Channel_Picture(uint indexChannel_Picture, FeedPicture[] items, ref XmlSerialization xmlSerialize)
		{
			this.indexChannel_Picture = indexChannel_Picture;
			this.xmlSerialize = xmlSerialize;
			getPaths = new FilesAndPaths();

			InitializeComponent();
			SuspendLayout();

			BackColor = Color.FromKnownColor (KnownColor.Control);
			Text = "c[Picture] #" + (indexChannel_Picture + 1);

			uint i = 0;
			this.items = new Feed_Picture[items.Length];

			for(i = 0; i < items.Length; i++)
			{
				// All panels are created first so that each later one can be positioned under its
				// predecessor inside the loop.
				this.items[i] = new Feed_Picture(this.indexChannel_Picture, i);
			}

			this.items[0].BackColor = Color.FromKnownColor (KnownColor.Control);
			this.items[0].Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
			this.items[0].Location = new Point(0, 0);
			this.items[0].Name = "Feed[Picture] #1";
			this.items[0].TabIndex = 0;
			this.items[0].groupBox.Text = "Feed[Picture] #1";
			// If reading EnableDisable throws, the feed is shown as disabled.
			try
			{
				this.items[0].checkBoxEnableDisable.Checked = items[0].EnableDisable;
			}
			catch
			{
				this.items[0].checkBoxEnableDisable.Checked = false;
			}
			this.items[0].textBoxTitle.Text = items[0].Title;
			this.items[0].textBoxUrl.Text = items[0].Url;
			// The picture box takes the stored size directly, and the original-size button shows
			// it as text, e.g. "Original Size - 320x240".
			this.items[0].pictureBox.Width = (int)items[0].Width;
			this.items[0].pictureBox.Height = (int)items[0].Height;
			this.items[0].buttonPictureBoxOriginalSize.Text = "Original Size - " + items[0].Width + "x" + items[0].Height;
			this.items[0].numericUpDownWidth.Value = items[0].Width;
			this.items[0].numericUpDownHeight.Value = items[0].Height;
			try
			{
				// Zero counts as unset and is shown as 60; an exception from setting the value,
				// such as one outside the control's range, also gives 60.
				if (items[0].Refresh != 0)
				{
					this.items[0].numericUpDownRefresh.Value = items[0].Refresh;
				}
				else
				{
					this.items[0].numericUpDownRefresh.Value = 60;
				}
			}
			catch
			{
				this.items[0].numericUpDownRefresh.Value = 60;
			}
			this.items[0].comboBoxSaveInPictures.Text = items[0].SaveInPictures;
			this.items[0].saveInPicturesPath = items[0].SaveInPicturesPath;
			// The stored AVI flag selects the radio button and enables or disables frame rate,
			// compressor and size together.
			if (items[0].SaveInAvi)
			{
				this.items[0].radioButtonSaveInAviYes.Checked = true;
				this.items[0].radioButtonSaveInAviNo.Checked = false;
				this.items[0].labelFrameRate.Enabled = true;
				this.items[0].numericUpDownFrameRate.Enabled = true;
				this.items[0].labelCompressor.Enabled = true;
				this.items[0].comboBoxCompressor.Enabled = true;
				this.items[0].labelSizeOfAvi.Enabled = true;
				this.items[0].numericUpDownSizeOfAvi.Enabled = true;
			}
			else
			{
				this.items[0].radioButtonSaveInAviYes.Checked = false;
				this.items[0].radioButtonSaveInAviNo.Checked = true;
				this.items[0].labelFrameRate.Enabled = false;
				this.items[0].numericUpDownFrameRate.Enabled = false;
				this.items[0].labelCompressor.Enabled = false;
				this.items[0].comboBoxCompressor.Enabled = false;
				this.items[0].labelSizeOfAvi.Enabled = false;
				this.items[0].numericUpDownSizeOfAvi.Enabled = false;
			}
			if (items[0].FrameRate != 0)
			{
				this.items[0].numericUpDownFrameRate.Value = items[0].FrameRate;
			}
			else
			{
				// The chained assignment puts 1 into both the control and the record, so the
				// caller's record no longer holds 0.
				this.items[0].numericUpDownFrameRate.Value = items[0].FrameRate = 1;
			}
			this.items[0].comboBoxCompressor.Text = items[0].Compressor;
			if (items[0].SizeOfAvi != 0)
			{
				this.items[0].numericUpDownSizeOfAvi.Value = items[0].SizeOfAvi;
			}
			else
			{
				// Likewise 50 goes into both the AVI size control and the record.
				this.items[0].numericUpDownSizeOfAvi.Value = items[0].SizeOfAvi = 50;
			}
			this.items[0].saveInAviPath = items[0].SaveInAviPath;

			// The remaining records follow the same rules as the first, and each panel is placed
			// under the previous one.
			for(i = 1; i < items.Length; i++)
			{
				this.items[i].BackColor = Color.FromKnownColor (KnownColor.Control);
				this.items[i].Anchor = AnchorStyles.Right | AnchorStyles.Left | AnchorStyles.Top;
				// E.g. if panel 0 is at Y 0 with height 200, panel 1 goes to Y 200 and panel 2 to
				// Y 400.
				this.items[i].Location = new Point(0, this.items[i-1].Location.Y + this.items[i-1].Height);
				this.items[i].Name = "Feed[Picture] #" + (i + 1);
				this.items[i].TabIndex = (int)i;
				this.items[i].groupBox.Text = "Feed[Picture] #" + (i + 1);
				try
				{
					this.items[i].checkBoxEnableDisable.Checked = items[i].EnableDisable;
				}
				catch
				{
					this.items[i].checkBoxEnableDisable.Checked = false;
				}
				this.items[i].textBoxTitle.Text = items[i].Title;
				this.items[i].textBoxUrl.Text = items[i].Url;
				this.items[i].pictureBox.Width = (int)items[i].Width;
				this.items[i].pictureBox.Height = (int)items[i].Height;
				this.items[i].buttonPictureBoxOriginalSize.Text = "Original Size - " + items[i].Width + "x" + items[i].Height;
				this.items[i].numericUpDownWidth.Value = items[i].Width;
				this.items[i].numericUpDownHeight.Value = items[i].Height;
				// A refresh value the control rejects, 0 among them, falls back to 60 through the
				// catch.
				try
				{
					this.items[i].numericUpDownRefresh.Value = items[i].Refresh;
					if (items[i].Refresh != 0)
					{
						this.items[i].numericUpDownRefresh.Value = items[i].Refresh;
					}
					else
					{
						this.items[i].numericUpDownRefresh.Value = 60;
					}
				}
				catch
				{
					this.items[i].numericUpDownRefresh.Value = 60;
				}
				this.items[i].comboBoxSaveInPictures.Text = items[i].SaveInPictures;
				this.items[i].saveInPicturesPath = items[i].SaveInPicturesPath;

				if (items[i].SaveInAvi)
				{
					this.items[i].radioButtonSaveInAviYes.Checked = true;
					this.items[i].radioButtonSaveInAviNo.Checked = false;
					this.items[i].labelFrameRate.Enabled = true;
					this.items[i].numericUpDownFrameRate.Enabled = true;
					this.items[i].labelCompressor.Enabled = true;
					this.items[i].comboBoxCompressor.Enabled = true;
					this.items[i].labelSizeOfAvi.Enabled = true;
					this.items[i].numericUpDownSizeOfAvi.Enabled = true;
				}
				else
				{
					this.items[i].radioButtonSaveInAviYes.Checked = false;
					this.items[i].radioButtonSaveInAviNo.Checked = true;
					this.items[i].labelFrameRate.Enabled = false;
					this.items[i].numericUpDownFrameRate.Enabled = false;
					this.items[i].labelCompressor.Enabled = false;
					this.items[i].comboBoxCompressor.Enabled = false;
					this.items[i].labelSizeOfAvi.Enabled = false;
					this.items[i].numericUpDownSizeOfAvi.Enabled = false;
				}
				if (items[i].FrameRate != 0)
				{
					this.items[i].numericUpDownFrameRate.Value = items[i].FrameRate;
				}
				else
				{
					this.items[i].numericUpDownFrameRate.Value = items[i].FrameRate = 1;
				}
				this.items[i].comboBoxCompressor.Text = items[i].Compressor;
				if (items[i].SizeOfAvi != 0)
				{
					this.items[i].numericUpDownSizeOfAvi.Value = items[i].SizeOfAvi;
				}
				else
				{
					this.items[i].numericUpDownSizeOfAvi.Value = items[i].SizeOfAvi = 50;
				}
				this.items[i].saveInAviPath = items[i].SaveInAviPath;
			}
			
			Width = this.items[0].Width;

			buttonSaveNewValuesInSettingsXml = new Button();
			buttonSaveNewValuesInSettingsXml.Anchor = AnchorStyles.Top;
			buttonSaveNewValuesInSettingsXml.Size = new System.Drawing.Size(104, 48);
			buttonSaveNewValuesInSettingsXml.Cursor = Cursors.Hand;
			buttonSaveNewValuesInSettingsXml.FlatStyle = FlatStyle.Flat;
			buttonSaveNewValuesInSettingsXml.Name = "buttonSaveNewValuesInSettingsXml";
			buttonSaveNewValuesInSettingsXml.RightToLeft = RightToLeft.No;
			buttonSaveNewValuesInSettingsXml.TabIndex = 25 * this.items.Length;
			buttonSaveNewValuesInSettingsXml.Text = "Save New Values in Settings.xml";
			buttonSaveNewValuesInSettingsXml.Location = new Point(Width / 2 - buttonSaveNewValuesInSettingsXml.Width / 2, this.items[this.items.Length - 1].Location.Y + this.items[this.items.Length - 1].Height - 7);
			buttonSaveNewValuesInSettingsXml.Click += new System.EventHandler(this.buttonSaveNewValuesInSettingsXml_Click);
			
			this.Controls.Add(buttonSaveNewValuesInSettingsXml);
			this.Controls.AddRange(this.items);

			ResumeLayout(false);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Designer components are released only on an explicit dispose; the base class
			// disposes the child controls, the panels and the button among them.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// Channel_Picture
			// 
			this.AutoScroll = true;
			this.BackColor = System.Drawing.SystemColors.Window;
			this.ImageIndex = 1;

			this.Layout += new System.Windows.Forms.LayoutEventHandler(this.Channel_Picture_Layout);
        }
		#endregion

		/// <summary>
		/// Runs on every layout pass of the page and restacks the panels from the top, so a panel
		/// whose height changed pushes the ones below it. Panel 0 keeps its place, and each panel
		/// keeps its X.
		/// </summary>
		private void Channel_Picture_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			for (uint i = 1; i < items.Length; i++)
			{
				items[i].Location = new Point(items[i].Location.X, items[i-1].Location.Y + items[i-1].Height);
			}
			// Unlike in the constructors, the button is centred on the last panel's width rather
			// than the page width, and stays 7 pixels above that panel's bottom.
			buttonSaveNewValuesInSettingsXml.Location = new Point(items[items.Length - 1].Width / 2 - buttonSaveNewValuesInSettingsXml.Width / 2, items[items.Length - 1].Location.Y + items[items.Length - 1].Height - 7);
		}

		/// <summary>
		/// Copies every panel's current values into settings entry i of this channel, then saves
		/// the whole settings object to the file from getPaths. The channel's settings list must
		/// have at least as many entries as there are panels, because entries are looked up by the
		/// same index.
		/// </summary>
		public void buttonSaveNewValuesInSettingsXml_Click(object sender, System.EventArgs e)
		{
			// Without a settings object nothing is copied or saved.
			if (xmlSerialize != null)
			{
				for(int i = 0; i < items.Length; i++)
				{
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].EnableDisable = items[i].checkBoxEnableDisable .Checked;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Title = items[i].textBoxTitle.Text;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Url = items[i].textBoxUrl.Text;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Width = items[i].numericUpDownWidth.Value;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Height = items[i].numericUpDownHeight.Value;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Refresh = items[i].numericUpDownRefresh.Value;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SaveInPictures = items[i].comboBoxSaveInPictures.Text;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SaveInPicturesPath = items[i].saveInPicturesPath;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SaveInAvi = items[i].radioButtonSaveInAviYes.Checked;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SaveInAvi = !items[i].radioButtonSaveInAviNo.Checked;
					// Frame rate, compressor and AVI size are stored even when the No choice has
					// disabled their controls.
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].FrameRate = items[i].numericUpDownFrameRate.Value;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].Compressor = items[i].comboBoxCompressor.Text;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SizeOfAvi = items[i].numericUpDownSizeOfAvi.Value;
					xmlSerialize.xmlSettings.ChannelsPicture[indexChannel_Picture].Items[i].SaveInAviPath = items[i].saveInAviPath;
				}

				// The file is written once, after all panels have been copied.
				xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
			}
		}
	}
}
