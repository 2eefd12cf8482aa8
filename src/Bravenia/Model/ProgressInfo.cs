/*
 * Observer attached through IResourceEditor.AttachProgressObj that receives a handled-file count.
 */
namespace Bravenia.Model
{
    public interface ProgressInfo
    {
        void HandledFileNum(int number);
    }
}
