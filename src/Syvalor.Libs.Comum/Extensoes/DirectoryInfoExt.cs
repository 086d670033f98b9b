/*
 * Lists the files of a directory tree recursively into one list.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class DirectoryInfoExt
    {
        /// <summary>
        /// Listar Arquivos recursivamente
        /// </summary>
        /// <param name="directoryInfo"></param>
        /// <param name="filter">"*.xml"</param>
        /// <returns></returns>
        public static List<FileInfo> GetAllFiles(this DirectoryInfo directoryInfo, string filter = null)
        {
            // A null filter becomes "*", and the same filter is passed down to every subdirectory.
            var files = directoryInfo.GetFiles(filter ?? "*").ToList();
            if (files == null) files = new List<FileInfo>();

            var subDirectories = directoryInfo.GetDirectories().ToList();
            if (subDirectories == null || subDirectories.Count() <= 0)
                return files;

            // The order is depth-first: this folder's files come first, then each subdirectory's
            // complete list in GetDirectories order.
            files.AddRange(subDirectories.SelectMany(subDirectory => subDirectory.GetAllFiles(filter)));
            return files;
        }
    }
}
