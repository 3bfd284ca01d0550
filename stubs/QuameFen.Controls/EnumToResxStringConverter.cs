// Stand-in for the outside control library's converter: an enum value's localized name, read
// from the ResourceManager of a strongly-typed resx class.
using System;
using System.Globalization;
using System.Reflection;
using System.Resources;
using System.Windows.Data;

namespace QuameFen.Controls.Converters
{
    public class EnumToResxStringConverter : IValueConverter
    {
        /// <summary>
        /// The strongly-typed resx class; its resources are keyed EnumTypeName_ValueName and read
        /// in the current UI culture, as that class reads them.
        /// </summary>
        public Type ResourceType { get; set; }

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null) return null;
            var resourceManager = this.ResourceType?.GetProperty("ResourceManager", BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)
                ?.GetValue(null) as ResourceManager;
            return resourceManager?.GetString(value.GetType().Name + "_" + value) ?? value.ToString();
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
