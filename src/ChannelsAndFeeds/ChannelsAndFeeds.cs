/*
 * Holds the application's settings as a tree of public-field classes that XmlSerializer maps to
 * and from an XML file whose root element is ChannelsAndFeeds. XmlSerialization builds one
 * serializer for XmlSettings and keeps the current tree in xmlSettings, which stays null until a
 * load or the defaults fill it. LoadSettingsIntoValues replaces the tree with the file's contents,
 * and SaveSettingsFromValues writes the tree back, doing nothing while it is null.
 * LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile builds a complete default tree with
 * one RSS feed and one picture feed, then saves it at once. Each of the three shows an exception
 * in a message box and then rethrows it, so callers still have to handle the failure.
 */
using System;
using System.IO;
using System.Resources;
using System.Xml;
using System.Windows.Forms;
using System.Runtime.Serialization.Formatters.Binary;
using Microsoft.Win32;
using BandObjectLib;
using mshtml;

namespace ChannelsAndFeeds
{
	/// <summary>
	/// Wraps one XmlSerializer and the settings tree it reads and writes; callers edit xmlSettings
	/// directly between a load and a save.
	/// </summary>
	public class XmlSerialization
	{
		
		/// <summary>
		/// Built once in the constructor for XmlSettings and reused by every load and save.
		/// </summary>
		System.Xml.Serialization.XmlSerializer xmlSerializer;
		/// <summary>
		/// Null until a load succeeds or the defaults are built; other code reads and changes the
		/// fields through this reference and then calls SaveSettingsFromValues.
		/// </summary>
		public XmlSettings xmlSettings;
		public XmlSerialization() 
		{
			xmlSerializer = new System.Xml.Serialization.XmlSerializer(typeof(XmlSettings));
			xmlSettings = null;
		}

