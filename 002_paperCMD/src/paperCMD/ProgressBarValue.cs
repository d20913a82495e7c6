/*
 * Holds what a progress cell shows (a label, a progress value and a display style) and tells bound
 * views through INotifyPropertyChanged when one of them changes. Each setter raises
 * PropertyChanged with the property's name only when the new value differs, so setting the same
 * value again causes no redraw.
 */
using System;
using System.ComponentModel;

namespace paperCMD
{
    using de.solleNix.paperCMD.UI;
    using de.solleNix.paperCMD.UI.DataGridView;

    public class ProgressBarValue : INotifyPropertyChanged, IProgressbarValue
    {
        public event PropertyChangedEventHandler PropertyChanged;
        private string _Label;
        private int _Progress;
        private ProgressBarDisplayText _DisplayStyle;

        protected virtual void OnPropertyChanged(string propertyName)
        {
            // Copied to a local so that a handler removed by another thread between the check and
            // the call can't turn it null.
            var handler = this.PropertyChanged;
            if (handler != null)
            {
                handler(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public string Label
        {
            get
            {
                return this._Label;
            }
            set
            {
                if (value != this._Label)
                {
                    this._Label = value;
                    this.OnPropertyChanged("Label");
                }
            }
        }

        public int Progress
        {
            get
            {
                return this._Progress;
            }
            set
            {
                if (value != this._Progress)
                {
                    this._Progress = value;
                    this.OnPropertyChanged("Progress");
                }
            }
        }

        public ProgressBarValue(string label, int progress)
        {
            // Set through the properties, but nothing can have subscribed yet, so the events reach
            // no one.
            this.Label = label;
            this.Progress = progress;
        }

        public ProgressBarDisplayText DisplayStyle
        {
            get
            {
                return this._DisplayStyle;
            }
            set
            {
                if (value != this._DisplayStyle)
                {
                    this._DisplayStyle = value;
                    this.OnPropertyChanged("DisplayStyle");
                }
            }
        }
    }
}
