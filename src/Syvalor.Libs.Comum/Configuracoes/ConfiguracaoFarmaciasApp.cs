/*
 * Stores a client id/secret pair and a last date as bindable properties, and derives Valido from
 * the pair.
 */
using Syvalor.Libs.Comum.Util;
using System;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoFarmaciasApp : BindableBase
    {
        private string _clientId;
        private string _clientSecret;
        /// <summary>
        /// _ultimaData is DateTime.MinValue until assigned.
        /// </summary>
        private DateTime _ultimaData;

        public string ClientId
        {
            get => _clientId;
            set
            {
                _clientId = value;
                NotifyPropertyChanged(() => ClientId);
            }
        }

        public string ClientSecret
        {
            get => _clientSecret;
            set
            {
                _clientSecret = value;
                NotifyPropertyChanged(() => ClientSecret);
            }
        }

        public DateTime UltimaData
        {
            get => _ultimaData;
            set
            {
                _ultimaData = value;
                NotifyPropertyChanged(() => UltimaData);
            }
        }

        /// <summary>
        /// True only when both strings are non-null and non-empty; whitespace counts as present, so
        /// " " passes. The ClientId and ClientSecret setters notify under their own names only, not
        /// under Valido.
        /// </summary>
        public bool Valido => !string.IsNullOrEmpty(ClientId) && !string.IsNullOrEmpty(ClientSecret);
    }
}
