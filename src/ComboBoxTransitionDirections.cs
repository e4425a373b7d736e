using System.Collections.Generic;

namespace FenriVia.Controls {
  /// <summary>
  /// Contain values for Select RadioButton according to TransitionDirections.
  /// </summary>
  public class ComboBoxTransitionDirections {
    /// <summary>
    /// Gets the actual value of this item.
    /// </summary>
    /// <value>The item.</value>
    public TransitionDirections Item { get; protected set; }

    /// <summary>
    /// Gets the name of this item.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; protected set; }

    /// <summary>
    /// Gets all items of the collection.
    /// </summary>
    /// <value>The items.</value>
    public static List<ComboBoxTransitionDirections> Items { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxTransitionDirections"/> class.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="name">The name.</param>
    public ComboBoxTransitionDirections(TransitionDirections item, string name) {
      // The setters are protected, so only derived classes can alter an item once it is built.
      Item = item;
      Name = name;
    }

    /// <summary>
    /// Initializes the <see cref="ComboBoxTransitionDirections"/> class.
    /// </summary>
    static ComboBoxTransitionDirections() {
      // Built once, on first use of the type, with one entry for each direction Transition slides
      // in. Each Name equals its enum member name, and every consumer gets this same list
      // instance.
      Items = new List<ComboBoxTransitionDirections> {
        new ComboBoxTransitionDirections(TransitionDirections.ToLeft, "ToLeft"),
        new ComboBoxTransitionDirections(TransitionDirections.ToTop, "ToTop"),
        new ComboBoxTransitionDirections(TransitionDirections.ToRight, "ToRight"),
        new ComboBoxTransitionDirections(TransitionDirections.ToBottom, "ToBottom")
      };
    }
  }
}
