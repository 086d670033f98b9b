/*
 * Holds the settings kept in the local configuration file: the connection, the default branch,
 * biometrics and FarmaciasApp switches, a configured flag and a list of SEFAZ configurations.
 * GerenciadorDeConfiguracoes serialises the whole object to JSON and encrypts it on save, then
 * reverses this on load. Each setter stores its value and raises NotifyPropertyChanged for that
 * property.
 */
using Newtonsoft.Json;
using Syvalor.Libs.Comum.Util;
using System.Collections.ObjectModel;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoLocal : BindableBase
    {
        /// <summary>
        /// The nested objects and the collection start non-null, so a fresh instance, such as the
        /// one returned when the local file is empty, can be read without null checks.
        /// </summary>
        private ConfiguracaoConexao _conexao = new ConfiguracaoConexao();
        private bool _habilitarFarmaciasApp;
        /// <summary>
        /// Defaults to branch 1 until a saved value or the user sets another.
        /// </summary>
        private int _filialPadrao = 1;
        private bool _usarBiometria;
        private bool _foiConfigurado;
        private ObservableCollection<ConfiguracaoSefaz> _configuracoesSefaz = new ObservableCollection<ConfiguracaoSefaz>();
        private ConfiguracaoFarmaciasApp _configuracaoFarmaciasApp = new ConfiguracaoFarmaciasApp();

        public bool HabilitarFarmaciasApp
        {
            get => _habilitarFarmaciasApp;
            set
            {
                _habilitarFarmaciasApp = value;
                this.NotifyPropertyChanged(() => HabilitarFarmaciasApp);
            }
        }

        public bool UsarBiometria
        {
            get => _usarBiometria;
            set
            {
                _usarBiometria = value;
                this.NotifyPropertyChanged(x => x.UsarBiometria); 
            }
        }

        public bool FoiConfigurado
        {
            get => _foiConfigurado;
            set
            {
                _foiConfigurado = value;
                this.NotifyPropertyChanged(x => x.FoiConfigurado);
            }
        }

        public ConfiguracaoConexao Conexao
        {
            get => _conexao;
            set
            {
                _conexao = value;
                this.NotifyPropertyChanged(x => x.Conexao);
            }
        }

        public int FilialPadrao
        {
            get => _filialPadrao;
            set
            {
                _filialPadrao = value;
                this.NotifyPropertyChanged(x => x.FilialPadrao);
            }
        }

        /// <summary>
        /// Assigning a new collection raises only this property change. Adding or removing items is
        /// reported through the ObservableCollection's own collection-change events instead.
        /// </summary>
        public ObservableCollection<ConfiguracaoSefaz> ConfiguracoesSefaz
        {
            get => _configuracoesSefaz;
            set
            {
                _configuracoesSefaz = value;
                this.NotifyPropertyChanged(x => x.ConfiguracoesSefaz);
            }
        }

        public ConfiguracaoFarmaciasApp ConfiguracaoFarmaciasApp
        {
            get => _configuracaoFarmaciasApp;
            set
            {
                _configuracaoFarmaciasApp = value;
                this.NotifyPropertyChanged(() => this.ConfiguracaoFarmaciasApp);
            }
        }

        /// <summary>
        /// Read from HabilitarFarmaciasApp each time and left out of the JSON, so it is neither
        /// saved nor restored. It raises no change notification of its own when that flag changes.
        /// </summary>
        [JsonIgnore]
        public bool TemServicosEmBackground => HabilitarFarmaciasApp;
    }
}
