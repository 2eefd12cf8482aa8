/*
 * Callback interface registered through SetFileAddInfoIf to receive completion, disc-change and
 * add-error notifications.
 */
using System.Collections.ObjectModel;

namespace Bravenia.Model
{
    public interface MediaFileAddInfo
    {
        void FinishedAddingFile();

        void DiscTypeChangeOpeInfo(DiscChangeError error);

        void SourceAddErrorInfo(Collection<ErrorInfo> info);

        void FinishedUpdateCutInfo();
    }
}
