/*
 * Holds one chapter's start and end positions, start and end seconds, cut flag, id, name,
 * thumbnail frame number and edited flag as a bindable model. Only StartPosition, EndPosition and
 * CutState raise PropertyChanged when set. The other properties change without notice, so views
 * bound to them will not refresh when they change.
 */
using System;
using System.ComponentModel;

namespace Bravenia.Model
{
    public class Chapter : INotifyPropertyChanged
    {
        private long startPosition;
        private long endPosition;
        private bool cutState;
        private long startSec;
        private long endSec;
        private int m_id = 0;
        private String m_chapterName;
        private long m_thumbnailFrameNum;
        private bool m_isEdited = false;
        #region INotifyPropertyChanged Members

        public virtual event PropertyChangedEventHandler PropertyChanged;

        protected void NotifyPropertyChanged(PropertyChangedEventArgs e)
        {
            // Copying the event into a local before the null check means a handler removed on
            // another thread between the check and the call cannot cause a null invocation.
            PropertyChangedEventHandler handler = PropertyChanged;
            if (handler != null) handler(this, e);
        }

        #endregion

        public long StartPosition
        {
            get { return startPosition; }
            set
            {
                startPosition = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("StartPosition"));
            }
        }

        public long EndPosition
        {
            get { return endPosition; }
            set
            {
                endPosition = value;
                NotifyPropertyChanged(new PropertyChangedEventArgs("EndPosition"));
            }
        }

        /// <summary>
        /// Setting StartSec or EndSec raises no notification, unlike the position properties, and
        /// nothing in this class keeps the seconds in step with StartPosition and EndPosition.
        /// </summary>
        public long StartSec
        {
            get { return startSec; }
            set
            {
                startSec = value;
            }
        }

        public long EndSec
        {
            get { return endSec; }
            set
            {
                endSec = value;
            }
        }

        public bool CutState
        {
            get { return cutState; }
            set
            {
                cutState = value;
                // The event fires on every set, even when the flag already holds the assigned
                // value.
                NotifyPropertyChanged(new PropertyChangedEventArgs("CutState"));
            }
        }

        public int ID { get { return m_id; } set { m_id = value; } }

        public long ThumbnailFrameNum { get { return m_thumbnailFrameNum; } set { m_thumbnailFrameNum = value; } }

        public String Name { get { return m_chapterName; } set { m_chapterName = value; } }

        public bool IsEdited { get { return m_isEdited; } set { m_isEdited = value; } }

    }
}
