// Stand-in for the mshtml interop assembly (Internet Explorer's HTML engine): only the tagPOINT
// struct that src/quavitra/browser.cs names. There is no MSHTML on this machine.
namespace mshtml
{
	public struct tagPOINT
	{
		public int x;
		public int y;
	}
}
