/*
 * Bundles a profile with a list of files and marks the bundle as primary or secondary. The
 * constructor assigns all three, replacing the default empty profile and list, so null arguments
 * leave those properties null.
 */
using System.Collections.Generic;

namespace PDFShared.Classes
{
    public class SubgroupInfo
    {

        public SubgroupInfo(SubgroupInfo.Ordinalities ordinality, Profile profile, List<string> files)
        {
            Ordinality = ordinality;
            Profile = profile;
            Files = files;
        }

        /// <summary>
        /// Explicit values 0 and 1 fix the numeric meaning of each ordinality.
        /// </summary>
        public enum Ordinalities : int
        {
            Primary = 0,
            Secondary = 1
        }

        public Ordinalities Ordinality
        {
            get => mOrdinality;
            set => mOrdinality = value;
        }
        private Ordinalities mOrdinality;

        public Profile Profile
        {
            get => mProfile;
            set => mProfile = value;
        }
        /// <summary>
        /// This default only survives for code that bypasses the constructor's assignment; the
        /// shown constructor always overwrites it.
        /// </summary>
        private Profile mProfile = new Profile();

        public List<string> Files
        {
            get => mFiles;
            set => mFiles = value;
        }
        private List<string> mFiles = new List<string>();
    }
}
