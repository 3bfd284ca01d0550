/*
 * Registers four attached properties for carrying error and warning text, plus a flag for each, on
 * tooltips or other elements, so XAML styles and bindings can read them. Messages default to an
 * empty string and flags to false.
 */
using System.Windows;

namespace ManagedUI.Shared
{
    public static class ToolTipBehavior
    {
        /// <summary>
        /// The Localizability attribute marks this text as tooltip content for localization tools.
        /// </summary>
        [System.Windows.Localizability(System.Windows.LocalizationCategory.ToolTip)]
        public static readonly DependencyProperty ErrorMessageProperty =
            DependencyProperty.RegisterAttached("ErrorMessage", typeof(string), typeof(ToolTipBehavior),
               new PropertyMetadata(string.Empty));

        /// <summary>
        /// HasError is independent of ErrorMessage: its metadata has no callback, so setting a
        /// message never changes this flag.
        /// </summary>
        public static readonly DependencyProperty HasErrorProperty =
            DependencyProperty.RegisterAttached("HasError", typeof(bool), typeof(ToolTipBehavior),
               new PropertyMetadata(false));

        [System.Windows.Localizability(System.Windows.LocalizationCategory.ToolTip)]
        public static readonly DependencyProperty WarningMessageProperty =
            DependencyProperty.RegisterAttached("WarningMessage", typeof(string), typeof(ToolTipBehavior),
               new PropertyMetadata(string.Empty));

        public static readonly DependencyProperty HasWarningProperty =
            DependencyProperty.RegisterAttached("HasWarning", typeof(bool), typeof(ToolTipBehavior),
               new PropertyMetadata(false));
        /// <summary>
        /// The error accessors take a ToolTip, while the warning accessors accept any UIElement.
        /// </summary>
        public static void SetErrorMessage(System.Windows.Controls.ToolTip element, string value)
        {
            element.SetValue(ErrorMessageProperty, value);
        }
        public static string GetErrorMessage(System.Windows.Controls.ToolTip element)
        {
            // The cast holds because the property is registered as a string with an empty-string
            // default.
            return (string)element.GetValue(ErrorMessageProperty);
        }
        public static void SetHasError(System.Windows.Controls.ToolTip element, bool value)
        {
            element.SetValue(HasErrorProperty, value);
        }
        public static bool GetHasError(System.Windows.Controls.ToolTip element)
        {
            return (bool)element.GetValue(HasErrorProperty);
        }
        public static void SetWarningMessage(UIElement element, string value)
        {
            element.SetValue(WarningMessageProperty, value);
        }
        public static string GetWarningMessage(UIElement element)
        {
            return (string)element.GetValue(WarningMessageProperty);
        }
        public static void SetHasWarning(UIElement element, bool value)
        {
            element.SetValue(HasWarningProperty, value);
        }
        public static bool GetHasWarning(UIElement element)
        {
            // Unset elements return false, the registered default.
            return (bool)element.GetValue(HasWarningProperty);
        }
    }
}
