/*
 * Holds three string settings and two DateTime settings as a bindable object. Each setter stores
 * the value in its backing field and then calls NotifyPropertyChanged with an expression selecting
 * that property. There is no equality check, so assigning the same value again still notifies.
 * Both dates stay at DateTime.MinValue until they are set.
 */
using Syvalor.Libs.Comum.Util;
using System;
using System.Linq.Expressions;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoAvantFiscal : BindableBase
    {
        private string _integracao;
        private string _cliente;
        private string _token;
        private DateTime _ultimoCadastro;
        private DateTime _ultimoFiltro;

        public string Integracao
        {
            get { return _integracao; }
            set { _integracao = value; NotifyPropertyChanged(this, x => x.Integracao); }
        }

        public string Cliente
        {
            get { return _cliente; }
            set { _cliente = value; NotifyPropertyChanged(this, x => x.Cliente); }
        }

        public string Token
        {
            get { return _token; }
            set { _token = value; NotifyPropertyChanged(this, x => x.Token); }
        }

        public DateTime UltimoCadastro
        {
            get { return _ultimoCadastro; }
            set { _ultimoCadastro = value; NotifyPropertyChanged(this, x => x.UltimoCadastro); }
        }

        public DateTime UltimoFiltro
        {
            get { return _ultimoFiltro; }
            set { _ultimoFiltro = value; NotifyPropertyChanged(this, x => x.UltimoFiltro); }
        }
    }
}
