/*
 * Keeps an ordered list of filter items that a processed item must all pass. Add, indexed Update
 * and Remove each ask the shared background monitor for a refresh after a short delay, while the
 * parameterless Update asks for one with zero delay.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes;

namespace ZalvoNix.Classes
{
    public class LogFilter
    {
        /// <summary>
        /// Delay given to the monitor after each single edit.
        /// </summary>
        private static readonly TimeSpan PreviewDelay = TimeSpan.FromMilliseconds(300);
        
        public int Version { get; set; }

        public List<LogFilterItem> List { get; set; }

        public LogFilter()
        {
            Version = 1;
            List = new List<LogFilterItem>();
        }

        public void Add(LogFilterItem item)
        {
            List.Add(item);
            OnChanged();
        }

        /// <summary>
        /// Keeps the first item for each hash value, in order. Unlike the other edits, it does not
        /// request a refresh.
        /// </summary>
        public void RemoveDuplicates()
        {
            List<LogFilterItem> newList = new List<LogFilterItem>();
            foreach (LogFilterItem item in List)
            {
                if (newList.Any(x => x.GetHashValue() == item.GetHashValue()))
                {
                    continue;
                }

                newList.Add(item);
            }

            List = newList;
        }

        public void Update(int index, LogFilterItem item)
        {
            List[index] = item;
            OnChanged();
        }

        public void Remove(int index)
        {
            List.RemoveAt(index);
            OnChanged();
        }

        private void OnChanged()
        {
            BackgroundMonitor.Instance.DeferRefresh(PreviewDelay);
        }
        
        public void Update()
        {
            // default(TimeSpan) is zero.
            BackgroundMonitor.Instance.DeferRefresh(default(TimeSpan));
        }

        public bool GetIsValid(ProcessedItem processedItem)
        {
            // All returns true on an empty list, so an empty filter accepts everything.
            return List.All(x => x.GetIsValid(processedItem));
        }
    }
}
