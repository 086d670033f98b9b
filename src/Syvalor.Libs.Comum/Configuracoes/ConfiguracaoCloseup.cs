/*
 * Holds eight string settings, a last-send DateTime and an integer period as a bindable object.
 * Every setter writes its field and then calls NotifyPropertyChanged, most through the (this, x =>
 * x.Prop) overload and two through the parameterless-lambda one. The constructor seeds the
 * last-send time, so a new instance never starts at DateTime.MinValue.
 */
using Syvalor.Libs.Comum.Util;
using System;
using System.Linq.Expressions;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoCloseup : BindableBase
    {
        private string _uri;
        private string _usuario;
        private string _senha;
        private string _codigoRede;
        private string _rede;
        private string _nomeFisico;
        private string _cnpj;
        private string _razaoSocial;
        private DateTime _ultimoEnvio;
        private int _periodicidade;

        public string Uri
        {
            get { return _uri; }
            set { _uri = value; NotifyPropertyChanged(this, x => x.Uri); }
        }

        public string Usuario
        {
            get { return _usuario; }
            set { _usuario = value; NotifyPropertyChanged(this, x => x.Usuario); }
        }

        public string Senha
        {
            get { return _senha; }
            set { _senha = value; NotifyPropertyChanged(this, x => x.Senha); }
        }

        public string CodigoRede
        {
            get { return _codigoRede; }
            set { _codigoRede = value; NotifyPropertyChanged(this, x => x.CodigoRede); }
        }

        public string Rede
        {
            get { return _rede; }
            set { _rede = value; NotifyPropertyChanged(this, x => x.Rede); }
        }

        public string NomeFisico
        {
            get { return _nomeFisico; }
            set { _nomeFisico = value; NotifyPropertyChanged(this, x => x.NomeFisico); }
        }

        public string Cnpj
        {
            get { return _cnpj; }
            // Uses the other NotifyPropertyChanged overload, a parameterless lambda that captures
            // the property; RazaoSocial below does the same.
            set { _cnpj = value; NotifyPropertyChanged(() => Cnpj); }
        }

        public string RazaoSocial
        {
            get { return _razaoSocial; }
            set { _razaoSocial = value; NotifyPropertyChanged(() => RazaoSocial); }
        }

        public DateTime UltimoEnvio
        {
            get { return _ultimoEnvio; }
            set { _ultimoEnvio = value; NotifyPropertyChanged(this, x => x.UltimoEnvio); }
        }

        public int Periodicidade
        {
            get { return _periodicidade; }
            set { _periodicidade = value; NotifyPropertyChanged(this, x => x.Periodicidade); }
        }

        public ConfiguracaoCloseup()
        {
            // Assigns the field, not the property, so construction raises no change notification.
            // The chain yields one second before today's midnight: at 10:30 on day D, Date gives D
            // 00:00, AddDays(-1) gives D-1 00:00, and the additions give D-1 23:59:59.
            _ultimoEnvio = DateTime.Now
                .Date.AddDays(-1).AddHours(23).AddMinutes(59).AddSeconds(59);
        }
    }
}
