/*
 * Licensing checks that cap unpurchased installs at MaxProfiles profiles.
 */
using Decryption.Version4;

namespace PDFShared.Classes
{
    public static class DemoProfileLimit
    {
        public const int MaxProfiles = 2;

        public static bool IsPurchased(bool valid, PIDType? licenseType)
        {
            return valid && licenseType != PIDType.Free;
        }

        public static bool CanAddProfiles(bool purchased, int currentCount, int added = 1)
        {
            // Example: unpurchased with 1 profile, adding 1 gives 2, allowed; adding 2 gives 3,
            // refused.
            return purchased || added <= 0 || currentCount + added <= MaxProfiles;
        }
    }
}
