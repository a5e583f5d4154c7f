using System;
using System.Collections;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Ixbeto.MPMM.UI;

namespace MPMM.Tests
{
	/// <summary>
	/// Keeps each test's settings folder apart, runs the forms on one UI thread, and answers the
	/// modal dialogs that the program opens.
	/// </summary>
	public static class TestEnvironment
	{
		static Thread _uiThread;
		static BlockingCollection<ThreadStart> _work = new BlockingCollection<ThreadStart>();

		/// <summary>
		/// Points the settings folder (under XDG_DATA_HOME) at a new empty folder, and the notepad and
		/// help viewer at the stand-ins; forgets the nodes and tree of an earlier window.
		/// </summary>
		public static string UseNewUserFolder()
		{
			string folder = Path.Combine(Path.GetTempPath(), "mpmm-tests", Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
			string stubs = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs"));
			if(Environment.GetEnvironmentVariable("PATH").IndexOf(stubs) < 0)
			{
				Environment.SetEnvironmentVariable("PATH", stubs + ":" + Environment.GetEnvironmentVariable("PATH"));
			}
			Environment.SetEnvironmentVariable("MONO_HELP_VIEWER", Path.Combine(stubs, "help-viewer"));
			((Hashtable)StaticField(typeof(NodeController), "_nodes")).Clear();
			typeof(ContentTreeController).GetField("_tree", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
			return folder;
		}

		/// <summary>
		/// Runs the action on the one UI thread and passes on what it throws.
		/// </summary>
		public static void OnUiThread(ThreadStart action)
		{
			if(_uiThread == null)
			{
				_uiThread = new Thread(delegate() { foreach(ThreadStart work in _work.GetConsumingEnumerable()) { work(); } });
				_uiThread.IsBackground = true;
				_uiThread.SetApartmentState(ApartmentState.STA);
				_uiThread.Start();
			}
			Exception error = null;
			ManualResetEvent done = new ManualResetEvent(false);
			_work.Add(delegate()
			{
				try
				{
					action();
				}
				catch(Exception e)
				{
					error = e;
				}
				finally
				{
					foreach(Form form in new ArrayList(Application.OpenForms))
					{
						form.Dispose();
					}
					done.Set();
				}
			});
			done.WaitOne();
			if(error != null)
			{
				throw new Exception(error.ToString());
			}
		}

		/// <summary>
		/// Answers the newest open form whose type name or caption is given, once it is shown: the
		/// answer runs on the UI thread, then the form is closed if it is still open. Returns the
		/// list that records the form (empty while it has not come).
		/// </summary>
		public static ArrayList Answer(string typeNameOrCaption, Action<Form> answer)
		{
			ArrayList seen = new ArrayList();
			System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
			timer.Interval = 100;
			timer.Tick += delegate
			{
				for(int i = Application.OpenForms.Count - 1; i >= 0; i--)
				{
					Form form = Application.OpenForms[i];
					if(form.Visible && (form.GetType().Name == typeNameOrCaption || form.Text == typeNameOrCaption))
					{
						timer.Stop();
						seen.Add(form);
						answer(form);
						if(form.Visible)
						{
							form.Close();
						}
						return;
					}
				}
			};
			timer.Start();
			return seen;
		}

		public static object Field(object target, string name)
		{
			for(Type type = target.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
				if(field != null)
				{
					return field.GetValue(target);
				}
			}
			throw new MissingFieldException(target.GetType().Name, name);
		}

		public static object StaticField(Type type, string name)
		{
			return type.GetField(name, BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
		}

		public static object Call(object target, string name, params object[] args)
		{
			Type type = target as Type ?? target.GetType();
			MethodInfo method = type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static);
			return method.Invoke(target is Type ? null : target, args);
		}
	}
}

namespace MPMM.Tests
{
	using Ixbeto.MPMM.UI.TreeControl;

	/// <summary>
	/// The program's main window, built and shown as Main builds it, with the parts the tests use.
	/// </summary>
	public class MainWindow
	{
		public MainLayoutEdu Main;

		public MainWindow()
		{
			Main = new MainLayoutEdu();
			Main.Show();
			Application.DoEvents();
		}

		public T Get<T>(string field)
		{
			return (T)TestEnvironment.Field(Main, field);
		}

		public ContentViewer Viewer
		{
			get { return Get<ContentViewer>("cvMain"); }
		}

		public MPMMMainMenuEx Menu
		{
			get { return Get<MPMMMainMenuEx>("mainMenu"); }
		}

		public MPMMButtonBar Buttons
		{
			get { return Get<MPMMButtonBar>("mainBtnBar"); }
		}

		public int LoadedID
		{
			get { return Viewer.LoadedDoc == null ? -1 : Viewer.LoadedDoc.ID; }
		}

		/// <summary>
		/// Selects the page's node in the content tree, as a click on it does.
		/// </summary>
		public void OpenFromTree(int documentID)
		{
			ContentTree tree = Get<ContentTree>("cTree");
			foreach(ContentTreeNode node in (ArrayList)TestEnvironment.Call(tree, "ListNodes"))
			{
				if(node.Document != null && node.Document.ID == documentID)
				{
					tree.SelectedNode = node;
					Application.DoEvents();
					return;
				}
			}
			throw new ArgumentException("No tree node for " + documentID);
		}

		/// <summary>
		/// The menu item of the main menu with this internal property name.
		/// </summary>
		public ToolStripMenuItem MenuItem(string property)
		{
			return (ToolStripMenuItem)typeof(MPMMMainMenuEx).GetProperty(property, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(Menu, null);
		}

		/// <summary>
		/// Clicks the button bar's button of that name ("btnBack", ...).
		/// </summary>
		public void Press(string button)
		{
			((Button)TestEnvironment.Field(Buttons, button)).PerformClick();
			Application.DoEvents();
		}
	}
}
