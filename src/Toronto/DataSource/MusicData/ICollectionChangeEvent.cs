/*
 * Two parameterless notifications, OnClear and OnAdd, that carry no item data.
 */
namespace Toronto.DataSource.MusicData
{
    public interface ICollectionChangeEvent
    {
        void OnClear();

        void OnAdd();
    }
}
