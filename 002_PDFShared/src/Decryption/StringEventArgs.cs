// Part of the licence library the program calls (its maker's, not in the tree), written from its callers.
using System;

namespace Lib_Utils
{
    public class StringEventArgs : EventArgs
    {
        public StringEventArgs(string key)
        {
            Key = key;
        }

        public string Key { get; }
    }
}
