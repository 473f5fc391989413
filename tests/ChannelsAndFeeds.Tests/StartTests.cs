using System.IO;
using ChannelsAndFeeds;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class StartTests
	{
		[Fact]
		public void DefaultSettingsGiveTheMyRssAndFilesPages()
		{
			var xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Assert.Equal("c[MyRss]", new Channel_MyRss(ref xml).Text);
			Assert.Equal("c-p[Files]", new Channel_PublishFiles(ref xml).Text);
		}
	}
}
