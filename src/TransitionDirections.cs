namespace FenriVia.Controls {
  /// <summary>
  /// Which way the views move in a SlideTransition.
  /// </summary>
  public enum TransitionDirections {
    /// <summary>
    /// The incoming view enters from the right and moves to the left.
    /// </summary>
    ToLeft,
    /// <summary>
    /// The incoming view enters from below and moves up.
    /// </summary>
    ToTop,
    /// <summary>
    /// The incoming view enters from the left and moves to the right.
    /// </summary>
    ToRight,
    /// <summary>
    /// The incoming view enters from above and moves down.
    /// </summary>
    ToBottom
  }
}
