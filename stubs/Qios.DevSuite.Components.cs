// Stand-in for the outside library Qios.DevSuite.Components (the main menu and its items used by
// MainLayoutEdu and the MPMM menu code): the plainest working form on top of WinForms' MenuStrip and
// ToolStripMenuItem, so menus really open and click. Appearance settings are only held.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Qios.DevSuite.Components
{
	/// <summary>Handles a menu item's activation.</summary>
	public delegate void QMenuEventHandler(object sender, QMenuEventArgs e);

	/// <summary>The arguments of an activated menu item; its handlers read the item from sender.</summary>
	public class QMenuEventArgs : EventArgs
	{
	}

	/// <summary>A menu item; Activated is raised (sender = the item) when it is clicked.</summary>
	public class QMenuItem : ToolStripMenuItem
	{
		/// <summary>Raised when the item is clicked.</summary>
		public event QMenuEventHandler Activated;

		/// <summary>Makes an item with no title.</summary>
		public QMenuItem()
		{
		}

		/// <summary>Makes an item with the given title.</summary>
		public QMenuItem(string title) : base(title)
		{
		}

		/// <summary>The item's title (its Text).</summary>
		public string Title
		{
			get { return Text; }
			set { Text = value; }
		}

		/// <summary>The child items (the drop-down items).</summary>
		public ToolStripItemCollection MenuItems
		{
			get { return DropDownItems; }
		}

		/// <summary>Raises Click, then Activated.</summary>
		protected override void OnClick(EventArgs e)
		{
			base.OnClick(e);
			QMenuEventHandler _handler = Activated;
			if (_handler != null)
			{
				_handler(this, new QMenuEventArgs());
			}
		}
	}

	/// <summary>Tool bar drawing styles (held only).</summary>
	public enum QToolBarStyle
	{
		Flat,
		Raised
	}

	/// <summary>Background fill styles (held only).</summary>
	public enum QColorStyle
	{
		Solid,
		Gradient
	}

	/// <summary>Outer spacing of an item (held only).</summary>
	public struct QMargin
	{
		/// <summary>Makes a margin.</summary>
		public QMargin(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
	}

	/// <summary>Inner spacing of an item (held only).</summary>
	public struct QPadding
	{
		/// <summary>Makes a padding.</summary>
		public QPadding(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; }
		public int Top { get; }
		public int Right { get; }
		public int Bottom { get; }
	}

	/// <summary>Spacing between items (held only).</summary>
	public struct QSpacing
	{
		/// <summary>Makes a spacing.</summary>
		public QSpacing(int before, int after)
		{
			Before = before;
			After = after;
		}

		public int Before { get; }
		public int After { get; }
	}

	/// <summary>A colour held per theme name.</summary>
	public class QColor
	{
		private readonly Dictionary<string, Color> _colors = new Dictionary<string, Color>();
		private readonly Action<Color> _onDefault;

		/// <summary>Makes a colour; onDefault (may be null) is told of each "Default" theme colour.</summary>
		public QColor(Action<Color> onDefault)
		{
			_onDefault = onDefault;
		}

		/// <summary>Stores the colour for the theme. The flag is held by nothing.</summary>
		public void SetColor(string theme, Color color, bool flag)
		{
			_colors[theme] = color;
			if (theme == "Default" && _onDefault != null)
			{
				_onDefault(color);
			}
		}
	}

	/// <summary>The main menu's colours (held only, except the "Default" background).</summary>
	public class QMainMenuColorScheme
	{
		/// <summary>Makes the scheme; the "Default" MainMenuBackground1 goes to onBackground.</summary>
		public QMainMenuColorScheme(Action<Color> onBackground)
		{
			MainMenuBackground1 = new QColor(onBackground);
			MainMenuBackground2 = new QColor(null);
			MainMenuBevel1 = new QColor(null);
			MenuBackground1 = new QColor(null);
			MenuBackground2 = new QColor(null);
		}

		public bool InheritCurrentThemeFromGlobal { get; set; }
		public QColor MainMenuBackground1 { get; }
		public QColor MainMenuBackground2 { get; }
		public QColor MainMenuBevel1 { get; }
		public QColor MenuBackground1 { get; }
		public QColor MenuBackground2 { get; }
	}

	/// <summary>The main menu's behaviour and layout settings (held only).</summary>
	public class QMainMenuConfiguration
	{
		public bool CanClose { get; set; }
		public bool CanCustomize { get; set; }
		public bool CanFloat { get; set; }
		public bool CanMove { get; set; }
		public bool ShowCustomizeBar { get; set; }
		public int RoundedBevelCornerSize { get; set; }
		public QToolBarStyle ToolBarStyle { get; set; }
		public QMargin ItemMargin { get; set; }
		public QPadding ItemPadding { get; set; }
		public QSpacing ItemsSpacing { get; set; }
	}

	/// <summary>The main menu's appearance (held only).</summary>
	public class QMainMenuAppearance
	{
		public int BorderWidth { get; set; }
	}

	/// <summary>The child (drop-down) menus' settings (held only).</summary>
	public class QChildMenuConfiguration
	{
		public bool IconsVisible { get; set; }
		public QPadding ItemPadding { get; set; }
	}

	/// <summary>The bevel's appearance (held only).</summary>
	public class QBevelAppearance
	{
		public QColorStyle BackgroundStyle { get; set; }
	}

	/// <summary>
	/// The main menu bar: a MenuStrip holding its settings. The "Default" MainMenuBackground1 colour
	/// becomes its BackColor.
	/// </summary>
	public class QMainMenu : MenuStrip, ISupportInitialize
	{
		private readonly QMainMenuConfiguration _configuration = new QMainMenuConfiguration();
		private readonly QMainMenuAppearance _appearance = new QMainMenuAppearance();
		private readonly QChildMenuConfiguration _childMenuConfiguration = new QChildMenuConfiguration();
		private readonly QBevelAppearance _bevelAppearance = new QBevelAppearance();
		private readonly QMainMenuColorScheme _colorScheme;

		/// <summary>Makes an empty menu bar.</summary>
		public QMainMenu()
		{
			_colorScheme = new QMainMenuColorScheme(c => BackColor = c);
		}

		/// <summary>The top-level items (the MenuStrip's Items).</summary>
		public ToolStripItemCollection MenuItems
		{
			get { return Items; }
		}

		/// <summary>Identifies the menu's saved layout (held only).</summary>
		public Guid PersistGuid { get; set; }

		public QMainMenuConfiguration Configuration
		{
			get { return _configuration; }
		}

		public QMainMenuAppearance Appearance
		{
			get { return _appearance; }
		}

		public QChildMenuConfiguration ChildMenuConfiguration
		{
			get { return _childMenuConfiguration; }
		}

		public QMainMenuColorScheme ColorScheme
		{
			get { return _colorScheme; }
		}

		public QBevelAppearance BevelAppearance
		{
			get { return _bevelAppearance; }
		}

		/// <summary>Suspends layout until EndInit.</summary>
		public void BeginInit()
		{
			SuspendLayout();
		}

		/// <summary>Resumes layout.</summary>
		public void EndInit()
		{
			ResumeLayout(true);
		}
	}
}
