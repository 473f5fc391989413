/*
 * Defines an empty window titled for the last captured screen; AutoScroll is turned on so content
 * larger than the 792 by 574 client area can be scrolled.
 */
namespace ChannelsAndFeeds
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	public class ShowCaptureScreen : System.Windows.Forms.Form
	{
		private System.ComponentModel.Container components = null;

		public ShowCaptureScreen()
		{
			InitializeComponent();
			this.AutoScroll = true;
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
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.BackColor = System.Drawing.SystemColors.Control;
			this.ClientSize = new System.Drawing.Size(792, 574);
			this.Name = "ShowCaptureScreen";
			this.Text = "Show Last Captured Screen";
		}
		#endregion
	}
}
