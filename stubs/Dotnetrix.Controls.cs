// Stand-in for the outside library Dotnetrix.Controls (the extended tab page used by MainLayoutEdu).
using System.Windows.Forms;

namespace Dotnetrix.Controls
{
	/// <summary>
	/// A plain WinForms tab page.
	/// </summary>
	public class TabPageEX : TabPage
	{
	}
}
