/*
 * Wraps a list of character verification entries; Remove deletes the first matching entry from the
 * current list and does nothing when none matches.
 */
using System.Collections.Generic;
namespace PDFShared.Classes
{
    namespace _Data
    {
			
		public class CharacterVerifications
		{

			private List<CharacterVerification> _Items = [];

			public CharacterVerifications()
			{
			}

			public List<CharacterVerification> Items
			{
				get { return this._Items; }
				set { this._Items = value; }
			}

			public void Remove(CharacterVerification characterVerification)
			{
				this.Items.Remove(characterVerification);
			}
		}
	}
}
