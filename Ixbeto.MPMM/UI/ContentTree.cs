using System;
using System.Collections;
using System.Windows.Forms;
using Ixbeto.MPMM.Config;
using Ixbeto.MPMM.UI.TreeControl;

namespace Ixbeto.MPMM.UI
{
	/// <summary>
	/// The content tree: one root node per methodology with its pages beneath, in content order.
	/// Choosing a page raises ContentSelected.
	/// </summary>
	public class ContentTree : TreeView
	{
		private bool _isTrial;
		private bool _manageMode;
		private bool _pagesEditable;
		private bool _allowDragDrop;
		// set while the tree selects a node itself, so that AfterSelect raises nothing
		private bool _silent;

		public event ContentSelectedEventHandler ContentSelected;

		/// <summary>
		/// Whether pages outside the trial are marked (greyed).
		/// </summary>
		public bool IsTrial
		{
			get { return _isTrial; }
			set { _isTrial = value; }
		}

		public bool ManageMode
		{
			get { return _manageMode; }
			set { _manageMode = value; }
		}

		public bool PagesEditable
		{
			get { return _pagesEditable; }
			set { _pagesEditable = value; }
		}

		public bool AllowDragDrop
		{
			get { return _allowDragDrop; }
			set { _allowDragDrop = value; }
		}

		/// <summary>
		/// Fills the tree with the nodes that NodeController builds from the user's database.
		/// </summary>
		public void LoadUpInitialNodes()
		{
			BeginUpdate();
			Nodes.Clear();
			Nodes.AddRange(NodeController.GetNodes(ContentType.Educational, _isTrial));
			EndUpdate();
		}

		/// <summary>
		/// Expands the tree down to the page's node and selects it, without raising ContentSelected.
		/// Does nothing when the page has no node.
		/// </summary>
		public void ExpandToDocument(DocumentBase doc)
		{
			if(doc == null)
			{
				return;
			}

			foreach(ContentTreeNode node in ListNodes())
			{
				if(node.Document != null && node.Document.ID == doc.ID)
				{
					// selected first, so that no collapsed branch holds the selection and moves it
					selectNode(node);
					if(Settings.DisplayOneTreeviewBranch)
					{
						collapseOtherBranches(node);
					}
					return;
				}
			}
		}

		/// <summary>
		/// Expands every node of the methodology's branch.
		/// </summary>
		public void ExpandNodesForTrial(int methodologyID)
		{
			foreach(ContentTreeNode root in Nodes)
			{
				if(root.Methodology.ID == methodologyID)
				{
					root.ExpandAll();
				}
			}
		}

		/// <summary>
		/// Whether a page follows the selected node in content order.
		/// </summary>
		public bool CanGoNext
		{
			get { return step(1) != null; }
		}

		/// <summary>
		/// Whether a page precedes the selected node in content order.
		/// </summary>
		public bool CanGoPrevious
		{
			get { return step(-1) != null; }
		}

		/// <summary>
		/// Selects the next page in content order and raises ContentSelected for it.
		/// </summary>
		public void NextPage()
		{
			goTo(step(1));
		}

		/// <summary>
		/// Selects the previous page in content order and raises ContentSelected for it.
		/// </summary>
		public void PreviousPage()
		{
			goTo(step(-1));
		}

		/// <summary>
		/// Every node of the tree, depth first.
		/// </summary>
		internal ArrayList ListNodes()
		{
			ArrayList list = new ArrayList();
			addNodes(Nodes, list);
			return list;
		}

		private static void addNodes(TreeNodeCollection nodes, ArrayList list)
		{
			foreach(TreeNode node in nodes)
			{
				list.Add(node);
				addNodes(node.Nodes, list);
			}
		}

		/// <summary>
		/// The first page node after (direction 1) or before (-1) the selected node; null when none.
		/// </summary>
		private ContentTreeNode step(int direction)
		{
			if(SelectedNode == null)
			{
				return null;
			}

			ArrayList list = ListNodes();
			for(int i = list.IndexOf(SelectedNode) + direction; i >= 0 && i < list.Count; i += direction)
			{
				if(((ContentTreeNode)list[i]).Document != null)
				{
					return (ContentTreeNode)list[i];
				}
			}
			return null;
		}

		private void goTo(ContentTreeNode node)
		{
			if(node != null)
			{
				selectNode(node);
				onContentSelected(node.Document);
			}
		}