		/// <summary>
		/// Builds every node of the tree before assigning any value, so nested fields reached along
		/// this path are never null. Because xmlSettings is replaced first, a failure partway
		/// leaves a partly filled tree in place.
		/// </summary>
		public void LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(string fileName)
		{
			try
			{	
				xmlSettings = new XmlSettings();
				xmlSettings.Counts = new Count();
				
				// The RSS list and the picture list each start with exactly one channel that holds
				// exactly one feed.
				xmlSettings.ChannelsRss = new ChannelRss[1] {new ChannelRss()};
				xmlSettings.ChannelsRss[0].Items = new FeedRss[1] {new FeedRss()};
				
				xmlSettings.ChannelsPicture = new ChannelPicture[1] {new ChannelPicture()};
				xmlSettings.ChannelsPicture[0].Items = new FeedPicture[1] {new FeedPicture()};

				xmlSettings.ChannelPublishRss = new ChannelPublishRss(); 
				xmlSettings.ChannelPublishRss.FeedPublishRss = new FeedPublishRss();
				
				xmlSettings.ChannelPublishPicture = new ChannelPublishPicture();
				xmlSettings.ChannelPublishPicture.FeedPublishPicture = new FeedPublishPicture();
				
				xmlSettings.ChannelPublishFiles  = new ChannelPublishFiles();
				xmlSettings.ChannelPublishFiles.FeedPublishFiles = new FeedPublishFiles();
				// Empty arrays rather than null, so code that loops over these Items after this
				// path finds zero entries instead of a null reference.
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.Items = new FeedPublishFilesItem[0];
				
				xmlSettings.ChannelPublishScreen  = new ChannelPublishScreen();
				xmlSettings.ChannelPublishScreen.FeedPublishScreen = new FeedPublishScreen();

				xmlSettings.ChannelMyRss  = new ChannelMyRss();
				xmlSettings.ChannelMyRss.FeedMyRss = new FeedMyRss();
				xmlSettings.ChannelMyRss.FeedMyRss.Items = new ChannelItemMyRss[0];
				
				xmlSettings.ChannelSettings  = new ChannelSettings();
				xmlSettings.ChannelSettings.FeedSettings = new FeedSettings();
				
				
				// Counts is stored apart from the arrays; here each count equals the length of its
				// one-entry array (1 channel, 1 feed).
				xmlSettings.Counts.Rss = 1;
				xmlSettings.Counts.Picture = 1;
				
				

				// RSS feed fields are all strings, so the flags are the text "false" and the
				// refresh interval is the text "15"; any parsing is left to whoever reads them.
				// The feed starts disabled.
				xmlSettings.ChannelsRss[0].Items[0].EnableDisable = "false";
				xmlSettings.ChannelsRss[0].Items[0].Title = "Yahoo";
				xmlSettings.ChannelsRss[0].Items[0].Url = "http://rss.news.yahoo.com/rss/earnings";
				xmlSettings.ChannelsRss[0].Items[0].Category = "Business";
				xmlSettings.ChannelsRss[0].Items[0].Description = "Company Earnings";
				xmlSettings.ChannelsRss[0].Items[0].Date = "Today";
				xmlSettings.ChannelsRss[0].Items[0].ExpandAll = "false";
				xmlSettings.ChannelsRss[0].Items[0].Refresh = "15";

				// Unlike the RSS feed, the picture feed uses bool and decimal fields, so these
				// values are written as XML booleans and numbers and must parse as such when
				// loaded. Capture is 100 by 80 and refreshes every 60, with saving turned off.
				xmlSettings.ChannelsPicture[0].Items[0].EnableDisable = false;
				xmlSettings.ChannelsPicture[0].Items[0].Title = "Web Camera - OceanCity";
				xmlSettings.ChannelsPicture[0].Items[0].Url = "http://www.oceancitycam.com/images/board1.jpg";
				xmlSettings.ChannelsPicture[0].Items[0].Width = 100;
				xmlSettings.ChannelsPicture[0].Items[0].Height = 80;
				xmlSettings.ChannelsPicture[0].Items[0].Refresh = 60;
				xmlSettings.ChannelsPicture[0].Items[0].SaveInPictures = "No";
				xmlSettings.ChannelsPicture[0].Items[0].SaveInPicturesPath = @"C:\";
				xmlSettings.ChannelsPicture[0].Items[0].SaveInAvi = false;
				xmlSettings.ChannelsPicture[0].Items[0].FrameRate = 1;
				xmlSettings.ChannelsPicture[0].Items[0].Compressor = "No";
				xmlSettings.ChannelsPicture[0].Items[0].SizeOfAvi = 50;
				xmlSettings.ChannelsPicture[0].Items[0].SaveInAviPath = @"C:\";
 
				 
				// Each publish section starts disabled for both normal and mobile delivery, and
				// its address fields hold sample values for the user to replace.
				xmlSettings.ChannelPublishRss.FeedPublishRss.EnableDisableNormal = "false";
				xmlSettings.ChannelPublishRss.FeedPublishRss.EmailAddressNormal = "yourNormalEmail@yourWebServer.com";
				xmlSettings.ChannelPublishRss.FeedPublishRss.EnableDisableMobile = "false";
				xmlSettings.ChannelPublishRss.FeedPublishRss.Email2Sms = "yourWeb2SmsEmail@yourMobileServer.com";

				xmlSettings.ChannelPublishPicture.FeedPublishPicture.EnableDisableNormal = "false";
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.EmailAddressNormal = "yourNormalEmail@yourWebServer.com";
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.EnableDisableMobile = "false";
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.PictureFormatsMobile = "jpg";
				// Mobile picture settings are text as well: quality "100" and a size of "100" by
				// "80".
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.QualityLevelMobile = "100"; 
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.WidthMobile = "100";
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.HeightMobile = "80";
				xmlSettings.ChannelPublishPicture.FeedPublishPicture.Email2Sms = "yourWeb2SmsEmail@yourMobileServer.com";
				
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableNormal = "false";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.EmailAddressNormal = "yourNormalEmail@yourWebServer.com";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.EnableDisableMobile = "false";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.PictureFormatsMobile = "jpg";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.QualityLevelMobile = "100"; 
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.WidthMobile = "100";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.HeightMobile = "80";
				xmlSettings.ChannelPublishFiles.FeedPublishFiles.Email2Sms = "yourWeb2SmsEmail@yourMobileServer.com";

				xmlSettings.ChannelPublishScreen.FeedPublishScreen.EnableDisableNormal = "false";
				// Screen publishing keeps separate normal ("gif", 800 by 600) and mobile ("jpg",
				// 100 by 80) formats, with refresh "60".
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.Refresh = "60";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.PictureFormatsNormal = "gif";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.WidthNormal = "800";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.HeightNormal = "600";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.EmailAddressNormal = "yourNormalEmail@yourWebServer.com";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.EnableDisableMobile = "false";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.PictureFormatsMobile = "jpg";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.QualityLevelMobile = "100"; 
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.WidthMobile = "100";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.HeightMobile = "80";
				xmlSettings.ChannelPublishScreen.FeedPublishScreen.Email2Sms = "yourWeb2SmsEmail@yourMobileServer.com";

				xmlSettings.ChannelMyRss.FeedMyRss.EnableDisable = "false";
				xmlSettings.ChannelMyRss.FeedMyRss.ExpandAll = "false";
				
				xmlSettings.ChannelSettings.FeedSettings.EnableDisableWebServer = "false";
								

				
				
				// Written straight to disk so the next load finds a complete file. If this save
				// fails, it shows its own message box and rethrows; the catch below then shows a
				// second box and rethrows again.
				SaveSettingsFromValues(fileName);
			}
			catch(Exception ex)
			{
				// The bare throw keeps the original exception and stack trace for the caller.
				MessageBox.Show(ex.Message, ex.Source);
				throw;
			}
		}

