using System.Collections.Generic;

namespace FenriVia.Controls {
  /// <summary>
  /// Contain values for Select ListBox according to TransitionModes.
  /// </summary>
  public class ComboBoxTransitionModes {
    /// <summary>
    /// Gets the actual value of this item.
    /// </summary>
    /// <value>The item.</value>
    public TransitionModes Item { get; protected set; }

    /// <summary>
    /// Gets the name of this item.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; protected set; }

    /// <summary>
    /// Gets all items of the collection.
    /// </summary>
    /// <value>The items.</value>
    public static List<ComboBoxTransitionModes> Items { get; private set; }

    /// <summary>
    /// Initializes a new instance of the <see cref="ComboBoxTransitionModes"/> class.
    /// </summary>
    /// <param name="item">The item.</param>
    /// <param name="name">The name.</param>
    public ComboBoxTransitionModes(TransitionModes item, string name) {
      // Only derived classes can change an item after construction.
      Item = item;
      Name = name;
    }

    /// <summary>
    /// Initializes the <see cref="ComboBoxTransitionModes"/> class.
    /// </summary>
    static ComboBoxTransitionModes() {
      // Built once, on first use, with one entry for each mode that Transition.BeginAnimation
      // handles. Each Name equals its enum member name, and all consumers share this list
      // instance.
      Items = new List<ComboBoxTransitionModes> {
        new ComboBoxTransitionModes(TransitionModes.SimpleTransition, "SimpleTransition"),
        new ComboBoxTransitionModes(TransitionModes.SlideTransition, "SlideTransition")
      };
    }
  }
}
