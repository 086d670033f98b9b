using Ionic.Zip;
using Syvalor.Libs.Comum.Util;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Syvalor.Libs.Comum.Extensoes
{
    public static class FileExt
    {
        /// <summary>
        ///Ler conteúdo de um arquivo assincronamente
        /// </summary>
        /// <param name="file"></param>
        /// <returns>Conteúdo do arquivo</returns>
        public async static Task<string> GetStringAsync(this FileInfo file)
        {
            // A missing file gives an empty string instead of an exception.
            var text = string.Empty;
            if (!file.Exists) return text;
            using (var stream = new StreamReader(file.FullName, Encoding.UTF8))
                text = await stream.ReadToEndAsync();
            return text;
        }

        /// <summary>
        /// Transforma um arquivo em um arquivo comprimido
        /// </summary>
        /// <param name="arquivo">Arquivo a ser compactado</param>
        /// <param name="destino">Arquivo destino compactado</param>
        public static FileInfo Compactar(this FileInfo arquivo, string destino)
        {
            using (var zip = new ZipFile())
            {
                // The "\\" directory places the file at the root of the archive, without its
                // source folders.
                zip.AddFile(arquivo.FullName, "\\");
                // An existing archive at the destination is deleted first, so the archive holds
                // only the files added here.
                if (File.Exists(destino))
                    File.Delete(destino);
                zip.Save(destino);
                return new FileInfo(destino);
            }
        }

        /// <summary>
        /// Transforma um arquivo em um arquivo comprimido
        /// </summary>
        /// <param name="arquivos">Arquivos a serem compactados</param>
        /// <param name="destino">Arquivo destino compactado</param>
        public static FileInfo Compactar(this IEnumerable<FileInfo> arquivos, string destino)
        {
            using (var zip = new ZipFile())
            {
                // Every file goes to the archive root, so two files with the same name in
                // different folders collide.
                foreach (var item in arquivos)
                    zip.AddFile(item.FullName, "\\");
                if (File.Exists(destino))
                    File.Delete(destino);
                zip.Save(destino);
                return new FileInfo(destino);
            }
        }

        /// <summary>
        /// Envia um arquivo via ftp para o endereço especifico
        /// </summary>
        /// <param name="arquivo">Arquivo a ser enviado</param>
        /// <param name="address">Endereço FTP</param>
        public static Task EnviarViaFtp(this FileInfo arquivo, string address, string username, string password) => Ftp.EnviarArquivo(arquivo, address, username, password);
    }
}
