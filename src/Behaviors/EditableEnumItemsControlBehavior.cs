namespace ManagedUI.Shared.Behaviors
{
    using QuameFen.Controls.Converters;
    using System;
    using System.Linq;
    using System.Reflection;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;
    /// <summary>
    /// Supports binding to an <see cref="Enum"/> type that can be localized.
    /// </summary>
    /// <remarks>
    /// Useful for ItemsControl descendants (e.g., combo boxes, list views, selectors)
    /// Properties are attached to XAML elements whose data context exposes a
    /// Value property of an enum type. Specify <see cref="DataContextProperty"/>.
    /// If <see cref="ItemsControl.ItemTemplate"/> is left null then <see cref="ResxTypeProperty"/>
    /// must be specified.
    /// </remarks>
    public static class EditableEnumItemsControlBehavior
    {
        /// <summary>
        /// Identifies the DataContext attached property.
        /// </summary>
        /// <value>
        /// <para>Type: <see cref="System.Object"/></para>
        /// </value>
        public static readonly DependencyProperty DataContextProperty =
            DependencyProperty.RegisterAttached("DataContext", typeof(object), typeof(EditableEnumItemsControlBehavior),
                new FrameworkPropertyMetadata(null, OnDataContextPropertyChanged));

        public static object GetDataContext(FrameworkElement element)
        {
            return element.GetValue(DataContextProperty);
        }

        public static void SetDataContext(FrameworkElement element, object value)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            element.SetValue(DataContextProperty, value);
        }

        /// <summary>
        /// Identifies the ResxType attached property.
        /// </summary>
        /// <value>
        /// <para>Type: <see cref="System.Type"/></para>
        /// </value>
        public static readonly DependencyProperty ResxTypeProperty =
            DependencyProperty.RegisterAttached("ResxType", typeof(Type), typeof(EditableEnumItemsControlBehavior),
                new FrameworkPropertyMetadata(null, OnResxTypePropertyChanged));

        public static Type GetResxType(FrameworkElement element)
        {
            return element.GetValue(ResxTypeProperty) as Type;
        }

        public static void SetResxType(FrameworkElement element, Type value)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            element.SetValue(ResxTypeProperty, value);
        }

        /// <summary>
        /// Identifies the ImageConverter attached property.
        /// </summary>
        /// <value>
        /// <para>Type: <see cref="System.Windows.Data.IValueConverter"/></para>
        /// </value>
        /// <remarks>
        /// This converter must appear before the <see cref="ResxTypeProperty"/> so
        /// it's set when initialization occurs.
        /// </remarks>
        public static readonly DependencyProperty ImageConverterProperty =
            DependencyProperty.RegisterAttached("ImageConverter", typeof(IValueConverter), typeof(EditableEnumItemsControlBehavior),
                new FrameworkPropertyMetadata(null, OnImageConverterPropertyChanged));

        public static IValueConverter GetImageConverter(FrameworkElement element)
        {
            return element.GetValue(ImageConverterProperty) as IValueConverter;
        }

        public static void SetImageConverter(FrameworkElement element, IValueConverter value)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            element.SetValue(ImageConverterProperty, value);
        }

        /// <summary>
        /// Identifies the ExcludedValues attached property.
        /// </summary>
        /// <value>
        /// <para>Type: <see cref="System.String"/></para>
        /// </value>
        public static readonly DependencyProperty ExcludedValuesProperty =
            DependencyProperty.RegisterAttached("ExcludedValues", typeof(string), typeof(EditableEnumItemsControlBehavior),
                new FrameworkPropertyMetadata(null, OnExcludedValuesPropertyChanged));

        public static string GetExcludedValues(FrameworkElement element)
        {
            return element.GetValue(ExcludedValuesProperty) as string;
        }

        public static void SetExcludedValues(FrameworkElement element, string value)
        {
            if (element == null)
                throw new ArgumentNullException(nameof(element));
            element.SetValue(ExcludedValuesProperty, value);
        }

        /// <summary>
        /// Holds the ItemTemplate that Initialize built, so that it is not taken for a custom one.
        /// </summary>
        private static readonly DependencyProperty OwnItemTemplateProperty =
            DependencyProperty.RegisterAttached("OwnItemTemplate", typeof(DataTemplate), typeof(EditableEnumItemsControlBehavior));

        /// <summary>
        /// Handler for <see cref="DataContextProperty"/> attached property change.
        /// </summary>
        private static void OnDataContextPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            // Attaching to anything but an ItemsControl throws. Clearing DataContext resets the
            // items, the template and the SelectedItem binding.
            if (obj is ItemsControl element)
            {
                if (args.NewValue != null)
                {
                    Initialize(element);
                }
                else
                {
                    element.ItemsSource = null;
                    element.ItemTemplate = null;
                    BindingOperations.ClearBinding(element, Selector.SelectedItemProperty);
                }
            }
            else
            {
                throw new ArgumentException(string.Format("Expected an ItemsControl. Attaching to {0}", obj.GetType()));
            }
        }

        /// <summary>
        /// Changing ResxType re-runs initialisation, but Initialize returns early until DataContext
        /// is set.
        /// </summary>
        private static void OnResxTypePropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (obj is ItemsControl element)
            {
                Initialize(element);
            }
        }

        /// <summary>
        /// ImageConverter is only read in Initialize when the default template is built, so it has
        /// to be set before ResxType triggers that.
        /// </summary>
        private static void OnImageConverterPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (obj is ItemsControl element)
            {
                if (GetResxType(element) != null)
                {
                    throw new InvalidOperationException("ImageConverter must precede ResxType in XAML.");
                }
            }
        }

        private static void OnExcludedValuesPropertyChanged(DependencyObject obj, DependencyPropertyChangedEventArgs args)
        {
            if (obj is ItemsControl element)
            {
                RemoveExcludedValues(element);
            }
        }

        /// <summary>
        /// ItemsSource must be an IList&lt;object&gt;, such as the List built in Initialize, so
        /// that items can be removed in place.
        /// </summary>
        private static void RemoveExcludedValues(ItemsControl element)
        {
            if (element.ItemsSource == null) return;

            var items = element.ItemsSource as System.Collections.Generic.IList<object>;
            if (items == null)
            {
                throw new InvalidOperationException(string.Format("ItemsSource Type should be IList<object>. Actual Type was {0}", element.ItemsSource.GetType()));
            }

            if (!items.Any()) return;

            // The enum type is taken from the first item, so every item must belong to the same
            // enum.
            var type = items.First().GetType();
            var excludedString = GetExcludedValues(element);
            if (excludedString != null)
            {
                // ExcludedValues is a comma-separated list of enum names, for example "A,B". Names
                // are not trimmed, and Enum.Parse throws on an unknown name.
                var excludedValues = excludedString.Split(',');
                foreach (var str in excludedValues)
                {
                    var value = Enum.Parse(type, str);
                    items.Remove(value);
                }
            }
        }

        /// <summary>
        /// Handler for <see cref="DataContextProperty"/> and <see cref="ResxTypeProperty"/> attached property change.
        /// </summary>
        private static void Initialize(ItemsControl element)
        {
            // ComboBox has an odd behavior (can't disable binding) when IsEditable=True so
            // localized names won't be displayed.
            if (element is ComboBox comboBox && comboBox.IsEditable)
            {
                throw new InvalidOperationException(
                    @"Can't use ComboBox.IsEditable=""True"" with this behavior since localized values won't appear in EditBox.");
            }

            var resxType = GetResxType(element);
            // The template built on an earlier call is built anew for the current ResxType.
            if (resxType != null && element.ItemTemplate == element.GetValue(OwnItemTemplateProperty))
                element.ItemTemplate = null;
            if (resxType != null && element.ItemTemplate != null)
            {
                // Force developer to choose either a specified ResxType or an ItemTemplate.
                throw new InvalidOperationException("Don't specify ResxType if you are using a custom ItemTemplate.");
            }

            var dataContext = GetDataContext(element);
            // Nothing is built until a data context is present and either a ResxType or an
            // ItemTemplate is supplied.
            if (dataContext == null || (resxType == null && element.ItemTemplate == null)) return;

            // The data context must have a public instance property named Value; its type is the
            // enum whose values fill the list.
            var valueProperty = dataContext.GetType().GetProperty("Value", BindingFlags.Instance | BindingFlags.Public);
            var enumType = valueProperty.PropertyType;

            // The list is built as List<object> so that RemoveExcludedValues can remove items from
            // it.
            element.ItemsSource = Enum.GetValues(enumType).OfType<object>().ToList();
            RemoveExcludedValues(element);

            // IsEnabled follows the data context's IsEnabled property in both directions.
            BindingOperations.SetBinding(element, FrameworkElement.IsEnabledProperty,
                new Binding("IsEnabled")
                {
                    Source = dataContext,
                    Mode = BindingMode.TwoWay
                });            
            if (element.ItemTemplate == null)
            {
                // A new ResourceDictionary is loaded on every call. The converter's ResourceType
                // and the image setters are set on the template's resources after it is loaded.
                var dataTemplate = new ResourceDictionary { Source = new Uri("/ManagedUI.Shared;component/Behaviors/EditableEnumItemsControlBehavior.xaml", UriKind.Relative) }[
                    @"EditableEnumItemsControlBehaviorDataTemplate"] as DataTemplate;
                var enumToResxStringConverter = dataTemplate.Resources[@"EnumToResxStringConverter"] as EnumToResxStringConverter;
                enumToResxStringConverter.ResourceType = resxType;

                var imageConverter = GetImageConverter(element);
                if (imageConverter != null)
                {
                    // The item image appears only when a converter is supplied, and each enum
                    // value is bound through that converter.
                    var itemImageStyle = dataTemplate.Resources[@"ItemImageStyle"] as Style;
                    itemImageStyle.Setters.Add(new Setter(Image.VisibilityProperty, Visibility.Visible));
                    itemImageStyle.Setters.Add(new Setter(Image.SourceProperty,
                        new Binding(string.Empty) { Converter = imageConverter }));
                }
                element.ItemTemplate = dataTemplate;
                element.SetValue(OwnItemTemplateProperty, dataTemplate);
            }

            // ComboBox and IRibbon elements derive from Selector which has a
            // (non-virtual) SelectedItem property that we can bind to. Other 
            // controls directly connect the EditableEnumProp.Value through
            // the explicit binding in XAML.
            if (element is Selector selector)
            {
                // The selected item is bound two-way to Value, so a selection writes the enum
                // value back to the data context.
                BindingOperations.SetBinding(selector, Selector.SelectedItemProperty,
                    new Binding("Value")
                    {
                        Source = dataContext,
                        Mode = BindingMode.TwoWay,
                    });
            }
        }

    }
}
