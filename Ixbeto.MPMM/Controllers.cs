using System;
using System.Collections;
using System.Data;
using System.IO;
using System.IO.Compression;
using System.Text;
using Ixbeto.MPMM.Config;

namespace Ixbeto.MPMM
{
	/// <summary>
	/// Reads and writes the content databases: DataSets saved as XML with their schema. The user's
	/// copy holds its page content and images gzip-compressed, the template ships them readable.
	/// </summary>
	internal class Database
	{
		static Hashtable _sets = new Hashtable();
		static Hashtable _stamps = new Hashtable();

		internal static string PathOf(bool isFromUserDB)
		{
			return isFromUserDB ? Settings.UserDatasourcePath : Settings.TemplateDatasourcePath;
		}

		/// <summary>
		/// Reads the file again whenever it has changed on disk since it was last read.
		/// </summary>
		internal static DataSet Load(bool isFromUserDB)
		{
			string path = PathOf(isFromUserDB);
			FileInfo file = new FileInfo(path);
			string stamp = file.LastWriteTimeUtc.Ticks + "/" + (file.Exists ? file.Length : -1);
			if(_sets[path] != null && (string)_stamps[path] == stamp)
			{
				return (DataSet)_sets[path];
			}

			DataSet ds = new DataSet();
			ds.ReadXml(path, XmlReadMode.ReadSchema);
			_sets[path] = ds;
			_stamps[path] = stamp;
			return ds;
		}

		internal static void Save(bool isFromUserDB, DataSet ds)
		{
			string path = PathOf(isFromUserDB);
			ds.AcceptChanges();
			ds.WriteXml(path, XmlWriteMode.WriteSchema);
			FileInfo file = new FileInfo(path);
			_sets[path] = ds;
			_stamps[path] = file.LastWriteTimeUtc.Ticks + "/" + file.Length;
		}

		internal static byte[] Compress(byte[] data)
		{
			MemoryStream output = new MemoryStream();
			GZipStream zip = new GZipStream(output, CompressionMode.Compress);
			zip.Write(data, 0, data.Length);
			zip.Close();
			return output.ToArray();
		}

		internal static byte[] Decompress(byte[] data)
		{
			GZipStream zip = new GZipStream(new MemoryStream(data), CompressionMode.Decompress);
			MemoryStream output = new MemoryStream();
			zip.CopyTo(output);
			return output.ToArray();
		}

		/// <summary>
		/// A text column of a row, uncompressed.
		/// </summary>
		internal static string ReadText(DataRow row, string column)
		{
			string text = (string)row[column];
			return (bool)row["Compressed"] ? Encoding.UTF8.GetString(Decompress(Convert.FromBase64String(text))) : text;
		}

		/// <summary>
		/// A binary column of a row, uncompressed.
		/// </summary>
		internal static byte[] ReadBytes(DataRow row, string column)
		{
			byte[] data = (byte[])row[column];
			return (bool)row["Compressed"] ? Decompress(data) : data;
		}
	}

	/// <summary>
	/// Finds, lists and maintains the pages of the content databases. Where a method takes a bool,
	/// true reads the user's database and false the template.
	/// </summary>
	public class DocumentController
	{
		/// <summary>
		/// The page that welcomes trial users.
		/// </summary>
		public const string TRIAL_WELCOME_PAGE = "Introduction.htm";

		internal static DataRow FindRow(int id, bool isFromUserDB)
		{
			DataRow row = Database.Load(isFromUserDB).Tables["Document"].Rows.Find(id);
			if(row == null)
			{
				throw new ArgumentException(string.Format("No record exists for ID {0}", id));
			}
			return row;
		}

		public static Document GetDocument(int id)
		{
			return GetDocument(id, true);
		}

		public static Document GetDocument(int id, bool isFromUserDB)
		{
			return new Document(id, isFromUserDB);
		}

		/// <summary>
		/// The first page with this name, or null when there is none.
		/// </summary>
		public static Document GetDocument(string name, bool isFromUserDB)
		{
			DocumentBaseCollection docs = GetDocuments(name, isFromUserDB);
			return docs.Count == 0 ? null : new Document(docs[0].ID, isFromUserDB);
		}

		public static Document GetDocumentByName(string name, bool isFromUserDB)
		{
			return GetDocument(name, isFromUserDB);
		}

		/// <summary>
		/// Every page with this name.
		/// </summary>
		public static DocumentBaseCollection GetDocuments(string name, bool isFromUserDB)
		{
			DocumentBaseCollection docs = new DocumentBaseCollection();
			foreach(DocumentBase doc in ListAllDocuments(isFromUserDB))
			{
				if(doc.Name == name)
				{
					docs.Add(doc);
				}
			}
			return docs;
		}

		public static bool DocumentExists(int id, bool isFromUserDB)
		{
			return Database.Load(isFromUserDB).Tables["Document"].Rows.Find(id) != null;
		}

		/// <summary>
		/// Every page, by methodology and then in content tree order among its siblings.
		/// </summary>
		public static DocumentBaseCollection ListAllDocuments(bool isFromUserDB)
		{
			DocumentBaseCollection docs = new DocumentBaseCollection();
			foreach(DataRow row in Database.Load(isFromUserDB).Tables["Document"].Select("", "MethodologyID, SortOrder"))
			{
				docs.Add(new DocumentBase(row, isFromUserDB));
			}
			return docs;
		}

