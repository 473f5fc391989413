using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using AviWorksheet;
using ChannelsAndFeeds;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class PictureTests
	{
		// xunit runs shadow copies of the assemblies, and Mono looks for native libraries beside
		// them: the Video for Windows replacement that the build put in the bin is copied there.
		static byte[] Jpeg(int width, int height)
		{
			// A green 96 dpi JPEG of the given size, for the test servers to hand out.
			using (Bitmap bitmap = Filled(width, height, Color.Green))
			using (MemoryStream stream = new MemoryStream())
			{
				bitmap.Save(stream, ImageFormat.Jpeg);
				return stream.ToArray();
			}
		}

		// With a resolution, as pictures have (libgdiplus gives a new Bitmap none).
		static Bitmap Filled(int width, int height, Color color)
		{
			Bitmap bitmap = new Bitmap(width, height);
			bitmap.SetResolution(96, 96);
			using (Graphics g = Graphics.FromImage(bitmap)) g.Clear(color);
			return bitmap;
		}

		static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			Directory.CreateDirectory(dir);
			return dir;
		}

		[Fact]
		public void HttpPictureIsShownScaledCopiedSavedAndPutInAnAvi()
		{
			FilesAndPaths paths = new FilesAndPaths();
			// The WebServer copy is removed first, so the later check shows this run wrote it.
			Directory.CreateDirectory(paths.installedDirectory + "WebServer");
			File.Delete(paths.installedDirectory + "WebServer/cam.jpg");
			string dir = NewFolder();
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Channel_Picture channel = new Channel_Picture(0, xml.xmlSettings.ChannelsPicture[0].Items, ref xml);
			Feed_Picture feed = channel.items[0];
			// The worker hands the picture and the controls to this, the window's, thread.
			List<Thread> threads = new List<Thread>();
			// Records the thread of every text change; the test expects exactly one, on the test's
			// own thread.
			feed.buttonPictureBoxOriginalSize.TextChanged += delegate { threads.Add(Thread.CurrentThread); };
			using (TestHttpServer server = new TestHttpServer())
			{
				server.Files["cam.jpg"] = Jpeg(64, 48);
				feed.textBoxTitle.Text = "Cam";
				feed.textBoxUrl.Text = server.Url + "cam.jpg";
				feed.comboBoxSaveInPictures.Text = "Jpeg";
				feed.saveInPicturesPath = dir + "\\";
				feed.radioButtonSaveInAviYes.Checked = true;
				feed.saveInAviPath = dir + "\\";
				feed.checkBoxEnableDisable.Checked = true;
				// Waits until the avi is written, a picture is shown and the enable box is usable
				// again.
				Assert.True(Ui.Pump(() => File.Exists(Path.Combine(dir, "Cam.avi")) && feed.pictureBox.Image != null && feed.checkBoxEnableDisable.Enabled));
				// Turned off while the server is still running.
				feed.checkBoxEnableDisable.Checked = false;
			}
			Assert.Equal("Original Size - 64x48", feed.buttonPictureBoxOriginalSize.Text);
			Assert.Equal(new[] { Thread.CurrentThread }, threads);
			// The 64x48 download is shown at 100x80, and the avi frames have the same size.
			Assert.Equal(new Size(100, 80), feed.pictureBox.Image.Size);
			Assert.True(File.Exists(paths.installedDirectory + "WebServer/cam.jpg"));
			// The saved copy's name ends with "_Cam.jpg", built from the title.
			Assert.Single(Directory.GetFiles(dir, "*_Cam.jpg"));
			string figures = "";
			new AviWork(Path.Combine(dir, "Cam.avi"), ref figures);
			Assert.Contains("Width: 100\r\nHeight: 80", figures);
			Assert.Contains("Count of Frames: 1", figures);

			channel.buttonSaveNewValuesInSettingsXml_Click(null, EventArgs.Empty);
			var saved = new XmlSerialization();
			saved.LoadSettingsIntoValues(paths.fileXmlSettings);
			// The save writes the shared settings file; it is removed once read back.
			File.Delete(paths.fileXmlSettings);
			Assert.Equal(feed.textBoxUrl.Text, saved.xmlSettings.ChannelsPicture[0].Items[0].Url);
			Assert.True(saved.xmlSettings.ChannelsPicture[0].Items[0].SaveInAvi);
		}

		[Fact]
		public void AnAviThatCannotBeWrittenKeepsItsMagentaMarker()
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Feed_Picture feed = new Channel_Picture(0, xml.xmlSettings.ChannelsPicture[0].Items, ref xml).items[0];
			System.Windows.Forms.Control marker = feed.Controls.Find("labelError", true)[0];
			using (TestHttpServer server = new TestHttpServer())
			{
				server.Files["cam.jpg"] = Jpeg(64, 48);
				feed.textBoxUrl.Text = server.Url + "cam.jpg";
				feed.radioButtonSaveInAviYes.Checked = true;
				// The "gone" folder is never created, so the avi cannot be written.
				feed.saveInAviPath = Path.Combine(NewFolder(), "gone") + "\\";
				feed.checkBoxEnableDisable.Checked = true;
				Ui.Pump(() => marker.BackColor == Color.Magenta);
				// A further second of waiting checks that the marker stays magenta and is not
				// cleared by a later refresh.
				Ui.Pump(() => false, 1000);
				feed.checkBoxEnableDisable.Checked = false;
			}
			Assert.Equal(Color.Magenta, marker.BackColor);
		}

		[Fact]
		public void TheSizeBoxesGiveThePictureBoxTheirSizeAndTheFeedItsHeight()
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Feed_Picture feed = new Channel_Picture(0, xml.xmlSettings.ChannelsPicture[0].Items, ref xml).items[0];
			feed.numericUpDownWidth.Value = 640;
			feed.numericUpDownHeight.Value = 480;
			Assert.Equal(new Size(640, 480), feed.pictureBox.Size);
			// The feed is 376 pixels plus the picture height: 376 + 480 = 856.
			Assert.Equal(376 + 480, feed.Height);
		}

		[Fact]
		public void ASavedRefreshOf0GivesEveryFeed60()
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			FeedPicture saved = xml.xmlSettings.ChannelsPicture[0].Items[0];
			saved.Refresh = 0;
			// The same saved item is used twice, so the second feed also gets its own 60.
			Channel_Picture channel = new Channel_Picture(0, new[] { saved, saved }, ref xml);
			Assert.Equal(60, channel.items[1].numericUpDownRefresh.Value);
		}

		[Fact]
		public void FtpClientDownloadsAndARefusedLoginThrows()
		{
			using (TestFtpServer server = new TestFtpServer("user", "secret"))
			{
				server.Files["cam.jpg"] = Jpeg(8, 8);
				string local = Path.GetTempFileName();
				FtpClient client = new FtpClient(server.Host, "user", "secret");
				client.Login();
				client.BinaryMode = true;
				client.Download("dir/cam.jpg", local);
				client.Close();
				Assert.Equal(server.Files["cam.jpg"], File.ReadAllBytes(local));
				Assert.Throws<WebException>(() => new FtpClient(server.Host, "user", "wrong").Login());
			}
		}

		[Fact]
		public void AviWorkAppendsFramesThatAnotherReaderFinds()
		{
			string avi = Path.Combine(NewFolder(), "cam.avi");
			Bitmap red = Filled(40, 30, Color.Red), blue = Filled(40, 30, Color.Blue);
			new AviWork(avi, ref red, 40, 30, 5, false, false);
			// The second frame goes through the compressor choice ("3.Choose New One").
			AviInstruments.AVICOMPRESSOPTIONS options = default(AviInstruments.AVICOMPRESSOPTIONS);
			new AviWork(ref options);
			new AviWork(avi, ref blue, 40, 30, 5, true, false, ref options);
			string figures = "";
			new AviWork(avi, ref figures);
			// Frame Size is 40 * 30 * 3 = 3600 bytes at 24 bits per pixel.
			Assert.Equal("Width: 40\r\nHeight: 30\r\nFrame Rate: 5\r\nFrame Size: 3600\r\nBits Per Pixel: 24\r\nCount of Frames: 2", figures);
			// The frames lie in the movi list as "00db" chunks of bottom-up BGR rows (120 bytes each).
			byte[] bytes = File.ReadAllBytes(avi);
			// ASCII decoding gives one character per byte, so the string index equals the byte
			// offset.
			int first = Encoding.ASCII.GetString(bytes).IndexOf("movi") + 4;
			Assert.Equal("00db", Encoding.ASCII.GetString(bytes, first, 4));
			// A chunk is a 4-byte id, a 4-byte length and its data, so the next chunk starts 8 +
			// length bytes later.
			int second = first + 8 + BitConverter.ToInt32(bytes, first + 4);
			Assert.Equal("00db", Encoding.ASCII.GetString(bytes, second, 4));
			// The middle pixel: row 15 * 120 bytes plus column 20 * 3 bytes = 1860. Red is 0,0,255
			// in BGR order, blue 255,0,0.
			int middle = 15 * 120 + 20 * 3;
			Assert.Equal(new byte[] { 0, 0, 255 }, new ArraySegment<byte>(bytes, first + 8 + middle, 3));
			Assert.Equal(new byte[] { 255, 0, 0 }, new ArraySegment<byte>(bytes, second + 8 + middle, 3));
		}

		[Fact]
		public void AFrameKeptAtItsOwnSizeIsWrittenWithA24BitHeader()
		{
			// Width and height 0 keep the frame as it is: here a 32-bit bitmap, written as 24-bit rows.
			string avi = Path.Combine(NewFolder(), "cam.avi");
			Bitmap red = Filled(40, 30, Color.Red);
			new AviWork(avi, ref red, 0, 0, 5, false, false);
			string figures = "";
			new AviWork(avi, ref figures);
			Assert.Contains("Frame Size: 3600\r\nBits Per Pixel: 24", figures);
		}
	}

	/// <summary>A small FTP server on this machine for one user: passive downloads of the Files (by file name).</summary>
	public sealed class TestFtpServer : IDisposable
	{
		public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
		public readonly string Host;
		/// <summary>
		/// Port 0 lets the system pick a free port; Host reports it.
		/// </summary>
		readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		readonly string user, password;

		public TestFtpServer(string user, string password)
		{
			this.user = user;
			this.password = password;
			listener.Start();
			Host = "localhost:" + ((IPEndPoint)listener.LocalEndpoint).Port;
			new Thread(Accept) { IsBackground = true }.Start();
		}

		void Accept()
		{
			while (true)
			{
				TcpClient client;
				// AcceptTcpClient throws once Dispose stops the listener, which ends this thread.
				try { client = listener.AcceptTcpClient(); } catch { return; }
				new Thread(() => Serve(client)) { IsBackground = true }.Start();
			}
		}

		void Serve(TcpClient client)
		{
			using (client)
			{
				StreamReader reader = new StreamReader(client.GetStream());
				StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\r\n" };
				string line, given = null;
				TcpListener data = null;
				writer.WriteLine("220 ready");
				while ((line = reader.ReadLine()) != null)
				{
					string argument = line.Contains(" ") ? line.Substring(line.IndexOf(' ') + 1) : "";
					byte[] body;
					switch (line.Split(' ')[0].ToUpperInvariant())
					{
						case "USER": given = argument; writer.WriteLine("331 password please"); break;
						// The name given by the last USER has to match as well as the password.
						case "PASS": writer.WriteLine(given == user && argument == password ? "230 logged in" : "530 login incorrect"); break;
						case "PWD": writer.WriteLine("257 \"/\""); break;
						case "PASV":
							data = new TcpListener(IPAddress.Loopback, 0);
							data.Start();
							int port = ((IPEndPoint)data.LocalEndpoint).Port;
							// The port is sent as high and low byte: 50000 gives 195,80 (195 * 256
							// + 80).
							writer.WriteLine("227 Entering Passive Mode (127,0,0,1," + port / 256 + "," + port % 256 + ")");
							break;
						case "RETR":
							// Only the file name is looked up, so "dir/cam.jpg" finds "cam.jpg".
							if (!Files.TryGetValue(Path.GetFileName(argument), out body)) { writer.WriteLine("550 no such file"); break; }
							writer.WriteLine("150 sending");
							// The data goes over the listener of the preceding PASV, which serves
							// one transfer and is then stopped.
							using (TcpClient transfer = data.AcceptTcpClient()) transfer.GetStream().Write(body, 0, body.Length);
							data.Stop();
							writer.WriteLine("226 sent");
							break;
						case "QUIT": writer.WriteLine("221 bye"); return;
						// Any other command, such as TYPE, gets 200, so the client's binary mode
						// is accepted.
						default: writer.WriteLine("200 ok"); break;
					}
				}
			}
		}

		public void Dispose()
		{
			listener.Stop();
		}
	}
}
