/*
 * Bundles three strings, Host, Grupo and Token, as a bindable settings object. Each setter stores
 * the value and raises change notification through BindableBase without validation.
 * ConfiguracaoGeral and ConfiguracaoGeralOld each create one instance eagerly.
 */
using Syvalor.Libs.Comum.Util;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoEllo : BindableBase
    {
        private string _host;
        private string _grupo;
        private string _token;

        public string Host
        {
            get => _host;
            set
            {
                _host = value;
                NotifyPropertyChanged(this, x => x.Host);
            }
        }

        public string Grupo
        {
            get => _grupo;
            set
            {
                _grupo = value;
                NotifyPropertyChanged(this, x => x.Grupo);
            }
        }

        public string Token
        {
            get => _token;
            set
            {
                _token = value;
                NotifyPropertyChanged(this, x => x.Token);
            }
        }
    }
}
