// Stand-in for System.Windows.Interactivity, which no registry serves: on the named event of an
// element, each InvokeCommandAction runs its command with its parameter. The triggers are
// freezables held by the element, so their bindings resolve from it (DataContext and ElementName).
using System.Reflection;
using System.Windows.Input;
using System.Windows.Markup;

[assembly: XmlnsDefinition("http://schemas.microsoft.com/expression/2010/interactivity", "System.Windows.Interactivity")]

namespace System.Windows.Interactivity
{
    public static class Interaction
    {
        private static readonly DependencyProperty TriggersProperty =
            DependencyProperty.RegisterAttached("ShadowTriggers", typeof(TriggerCollection), typeof(Interaction), new PropertyMetadata(null));

        public static TriggerCollection GetTriggers(DependencyObject obj)
        {
            if (!(obj.GetValue(TriggersProperty) is TriggerCollection triggers))
            {
                triggers = new TriggerCollection { Element = obj };
                obj.SetValue(TriggersProperty, triggers);
            }
            return triggers;
        }
    }

    public class TriggerCollection : FreezableCollection<EventTrigger>
    {
        internal DependencyObject Element { get; set; }

        public TriggerCollection()
        {
            ((Collections.Specialized.INotifyCollectionChanged)this).CollectionChanged += (sender, args) =>
            {
                foreach (EventTrigger trigger in args.NewItems ?? new EventTrigger[0])
                    trigger.Attach(Element);
            };
        }

        protected override Freezable CreateInstanceCore() => new TriggerCollection();
    }

    [ContentProperty(nameof(Actions))]
    public class EventTrigger : Freezable
    {
        /// <summary>
        /// Actions here hold only InvokeCommandAction, whereas the library's triggers take any
        /// TriggerAction.
        /// </summary>
        public static readonly DependencyProperty ActionsProperty =
            DependencyProperty.Register(nameof(Actions), typeof(FreezableCollection<InvokeCommandAction>), typeof(EventTrigger), new PropertyMetadata(null));

        private DependencyObject _element;
        private string _eventName;

        public EventTrigger()
        {
            SetValue(ActionsProperty, new FreezableCollection<InvokeCommandAction>());
        }

        public FreezableCollection<InvokeCommandAction> Actions => (FreezableCollection<InvokeCommandAction>)GetValue(ActionsProperty);

        public string EventName
        {
            get => _eventName;
            set
            {
                _eventName = value;
                Subscribe();
            }
        }

        internal void Attach(DependencyObject element)
        {
            _element = element;
            Subscribe();
        }

        /// <summary>
        /// Subscribes once both the element and the event name are known.
        /// </summary>
        private void Subscribe()
        {
            // A trigger with no EventName never subscribes, unlike System.Windows.Interactivity,
            // where EventName defaults to Loaded.
            if (_element == null || _eventName == null) return;
            var eventInfo = _element.GetType().GetEvent(_eventName);
            var handler = typeof(EventTrigger).GetMethod(nameof(OnEvent), BindingFlags.Instance | BindingFlags.NonPublic);
            eventInfo.AddEventHandler(_element, Delegate.CreateDelegate(eventInfo.EventHandlerType, this, handler));
        }

        private void OnEvent(object sender, EventArgs args)
        {
            foreach (var action in Actions)
                action.Invoke();
        }

        protected override Freezable CreateInstanceCore() => new EventTrigger();
    }

    public class InvokeCommandAction : Freezable
    {
        public static readonly DependencyProperty CommandProperty =
            DependencyProperty.Register(nameof(Command), typeof(ICommand), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public static readonly DependencyProperty CommandParameterProperty =
            DependencyProperty.Register(nameof(CommandParameter), typeof(object), typeof(InvokeCommandAction), new PropertyMetadata(null));

        public ICommand Command
        {
            get => (ICommand)GetValue(CommandProperty);
            set => SetValue(CommandProperty, value);
        }

        public object CommandParameter
        {
            get => GetValue(CommandParameterProperty);
            set => SetValue(CommandParameterProperty, value);
        }

        internal void Invoke()
        {
            if (Command?.CanExecute(CommandParameter) == true)
                Command.Execute(CommandParameter);
        }

        protected override Freezable CreateInstanceCore() => new InvokeCommandAction();
    }
}
