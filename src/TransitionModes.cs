namespace FenriVia.Controls {
  /// <summary>
  /// How a Transition moves from one view to the next.
  /// </summary>
  public enum TransitionModes {
    /// <summary>
    /// Shows the incoming view and hides the outgoing one at once.
    /// </summary>
    SimpleTransition,
    /// <summary>
    /// Slides the incoming view in and the outgoing view out, along Direction.
    /// </summary>
    SlideTransition
  }
}
