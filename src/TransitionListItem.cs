using System;

namespace FenriVia.Controls {
  /// <summary>
  /// General implementation of ITransitionListItem.
  /// Contain informations for set next View.
  /// </summary>
  public class TransitionListItem : ITransitionListItem {
    /// <summary>
    /// Initializes a new instance of the <see cref="TransitionListItem"/> class.
    /// </summary>
    public TransitionListItem() {
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="TransitionListItem"/> class.
    /// </summary>
    /// <param name="name">The name.</param>
    /// <param name="type">The type.</param>
    public TransitionListItem(string name, Type type) {
      // Transition caches views by Name, so items sharing a Name share one view, and Name must not
      // be null. Type needs a constructor that takes no arguments.
      this.Name = name;
      this.Type = type;
    }

    /// <summary>
    /// Gets or sets the name.
    /// </summary>
    /// <value>The name.</value>
    public string Name { get; set; }

    /// <summary>
    /// Gets or sets the type.
    /// </summary>
    /// <value>The type.</value>
    public Type Type { get; set; }
  }
}
