/*
 * Bindable holder for UrlFidelidade, UrlImagem, UrlCampanha and an InicioCampanha date. Each
 * setter stores its value and calls NotifyPropertyChanged for that property, and no value is
 * checked.
 */
using Syvalor.Libs.Comum.Util;
using System;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoObjectPro : BindableBase
    {
        private string _urlFidelidade;
        private string _urlImagem;
        private string _urlCampanha;
        /// <summary>
        /// Starts at DateTime.MinValue until it is assigned. Nothing here compares it with the
        /// current date.
        /// </summary>
        private DateTime _inicioCampanha;

        public string UrlFidelidade
        {
            get => _urlFidelidade;
            set
            {
                _urlFidelidade = value;
                this.NotifyPropertyChanged(x => x.UrlFidelidade);
            }
        }

        public string UrlImagem
        {
            get => _urlImagem;
            set
            {
                _urlImagem = value;
                this.NotifyPropertyChanged(x => x.UrlImagem);
            }
        }

        public string UrlCampanha
        {
            get => _urlCampanha;
            set
            {
                _urlCampanha = value;
                this.NotifyPropertyChanged(x => x.UrlCampanha);
            }
        }

        public DateTime InicioCampanha
        {
            get => _inicioCampanha;
            set
            {
                _inicioCampanha = value;
                this.NotifyPropertyChanged(x => x.InicioCampanha);
            }
        }
    }
}
