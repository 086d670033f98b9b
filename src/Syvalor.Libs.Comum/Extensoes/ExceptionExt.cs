using Syvalor.Libs.Comum.Util;
using System;
using System.IO;
using System.Text;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class ExceptionExt
    {
        /// <summary>
        /// Gerar Log Usando uma exceção
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="exception">Objeto</param>
        /// <param name="fileName">Nome do Arquivo</param>
        /// <param name="method">Nome do Método</param>
        public static void ToLog<T>(this T exception, string fileName = null, string method = null) where T : Exception
        {
            // Appends to a file in the application root folder, "Syvalor.err" by default, creating
            // it when it does not exist.
            var file = new FileInfo(Path.Combine(Diretorios.Raiz().FullName, fileName ?? "Syvalor.err"));
            if (!file.Exists) file.Create().Dispose();
            using (var writer = new StreamWriter(file.FullName, true, Encoding.UTF8))
                writer.WriteLine($"[Erro][DateTime: {DateTime.Now.ToString("dd/MM/yyyy HH:mm:ss")}]" +
                    $"[Method: {method ?? string.Empty}]" +
                    $"[Message: {exception.Message}]" +
                    $"[StackTrace: {exception.StackTrace}]");
            // Each inner exception is written as its own line, using the same file and method
            // name.
            if (exception.InnerException != null)
                exception.InnerException.ToLog(fileName, method);
        }
    }
}
