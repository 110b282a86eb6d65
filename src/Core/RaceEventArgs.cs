/*
 * Event argument types: one carries an error message, and the other, visible only inside this
 * assembly, carries a race.
 */
using System;
using ElviTec.Core.Data;

namespace ElviTec.Core {
	public class ErrorEventArgs : EventArgs {
		public string Error { get; private set; }

		public ErrorEventArgs(string error) {
			Error = error;
		}
	}

	class RaceEventArgs : EventArgs {
		public Race Race { get; private set; }

		public RaceEventArgs(Race race) {
			Race = race;
		}
	}
}
