/*
 * Row types for the result grid. DataObject holds four display strings per row. DataObjectNotified
 * holds the same four values but raises PropertyChanged on every set, so a bound view can refresh.
 */
using System;
using System.ComponentModel;

namespace TestApp
{
    //normal objects to show in DataGrid 
    public class DataObject
    {
        /// <summary>
        /// Holds either a 1-based process number or a summary label such as Total or Average.
        /// </summary>
        public string Process { get; set; }
        /// <summary>
        /// Values arrive as already formatted text, so the grid does no number formatting.
        /// </summary>
        public string TAT { get; set; }
        public string WT { get; set; }
        public string RT { get; set; }
    }
    //private object needs implemented INotifyPropertyChanged interface
    sealed class DataObjectNotified : INotifyPropertyChanged
    {
        private string myProcess;
        public string Process
        {
            get { return myProcess; }
            // Stores the value first and then notifies, so a handler reading the property sees the
            // new value; this runs even when the value is unchanged, and all four setters follow
            // the same order.
            set
            {
                myProcess = value;
                //NotifyPropertyChanged call by Value change
                NotifyPropertyChanged("Process");
            }
        }
        private string tat;
        public string TAT
        {
            get { return tat; }
            set
            {
                tat = value;
                NotifyPropertyChanged("TAT");
            }
        }
        private string wt;
        public string WT
        {
            get { return wt; }
            set
            {
                wt = value;
                NotifyPropertyChanged("WT");
            }
        }
        private string rt;
        public string RT
        {
            get { return rt; }
            set
            {
                rt = value;
                NotifyPropertyChanged("RT");
            }
        }
        //when an instance of this class is about the change is value
        private void NotifyPropertyChanged(String property)
        {
            // With no subscribers the event is null and the change is not announced.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(property));
            }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }
}
