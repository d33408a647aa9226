using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;


namespace Fusion.Scripting {
	/// <summary>
	/// Class handling filesystem access
	/// </summary>
	/// 
	public class FileSystem 
	{

		/// <summary>
		/// Duplicate a file.
		/// </summary>
		/// <param name="fromSpec"></param>
		/// <param name="toSpec"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs (UnmanagedType.U1)]
		public bool DuplicateFile (string fromSpec, string toSpec)
		{
			string toPath;
			string fromPath = Path.GetFullPath (fromSpec);
			toPath = Path.GetFullPath (toSpec);
			// Both paths are made absolute first, so one file named two ways is not copied onto
			// itself. An existing target is overwritten.
			if (fromPath !=  toPath)
				File.Copy (fromPath, toPath, true);
			
			// Always true; failures surface as exceptions from the path or copy calls, never as
			// false.
			return true;
		}

		/// <summary>
		/// Checks if a given file exists.
		/// </summary>
		/// <param name="theFileSpec"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public bool FileExists (string theFileSpec) 
		{
			return File.Exists (theFileSpec);
		}

		/// <summary>
		/// Deletes a file.
		/// </summary>
		/// <param name="theFileSpec"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DeleteFile(string theFileSpec)
		{
            var success = true;

			// Any exception becomes false. A file that does not exist does not throw, so it still
			// yields true.
			try
			{
				File.Delete(theFileSpec);
			}
			catch (Exception)
			{
				success = false;
			}
			return success;
		}

        /// <summary>
        /// Get all files in the directory part of the given path (no folders)
        /// </summary>
        /// <param name="directory"></param>
        /// <returns></returns>
        /// 
        public IEnumerable<string> GetFileList(string directory)
		{
            // Only the directory part of the argument is used: "C:\a\b\" lists C:\a\b, but
            // "C:\a\b" lists C:\a.
            var dir = System.IO.Path.GetDirectoryName (directory);
            // Returns full paths of files directly in that folder, not its subfolders.
            var files = Directory.GetFiles (dir);
            var list = new List<string>();

            for (var i = 0; i < files.Length; i++)
                list.Add(files[i]);

            return list;
		}

		/// <summary>
		/// Creates a directory.
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public bool CreateDirectory(string directory)
		{
            // Same directory-part rule as GetFileList, so a trailing separator decides which
            // folder is created.
            var dir = System.IO.Path.GetDirectoryName(directory);
			Directory.CreateDirectory (dir);
			return true;
		}

		/// <summary>
		/// Checks if a given directory exists.
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DirectoryExist(string directory)
		{
            var dir = System.IO.Path.GetDirectoryName (directory);
			return Directory.Exists (dir);
		}

		/// <summary>
		/// Deletes a directory.
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		/// 
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DeleteDirectory (string directory)
		{
            var dir = System.IO.Path.GetDirectoryName (directory);
			// Non-recursive delete, so a folder that still has content throws.
			Directory.Delete(dir);
			return true;
		}

		/// <summary>
		/// Retrieve list of subdirs
		/// </summary>
		/// <param name="directory"></param>
		/// <returns></returns>
		/// 
		public IEnumerable<string> GetDirectoryList(string directory)
		{
            var dir = System.IO.Path.GetDirectoryName(directory);
            var dirs = Directory.GetDirectories(dir);
            var list = new List<string>();

            for (var i = 0; i < dirs.Length; i++)
                list.Add(dirs[i]);

            return list;
		}
	}
}
