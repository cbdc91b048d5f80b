/*
 * Inspects an ordered task list around active Delete tasks: how many active tasks follow one,
 * whether an active Move comes before it, and the first Delete index that still has active tasks
 * after it, or -1. Each check first goes through IsDeleteTask, which returns false for a null
 * list, an index out of range, a null or inactive entry, or a non-Delete task.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace PDFShared.Classes
{
    public static class TaskOrderHints
    {
        public static int GetActiveTasksAfterDelete(IList<TaskSettings> tasks, int index)
        {
            if (!IsDeleteTask(tasks, index))
            {
                return 0;
            }

            // Example: for [active Delete, null, active Print, inactive Move] at index 0, the
            // result is 1.
            return tasks.Skip(index + 1).Count(x => x != null && x.Active);
        }

        public static bool GetDeleteFollowsMove(IList<TaskSettings> tasks, int index)
        {
            if (!IsDeleteTask(tasks, index))
            {
                return false;
            }

            return tasks.Take(index).Any(x => x != null && x.Active && x.GetTaskType() == TaskSettings.Types.Move);
        }

        public static int FindDeleteBeforeActiveTasks(IList<TaskSettings> tasks)
        {
            var count = tasks == null ? 0 : tasks.Count;
            for (var i = 0; i < count; i++)
            {
                if (GetActiveTasksAfterDelete(tasks, i) > 0)
                {
                    return i;
                }
            }

            return -1;
        }

        private static bool IsDeleteTask(IList<TaskSettings> tasks, int index)
        {
            return tasks != null
                   && index >= 0
                   && index < tasks.Count
                   && tasks[index] != null
                   && tasks[index].Active
                   && tasks[index].GetTaskType() == TaskSettings.Types.Delete;
        }
    }
}
