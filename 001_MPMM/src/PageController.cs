using System;
using System.Collections;
using System.ComponentModel;
using System.Text;
using Ixbeto.MPMM;

namespace MPMM
{
	/// <summary>
	/// Summary description for PageController.
	/// </summary>
	public class PageController : System.ComponentModel.Component
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Entries run oldest to newest; _currentIndex points at the shown entry, or is -1 while
		/// the list is empty.
		/// </summary>
		private ArrayList _history = new ArrayList();

		int _currentIndex = -1;
		int _maxHistoryLength = 20;

		public PageController(System.ComponentModel.IContainer container)
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			container.Add(this);
			InitializeComponent();
		}

		public PageController()
		{
			///
			/// Required for Windows.Forms Class Composition Designer support
			///
			InitializeComponent();
		}

		public PageController(int maxHistoryLength) : this()
		{
			_maxHistoryLength = maxHistoryLength;
		}

		public void SetCurrent(Document doc)
		{
			// Opening the document already shown refreshes that entry instead of adding a
			// duplicate, so Back/Forward state is left unchanged.
			if (_history.Count > 0 &&
				doc.ID == ((Document)_history[_currentIndex]).ID)
			{
				// replace the existing document with this new one
				_history[_currentIndex] = DocumentController.GetDocument(doc.ID, doc.IsFromUserDB);
				return;
			}

			// remove all pages in history forward of the current index
			if (_currentIndex < _history.Count - 1)
			{
				// Opening a new page after going back discards the forward entries, as a browser
				// does.
				_history.RemoveRange(_currentIndex + 1, _history.Count - _currentIndex - 1);
			}

			// remove the first document if the list is full
			if (_history.Count == _maxHistoryLength && _history.Count > 1)
			{
				_history.RemoveAt(0);
				_currentIndex--;
			}

			// now add the new history item
			_history.Add(doc);
			// From -1 on an empty list this gives 0, the slot just added.
			_currentIndex++;
		}

        public void ReloadCurrent()
        {
            if (CurrentDocument != null)
                SetCurrent(CurrentDocument);
        }

        public void ReloadContent(DocumentBase doc)
        {
            for (int i = 0; i < _history.Count; i++)
            {
                Document d = (Document)_history[i];
                if (d.ID == doc.ID)
                {
                    // replace the document in the history
                    _history[i] = DocumentController.GetDocument(doc.ID);
                }
            }
        }

        /// <summary>
        /// Remove all items from the history that reference the same
        /// document as this one does.
        /// </summary>
        public void RemoveDocument(DocumentBase doc)
        {
            ArrayList toRemove = new ArrayList();
            foreach (Document d in _history)
            {
                if (d.ID == doc.ID)
                    toRemove.Add(d);
            }
            foreach (Document d in toRemove)
            {
                int index = _history.IndexOf(d);
                _history.Remove(d);
                // The index moves down for each entry removed at or before the current position.
                // When the current entry is the first, it stays on the one after while any remain.
                if (index <= _currentIndex && (_currentIndex > 0 || _history.Count == 0))
                    _currentIndex--;
            }
        }

        public Document GetDocument(int docID)
		{
			foreach (Document d in _history)
				if (d.ID == docID)
					return d;

			return null;
		}

		public Document Back()
		{
			if (CanGoBack)
			{
				_currentIndex --;
			}
			else
				return null;

			// CanGoBack requires an index above 0, so the decremented index is at least 0.
			return (Document)_history[_currentIndex];
		}

		public Document Forward()
		{
			if (CanGoForward)
			{
				_currentIndex ++;
			}
			else
				return null;

			return (Document)_history[_currentIndex];
		}

		public override string ToString()
		{
			string history = "";

			// show the previous
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < _history.Count; i ++)
			{
				// mark the current position
				if (_currentIndex == i)
					sb.Append("0");
				else
					sb.Append("o");

				if (i < _history.Count - 1)
					sb.Append(",");
			}

			// remove the trailing comma
			history = sb.ToString().TrimEnd(',');

			history = string.Format("{0} - {1}", history, CurrentDocument);

			return history;
		}

		public int MaxHistoryLength
		{
			get { return _maxHistoryLength; }
		}

		public Document CurrentDocument
		{
			get { return ((_history.Count == 0) ? null : ((Document)_history[_currentIndex])); }
		}

		public bool CanGoForward
		{
			get { return _currentIndex < _history.Count - 1; }
		}

		public bool CanGoBack
		{
			get { return _currentIndex > 0; }
		}

		#region Component Designer generated code
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
                if (components != null)
				{
					components.Dispose();
				}
				_history = null;
			}
			base.Dispose( disposing );
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
