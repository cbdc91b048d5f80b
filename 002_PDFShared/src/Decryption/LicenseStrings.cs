// Part of the licence library the program calls (its maker's, not in the tree), written from its
// callers. Its product ids, blocked key prefixes and password are not in the tree: each value is its
// own name, as for the program's other named strings.
namespace Lib_Globals
{
    public static class LicenseStrings
    {
        public const string PidDemo30Days = nameof(PidDemo30Days);
        public const string PidUsers1Years1 = nameof(PidUsers1Years1);
        public const string PidUsers1Years3 = nameof(PidUsers1Years3);
        public const string PidUsers1Lifetime = nameof(PidUsers1Lifetime);
        public const string PidUsers5Years1 = nameof(PidUsers5Years1);
        public const string PidUsers5Years3 = nameof(PidUsers5Years3);
        public const string PidUsers5Lifetime = nameof(PidUsers5Lifetime);
        public const string PidUsers10Years1 = nameof(PidUsers10Years1);
        public const string PidUsers10Years3 = nameof(PidUsers10Years3);
        public const string PidUsers10Lifetime = nameof(PidUsers10Lifetime);
        public const string PidUsers25Years1 = nameof(PidUsers25Years1);
        public const string PidUsers25Years3 = nameof(PidUsers25Years3);
        public const string PidUsers25Lifetime = nameof(PidUsers25Lifetime);
        public const string PidUsers100Years1 = nameof(PidUsers100Years1);
        public const string PidUsers100Years3 = nameof(PidUsers100Years3);
        public const string PidUsers100Lifetime = nameof(PidUsers100Lifetime);
        public const string PidSiteYears1 = nameof(PidSiteYears1);
        public const string PidSiteYears3 = nameof(PidSiteYears3);
        public const string PidSiteLifetime = nameof(PidSiteLifetime);
        public const string PidEnterpriseYears1 = nameof(PidEnterpriseYears1);
        public const string PidEnterpriseYears3 = nameof(PidEnterpriseYears3);
        public const string PidEnterpriseLifetime = nameof(PidEnterpriseLifetime);
        public const string PidUsersCYears1 = nameof(PidUsersCYears1);
        public const string PidUsersCYears3 = nameof(PidUsersCYears3);
        public const string PidUsersCLifetime = nameof(PidUsersCLifetime);
        public const string BlockedKeyPassword = nameof(BlockedKeyPassword);
        public const string BlockedKeyPrefix01 = nameof(BlockedKeyPrefix01);
        public const string BlockedKeyPrefix02 = nameof(BlockedKeyPrefix02);
        public const string BlockedKeyPrefix03 = nameof(BlockedKeyPrefix03);
        public const string BlockedKeyPrefix04 = nameof(BlockedKeyPrefix04);
        public const string BlockedKeyPrefix05 = nameof(BlockedKeyPrefix05);
        public const string BlockedKeyPrefix06 = nameof(BlockedKeyPrefix06);
        public const string BlockedKeyPrefix07 = nameof(BlockedKeyPrefix07);
        public const string BlockedKeyPrefix08 = nameof(BlockedKeyPrefix08);
        public const string BlockedKeyPrefix09 = nameof(BlockedKeyPrefix09);
        public const string BlockedKeyPrefix10 = nameof(BlockedKeyPrefix10);
        public const string BlockedKeyPrefix11 = nameof(BlockedKeyPrefix11);
        public const string BlockedKeyPrefix12 = nameof(BlockedKeyPrefix12);
        public const string BlockedKeyPrefix13 = nameof(BlockedKeyPrefix13);
        public const string BlockedKeyPrefix14 = nameof(BlockedKeyPrefix14);
        public const string BlockedKeyPrefix15 = nameof(BlockedKeyPrefix15);
        public const string BlockedKeyPrefix16 = nameof(BlockedKeyPrefix16);
        public const string BlockedKeyPrefix17 = nameof(BlockedKeyPrefix17);
        public const string BlockedKeyPrefix18 = nameof(BlockedKeyPrefix18);
        public const string BlockedKeyPrefix19 = nameof(BlockedKeyPrefix19);
        public const string BlockedKeyPrefix20 = nameof(BlockedKeyPrefix20);
        public const string BlockedKeyPrefix21 = nameof(BlockedKeyPrefix21);
        public const string BlockedKeyPrefix22 = nameof(BlockedKeyPrefix22);
        public const string BlockedKeyPrefix23 = nameof(BlockedKeyPrefix23);
        public const string BlockedKeyPrefix24 = nameof(BlockedKeyPrefix24);
        public const string BlockedKeyPrefix25 = nameof(BlockedKeyPrefix25);
        public const string BlockedKeyPrefix26 = nameof(BlockedKeyPrefix26);
        public const string BlockedKeyPrefix27 = nameof(BlockedKeyPrefix27);
        public const string BlockedKeyPrefix28 = nameof(BlockedKeyPrefix28);
        public const string BlockedKeyPrefix29 = nameof(BlockedKeyPrefix29);
        public const string BlockedKeyPrefix30 = nameof(BlockedKeyPrefix30);
        public const string BlockedKeyPrefix31 = nameof(BlockedKeyPrefix31);
    }
}
