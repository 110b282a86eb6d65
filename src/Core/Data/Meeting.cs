/*
 * A meeting groups its races, and its Track, not each start's, is copied into every participant
 * rating.
 */
using System.Collections.Generic;

namespace ElviTec.Core.Data {
	public class Meeting {
		public string Name { get; set; }
		public List<Race> Races { get; set; }
		public string Track { get; set; }

		public Meeting() {
			Name = string.Empty;
			Races = new List<Race>();
			Track = string.Empty;
		}
	}
}
