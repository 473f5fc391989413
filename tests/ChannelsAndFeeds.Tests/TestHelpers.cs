using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The band keeps one Settings.xml and one WebServer folder beside the dll: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ChannelsAndFeeds.Tests
{
	/// <summary>Pumps the WinForms queue, and closes message boxes that the code under test shows.</summary>
	public static class Ui
	{
		/// <summary>Runs the queue until done() or the time is up; returns done().</summary>
		public static bool Pump(Func<bool> done, int milliseconds = 10000)
		{
			DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
			while (!done() && DateTime.Now < end)
			{
				Application.DoEvents();
				Thread.Sleep(20);
			}
			return done();
		}

		/// <summary>Runs action while every message box that opens is closed at once; returns their texts.</summary>
		public static List<string> ClosingMessageBoxes(Action action)
		{
			List<string> seen = new List<string>();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				foreach (Form form in new List<Form>(OpenForms()))
					if (form.GetType().Name.Contains("MessageBox"))
					{
						seen.Add(form.Text + ": " + form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
						form.Close();
					}
			};
			timer.Start();
			try { action(); }
			finally { timer.Stop(); timer.Dispose(); }
			return seen;
		}

		static IEnumerable<Form> OpenForms()
		{
			foreach (Form f in Application.OpenForms) yield return f;
		}
	}

	/// <summary>A small HTTP server on this machine that answers GETs with the bytes put in Files.</summary>
	public sealed class TestHttpServer : IDisposable
	{
		public readonly Dictionary<string, byte[]> Files = new Dictionary<string, byte[]>();
		readonly HttpListener listener = new HttpListener();
		public readonly string Url;

		public TestHttpServer()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			Url = "http://localhost:" + port + "/";
			listener.Prefixes.Add(Url);
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
		}

		void Serve()
		{
			while (listener.IsListening)
			{
				HttpListenerContext context;
				try { context = listener.GetContext(); } catch { return; }
				byte[] body;
				lock (Files) Files.TryGetValue(context.Request.Url.AbsolutePath.TrimStart('/'), out body);
				context.Response.StatusCode = body == null ? 404 : 200;
				if (body != null) context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}

		public void Dispose()
		{
			listener.Close();
		}
	}
}
