/*
 * Wraps a file change listener so each modify or delete notification is forwarded with its path
 * rewritten relative to a fixed base folder. Both callbacks share GetRelativePath, which compares
 * the two paths as URIs.
 */
using System;
using System.IO;
using Telneria.Link.SDK.Interfaces;

namespace Telneria.Link.SDK.Utilities
{
    public class FileChangeRelativizer : IFileChangeListener
    {
        private readonly string basePath;
        private readonly IFileChangeListener delegateListener;
        public FileChangeRelativizer(string basePath, IFileChangeListener delegateListener)
        {
            this.basePath = basePath;
            this.delegateListener = delegateListener;
        }

        public void OnFileModify(String filePath)
        {
            var relativePath = GetRelativePath(filePath, basePath);
            delegateListener.OnFileModify(relativePath);
        }

        public void OnFileDelete(String filePath)
        {
            var relativePath = GetRelativePath(filePath, basePath);
            delegateListener.OnFileDelete(relativePath);
        }

        private string GetRelativePath(string filespec, string folder)
        {
            // The Uri constructor needs an absolute path; a relative filePath throws
            // UriFormatException.
            Uri pathUri = new Uri(filespec);
            // Folders must end in a slash
            if (!folder.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                // Without the trailing separator the last folder segment is treated as a file, and
                // the relative result would begin with that folder's name.
                folder += Path.DirectorySeparatorChar;
            }
            Uri folderUri = new Uri(folder);
            // MakeRelativeUri yields forward slashes and percent-escapes, so both are converted
            // back; e.g. base C:\data and file C:\data\a b\x.txt give a b\x.txt on Windows.
            return Uri.UnescapeDataString(folderUri.MakeRelativeUri(pathUri).ToString().Replace('/', Path.DirectorySeparatorChar));
        }
    }
}
