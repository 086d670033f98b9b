/*
 * Splash window that runs the action given by the caller once its content has rendered. It passes
 * the action itself and its SplashModel, so the action can report progress through Atual and
 * Maximo.
 */
using MahApps.Metro.Controls;
using Syvalor.Libs.Comum.Util;
using System;
using System.ComponentModel;
using System.Windows;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public partial class SplashWindow : MetroWindow, INotifyPropertyChanged
    {
        public string Aplicativo { get; }
        private Action<SplashWindow, SplashModel> Acao { get; }

        public SplashModel Model { get; } = new SplashModel();

        protected SplashWindow()
        {
            InitializeComponent();
            ContentRendered += OnContentRendered;
        }

        /// <summary>
        /// Chains to the protected constructor, which loads the XAML and hooks ContentRendered,
        /// before the name and the action are stored.
        /// </summary>
        public SplashWindow(string aplicativo, Action<SplashWindow, SplashModel> acao) : this()
        {
            Aplicativo = aplicativo;
            Acao = acao;
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(Aplicativo)));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        void OnContentRendered(object sender, EventArgs e)
        {
            Acao?.Invoke(this, Model);
        }
    }
}