		private void selectNode(TreeNode node)
		{
			for(TreeNode parent = node.Parent; parent != null; parent = parent.Parent)
			{
				parent.Expand();
			}
			_silent = true;
			SelectedNode = node;
			_silent = false;
		}

		/// <summary>
		/// Collapses the methodologies and top pages that do not hold the node.
		/// </summary>
		private void collapseOtherBranches(TreeNode node)
		{
			foreach(TreeNode root in Nodes)
			{
				if(!holds(root, node))
				{
					root.Collapse();
					continue;
				}
				foreach(TreeNode top in root.Nodes)
				{
					if(!holds(top, node))
					{
						top.Collapse();
					}
				}
			}
		}

		private static bool holds(TreeNode branch, TreeNode node)
		{
			for(TreeNode n = node; n != null; n = n.Parent)
			{
				if(n == branch)
				{
					return true;
				}
			}
			return false;
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			ContentTreeNode node = e.Node as ContentTreeNode;
			if(!_silent && node != null && node.Document != null)
			{
				onContentSelected(node.Document);
			}
		}

		private void onContentSelected(DocumentBase doc)
		{
			if(ContentSelected != null)
			{
				ContentSelected(new ContentSelectedEventArgs(doc, ""));
			}
		}
	}

	/// <summary>
	/// Holds the program's content tree, so that other parts can change it.
	/// </summary>
	public class ContentTreeController
	{
		private static ContentTree _tree;

		public static void Init(ContentTree tree)
		{
			_tree = tree;
		}

		internal static ContentTree Tree
		{
			get { return _tree; }
		}

		/// <summary>
		/// Removes the page's nodes from the tree and, when deleteFromDatabase is true, the page
		/// from the user's database.
		/// </summary>
		public static void RemoveDocument(DocumentBase doc, bool deleteFromDatabase)
		{
			foreach(ContentTreeNode node in _tree.ListNodes())
			{
				if(node.Document != null && node.Document.ID == doc.ID)
				{
					node.Remove();
				}
			}
			if(deleteFromDatabase)
			{
				DocumentController.DeleteDocument(doc.ID);
			}
		}
	}

	/// <summary>
	/// Builds the content tree's nodes from the user's database and keeps them per content type.
	/// </summary>
	public class NodeController
	{
		private static Hashtable _nodes = new Hashtable();

		/// <summary>
		/// The root nodes for the content type, built on first use. This edition's tree uses
		/// ContentType.Educational, which holds every page; isTrial marks pages outside the trial.
		/// </summary>
		internal static ContentTreeNode[] GetNodes(ContentType type, bool isTrial)
		{
			if(_nodes[type] == null)
			{
				_nodes[type] = build(isTrial);
			}
			return (ContentTreeNode[])_nodes[type];
		}

		/// <summary>
		/// Drops the cached nodes of the content type and reloads the program's tree from the database.
		/// </summary>
		public static void Clear(ContentType type)
		{
			_nodes.Remove(type);
			if(ContentTreeController.Tree != null)
			{
				ContentTreeController.Tree.LoadUpInitialNodes();
			}
		}

		/// <summary>
		/// One node per methodology that is not hidden, with its pages beneath by parent in list order.
		/// </summary>
		private static ContentTreeNode[] build(bool isTrial)
		{
			ArrayList roots = new ArrayList();
			Hashtable parents = new Hashtable();
			string hidden = "," + Settings.HiddenMethodologies.Replace(" ", "") + ",";
			foreach(Methodology meth in MethodologyController.ListMethodologies(true))
			{
				if(hidden.IndexOf("," + meth.ID + ",") < 0)
				{
					ContentTreeNode root = new ContentTreeNode(meth);
					roots.Add(root);
					parents["M" + meth.ID] = root;
				}
			}

			DocumentBaseCollection docs = DocumentController.ListAllDocuments(true);
			foreach(DocumentBase doc in docs)
			{
				parents[doc.ID] = new ContentTreeNode(doc, isTrial && !doc.IsInTrial);
			}
			foreach(DocumentBase doc in docs)
			{
				TreeNode parent = (TreeNode)(doc.ParentID == -1 ? parents["M" + doc.MethodologyID] : parents[doc.ParentID]);
				if(parent != null)
				{
					parent.Nodes.Add((TreeNode)parents[doc.ID]);
				}
			}
			return (ContentTreeNode[])roots.ToArray(typeof(ContentTreeNode));
		}
	}
}
