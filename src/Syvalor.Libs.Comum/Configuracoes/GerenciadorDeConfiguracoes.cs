/*
 * Loads and saves two encrypted JSON configuration files. The shared one holds a list of
 * ConfiguracaoGeral entries keyed by Filial, and the local one holds a single ConfiguracaoLocal.
 * Each read creates the file empty if it is missing, treats empty content as defaults, and
 * otherwise passes the text through Crypt.Descriptografar before deserialising. Each save
 * serialises, encrypts with Crypt.Criptografar and overwrites the whole file as UTF-8.
 */
using Syvalor.Libs.Comum.Util;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Linq;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class GerenciadorDeConfiguracoes
    {

        private readonly FileInfo _arquivoConfiguracaoGeral;
        private readonly FileInfo _arquivoConfiguracaoLocal;

        public GerenciadorDeConfiguracoes()
        {
            // The general file sits in the parent of the root directory, one level above
            // Diretorios.Raiz(). The local file sits in the local Syvalor directory.
            _arquivoConfiguracaoGeral = new FileInfo(Path.Combine(Diretorios.Raiz().Parent.FullName, "ConfiguracoesGerais.json"));
            _arquivoConfiguracaoLocal = new FileInfo(Path.Combine(Diretorios.SyvalorLocal().FullName, "ConfiguracaoGerencial.json"));
        }

        /// <summary>
        /// Shared by the lookup and the save path, so both work on the full list read from disk on
        /// every call.
        /// </summary>
        private IList<ConfiguracaoGeral> Recuperar()
        {
            if (!File.Exists(_arquivoConfiguracaoGeral.FullName))
            {
                _arquivoConfiguracaoGeral.Create().Dispose();
            }

            var jsonCriptografado = File.ReadAllText(_arquivoConfiguracaoGeral.FullName);

            if (string.IsNullOrEmpty(jsonCriptografado))
            {
                return new List<ConfiguracaoGeral>();
            }

            return JsonConvert.DeserializeObject<IList<ConfiguracaoGeral>>(
                Crypt.Descriptografar(jsonCriptografado));
        }

        public ConfiguracaoGeral RecuperarConfiguracaoGeral(int filial)
        {
            // Takes the first entry whose Filial matches. When none exists, a new
            // ConfiguracaoGeral with that Filial is returned without being written, so it reaches
            // disk only through Salvar.
            var configuracoes = (from x in Recuperar() where x.Filial == filial select x).FirstOrDefault();

            if (configuracoes == null)
            {
                configuracoes = new ConfiguracaoGeral
                {
                    Filial = filial
                };
            }

            return configuracoes;
        }

        public ConfiguracaoLocal RecuperarConfiguracaoLocal()
        {
            if (!File.Exists(_arquivoConfiguracaoLocal.FullName))
            {
                _arquivoConfiguracaoLocal.Create().Dispose();
            }

            var jsonCriptografado = File.ReadAllText(_arquivoConfiguracaoLocal.FullName);

            if (string.IsNullOrEmpty(jsonCriptografado))
            {
                return new ConfiguracaoLocal();
            }

            var config = JsonConvert.DeserializeObject<ConfiguracaoLocal>(
                Crypt.Descriptografar(jsonCriptografado));

            // Covers content that decrypts to the JSON literal null, so callers always receive an
            // instance.
            if (config == null)
            {
                config = new ConfiguracaoLocal();
            }

            return config;
        }

        public void Salvar(ConfiguracaoGeral configuracao)
        {
            var configuracoesGerais = Recuperar();
            if (configuracoesGerais == null)
            {
                configuracoesGerais = new List<ConfiguracaoGeral>();
            }

            // Replaces by Filial: the first matching entry is removed and the new one appended.
            // Saving branch 2 into [1, 2, 3] leaves the list ordered [1, 3, 2].
            var conf = (from x in configuracoesGerais where x.Filial == configuracao.Filial select x).FirstOrDefault();
            if (conf != null)
            {
                configuracoesGerais.Remove(conf);
            }

            configuracoesGerais.Add(configuracao);

            var jsonCriptografado = Crypt.Criptografar(JsonConvert.SerializeObject(configuracoesGerais));

            using (var file = new StreamWriter(_arquivoConfiguracaoGeral.FullName, false, Encoding.UTF8))
            {
                file.Write(jsonCriptografado);
            }
        }

        /// <summary>
        /// Writes the given object as it is, replacing any previous local settings. Properties
        /// marked JsonIgnore, such as TemServicosEmBackground, are left out.
        /// </summary>
        public void Salvar(ConfiguracaoLocal configuracao)
        {
            var jsonCriptografado = Crypt.Criptografar(JsonConvert.SerializeObject(configuracao));

            using (var file = new StreamWriter(_arquivoConfiguracaoLocal.FullName, false, Encoding.UTF8))
            {
                file.Write(jsonCriptografado);
            }
        }
    }
}
