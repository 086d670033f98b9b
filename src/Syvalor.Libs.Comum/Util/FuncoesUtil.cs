using Newtonsoft.Json;
using System.IO;

namespace Syvalor.Libs.Comum.Util
{
    public static class FuncoesUtil
    {
        /// <summary>
        /// Writes the value as JSON to the file of that name in Diretorios.Raiz().
        /// </summary>
        public static void SaveJsonToFile(string fileName, object value) =>
            File.WriteAllText(Path.Combine(Diretorios.Raiz().FullName, fileName), JsonConvert.SerializeObject(value));

        /// <summary>
        /// Reads back what SaveJsonToFile wrote; a missing or empty file gives a new T.
        /// </summary>
        public static T ParseJsonFileFrom<T>(string fileName) where T : new()
        {
            var file = new FileInfo(Path.Combine(Diretorios.Raiz().FullName, fileName));
            if (!file.Exists) return new T();
            return JsonConvert.DeserializeObject<T>(File.ReadAllText(file.FullName)) ?? new T();
        }
    }
}
