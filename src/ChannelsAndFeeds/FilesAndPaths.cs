using System.IO;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Where the band keeps its files: the folder that holds ChannelsAndFeeds.dll (ending with a
	/// separator) and Settings.xml in it.
	/// </summary>
	public class FilesAndPaths
	{
		public string installedDirectory;
		public string fileXmlSettings;

		public FilesAndPaths()
		{
			installedDirectory = Path.GetDirectoryName(typeof(FilesAndPaths).Assembly.Location) + Path.DirectorySeparatorChar;
			fileXmlSettings = installedDirectory + "Settings.xml";
		}
	}
}
