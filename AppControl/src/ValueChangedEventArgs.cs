using System;

namespace AppControl
{
    /// <summary>
    /// Value changed event handler
    /// </summary>
    public delegate void ValueChangedHandler(object sender, ValueChangedEventArgs e);

    /// <summary>
    /// Event data of ValueChanged: the new value.
    /// </summary>
    public class ValueChangedEventArgs : EventArgs
    {
        private int _value;

        public ValueChangedEventArgs(int value)
        {
            _value = value;
        }

        public int Value
        {
            get { return _value; }
        }
    }
}
