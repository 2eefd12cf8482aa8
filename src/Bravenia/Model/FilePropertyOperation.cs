/*
 * Pairs a FailedType with an untyped ArrayList of files, both left unset.
 */
using System.Collections;

namespace Bravenia.Model
{
    public class FilePropertyOperation
    {
        public FailedType type;
        public ArrayList fileCollection;

        public FilePropertyOperation()
        {
        }
    }
}
