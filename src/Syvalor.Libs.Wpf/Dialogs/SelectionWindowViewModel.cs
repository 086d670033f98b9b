/*
 * View model behind the selection window. It asks an ISelectionItemProvider for one page of items
 * matching the filter text, exposes them as Items and sets Charging while a request runs. Search
 * stores the text and reloads from the first page, and a PageSize change reloads the same way.
 * Paginate, called through IPagerService, loads any other window of results. Confirm only raises
 * SelectionConfirmed, and Exit raises ExitClicked after closing the window it receives.
 */
using Prism.Commands;
using Syvalor.Libs.Comum.Dialogs;
using Syvalor.Libs.Comum.Eventss;
using Syvalor.Libs.Comum.Extensoes;
using Syvalor.Libs.Comum.Util;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Syvalor.Libs.Wpf.Components.Interfaces;

namespace Syvalor.Libs.Wpf.Dialogs
{
    public class SelectionWindowViewModel : BindableBase, IPagerService
    {
        private List<ISelectionItem> _items = new List<ISelectionItem>();
        private ISelectionItemProvider _provider;
        private bool _charging;
        private int _pageSize = 50;
        private int _actualPage = 1;
        /// <summary>
        /// Counts the searches started so far. Each ConfirmarFiltro call takes the next number, and
        /// only the holder of the latest number may set Items or clear Charging.
        /// </summary>
        private int _ultimaBusca;

        Window Owner { get; set; }

        public event SyvalorEventHandler<ISelectionItem> SelectionConfirmed;

        public event SyvalorEventHandler ExitClicked;

        public List<ISelectionItem> Items
        {
            get => _items;
            set
            {
                _items = value;
                NotifyPropertyChanged(this, x => x.Items);
            }
        }

        public ISelectionItemProvider Provider
        {
            get => _provider;
            set
            {
                _provider = value;
                NotifyPropertyChanged(this, x => x.Provider);
            }
        }

        public bool Charging
        {
            get => _charging;
            set
            {
                _charging = value;
                NotifyPropertyChanged(this, x => x.Charging);
            }
        }

        public int PageSize
        {
            get => _pageSize;
            set
            {
                _pageSize = value;
                NotifyPropertyChanged(this, x => x.PageSize);
                ResetPagination();
            }
        }

        public int ActualPage
        {
            get => _actualPage;
            set
            {
                _actualPage = value;
                NotifyPropertyChanged(this, x => x.ActualPage);
            }
        }

        /// <summary>
        /// The constructor starts no search, so Items stays empty until something calls Search,
        /// Paginate or ResetPagination, or sets PageSize.
        /// </summary>
        public SelectionWindowViewModel(ISelectionItemProvider provider)
        {
            Provider = provider;
        }

        public ICommand Search => new DelegateCommand<string>(texto =>
        {
            Texto = texto;
            // Texto is set first because ResetPagination reads it.
            ResetPagination();
        });

        public ICommand Exit => new DelegateCommand<Window>(window =>
        {
            window.Close();
            ExitClicked?.Invoke();
        });

        public ICommand Confirm => new DelegateCommand<ISelectionItem>(selectedItem =>
        {
            SelectionConfirmed?.Invoke(selectedItem);
        });

        public ICommand ContentRendered => new DelegateCommand<Window>(window =>
        {
            Owner = window;
        });

        string Texto { get; set; }

        public void Paginate(int skip, int take)
        {
            ConfirmarFiltro(skip, take, Texto);
        }

        public void ResetPagination()
        {
            // Reloads the first page with skip 0 and take PageSize, which gives 0 and 50 at the
            // default size.
            ConfirmarFiltro(0, PageSize, Texto);
        }

        /// <summary>
        /// Provider errors are logged and swallowed, and Items keeps its previous list. Only the
        /// latest search sets Items, and Charging is reset when it ends, whether or not it
        /// succeeded.
        /// </summary>
        private async void ConfirmarFiltro(int skip, int take, string texto)
        {
            var busca = ++_ultimaBusca;
            try
            {
                Charging = true;
                // The provider call runs on a worker thread. The await resumes on the calling
                // context, so when the search started on the UI thread, Items and Charging are set
                // back on that thread.
                var items = await Task.Run(() => _provider.Search(texto, skip, take));
                // Suppose two searches numbered 1 and 2 overlap. If search 1 answers last, its
                // busca is 1 while _ultimaBusca is 2, so its items are dropped.
                if (busca == _ultimaBusca)
                    Items = items;
            }
            catch (Exception e)
            {
                e.ToLog();
            }
            finally
            {
                if (busca == _ultimaBusca)
                    Charging = false;
            }
        }

        public ICommand SetFocus => new DelegateCommand<Control>(control =>
        {
            if (control is ListBox listBox)
            {
                listBox.SelectedIndex = 0;
                listBox.Focus();

                // SelectedItem is a ListBoxItem only when the list holds ListBoxItem objects
                // directly. With data items, focus stays on the list box itself.
                if (listBox.SelectedItem is ListBoxItem listBoxItem)
                {
                    listBoxItem.Focus();
                }
            }
        });
    }
}
