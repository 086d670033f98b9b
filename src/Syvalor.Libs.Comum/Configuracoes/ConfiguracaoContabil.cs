/*
 * Holds bindable settings for accounting exports: a destination-folder switch and path,
 * Login/Senha/Uri strings, on/off flags for several file kinds, six of which sit beside a folder
 * path, and a Mes/Ano period. Each property is a backing field plus a setter that writes the field
 * and then calls a NotifyPropertyChanged helper inherited from BindableBase. No setter validates
 * input or compares the old and new value. The six path fields take defaults from Diretorios when
 * an instance is constructed, so building an instance queries those directories even if the
 * defaults are later overwritten.
 */
using Syvalor.Libs.Comum.Enums;
using Syvalor.Libs.Comum.Util;
using System;

namespace Syvalor.Libs.Comum.Configuracoes
{
    /// <summary>
    /// Two notification forms appear: the lambda-only form for EnviarParaPasta and PastaDestino,
    /// and the (this, x =&gt; x.Prop) form for the rest. Both name the property being set.
    /// </summary>
    public class ConfiguracaoContabil : BindableBase
    {
        /// <summary>
        /// _enviarParaPasta and _pastaDestino have no initializer, so they are false and null until
        /// assigned. PastaDestino gets no computed default, unlike the Cam* paths below.
        /// </summary>
        private bool _enviarParaPasta;
        private string _pastaDestino;
        private string _login;
        private string _senha;
        private string _uri;
        private bool _xmlforn;
        private bool _xmlemit;
        private bool _esped;
        private bool _esint;
        private bool _paf;
        private bool _espedc;
        private bool _relred;
        private bool _relnfce;
        private bool _relentdoc;
        /// <summary>
        /// _mes starts at EMes's zero value and _ano at 0; nothing in this class fills in a current
        /// period.
        /// </summary>
        private EMes _mes;
        private int _ano;
        public bool EnviarParaPasta
        {
            get => _enviarParaPasta;
            set
            {
                _enviarParaPasta = value;
                // The field is written before the call, so any handler reading EnviarParaPasta
                // sees the new value.
                NotifyPropertyChanged(() => EnviarParaPasta);
            }
        }

        public string PastaDestino
        {
            get => _pastaDestino;
            set
            {
                _pastaDestino = value;
                NotifyPropertyChanged(() => PastaDestino);
            }
        }

        public string Login
        {
            get => _login;
            set
            {
                _login = value;
                NotifyPropertyChanged(this, x => x.Login);
            }
        }

        public string Senha
        {
            get => _senha;
            set
            {
                _senha = value;
                NotifyPropertyChanged(this, x => x.Senha);
            }
        }

        public string Uri
        {
            get => _uri;
            set
            {
                _uri = value;
                NotifyPropertyChanged(this, x => x.Uri);
            }
        }

        public bool XmlForn
        {
            get => _xmlforn;
            set
            {
                _xmlforn = value;
                NotifyPropertyChanged(this, x => x.XmlForn);
            }
        }

        /// <summary>
        /// The default is a sibling of the Raiz() directory: if Raiz() is C:\app\bin, this becomes
        /// C:\app\xml_fornecedor. It is computed once per instance and kept until CamXmlForn is
        /// assigned.
        /// </summary>
        private string _camxmlforn = System.IO.Path.Combine(Diretorios.Raiz().Parent.FullName, "xml_fornecedor");
        public string CamXmlForn
        {
            get => _camxmlforn;
            set
            {
                _camxmlforn = value;
                NotifyPropertyChanged(this, x => x.CamXmlForn);
            }
        }

        public bool XmlEmit
        {
            get => _xmlemit;
            set
            {
                _xmlemit = value;
                NotifyPropertyChanged(this, x => x.XmlEmit);
            }
        }

        /// <summary>
        /// Path.Combine joins the three segments under the same parent: with Raiz() at C:\app\bin
        /// the default is C:\app\nfe\Enviado\Autorizados.
        /// </summary>
        private string _camxmlemit = System.IO.Path.Combine(Diretorios.Raiz().Parent.FullName, "nfe", "Enviado", "Autorizados");
        public string CamXmlEmit
        {
            get => _camxmlemit;
            set
            {
                _camxmlemit = value;
                NotifyPropertyChanged(this, x => x.CamXmlEmit);
            }
        }

