/*
 * A StackLayout that builds one child view per item of a bound collection and rebuilds every child
 * whenever that collection raises CollectionChanged. Setting ItemsSource detaches from the
 * previous collection, subscribes to the new one and builds at once. Each item gets one of up to
 * three templates, chosen by comparing its runtime type name with the configured type names. Each
 * built view takes its item as BindingContext. When Tapped has a subscriber or Command is set,
 * each view also gets a tap recognizer that reports the item to Tapped and passes the view to
 * Command.
 */
using KiltaMobiili.AppComponents;
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace KiltaMobiili.CustomControls
{
    public class StackLayoutList : StackLayout
    {
        /// <summary>
        /// The propertyChanged callback manages the collection subscription and triggers the first
        /// build.
        /// </summary>
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(
            propertyName: "ItemsSource",
            returnType: typeof(IEnumerable),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(IEnumerable),
            defaultBindingMode: BindingMode.OneWay,
            propertyChanged: OnItemsSourceChanged
        );

        /// <summary>
        /// Holds the collection currently subscribed to. Unsubscribing uses the oldValue passed to
        /// the callback, not this field.
        /// </summary>
        private INotifyCollectionChanged itemsSourceCollectionChanged;

        public IEnumerable ItemsSource
        {
            get { return (IEnumerable)GetValue(ItemsSourceProperty); }
            set { SetValue(ItemsSourceProperty, value); }
        }

        /// <summary>
        /// Raised with a null group and the tapped view's BindingContext, which is the item it was
        /// built for.
        /// </summary>
        public event EventHandler<ItemTappedEventArgs> Tapped;

        public static readonly BindableProperty TemplateProperty = BindableProperty.CreateAttached(
            propertyName: "ItemTemplate",
            returnType: typeof(DataTemplate),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(DataTemplate),
            defaultBindingMode: BindingMode.OneWay
        );

        public DataTemplate ItemTemplate
        {
            get { return (DataTemplate)GetValue(TemplateProperty); }
            set { SetValue(TemplateProperty, value); }
        }

        /// <summary>
        /// Used for items whose type name equals ItemTemplate2Type.
        /// </summary>
        public static readonly BindableProperty TemplateProperty2 = BindableProperty.CreateAttached(
            propertyName: "ItemTemplate2",
            returnType: typeof(DataTemplate),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(DataTemplate),
            defaultBindingMode: BindingMode.OneWay
        );

        public DataTemplate ItemTemplate2
        {
            get { return (DataTemplate)GetValue(TemplateProperty2); }
            set { SetValue(TemplateProperty2, value); }
        }

        /// <summary>
        /// Used for items whose type name equals ItemTemplate3Type.
        /// </summary>
        public static readonly BindableProperty TemplateProperty3 = BindableProperty.CreateAttached(
            propertyName: "ItemTemplate3",
            returnType: typeof(DataTemplate),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(DataTemplate),
            defaultBindingMode: BindingMode.OneWay
        );

        public DataTemplate ItemTemplate3
        {
            get { return (DataTemplate)GetValue(TemplateProperty3); }
            set { SetValue(TemplateProperty3, value); }
        }

        /// <summary>
        /// Compared with Type.Name, which carries no namespace: an item of type System.String
        /// matches "String", not "System.String".
        /// </summary>
        public static readonly BindableProperty ItemTemplateTypeProperty = BindableProperty.Create(
            propertyName: "ItemTemplateType",
            returnType: typeof(string),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay
        );

        public string ItemTemplateType
        {
            get { return (string)GetValue(ItemTemplateTypeProperty); }
            set { SetValue(ItemTemplateTypeProperty, value); }
        }

        public static readonly BindableProperty ItemTemplate2TypeProperty = BindableProperty.Create(
            propertyName: "ItemTemplate2Type",
            returnType: typeof(string),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay
        );

        public string ItemTemplate2Type
        {
            get { return (string)GetValue(ItemTemplate2TypeProperty); }
            set { SetValue(ItemTemplate2TypeProperty, value); }
        }

        public static readonly BindableProperty ItemTemplate3TypeProperty = BindableProperty.Create(
            propertyName: "ItemTemplate3Type",
            returnType: typeof(string),
            declaringType: typeof(StackLayoutList),
            defaultValue: default(string),
            defaultBindingMode: BindingMode.OneWay
        );

        public string ItemTemplate3Type
        {
            get { return (string)GetValue(ItemTemplate3TypeProperty); }
            set { SetValue(ItemTemplate3TypeProperty, value); }
        }

        public static readonly BindableProperty CommandProperty = BindableProperty.Create(
            propertyName: "Command",
            returnType: typeof(ICommand),
            declaringType: typeof(ActionLink),
            defaultValue: default(ICommand),
            defaultBindingMode: BindingMode.OneWay
        );

        public ICommand Command
        {
            get { return (ICommand)GetValue(CommandProperty); }
            set { SetValue(CommandProperty, value); }
        }

        /// <summary>
        /// The previous source is no longer followed. A null source returns early and leaves the
        /// current children in place. Any non-null source must implement INotifyCollectionChanged,
        /// or this throws.
        /// </summary>
        static void OnItemsSourceChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (oldValue is INotifyCollectionChanged vanhaLista)
            {
                // Detaching keeps a replaced collection from rebuilding this list later.
                vanhaLista.CollectionChanged -= ((StackLayoutList)bindable).ItemsSourceCollectionChanged_CollectionChanged;
            }
            if (newValue == null)
            {
                return;
            }

            StackLayoutList stackList = (StackLayoutList)bindable;

            // Checks the property rather than newValue; the callback runs after the value is
            // stored, so both are the same object.
            if (!(stackList.ItemsSource is INotifyCollectionChanged))
            {
                string message = $"Type Exception: {nameof(StackLayoutList)} has members that doesn't implement INotifyCollectionChanged!";
                throw new Exception(message, new Exception(message));
            }
            stackList.itemsSourceCollectionChanged = stackList.ItemsSource as INotifyCollectionChanged;
            stackList.itemsSourceCollectionChanged.CollectionChanged += stackList.ItemsSourceCollectionChanged_CollectionChanged;

            // Builds right away so the current items appear without waiting for a change event.
            stackList.SetItems();
        }


        private void ItemsSourceCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Every kind of change, whether add, remove, move or reset, clears and rebuilds all
            // children, so each change costs time in proportion to the whole collection.
            SetItems();
        }

        void SetItems()
        {
            // Children are cleared even when ItemTemplate or ItemsSource is null, so such a
            // rebuild leaves the list empty.
            this.Children.Clear();
            // ItemTemplate must be set even when every item would match ItemTemplate2Type or
            // ItemTemplate3Type.
            if (ItemTemplate != null && ItemsSource != null)
            {
                foreach (var item in ItemsSource)
                {
                    // A type name matched to ItemTemplate2Type or ItemTemplate3Type needs that
                    // template set, because the returned template is used directly.
                    object content = GetTemplateFor(item).CreateContent();
                    // A template may yield a View directly or a ViewCell, whose View is unwrapped,
                    // so cell templates written for a ListView also work here.
                    View view = content is View ? content as View : ((ViewCell)content).View;
                    if (content != null)
                    {
                        // Tap recognizers are attached only if Tapped has a subscriber or Command
                        // is set when the views are built. A handler added later takes effect only
                        // on the next rebuild. Command also runs only through these recognizers.
                        if (Tapped != null || Command != null)
                        {
                            var tgr = new TapGestureRecognizer();
                            tgr.Tapped += tgr_Tapped;
                            view.GestureRecognizers.Add(tgr);
                        }
                        view.BindingContext = item;
                        Children.Add(view);
                    }
                }
            }
        }

        DataTemplate GetTemplateFor(object item)
        {
            // item.GetType() requires a non-null item. If both type names match, template 2 wins
            // because it is checked first. Any other item falls back to ItemTemplate.
            string typeInString = item.GetType().Name;
            if (ItemTemplate2Type != null && typeInString.Equals(ItemTemplate2Type))
            {
                return ItemTemplate2;
            }
            if (ItemTemplate3Type != null && typeInString.Equals(ItemTemplate3Type))
            {
                return ItemTemplate3;
            }
            return ItemTemplate;
        }
        private void tgr_Tapped(object sender, EventArgs e)
        {
            if (Tapped != null)
            {
                // The sender is the view the recognizer was attached to, so its BindingContext is
                // the item.
                var args = new ItemTappedEventArgs(null, ((Xamarin.Forms.View)sender).BindingContext);
                Tapped(this, args);
            }
            // Command receives the tapped view, not the item, and is executed without checking
            // CanExecute.
            Command?.Execute(sender);
        }
    }
}
