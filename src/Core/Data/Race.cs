/*
 * A race with its runners; the constructor leaves Distance at 0 until it is set.
 */
using System.Collections.Generic;

namespace ElviTec.Core.Data {
	public class Race {
		public string Name { get; set; }
		public List<Participant> Participants { get; set; }
		public double Distance { get; set; }

		public Race() {
			Name = string.Empty;
			Participants = new List<Participant>();
		}
	}
}
