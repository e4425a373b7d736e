namespace FenriVia.Controls {
  /// <summary>
  /// Which display of a Transition is on screen.
  /// </summary>
  public enum TransitionStates {
    /// <summary>
    /// DisplayA is shown.
    /// </summary>
    A,
    /// <summary>
    /// DisplayB is shown.
    /// </summary>
    B
  }
}
