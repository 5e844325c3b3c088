namespace ALRINO.Scheduler {
	/// <summary>
	/// Used to pass arguments for the ValidateLabelEdit event
	/// </summary>
	public class ValidateLabelEditEventArgs : System.ComponentModel.CancelEventArgs {

		private string label;

		/// <summary>
		/// Creates an instance of the ValidateLabelEditEventArgs object
		/// </summary>
		/// <param name="label">The string label of a tree node</param>
		public ValidateLabelEditEventArgs(string label) {
			this.label = label;
			// CancelEventArgs already starts false; setting it here makes the starting state
			// explicit: the edit is accepted unless a handler sets Cancel.
			this.Cancel = false;
		}

		/// <summary>
		/// Gets/Sets the label of a tree node
		/// </summary>
		public string Label {
			get {
				return label;
			}
			set {
				// Handlers may replace the proposed label; no check is made, so null or empty
				// values are stored as given.
				label = value;
			}
		}
	}
}
