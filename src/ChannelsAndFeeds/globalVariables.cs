using System.Collections;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// The tag-name tables that Feed_Rss builds once and every feed reads.
	/// </summary>
	public class globalVariables
	{
		public static Hashtable rssItemTags;
		public static Hashtable rssChannelTags;
	}
}
