using System.ComponentModel;
using System.Data.Linq.Mapping;
using System.Windows;

namespace ShakeToLottery
{
    /// <summary>
    /// Mapped to one table. The changing and changed events let LINQ to SQL track edits per
    /// property.
    /// </summary>
    [Table]
    public class LottoItem : INotifyPropertyChanged, INotifyPropertyChanging
    {
        // Define ID: private field, public property and database column.
        private int _id;
        /// <summary>
        /// The database assigns ID on insert, and AutoSync copies it back after SubmitChanges, so
        /// new items leave it unset.
        /// </summary>
        [Column(IsPrimaryKey = true, IsDbGenerated = true, DbType = "INT NOT NULL Identity", CanBeNull = false, AutoSync = AutoSync.OnInsert)]
        public int ID
        {
            get { return _id; }
            set
            {
                // Changing is raised before the write and Changed after it. Setting an equal value
                // raises neither, so it marks nothing as modified.
                if (_id != value)
                {
                    NotifyPropertyChanging("ID");
                    _id = value;
                    NotifyPropertyChanged("ID");
                }
            }
        }

        // Define Num: private field, public property and database column.
        private string _num;
        /// <summary>
        /// Holds the whole formatted draw as one string, built by the game page that saved it.
        /// </summary>
        [Column]
        public string Num
        {
            get { return _num; }
            set
            {
                if (_num != value)
                {
                    NotifyPropertyChanging("Num");
                    _num = value;
                    NotifyPropertyChanged("Num");
                }
            }
        }

        // Define Time: private field, public property and database column.
        private System.DateTime _time;
        /// <summary>
        /// Callers store local time from DateTime.Now.
        /// </summary>
        [Column]
        public System.DateTime Time
        {
            get { return _time; }
            set
            {
                if (_time != value)
                {
                    NotifyPropertyChanging("Time");
                    _time = value;
                    NotifyPropertyChanged("Time");
                }
            }
        }

        // Define Type: private field, public property and database column.
        private string _type;
        /// <summary>
        /// Tags which game page wrote the row, for example "A" or "D".
        /// </summary>
        [Column]
        public string Type
        {
            get { return _type; }
            set
            {
                if (_type != value)
                {
                    NotifyPropertyChanging("Type");
                    _type = value;
                    NotifyPropertyChanged("Type");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;
        // Used to notify Silverlight that a property has changed.
        private void NotifyPropertyChanged(string propertyName)
        {
            // Events are raised only when something has subscribed.
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
        public event PropertyChangingEventHandler PropertyChanging;

        // Used to notify Silverlight that a property is about to change
        private void NotifyPropertyChanging(string propertyName)
        {
            if (PropertyChanging != null)
            {
                PropertyChanging(this, new PropertyChangingEventArgs(propertyName));
            }
        }
    }
}
