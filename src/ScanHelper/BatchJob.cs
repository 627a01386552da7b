/*
 * Holds a batch's list of file names, exposed through a getter-only property.
 */
using System.Collections.Generic;

namespace ScanHelper
{
    public class BatchJob
    {
        private List<string> filenames;

        public BatchJob(List<string> filenames)
        {
            // Keeps the caller's list itself, not a copy.
            this.filenames = filenames;
        }
        public List<string> Filenames
        {
            get
            {
                return filenames;
            }
        }
    }
}
