/*
 * Pairs a playlist name with a bitmap icon as a bindable model, raising PropertyChanged with the
 * property's name whenever either value is set, so bound views refresh.
 */
using System;
using System.Windows;
using System.Windows.Media.Imaging;
using System.ComponentModel;

namespace Bravenia.Model
{
    public class PlaylistIcon : INotifyPropertyChanged
    {
        #region INotifyPropertyChanged Members

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            // Reading the handler into a local first keeps the null check and the call on the same
            // delegate even if the subscribers change in between.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        String m_playlistName;
        BitmapSource m_icon;

        public PlaylistIcon()
        {
        }

        public String PlaylistName
        {
            get { return m_playlistName; }
            set
            {
                m_playlistName = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("PlaylistName"));
            }
        }

        public BitmapSource Icon
        {
            get { return m_icon; }
            set
            {
                // Notification fires on every set, even when the same bitmap is assigned again.
                m_icon = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("Icon"));
            }
        }
    }
}
