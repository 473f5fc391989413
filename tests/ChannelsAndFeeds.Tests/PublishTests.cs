using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using ChannelsAndFeeds;
using ExtendedControls;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class PublishTests
	{
		static readonly string web = new FilesAndPaths().installedDirectory + "WebServer" + Path.DirectorySeparatorChar;
		/// <summary>
		/// One temporary folder per test class, shared by all its tests.
		/// </summary>
		static readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

		static XmlSerialization Settings(params FeedPublishFilesItem[] files)
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			xml.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items = files;
			return xml;
		}

		static FeedPublishFilesItem File(string source, string price)
		{
			return new FeedPublishFilesItem { Source = source, Price = price, Description = "---" };
		}

		static string Picture(string name)
		{
			string path = Path.Combine(dir, name);
			using (Bitmap bitmap = new Bitmap(320, 240))
			{
				using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(Color.Teal);
				bitmap.Save(path, ImageFormat.Jpeg);
			}
			return path;
		}

		static Size SizeOf(string path)
		{
			using (Image image = Image.FromFile(path)) return image.Size;
		}

		static Form Show(Control tab)
		{
			Form form = new Form { Size = new Size(700, 900) };
			tab.Dock = DockStyle.Fill;
			form.Controls.Add(tab);
			form.Show();
			Ui.Pump(() => false, 300);
			return form;
		}

		[Fact]
		public void FilesTabPublishesTheSavedFilesAndProtectsThePricedPicture()
		{
			string notes = Path.Combine(dir, "notes.txt");
			System.IO.File.WriteAllText(notes, "hello");
			// A picture converted for mobile is listed from its WebServer copy.
			System.IO.File.Copy(Picture("photo.jpg"), web + "photo.jpg.png", true);
			FeedPublishFilesItem described = File(notes, "0");
			described.Description = "Café";
			// "gone.txt" does not exist, so three of the four files are listed.
			var xml = Settings(File(Path.Combine(dir, "gone.txt"), "0"), File(Picture("sold.jpg"), "5"), described, File(web + "photo.jpg.png", "0"));
			xml.xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableNormal = "true";
			xml.xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableMobile = "true";
			// Saved on, the pages are written while the tab is built.
			Feed_PublishFiles feed = new Channel_PublishFiles(ref xml).feed_PublishFiles;

			Assert.Equal(3, feed.listViewNormal.Items.Count);
			Assert.Equal(new Size(320, 240), SizeOf(web + "photo.jpg.png"));
			string html = System.IO.File.ReadAllText(web + "Files.html");
			Assert.Contains("sold.jpg", html);
			Assert.Contains("notes.txt", html);
			Assert.Contains("Add to Shopping Cart", html);
			string wml = System.IO.File.ReadAllText(web + "Files.wml", Encoding.GetEncoding("ISO-8859-1"));
			Assert.Contains("sold.jpg", wml);
			Assert.Contains("Café", wml);
			Assert.Contains("notes.txt", wml);
			// The priced picture is published at 100x80, while the unpriced one keeps 320x240.
			Assert.Equal(new Size(100, 80), SizeOf(web + "sold.jpg"));
		}

		static void Edit(ExtendedListView list, int column, string text)
		{
			Rectangle cell = list.GetSubItemBounds(list.Items[0], column);
			// A mouse-up 3 pixels inside the cell opens its edit box.
			typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0) });
			foreach (Control box in list.Controls)
				if (!((TextBox)box).ReadOnly)
					box.Text = text;
			list.EndEditing(true);
		}

		[Fact]
		public void PriceEditProtectsAndReleasesThePicture()
		{
			var xml = Settings(File(Picture("offer.jpg"), "0"));
			Channel_PublishFiles tab = new Channel_PublishFiles(ref xml);
			using (Form form = Show(tab))
			{
				ExtendedListView list = tab.feed_PublishFiles.listViewNormal;
				Assert.Equal(new Size(320, 240), SizeOf(web + "offer.jpg"));
				Edit(list, 1, "5");
				Assert.Equal("5", list.Items[0].SubItems[1].Text);
				Assert.Equal(new Size(100, 80), SizeOf(web + "offer.jpg"));
				Edit(list, 1, "0");
				Assert.Equal(new Size(320, 240), SizeOf(web + "offer.jpg"));

				// Dragging a column header (a 64-bit HDN_BEGINDRAG notification) cancels an open edit.
				Rectangle cell = list.GetSubItemBounds(list.Items[0], 6);
				typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 1, cell.X + 3, cell.Y + 3, 0) });
				// An NMHDR: window handle and id, each pointer-sized, then the code as an int at 2
				// * IntPtr.Size.
				IntPtr header = Marshal.AllocHGlobal(3 * IntPtr.Size);
				Marshal.WriteIntPtr(header, 0, IntPtr.Zero);
				Marshal.WriteIntPtr(header, IntPtr.Size, IntPtr.Zero);
				Marshal.WriteInt32(header, 2 * IntPtr.Size, -310);
				// 0x4E is WM_NOTIFY, the message header notifications arrive in.
				Message notify = Message.Create(list.Handle, 0x4E, IntPtr.Zero, header);
				typeof(ExtendedListView).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { notify });
				// Freed only after WndProc returns, since the message holds just the pointer.
				Marshal.FreeHGlobal(header);
				Assert.Null(Field<Control>(list, "_editingControl"));

				// Deleting the last file and saving leaves no file in the settings.
				list.Items[0].Selected = true;
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
				tab.feed_PublishFiles.buttonSaveNewValuesInSettingsXml_Click(null, EventArgs.Empty);
				// An empty list saves an empty array of files.
				Assert.Empty(xml.xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items);
			}
		}

		[Fact]
		public void TagWriterReportsAFileTooShortForATag()
		{
			string song = Path.Combine(dir, "short.mp3");
			System.IO.File.WriteAllBytes(song, new byte[10]);
			ArrayList tags = new ArrayList();
			// The 10-byte file gives one message box, closed by the helper.
			Assert.Single(Ui.ClosingMessageBoxes(() => new GrabMp3andPictureTags().MP3_WriteTags(song, ref tags)));
			// All seven tag slots are still added to the list.
			Assert.Equal(7, tags.Count);
		}

		[Fact]
		public void PictureAddressBoxTakesAHostName()
		{
			ExtendedTextBox box = new ExtendedTextBox { Text = "http://www.example.com/cams/cam1.jpg" };
			// An empty error text means the address was accepted.
			Assert.Equal("", Field<ErrorProvider>(box, "errorProvider").GetError(box));
		}
		static T Field<T>(object owner, string name)
		{
			return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
		}

		[Fact]
		public void PictureTabPublishesAndDeletesThePictureAChannelSaved()
		{
			var xml = Settings();
			// The channel's first feed has no picture in WebServer: Load skips it and lists the next.
			Channel_Picture first = new Channel_Picture(0, ref xml);
			first.items[0].textBoxUrl.Text = "http://localhost/cams/gone.jpg";
			System.IO.File.Delete(web + "gone.jpg");
			Channel_Picture[] channels = { new Channel_Picture(0, first.items, ref xml) };
			channels[0].items[1].textBoxUrl.Text = "http://localhost/cams/cam7.jpg";
			Channel_PublishPicture tab = new Channel_PublishPicture(ref xml, ref channels, 1);
			System.IO.File.Copy(Picture("cam7.jpg"), web + "cam7.jpg", true);
			using (Form form = Show(tab))
			{
				Feed_PublishPicture feed = tab.feed_PublishPicture;
				Field<Button>(feed, "buttonLoadMonitoringPictuers").PerformClick();
				ListView list = Field<ListView>(feed, "listViewNormal");
				// Only cam7.jpg has a WebServer copy, so one row is listed.
				Assert.Single(list.Items);
				feed.checkBoxEnableDisableNormal.Checked = true;
				feed.checkBoxEnableDisableMobile.Checked = true;
				Assert.Contains("cam7.jpg", System.IO.File.ReadAllText(web + "Pictures.html"));
				Assert.Contains("cam7.jpg", System.IO.File.ReadAllText(web + "Pictures.wml"));

				// A description edit reaches the mobile row; a cancelled one leaves both as they were.
				ListView mobile = Field<ListView>(feed, "listViewMobile");
				// "Seen" is an edit; null is a cancelled edit and has to leave "Seen" in place.
				foreach (string label in new[] { "Seen", null })
				{
					typeof(ListView).GetMethod("OnBeforeLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new LabelEditEventArgs(0) });
					typeof(ListView).GetMethod("OnAfterLabelEdit", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new LabelEditEventArgs(0, label) });
				}
				Assert.Equal("Seen", list.Items[0].SubItems[6].Text);
				Assert.Equal("Seen", mobile.Items[0].SubItems[6].Text);

				list.Items[0].Selected = true;
				// Gives the window time to handle the selection before Delete is sent.
				Ui.Pump(() => false, 300);
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Delete) });
				Assert.Equal(0, list.Items.Count);
				// Deleting the row also removes the published picture from WebServer.
				Assert.False(System.IO.File.Exists(web + "cam7.jpg"));
			}
		}
	}
}
