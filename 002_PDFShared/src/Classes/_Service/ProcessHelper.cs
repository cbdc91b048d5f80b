using System.Diagnostics;
using System.Runtime.CompilerServices;

namespace PDFShared.Classes._Service
{
    /// <summary>
    /// Helpers of the processing steps: the name of the running method for error logs, and the
    /// step after a task wrote its output.
    /// </summary>
    public static class ProcessHelper
    {
        /// <summary>
        /// "Class.Method" of the caller (stackDepth 0) or of a method further up the stack.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public static string GetThisMethodsName(int stackDepth)
        {
            var method = new StackFrame(stackDepth + 1, false).GetMethod();
            if (method == null)
                return string.Empty;

            return method.DeclaringType == null ? method.Name : method.DeclaringType.Name + "." + method.Name;
        }

        /// <summary>
        /// Makes a file a task wrote smaller where its profile asks for it. Profiles of this version
        /// hold no such setting (the Compress task does it), so the file is left as written.
        /// </summary>
        public static void OptimizeFileSizeIfRequiredAndPossible(string path, Profile profile)
        {
        }
    }
}
