/*
 * One runner in a race, holding the fields copied into its rating and the earlier starts that
 * RatingCalculator rates in list order.
 */
using System.Collections.Generic;

namespace ElviTec.Core.Data {
	public class Participant {
		public int TabNumber { get; set; }
		public string FormLine { get; set; }
		public string Horse { get; set; }
		public string Jokey { get; set; }
		public List<LastStartInfo> LastStarts { get; set; }

		public string Type { get; set; }

		public Participant() {
			TabNumber = 0;
			FormLine = string.Empty;
			Horse = string.Empty;
			Jokey = string.Empty;
			LastStarts = new List<LastStartInfo>();
			Type = string.Empty;
		}
	}
}
