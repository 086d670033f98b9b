/*
 * Gathers program-wide settings: seven on/off switches, a Filial number, two XML folder paths and
 * eight nested settings objects, each exposed as a bindable property. Field initializers create
 * the nested objects, so a fresh instance has no null child, though every setter accepts null. A
 * switch and its matching nested object are not linked: toggling HabilitarEllo neither creates nor
 * clears ConfiguracaoEllo. Changing a property inside a nested object does not go through this
 * class's setters, so no notification is raised here for it.
 */
namespace Syvalor.Libs.Comum.Configuracoes
{
    using Syvalor.Libs.Comum.Util;

    public class ConfiguracaoGeral : BindableBase
    {
        /// <summary>
        /// _filial defaults to 0 and both Caminho fields to null; no default folders are computed
        /// here, unlike ConfiguracaoContabil.
        /// </summary>
        private bool _habilitarFiscal;
        private bool _habilitarAvantFiscal;
        private bool _habilitarEllo;
        private bool _habilitarObjectPro;
        private bool _habilitarIms;
        private bool _habilitarCloseup;
        private bool _habilitarCloseupPrescricao;
        private int _filial;
        private string _caminhoXmlsSaida;
        private string _caminhoXmlsEntrada;

        /// <summary>
        /// The setter only stores and notifies; nothing in this class reads the flag.
        /// </summary>
        public bool HabilitarFiscal
        {
            get => _habilitarFiscal;
            set
            {
                _habilitarFiscal = value;
                NotifyPropertyChanged(this, x => x.HabilitarFiscal);
            }
        }

        public bool HabilitarAvantFiscal
        {
            get => _habilitarAvantFiscal;
            set
            {
                _habilitarAvantFiscal = value;
                NotifyPropertyChanged(this, x => x.HabilitarAvantFiscal);
            }
        }

        public bool HabilitarEllo
        {
            get => _habilitarEllo;
            set
            {
                _habilitarEllo = value;
                NotifyPropertyChanged(this, x => x.HabilitarEllo);
            }
        }

        public bool HabilitarObjectPro
        {
            get => _habilitarObjectPro;
            set
            {
                _habilitarObjectPro = value;
                NotifyPropertyChanged(this, x => x.HabilitarObjectPro);
            }
        }

        public bool HabilitarIms
        {
            get => _habilitarIms;
            set
            {
                _habilitarIms = value;
                NotifyPropertyChanged(this, x => x.HabilitarIms);
            }
        }

        public bool HabilitarCloseup
        {
            get => _habilitarCloseup;
            set
            {
                _habilitarCloseup = value;
                NotifyPropertyChanged(this, x => x.HabilitarCloseup);
            }
        }

        public bool HabilitarCloseupPrescricao
        {
            get => _habilitarCloseupPrescricao;
            set
            {
                _habilitarCloseupPrescricao = value;
                NotifyPropertyChanged(this, x => x.HabilitarCloseupPrescricao);
            }
        }

        /// <summary>
        /// Any int is accepted, and 0 is both the default and a possible value, so an unset Filial
        /// cannot be told apart here.
        /// </summary>
        public int Filial
        {
            get => _filial;
            set
            {
                _filial = value;
                NotifyPropertyChanged(this, x => x.Filial);
            }
        }

        /// <summary>
        /// Stored as given; no path normalisation or existence check happens here.
        /// </summary>
        public string CaminhoXmlsSaida
        {
            get => _caminhoXmlsSaida;
            set
            {
                _caminhoXmlsSaida = value;
                NotifyPropertyChanged(this, x => x.CaminhoXmlsSaida);
            }
        }

        public string CaminhoXmlsEntrada
        {
            get => _caminhoXmlsEntrada;
            set
            {
                _caminhoXmlsEntrada = value;
                NotifyPropertyChanged(this, x => x.CaminhoXmlsEntrada);
            }
        }

        /// <summary>
        /// Created by its initializer on construction, so the property is non-null on a fresh
        /// instance until something assigns null.
        /// </summary>
        ConfiguracaoImportacaoXml _configuracaoImportacao = new ConfiguracaoImportacaoXml();
        public ConfiguracaoImportacaoXml ConfiguracaoImportacao
        {
            get => _configuracaoImportacao;
            set
            {
                // Assignment swaps the reference and notifies only under ConfiguracaoImportacao;
                // no notifications are raised here for the new child's individual values.
                _configuracaoImportacao = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoImportacao);
            }
        }

        ConfiguracaoAvantFiscal _configuracaoAvantFiscal = new ConfiguracaoAvantFiscal();
        public ConfiguracaoAvantFiscal ConfiguracaoAvantFiscal
        {
            get => _configuracaoAvantFiscal;
            set
            {
                _configuracaoAvantFiscal = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoAvantFiscal);
            }
        }

        ConfiguracaoEllo _configuracaoEllo = new ConfiguracaoEllo();
        public ConfiguracaoEllo ConfiguracaoEllo
        {
            get => _configuracaoEllo;
            set
            {
                _configuracaoEllo = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoEllo);
            }
        }

        ConfiguracaoObjectPro _configuracaoObjectPro = new ConfiguracaoObjectPro();
        public ConfiguracaoObjectPro ConfiguracaoObjectPro
        {
            get => _configuracaoObjectPro;
            set
            {
                _configuracaoObjectPro = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoObjectPro);
            }
        }

        /// <summary>
        /// Because this initializer builds a ConfiguracaoContabil, every construction of
        /// ConfiguracaoGeral also runs that class's Diretorios-based path defaults.
        /// </summary>
        ConfiguracaoContabil _configuracaoContabil = new ConfiguracaoContabil();
        public ConfiguracaoContabil ConfiguracaoContabil
        {
            get => _configuracaoContabil;
            set
            {
                _configuracaoContabil = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoContabil);
            }
        }

        ConfiguracaoIms _configuracaoIms = new ConfiguracaoIms();
        public ConfiguracaoIms ConfiguracaoIms
        {
            get => _configuracaoIms;
            set
            {
                _configuracaoIms = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoIms);
            }
        }

        ConfiguracaoCloseup _configuracaoCloseup = new ConfiguracaoCloseup();
        public ConfiguracaoCloseup ConfiguracaoCloseup
        {
            get => _configuracaoCloseup;
            set
            {
                _configuracaoCloseup = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoCloseup);
            }
        }

        /// <summary>
        /// Last of the eight eager children; like the others, its setter does not reject null.
        /// </summary>
        ConfiguracaoCloseupPrescricao _configuracaoCloseupPrescricao = new ConfiguracaoCloseupPrescricao();
        public ConfiguracaoCloseupPrescricao ConfiguracaoCloseupPrescricao
        {
            get => _configuracaoCloseupPrescricao;
            set
            {
                _configuracaoCloseupPrescricao = value;
                NotifyPropertyChanged(this, x => x.ConfiguracaoCloseupPrescricao);
            }
        }
    }
}