        /// <summary>
        /// Unlike the fornecedor and Sintegra paths, the tax-file defaults hang under
        /// Diretorios.SyvalorLocal(), not under the parent of Raiz().
        /// </summary>
        private string _camsped = System.IO.Path.Combine(Diretorios.SyvalorLocal().FullName, "EFD_ICMS_IPI");
        public string CamSped
        {
            get => _camsped;
            set
            {
                _camsped = value;
                NotifyPropertyChanged(this, x => x.CamSped);
            }
        }

        /// <summary>
        /// ESped and CamSped are independent: switching the flag off leaves the path untouched, and
        /// nothing here checks that the path exists when the flag is on.
        /// </summary>
        public bool ESped
        {
            get => _esped;
            set
            {
                _esped = value;
                NotifyPropertyChanged(this, x => x.ESped);
            }
        }

        /// <summary>
        /// With Raiz() at C:\app\bin the default is C:\app\Sintegra.
        /// </summary>
        private string _camsint = System.IO.Path.Combine(Diretorios.Raiz().Parent.FullName, "Sintegra");
        public string CamSint
        {
            get => _camsint;
            set
            {
                _camsint = value;
                NotifyPropertyChanged(this, x => x.CamSint);
            }
        }

        public bool ESint
        {
            get => _esint;
            set
            {
                _esint = value;
                NotifyPropertyChanged(this, x => x.ESint);
            }
        }

        /// <summary>
        /// Two levels deep under SyvalorLocal: mf_ecf then reg_paf_ecf.
        /// </summary>
        private string _campaf = System.IO.Path.Combine(Diretorios.SyvalorLocal().FullName, "mf_ecf", "reg_paf_ecf");
        public string CamPaf
        {
            get => _campaf;
            set
            {
                _campaf = value;
                NotifyPropertyChanged(this, x => x.CamPaf);
            }
        }

        public bool Paf
        {
            get => _paf;
            set
            {
                _paf = value;
                NotifyPropertyChanged(this, x => x.Paf);
            }
        }

        /// <summary>
        /// With SyvalorLocal() at D:\local the default is D:\local\EFD_PIS_Cofins, a sibling of the
        /// EFD_ICMS_IPI default.
        /// </summary>
        private string _camspedc = System.IO.Path.Combine(Diretorios.SyvalorLocal().FullName, "EFD_PIS_Cofins");
        public string CamSpedC
        {
            get => _camspedc;
            set
            {
                _camspedc = value;
                NotifyPropertyChanged(this, x => x.CamSpedC);
            }
        }

        public bool ESpedC
        {
            get => _espedc;
            set
            {
                _espedc = value;
                NotifyPropertyChanged(this, x => x.ESpedC);
            }
        }

        /// <summary>
        /// RelRed, RelNfce and RelEntDoc are bare flags with no path field of their own in this
        /// class.
        /// </summary>
        public bool RelRed
        {
            get => _relred;
            set
            {
                _relred = value;
                NotifyPropertyChanged(this, x => x.RelRed);
            }
        }

        public bool RelNfce
        {
            get => _relnfce;
            set
            {
                _relnfce = value;
                NotifyPropertyChanged(this, x => x.RelNfce);
            }
        }

        public bool RelEntDoc
        {
            get => _relentdoc;
            set
            {
                _relentdoc = value;
                NotifyPropertyChanged(this, x => x.RelEntDoc);
            }
        }

        public EMes Mes
        {
            get => _mes;
            set
            {
                _mes = value;
                NotifyPropertyChanged(this, x => x.Mes);
            }
        }

        /// <summary>
        /// Any int is accepted, including 0 and negatives; no range is enforced here.
        /// </summary>
        public int Ano
        {
            get => _ano;
            set
            {
                _ano = value;
                NotifyPropertyChanged(this, x => x.Ano);
            }
        }
    }
}
