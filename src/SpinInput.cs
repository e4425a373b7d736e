/*
 * Numeric spin control that keeps its value as text. Each change to Value or Decimal, and each
 * click of the template's up or down repeat button, follows the same path: parse the current text,
 * clamp it to Min..Max, rewrite it with Decimal fixed digits, and raise the bubbling ValueChanged
 * event. The buttons are found by name when the template is applied, and the UpButton and
 * DownButton setters move their Click handlers across. Text that does not parse as a double is
 * left untouched, and the buttons then do nothing.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;

namespace FenriVia.Controls
{
    /// <summary>
    /// 带上下箭头的TextBox
    /// </summary>
    [TemplatePart(Name = PART_UpButton, Type = typeof(RepeatButton))]
    [TemplatePart(Name = PART_DownButton, Type = typeof(RepeatButton))]
    public class SpinInput : ContentControl
    {
        #region Template

        /// <summary>
        /// Names the template must give the two RepeatButtons; a missing part, or one of another
        /// type, is ignored.
        /// </summary>
        private const string PART_UpButton = "PART_UpButton";
        private const string PART_DownButton = "PART_DownButton";

        RepeatButton upButton;
        RepeatButton downButton;

        RepeatButton UpButton
        {
            get { return upButton; }
            // Detaching from the old button first means reapplying the template leaves no handler
            // on a discarded button and never subscribes the same one twice.
            set
            {
                if (null != upButton)
                {
                    upButton.Click -= OnUpButtonClick;
                }

                upButton = value;

                if (null != upButton)
                {
                    upButton.Click += OnUpButtonClick;
                }
            }
        }

        RepeatButton DownButton
        {
            get { return downButton; }
            set
            {
                if (null != downButton)
                {
                    downButton.Click -= OnDownButtonClick;
                }

                downButton = value;

                if (null != downButton)
                {
                    downButton.Click += OnDownButtonClick;
                }
            }
        }

        public override void OnApplyTemplate()
        {
            base.OnApplyTemplate();

            // FindName with "as" yields null for an absent or mistyped part, which the setters
            // accept by unhooking the old button and hooking nothing.
            UpButton = Template.FindName(PART_UpButton, this) as RepeatButton;
            DownButton = Template.FindName(PART_DownButton, this) as RepeatButton;
        }

        #endregion

        #region Ctor

        static SpinInput()
        {
            // Value is text that defaults to "0" and binds two-way by default, so a bound source
            // gets the clamped, formatted string written back.
            ValueProperty = DependencyProperty.Register("Value", typeof(string), typeof(SpinInput), new FrameworkPropertyMetadata("0", FrameworkPropertyMetadataOptions.BindsTwoWayByDefault, OnValueChanged));

            MinProperty = DependencyProperty.Register("Min", typeof(double), typeof(SpinInput), new UIPropertyMetadata(double.MinValue));
            MaxProperty = DependencyProperty.Register("Max", typeof(double), typeof(SpinInput), new UIPropertyMetadata(double.MaxValue));
            // Only Value and Decimal have change callbacks; changing Min, Max or Tick does not
            // reformat the text until the next edit or click.
            DecimalProperty = DependencyProperty.Register("Decimal", typeof(int), typeof(SpinInput), new UIPropertyMetadata(0, OnDecimalChanged));
            TickProperty = DependencyProperty.Register("Tick", typeof(double), typeof(SpinInput), new UIPropertyMetadata(1.0));
            DelayProperty = DependencyProperty.Register("Delay", typeof(int), typeof(SpinInput), new UIPropertyMetadata(100));
            IntervalProperty = DependencyProperty.Register("Interval", typeof(int), typeof(SpinInput), new UIPropertyMetadata(30));
            IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(SpinInput), new UIPropertyMetadata(false));

            ValueChangedEvent = EventManager.RegisterRoutedEvent("ValueChanged", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(SpinInput));

            // Style lookup keys on SpinInput itself, so the theme must provide the template that
            // carries the two named parts.
            FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(SpinInput), new FrameworkPropertyMetadata(typeof(SpinInput)));
        }

        #endregion

        #region Property
        public static readonly DependencyProperty ValueProperty;
        public static readonly DependencyProperty MinProperty;
        public static readonly DependencyProperty MaxProperty;
        public static readonly DependencyProperty DecimalProperty;
        public static readonly DependencyProperty TickProperty;
        public static readonly DependencyProperty DelayProperty;
        public static readonly DependencyProperty IntervalProperty;
        public static readonly DependencyProperty IsReadOnlyProperty;

        /// <summary>
        /// 值
        /// </summary>
        public string Value
        {
            get
            {
                return (string)GetValue(ValueProperty);
            }
            set
            {
                SetValue(ValueProperty, value);
            }
        }

        /// <summary>
        /// 最小值
        /// </summary>
        public double Min
        {
            get
            {
                return (double)GetValue(MinProperty);
            }
            set
            {
                SetValue(MinProperty, value);
            }
        }

        /// <summary>
        /// 最大值
        /// </summary>
        public double Max
        {
            get
            {
                return (double)GetValue(MaxProperty);
            }
            set
            {
                SetValue(MaxProperty, value);
            }
        }

        /// <summary>
        /// 保留的小数点位置
        /// </summary>
        public int Decimal
        {
            get
            {
                return (int)GetValue(DecimalProperty);
            }
            set
            {
                SetValue(DecimalProperty, value);
            }
        }

        public double Tick
        {
            get
            {
                return (double)GetValue(TickProperty);
            }
            set
            {
                SetValue(TickProperty, value);


            }
        }

        public int Delay
        {
            get
            {
                return (int)GetValue(DelayProperty);
            }
            set
            {
                SetValue(DelayProperty, value);
            }
        }

        public int Interval
        {
            get
            {
                return (int)GetValue(IntervalProperty);
            }
            set
            {
                SetValue(IntervalProperty, value);
            }
        }

        /// <summary>
        /// 是否只读
        /// </summary>
        public bool IsReadOnly
        {
            get
            {
                return (bool)GetValue(IsReadOnlyProperty);
            }
            set
            {
                SetValue(IsReadOnlyProperty, value);
            }
        }
        #endregion

        #region Event
        public static readonly RoutedEvent ValueChangedEvent;

        public event RoutedEventHandler ValueChanged
        {
            add
            {
                AddHandler(ValueChangedEvent, value);
            }
            remove
            {
                RemoveHandler(ValueChangedEvent, value);
            }
        }

        protected void RaiseValueChangedEvent()
        {
            var args = new RoutedEventArgs(ValueChangedEvent);
            RaiseEvent(args);
        }
        #endregion

        #region Event Handler

        private static void OnValueChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var item = sender as SpinInput;
            if (null != item)
            {
                item.OnValueChanged(e.OldValue as string, e.NewValue as string);
            }
        }

        /// <summary>
        /// UpdateValue sets Value again, which re-enters this method once; that pass formats to the
        /// same string, and WPF skips the callback for an equal value, so the recursion stops
        /// there.
        /// </summary>
        protected virtual void OnValueChanged(string oldValue, string newValue)
        {
            double value;
            if (double.TryParse(Value, out value))
            {
                UpdateValue(value);
            }
        }

        private static void OnDecimalChanged(DependencyObject sender, DependencyPropertyChangedEventArgs e)
        {
            var item = sender as SpinInput;
            if (null != item)
            {
                item.OnDecimalChanged((int)e.OldValue, (int)e.NewValue);
            }
        }

        /// <summary>
        /// Reformats the existing number with the new digit count: for example, "2.75" with Decimal
        /// changing from 2 to 0 becomes "3".
        /// </summary>
        protected virtual void OnDecimalChanged(int oldValue, int newValue)
        {
            double value;
            if (double.TryParse(Value, out value))
            {
                UpdateValue(value);
            }
        }

        protected virtual void OnUpButtonClick(object sender, RoutedEventArgs e)
        {
            double value;
            if (double.TryParse(Value, out value))
            {
                // Example: Value "9.5", Tick 1, Max 10, Decimal 0 gives 10.5, which is clamped to
                // 10, so Value becomes "10"; further clicks keep it there.
                UpdateValue(value + Tick);
            }
        }

        protected virtual void OnDownButtonClick(object sender, RoutedEventArgs e)
        {
            double value;
            if (double.TryParse(Value, out value))
            {
                UpdateValue(value - Tick);
            }
        }

        protected virtual void UpdateValue(double value)
        {
            // Min is checked before Max, so if Min exceeds Max the result is Max.
            if (value < Min) value = Min;
            if (value > Max) value = Max;

            // Builds a composite format with Decimal fixed-point digits: Decimal 2 gives "{0:f2}",
            // turning 3.14159 into "3.14". Both parsing and formatting use the current culture, so
            // the text round-trips.
            var format = string.Format("{{0:f{0}}}", Decimal);
            Value = string.Format(format, value);

            // Raised after Value holds the clamped, formatted text, bubbling up from this control.
            RaiseValueChangedEvent();
        }

        #endregion
    }
}
