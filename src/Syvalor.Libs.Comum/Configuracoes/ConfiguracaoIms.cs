/*
 * Bindable settings record for the Ims integration: connection Uri, Usuario and Senha,
 * CnpjProvedor, Supplier, the last send time and a Periodicidade value. Each setter stores its
 * value and calls NotifyPropertyChanged for that property, so bound views refresh. No value is
 * checked or normalised.
 */
using Syvalor.Libs.Comum.Util;
using System;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoIms : BindableBase
    {
        private string _uri;
        private string _usuario;
        private string _senha;
        private string _cnpjProvedor;
        private string _supplier;
        /// <summary>
        /// Stays at DateTime.MinValue until it is assigned, since no initial value is given.
        /// </summary>
        private DateTime _ultimoEnvio;
        /// <summary>
        /// Starts at zero, and the setter accepts any int, including negatives.
        /// </summary>
        private int _periodicidade;

        /// <summary>
        /// Uri para conexão.
        /// </summary>
        public string Uri
        {
            get => _uri;
            set
            {
                _uri = value;
                this.NotifyPropertyChanged(x => x.Uri);
            }
        }

        public string Usuario
        {
            get => _usuario;
            set
            {
                _usuario = value;
                this.NotifyPropertyChanged(x => x.Usuario);
            }
        }

        public string Senha
        {
            get => _senha;
            set
            {
                _senha = value;
                this.NotifyPropertyChanged(x => x.Senha);
            }
        }

        public string CnpjProvedor
        {
            get => _cnpjProvedor;
            set
            {
                _cnpjProvedor = value;
                this.NotifyPropertyChanged(x => x.CnpjProvedor);
            }
        }

        public string Supplier
        {
            get => _supplier;
            set
            {
                _supplier = value;
                this.NotifyPropertyChanged(x => x.Supplier);
            }
        }

        /// <summary>
        /// Changing this value notifies only UltimoEnvio. Nothing here combines it with
        /// Periodicidade to work out a next send time.
        /// </summary>
        public DateTime UltimoEnvio
        {
            get => _ultimoEnvio;
            set
            {
                _ultimoEnvio = value;
                this.NotifyPropertyChanged(x => x.UltimoEnvio);
            }
        }

        public int Periodicidade
        {
            get => _periodicidade;
            set
            {
                _periodicidade = value;
                this.NotifyPropertyChanged(x => x.Periodicidade);
            }
        }
    }
}
