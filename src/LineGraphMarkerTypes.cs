namespace FenriVia.Controls {
  /// <summary>
  /// Shapes of the markers drawn at the points of a line graph.
  /// </summary>
  public enum LineGraphMarkerTypes {
    /// <summary>
    /// An ellipse.
    /// </summary>
    Ellipse,
    /// <summary>
    /// A rectangle.
    /// </summary>
    Rectangle,
    /// <summary>
    /// A triangle.
    /// </summary>
    Triangle,
    /// <summary>
    /// An X.
    /// </summary>
    X,
    /// <summary>
    /// A cross.
    /// </summary>
    Cross
  }
}
