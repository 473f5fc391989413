using System;
using System.Drawing;
using System.Windows.Forms;

namespace quavitra
{
	/// <summary>
	/// Shows the HTML given to LoadDocument through a WebBrowser (MSHTML on Windows). Each setting
	/// keeps its value and is applied to the shown document through what WebBrowser offers.
	/// </summary>
	public class HtmlEditor : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Each Selection* field keeps the last value set even when no document is loaded; only the
		/// document change is skipped then.
		/// </summary>
		private System.Windows.Forms.WebBrowser browser;
		private ComposeSettings defaultComposeSettings = new ComposeSettings();
		private EncodingType documentEncoding = EncodingType.WindowsCurrent;
		private bool openLinksInNewWindow;
		private HorizontalAlignment selectionAlignment = HorizontalAlignment.Left;
		private Color selectionBackColor = Color.Empty;
		private bool selectionBullets;
		private Font selectionFont;
		private Color selectionForeColor = Color.Empty;
		private bool selectionNumbering;

		public HtmlEditor()
		{
			InitializeComponent();
		}

		private void InitializeComponent()
		{
			this.browser = new System.Windows.Forms.WebBrowser();
			this.SuspendLayout();
			// 
			// browser
			// 
			this.browser.Dock = System.Windows.Forms.DockStyle.Fill;
			this.browser.Name = "browser";
			this.browser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.browser_DocumentCompleted);
			this.browser.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.browser_Navigating);
			// 
			// HtmlEditor
			// 
			this.Controls.Add(this.browser);
			this.Name = "HtmlEditor";
			this.ResumeLayout(false);
		}

		public ComposeSettings DefaultComposeSettings
		{
			get { return this.defaultComposeSettings; }
		}

		public EncodingType DocumentEncoding
		{
			get { return this.documentEncoding; }
			set { this.documentEncoding = value; }
		}

		public bool OpenLinksInNewWindow
		{
			get { return this.openLinksInNewWindow; }
			set { this.openLinksInNewWindow = value; }
		}

		public HorizontalAlignment SelectionAlignment
		{
			get { return this.selectionAlignment; }
			set
			{
				this.selectionAlignment = value;
				// Any alignment other than Center or Right is sent as JustifyLeft, though the
				// field keeps the value given.
				this.Exec(value == HorizontalAlignment.Center ? "JustifyCenter" : value == HorizontalAlignment.Right ? "JustifyRight" : "JustifyLeft", null);
			}
		}

		public Color SelectionBackColor
		{
			get { return this.selectionBackColor; }
			set
			{
				this.selectionBackColor = value;
				// Color.Empty is stored but not sent, so the selection keeps the color it already
				// has.
				if(!value.IsEmpty)
					this.Exec("BackColor", ColorTranslator.ToHtml(value));
			}
		}

		public bool SelectionBullets
		{
			get { return this.selectionBullets; }
			set
			{
				// InsertUnorderedList toggles the list on the selection, so it is sent only on a
				// change; setting the same value twice leaves the document as it is.
				if(value != this.selectionBullets)
					this.Exec("InsertUnorderedList", null);
				this.selectionBullets = value;
			}
		}

		public Font SelectionFont
		{
			get { return this.selectionFont; }
			set
			{
				this.selectionFont = value;
				if(value != null)
					this.Exec("FontName", value.Name);
			}
		}

		public Color SelectionForeColor
		{
			get { return this.selectionForeColor; }
			set
			{
				this.selectionForeColor = value;
				if(!value.IsEmpty)
					this.Exec("ForeColor", ColorTranslator.ToHtml(value));
			}
		}

		public bool SelectionNumbering
		{
			get { return this.selectionNumbering; }
			set
			{
				// Toggles like InsertUnorderedList, so it is sent only when the value changes.
				if(value != this.selectionNumbering)
					this.Exec("InsertOrderedList", null);
				this.selectionNumbering = value;
			}
		}

		/// <summary>
		/// Shows html, written in DocumentEncoding; the settings are applied once it is loaded.
		/// </summary>
		public void LoadDocument(string html)
		{
			System.Text.Encoding encoding = System.Text.Encoding.Default;
			// Any EncodingType without a case here, such as WindowsCurrent, keeps
			// Encoding.Default.
			switch(this.documentEncoding)
			{
				case EncodingType.UTF7: encoding = System.Text.Encoding.UTF7; break;
				case EncodingType.UTF8: encoding = System.Text.Encoding.UTF8; break;
				case EncodingType.Unicode: encoding = System.Text.Encoding.Unicode; break;
				case EncodingType.ASCII: encoding = System.Text.Encoding.ASCII; break;
			}
			// Setting DocumentStream replaces the shown document; the compose settings are applied
			// afterwards, in DocumentCompleted.
			this.browser.DocumentStream = new System.IO.MemoryStream(encoding.GetBytes(html));
		}

		private void Exec(string command, object value)
		{
			// Before the first load Document is null, and the setters then only store their value.
			if(this.browser.Document != null)
				this.browser.Document.ExecCommand(command, false, value);
		}

		private void browser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
		{
			HtmlDocument document = this.browser.Document;
			document.BackColor = this.defaultComposeSettings.BackColor;
			document.ForeColor = this.defaultComposeSettings.ForeColor;
			// Body can be null, so editability and the default font are applied only when it
			// exists.
			if(document.Body != null)
			{
				document.Body.SetAttribute("contentEditable", this.defaultComposeSettings.Enabled ? "true" : "false");
				if(this.defaultComposeSettings.DefaultFont != null)
					document.Body.Style = "font-family: " + this.defaultComposeSettings.DefaultFont.Name + "; font-size: " + this.defaultComposeSettings.DefaultFont.SizeInPoints + "pt";
			}
		}

		private void browser_Navigating(object sender, WebBrowserNavigatingEventArgs e)
		{
			// A followed link opens in the user's browser rather than in this view.
			if(this.openLinksInNewWindow && e.Url.Scheme != "about")
			{
				e.Cancel = true;
				System.Diagnostics.Process.Start(e.Url.ToString());
			}
		}
	}

	/// <summary>
	/// The look of a document shown in an HtmlEditor, and whether it can be edited there.
	/// </summary>
	public class ComposeSettings
	{
		public Color BackColor = Color.White;
		public Font DefaultFont;
		public bool Enabled = true;
		public Color ForeColor = Color.Black;
	}

	public class HtmlNavigateEventArgs : EventArgs
	{
	}
	public class HtmlEventArgs : EventArgs
	{
	}
	public class HtmlKeyPressEventArgs : EventArgs
	{
	}
	public class BeforeNavigateEventArgs : EventArgs
	{
	}
	public class BeforeShortcutEventArgs : EventArgs
	{
	}
	/// <summary>
	/// Sequential layout keeps the fields in declared order when marshalled; the IntPtr fields are
	/// 4 or 8 bytes depending on the process.
	/// </summary>
	[System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Sequential)]
	public class DOCHOSTUIINFO
	{
		public int cbSize;
		public int dwFlags;
		public int dwDoubleClick;
		public IntPtr dwReserved1;
		public IntPtr dwReserved2;
	}
	public interface IOleInPlaceActiveObject
	{
	}
	public interface IOleInPlaceFrame
	{
	}
	public struct RECT
	{
		public int left;
		public int top;
		public int right;
		public int bottom;
	}
	public struct MSG
	{
		public IntPtr hwnd;
		public int message;
		public IntPtr wParam;
		public IntPtr lParam;
		public int time;
		public int pt_x;
		public int pt_y;
	}
}
