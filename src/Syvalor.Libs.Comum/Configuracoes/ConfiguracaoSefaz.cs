/*
 * Describes one SEFAZ profile: which certificate to use and how to locate it, the environment,
 * schema version and timeout for NFe, CTe and MDFe, the Uf and Cnpj, the last NSU counters, MDFe
 * numbering and the certificate's validity date. ConfiguracaoLocal keeps a list of these, each
 * carrying a Guid Id. Setting CertificadoTipo clears the certificate fields the new type does not
 * use, which shapes both the constructor's defaults and the result of Clone. Vencido and
 * ProximoDoVencimento are computed from Validade against the clock on every read.
 */
using System;
using Syvalor.Libs.Comum.Enums;
using Syvalor.Libs.Comum.Util;

namespace Syvalor.Libs.Comum.Configuracoes
{
    public class ConfiguracaoSefaz : BindableBase, ICloneable
    {
        private ETipoCertificado _certificadoTipo;
        /// <summary>
        /// These start as empty strings, but the constructor's CertificadoTipo assignment resets
        /// the file and password to null. A new instance therefore has null in both and an empty
        /// CertificadoSerial.
        /// </summary>
        private string _certificadoArquivo = string.Empty;
        private ETipoAmbiente _ambiente = ETipoAmbiente.Homologacao;
        private ETipoAmbiente _ambienteCTe = ETipoAmbiente.Homologacao;
        private ETipoAmbiente _ambienteMDFe = ETipoAmbiente.Homologacao;
        private EVersaoNFe _versao = EVersaoNFe.Ve400;
        private EVersaoCTe _versaoCTe = EVersaoCTe.Ve300;
        private EVersaoMDFe _versaoMDFe = EVersaoMDFe.Ve300;
        private EEstado _uf;
        /// <summary>
        /// All three timeouts default to 60000 and accept any int without checks.
        /// </summary>
        private int _timeOut = 60000;
        private int _timeOutCTe = 60000;
        private int _timeOutMDFe = 60000;
        private string _certificadoSerial = string.Empty;
        private string _certificadoSenha = string.Empty;
        /// <summary>
        /// Both NSU counters start at zero and are plain stored values; nothing here advances them.
        /// </summary>
        private long _ultimoNSU;
        private long _ultimoNSUCTe;
        private string _cnpj;
        private long _mdfeInicial;
        private int _serieMDFe;
        private DateTime _validade;

        /// <summary>
        /// The Ambiente and Versao assignments repeat the field initialisers. The CertificadoTipo
        /// assignment is the step with an effect, since it runs that setter's clearing logic.
        /// </summary>
        public ConfiguracaoSefaz()
        {
            CertificadoTipo = ETipoCertificado.A1Repositorio;
            Ambiente = ETipoAmbiente.Homologacao;
            Versao = EVersaoNFe.Ve400;
            // A new Guid is made on every construction, including inside Clone, where it is
            // overwritten at once with the source Id.
            Id = Guid.NewGuid();
        }

        public Guid Id { get; set; }

        public string CertificadoArquivo
        {
            get => _certificadoArquivo;
            set
            {
                _certificadoArquivo = value;
                this.NotifyPropertyChanged(x => x.CertificadoArquivo);
            }
        }

        public ETipoCertificado CertificadoTipo
        {
            get => _certificadoTipo;
            set
            {
                // Switching to A1Repositorio or A3 nulls the file path and the password while
                // keeping CertificadoSerial. For example, changing from A1Arquivo to A3 drops the
                // stored file and its password.
                if (value == ETipoCertificado.A1Repositorio || value == ETipoCertificado.A3)
                {
                    this.CertificadoArquivo = null;
                    this.CertificadoSenha = null;
                    this.NotifyPropertyChanged(x => x.CertificadoArquivo);
                    this.NotifyPropertyChanged(x => x.CertificadoSenha);
                }

                // Switching to A1Arquivo nulls the serial but keeps the file and password. Any
                // other value clears nothing.
                if (value == ETipoCertificado.A1Arquivo)
                {
                    this.CertificadoSerial = null;
                    this.NotifyPropertyChanged(x => x.CertificadoSerial);
                }
                // The new type is stored only after the clearing, so handlers of the cleared
                // properties still see the old CertificadoTipo.
                _certificadoTipo = value;
                this.NotifyPropertyChanged(x => x.CertificadoTipo);
            }
        }

        public ETipoAmbiente Ambiente
        {
            get => _ambiente;
            set
            {
                _ambiente = value;
                this.NotifyPropertyChanged(x => x.Ambiente);
            }
        }

        public ETipoAmbiente AmbienteCTe
        {
            get => _ambienteCTe;
            set
            {
                _ambienteCTe = value;
                this.NotifyPropertyChanged(x => x.AmbienteCTe);
            }
        }

        public ETipoAmbiente AmbienteMDFe
        {
            get => _ambienteMDFe;
            set
            {
                _ambienteMDFe = value;
                this.NotifyPropertyChanged(x => x.AmbienteMDFe);
            }
        }

