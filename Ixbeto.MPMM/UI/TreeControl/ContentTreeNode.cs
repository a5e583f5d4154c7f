using System;
using System.Drawing;
using System.Windows.Forms;

namespace Ixbeto.MPMM.UI.TreeControl
{
	/// <summary>
	/// A node of the content tree: either a methodology (a root node) or one of its pages.
	/// A page that a trial licence does not show is marked in grey.
	/// </summary>
	public class ContentTreeNode : TreeNode
	{
		private DocumentBase _document;
		private Methodology _methodology;

		/// <summary>
		/// A root node for a methodology.
		/// </summary>
		public ContentTreeNode(Methodology methodology) : base(methodology.Name)
		{
			_methodology = methodology;
		}

		/// <summary>
		/// A node for a page; trialMarked greys it as outside the trial.
		/// </summary>
		public ContentTreeNode(DocumentBase document, bool trialMarked) : base(document.Name)
		{
			_document = document;
			if(trialMarked)
			{
				ForeColor = Color.Gray;
			}
		}

		/// <summary>
		/// The page of this node; null for a methodology node.
		/// </summary>
		public DocumentBase Document
		{
			get { return _document; }
		}

		/// <summary>
		/// The methodology of a root node; null for a page node.
		/// </summary>
		public Methodology Methodology
		{
			get { return _methodology; }
		}
	}
}
