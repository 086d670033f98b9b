using System.IO;
using System.Text;

namespace Syvalor.Libs.Comum.Util
{
    /// <remarks>
    ///     StringWriter is UTF-16, ou seja, funciona apenas para
    ///     o caracteres unicode
    /// </remarks>
    public class UnicodeStringWriter : StringWriter
    {
        /// <summary>
        /// Reports UTF-16, so XML written through this writer declares utf-16.
        /// </summary>
        public override Encoding Encoding
        {
            get { return Encoding.Unicode; }
        }
    }
}
