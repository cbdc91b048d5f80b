/*
 * Gathers the directories that split output was written to and then runs the configured program
 * once for each distinct directory. AddPath stores a path as it is when it is an existing
 * directory, and otherwise stores its parent directory. The HashSet removes duplicates.
 * SubsequentlyRunExecutionManager sorts the set and passes each directory to ExecuteRunProgram as
 * a non-file destination. It then attaches the resulting task data to the profile's processed
 * item.
 */
using PDFShared.Classes._Service;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace PDFShared.Classes
{
    public class ExecutionManagerForSplitting
    {
        private Profile mProfile;
        private ExecutionManager mExecutionManager;
        private HashSet<string> mPaths = new HashSet<string>();

        public ExecutionManagerForSplitting(Profile profile, ExecutionManager executionManager)
        {
            mProfile = profile;
            mExecutionManager = executionManager;
        }

        public void AddPath(string path)
        {
            if(Directory.Exists(path))
            {
                mPaths.Add(path);
            }
            else
            {
                mPaths.Add(Path.GetDirectoryName(path));
            }
        }

        public void SubsequentlyRunExecutionManager(ProcessData processData, TaskObjects taskObjects)
        {
            // With RunOnlyOnce set, no per-directory launch happens here at all.
            if(mExecutionManager.RunOnlyOnce)
            {
                return;
            }

            foreach(var path in mPaths.OrderBy(p => p))
            {
                // DestinationIsFile false makes the directory fill both <PathIncludingFilename>
                // and <ParentDirectory>, and <Filename> receives its last segment.
                var data = new TaskDataFurtherProcess
                {
                    Destination = path,
                    DestinationIsFile = false,
                };

                mExecutionManager.ExecuteRunProgram(data, taskObjects.ExtractionResults, processData.PDFInfo, processData.ProcessedDate);
                processData.GetExistingOrNewProcessedItem(mProfile).AddTaskData(data);
            }
        }
    }
}
