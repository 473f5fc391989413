using System.IO;
using System.Net;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Fetches files from an FTP server as a user; host may carry a port ("host:2121"). Every
	/// failure throws a WebException.
	/// </summary>
	public class FtpClient
	{
		string host;
		NetworkCredential credentials;
		/// <summary>
		/// True: files are transferred as binary (TYPE I), otherwise as text (TYPE A).
		/// </summary>
		public bool BinaryMode = false;

		public FtpClient(string host, string user, string password)
		{
			this.host = host;
			this.credentials = new NetworkCredential(user, password);
		}

		FtpWebRequest Request(string remotePath, string method)
		{
			FtpWebRequest request = (FtpWebRequest)WebRequest.Create("ftp://" + host + "/" + remotePath);
			request.Method = method;
			request.Credentials = credentials;
			request.UseBinary = BinaryMode;
			return request;
		}

		/// <summary>
		/// Logs in and asks for the working directory, so a refused user or password fails here.
		/// </summary>
		public void Login()
		{
			Request("", WebRequestMethods.Ftp.PrintWorkingDirectory).GetResponse().Close();
		}

		public void Download(string remotePath, string localFile)
		{
			using (WebResponse response = Request(remotePath, WebRequestMethods.Ftp.DownloadFile).GetResponse())
			using (Stream remote = response.GetResponseStream())
			using (Stream local = File.Create(localFile))
			{
				remote.CopyTo(local);
			}
		}

		public void Close()
		{
		}
	}
}
