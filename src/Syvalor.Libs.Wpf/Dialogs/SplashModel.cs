/*
 * Progress values for the splash window: Atual is the current amount and Maximo the ceiling, which
 * starts at 100. Each raises PropertyChanged when set.
 */
using System.Linq.Expressions;
using System.Windows;
using Syvalor.Libs.Comum.Util;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public class SplashModel : BindableBase
    {
        decimal _atual;
        decimal _maximo = 100M;

        public decimal Atual 
        { 
            get => _atual; 
            set
            {
                _atual = value;
                NotifyPropertyChanged(() => Atual);
            }
        }

        public decimal Maximo
        {
            get => _maximo;
            set
            {
                _maximo = value;
                NotifyPropertyChanged(() => Maximo);
            }
        }
    }
}
