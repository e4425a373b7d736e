/*
 * Extends the WPF TextBox with a Watermark value and a WatermarkTemplate for presenting it, both
 * plain dependency properties without change callbacks. It also points default style lookup at
 * this type so its own theme style applies. Nothing in the class reads either property; any
 * display of them comes from the style's template.
 */
using System.Windows;

namespace FenriVia.Controls
{
    public class TextBox : System.Windows.Controls.TextBox
    {
        #region Ctor

        static TextBox()
        {
            // Watermark is typed object, so it can hold text or any content that WatermarkTemplate
            // renders; both default to null.
            WatermarkProperty = DependencyProperty.Register("Watermark", typeof(object), typeof(TextBox), new FrameworkPropertyMetadata(null));

            WatermarkTemplateProperty = DependencyProperty.Register("WatermarkTemplate", typeof(DataTemplate), typeof(TextBox), new FrameworkPropertyMetadata(null));

            // Without this override the base TextBox style would be used, and the watermark
            // properties would have no template to show them.
            DefaultStyleKeyProperty.OverrideMetadata(typeof(TextBox), new FrameworkPropertyMetadata(typeof(TextBox)));
        }

        #endregion
        #region Property
        public static readonly DependencyProperty WatermarkProperty;
        public static readonly DependencyProperty WatermarkTemplateProperty;

        public object Watermark
        {
            get
            {
                return GetValue(WatermarkProperty);
            }
            set
            {
                SetValue(WatermarkProperty, value);
            }
        }

        public DataTemplate WatermarkTemplate
        {
            get
            {
                return (DataTemplate)GetValue(WatermarkTemplateProperty);
            }
            set
            {
                SetValue(WatermarkTemplateProperty, value);
            }
        }

        #endregion
    }
}