		/// <summary>
		/// Replaces xmlSettings only when deserialization succeeds; if it throws, the assignment
		/// never runs and the previous tree, or null, stays in place.
		/// </summary>
		public void LoadSettingsIntoValues(string fileName)
		{

			TextReader textReader = null;
			try
			{
				// A missing or locked file throws here and lands in the same catch as malformed
				// XML.
				textReader = new StreamReader(fileName);
				xmlSettings = (XmlSettings)xmlSerializer.Deserialize(textReader);
			}
			catch(Exception ex)
			{
				
				// The text promises a replacement with defaults, but this method only reports and
				// rethrows; the replacement is left to whoever catches the exception.
				MessageBox.Show(ex.Message + "\nCan't load 'Settings.xml' file. It will be replaced with default one", ex.Source);
				throw;
			}
			finally 
			{
			
				// textReader is still null when the StreamReader constructor itself threw, so
				// Close is only called on a reader that was opened.
				if (textReader != null)
				{
					textReader.Close();
				}
	            textReader = null;
                GC.Collect();

			}
			
		}

		/// <summary>
		/// Returns without writing or throwing when xmlSettings is null, so it is called after a
		/// load or after the defaults are built.
		/// </summary>
		public void SaveSettingsFromValues(string fileName)
		{

			if (xmlSettings != null)
			{
				TextWriter textWriter = null;

				try
				{
					// StreamWriter with a path creates the file or overwrites an existing one, so
					// an exception during Serialize can leave a partly written file behind.
					textWriter = new StreamWriter(fileName);
					xmlSerializer.Serialize(textWriter, xmlSettings);
				}
				catch(Exception ex)
				{
					MessageBox.Show(ex.Message, ex.Source);
					throw;
				}
				finally 
				{
					// Guarded because the writer is null when opening the file failed; Flush and
					// Close write buffered text and release the file before the next load opens
					// it.
					if (textWriter != null)
					{
						textWriter.Flush();
	                	textWriter.Close();
					}
	                textWriter = null;
                    GC.Collect();
				}
			}
		}
	}

	/// <summary>
	/// Fixes the root element name to ChannelsAndFeeds with no namespace; a file with any other
	/// root fails to deserialize.
	/// </summary>
	[System.Xml.Serialization.XmlRoot("ChannelsAndFeeds", Namespace="", IsNullable=false)]
	public class XmlSettings
	{

		/// <summary>
		/// XmlSerializer writes public fields as child elements named after the field, in
		/// declaration order; array fields become a wrapper element whose children are named after
		/// the element type.
		/// </summary>
		public Count Counts;
		public ChannelRss[] ChannelsRss;
		public ChannelPicture[] ChannelsPicture;
	

		public ChannelPublishRss ChannelPublishRss;
		public ChannelPublishPicture ChannelPublishPicture;
		public ChannelPublishFiles ChannelPublishFiles;
		public ChannelPublishScreen ChannelPublishScreen;

		public ChannelMyRss ChannelMyRss;
		public ChannelSettings ChannelSettings;

	}
	
	/******************************************
	* Count
	******************************************/	
	public class Count
	{
		/// <summary>
		/// Unsigned, so a negative number in the file fails deserialization.
		/// </summary>
		public uint Rss;
		public uint Picture;
	}

	/******************************************
	* ChannelRss
	******************************************/	
	public class ChannelRss
	{
		/// <summary>
		/// Feeds of one RSS channel; the defaults create exactly one.
		/// </summary>
		public FeedRss[] Items;
	}
	
	/******************************************
	* ChannelPicture
	******************************************/	
	public class ChannelPicture
	{
		public FeedPicture[] Items;
	}

	/******************************************
	* ChannelPublishRss
	******************************************/	
	public class ChannelPublishRss
	{
		public FeedPublishRss FeedPublishRss;
	}
	
	/******************************************
	* ChannelPublishPicture
	******************************************/	
	public class ChannelPublishPicture
	{
		public FeedPublishPicture FeedPublishPicture;
	}

