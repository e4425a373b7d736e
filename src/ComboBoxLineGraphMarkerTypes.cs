using System.Collections.Generic;

namespace FenriVia.Controls {
  /// <summary>
  /// Contain values for Select ListBox according to LineGraphMarkerTypes.
  /// </summary>
  public class ComboBoxLineGraphMarkerTypes {
    /// <summary>
    /// Gets the actual value of this item.
    /// </summary>
    /// <value>The item.</value>
    public LineGraphMarkerTypes Item { get; protected set; }

    /// <summary>
    /// Gets the name of this item.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; protected set; }

    /// <summary>
    /// Gets all items of the collection.
    /// </summary>
    /// <value>The items.</value>
    public static List<ComboBoxLineGraphMarkerTypes> Items { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxLineGraphMarkerTypes"/> class.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="name">The name.</param>
    public ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes item, string name) {
      // The setters are protected, so only derived classes can change an item after construction.
      Item = item;
      Name = name;
    }

    /// <summary>
    /// Initializes the <see cref="ComboBoxLineGraphMarkerTypes"/> class.
    /// </summary>
    static ComboBoxLineGraphMarkerTypes() {
      // Built once, on first use of the type. The order here is the drop-down order, and each Name
      // equals its enum member name. All consumers share this one list instance.
      Items = new List<ComboBoxLineGraphMarkerTypes> {
        new ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes.Ellipse, "Ellipse"),
        new ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes.Rectangle, "Rectangle"),
        new ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes.Triangle, "Triangle"),
        new ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes.X, "X"),
        new ComboBoxLineGraphMarkerTypes(LineGraphMarkerTypes.Cross, "Cross")
      };
    }
  }
}
