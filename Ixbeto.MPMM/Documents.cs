using System;
using System.Collections;
using System.Data;

namespace Ixbeto.MPMM
{
	/// <summary>
	/// The kind of a page, which also picks its section tab.
	/// </summary>
	public enum ContentType
	{
		None,
		Educational,
		Templates,
		Techniques,
		ExampleDeliverables
	}

	/// <summary>
	/// A page row of a content database, without its content.
	/// </summary>
	public class DocumentBase
	{
		protected int _id;
		protected int _methodologyID;
		protected int _parentID;
		protected string _name;
		protected int _shortcutID;
		protected bool _isFromUserDB;
		protected bool _isInTrial;
		protected ContentType _documentType;

		internal DocumentBase(DataRow row, bool isFromUserDB)
		{
			_id = (int)row["ID"];
			_methodologyID = (int)row["MethodologyID"];
			_parentID = (int)row["ParentID"];
			_name = (string)row["Name"];
			_shortcutID = (int)row["ShortcutID"];
			_documentType = (ContentType)(int)row["DocumentType"];
			_isInTrial = (bool)row["InTrial"];
			_isFromUserDB = isFromUserDB;
		}

		public int ID
		{
			get { return _id; }
		}

		public int MethodologyID
		{
			get { return _methodologyID; }
		}

		/// <summary>
		/// The page above this one in the content tree; -1 for a top page.
		/// </summary>
		public int ParentID
		{
			get { return _parentID; }
		}

		public string Name
		{
			get { return _name; }
		}

		/// <summary>
		/// -1 for a real page; otherwise the id of the page this shortcut row points to.
		/// </summary>
		public int ShortcutID
		{
			get { return _shortcutID; }
		}

		public bool IsFromUserDB
		{
			get { return _isFromUserDB; }
		}

		/// <summary>
		/// Whether a trial licence shows this page.
		/// </summary>
		public bool IsInTrial
		{
			get { return _isInTrial; }
		}

		public ContentType DocumentType
		{
			get { return _documentType; }
		}

		/// <summary>
		/// A one-line report of the row, for the setup information.
		/// </summary>
		public override string ToString()
		{
			return string.Format("ID: {0}; Name: {1}; Methodology: {2}; Type: {3}; Shortcut: {4}; User database: {5}",
				_id, _name, _methodologyID, _documentType, _shortcutID, _isFromUserDB);
		}
	}

	/// <summary>
	/// A page with its content, summary and related pages, loaded from a content database.
	/// </summary>
	public class Document : DocumentBase
	{
		private bool _isExportable;
		private bool _isPrintable;
		private string _summary;
		private string _content;
		private DocumentBaseCollection _relatedDocuments = new DocumentBaseCollection();

		/// <summary>
		/// Loads the page; throws ArgumentException "No record exists for ID n" when it is missing.
		/// </summary>
		public Document(int id, bool isFromUserDB) : base(DocumentController.FindRow(id, isFromUserDB), isFromUserDB)
		{
			DataRow row = DocumentController.FindRow(id, isFromUserDB);
			_isExportable = (bool)row["IsExportable"];
			_isPrintable = (bool)row["IsPrintable"];
			_summary = (string)row["Summary"];
			_content = Database.ReadText(row, "Content");
			foreach(DataRow rel in row.Table.DataSet.Tables["Related"].Select("DocumentID = " + id))
			{
				DataRow related = row.Table.Rows.Find(rel["RelatedID"]);
				if(related != null)
				{
					_relatedDocuments.Add(new DocumentBase(related, isFromUserDB));
				}
			}
		}

		public bool IsExportable
		{
			get { return _isExportable; }
		}

		public bool IsPrintable
		{
			get { return _isPrintable; }
		}

		public string Summary
		{
			get { return _summary; }
		}

		/// <summary>
		/// The page's HTML, uncompressed.
		/// </summary>
		public string Content
		{
			get { return _content; }
		}

