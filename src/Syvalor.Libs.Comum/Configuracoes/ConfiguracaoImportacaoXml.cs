using Syvalor.Libs.Comum.Util;

namespace Syvalor.Libs.Comum.Configuracoes
{
    /// <summary>
    /// Settings for importing supplier XML invoices; each setter raises a change notification so
    /// bound screens stay in sync.
    /// </summary>
    public class ConfiguracaoImportacaoXml : BindableBase
    {
        /// <summary>
        /// Compared against cost changes on import; CFOPs listed in Cfops are exempt from this
        /// check.
        /// </summary>
        private decimal _variacaoMaximaCusto;
        /// <summary>
        /// May be null when nothing was configured; readers should treat null as no exempt CFOPs.
        /// </summary>
        private string[] _cfops;
        private bool _alterarCustoNaEntrada;
        private bool _incluirImpostosNoCusto;
        private bool _ignorarConfirmacaoNota;
        private bool _incluirLotesDeProdutosNaoControlados;
        private bool _usaFinanceiro;
        private bool _analizarTodosOsXmls;
        private string _conta;

        /// <summary>
        /// Variação máxima permitida de vatariação de custo.
        /// </summary>
        public decimal VariacaoMaximaCusto
        {
            get => _variacaoMaximaCusto;
            set
            {
                _variacaoMaximaCusto = value;
                this.NotifyPropertyChanged(x => x.VariacaoMaximaCusto);
            }
        }

        /// <summary>
        /// CFOPs que ignoram a variação.
        /// </summary>
        public string[] Cfops
        {
            get => _cfops;
            set
            {
                _cfops = value;
                this.NotifyPropertyChanged(x => x.Cfops);
            }
        }

        /// <summary>
        /// Altera os custo na entrada da nota de acordo com os xmls.
        /// </summary>
        public bool AlterarCustoNaEntrada
        {
            get => _alterarCustoNaEntrada;
            set
            {
                _alterarCustoNaEntrada = value;
                this.NotifyPropertyChanged(x => x.AlterarCustoNaEntrada);
                // Turning cost updates off also clears IncluirImpostosNoCusto, so taxes are never
                // left flagged for a cost that is not changed. Turning it back on does not restore
                // the old value.
                if (!_alterarCustoNaEntrada)
                {
                    // Goes through the property, not the field, so a second notification is raised
                    // for IncluirImpostosNoCusto.
                    this.IncluirImpostosNoCusto = false;
                }
            }
        }

        /// <summary>
        /// Incluir impostos no custo.
        /// </summary>
        public bool IncluirImpostosNoCusto
        {
            get => _incluirImpostosNoCusto;
            set
            {
                _incluirImpostosNoCusto = value;
                this.NotifyPropertyChanged(x => x.IncluirImpostosNoCusto);
            }
        }

        /// <summary>
        /// Se true, ignora a tela de Confirmação da nota.
        /// </summary>
        public bool IgnorarConfirmacaoNota
        {
            get => _ignorarConfirmacaoNota;
            set
            {
                _ignorarConfirmacaoNota = value;
                this.NotifyPropertyChanged(x => x.IgnorarConfirmacaoNota);
            }
        }

        /// <summary>
        /// Indica se irá ser incluido os lotes de produtos não controlados.
        /// </summary>
        public bool IncluirLotesDeProdutosNaoControlados
        {
            get => _incluirLotesDeProdutosNaoControlados;
            set
            {
                _incluirLotesDeProdutosNaoControlados = value;
                this.NotifyPropertyChanged(x => x.IncluirLotesDeProdutosNaoControlados);
            }
        }

        /// <summary>
        /// Indica se o cliente utiliza após a analise da venda os Xmls serão salvos em financeiro.
        /// </summary>
        public bool UsaFinanceiro
        {
            get => _usaFinanceiro;
            set
            {
                _usaFinanceiro = value;
                this.NotifyPropertyChanged(x => x.UsaFinanceiro);
            }
        }

        /// <summary>
        /// Indica se está marcado a opção para importar todos os xmls.
        /// </summary>
        public bool AnalizarTodosOsXmls
        {
            get => _analizarTodosOsXmls;
            set
            {
                _analizarTodosOsXmls = value;
                this.NotifyPropertyChanged(() => AnalizarTodosOsXmls);
            }
        }

        /// <summary>
        /// Indica qual código que da o débito na analise dos xmls.
        /// </summary>
        public string Conta
        {
            get => _conta;
            set
            {
                _conta = value;
                this.NotifyPropertyChanged(x => x.Conta);
            }
        }
    }
}
