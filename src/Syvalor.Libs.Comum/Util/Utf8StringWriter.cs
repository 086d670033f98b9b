using System.IO;
using System.Text;

namespace Syvalor.Libs.Comum.Util
{
    /// <summary>
    /// Dá suporte para acentuação 8bits xml
    /// </summary>
    /// <remarks>
    ///     StringWriter é UTF-16, ou seja, funciona apenas para
    ///     o caracteres unicode
    /// </remarks>
    public class Utf8StringWriter : StringWriter
    {
        /// <summary>
        /// Reports UTF-8 so an XmlWriter over this writer declares encoding="utf-8" instead of
        /// utf-16; the text held in memory is still a .NET string.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.UTF8; }
        }
    }
}
