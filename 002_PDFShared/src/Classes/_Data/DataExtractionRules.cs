/*
 * Keeps an ordered list of extraction rules and hands out ids for them. GetNewId first raises the
 * stored MaxId to the largest id in the list and then increments it, so Add and Duplicate give
 * each new rule an id above every id now in the list and above every id handed out before. The
 * position of a rule in Items is its order, which Duplicate, MoveUp and MoveDown change.
 * UpdateRuleInfos and GetDistinctRuleInfos turn rules into RuleInfo id and name pairs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PDFShared.Classes;

namespace PDFShared.Classes._Data
{
    public class DataExtractionRules
    {
        #region dataObjects

        /// <summary>
        /// Only ever grows, so ids of removed rules are not handed out again.
        /// </summary>
        private int _maxId;
        private List<DataExtractionRule> _items = new List<DataExtractionRule>();

        #endregion dataObjects

        #region constructors

        public DataExtractionRules()
        {
        }

        #endregion constructors

        #region properties

        public List<DataExtractionRule> Items
        {
            get { return _items; }
            set { _items = value; }
        }

        /// <summary>
        /// The attribute lets Json.NET set the private setter, so the value survives saving and
        /// loading.
        /// </summary>
        [Newtonsoft.Json.JsonProperty()]
        public int MaxId
        { get { return _maxId; } private set { _maxId = value; } }

        #endregion properties

        #region methods

        public int GetNewId()
        {
            if (Items.Any())
            {
                // Example: ids 3 and 7 with MaxId 5 raise MaxId to 7, and the method returns 8; an
                // empty list with MaxId 0 returns 1.
                int maxId = Items.Max(item => item.General.Id);
                if (MaxId < maxId)
                    MaxId = maxId;
            }
            return ++MaxId;
        }

        public void Add(DataExtractionRule rule)
        {
            rule.General.Id = GetNewId();
            Items.Add(rule);
        }

        public DataExtractionRule Duplicate(DataExtractionRule rule)
        {
            int index = Items.IndexOf(rule);
            DataExtractionRule ruleCopy = Serializer.GetObjectCopy(rule);
            ruleCopy.General.Id = GetNewId();
            // The copy goes right after the original, e.g. an original at index 2 puts the copy at
            // index 3.
            Items.Insert(++index, ruleCopy);
            return ruleCopy;
        }

        public void MoveUp(DataExtractionRule rule)
        {
            int index = Items.IndexOf(rule);
            Items.RemoveAt(index);
            // A rule at index 3 is taken out and put back at index 2, so it swaps places with the
            // rule before it.
            Items.Insert(--index, rule);
        }

        public void MoveDown(DataExtractionRule rule)
        {
            int index = Items.IndexOf(rule);
            Items.RemoveAt(index);
            // After the removal the list is one shorter, so inserting at index 4 puts a rule from
            // index 3 after the rule that followed it.
            Items.Insert(++index, rule);
        }

        public void Remove(DataExtractionRule rule)
        {
            Items.Remove(rule);
        }

        public void UpdateRuleInfos(List<RuleInfo> checkedRuleInfos)
        {
            foreach (RuleInfo ruleInfo in checkedRuleInfos)
            {
                // Matching by id comes first and only refreshes the name; an info with no match by
                // id or by name is left unchanged.
                var rule = Items.FirstOrDefault(item => item.General.Id == ruleInfo.ID);
                if (rule != null)
                    ruleInfo.Name = rule.General.Name;
                else
                {
                    // If several rules share the name, the first one in list order supplies the
                    // id.
                    rule = Items.FirstOrDefault(item => item.General.Name == ruleInfo.Name);
                    if (rule != null)
                    {
                        ruleInfo.ID = rule.General.Id;
                        ruleInfo.Name = rule.General.Name;
                    }
                }
            }
        }

        public List<RuleInfo> GetDistinctRuleInfos()
        {
            // Gives one entry per name, taken from the first rule in list order with that name,
            // sorted by name; rules "B" (id 1), "A" (id 2) and "B" (id 3) yield A/2 and B/1.
            return Items.GroupBy(item => item.General.Name).Select(group => group.First()).
                OrderBy(item => item.General.Name).Select(item => new RuleInfo { ID = item.General.Id, Name = item.General.Name }).ToList();
        }

        #endregion methods
    }
}
