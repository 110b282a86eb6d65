namespace ElviTec.Core {
	/// <summary>
	/// Progress report with a state, a message and a completion percentage; starts idle at zero.
	/// </summary>
	public class ScrapperState {
		public ScrapperStateType State { get; set; }
		public string Message { get; set; }
		public double PercentCompleted { get; set; }

		public ScrapperState() {
			State = ScrapperStateType.Idle;
			Message = string.Empty;
			PercentCompleted = 0;
		}
	}
}
