/*
 * Holds values that a bound view reads and edits. Each property setter stores its value and then
 * raises PropertyChanged with that property's name, so listeners re-read only that property. No
 * setter checks or changes another property, so the properties can be assigned in any order.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;


namespace CalriNex.Converter
{
    public class EliminateWin : INotifyPropertyChanged
    {
        
        /// <summary>
        /// Starts at zero, and the setter accepts any int without a range check.
        /// </summary>
        private int _type = 0;
        public int Type 
        {
            get { return _type; }
            set 
            {
                _type = value;
                // The null check skips notification when nothing has subscribed, and the event
                // fires even when the new value equals the old one.
                if (PropertyChanged != null) 
                {
                    // This string must match the property name exactly, or listeners keyed on the
                    // name will not refresh.
                    PropertyChanged(this, new PropertyChangedEventArgs("Type"));
                }
            }
        }

        private bool _isComparison = true;
        public bool IsComparison
        {
            get { return _isComparison; }
            set
            {
                _isComparison = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsComparison"));
                }
            }
        }

        private bool _isfile = true;
        public bool IsFile
        {
            get { return _isfile; }
            set
            {
                _isfile = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("IsFile"));
                }
            }
        }


        private int _comparison = 0;
        public int Comparison
        {
            get { return _comparison; }
            set
            {
                _comparison = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Comparison"));
                }
            }
        }

        /// <summary>
        /// Starts null, so readers see null until the first assignment.
        /// </summary>
        private string _value;
        public string Value
        {
            get { return _value; }
            set
            {
                _value = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Value"));
                }
            }
        }


        public event PropertyChangedEventHandler PropertyChanged;

	}
}
