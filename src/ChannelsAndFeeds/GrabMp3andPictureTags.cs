/*
 * Reads and rewrites the 128-byte ID3v1 tag at the end of an MP3 file, and turns the property
 * items of a System.Drawing image into readable "Name: value" lines. MP3_ReadTags fills the
 * private id3 fields from the file, and MP3_WriteTags encodes those same fields back. The fields
 * are therefore the state the two methods share, and a write that follows a read puts the read
 * values back in trimmed, width-limited form. Each public method clears the caller's ArrayList and
 * then appends its own lines. A failed MP3 read yields empty values, a failed file access during a
 * write shows a message box, and an image item that cannot be decoded is skipped.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Text;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.InteropServices.Expando;
using System.Runtime.CompilerServices;

namespace ChannelsAndFeeds
{
	public class GrabMp3andPictureTags
	{
		/// <summary>
		/// The tag values shared by read and write. MP3_ReadTags sets them from a file and
		/// MP3_WriteTags encodes them, so on one instance they carry over from one call to the
		/// next.
		/// </summary>
		string id3Title;
		string id3Artist;
		string id3Album;
		private string id3Comment;
		private string id3GenreName;
		/// <summary>
		/// Genre names indexed by the genre byte of the tag. The position in the array is the code,
		/// so "Blues" is 0 and "Rock" is 17.
		/// </summary>
		private string[] stringGenre;
		/// <summary>
		/// Zero stands for a missing or unreadable year.
		/// </summary>
		private int id3Year;
		/// <summary>
		/// Zero stands for no track number.
		/// </summary>
		private int id3TrackNumber;
		/// <summary>
		/// The raw genre byte, 0 to 255, kept apart from its name so that MP3_WriteTags can write
		/// the code back.
		/// </summary>
		private int id3Genre;

		/// <summary>
		/// Sets empty defaults. A write made before any read therefore encodes a tag holding only
		/// "TAG", nul padding, the year text "0" and zero track and genre bytes.
		/// </summary>
		public GrabMp3andPictureTags()
		{
			this.id3Title = "";
			this.id3Artist = "";
			this.id3Album = "";

			this.id3Year = 0;
			this.id3Comment = "";
			this.id3TrackNumber = 0;
			this.id3Genre = 0;
			this.id3GenreName = "";


			// Do not reorder or insert entries. MP3_ReadTags maps the genre byte to a name by
			// index, so any shift would change the name shown for every later code.
			this.stringGenre = new string[] { "Blues", "Classic Rock", "Country", "Dance", "Disco", "Funk", "Grunge", "Hip-Hop", "Jazz", "Metal", "New Age", "Oldies", "Other", "Pop", "R&B", "Rap", 
			"Reggae", "Rock", "Techno", "Industrial", "Alternative", "Ska", "Death Metal", "Pranks", "Soundtrack", "Euro-Techno", "Ambient", "Trip-Hop", "Vocal", "Jazz+Funk", 
			"Fusion", "Trance", "Classical", "Instrumental", "Acid", "House", "Game", "Sound Clip", "Gospel", "Noise", "AlternRock", "Bass", "Soul", "Punk", 
			"Space", "Meditative", "Instrumental Pop", "Instrumental Rock", "Ethnic", "Gothic", "Darkwave", "Techno-Industrial", "Electronic", "Pop-Folk", "Eurodance", "Dream", 
			"Southern Rock", "Comedy", "Cult", "Gangsta", "Top 40", "Christian Rap", "Pop/Funk", "Jungle", "Native American", "Cabaret", "New Wave", "Psychadelic", "Rave", "Showtunes", 
			"Trailer", "Lo-Fi", "Tribal", "Acid Punk", "Acid Jazz", "Polka", "Retro", "Musical", "Rock & Roll", "Hard Rock", "Folk", "Folk/Rock", "National Folk", "Swing", 
			"Bebob", "Latin", "Revival", "Celtic", "Bluegrass", "Avantgarde", "Gothic Rock", "Progressive Rock", "Psychedelic Rock", "Symphonic Rock", "Slow Rock", "Big Band", "Chorus", "Easy Listening", 
			"Acoustic", "Humour", "Speech", "Chanson", "Opera", "Chamber Music", "Sonata", "Symphony", "Booty Bass", "Primus", "Porn Groove", "Satire", "Slow Jam", "Club", "Tango", "Samba", "Folklore" };
		}


		/// <summary>
		/// Parses the ID3v1 tag in the file's last 128 bytes into the fields and reports them as
		/// seven "Label: value" lines. Fixed byte offsets locate each field. Any failure, including
		/// a file with no tag, resets every field to empty or zero instead of throwing. The list
		/// therefore always ends with the same seven labels in the same order.
		/// </summary>
		public void MP3_ReadTags(string fileName, ref ArrayList arrayTagsMp3)
		{
			// Cleared first so that the list only ever holds the lines for this file.
			arrayTagsMp3.Clear();
			FileStream readStream = null;
			try
			{
				// FileShare.Read lets other readers keep the file open while the tag is read.
				readStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
				byte[] buffer = new byte[128];

				// The tag sits at a fixed place, the last 128 bytes. On a file shorter than that,
				// the seek goes before the start and throws, and the catch below then resets the
				// fields.
				readStream.Seek(-128L, SeekOrigin.End);
				readStream.Read(buffer, 0, 128);

				// ASCII decoding gives one char for each byte, with bytes above 0x7F becoming '?'.
				// So every index into str below equals the byte offset in the tag.
				Encoding encoding = new ASCIIEncoding();
				string str = encoding.GetString(buffer);

				// The three bytes "TAG" at offset 0 are what mark a real ID3v1 tag. Without them
				// the remaining bytes are audio data.
				if (str.Substring(0, 3) == "TAG")
				{
					// Title is bytes 3 to 32. Unlike the next fields it is not trimmed, only cut
					// at its first nul, so any space padding stays in the title.
					this.id3Title = str.Substring(3, 30);
					truncateAtFirstNul(ref this.id3Title);
					// Artist is bytes 33 to 62 and album bytes 63 to 92. Trim does not remove nul
					// chars, so nul padding such as "Band\0\0\0" survives the Trim and is cut by
					// truncateAtFirstNul.
					this.id3Artist = str.Substring(33, 30).Trim();
					truncateAtFirstNul(ref this.id3Artist);
					this.id3Album = str.Substring(63, 30).Trim();
					truncateAtFirstNul(ref this.id3Album);
					try
					{
						// The year is four text digits at bytes 93 to 96. "1999" becomes 1999.
						// Text that Convert cannot parse, such as letters, makes it throw, and the
						// year falls back to 0 without failing the whole read.
						this.id3Year = Convert.ToInt32(str.Substring(93, 4).Trim());
					}
					catch
					{
						this.id3Year = 0;
					}
					// Only 28 comment bytes, 97 to 124, are read. This follows the ID3v1.1 layout,
					// which keeps bytes 125 and 126 for the track number.
					this.id3Comment = str.Substring(97, 28).Trim();
					truncateAtFirstNul(ref this.id3Comment);
					// In ID3v1.1 a nul at byte 125 means byte 126 holds a track number. Any other
					// value there means those bytes are text belonging to a longer comment, so no
					// track number is taken.
					if (str[125] == '\0')
					{
						// The raw byte is used rather than str[126], because the ASCII decoding
						// would turn any track above 127 into '?'.
						this.id3TrackNumber = buffer[126];
					}
					else
					{
						this.id3TrackNumber = 0;
					}
					// The genre byte can be 0 to 255. The table holds far fewer names, so the
					// range check below is needed before indexing.
					this.id3Genre = buffer[127];
					// For example, byte 17 gives "Rock", while 255, which is past the table, gives
					// an empty name and leaves id3Genre at 255.
					if (this.id3Genre < this.stringGenre.Length)
					{
						id3GenreName = this.stringGenre[this.id3Genre];
					}
					else
					{
						id3GenreName = "";
					}
				}
				else
				{
					// This exception is caught by the catch just below. A file without a tag
					// therefore takes the same path as an unreadable one and reports seven empty
					// or zero lines.
					throw new Exception("No Tag details found");
				}
			}
			catch
			{
				// Every field is reset so that values from an earlier file, or from a partly
				// parsed tag, never appear for this one.
				this.id3Album = "";
				this.id3Artist = "";
				this.id3Comment = "";
				this.id3Genre = 0;
				this.id3GenreName = "";
				this.id3Title = "";
				this.id3TrackNumber = 0;
				this.id3Year = 0;
				if (readStream != null)
				{
					// The stream is closed here and again in finally. A FileStream accepts a
					// second Close without error.
					readStream.Close();
				}
			}
			finally
			{
				if (readStream != null)
				{
					readStream.Close();
				}
			}

			// This runs on every path, so the caller always gets these seven lines in this order.
			// Missing numbers show as 0, for example "Year: 0".
			arrayTagsMp3.Add("Title: " + this.id3Title);
			arrayTagsMp3.Add("Artist: " + this.id3Artist);
			arrayTagsMp3.Add("Album: " + this.id3Album);
			arrayTagsMp3.Add("Year: " + this.id3Year);
			arrayTagsMp3.Add("Genre: " + this.id3GenreName);
			arrayTagsMp3.Add("Number: " + this.id3TrackNumber);
			arrayTagsMp3.Add("Comment: " + this.id3Comment);

		}


		/// <summary>
		/// Encodes the current field values as an ID3v1.1 tag. It overwrites an existing tag in
		/// place, or appends a new one, and then reports the values that were encoded. The list
		/// passed in is only an output and is cleared first. The values written come from the
		/// fields, usually as set by an earlier MP3_ReadTags.
		/// </summary>
		public void MP3_WriteTags(string fileName, ref ArrayList arrayTagsMp3)
		{
			arrayTagsMp3.Clear();
			// Trimming comes before the length cut, so leading or trailing spaces do not use up
			// the fixed field widths.
			this.id3Title = this.id3Title.Trim();
			this.id3Artist = this.id3Artist.Trim();
			this.id3Album = this.id3Album.Trim();
			this.id3Comment = this.id3Comment.Trim();

			// The text is cut to the field widths of 30, 30, 30 and 28 chars. With ASCII at one
			// byte per char, each copy below then stays inside its field and never runs into the
			// next offset.
			if (this.id3Title.Length > 30)
			{
				this.id3Title = this.id3Title.Substring(0, 30);
			}
			if (this.id3Artist.Length > 30)
			{
				this.id3Artist = this.id3Artist.Substring(0, 30);
			}
			if (this.id3Album.Length > 30)
			{
				this.id3Album = this.id3Album.Substring(0, 30);
			}
			// The comment is limited to 28 bytes and not 30, so that byte 125 stays nul and byte
			// 126 can hold the track number.
			if (this.id3Comment.Length > 28)
			{
				this.id3Comment = this.id3Comment.Substring(0, 28);
			}
			// A zeroed buffer makes every unused byte of a field nul padding, which MP3_ReadTags
			// later cuts off with truncateAtFirstNul. It also leaves byte 125 at zero, which marks
			// the ID3v1.1 track byte.
			byte[] buffer = new byte[128];
			for (int i = 0; i < buffer.Length; i++)
			{
				buffer[i] = 0;
			}
			ASCIIEncoding encoding = new ASCIIEncoding();
			// ASCIIEncoding writes a '?' byte for any char outside ASCII, so the byte count always
			// equals the char count checked above.
			byte[] bytes = encoding.GetBytes("TAG");

			Array.Copy(bytes, 0, buffer, 0, bytes.Length);

			bytes = encoding.GetBytes(this.id3Title);
			// The fields are copied to the same offsets that MP3_ReadTags reads: title 3, artist
			// 33, album 63, year 93 and comment 97.
			Array.Copy(bytes, 0, buffer, 3, bytes.Length);

			bytes = encoding.GetBytes(this.id3Artist);
			Array.Copy(bytes, 0, buffer, 33, bytes.Length);

			bytes = encoding.GetBytes(this.id3Album);
			Array.Copy(bytes, 0, buffer, 63, bytes.Length);

			// The year is written as decimal text. For example, 1999 fills bytes 93 to 96 with
			// "1999", while the default 0 writes a single "0" followed by nuls.
			bytes = encoding.GetBytes(Convert.ToString(id3Year));
			Array.Copy(bytes, 0, buffer, 93, bytes.Length);

			bytes = encoding.GetBytes(this.id3Comment);
			Array.Copy(bytes, 0, buffer, 97, bytes.Length);

			// The track number goes in byte 126, directly after the nul at byte 125 that marks it
			// as a track.
			buffer[126] = Convert.ToByte(this.id3TrackNumber);

			try
			{
				// Convert.ToByte throws for a genre below 0 or above 255. In that case byte 0,
				// which the genre table names "Blues", is stored instead.
				buffer[127] = Convert.ToByte(this.id3Genre);
			}
			catch
			{
				buffer[127] = 0;
			}
			FileStream writeStream = null;
			try
			{
				// FileMode.Open requires the file to exist already, and ReadWrite is needed
				// because the old tag is read before it is written over.
				writeStream = new FileStream(fileName, FileMode.Open, FileAccess.ReadWrite);
				byte[] dataBuffer = new byte[128];

				// The current last 128 bytes are read only to decide where the new tag goes. On a
				// file shorter than 128 bytes this seek throws and the message box is shown.
				writeStream.Seek(-128L, SeekOrigin.End);
				writeStream.Read(dataBuffer, 0, 128);

				// The bytes 0x54, 0x41 and 0x47 are ASCII "TAG". If a tag is present, the stream
				// seeks back over it so that the write replaces it and the file length stays the
				// same. Otherwise the new tag is appended and the file grows by 128 bytes.
				if (((dataBuffer[0] == 0x54) && (dataBuffer[1] == 0x41)) && (dataBuffer[2] == 0x47))
				{
					writeStream.Seek(-128L, SeekOrigin.End);
				}
				else
				{
					writeStream.Seek(0L, SeekOrigin.End);
				}
				writeStream.Write(buffer, 0, 128);

			}
			catch
			{
				// Any failure inside the try shows this message: a missing, locked or read-only
				// file, a file that is too short, or a failed write.
				MessageBox.Show("Unable to access:nIs it read only or already open?", "Unable to Access File");
				if (writeStream != null)
				{
					// The stream is flushed before it is closed, so that anything buffered is
					// pushed to the file.
					writeStream.Flush();
					writeStream.Close();
					// Closed here, so finally does not flush it again.
					writeStream = null;
				}
			}
			finally
			{
				// This is reached on success, or when the stream was never opened, in which case
				// writeStream is null and nothing is done.
				if (writeStream != null)
				{
					writeStream.Flush();
					writeStream.Close();
				}
			}

			// The lines report the trimmed and shortened values even when the write failed. The
			// genre line uses id3GenreName, the name kept from the last read, not one looked up
			// from id3Genre.
			arrayTagsMp3.Add("Title: " + this.id3Title);
			arrayTagsMp3.Add("Artist: " + this.id3Artist);
			arrayTagsMp3.Add("Album: " + this.id3Album);
			arrayTagsMp3.Add("Year: " + this.id3Year);
			arrayTagsMp3.Add("Genre: " + this.id3GenreName);
			arrayTagsMp3.Add("Number: " + this.id3TrackNumber);
			arrayTagsMp3.Add("Comment: " + this.id3Comment);

		}

		/// <summary>
		/// Cuts a string at its first nul char, which is how fixed-width tag fields end their text.
		/// For example, "Song\0\0" becomes "Song", "\0abc" becomes "", and a string with no nul is
		/// left as it is.
		/// </summary>
		static void truncateAtFirstNul(ref string pString)
		{
			int index = pString.IndexOf(Convert.ToChar(0));
			// A nul at index 0 means the field is blank. An empty string is assigned at once
			// instead of taking a Substring of length zero.
			if (index == 0)
			{
				pString = "";
				return;
			}
			// IndexOf returns -1 when there is no nul. In that case the whole string is kept, for
			// example a title that fills all 30 bytes.
			if (index > -1)
			{
				pString = pString.Substring(0, index);
			}
		}

		/// <summary>
		/// Lists the EXIF, TIFF and GPS property items of the image as "Name: value" lines. The
		/// switch on each item's Id chooses both the label and how its Value bytes are decoded. The
		/// image is only read; ref does not lead to any change to it here.
		/// </summary>
		public void ReadTags_Graphics(ref System.Drawing.Image image, ref ArrayList arrayTagsGraphics)
		{
			ushort ushortValue = 0;
			string strValue = "";

			arrayTagsGraphics.Clear();

			// Each PropertyItem carries a numeric Id and a raw Value byte array. Ids that have no
			// case in the switch add no line.
			foreach (PropertyItem item in image.PropertyItems)
			{
				// The try is placed inside the loop, so a Value too short for the BitConverter
				// read of its case drops only that item's line and the loop goes on to the next
				// item.
				try
				{
					// There are two decodings. Text items are decoded as ASCII and passed through
					// removeNonPrinatbleCharacters. Numeric items take the first 2 or 4 bytes of
					// Value in machine byte order, so an item holding several numbers or a
					// fraction shows only that first part.
					switch (item.Id)
					{
						case 0:
							// Ids 0 to 30 are the GPS tags, which GDI+ reports as property items
							// alongside the image tags.
							arrayTagsGraphics.Add("GPS Version ID: " + BitConverter.ToUInt16(item.Value, 0));
							break;
						case 1:
							arrayTagsGraphics.Add("North or South Latitude: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));
							break;
						case 2:
							// Only the first two bytes are read, so for a latitude only the low
							// part of its first stored number appears.
							arrayTagsGraphics.Add("GPS Latitude: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 3:
							arrayTagsGraphics.Add("East or West Longitude: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));
							break;
						case 4:
							arrayTagsGraphics.Add("GPS Longitude: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 5:
							// Enumerated tags map known codes to text. Any other code is shown as
							// "Undefined" and never as the raw number.
							// The altitude reference is a single byte.
							ushortValue = item.Value[0];
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("Altitude Reference: Sea Level");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Altitude Reference: Sea Level Reference (Negative Value)");
							}
							else
							{
								arrayTagsGraphics.Add("Altitude Reference: Undefined");
							}
							break;
						case 6:
							arrayTagsGraphics.Add("GPS Altitude: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;

						case 7:
							arrayTagsGraphics.Add("GPS time (atomic clock): " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;

						case 8:
							arrayTagsGraphics.Add("GPS Satellites Used for Measurement: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));
							break;
						case 9:
							// Only the first letter is tested, which lets trailing padding or a
							// nul left after cleaning not matter.
							strValue = removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value));
							if (strValue.StartsWith("A"))
							{
								arrayTagsGraphics.Add("GPS Receiver Status: Measurement in Progress");
							}
							else if (strValue.StartsWith("V"))
							{
								arrayTagsGraphics.Add("GPS Receiver Status: Measurement Interoperability");
							}
							else
							{
								arrayTagsGraphics.Add("GPS Receiver Status: Undefined");
							}
							break;
						case 10:
							arrayTagsGraphics.Add("GPS Measurement Mode: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 11:
							arrayTagsGraphics.Add("Measurement Precision : " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 12:
							arrayTagsGraphics.Add("Speed Unit: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 13:
							arrayTagsGraphics.Add("Speed of GPS Receiver: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 14:
							arrayTagsGraphics.Add("Reference for Direction of Movement: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 15:
							arrayTagsGraphics.Add(" Direction of Movement: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 16:
							arrayTagsGraphics.Add("Reference for Direction of Image: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 17:
							arrayTagsGraphics.Add("Direction of Image: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 18:
							arrayTagsGraphics.Add("Geodetic Survey Data Used: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 19:
							arrayTagsGraphics.Add("Reference for Latitude of Destination: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 20:
							arrayTagsGraphics.Add("Latitude of Destination: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 21:
							arrayTagsGraphics.Add("Reference for Longitude of Destination: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 22:
							arrayTagsGraphics.Add("Longitude of Destination : " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 23:
							arrayTagsGraphics.Add("Reference for Bearing of Destination: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 24:
							arrayTagsGraphics.Add("Bearing of Destination: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 25:
							arrayTagsGraphics.Add("Reference for Distance to Destination: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 26:
							arrayTagsGraphics.Add("Distance to Destination: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;

						case 27:
							arrayTagsGraphics.Add("Name of GPS Processing Method: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 28:
							arrayTagsGraphics.Add("Name of GPS Area : " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;

						case 29:
							arrayTagsGraphics.Add("GPS Date : " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 30:
							// This is an enumerated tag. Only 0 and 1 are named, so a value such
							// as 2 prints as Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("GPS Differential Correction: Measurement without Differential Correction");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("GPS Differential Correction: Differential Correction Applied");
							}
							else
							{
								arrayTagsGraphics.Add("GPS Differential Correction: Undefined");
							}

							break;
						// Ids 254 and up are the TIFF image tags. This one reads four bytes, so
						// Value must hold at least four or the item is skipped.
						case 254:
							arrayTagsGraphics.Add("New Sub File Type: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 255:
							arrayTagsGraphics.Add("Sub File Type: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 256:
							arrayTagsGraphics.Add("Image Width: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 257:
							arrayTagsGraphics.Add("Image Height: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 258:
							arrayTagsGraphics.Add("Bits Per Sample: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 259:
							// Compression codes 1 to 6 and 32773 are named. Any other value, for
							// example 7, prints as Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Type of Compression: Uncompressed");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Type of Compression: CCITT 1D");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Type of Compression: Group 3 Fax");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Type of Compression: Group 4 Fax");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Type of Compression: LZW");
							}
							else if (ushortValue == 6)
							{
								arrayTagsGraphics.Add("Type of Compression: JPEG");
							}
							else if (ushortValue == 32773)
							{
								arrayTagsGraphics.Add("Type of Compression: PackBits");
							}
							else
							{
								arrayTagsGraphics.Add("Type of Compression: Undefined");
							}

							break;
						case 262:
							// Code 7 has no branch, so it falls through to Undefined along with
							// any code above 8.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: White is Zero");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: Black is Zero");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: RGB");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: RGB Palette");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: Transparency Mask");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: CMYK");
							}
							else if (ushortValue == 6)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: YCbCr");
							}
							else if (ushortValue == 8)
							{
								arrayTagsGraphics.Add("Photometric Interpretation: CIELab");
							}
							else
							{
								arrayTagsGraphics.Add("Photometric Interpretation: Undefined");
							}

							break;
						case 263:
							arrayTagsGraphics.Add("Thresh Holding: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 264:
							arrayTagsGraphics.Add("Cell Width: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 265:
							arrayTagsGraphics.Add("Cell Height: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 266:
							arrayTagsGraphics.Add("Fill Order: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 269:
							arrayTagsGraphics.Add("Document Name: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 270:
							arrayTagsGraphics.Add("Image Description: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 271:
							arrayTagsGraphics.Add("Equipment Manufacturer: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 272:
							arrayTagsGraphics.Add("Equipment Model: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 273:
							arrayTagsGraphics.Add("Strip Offsets: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 274:
							// The eight orientation codes each describe where row 0 and column 0
							// lie on screen. A value of 0 or above 8 prints as reserved.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is at the visual top of the image, and the 0th column is the visual left-hand side.");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is at the visual top of the image, and the 0th column is the visual right-hand side.");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is at the visual bottom of the image, and the 0th column is the visual right-hand side.");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is at the visual bottom of the image, and the 0th column is the visual left-hand side.");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is the visual left-hand side of of the image, and the 0th column is the visual top.");
							}
							else if (ushortValue == 6)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is the visual right-hand side of of the image, and the 0th column is the visual top.");
							}
							else if (ushortValue == 7)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is the visual right-hand side of of the image, and the 0th column is the visual bottom.");
							}
							else if (ushortValue == 8)
							{
								arrayTagsGraphics.Add("Orientation of Image: The 0th row is the visual left-hand side of of the image, and the 0th column is the visual bottom.");
							}
							else
							{
								arrayTagsGraphics.Add("Orientation of Image: reserved");
							}

							break;
						case 277:
							arrayTagsGraphics.Add("Samples Per Pixel: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 278:
							arrayTagsGraphics.Add("Rows Per Strip: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 279:
							arrayTagsGraphics.Add("Strip Byte Counts: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 280:
							arrayTagsGraphics.Add("Min Sample Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 281:
							arrayTagsGraphics.Add("Max Sample Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 282:
							// The first two bytes are taken as one number, so a resolution stored
							// as a fraction shows only the low 16 bits of its numerator.
							arrayTagsGraphics.Add("X Resolution: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 283:
							arrayTagsGraphics.Add("Y Resolution: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 284:
							arrayTagsGraphics.Add("Planar Configuration: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 285:
							arrayTagsGraphics.Add("Page Name: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 286:
							arrayTagsGraphics.Add("X Position: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 287:
							arrayTagsGraphics.Add("Y Position: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 288:
							// This case and the other ToUInt32 cases need a Value of at least four
							// bytes, or the item is skipped.
							arrayTagsGraphics.Add("Free Offsets: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 289:
							arrayTagsGraphics.Add("Free Byte Counts: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 290:
							arrayTagsGraphics.Add("Gray Response Unit: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 291:
							arrayTagsGraphics.Add("Gray Response Curve: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 292:
							arrayTagsGraphics.Add("T4 Options: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 293:
							arrayTagsGraphics.Add("T6 Options: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 296:
							// Only 2 and 3 are named. Any other value, including 1, prints as
							// Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Resolution Unit: Inches");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Resolution Unit: Centimeters");
							}
							else
							{
								arrayTagsGraphics.Add("Resolution Unit: Undefined");
							}

							break;
						case 297:
							arrayTagsGraphics.Add("Page Number: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 301:
							arrayTagsGraphics.Add("Transfer Function: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 305:
							arrayTagsGraphics.Add("Software: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 306:
							arrayTagsGraphics.Add("Date Time: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 315:
							arrayTagsGraphics.Add("Artist: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 316:
							arrayTagsGraphics.Add("Host Computer: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 317:
							arrayTagsGraphics.Add("Predictor: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 318:
							arrayTagsGraphics.Add("White Point: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 319:
							arrayTagsGraphics.Add("Primary Chromaticities: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 320:
							arrayTagsGraphics.Add("Color Map: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 321:
							arrayTagsGraphics.Add("Halftone Hints: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 322:
							arrayTagsGraphics.Add("Tile Width: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 323:
							arrayTagsGraphics.Add("Tile Length: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 324:
							arrayTagsGraphics.Add("Tile Offsets: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 325:
							arrayTagsGraphics.Add("Tile Byte Counts: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 332:
							arrayTagsGraphics.Add("Ink Set: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 333:
							arrayTagsGraphics.Add("Ink Names: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 334:
							arrayTagsGraphics.Add("Number of Inks: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 336:
							arrayTagsGraphics.Add("Dot Range: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 337:
							arrayTagsGraphics.Add("TargetPrinter: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 338:
							arrayTagsGraphics.Add("Extra Samples: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 339:
							arrayTagsGraphics.Add("Sample Format: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 340:
							arrayTagsGraphics.Add("SMin Sample Value: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 341:
							arrayTagsGraphics.Add("SMax Sample Value: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 342:
							arrayTagsGraphics.Add("Transfer Range: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 512:
							arrayTagsGraphics.Add("JPEG Proc: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 513:
							arrayTagsGraphics.Add("JPEG Interchange Format: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 514:
							arrayTagsGraphics.Add("JPEG Interchange Format Length: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 515:
							arrayTagsGraphics.Add("JPEG Restart Interval: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 517:
							arrayTagsGraphics.Add("JPEG Lossless Predictors: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 518:
							arrayTagsGraphics.Add("JPEG Point Transforms: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 519:
							arrayTagsGraphics.Add("JPEG Q Tables: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 520:
							arrayTagsGraphics.Add("JPEG DC Tables: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 521:
							arrayTagsGraphics.Add("JPEG AC Tables: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						case 529:
							arrayTagsGraphics.Add("Color Space Transformation Matrix Coefficients: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 530:
							arrayTagsGraphics.Add("Subsampling Ratio of Y to C: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 531:
							arrayTagsGraphics.Add("Y and C Positioning: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 532:
							arrayTagsGraphics.Add("Reference Black White: " + BitConverter.ToUInt32(item.Value, 0).ToString());

							break;
						// Ids from 33432 up are the EXIF tags. Text Values may hold several
						// nul-separated parts, which the cleaner joins together.
						case 33432:
							arrayTagsGraphics.Add("Copyright: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 33434:
							arrayTagsGraphics.Add("Exposure Time: " + BitConverter.ToUInt16(item.Value, 0).ToString());
							break;
						case 33437:
							arrayTagsGraphics.Add("F Number: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 34665:
							arrayTagsGraphics.Add("IFD: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 34850:
							// Exposure program codes 1 to 8 are named, and 0 or any code above 8
							// prints as Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Exposure Program: Manual");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Exposure Program: Normal Program");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Exposure Program: Aperture Priority");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Exposure Program: Shutter Priority");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Exposure Program: Creative Program (Biased Toward Depth of Field)");
							}
							else if (ushortValue == 6)
							{
								arrayTagsGraphics.Add("Exposure Program: Action Program (Biased Toward Fast Shutter Speed)");
							}
							else if (ushortValue == 7)
							{
								arrayTagsGraphics.Add("Exposure Program: Portrait Mode (for Closeup Photos With the Background out of Focus)");
							}
							else if (ushortValue == 8)
							{
								arrayTagsGraphics.Add("Exposure Program: Landscape Mode (for Landscape Photos with the Background in Focus)");
							}
							else
							{
								arrayTagsGraphics.Add("Exposure Program: Undefined");
							}

							break;
						case 34852:
							arrayTagsGraphics.Add("Spectral Sensitivity: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 34853:
							arrayTagsGraphics.Add("GPS IFD: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 34855:
							arrayTagsGraphics.Add("ISO Speed Ratings: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 34856:
							arrayTagsGraphics.Add("Optoelectric Conversion Factor: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 36864:
							arrayTagsGraphics.Add("Exif Version: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 36867:
							arrayTagsGraphics.Add("Date and Time of Original Data Generation: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 36868:
							arrayTagsGraphics.Add("Date and Time of Digital Data Generation: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37121:
							arrayTagsGraphics.Add("Components Configuration: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37122:
							arrayTagsGraphics.Add("Compressed Bits Per Pixelt: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37377:
							arrayTagsGraphics.Add("Shutter Speed Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37378:
							arrayTagsGraphics.Add("Aperture Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37379:
							arrayTagsGraphics.Add("Brightness Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37380:
							arrayTagsGraphics.Add("Exposure Bias Value: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37381:
							arrayTagsGraphics.Add("Maximum Lens Aperture: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37382:
							arrayTagsGraphics.Add("Subject Distance: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37383:
							// Metering codes 0 to 6 are named, and anything else prints as
							// Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("Metering Mode: Unknown");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Metering Mode: Average");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Metering Mode: Center Weighted Average");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Metering Mode: Spot");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Metering Mode: MultiSpot");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Metering Mode: Pattern");
							}
							else if (ushortValue == 6)
							{
								arrayTagsGraphics.Add("Metering Mode: Partial");
							}
							else
							{
								arrayTagsGraphics.Add("Metering Mode: Undefined");
							}
							break;
						case 37384:
							// Codes 5 to 8, 16 and those between 24 and 255 have no branch, so
							// they print as Undefined. The value 255 itself is named.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("Light Source: Unknown");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Light Source: Daylight");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Light Source: Fluorescent");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Light Source: Tungsten");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Light Source: Flash");
							}
							else if (ushortValue == 9)
							{
								arrayTagsGraphics.Add("Light Source: Fine Weather");
							}
							else if (ushortValue == 10)
							{
								arrayTagsGraphics.Add("Light Source: Cloudy Weather");
							}
							else if (ushortValue == 11)
							{
								arrayTagsGraphics.Add("Light Source: Shade");
							}
							else if (ushortValue == 12)
							{
								arrayTagsGraphics.Add("Light Source: Daylight Fluorescent (D 5700 – 7100K) ");
							}
							else if (ushortValue == 13)
							{
								arrayTagsGraphics.Add("Light Source: Day white Fluorescent (N 4600 – 5400K) ");
							}
							else if (ushortValue == 14)
							{
								arrayTagsGraphics.Add("Light Source: Cool white Fluorescent (W 3900 – 4500K)  ");
							}
							else if (ushortValue == 15)
							{
								arrayTagsGraphics.Add("Light Source: White Fluorescent (WW 3200 – 3700K)  ");
							}
							else if (ushortValue == 17)
							{
								arrayTagsGraphics.Add("Light Source: Standard Light A");
							}
							else if (ushortValue == 18)
							{
								arrayTagsGraphics.Add("Light Source: Standard Light B");
							}
							else if (ushortValue == 19)
							{
								arrayTagsGraphics.Add("Light Source: Standard Light C");
							}
							else if (ushortValue == 20)
							{
								arrayTagsGraphics.Add("Light Source: D55");
							}
							else if (ushortValue == 21)
							{
								arrayTagsGraphics.Add("Light Source: D65");
							}
							else if (ushortValue == 22)
							{
								arrayTagsGraphics.Add("Light Source: D75");
							}
							else if (ushortValue == 23)
							{
								arrayTagsGraphics.Add("Light Source: D50");
							}
							else if (ushortValue == 24)
							{
								arrayTagsGraphics.Add("Light Source: ISO Studio Tungsten ");
							}
							else if (ushortValue == 255)
							{
								arrayTagsGraphics.Add("Light Source: Other Light Source");
							}
							else
							{
								arrayTagsGraphics.Add("Light Source: Undefined");
							}
							break;
						case 37385:
							// Only the whole values 0, 1, 5 and 7 are named. Any other
							// combination, for example 9, prints the Undefined line.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 0)
							{
								arrayTagsGraphics.Add("Flash: Flash did not Fire");
							}
							else if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Flash: Flash Fired");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Flash: Strobe Return Light not Detected");
							}
							else if (ushortValue == 7)
							{
								arrayTagsGraphics.Add("Flash: Strobe Return Light Detected");
							}
							else
							{
								arrayTagsGraphics.Add("Flash: Udefined");
							}
							break;
						case 37386:
							arrayTagsGraphics.Add("Lens Focal Lngth: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37396:
							arrayTagsGraphics.Add("Subject Area: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 37500:
							arrayTagsGraphics.Add("Manufacturer Notes: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37510:
							arrayTagsGraphics.Add("User Comments: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37520:
							arrayTagsGraphics.Add("Date Time Subseconds: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37521:
							arrayTagsGraphics.Add(" Date Time Original Subseconds: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 37522:
							arrayTagsGraphics.Add("Date Time Digitized Subseconds: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 40960:
							arrayTagsGraphics.Add("Flashpix Version: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 40961:
							// Only 1 is named as sRGB. Any other value, including 65535, prints as
							// Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 1)

							{
								arrayTagsGraphics.Add("Color Space: sRGB");
							}
							else
							{
								arrayTagsGraphics.Add("Color Space: Undefined");
							}

							break;
						case 40962:
							arrayTagsGraphics.Add("Pixel X Dimension: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 40963:
							arrayTagsGraphics.Add("Pixel Y Dimension: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 40964:
							arrayTagsGraphics.Add("Related Sound File: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 40965:
							arrayTagsGraphics.Add("Interoperability IFD: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41483:
							arrayTagsGraphics.Add("Flash Energy: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41484:
							arrayTagsGraphics.Add("Spatial Frequency Response: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 41486:
							arrayTagsGraphics.Add("Focal Plane X Resolution: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41487:
							arrayTagsGraphics.Add("Focal Plane Y Resolution: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41488:
							// This follows the same 2 and 3 mapping as id 296, with any other
							// value printed as Undefined.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Focal Plane Resolution Unit: Inch");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Focal Plane Resolution Unit: Centimeter");
							}
							else
							{
								arrayTagsGraphics.Add("Focal Plane Resolution Unit: Undefined");
							}

							break;
						case 41492:
							arrayTagsGraphics.Add("Subject Location: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41493:
							arrayTagsGraphics.Add("Exposure Index: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41495:
							// Code 6 has no branch, so it falls through to Undefined together with
							// 0 and anything above 8.
							ushortValue = BitConverter.ToUInt16(item.Value, 0);
							if (ushortValue == 1)
							{
								arrayTagsGraphics.Add("Sensing Method: Not Defined");
							}
							else if (ushortValue == 2)
							{
								arrayTagsGraphics.Add("Sensing Method: One-Chip Color Area Sensor");
							}
							else if (ushortValue == 3)
							{
								arrayTagsGraphics.Add("Sensing Method: Two-Chip Color Area Sensor");
							}
							else if (ushortValue == 4)
							{
								arrayTagsGraphics.Add("Sensing Method: Three-Chip Color Area Sensor");
							}
							else if (ushortValue == 5)
							{
								arrayTagsGraphics.Add("Sensing Method: Color Sequential Area Sensor");
							}
							else if (ushortValue == 7)
							{
								arrayTagsGraphics.Add("Sensing Method: Trilinear Sensor");
							}
							else if (ushortValue == 8)
							{
								arrayTagsGraphics.Add("Sensing Method: Color Sequential Linear Sensor");
							}
							else
							{
								arrayTagsGraphics.Add("Sensing Method: Undefined");
							}

							break;
						case 41728:
							// File source and scene type are decoded as text, so a single
							// non-printing code byte may leave little or nothing after cleaning.
							arrayTagsGraphics.Add("File Source: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 41729:
							arrayTagsGraphics.Add("Scene Type: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 41730:
							arrayTagsGraphics.Add("CFA Pattern: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 41985:
							arrayTagsGraphics.Add("Custom Image Processing: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41986:
							arrayTagsGraphics.Add("Exposure Mode: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41987:
							arrayTagsGraphics.Add("White Balance: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41988:
							arrayTagsGraphics.Add("Digital Zoom Ratio: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41989:
							arrayTagsGraphics.Add("Focal Length in 35 mm Film: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41990:
							arrayTagsGraphics.Add("Scene Capture Type: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41991:
							arrayTagsGraphics.Add("Gain Control: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41992:
							arrayTagsGraphics.Add("Contrast: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41993:
							arrayTagsGraphics.Add("Saturation: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41994:
							arrayTagsGraphics.Add("Sharpness: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 41995:
							arrayTagsGraphics.Add("Device Settings Description: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
						case 41996:
							arrayTagsGraphics.Add("Subject Distance Range: " + BitConverter.ToUInt16(item.Value, 0).ToString());

							break;
						case 42016:
							// This is the last known id. Any id after it in the image adds no
							// line.
							arrayTagsGraphics.Add("Image Unique ID: " + removeNonPrinatbleCharacters(System.Text.Encoding.ASCII.GetString(item.Value)));

							break;
					}
				}
				catch
				{
					// if an error occurs - dont bother with it
				}
			}

		}

		/// <summary>
		/// Cleans ASCII text taken from an image tag. It removes every nul, splits the text into
		/// lines on '\n', shrinks runs of spaces, turns tabs into spaces and trims each line, then
		/// joins the non-empty lines with "\r\n". For example, "Canon\0" becomes "Canon\r\n" after
		/// the join and "Canon" after the final trims.
		/// </summary>
		private string removeNonPrinatbleCharacters(string pString)
		{
			int charPosn = 0;

			// Deal with the literal "00"
			while ((charPosn = pString.IndexOf(Convert.ToChar(0))) > -1)
			{
				// IndexOf starts from the beginning again after each removal, so the loop stops
				// only when no nul is left anywhere in the string.
				pString = pString.Remove(charPosn, 1);
			}

			// Strip out a lot of the multiple space locations
			string returnString = "";
			// Splitting on '\n' (0x0A) means a "\r\n" line break leaves the '\r' at the end of its
			// line, and the space trims below do not remove it.
			string[] stringList = pString.Split(Convert.ToChar(0x0A));
			pString = "";

			foreach (string sList in stringList)
			{
				returnString = sList;

				// The order of these replaces matters. Three spaces are removed first and then a
				// double space becomes one. So "a   b" becomes "ab", while four spaces become a
				// single space, as in "a    b" becoming "a b".
				returnString = returnString.Replace("   ", "");
				returnString = returnString.Replace("  ", " ");
				// Tabs are replaced after the space collapse, so a tab next to a space leaves two
				// spaces in the result.
				returnString = returnString.Replace("\t", " ");
				returnString = returnString.TrimStart(' ');
				returnString = returnString.TrimEnd(' ');

				// Lines that are empty after trimming, such as blank or all-space lines, are
				// dropped from the output.
				if ((returnString != "") || (returnString.Length > 0))
				{
					// Each kept line ends with "\r\n", so the result ends with one extra line
					// break, which the two trims below remove.
					pString = pString + returnString + "\r\n";
				}
			}

			// The trims run in this order because the text ends in "\r\n". For example,
			// "A\r\nB\r\n" becomes "A\r\nB\r" after trimming '\n' and "A\r\nB" after trimming
			// '\r'. Breaks between lines stay.
			pString = pString.Trim('\n');
			pString = pString.Trim('\r');
			return pString;
		}
	}
}
