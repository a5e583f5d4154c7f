using System;
using System.IO;

namespace Ixbeto.MPMM.UI.FileUtilities
{
	/// <summary>
	/// Copies files between folders.
	/// </summary>
	public class FileCopy
	{
		/// <summary>
		/// Copies the files of a folder that match the pattern into another folder, which is
		/// created when missing; files already there are overwritten.
		/// </summary>
		public static void CopyFiles(string sourceFolder, string pattern, string targetFolder)
		{
			Directory.CreateDirectory(targetFolder);
			foreach(string file in Directory.GetFiles(sourceFolder, pattern))
			{
				File.Copy(file, Path.Combine(targetFolder, Path.GetFileName(file)), true);
			}
		}
	}
}
