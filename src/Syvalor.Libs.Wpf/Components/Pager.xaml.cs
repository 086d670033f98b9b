/*
 * Code-behind for a paging control that asks an IPagerService for the next or previous page and
 * tracks the current page number. Each button computes a start index from ActualPage and PageSize,
 * calls Paginate, then moves ActualPage by one. The dependency property callbacks raise
 * PropertyChanged for ActualPage, PageSize and the two derived enabled flags, so bindings to those
 * plain properties refresh. PaginationSource is the bound result list and is used only to decide
 * whether a further page may exist.
 */
using Syvalor.Libs.Wpf.Components.Interfaces;
using System.Collections;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;

namespace Syvalor.Libs.Wpf.Components
{
    public partial class Pager : UserControl, INotifyPropertyChanged
    {
        /// <summary>
        /// Fonte de paginação.
        /// </summary>
        public IList PaginationSource
        {
            // Assigning a new list reference triggers the static callback below, which refreshes
            // both enabled flags.
            get { return (IList)GetValue(PaginationSourceProperty); }
            set { SetValue(PaginationSourceProperty, value); }
        }

        /// <summary>
        /// Indica se o próximo botão está habilitado.
        /// </summary>
        public bool IsNextEnabled => PageSize > 0 &&
            PaginationSource != null &&
            PaginationSource.Count > 0 &&
            PaginationSource.Count % PageSize == 0;

        /// <summary>
        /// Indica se o botão anterior está habilitado.
        /// </summary>
        public bool IsPreviousEnabled => ActualPage > 1;

        /// <summary>
        /// Página atual
        /// </summary>
        public int ActualPage
        {
            get { return (int)GetValue(ActualPageProperty); }
            set { SetValue(ActualPageProperty, value); }
        }

        /// <summary>
        /// Tamanho da página.
        /// </summary>
        public int PageSize
        {
            get { return (int)GetValue(PageSizeProperty); }
            set { SetValue(PageSizeProperty, value); }
        }

        /// <summary>
        /// Implementação do IPagerService.
        /// </summary>
        public IPagerService PagerService
        {
            get { return (IPagerService)GetValue(PagerServiceProperty); }
            set { SetValue(PagerServiceProperty, value); }
        }

        /// <summary>
        /// PaginationSourceProperty como DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PaginationSourceProperty =
            DependencyProperty.Register(
                "PaginationSource",
                typeof(IList),
                typeof(Pager),
                new PropertyMetadata((obj, args) =>
                {
                    // The callbacks are static, so the control is recovered from the sender, and
                    // any sender that is not a Pager is ignored.
                    if (!(obj is Pager source))
                        return;

                    // IsNextEnabled is true only when the list holds a positive multiple of
                    // PageSize items. With PageSize 50, a list of 50 enables Next, while a list of
                    // 37 disables it, because a short page is taken as the last one.
                    source.NotifyPropertyChanged("IsNextEnabled");
                    source.NotifyPropertyChanged("IsPreviousEnabled");
                }));

        /// <summary>
        /// ActualPageProperty como DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty ActualPageProperty =
            DependencyProperty.Register(
                "ActualPage",
                typeof(int),
                typeof(Pager),
                new PropertyMetadata(1, (dObj, args) =>
                {
                    if (!(dObj is Pager source))
                        return;

                    // Raised alongside the dependency property change so that
                    // INotifyPropertyChanged listeners also see it. IsPreviousEnabled depends on
                    // this value.
                    source.NotifyPropertyChanged("ActualPage");

                    source.NotifyPropertyChanged("IsNextEnabled");
                    source.NotifyPropertyChanged("IsPreviousEnabled");
                }));

        /// <summary>
        /// PageSizeProperty como DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PageSizeProperty =
            DependencyProperty.Register(
                "PageSize",
                typeof(int),
                typeof(Pager),
                new PropertyMetadata(50, (dObj, args) =>
                {
                    if (!(dObj is Pager source))
                        return;

                    // The default size is 50. A size of zero or less turns IsNextEnabled off.
                    source.NotifyPropertyChanged("PageSize");

                    source.NotifyPropertyChanged("IsNextEnabled");
                    source.NotifyPropertyChanged("IsPreviousEnabled");
                }));

        /// <summary>
        /// PagerServiceProperty como DependencyProperty.
        /// </summary>
        public static readonly DependencyProperty PagerServiceProperty =
            DependencyProperty.Register("PagerService", typeof(IPagerService), typeof(Pager), new PropertyMetadata());

        /// <summary>
        /// INotifyPropertyChanged como event.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        public Pager()
        {
            InitializeComponent();
        }

        private void NextButtonClick(object sender, RoutedEventArgs e)
        {
            // Without a service, nothing happens and the page number stays the same.
            if (PagerService == null)
                return;

            int pageSize = PageSize;

            // Start of the next page. On page 1 with PageSize 50, this is 1 * 50 = 50, the first
            // item after the current page.
            int index = ActualPage * PageSize;
                
            PagerService.Paginate(index, pageSize);

            // The counter moves only after Paginate returns, so if Paginate throws, ActualPage is
            // unchanged.
            ActualPage++;
        }

        private void PreviousButtonClick(object sender, RoutedEventArgs e)
        {
            if (PagerService == null)
                return;

            int pageSize = PageSize;

            // Start of the previous page. On page 3 with PageSize 50, this is (3 - 2) * 50 = 50,
            // the first item of page 2. On page 1 it would be negative, and IsPreviousEnabled
            // reports false there.
            int index = (ActualPage - 2) * PageSize;

            PagerService.Paginate(index, pageSize);

            ActualPage--;
        }

        /// <summary>
        /// The PaginationSource callback fires only when the list reference changes, so changes
        /// made to the list in place need a call here to refresh IsNextEnabled.
        /// </summary>
        public void NotifyPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