		/// <summary>
		/// Deletes a page of the user's database with its related-page and index rows.
		/// </summary>
		public static void DeleteDocument(int id)
		{
			DataSet ds = Database.Load(true);
			FindRow(id, true).Delete();
			foreach(DataRow row in ds.Tables["Related"].Select("DocumentID = " + id + " OR RelatedID = " + id))
			{
				row.Delete();
			}
			foreach(DataRow row in ds.Tables["IndexTerm"].Select("DocumentID = " + id))
			{
				row.Delete();
			}
			Database.Save(true, ds);
		}

		/// <summary>
		/// Removes the trial welcome pages from the user's database.
		/// </summary>
		public static void DeleteTrialWelcomePages()
		{
			foreach(DocumentBase doc in GetDocuments(TRIAL_WELCOME_PAGE, true))
			{
				DeleteDocument(doc.ID);
			}
		}

		/// <summary>
		/// Compresses the page content and images of the user's database that are still readable.
		/// </summary>
		public static void CompressBinaryContent()
		{
			DataSet ds = Database.Load(true);
			foreach(DataRow row in ds.Tables["Document"].Rows)
			{
				if(!(bool)row["Compressed"])
				{
					row["Content"] = Convert.ToBase64String(Database.Compress(Encoding.UTF8.GetBytes((string)row["Content"])));
					row["Compressed"] = true;
				}
			}
			foreach(DataRow row in ds.Tables["Image"].Rows)
			{
				if(!(bool)row["Compressed"])
				{
					row["ImageContent"] = Database.Compress((byte[])row["ImageContent"]);
					row["Compressed"] = true;
				}
			}
			Database.Save(true, ds);
		}
	}

	/// <summary>
	/// Lists the images of the content databases.
	/// </summary>
	public class DocumentImageController
	{
		public static DocumentImageCollection ListAll(bool isFromUserDB)
		{
			DocumentImageCollection images = new DocumentImageCollection();
			foreach(DataRow row in Database.Load(isFromUserDB).Tables["Image"].Rows)
			{
				images.Add(new DocumentImage((string)row["FileName"], Database.ReadBytes(row, "ImageContent")));
			}
			return images;
		}

		/// <summary>
		/// The file names of the images that the page's content refers to.
		/// </summary>
		public static string[] ListNamesForDocument(DocumentBase doc)
		{
			string content = new Document(doc.ID, doc.IsFromUserDB).Content;
			ArrayList names = new ArrayList();
			foreach(DataRow row in Database.Load(doc.IsFromUserDB).Tables["Image"].Rows)
			{
				if(content.IndexOf("\"" + (string)row["FileName"] + "\"") >= 0)
				{
					names.Add((string)row["FileName"]);
				}
			}
			return (string[])names.ToArray(typeof(string));
		}
	}

	/// <summary>
	/// Finds, lists and imports methodologies.
	/// </summary>
	public class MethodologyController
	{
		/// <summary>
		/// The methodology, or null when there is none with this id.
		/// </summary>
		public static Methodology GetMethodology(int id, bool isFromUserDB)
		{
			DataRow row = Database.Load(isFromUserDB).Tables["Methodology"].Rows.Find(id);
			return row == null ? null : new Methodology(row);
		}

		/// <summary>
		/// Whether the user's database holds this methodology.
		/// </summary>
		public static bool Exists(int id)
		{
			return GetMethodology(id, true) != null;
		}

		public static Methodology[] ListMethodologies(bool isFromUserDB)
		{
			DataRow[] rows = Database.Load(isFromUserDB).Tables["Methodology"].Select("", "ID");
			Methodology[] list = new Methodology[rows.Length];
			for(int i = 0; i < rows.Length; i++)
			{
				list[i] = new Methodology(rows[i]);
			}
			return list;
		}

		/// <summary>
		/// Merges a methodology package (a content database of its own) into the user's database;
		/// rows with the ids of existing ones replace them.
		/// </summary>
		public static void Import(string packagePath)
		{
			DataSet ds = Database.Load(true);
			DataSet package = new DataSet();
			package.ReadXml(packagePath, XmlReadMode.ReadSchema);
			ds.Merge(package);
			Database.Save(true, ds);
			DocumentController.CompressBinaryContent();
		}
	}

	/// <summary>
	/// Reads the index terms of the user's database.
	/// </summary>
	public class IndexTermController
	{
		/// <summary>
		/// Every index term, in alphabetical order.
		/// </summary>
		public static IndexTerm[] ListTerms()
		{
			DataRow[] rows = Database.Load(true).Tables["IndexTerm"].Select("", "Term");
			IndexTerm[] terms = new IndexTerm[rows.Length];
			for(int i = 0; i < rows.Length; i++)
			{
				terms[i] = new IndexTerm((string)rows[i]["Term"], (int)rows[i]["DocumentID"]);
			}
			return terms;
		}
	}

	/// <summary>
	/// Tells when the template database beside the program is newer than the user's copy.
	/// </summary>
	public class DatabaseUpdateController
	{
		/// <summary>
		/// True when the template's version is above that of the user's database (compareUserDB)
		/// or of the template itself otherwise, which never needs an update.
		/// </summary>
		public static bool IsDatabaseUpdateRequired(bool compareUserDB)
		{
			if(!File.Exists(Settings.TemplateDatasourcePath) || !File.Exists(Database.PathOf(compareUserDB)))
			{
				return false;
			}
			return versionOf(false) > versionOf(compareUserDB);
		}

		static int versionOf(bool isFromUserDB)
		{
			return (int)Database.Load(isFromUserDB).Tables["Database"].Rows[0]["Version"];
		}
	}
}
