using System;
using System.IO;

namespace Syvalor.Libs.Comum.Util
{
    public static class Diretorios
    {
        /// <summary>
        /// The folder of the running program.
        /// </summary>
        public static DirectoryInfo Raiz() => new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// The "Syvalor" folder in the user's local application data, created when missing.
        /// </summary>
        public static DirectoryInfo SyvalorLocal() => Directory.CreateDirectory(
            Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Syvalor"));
    }
}
