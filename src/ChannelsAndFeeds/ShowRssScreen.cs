/*
 * Shows one news item in a window: textBoxTitle holds its title and htmlEngine its HTML
 * description, with a hidden plain textbox placed at the same spot. The button opens urlNews in
 * the default browser and closes the window. The window also closes as soon as it loses focus.
 */
using System;

namespace ChannelsAndFeeds
{
	public class ShowRssScreen : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button button;
		private System.Windows.Forms.ToolTip toolTip;
		private System.ComponentModel.IContainer components;
		public quavitra.HtmlEditor htmlEngine;
		public System.Windows.Forms.TextBox textBoxTitle;
		public string urlNews;
		public System.Windows.Forms.TextBox textBoxDescription;

		public ShowRssScreen()
		{
			InitializeComponent();
			this.AutoScroll = true;
			urlNews = "";
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.htmlEngine = new quavitra.HtmlEditor();
			this.button = new System.Windows.Forms.Button();
			this.textBoxTitle = new System.Windows.Forms.TextBox();
			this.toolTip = new System.Windows.Forms.ToolTip(this.components);
			this.textBoxDescription = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// htmlEngine
			// 
			this.htmlEngine.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.htmlEngine.DefaultComposeSettings.BackColor = System.Drawing.Color.White;
			this.htmlEngine.DefaultComposeSettings.DefaultFont = new System.Drawing.Font("Arial", 10F);
			this.htmlEngine.DefaultComposeSettings.Enabled = false;
			this.htmlEngine.DefaultComposeSettings.ForeColor = System.Drawing.Color.Black;
			this.htmlEngine.DocumentEncoding = quavitra.EncodingType.WindowsCurrent;
			this.htmlEngine.Location = new System.Drawing.Point(8, 30);
			this.htmlEngine.Name = "htmlEngine";
			this.htmlEngine.OpenLinksInNewWindow = true;
			this.htmlEngine.SelectionAlignment = System.Windows.Forms.HorizontalAlignment.Left;
			this.htmlEngine.SelectionBackColor = System.Drawing.Color.Empty;
			this.htmlEngine.SelectionBullets = false;
			this.htmlEngine.SelectionFont = null;
			this.htmlEngine.SelectionForeColor = System.Drawing.Color.Empty;
			this.htmlEngine.SelectionNumbering = false;
			this.htmlEngine.Size = new System.Drawing.Size(384, 136);
			this.htmlEngine.TabIndex = 1;
			this.toolTip.SetToolTip(this.htmlEngine, "This is the description of the current news");
			// 
			// button
			// 
			this.button.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.button.Location = new System.Drawing.Point(12, 173);
			this.button.Name = "button";
			this.button.Size = new System.Drawing.Size(376, 23);
			this.button.TabIndex = 2;
			this.button.Text = "Read Completed News from the Author\'s Web Site. Click Me";
			this.toolTip.SetToolTip(this.button, "Click here to go to news source web site");
			this.button.Click += new System.EventHandler(this.button_Click);
			// 
			// textBoxTitle
			// 
			this.textBoxTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right));
			this.textBoxTitle.BackColor = System.Drawing.Color.OldLace;
			this.textBoxTitle.Location = new System.Drawing.Point(8, 4);
			this.textBoxTitle.Name = "textBoxTitle";
			this.textBoxTitle.Size = new System.Drawing.Size(384, 20);
			this.textBoxTitle.TabIndex = 0;
			this.textBoxTitle.Text = "";
			this.toolTip.SetToolTip(this.textBoxTitle, "This is the title of the current news");
			// 
			// textBoxDescription
			// 
			this.textBoxDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.textBoxDescription.Location = new System.Drawing.Point(8, 30);
			this.textBoxDescription.Multiline = true;
			this.textBoxDescription.Name = "textBoxDescription";
			this.textBoxDescription.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.textBoxDescription.Size = new System.Drawing.Size(384, 136);
			this.textBoxDescription.TabIndex = 3;
			this.textBoxDescription.Text = "";
			this.toolTip.SetToolTip(this.textBoxDescription, "This is the description of the current news");
			this.textBoxDescription.Visible = false;
			// 
			// ShowRssScreen
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.Color.BlanchedAlmond;
			this.ClientSize = new System.Drawing.Size(400, 198);
			this.Controls.Add(this.textBoxDescription);
			this.Controls.Add(this.htmlEngine);
			this.Controls.Add(this.textBoxTitle);
			this.Controls.Add(this.button);
			this.Name = "ShowRssScreen";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Show Last Rss Story Screen";
			this.ResumeLayout(false);
		}
		#endregion

		private void button_Click(object sender, System.EventArgs e)
		{
			if(urlNews.StartsWith("http://") || urlNews.StartsWith("https://"))
				System.Diagnostics.Process.Start(urlNews);
			else
				System.Diagnostics.Process.Start("http://" + urlNews);
			this.Close();
		}

		protected override void OnDeactivate(EventArgs e)
		{
			this.Close();
		}
	}
}
