/*
 * Holds one result entry: an occurrence count plus a Location and LocationType that are fixed at
 * construction. It also has settable flags and a message. Each new item starts selected and
 * removable, with an empty error message, and only the count, the flags and the message can change
 * later.
 */
using Weltador.Application.Br.Core.UiHelpers;

namespace Weltador.Application.Br.Core.DesignModel
{
	public class ResultItem
	{
		private int occurence;
		private Location location;
		private LocationType locationType;
		private bool isSelected = true;
		private string errorMessage = string.Empty;
		private bool isRemovable = true;
		public int Occurence {
			get { return occurence; }
			set { occurence = value; }
		}

		public Location Location {
			get { return location; }
		}

		public LocationType LocationType {
			get { return locationType; }
		}

		public bool IsSelected {
			get { return isSelected; }
			set { isSelected = value; }
		}

		public bool IsRemovable {
			get { return isRemovable; }
			set { isRemovable = value; }
		}

		public string ErrorMessage {
			get { return errorMessage; }
			set { errorMessage = value; }
		}

		public ResultItem(int occurence, Location location, LocationType locationType)
		{
			this.occurence = occurence;
			this.location = location;
			this.locationType = locationType;
		}
	}
}
