using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Syvalor.Libs.Comum.Util
{
    public static class Ftp
    {
        /// <summary>
        /// Uploads the file, under its own name, into the FTP folder given by address
        /// (ftp://host:port/folder).
        /// </summary>
        public static async Task EnviarArquivo(FileInfo arquivo, string address, string username, string password)
        {
            var request = (FtpWebRequest)WebRequest.Create($"{address.TrimEnd('/')}/{arquivo.Name}");
            request.Method = WebRequestMethods.Ftp.UploadFile;
            request.Credentials = new NetworkCredential(username, password);

            using (var origem = arquivo.OpenRead())
            using (var destino = await request.GetRequestStreamAsync())
                await origem.CopyToAsync(destino);

            using (await request.GetResponseAsync()) { }
        }
    }
}