		public DocumentBaseCollection RelatedDocuments
		{
			get { return _relatedDocuments; }
		}
	}

	/// <summary>
	/// A list of pages.
	/// </summary>
	public class DocumentBaseCollection : CollectionBase
	{
		public DocumentBase this[int index]
		{
			get { return (DocumentBase)List[index]; }
		}

		public void Add(DocumentBase doc)
		{
			List.Add(doc);
		}
	}

	/// <summary>
	/// An image that pages show, stored in the content database.
	/// </summary>
	public class DocumentImage
	{
		private string _fileName;
		private byte[] _imageContent;

		public DocumentImage(string fileName, byte[] imageContent)
		{
			_fileName = fileName;
			_imageContent = imageContent;
		}

		public string FileName
		{
			get { return _fileName; }
		}

		/// <summary>
		/// The image file's bytes, uncompressed.
		/// </summary>
		public byte[] ImageContent
		{
			get { return _imageContent; }
		}
	}

	/// <summary>
	/// A list of images.
	/// </summary>
	public class DocumentImageCollection : CollectionBase
	{
		public DocumentImage this[int index]
		{
			get { return (DocumentImage)List[index]; }
		}

		public void Add(DocumentImage img)
		{
			List.Add(img);
		}
	}

	/// <summary>
	/// A methodology: one tree of pages.
	/// </summary>
	public class Methodology
	{
		private int _id;
		private string _name;
		private string _longName;

		internal Methodology(DataRow row)
		{
			_id = (int)row["ID"];
			_name = (string)row["Name"];
			_longName = (string)row["LongName"];
		}

		public int ID
		{
			get { return _id; }
		}

		public string Name
		{
			get { return _name; }
		}

		public string LongName
		{
			get { return _longName; }
		}
	}

	/// <summary>
	/// An index term and the page it leads to.
	/// </summary>
	public class IndexTerm
	{
		private string _term;
		private int _documentID;

		internal IndexTerm(string term, int documentID)
		{
			_term = term;
			_documentID = documentID;
		}

		public string Term
		{
			get { return _term; }
		}

		public int DocumentID
		{
			get { return _documentID; }
		}

		public override string ToString()
		{
			return _term;
		}
	}

	public delegate void ContentSelectedEventHandler(ContentSelectedEventArgs e);

	/// <summary>
	/// A page chosen in a control, with the anchor to scroll to ("" when none).
	/// </summary>
	public class ContentSelectedEventArgs : EventArgs
	{
		private DocumentBase _content;
		private string _anchor;

		public ContentSelectedEventArgs(DocumentBase content, string anchor)
		{
			_content = content;
			_anchor = anchor;
		}

		public DocumentBase Content
		{
			get { return _content; }
		}

		public string Anchor
		{
			get { return _anchor; }
		}
	}

	public delegate void ContentOpenNewTabEventHandler(OpenNewTabEventArgs e);

	/// <summary>
	/// A page to open in a new section tab.
	/// </summary>
	public class OpenNewTabEventArgs : EventArgs
	{
		private int _documentID;
		private bool _openInForeground;

		public OpenNewTabEventArgs(int documentID, bool openInForeground)
		{
			_documentID = documentID;
			_openInForeground = openInForeground;
		}

		public int DocumentID
		{
			get { return _documentID; }
		}

		public bool OpenInForeground
		{
			get { return _openInForeground; }
		}
	}

	public delegate void TabSelectedEventHandler(TabSelectedEventArgs e);

	/// <summary>
	/// A section tab chosen: its page (-999 for the "no page loaded" tab) and its id (-1 for none).
	/// </summary>
	public class TabSelectedEventArgs : EventArgs
	{
		private int _documentID;
		private int _tabID;

		public TabSelectedEventArgs(int documentID, int tabID)
		{
			_documentID = documentID;
			_tabID = tabID;
		}

		public int DocumentID
		{
			get { return _documentID; }
		}

		public int TabID
		{
			get { return _tabID; }
		}
	}
}
