/*
 * Holds configuration values for a bound view: a type number, a file flag, an info string and six
 * level flags. Each setter stores the value and then raises PropertyChanged with the property's
 * name, so a listener can re-read just that property. No setter validates its input or touches
 * another property, so values can be assigned in any order.
 */
using System;
using System.ComponentModel;
using Microsoft.Win32;


namespace CalriNex.Converter
{
    public class LODToleranceConfigWin : INotifyPropertyChanged
    {
        /// <summary>
        /// Defaults to zero and takes any int, including negatives.
        /// </summary>
        private int _type = 0;
        public int Type
        {
            get { return _type; }
            set
            {
                _type = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Type"));
                }
            }
        }

        /// <summary>
        /// Starts true, so a new instance reports true before any assignment.
        /// </summary>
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

        /// <summary>
        /// Null until first assigned, and the setter stores null or empty strings as given.
        /// </summary>
        private string _info;
        public string Info
        {
            get { return _info; }
            set
            {
                _info = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Info"));
                }
            }
        }

        /// <summary>
        /// The six level flags all start false and are independent: setting one does not clear the
        /// others, so any combination can be set, including all six or none.
        /// </summary>
        private bool _level1;
        public bool Level1
        {
            get { return _level1; }
            set
            {
                _level1 = value;
                // Notification is skipped only when no handler is attached, and it is sent even
                // when the value does not change.
                if (PropertyChanged != null)
                {
                    // The name passed here must stay equal to the property name for name-based
                    // listeners to update.
                    PropertyChanged(this, new PropertyChangedEventArgs("Level1"));
                }
            }
        }

        private bool _level2;
        public bool Level2
        {
            get { return _level2; }
            set
            {
                _level2 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Level2"));
                }
            }
        }

        private bool _level3;
        public bool Level3
        {
            get { return _level3; }
            set
            {
                _level3 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Level3"));
                }
            }
        }

        private bool _level4;
        public bool Level4
        {
            get { return _level4; }
            set
            {
                _level4 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Level4"));
                }
            }
        }

        private bool _level5;
        public bool Level5
        {
            get { return _level5; }
            set
            {
                _level5 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Level5"));
                }
            }
        }

        private bool _level6;
        public bool Level6
        {
            get { return _level6; }
            set
            {
                _level6 = value;
                if (PropertyChanged != null)
                {
                    PropertyChanged(this, new PropertyChangedEventArgs("Level6"));
                }
            }
        }

        /// <summary>
        /// Raised after each property assignment with the changed property's name, and handlers run
        /// synchronously inside the setter.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;
		
	}
}
