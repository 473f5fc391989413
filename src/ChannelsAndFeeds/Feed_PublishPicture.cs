/*
 * Builds and maintains two shared listings of picture files kept in a WebServer folder: an HTML
 * page (Pictures.html) for desktop browsers and a WML card (Pictures.wml) for mobile browsers. The
 * load button reads a file name from each feed's URL text box in the picture channels, fills the
 * normal list view with one row per readable picture and mirrors each row into the mobile list
 * view. Label edits, deletions and sorts in the normal list rewrite the HTML page while its
 * checkbox is on, and every HTML rewrite also rewrites the WML card while the mobile checkbox is
 * on. Checked rows of the mobile list can be rescaled and re-encoded into a chosen format; each
 * new file is added to both lists unless an identical mobile row already exists. The two list
 * views, the shared imageList (new rows use its last image as their icon) and the host-name URL
 * prefix are the state all these methods share, and the settings button copies the control values
 * into the serializer and saves them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Text;
using System.Windows.Forms;
using System.Net;
using System.IO;
using System.Runtime.InteropServices;

namespace ChannelsAndFeeds
{
    public partial class Feed_PublishPicture : UserControl
    {
        /// <summary>
        /// Settings serializer handed in by the caller; only the save button reads it, and that
        /// handler does nothing when it is null.
        /// </summary>
        XmlSerialization xmlSerialize;
        /// <summary>
        /// Name subitem captured when a label edit begins, so that AfterLabelEdit can write it back
        /// after the typed text has been turned into a description.
        /// </summary>
        private string stringFileNameShare;
        /// <summary>
        /// Sort directions passed to ListViewItemComparer; the two values decide whether x and y
        /// are compared in their given order or swapped.
        /// </summary>
        public enum SortOrder { AscendingOrder = 1, DescendingOrder = 2 };
        /// <summary>
        /// True means the next column click on the normal list sorts ascending; each click flips
        /// it, so clicks alternate ascending, descending, ascending. The mobile list keeps its own
        /// flag below, so the two lists toggle independently.
        /// </summary>
        private bool AscendingOrDescendingNormal = true;
        private bool AscendingOrDescendingMobile = true;  

        /// <summary>
        /// Supplies installedDirectory, the base of every WebServer file path built here, and
        /// fileXmlSettings, the file the save button writes.
        /// </summary>
        FilesAndPaths getPaths;
        public string ipWebServerAddress;

        /// <summary>
        /// Channel array as passed to the constructor; the load button reads only its first
        /// countOfChannel_Picture entries and walks each entry's items.
        /// </summary>
        Channel_Picture[] channel_Picture;
        uint countOfChannel_Picture;

        /// <summary>
        /// Stores the serializer and the channel array references, picks the link prefix and makes
        /// sure the WebServer folder exists before any handler writes into it. Because the
        /// references are copied into fields, later reassignment of the caller's variables is not
        /// seen here, although changes inside the same objects are.
        /// </summary>
        public Feed_PublishPicture(ref XmlSerialization xmlSerialize, ref Channel_Picture[] channel_Picture, uint countOfChannel_Picture)
        {            
            InitializeComponent();
            this.xmlSerialize = xmlSerialize;
            this.stringFileNameShare = "";

            this.channel_Picture = channel_Picture;
            this.countOfChannel_Picture = countOfChannel_Picture;
            
            // Created once and reused by every handler, so all paths are built from the same
            // installedDirectory.
            getPaths = new FilesAndPaths();
            try
            {
                // Dns.GetHostName can throw a SocketException when the name cannot be obtained;
                // the catch then puts a placeholder host into the prefix so links are still
                // formed.
                this.ipWebServerAddress = "http://" + Dns.GetHostName() + "/";
            }
            catch
            {
                this.ipWebServerAddress = "http://TurnOnWebServerToShareFiles/";                
            }
            // Every page, thumbnail and converted picture is written under this folder, so it must
            // exist before the first write.
            if (!Directory.Exists(getPaths.installedDirectory + @"\WebServer\"))
            {
                Directory.CreateDirectory(getPaths.installedDirectory + @"\WebServer\");
            }            
        }


        /// <summary>
        /// Walks every feed of every channel, derives a file name from the feed's URL text box, and
        /// adds a row to the normal list for each file that is not yet listed and opens as an
        /// image, mirroring it into the mobile list. The HTML page is rewritten once at the end
        /// when its checkbox is on, which in turn rewrites the WML card when the mobile checkbox is
        /// on.
        /// </summary>
        private void buttonLoadMonitoringPictuers_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < countOfChannel_Picture; i++)
            {
                // Running number shown in the No column, restarted per channel from the current
                // row count plus one. It also advances for files already listed, but not for
                // unreadable ones, which leave through continue: with two rows present and feeds a
                // (already listed), b and c, numbering starts at 3, a moves it to 4, and b and c
                // are added as 4 and 5.
                int indexSubItemNormal = listViewNormal.Items.Count + 1;
                string pathToGetUrlFile;
                string fullPath;

                bool itemFindInList;
                string trimedFileName;
                string fileExtension;

                string createDimensionImage;

                foreach (Feed_Picture fp in channel_Picture[i].items)
                {
                    pathToGetUrlFile = ""; 
                    try
                    {
                        pathToGetUrlFile = fp.textBoxUrl.Text.Remove(0, fp.textBoxUrl.Text.LastIndexOf(@"/")).Trim(new char[2] { '/', '.' });
                    }
                    catch 
                    {
                        pathToGetUrlFile = "";
                    }

                    if (pathToGetUrlFile != "")
                    {
                        // Backslashes are replaced with the platform separator so the same path
                        // string works wherever Path.DirectorySeparatorChar is not a backslash.
                        fullPath = (getPaths.installedDirectory + @"\WebServer\" + pathToGetUrlFile).Replace('\\', Path.DirectorySeparatorChar);
                        itemFindInList = false;

                        // A file counts as listed when its name and extension, joined without a
                        // dot, equal the Name and Type subitems joined the same way; cam1 and jpg
                        // give cam1jpg on both sides. String.Compare here is case-sensitive and
                        // uses the current culture.
                        foreach (ListViewItem lvi in listViewNormal.Items)
                        {
                            trimedFileName = Path.GetFileNameWithoutExtension(fullPath);
                            fileExtension = Path.GetExtension(fullPath).Trim(new char[2] { '.', '\\' });
                            if (String.Compare((trimedFileName + fileExtension), (lvi.SubItems[1].Text + lvi.SubItems[2].Text)) == 0)
                            {
                                itemFindInList = true;
                                break;
                            }
                        }

                        if (!itemFindInList)
                        {
                            createDimensionImage = ""; 
                            try
                            {
                                // Image.FromFile holds the file open until the image is disposed,
                                // so a clone goes into imageList and the loaded image is disposed
                                // at once. Any file that is missing or not an image is left out of
                                // both lists through continue.
                                Image temp = Image.FromFile(fullPath);

                                createDimensionImage = temp.Width.ToString() + "x" + temp.Height.ToString();
                                imageList.Images.Add((Image)temp.Clone());
                                temp.Dispose();
                                temp = null;
                            }
                            catch
                            {
                                createDimensionImage = "---";
                                continue;
                            }
                        
                            // Supplies the byte length for the Size column and the creation time
                            // for the Date column.
                            FileInfo createInfo = new FileInfo(fullPath);

                            // The icon index Count - 1 points at the clone added just above, so
                            // each loaded row shows its own picture.
                            listViewNormal.Items.Add(@"" + (indexSubItemNormal), (imageList.Images.Count - 1));
                            // Fixes the column layout every other method indexes by: 1 name
                            // without extension, 2 extension without its dot, 3 size in bytes, 4
                            // dimension as WIDTHxHEIGHT, 5 creation time in UTC in the RFC 1123
                            // "r" pattern ending in GMT, 6 description starting as "---". Subitem
                            // 0 is the row number passed to Items.Add.
                            listViewNormal.Items[listViewNormal.Items.Count - 1].SubItems.AddRange(new string[6]
                                                                                                        { 
                                                                                                            Path.GetFileNameWithoutExtension(fullPath),
                                                                                                            Path.GetExtension(fullPath).Trim(new char[2]{'.', '\\'}),
                                                                                                            createInfo.Length.ToString(),
                                                                                                            createDimensionImage,
                                                                                                            createInfo.CreationTimeUtc.ToString("r"),
                                                                                                            "---"
                                                                                                        }
                                                                                                    );
                            // Sets each column width to -1 (fit the longest cell) when an item's
                            // text is at least as long as the header text, otherwise to -2 (fit
                            // the header). The loop runs over every row but each pass overwrites
                            // the widths, so the last row decides: a last Name of "a" against
                            // header "Name" gives -2, "cam1" gives -1.
                            foreach (ListViewItem lvi in listViewNormal.Items)
                            {
                                #region "smart dimension"
                                if (lvi.SubItems[0].Text.Length >= listViewNormal.Columns[0].Text.Length)
                                    listViewNormal.Columns[0].Width = -1;
                                else
                                    listViewNormal.Columns[0].Width = -2;

                                if (lvi.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
                                    listViewNormal.Columns[1].Width = -1;
                                else
                                    listViewNormal.Columns[1].Width = -2;

                                if (lvi.SubItems[2].Text.Length >= listViewNormal.Columns[2].Text.Length)
                                    listViewNormal.Columns[2].Width = -1;
                                else
                                    listViewNormal.Columns[2].Width = -2;

                                if (lvi.SubItems[3].Text.Length >= listViewNormal.Columns[3].Text.Length)
                                    listViewNormal.Columns[3].Width = -1;
                                else
                                    listViewNormal.Columns[3].Width = -2;

                                if (lvi.SubItems[4].Text.Length >= listViewNormal.Columns[4].Text.Length)
                                    listViewNormal.Columns[4].Width = -1;
                                else
                                    listViewNormal.Columns[4].Width = -2;

                                if (lvi.SubItems[5].Text.Length >= listViewNormal.Columns[5].Text.Length)
                                    listViewNormal.Columns[5].Width = -1;
                                else
                                    listViewNormal.Columns[5].Width = -2;

                                if (lvi.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
                                    listViewNormal.Columns[6].Width = -1;
                                else
                                    listViewNormal.Columns[6].Width = -2;
                                #endregion

                            }
                            // Mirrors the same file into the mobile list; that method also uses
                            // the last image in imageList, which is the clone added above.
                            listViewMobile_AddNewItemInListViewMobile(fullPath);                            
                        }

                        // Reached for every feed with a non-empty path, including files already
                        // listed, so numbers for later files in the same channel move forward.
                        indexSubItemNormal++;
                    }
                }
            }
            // The page is rewritten once after all channels rather than per added row, so a load
            // with many files writes Pictures.html a single time.
            if (checkBoxEnableDisableNormal.Checked)
                listViewNormal_CreateAddRemoveModifyItems();
            // Forces a full collection after many images have been opened, cloned and disposed
            // during the load.
            GC.Collect();
        }

        /// <summary>
        /// Adds one row for a file produced by the resize button; unlike the load button it adds
        /// nothing to imageList. When the file cannot be opened as an image the exception is
        /// swallowed and no row is added, and after a successful add the HTML page is rewritten if
        /// its checkbox is on.
        /// </summary>
        private void listViewNormal_AddNewItemInListViewNormal(string fullPath)
        {                
            fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
            try
            { 
                Image temp = Image.FromFile(fullPath);
                FileInfo createInfo = new FileInfo(fullPath);

                // The icon is whatever image is last in imageList at this moment; with an empty
                // imageList the index is -1, which shows the row without an icon. The row number
                // is the new row count.
                listViewNormal.Items.Add(@"" + (listViewNormal.Items.Count + 1), (imageList.Images.Count - 1));
                listViewNormal.Items[listViewNormal.Items.Count - 1].SubItems.AddRange(new string[6] 
                                                                                            {       
                                                                                                Path.GetFileNameWithoutExtension(fullPath),
                                                                                                Path.GetExtension(fullPath).Trim(new char[2]{'.', '\\'}),
                                                                                                createInfo.Length.ToString(),
                                                                                                temp.Width.ToString() + "x" + temp.Height.ToString(),
                                                                                                createInfo.CreationTimeUtc.ToString("r"),
                                                                                                "---"
                                                                                            }
                                                                                        );
                // Same last-row-wins width rule as in the load button, over the seven normal
                // columns.
                foreach (ListViewItem lvi in listViewNormal.Items)
                {
                    #region "smart dimension"
                    if (lvi.SubItems[0].Text.Length >= listViewNormal.Columns[0].Text.Length)
                        listViewNormal.Columns[0].Width = -1;
                    else
                        listViewNormal.Columns[0].Width = -2;

                    if (lvi.SubItems[1].Text.Length >= listViewNormal.Columns[1].Text.Length)
                        listViewNormal.Columns[1].Width = -1;
                    else
                        listViewNormal.Columns[1].Width = -2;

                    if (lvi.SubItems[2].Text.Length >= listViewNormal.Columns[2].Text.Length)
                        listViewNormal.Columns[2].Width = -1;
                    else
                        listViewNormal.Columns[2].Width = -2;

                    if (lvi.SubItems[3].Text.Length >= listViewNormal.Columns[3].Text.Length)
                        listViewNormal.Columns[3].Width = -1;
                    else
                        listViewNormal.Columns[3].Width = -2;

                    if (lvi.SubItems[4].Text.Length >= listViewNormal.Columns[4].Text.Length)
                        listViewNormal.Columns[4].Width = -1;
                    else
                        listViewNormal.Columns[4].Width = -2;

                    if (lvi.SubItems[5].Text.Length >= listViewNormal.Columns[5].Text.Length)
                        listViewNormal.Columns[5].Width = -1;
                    else
                        listViewNormal.Columns[5].Width = -2;

                    if (lvi.SubItems[6].Text.Length >= listViewNormal.Columns[6].Text.Length)
                        listViewNormal.Columns[6].Width = -1;
                    else
                        listViewNormal.Columns[6].Width = -2;
                    #endregion
                }
                temp.Dispose();
                temp = null;

                if (checkBoxEnableDisableNormal.Checked)
                    listViewNormal_CreateAddRemoveModifyItems();

            }
            catch
            {
            }
        }        

        /// <summary>
        /// Rewrites Pictures.html from the normal list in display order, so a sort changes the page
        /// order. With rows it writes the header, one summary row per list row, a preview grid of
        /// the pictures that open as images, and the footer; with no rows it writes only the
        /// header, a closing table tag and the footer. It then rewrites the WML card when the
        /// mobile checkbox is on and shows both addresses; any exception is reported in a message
        /// box.
        /// </summary>
        private void listViewNormal_CreateAddRemoveModifyItems()
        {
            string trimedFileName = "";
            // Ends with the summary table opened and its six heading cells, Name, Type, Size,
            // Dimension, Date and Description, so each row written later must also have six cells
            // in this order.
            string[] header = new string[37] 
                                        {
                                            "<!DOCTYPE HTML PUBLIC \"-//W3C//DTD HTML 4.0 Transitional//EN\">",
                                            "<html>",
                                            "<head>",
                                            "<style type=\"text/css\">",
                                            ".headOfTable",
                                            "\t{",
                                            "\tfont-family: Verdana; font-size:11px; font-weight: bold; text-align:center; color: white",
                                            "\t}",
                                            ".bodyOfTable",
                                            "\t{",
                                            "\tfont-family: Verdana; font-size:11px; text-decoration:none; color:#185f1b",
                                            "\t}",
                                            ".PictureTableHead",
                                            "\t{",
                                            "\tfont-family: Verdana; font-size:11px;  font-weight: bold; text-align:left; color:#185f1b",
                                            "\t}",
                                            ".PictureTableBody",
                                            "\t{",
                                            "\tfont-family: Verdana; font-size:11px;  text-align:left; color:#185f1b",
                                            "\t}",
                                            "</style>",
                                            "</head>",
                                            "<body bgcolor=\"#e1e7b6\">",
                                            "<table cellspacing=\"0\" cellpadding=\"0\" height=\"100%\" width=\"100%\" border=\"0\" align=\"center\">",
                                            "<tbody>",
                                            "<tr>",
                                            "<td>",
                                            "\r\n",
                                            "<table class=\"headOfTable\" border=\"0\" cellpadding=\"2\" cellspacing=\"1\" align=\"center\" bgcolor=\"#000000\">",
                                            "<tr>",
                                            "\t<td>Name</td>",
                                            "\t<td>Type</td>",
                                            "\t<td>Size</td>",
                                            "\t<td>Dimension</td>",
                                            "\t<td>Date</td>",
                                            "\t<td>Description</td>",
                                            "</tr>"
                                        };
            // Closes the summary table and opens the preview table with its first row and cell,
            // which the grid loop fills and splits into rows.
            string[] previewHeader = new string[6] 
                                        {
                                            "</table>",
                                            "\r\n",
                                            "<table border=\"0\" cellpadding=\"5\" cellspacing=\"5\"  width=\"100%\">",
                                            "<tr align=\"center\">",
                                            "<td>",
                                            ""
                                        };
            // Closes the cell, row, tbody and outer layout table opened by the header, then the
            // body and html elements.
            string[] footer = new string[7] 
                                        {
                                            "\r\n",
                                            "</td>",
                                            "</tr>",
                                            "</tbody>",
                                            "</table>",
                                            "</body>",
                                            "</html>"
                                        };
            StreamWriter file = null;

            System.Drawing.Image tempPicture = null;

            try
            {
                // The file is overwritten (append is false) and written as ISO-8859-1, the encoding
                // the mail link reads it with.
                file = new StreamWriter(getPaths.installedDirectory + @"\WebServer\Pictures.html", false, Encoding.GetEncoding("ISO-8859-1"));
                // header
                if (listViewNormal.Items.Count > 0)
                {

                    for (ushort h = 0; h < header.Length; h++)
                        file.WriteLine(header[h]);

                    // body part 1
                    ArrayList fileNames = new ArrayList();
                    ArrayList type = new ArrayList();
                    ArrayList size = new ArrayList();
                    ArrayList dimension = new ArrayList();
                    ArrayList date = new ArrayList();
                    ArrayList description = new ArrayList();

                    foreach (ListViewItem lvi in listViewNormal.Items)
                    {
                        // Rebuilds the file name on disk from the Name and Type columns, so cam1
                        // and jpg give cam1.jpg.
                        trimedFileName = lvi.SubItems[1].Text + "." + lvi.SubItems[2].Text;

                        // Alternates row shading by position in the list, grey D0D0D0 for even
                        // indexes and E8E8E8 for odd ones, and turns a row white under the mouse
                        // pointer.
                        if (lvi.Index % 2 == 0)
                        {
                            file.WriteLine("<tr bgcolor=\"#D0D0D0\" align=\"center\" onMouseOver=\"this.style.backgroundColor='#FFFFFF'\" onMouseOut=\"this.style.backgroundColor=''\">");
                        }
                        else
                        {
                            file.WriteLine("<tr bgcolor=\"#E8E8E8\" align=\"center\" onMouseOver=\"this.style.backgroundColor='#FFFFFF'\" onMouseOut=\"this.style.backgroundColor=''\">");
                        }
                        #region "get image thumbnail or generic windows associated program icon"
                        try
                        {
                            // A 16 by 16 thumbnail is taken and the full image disposed
                            // immediately so the file is no longer held open while the rest of the
                            // page is written.
                            System.Drawing.Image sourcePicture = Image.FromFile((getPaths.installedDirectory + @"\WebServer\" + trimedFileName).Replace('\\', Path.DirectorySeparatorChar));
                            tempPicture = sourcePicture.GetThumbnailImage(16, 16, null, IntPtr.Zero);
                            sourcePicture.Dispose();
                            sourcePicture = null;

                            // The file is added to the preview lists only after it opened as an
                            // image, so a file that fails here gets a summary row with a shell
                            // icon but no preview cell.
                            fileNames.Add(trimedFileName);
                            type.Add(lvi.SubItems[2].Text);
                            size.Add(lvi.SubItems[3].Text);
                            dimension.Add(lvi.SubItems[4].Text);
                            date.Add(lvi.SubItems[5].Text);
                            description.Add(lvi.SubItems[6].Text);
                        }
                        catch
                        {                            
                            Win32Api.SHFILEINFO shfi = new Win32Api.SHFILEINFO();
                            // SHGFI_ICON | SHGFI_SMALLICON ask the shell for the small icon
                            // associated with the file, used when the file is not a readable
                            // image.
                            Win32Api.SHGetFileInfo(getPaths.installedDirectory + @"WebServer\" + trimedFileName, 0,
                                    ref shfi, (uint)System.Runtime.InteropServices.Marshal.SizeOf(shfi),
                                    Win32Api.SHGFI_ICON | Win32Api.SHGFI_SMALLICON);
                            // FromHicon wraps the small icon the shell returned in shfi, so the
                            // summary row still has a 16 by 16 picture for files that are not
                            // readable images.
                            tempPicture = Bitmap.FromHicon(shfi.hIcon);

                        }                        
                        // The thumbnail is stored next to the file under the full file name plus
                        // .jpg, e.g. cam1.png.jpg, which is the name the img tag below points to;
                        // the Delete key handler removes this file together with the picture.
                        tempPicture.Save((getPaths.installedDirectory + @"\WebServer\" + trimedFileName + ".jpg").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Jpeg);

                        tempPicture.Dispose();
                        tempPicture = null;

                        #endregion
                        
                        // Every cell of the row links to the shared file through the host-name
                        // prefix and opens it in a window named _new; only the first cell carries
                        // the thumbnail.
                        file.WriteLine("\t<td align=\"left\"><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'><img src=\"" + trimedFileName + ".jpg" + "\" width=\"16\" height=\"16\" align=\"absmiddle\" border=\"0\">" + lvi.SubItems[1].Text + "</a></td>");
                        file.WriteLine("\t<td><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'>" + lvi.SubItems[2].Text + "</a></td>");
                        file.WriteLine("\t<td><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'>" + lvi.SubItems[3].Text + "</a></td>");
                        file.WriteLine("\t<td><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'>" + lvi.SubItems[4].Text + "</a></td>");
                        file.WriteLine("\t<td><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'>" + lvi.SubItems[5].Text + "</a></td>");
                        file.WriteLine("\t<td width=\"300\"><a class=\"bodyOfTable\" href=\"" + ipWebServerAddress + trimedFileName + "\" target='_new'>" + lvi.SubItems[6].Text + "</a></td>");
                        file.WriteLine("</tr>");
                    }

                    for (ushort h = 0; h < previewHeader.Length; h++)
                        file.WriteLine(previewHeader[h]);

                    // Counts the picture cells in the current grid row; when it reaches 3 the row
                    // is closed and a new one opened before the next picture, so seven pictures
                    // make rows of 3, 3 and 1.
                    uint picturesPerRow = 0;
                    for (int i = 0; i < fileNames.Count; i++)
                    {
                        if(picturesPerRow == 3)
                        {
                            file.WriteLine("</td>");
                            file.WriteLine("</tr>");
                            file.WriteLine("<tr align=\"center\">");
                            file.WriteLine("<td>");
                            file.WriteLine("");
                        
                            picturesPerRow = 0;
                        }
                        
                        // Each preview cell holds a nested table: the full picture shown scaled to
                        // 100 by 80 by the browser, then a two-column block of name, type, size,
                        // dimension, date and description.
                        file.WriteLine("<table>");
                        file.WriteLine("<tr align=\"center\">");
                        file.WriteLine("\t<td>");
                        file.WriteLine("\t<table>");
                        file.WriteLine("\t\t<tr><td><a href=\"" + ipWebServerAddress + fileNames[i] + "\" target='_new'><img src=\"" + fileNames[i] + "\" width=\"100\" height=\"80\" border=0></a></td></tr>");
                        file.WriteLine("\t</table>");
                        file.WriteLine("\t</td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr align=\"center\">");
                        file.WriteLine("\t<td>");
                        file.WriteLine("\t<table width=\"200\">");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Name:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + fileNames[i] + "</td>");
                        file.WriteLine("\t\t</tr>");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Type:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + type[i] + "</td>");
                        file.WriteLine("\t\t</tr>");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Size:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + size[i] + "</td>");
                        file.WriteLine("\t\t</tr>");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Dimension:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + dimension[i] + "</td>");
                        file.WriteLine("\t\t</tr>");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Date:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + date[i] + "</td>");
                        file.WriteLine("\t\t</tr>");
                        file.WriteLine("\t\t<tr>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Description:</td>");
                        file.WriteLine("\t\t\t<td class=\"PictureTableBody\">" + description[i] + "</td>");
                        file.WriteLine("\t\t</tr>");

                        System.Drawing.Image createImages = null;
                        ArrayList technicalInformation = null;
                        try
                        {
                            // The full file is reopened so the tag reader can extract its metadata
                            // into technicalInformation for the Additional Tech Info row.
                            createImages = Image.FromFile((getPaths.installedDirectory + @"\WebServer\" + fileNames[i]).Replace('\\', Path.DirectorySeparatorChar));
                            technicalInformation = new ArrayList();

                            GrabMp3andPictureTags getAditionalInfo = new GrabMp3andPictureTags();
                            getAditionalInfo.ReadTags_Graphics(ref createImages, ref technicalInformation);
                            file.WriteLine("\t\t<tr>");
                            file.WriteLine("\t\t\t<td class=\"PictureTableHead\">Additional Tech Info:</td>");
                            file.WriteLine("\t\t\t<td class=\"PictureTableBody\">");
                            file.WriteLine("\t\t\t<textarea name=\"id\" rows=\"1\" cols=\"25\">");
                            // All entries but the last are written on their own lines, and the
                            // last one with Write so the closing textarea tag follows it on the
                            // same line and the text area does not end with an empty line.
                            for (int ii = 0; ii < technicalInformation.Count - 1; ii++)
                                file.WriteLine(technicalInformation[ii].ToString());
                            file.Write(technicalInformation[technicalInformation.Count - 1].ToString());
                            file.WriteLine("</textarea>");
                            file.WriteLine("\t\t\t</td>");
                            file.WriteLine("\t\t</tr>");
                        }
                        catch
                        {                            
                            if (createImages != null)
                            {
                                createImages.Dispose();
                                createImages = null;
                            }
                            technicalInformation.Clear();
                        }
                        finally
                        {
                            // The finally block releases the file after the tag read whether or
                            // not it succeeded; the null test makes it a no-op when the catch has
                            // already disposed the image.
                            if (createImages != null)
                            {
                                createImages.Dispose();
                                createImages = null;
                            }
                            technicalInformation.Clear();
                        }                    
                        file.WriteLine("\t</table>");
                        file.WriteLine("\t</td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("</table>");
                        file.WriteLine("");
                        file.WriteLine("</td>");
                        file.WriteLine("<td>");
                        file.WriteLine("");

                        // Counted after the cell is closed and the next one opened, so the check
                        // at the top of the loop sees how many pictures the current grid row
                        // already holds.
                        picturesPerRow++;
                    }
                    // body part 2  
                    fileNames.Clear();
                    type.Clear();
                    size.Clear();
                    dimension.Clear();
                    date.Clear();
                    description.Clear();

                    // footer 
                    file.WriteLine("</td>");
                    // These lines close the cell and row left open after the last picture and then
                    // the preview table, before the shared footer closes the page.
                    file.WriteLine("</tr>");

                    file.WriteLine("</table>");
                    for (ushort h = 0; h < footer.Length; h++)
                        file.WriteLine(footer[h]);
                }
                else
                {
                    // With an empty list the page still gets the full header, so it shows the
                    // style sheet and the empty heading row rather than no table at all.
                    for (ushort h = 0; h < header.Length; h++)
                        file.WriteLine(header[h]);

                    file.WriteLine("</table>");
                    for (ushort h = 0; h < footer.Length; h++)
                        file.WriteLine(footer[h]);
                }

                // The WML card is rewritten from here, so every path that refreshes the HTML page
                // also refreshes the mobile card while the mobile checkbox is on.
                if (checkBoxEnableDisableMobile.Checked)
                    listViewMobile_CreateAddRemoveModifyItems();

                // Shows the web address built from the host name and the local file path side by
                // side in the read-only box.
                this.textBoxUrlNormal.Text = ipWebServerAddress + "Pictures.html" + "   or   " + getPaths.installedDirectory + @"WebServer\" + @"Pictures.html";              

                file.Flush();
                file.Close();
                file = null;
            }
            catch (System.Exception exc)
            {
                // The message reports the exception text; the writer is closed to release
                // Pictures.html, and a thumbnail still held when the exception hit is disposed.
                MessageBox.Show(exc.Message, "Error is occure while trying to make files share table");
                if (file != null)
                {
                    file.Close();
                    file = null;
                }
                if (tempPicture != null)
                {
                    tempPicture.Dispose();
                    tempPicture = null;
                }
            }            
        }

        /// <summary>
        /// Turning the normal share on writes Pictures.html and allows the mobile checkbox to be
        /// used; turning it off greys out the mobile checkbox, resets the address box and deletes
        /// Pictures.html. The mobile checkbox keeps its Checked value either way.
        /// </summary>
        private void checkBoxEnableDisableNormal_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnableDisableNormal.Checked)
            {
                listViewNormal_CreateAddRemoveModifyItems();
                checkBoxEnableDisableMobile.Enabled = true;
            }
            else
            {
                checkBoxEnableDisableMobile.Enabled = false;
                this.textBoxUrlNormal.Text = "Turn On Web Share!";

                try
                {
                    // File.Delete does nothing for a missing file; the empty catch also ignores
                    // failures such as the page being in use.
                    File.Delete(getPaths.installedDirectory + @"\WebServer\" + @"Pictures.html");
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// A label edit changes the item text, which is the No column; the Name subitem is saved
        /// here so the after-edit handler can put it back.
        /// </summary>
        private void listViewNormal_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            this.stringFileNameShare = listViewNormal.Items[e.Item].SubItems[1].Text;
        }

        private void listViewNormal_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            // Label is null when the user cancels or leaves the text unchanged; in that case and
            // for an empty text the description is left as it was.
            if (e.Label != null && e.Label.Length != 0)
            {
                listViewNormal.Items[e.Item].SubItems[6].Text = e.Label;
            }
            // Cancelling the edit keeps the row number as the item text, so the typed text ends up
            // only in the Description column.
            e.CancelEdit = true;
            listViewNormal.Items[e.Item].SubItems[1].Text = this.stringFileNameShare;

            // Copies the new description to every mobile row with the same name and type, so the
            // next WML card shows it and those rows match the normal row on all six compared
            // columns.
            foreach(ListViewItem lvi in listViewMobile.Items)
            {
                if(lvi.SubItems[1].Text.CompareTo(listViewNormal.Items[e.Item].SubItems[1].Text)==0 && 
                    lvi.SubItems[2].Text.CompareTo(listViewNormal.Items[e.Item].SubItems[2].Text)==0)
                {
                    lvi.SubItems[6].Text = listViewNormal.Items[e.Item].SubItems[6].Text;
                }
            }

            // Regenerates the page so the new description appears in both the summary row and the
            // preview block.
            if (checkBoxEnableDisableNormal.Checked)
                listViewNormal_CreateAddRemoveModifyItems();
        }

        /// <summary>
        /// On the Delete key, removes the first selected normal row together with its mobile twins,
        /// deletes the picture file and its .jpg thumbnail, moves the selection to a neighbour,
        /// renumbers both lists and rewrites the page if sharing is on.
        /// </summary>
        private void listViewNormal_KeyDown(object sender, KeyEventArgs e)
        {
            //check for delete value
            if (e.KeyCode == Keys.Delete)
            {
                if (listViewNormal.SelectedItems.Count > 0)
                {
                    // MultiSelect is false on this list, so SelectedItems holds at most one row
                    // and index i identifies it.
                    int i = listViewNormal.SelectedItems[0].Index;

                    foreach (ListViewItem lvi1 in listViewMobile.Items)
                    {
                        // Mobile rows are matched by name and type only, so every mobile row for
                        // the same file name and extension is removed, whatever its size or
                        // dimension.
                        if (lvi1.SubItems[1].Text.CompareTo(listViewNormal.Items[i].SubItems[1].Text) == 0 &&
                            lvi1.SubItems[2].Text.CompareTo(listViewNormal.Items[i].SubItems[2].Text) == 0)
                        {
                            lvi1.Remove();
                        }
                    }

                            try
                            {
                                // Deletes the shared picture itself; a missing file or a file in
                                // use is ignored and the row is still removed.
                                File.Delete(getPaths.installedDirectory + @"\WebServer\" + listViewNormal.Items[i].SubItems[1].Text + "." + listViewNormal.Items[i].SubItems[2].Text);
                            }
                            catch
                            {
                            }
                            try
                            {
                                // Deletes the 16 by 16 thumbnail the HTML writer saved as the file
                                // name plus .jpg.
                                File.Delete(getPaths.installedDirectory + @"\WebServer\" + listViewNormal.Items[i].SubItems[1].Text + "." + listViewNormal.Items[i].SubItems[2].Text + ".jpg");
                            }
                            catch
                            {
                            }                            

                            listViewNormal.Items[i].Remove();
                            if (listViewNormal.Items.Count == 0) // if there are no items left, cant`t put focus on last item
                            {
                                // With no rows left imageList is emptied as well, so the icon
                                // index of the next added row, Count - 1, starts again from 0.
                                imageList.Images.Clear();
                            }
                            else if (listViewNormal.Items.Count > i) // get where to put the focus
                            {
                                listViewNormal.Items[i].Selected = true;
                            }
                            else
                            {
                                listViewNormal.Items[i - 1].Selected = true;
                            }

                            // let items have correct index numbers
                            for (int f = 0; f < listViewNormal.Items.Count; f++)
                            {
                                // Renumbers the No column from 1 so the numbers stay consecutive
                                // after the removal; the mobile list is renumbered the same way
                                // below.
                                listViewNormal.Items[f].SubItems[0].Text = @"" + (f + 1);
                            }
                            for (int t = 0; t < listViewMobile.Items.Count; t++)
                            {
                                listViewMobile.Items[t].SubItems[0].Text = @"" + (t + 1);
                            }

                                // The page is rewritten without the removed row once the list has
                                // been renumbered.
                                if (checkBoxEnableDisableNormal.Checked)
                                    listViewNormal_CreateAddRemoveModifyItems();
                }
            }
        }

        /// <summary>
        /// Assigning a new ListViewItemSorter makes the list sort at once by the clicked column,
        /// alternating direction per click. The HTML page is then rewritten, and since it walks
        /// Items in display order, the page follows the new order.
        /// </summary>
        private void listViewNormal_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (AscendingOrDescendingNormal)
                {
                    this.listViewNormal.ListViewItemSorter = new ListViewItemComparer(e.Column, Feed_PublishPicture.SortOrder.AscendingOrder);
                    AscendingOrDescendingNormal = false;
                }
                else
                {
                    this.listViewNormal.ListViewItemSorter = new ListViewItemComparer(e.Column, Feed_PublishPicture.SortOrder.DescendingOrder);
                    AscendingOrDescendingNormal = true;
                }
                if (checkBoxEnableDisableNormal.Checked)
                    listViewNormal_CreateAddRemoveModifyItems();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens a mailto link with the address from the text box, a subject holding the current
        /// UTC time and the page address, and as body the URL-escaped contents of Pictures.html.
        /// When the page cannot be read or the escaped text is longer than 32000 characters, the
        /// body is just the page address.
        /// </summary>
        private void buttonSendLinkToSomeComputerViaEmailNormal_Click(object sender, EventArgs e)
        {
            string fileText = "";

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(getPaths.installedDirectory + @"WebServer\" + @"Pictures.html", Encoding.GetEncoding("ISO-8859-1"));
                // EscapeDataString turns the HTML into a form that can sit inside the mailto query
                // string, for example a space becomes %20 and a quote %22.
                fileText = Uri.EscapeDataString(sr.ReadToEnd());
                sr.Close();
                sr = null;
                // Escaped for the link; past what a command line holds (32767 characters) the
                // body is the URL.
                if (fileText.Length > 32000)
                    throw new PathTooLongException();
            }
            catch
            {
                fileText = ipWebServerAddress + @"Pictures.html";
                sr = null;
            }

            // Process.Start hands the mailto URL to whatever handler the system has registered for
            // it; the entered address is inserted exactly as typed.
            System.Diagnostics.Process.Start(@"mailto:" + this.textBoxEmailAddressNormal.Text + "?" + "Subject=My Shared Monitoring Pictures at " + DateTime.Now.ToUniversalTime().ToString("r") + " on this Url " + ipWebServerAddress + @"Pictures.html" + "&" + @"Body=" + fileText);
            GC.Collect();
        }

        /// <summary>
        /// Adds one mobile row for a file: the same six columns as the normal list plus a seventh
        /// subitem, the full path, which the resize button later uses to reopen the source picture.
        /// Nothing is regenerated here, and a file that does not open as an image adds no row.
        /// </summary>
        private void listViewMobile_AddNewItemInListViewMobile(string fullPath)
        {
            fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
            try
            {
                Image temp = Image.FromFile(fullPath);
                FileInfo createInfo = new FileInfo(fullPath);

                // As in the normal list, the icon is the last image in imageList and the row
                // number is the new row count.
                listViewMobile.Items.Add(@"" + (listViewMobile.Items.Count + 1), (imageList.Images.Count - 1));
                listViewMobile.Items[listViewMobile.Items.Count - 1].SubItems.AddRange(new string[7] 
                                                                                            {       
                                                                                                            Path.GetFileNameWithoutExtension(fullPath),
                                                                                                            Path.GetExtension(fullPath).Trim(new char[2]{'.', '\\'}),
                                                                                                            createInfo.Length.ToString(),
                                                                                                            temp.Width.ToString() + "x" + temp.Height.ToString(),
                                                                                                            createInfo.CreationTimeUtc.ToString("r"),
                                                                                                            "---",
                                                                                                            fullPath
                                                                                            }
                                                                                        );
                #region "smart dimension"
                // Same last-row-wins width rule as the normal list, extended to the eighth column,
                // Path.
                foreach (ListViewItem lvi in listViewMobile.Items)
                {
                    if (lvi.SubItems[0].Text.Length >= listViewMobile.Columns[0].Text.Length)
                        listViewMobile.Columns[0].Width = -1;
                    else
                        listViewMobile.Columns[0].Width = -2;

                    if (lvi.SubItems[1].Text.Length >= listViewMobile.Columns[1].Text.Length)
                        listViewMobile.Columns[1].Width = -1;
                    else
                        listViewMobile.Columns[1].Width = -2;

                    if (lvi.SubItems[2].Text.Length >= listViewMobile.Columns[2].Text.Length)
                        listViewMobile.Columns[2].Width = -1;
                    else
                        listViewMobile.Columns[2].Width = -2;

                    if (lvi.SubItems[3].Text.Length >= listViewMobile.Columns[3].Text.Length)
                        listViewMobile.Columns[3].Width = -1;
                    else
                        listViewMobile.Columns[3].Width = -2;

                    if (lvi.SubItems[4].Text.Length >= listViewMobile.Columns[4].Text.Length)
                        listViewMobile.Columns[4].Width = -1;
                    else
                        listViewMobile.Columns[4].Width = -2;

                    if (lvi.SubItems[5].Text.Length >= listViewMobile.Columns[5].Text.Length)
                        listViewMobile.Columns[5].Width = -1;
                    else
                        listViewMobile.Columns[5].Width = -2;

                    if (lvi.SubItems[6].Text.Length >= listViewMobile.Columns[6].Text.Length)
                        listViewMobile.Columns[6].Width = -1;
                    else
                        listViewMobile.Columns[6].Width = -2;

                    if (lvi.SubItems[7].Text.Length >= listViewMobile.Columns[7].Text.Length)
                        listViewMobile.Columns[7].Width = -1;
                    else
                        listViewMobile.Columns[7].Width = -2;
                }
                #endregion

                temp.Dispose();
                temp = null;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Rewrites Pictures.wml: a seven-row block for every normal row, then a block for every
        /// mobile row that has no normal row equal on all six compared columns, then the footer. A
        /// mobile row that differs from its normal counterpart in any one field, such as Size,
        /// therefore appears as an extra entry.
        /// </summary>
        private void listViewMobile_CreateAddRemoveModifyItems()
        {
            string trimedFileName = "";
            // The XML prolog declares ISO-8859-1, the encoding the writer below uses, and the
            // table is declared with two columns to match the two cells each row writes.
            string[] header = new string[5] 
                                        {
                                                "<?xml version=\"1.0\" encoding=\"ISO-8859-1\" ?>",
                                                "<wml>",
                                                "<card id=\"MobileSharedPicture\" title=\"My Shared Pictures for Wap Enabled Devices\">",
                                                "<p align=\"center\">",
                                                "<table columns=\"2\">"
                                        };
            string[] footer = new string[4] 
                                        {
                                                "</table>",
                                                "</p>",
                                                "</card>",
                                                "</wml>"
                                        };
            StreamWriter file = null;
            try
            {
                // Written in ISO-8859-1, the encoding the XML prolog declares.
                file = new StreamWriter(getPaths.installedDirectory + @"\WebServer\" + @"Pictures.wml", false, Encoding.GetEncoding("ISO-8859-1"));

                for (ushort h = 0; h < header.Length; h++)
                    file.WriteLine(header[h]);

                // Normal rows are written first, so the card lists everything the HTML summary
                // lists before any mobile-only entries.
                foreach (ListViewItem lvi in listViewNormal.Items)
                {
                    trimedFileName = lvi.SubItems[1].Text + "." + lvi.SubItems[2].Text;
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Name:</b></td>");
                    file.WriteLine("\t<td><a href=\"" + ipWebServerAddress + trimedFileName + "\"><small><i>" + lvi.SubItems[1].Text + "</i></small></a></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Type</b></td>");
                    file.WriteLine("\t<td><i>" + lvi.SubItems[2].Text + "</i></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Size:</b></td>");
                    file.WriteLine("\t<td><i>" + lvi.SubItems[3].Text + "</i></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Dimension:</b></td>");
                    file.WriteLine("\t<td><i>" + lvi.SubItems[4].Text + "</i></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Date:</b></td>");
                    file.WriteLine("\t<td><i>" + lvi.SubItems[5].Text + "</i></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>Description:</b></td>");
                    file.WriteLine("\t<td><i>" + lvi.SubItems[6].Text + "</i></td>");
                    file.WriteLine("</tr>");
                    file.WriteLine("<tr>");
                    file.WriteLine("\t<td><b>----------</b></td>");
                    file.WriteLine("\t<td><b>----------</b></td>");
                    file.WriteLine("</tr>");
                }

                bool itemFindInList;
                foreach(ListViewItem lvi in listViewMobile.Items)
                {
                    itemFindInList = false;
                    foreach (ListViewItem lvi1 in listViewNormal.Items)
                    {
                        // All six columns from Name to Description must match, compared with
                        // CompareTo, which is case-sensitive and follows the current culture.
                        if(lvi.SubItems[1].Text.CompareTo(lvi1.SubItems[1].Text)==0 &&
                            lvi.SubItems[2].Text.CompareTo(lvi1.SubItems[2].Text)==0 &&
                            lvi.SubItems[3].Text.CompareTo(lvi1.SubItems[3].Text)==0 &&
                            lvi.SubItems[4].Text.CompareTo(lvi1.SubItems[4].Text)==0 &&
                            lvi.SubItems[5].Text.CompareTo(lvi1.SubItems[5].Text)==0 &&
                            lvi.SubItems[6].Text.CompareTo(lvi1.SubItems[6].Text)==0)
                        {
                            itemFindInList = true;
                            break;
                        }
                    }

                    if (!itemFindInList)
                    {                   
                        trimedFileName = lvi.SubItems[1].Text + "." + lvi.SubItems[2].Text;
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Name:</b></td>");
                        file.WriteLine("\t<td><a href=\"" + ipWebServerAddress + trimedFileName + "\"><small><i>" + lvi.SubItems[1].Text + "</i></small></a></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Type</b></td>");
                        file.WriteLine("\t<td><i>" + lvi.SubItems[2].Text + "</i></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Size:</b></td>");
                        file.WriteLine("\t<td><i>" + lvi.SubItems[3].Text + "</i></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Dimension:</b></td>");
                        file.WriteLine("\t<td><i>" + lvi.SubItems[4].Text + "</i></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Date:</b></td>");
                        file.WriteLine("\t<td><i>" + lvi.SubItems[5].Text + "</i></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>Description:</b></td>");
                        file.WriteLine("\t<td><i>" + lvi.SubItems[6].Text + "</i></td>");
                        file.WriteLine("</tr>");
                        file.WriteLine("<tr>");
                        file.WriteLine("\t<td><b>----------</b></td>");
                        file.WriteLine("\t<td><b>----------</b></td>");
                        file.WriteLine("</tr>");
                    }
                }

                for (ushort h = 0; h < footer.Length; h++)
                    file.WriteLine(footer[h]);

                // Shows the web address and the local path of the card side by side in the
                // read-only box.
                this.textBoxUrlMobile.Text = ipWebServerAddress + "Pictures.wml" + "   or   " + getPaths.installedDirectory + @"WebServer\" + @"Pictures.wml";

                file.Flush();
                file.Close();
                file = null;
            }
            catch (System.Exception exc)
            {
                // The writer is closed so Pictures.wml is released even after a failed write.
                MessageBox.Show(exc.Message, "Error is occure while trying to make files share table");
                if (file != null)
                {
                    file.Close();
                    file = null;
                }
            }
        }

        /// <summary>
        /// Turning the mobile share on writes Pictures.wml and shows its size in bytes from
        /// FileInfo; turning it off resets the address box, deletes the card and restores the size
        /// label text.
        /// </summary>
        private void checkBoxEnableDisableMobile_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBoxEnableDisableMobile.Checked)
            {
                listViewMobile_CreateAddRemoveModifyItems();
                FileInfo createInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + @"Pictures.wml");
                labelSizeOfFilePictureMobile.Text = createInfo.Length.ToString() + " bytes";
            }
            else
            {
                this.textBoxUrlMobile.Text = "Turn On Wap Share!";
                try
                {
                    File.Delete(getPaths.installedDirectory + @"\WebServer\" + @"Pictures.wml");
                }
                catch{}
                labelSizeOfFilePictureMobile.Text = "Size of Pictures.wml";
            }
        }

        /// <summary>
        /// Sorts the mobile list by the clicked column, alternating direction through its own flag.
        /// The card is not rewritten here; on its next rewrite the mobile-only entries follow this
        /// order.
        /// </summary>
        private void listViewMobile_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                if (AscendingOrDescendingMobile)
                {
                    this.listViewMobile.ListViewItemSorter = new ListViewItemComparer(e.Column, Feed_PublishPicture.SortOrder.AscendingOrder);
                    AscendingOrDescendingMobile = false;
                }
                else
                {
                    this.listViewMobile.ListViewItemSorter = new ListViewItemComparer(e.Column, Feed_PublishPicture.SortOrder.DescendingOrder);
                    AscendingOrDescendingMobile = true;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// For each checked mobile row, reopens the source file from the Path column, scales it to
        /// the width and height spinners and passes the result to the save method under the name
        /// "name.extension". A row whose source cannot be opened or scaled is skipped silently, and
        /// the card is rewritten afterwards if the mobile share is on.
        /// </summary>
        private void buttonChangeSizeAndFormatOfSelectedPicturesMobile_Click(object sender, EventArgs e)
        {
            // With nothing checked a message is shown instead, worded to ask for a file when the
            // list is empty and for a check mark otherwise.
            if (listViewMobile.CheckedItems.Count > 0)
            {
                foreach (ListViewItem lvi in listViewMobile.Items)
                {
                    if (lvi.Checked)
                    {
                        System.Drawing.Image imageMobileOriginal = null;
                        System.Drawing.Image imageMobileScales = null;                        

                        try
                        {
                            imageMobileOriginal = Image.FromFile(lvi.SubItems[7].Text);
                            // GetThumbnailImage scales to exactly the spinner values without
                            // keeping the aspect ratio; the spinners allow 1 to 1000 and start at
                            // 100 by 80, so a 640x480 picture becomes 100x80.
                            imageMobileScales = imageMobileOriginal.GetThumbnailImage((int)numericUpDownWidthMobile.Value, (int)numericUpDownHeightMobile.Value, null, IntPtr.Zero);

                            // The file name keeps the source extension, so cam1 with type jpg is
                            // passed as cam1.jpg, and the save method appends the new extension to
                            // it.
                            SavePicturesInSelectedFormatAndSizeMobile(ref imageMobileScales, lvi.SubItems[1].Text + "." + lvi.SubItems[2].Text, lvi.Index);
                        }
                        catch
                        {
                        }
                        finally
                        {
                            // Only the source image is released here; the scaled image is disposed
                            // by the save method, which also clears the reference it was given.
                            if (imageMobileOriginal != null)
                            {
                                imageMobileOriginal.Dispose();
                                imageMobileOriginal = null;
                            }
                        }
                    }
                }

                if (checkBoxEnableDisableMobile.Checked)
                    listViewMobile_CreateAddRemoveModifyItems();
            }
            else
            {
                if (listViewMobile.Items.Count == 0)
                {
                    MessageBox.Show("Please Select at Least One Graphics File", "Change Size and Format of Selected Graphics File(s):");
                }
                else
                {
                    MessageBox.Show("Please Check at Least One Graphics File", "Change Size and Format of Selected Graphics File(s):");
                }
            }                       
        }

        /// <summary>
        /// Writes the scaled image into the WebServer folder as fileName plus the extension for the
        /// chosen format, then adds the new file to both lists unless an identical mobile row
        /// exists. Saving cam1.jpg as png creates cam1.jpg.png, whose rows show Name cam1.jpg and
        /// Type png because only the last extension is split off. The image is disposed and the
        /// caller's reference cleared after a successful save.
        /// </summary>
        private void SavePicturesInSelectedFormatAndSizeMobile(ref Image imageMobile, string fileName, int index)
        {
            if (imageMobile != null)
            {
                try
                {
                    FileInfo getSaveFileNameInfo = null;
                    // SelectedIndex + 1 maps the combo items in their listed order to cases 1 to
                    // 9, bmp through wmf; with no selection SelectedIndex is -1, giving 0 and the
                    // default case.
                    switch (comboBoxPictureFormatsMobile.SelectedIndex + 1) 
                    {
                        case 1:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".bmp").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Bmp);
                            // The duplicate check runs after the save because it reads the new
                            // file's size and dimension from disk.
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".bmp", fileName, "bmp", index))
                            {
                                // A new file updates the size label with its length in bytes
                                // before it is added to the mobile list and then to the normal
                                // list.
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".bmp");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".bmp");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".bmp");
                            }
                            break;
                        case 2:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".emf").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Emf);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".emf", fileName, "emf", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".emf");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".emf");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".emf");
                            }
                            break;
                        case 3:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".exif").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Exif);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".exif", fileName, "exif", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".exif");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".exif");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".exif");
                            }
                            break;
                        case 4:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".gif").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Gif);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".gif", fileName, "gif", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".gif");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".gif");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".gif");
                            }
                            break;
                        case 5:
                            // The combo item is named icon but the file is written with the .ico
                            // extension, and the duplicate check is given "ico" to match.
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".ico").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Icon);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".ico", fileName, "ico", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".ico");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".ico");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".ico");
                            }
                            break;
                        case 6:
                            System.Drawing.Imaging.ImageCodecInfo myImageCodecInfo;
                            System.Drawing.Imaging.Encoder myEncoder;
                            EncoderParameter myEncoderParameter;
                            EncoderParameters myEncoderParameters;
                            // Looks up the built-in JPEG encoder by MIME type, since only the
                            // overload that takes a codec accepts the quality parameter.
                            myImageCodecInfo = GetEncoderInfo("image/jpeg");
                            // Create an Encoder object based on the GUID
                            // for the Quality parameter category.
                            myEncoder = System.Drawing.Imaging.Encoder.Quality;
                            // Create an EncoderParameters object.
                            // An EncoderParameters object has an array of EncoderParameter
                            // objects. In this case, there is only one
                            // EncoderParameter object in the array.
                            myEncoderParameters = new EncoderParameters(1);
                            // The quality spinner has the default NumericUpDown range of 0 to 100
                            // and starts at 100; this case is the only one that reads it.
                            myEncoderParameter = new EncoderParameter(myEncoder, (long)numericUpDownQualityLevelMobile.Value);
                            myEncoderParameters.Param[0] = myEncoderParameter;
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".jpg").Replace('\\', Path.DirectorySeparatorChar), myImageCodecInfo, myEncoderParameters);

                            // The parameter set is released right after the save; the duplicate
                            // check that follows reads only the file on disk.
                            myEncoderParameters.Dispose();
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".jpg", fileName, "jpg", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".jpg");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".jpg");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".jpg");
                            }
                            break;
                        case 7:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".png").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Png);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".png", fileName, "png", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".png");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".png");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".png");
                            }
                            break;
                        case 8:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".tiff").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Tiff);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".tiff", fileName, "tiff", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".tiff");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".tiff");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".tiff");
                            }
                            break;
                        case 9:
                            imageMobile.Save((getPaths.installedDirectory + @"\WebServer\" + fileName + ".wmf").Replace('\\', Path.DirectorySeparatorChar), System.Drawing.Imaging.ImageFormat.Wmf);
                            if (!SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".wmf", fileName, "wmf", index))
                            {
                                getSaveFileNameInfo = new FileInfo(getPaths.installedDirectory + @"\WebServer\" + fileName + ".wmf");
                                this.labelSizeOfFilePictureMobile.Text = getSaveFileNameInfo.Length.ToString() + " bytes";
                                listViewMobile_AddNewItemInListViewMobile(getPaths.installedDirectory + @"\WebServer\" + fileName + ".wmf");
                                listViewNormal_AddNewItemInListViewNormal(getPaths.installedDirectory + @"\WebServer\" + fileName + ".wmf");
                            }
                            break;
                        default:
                            // The default case shows the combo text, which is empty when nothing
                            // is selected, followed by the request to choose a format.
                            MessageBox.Show(this.comboBoxPictureFormatsMobile.Text + "- Please, select some of avaliable image formats to save a picture in hard disk");
                            break;
                    }
                
                    imageMobile.Dispose();
                    imageMobile = null;
                }
                catch (System.Exception exc)
                {
                    MessageBox.Show(exc.Message, "Error is occure while trying to save modified selected picture!");
                }
            }   
        }

        /// <summary>
        /// Returns true when a mobile row already has this file name and type (compared
        /// case-insensitively) and also the same byte size and dimension as the file just saved.
        /// Saving cam1.jpg as png at 100x80 twice overwrites the same file and the second call
        /// finds the first row, so no rows are added; saving at 120x90 changes the dimension and
        /// adds new rows.
        /// </summary>
        private bool SavePicturesInSelectedFormatAndSizeMobile_CheckForDublicationInListViewMobile(string fullPath, string fileName, string fileType, int index)
        {
            fullPath = fullPath.Replace('\\', Path.DirectorySeparatorChar);
            // first get dimension of saved image in new format
            string fileDimension;
            System.Drawing.Image tempTestDimension = null;
            FileInfo testImageInfo = null;
            try
            {
                // The saved file is reopened to read its actual dimension and length, and it is
                // disposed in finally so the file is not left open.
                tempTestDimension = Image.FromFile(fullPath);
                fileDimension = tempTestDimension.Width.ToString() + "x" + tempTestDimension.Height.ToString();
                testImageInfo = new FileInfo(fullPath);
            }
            catch
            {
                fileDimension = "---";
            }
            finally
            {
                if (tempTestDimension != null)
                {
                    tempTestDimension.Dispose();
                    tempTestDimension = null;
                }
            }

            // then check if this file has been exist in list with same format and same dimension
            bool dublicationDetected = false;
            foreach (ListViewItem lvi3 in listViewMobile.Items)
            {
                if (string.Compare(lvi3.SubItems[1].Text, fileName, true) == 0 && string.Compare(lvi3.SubItems[2].Text, fileType, true) == 0)
                {
                    if (string.Compare(lvi3.SubItems[3].Text, testImageInfo.Length.ToString(), true) == 0 && string.Compare(lvi3.SubItems[4].Text, fileDimension, true) == 0)
                    {
                        dublicationDetected = true;
                        break;
                    }
                }
            }


            return dublicationDetected;
        }

        /// <summary>
        /// Scans the installed GDI+ encoders for an exact MIME type match and returns the first
        /// hit, or null when none matches.
        /// </summary>
        private static ImageCodecInfo GetEncoderInfo(String mimeType)
        {
            int j;
            ImageCodecInfo[] encoders;
            encoders = ImageCodecInfo.GetImageEncoders();
            for (j = 0; j < encoders.Length; ++j)
            {
                if (encoders[j].MimeType == mimeType)
                    return encoders[j];
            }
            return null;
        }

        /// <summary>
        /// Clicking the quality spinner selects index 5, which is jpg in the combo list, because
        /// quality is applied only when saving as JPEG.
        /// </summary>
        private void numericUpDownQualityLevelMobile_Click(object sender, EventArgs e)
        {   
            comboBoxPictureFormatsMobile.SelectedIndex = 5;
        }

        /// <summary>
        /// Same as the normal mail button but for Pictures.wml: the body is the URL-escaped card,
        /// or the card address when the file cannot be read or the escaped text passes 32000
        /// characters, and the recipient comes from the email-to-SMS box.
        /// </summary>
        private void buttonSendLinkToMobilePhoneViaEmail2Sms_Click(object sender, EventArgs e)
        {
            string fileText = "";

            StreamReader sr = null;
            try
            {
                sr = new StreamReader(getPaths.installedDirectory + @"WebServer\" + @"Pictures.wml", Encoding.GetEncoding("ISO-8859-1"));
                fileText = Uri.EscapeDataString(sr.ReadToEnd());
                sr.Close();
                sr = null;
                // Escaped for the link; past what a command line holds (32767 characters) the
                // body is the URL.
                if (fileText.Length > 32000)
                    throw new PathTooLongException();
            }
            catch
            {
                fileText = ipWebServerAddress + @"Pictures.wml";
                sr = null;
            }

            System.Diagnostics.Process.Start(@"mailto:" + this.textBoxEmailAddressMobile.Text + "?" + "Subject=My Shared Monitoring Pictures for Mobile Phones at " + DateTime.Now.ToUniversalTime().ToString("r") + " on this Url " + ipWebServerAddress + @"Pictures.wml" + "&" + @"Body=" + fileText);
            GC.Collect();
        }

        /// <summary>
        /// Copies the eight user-editable values into the settings object, booleans as "True" or
        /// "False" and spinner values as decimal text, then has the serializer write the settings
        /// file. Nothing happens when no serializer was passed in; being public, it can also be
        /// called from outside the control.
        /// </summary>
        public void buttonSaveNewValuesInSettingsXml_Click(object sender, EventArgs e)
        {
            if (xmlSerialize != null)
            {
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.EnableDisableNormal = this.checkBoxEnableDisableNormal.Checked.ToString();
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.EmailAddressNormal = this.textBoxEmailAddressNormal.Text;
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.EnableDisableMobile = this.checkBoxEnableDisableMobile.Checked.ToString();
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.PictureFormatsMobile = this.comboBoxPictureFormatsMobile.Text;
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.QualityLevelMobile = this.numericUpDownQualityLevelMobile.Value.ToString();
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.WidthMobile = this.numericUpDownWidthMobile.Value.ToString();
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.HeightMobile = this.numericUpDownHeightMobile.Value.ToString();
                xmlSerialize.xmlSettings.ChannelPublishPicture.FeedPublishPicture.Email2Sms = this.textBoxEmailAddressMobile.Text;
                xmlSerialize.SaveSettingsFromValues(getPaths.fileXmlSettings);
            }
        }
        /// <summary>
        /// Orders list rows by one column: No and Size numerically, Dimension by width then height,
        /// Date as a parsed time, every other column as text. Descending order swaps the two rows
        /// or inverts the result, and any exception, such as text that does not parse, makes the
        /// rows compare equal.
        /// </summary>
        private class ListViewItemComparer : IComparer
        {
            private Feed_PublishPicture.SortOrder sortOrder;
            private int col;

            /// <summary>
            /// The parameterless form sorts ascending by the first column, the No column.
            /// </summary>
            public ListViewItemComparer()
            {
                sortOrder = SortOrder.AscendingOrder;
                col = 0;
            }

            public ListViewItemComparer(int column, Feed_PublishPicture.SortOrder sortOrder)
            {
                this.sortOrder = sortOrder;
                col = column;
            }

            public int Compare(object x, object y)
            {
                try
                {
                    // ## (int) || (uint)
                    if (col == 0 || col == 3)
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            // Numbers are compared as Int32 so "9" sorts before "10", unlike text
                            // order. Equal values are never reported as equal: they give 1 when
                            // ascending and -1 when descending.
                            return (Convert.ToInt32(((ListViewItem)x).SubItems[col].Text, 10) >= Convert.ToInt32(((ListViewItem)y).SubItems[col].Text, 10) ? 1 : -1);

                        }
                        else
                        {
                            return (Convert.ToInt32(((ListViewItem)x).SubItems[col].Text, 10) >= Convert.ToInt32(((ListViewItem)y).SubItems[col].Text, 10) ? -1 : 1);
                        }
                    }
                    // ## for picture display dimension
                    else if (col == 4)
                    {
                        // Splits "640x480" into "640" and "480"; a cell such as "---" yields no
                        // second part or no number, and the exception lands in the catch, which
                        // returns 0.
                        string[] xParsedDimensions = ((ListViewItem)x).SubItems[col].Text.Split(new char[] { 'x' });
                        string[] yParsedDimensions = ((ListViewItem)y).SubItems[col].Text.Split(new char[] { 'x' });

                        UInt32 xWidth = Convert.ToUInt32(xParsedDimensions[0], 10);
                        UInt32 xHeight = Convert.ToUInt32(xParsedDimensions[1], 10);
                        UInt32 yWidth = Convert.ToUInt32(yParsedDimensions[0], 10);
                        UInt32 yHeight = Convert.ToUInt32(yParsedDimensions[1], 10);

                        // Widths decide first and heights break ties, so 640x480 sorts after
                        // 640x360 and before 800x600 in ascending order; equal dimensions give -1
                        // ascending and 1 descending.
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            if (xWidth > yWidth)
                            {
                                return 1;
                            }
                            else if (xWidth == yWidth)
                            {
                                if (xHeight > yHeight)
                                    return 1;
                                else
                                    return -1;
                            }
                            else
                            {
                                return -1;
                            }
                        }
                        else
                        {
                            if (xWidth > yWidth)
                            {
                                return -1;
                            }
                            else if (xWidth == yWidth)
                            {
                                if (xHeight > yHeight)
                                    return -1;
                                else
                                    return 1;
                            }
                            else
                            {
                                return 1;
                            }
                        }
                    }
                    // ## (System.DateTime) date
                    else if (col == 5)
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            // The Date column holds RFC 1123 text, which DateTime.Parse reads
                            // back; descending order swaps the arguments instead of negating the
                            // result.
                            return DateTime.Compare(DateTime.Parse(((ListViewItem)x).SubItems[col].Text), DateTime.Parse(((ListViewItem)y).SubItems[col].Text));
                        }
                        else
                        {
                            return DateTime.Compare(DateTime.Parse(((ListViewItem)y).SubItems[col].Text), DateTime.Parse(((ListViewItem)x).SubItems[col].Text));
                        }
                    }
                    // ## !(int && uint && DateTime) string
                    else 
                    {
                        if (sortOrder == SortOrder.AscendingOrder)
                        {
                            // Name, Type, Description and the mobile Path column use culture-aware
                            // string comparison; descending swaps the arguments.
                            return string.Compare(((ListViewItem)x).SubItems[col].Text, ((ListViewItem)y).SubItems[col].Text);
                        }
                        else
                        {
                            return string.Compare(((ListViewItem)y).SubItems[col].Text, ((ListViewItem)x).SubItems[col].Text);
                        }
                    }
                }
                catch
                {
                }

                // Reached only when the cast, an index or a parse threw, so such rows are treated
                // as equal.
                return 0;
            }
        }
    }
}
