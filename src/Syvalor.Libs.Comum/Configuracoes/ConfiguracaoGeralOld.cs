/*
 * Carries the same seven switches, Filial, two XML paths and eight eagerly created nested settings
 * objects as ConfiguracaoGeral, with the same store-then-notify setters, plus a ConfiguracoesSefaz
 * list of ConfiguracaoSefaz items. The two classes share no type besides BindableBase, so neither
 * can be used where the other is expected. The list, unlike the nested objects, has no
 * initializer. Notification fires only when a whole new list is assigned, because List<T> raises
 * no change events of its own.
 */
namespace Syvalor.Libs.Comum.Configuracoes
{
    using Syvalor.Libs.Comum.Util;
    using System.Collections.Generic;

    public class ConfiguracaoGeralOld : BindableBase
    {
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
        /// With no initializer, this field is null on a fresh instance; callers must handle null
        /// before iterating or adding.
        /// </summary>
        private List<ConfiguracaoSefaz> _configuracoesSefaz;

        /// <summary>
        /// Same pattern as in ConfiguracaoGeral: write the field, then notify under the property's
        /// own name, with no equality check.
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
        /// The default 0 doubles as a real value; nothing here distinguishes an unset Filial.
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
        /// The Caminho paths start null; no default folders are computed for them.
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
        /// The initializer guarantees a non-null child on construction; later assignments, null
        /// included, are stored as given.
        /// </summary>
        ConfiguracaoImportacaoXml _configuracaoImportacao = new ConfiguracaoImportacaoXml();
        public ConfiguracaoImportacaoXml ConfiguracaoImportacao
        {
            get => _configuracaoImportacao;
            set
            {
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
        /// This initializer builds a ConfiguracaoContabil, so constructing ConfiguracaoGeralOld
        /// also runs its Diretorios-based path defaults.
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
        /// Last of the eight eagerly built children; replacing it notifies only under this outer
        /// property name.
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

        /// <summary>
        /// The getter returns the stored reference itself, so Add or Remove on the result changes
        /// this object's list without any NotifyPropertyChanged call.
        /// </summary>
        public List<ConfiguracaoSefaz> ConfiguracoesSefaz
        {
            get => _configuracoesSefaz;
            set
            {
                // The caller's list is stored without copying, so the caller and this object share
                // it afterward, and later edits by either side are seen by both.
                _configuracoesSefaz = value;
                NotifyPropertyChanged(this, x => x.ConfiguracoesSefaz);
            }
        }
    }
}
