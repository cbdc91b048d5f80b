/*
 * Describes one check that compares an internal rule with an external rule, using either an equals
 * or a contains comparison. ValidationRuleInfo identifies a rule by id and name together with a
 * secondary profile's id. Static helpers list rules once per name and give the operator's display
 * text.
 */
using PDFShared.Classes._Data;

namespace PDFShared.Classes
{
    public class FileGroupValidation
    {

        private ComparisonOperators _comparisonOperator;
        private ValidationRuleInfo _internalRuleInfo = new ValidationRuleInfo();
        private ValidationRuleInfo _externalRuleInfo = new ValidationRuleInfo();

        public FileGroupValidation()
        {
        }

        public ValidationRuleInfo InternalRuleInfo { get => _internalRuleInfo; set => _internalRuleInfo = value; }
        public ComparisonOperators ComparisonOperator { get => _comparisonOperator; set => _comparisonOperator = value; }
        public ValidationRuleInfo ExternalRuleInfo { get => _externalRuleInfo; set => _externalRuleInfo = value; }

        /// <summary>
        /// Groups rules by name and keeps the General part of the first rule for each name. Two
        /// rules named "Total" yield one entry, in order of first occurrence.
        /// </summary>
        public static List<DataExtractionRuleGeneral> GetDistinctRules(DataExtractionRules dataExtractionRules)
        {
            return dataExtractionRules.Items.GroupBy(x => x.General.Name).Select(x => x.First().General).ToList();
        }

        public static string GetComparisonOperatorDescription(ComparisonOperators comparisonOperator)
        {
            switch (comparisonOperator)
            {
                case ComparisonOperators.Equals:
                    {
                        return SharedGlobalStrings.Entspricht_klein;
                    }
                case ComparisonOperators.Contains:
                    {
                        return SharedGlobalStrings.Enthält_klein;
                    }
            }

            // Any other operator value returns an empty string.
            return String.Empty;
        }

        public class ValidationRuleInfo : IEquatable<ValidationRuleInfo>
        {
            private int _id = -1;
            private string _name = String.Empty;
            private Guid _secondaryProfileId = Guid.Empty;

            public ValidationRuleInfo()
            {
            }

            public ValidationRuleInfo(Profile profile, DataExtractionRuleGeneral r)
            {
                Id = r.Id;
                Name = r.Name;
                // The Guid comes from the profile's SecondaryId, not from the rule.
                SecondaryProfileId = profile.General.SecondaryId;
            }

            public int Id { get => _id; set => _id = value; }
            public string Name { get => _name; set => _name = value; }
            public Guid SecondaryProfileId { get => _secondaryProfileId; set => _secondaryProfileId = value; }

            /// <summary>
            /// Equal when the secondary profile ids match and either the Id or the Name matches.
            /// For example, Id 3 named "Total" equals Id 5 named "Total". other must not be null.
            /// </summary>
            public bool Equals(ValidationRuleInfo other)
            {
                return SecondaryProfileId == other.SecondaryProfileId &&
                       (other.Id == this.Id || other.Name == this.Name);
            }
        }

        public enum ComparisonOperators
        {
            Equals,
            Contains
        }
    }
}