	/******************************************
	* ChannelPublishFiles
	******************************************/	
	public class ChannelPublishFiles
	{
		public FeedPublishFiles FeedPublishFiles;
	}
	
	/******************************************
	* ChannelPublishScreen
	******************************************/	
	public class ChannelPublishScreen
	{
		public FeedPublishScreen FeedPublishScreen;
	}

	/******************************************
	* ChannelMyRss
	******************************************/	
	public class ChannelMyRss
	{
		public FeedMyRss FeedMyRss;
	}
	
	/******************************************
	* ChannelSettings
	******************************************/	
	public class ChannelSettings
	{
		public FeedSettings FeedSettings;
	}

	/******************************************
	* FeedRss
	******************************************/	
	public class FeedRss
	{
		/// <summary>
		/// Every field is text, including the flags and the refresh interval, so the XML accepts
		/// any value here and checking it is up to the code that reads it.
		/// </summary>
		public string EnableDisable;
		public string Title;
		public string Url;
		public string Category;
		public string Description;
		public string Date;
		public string ExpandAll;
		public string Refresh;
	}
		
	/******************************************
	* FeedPicture
	******************************************/	
	public class FeedPicture
	{
		
		/// <summary>
		/// Typed fields: the file must hold a valid boolean or decimal in these elements or the
		/// whole load fails.
		/// </summary>
		public bool EnableDisable;
		public string Title;
		public string Url;
		public decimal Width;
		public decimal Height;
		public decimal Refresh;

		/// <summary>
		/// SaveInPictures is text ("No" by default), while SaveInAvi is a bool.
		/// </summary>
		public string SaveInPictures;
		public string SaveInPicturesPath;

		public bool SaveInAvi;
		public decimal FrameRate;
		public string Compressor;
		public decimal SizeOfAvi;
		public string SaveInAviPath;
	}
		
	/******************************************
	* FeedPublishRss
	******************************************/	
	public class FeedPublishRss
	{
		public string EnableDisableNormal;
		public string EmailAddressNormal;

		public string EnableDisableMobile;
		public string Email2Sms;
	}

	/******************************************
	* FeedPublishPicture
	******************************************/	
	public class FeedPublishPicture
	{
		public string EnableDisableNormal;
		public string EmailAddressNormal;
		
		public string EnableDisableMobile;
		public string PictureFormatsMobile;
		public string QualityLevelMobile;
		public string WidthMobile;
		public string HeightMobile;
		public string Email2Sms;
	}	

	/******************************************
	* FeedPublishFiles
	******************************************/	
	public class FeedPublishFiles
	{
		public string EnableDisableNormal;
		public string EmailAddressNormal;
		
		public string EnableDisableMobile;
		public string PictureFormatsMobile;
		public string QualityLevelMobile;
		public string WidthMobile;
		public string HeightMobile;
		public string Email2Sms;

		/// <summary>
		/// File entries to publish, each with source, price and description as text; the defaults
		/// start with none.
		/// </summary>
		public FeedPublishFilesItem[] Items;
	}	

	public class FeedPublishFilesItem
	{
		public string Source;
		public string Price;
		public string Description;
	}	

	/******************************************
	* FeedPublishScreen
	******************************************/	
	public class FeedPublishScreen
	{
		public string EnableDisableNormal;
		public string Refresh;
		public string PictureFormatsNormal;
		public string WidthNormal;
		public string HeightNormal;
		public string EmailAddressNormal;
		
		public string EnableDisableMobile;
		public string PictureFormatsMobile;
		public string QualityLevelMobile;
		public string WidthMobile;
		public string HeightMobile;
		public string Email2Sms;
	
	}	
	
	/******************************************
	* FeedMyRss
	******************************************/	
	public class FeedMyRss
	{
		public string EnableDisable;
		public string ExpandAll;
		/// <summary>
		/// Two levels: each ChannelItemMyRss holds its own array of FeedItemMyRss entries.
		/// </summary>
		public ChannelItemMyRss[] Items;
	}	

	public class ChannelItemMyRss
	{
		public string Title;
		public string Link;
		public string Description;
		public string Category;
		public string LastBuildDate;
	
		public FeedItemMyRss[] Items;
	}	

	public class FeedItemMyRss
	{
		public string Title;
		public string Link;
		public string Description;
		public string PubDate;
	}

	

	/******************************************
	* FeedSettings
	******************************************/	
	public class FeedSettings
	{
		/// <summary>
		/// Single text flag; the defaults set it to "false".
		/// </summary>
		public string EnableDisableWebServer;
	}	
}