        public EVersaoNFe Versao
        {
            get => _versao;
            set
            {
                _versao = value;
                this.NotifyPropertyChanged(x => x.Versao);
            }
        }

        public EVersaoCTe VersaoCTe
        {
            get => _versaoCTe;
            set
            {
                _versaoCTe = value;
                this.NotifyPropertyChanged(x => x.VersaoCTe);
            }
        }

        public EVersaoMDFe VersaoMDFe
        {
            get => _versaoMDFe;
            set
            {
                _versaoMDFe = value;
                this.NotifyPropertyChanged(x => x.VersaoMDFe);
            }
        }

        public EEstado Uf
        {
            get => _uf;
            set
            {
                _uf = value;
                this.NotifyPropertyChanged(x => x.Uf);
            }
        }

        public int TimeOut
        {
            get => _timeOut;
            set
            {
                _timeOut = value;
                this.NotifyPropertyChanged(x => x.TimeOut);
            }
        }

        public int TimeOutCTe
        {
            get => _timeOutCTe;
            set
            {
                _timeOutCTe = value;
                this.NotifyPropertyChanged(x => x.TimeOutCTe);
            }
        }

        public int TimeOutMDFe
        {
            get => _timeOutMDFe;
            set
            {
                _timeOutMDFe = value;
                this.NotifyPropertyChanged(x => x.TimeOutMDFe);
            }
        }

        public string CertificadoSerial
        {
            get => _certificadoSerial;
            set
            {
                _certificadoSerial = value;
                this.NotifyPropertyChanged(x => x.CertificadoSerial);
            }
        }

        public string CertificadoSenha
        {
            get => _certificadoSenha;
            set
            {
                _certificadoSenha = value;
                this.NotifyPropertyChanged(x => x.CertificadoSenha);
            }
        }

        public long UltimoNSU
        {
            get => _ultimoNSU;
            set
            {
                _ultimoNSU = value;
                this.NotifyPropertyChanged(x => x.UltimoNSU);
            }
        }

        public long UltimoNSUCTe
        {
            get => _ultimoNSUCTe;
            set
            {
                _ultimoNSUCTe = value;
                this.NotifyPropertyChanged(x => x.UltimoNSUCTe);
            }
        }

        public string Cnpj
        {
            get => _cnpj;
            set
            {
                _cnpj = value;
                this.NotifyPropertyChanged(x => x.Cnpj);
            }
        }

        public long MdfeInicial
        {
            get => _mdfeInicial;
            set
            {
                _mdfeInicial = value;
                this.NotifyPropertyChanged(x => x.MdfeInicial);
            }
        }

        public int SerieMDFe
        {
            get => _serieMDFe;
            set
            {
                _serieMDFe = value;
                this.NotifyPropertyChanged(x => x.SerieMDFe);
            }
        }

        public DateTime Validade
        {
            get => _validade;
            set
            {
                _validade = value;
                this.NotifyPropertyChanged(() => Validade);
            }
        }

        /// <summary>
        /// Compared with DateTime.Now on each read, so a Validade left at DateTime.MinValue counts
        /// as expired. The result can also change over time without any notification.
        /// </summary>
        public bool Vencido => Validade <= DateTime.Now;

        /// <summary>
        /// True for a date not yet reached but within seven days. With Validade three days ahead it
        /// is true; ten days ahead it is false; yesterday it is false because Vencido is true.
        /// </summary>
        public bool ProximoDoVencimento => !Vencido && Validade <= DateTime.Now.AddDays(7);

        /// <summary>
        /// Property order matters: CertificadoArquivo is set before CertificadoTipo, so for
        /// A1Repositorio or A3 the type setter nulls the copied file and password.
        /// </summary>
        public object Clone()
        {
            // The constructor runs first, then the assignments in the listed order.
            // CertificadoSerial and CertificadoSenha are copied after CertificadoTipo, so their
            // source values end up in the clone whatever the type. Validade is copied too, so the
            // two computed flags match the source. Handlers attached to this instance are not
            // carried over.
            return new ConfiguracaoSefaz
            {
                Id = this.Id,
                CertificadoArquivo = this.CertificadoArquivo,
                CertificadoTipo = this.CertificadoTipo,
                Ambiente = this.Ambiente,
                AmbienteCTe = this.AmbienteCTe,
                AmbienteMDFe = this.AmbienteMDFe,
                Versao = this.Versao,
                VersaoCTe = this.VersaoCTe,
                VersaoMDFe = this.VersaoMDFe,
                Uf = this.Uf,
                TimeOut = this.TimeOut,
                TimeOutCTe = this.TimeOutCTe,
                TimeOutMDFe = this.TimeOutMDFe,
                CertificadoSerial = this.CertificadoSerial,
                CertificadoSenha = this.CertificadoSenha,
                UltimoNSU = this.UltimoNSU,
                UltimoNSUCTe = this.UltimoNSUCTe,
                Cnpj = this.Cnpj,
                MdfeInicial = this.MdfeInicial,
                SerieMDFe = this.SerieMDFe,
                Validade = this.Validade,

            };
        }
    }
}
