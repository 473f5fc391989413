using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace ChannelsAndFeeds.Tests
{
	public class MyRssTests
	{
		/// <summary>
		/// Depth-first search through nested controls; returns the first button with that text, or
		/// null.
		/// </summary>
		static Button ButtonOf(Control page, string text)
		{
			foreach (Control c in page.Controls)
			{
				if (c is Button && c.Text == text) return (Button)c;
				Button inner = ButtonOf(c, text);
				if (inner != null) return inner;
			}
			return null;
		}

		static Channel_MyRss ShownPage(XmlSerialization xml)
		{
			Form form = new Form();
			Channel_MyRss page = new Channel_MyRss(ref xml);
			form.Controls.Add(page);
			form.Show();
			// The feed is enabled before anything is added, and the first test expects "True"
			// saved for EnableDisable.
			page.feed_MyRss.checkBoxEnableDisable.Checked = true;
			return page;
		}

		static string[] Texts(TreeNodeCollection nodes)
		{
			return nodes.Cast<TreeNode>().Select(n => n.Text).ToArray();
		}

		[Fact]
		public void ChannelsAndItemsBuiltInTheTreeAreSavedAndComeBack()
		{
			// The page saves to this settings path, so the reload reads the same file.
			string file = new FilesAndPaths().fileXmlSettings;
			XmlSerialization xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(file);
			Channel_MyRss page = ShownPage(xml);
			ButtonOf(page, "Add New Channel").PerformClick();
			TreeView tree = page.feed_MyRss.treeView;
			tree.SelectedNode = tree.Nodes[0];
			ButtonOf(page, "Add New Element").PerformClick();
			tree.Nodes[0].Nodes[0].Nodes[0].Text = "My news";
			// A channel's first five children are its fields and its items start at index 5, so
			// Nodes[6] is the added Item #2.
			tree.Nodes[0].Nodes[6].Nodes[1].Nodes[0].Text = "http://localhost/second";
			page.feed_MyRss.buttonSaveNewValuesInSettingsXml_Click(null, null);

			XmlSerialization again = new XmlSerialization();
			again.LoadSettingsIntoValues(file);
			TreeView loaded = new Channel_MyRss(ref again).feed_MyRss.treeView;
			Assert.Equal(new[] { "Channel #1" }, Texts(loaded.Nodes));
			Assert.Equal("My news", loaded.Nodes[0].Nodes[0].Nodes[0].Text);
			Assert.Equal(new[] { "Item #1", "Item #2" }, loaded.Nodes[0].Nodes.Cast<TreeNode>().Skip(5).Select(n => n.Text));
			Assert.Equal("http://localhost/second", loaded.Nodes[0].Nodes[6].Nodes[1].Nodes[0].Text);
			Assert.Equal("True", again.xmlSettings.ChannelMyRss.FeedMyRss.EnableDisable);
		}

		[Fact]
		public void DeleteRemovesAnItemOrAChannelAndRenumbersTheRest()
		{
			XmlSerialization xml = new XmlSerialization();
			xml.LoadDefaultSettingsIntoValuesIfSomeErrorOccureAndSaveInFile(Path.GetTempFileName());
			Channel_MyRss page = ShownPage(xml);
			TreeView tree = page.feed_MyRss.treeView;
			ButtonOf(page, "Add New Channel").PerformClick();
			ButtonOf(page, "Add New Channel").PerformClick();
			tree.SelectedNode = tree.Nodes[0];
			ButtonOf(page, "Add New Element").PerformClick();
			// OnKeyDown is protected, so reflection raises KeyDown as a key press would.
			MethodInfo onKeyDown = typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance);

			tree.SelectedNode = tree.Nodes[0].Nodes[5];
			onKeyDown.Invoke(tree, new object[] { new KeyEventArgs(Keys.Delete) });
			// Deleting Item #1 leaves the other item, renumbered to Item #1.
			Assert.Equal(new[] { "Item #1" }, Texts(tree.Nodes[0].Nodes).Skip(5));

			tree.SelectedNode = tree.Nodes[0];
			onKeyDown.Invoke(tree, new object[] { new KeyEventArgs(Keys.Delete) });
			// Deleting the first channel leaves the second one, renumbered to Channel #1.
			Assert.Equal(new[] { "Channel #1" }, Texts(tree.Nodes));
		}
	}
}
