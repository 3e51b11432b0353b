/*
 * Lets XAML or a binding move keyboard focus to an element by setting a bool attached property to
 * true. The property's change callback calls Focus on the element it is attached to.
 */
using System.Windows;

namespace MelmeTia.RTComponentWizard
{    
    /// <summary>
    /// Attach the  focus attribute and value change event for  Component Wizard
    /// </summary>
    public class FocusAttacher
    {
        public static bool GetFocus(DependencyObject d)
        {
            return (bool)d.GetValue(FocusProperty);
        }
        public static void SetFocus(DependencyObject d, bool value)
        {
            d.SetValue(FocusProperty, value);
        }
        public static readonly DependencyProperty FocusProperty =
            DependencyProperty.RegisterAttached(
            "Focus",
            typeof(bool),
            typeof(FocusAttacher),
            new PropertyMetadata(false, FocusChanged));

        private static void FocusChanged(object sender, DependencyPropertyChangedEventArgs e)
        {
            // Only a change to true calls Focus, and WPF raises the callback only when the value
            // actually changes, so the property must go back to false before a later true can
            // focus the element again.
            if ((bool)e.NewValue)
            {
                ((UIElement)sender).Focus();
            }
        }
    }
}
