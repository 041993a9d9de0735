/*
 * Three unrelated extension helpers. The first reads the first value of a named property from a
 * directory search result. The second takes the last backslash-separated segment of a path. The
 * third writes a byte array to a file, creating the file's folder first when it is missing.
 */
namespace Utility.Extensions
{
    using System.DirectoryServices;
    using System.Linq;
    using System.IO;
    using System;


    public static class DirectoryEntryExtensions
    {
        /// <summary>
        /// Retorna o valor da um propriedade
        /// </summary>
        /// <param name="property">Nome da propriedade</param>
        /// <returns>Valor da caracteristica da propriedade</returns>
        public static string GetProperty(this SearchResult principal, string property)
        {
            // Only the first value of a multi-valued property is returned; a missing property
            // yields an empty string.
            if (principal.Properties.Contains(property))
                return principal.Properties[property][0].ToString();
            else
                return string.Empty;
        }

        public static string GetFileNameWithExtenxion(this string filename)
        {
            if (string.IsNullOrEmpty(filename))
            {
                return "";
            }

            // Splits only on backslash: "C:\dir\a.txt" gives "a.txt", but "dir/a.txt" is returned
            // whole.
            char[] chars = new char[] { '\\' };

            string[] filesNames = filename.Split(chars);
            return filesNames.LastOrDefault();
        }

        public static void SaveBytesToFile(this byte[] bytesToWrite, string filename)
        {
            // Does nothing when the file name is null or empty or the bytes are null. File.Create
            // overwrites any existing file.
            if ((filename != null) && (filename.Length > 0) && (bytesToWrite != null))
            {
                string diretorio = Path.GetDirectoryName(filename);
                // A bare file name has no directory part, so no folder is created and the file
                // lands in the current directory.
                if (!string.IsNullOrEmpty(diretorio) && !Directory.Exists(diretorio))
                    Directory.CreateDirectory(diretorio);

                FileStream stream = File.Create(filename);
                stream.Write(bytesToWrite, 0, bytesToWrite.Length);
                stream.Close();
            }
        }
    }
}
