/*
 * Holds bindable database-connection settings whose setters notify on every assignment.
 * ConnectionString renders the current values into one semicolon-separated key=value string.
 */
using Syvalor.Libs.Comum.Util;
using System;
using System.Linq.Expressions;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoConexao : BindableBase
    {
        private string _servidor;
        private int _porta;
        private string _banco;
        private string _usuario;
        private string _senha;

        public string Servidor
        {
            get { return _servidor; }
            set { _servidor = value; NotifyPropertyChanged(() => Servidor); }
        }

        public int Porta
        {
            get { return _porta; }
            set { _porta = value; NotifyPropertyChanged(this, x => x.Porta); }
        }

        public string Banco
        {
            get { return _banco; }
            set { _banco = value; NotifyPropertyChanged(this, x => x.Banco); }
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

        /// <summary>
        /// Rebuilt on every call from the current property values, so later edits show up at once.
        /// With Servidor "db", Porta 3306 and Banco "loja", the result begins
        /// "Server=db;Port=3306;Database=loja;" and always ends with the fixed Convert Zero
        /// Datetime=true entry. An unset Porta is written as Port=0.
        /// </summary>
        public string ConnectionString() =>
            $"Server={Servidor};" +
            $"Port={Porta};" +
            $"Database={Banco};" +
            $"Uid={Usuario};" +
            $"Pwd={Senha};" +
            "Convert Zero Datetime=true";
    }
}
