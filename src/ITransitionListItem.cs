using System;

namespace FenriVia.Controls {
  /// <summary>
  /// An item that a Transition takes as Source: the view to show and the name it is cached by.
  /// </summary>
  public interface ITransitionListItem {
    /// <summary>
    /// Gets the name the view is cached by.
    /// </summary>
    /// <value>The name.</value>
    string Name { get; }

    /// <summary>
    /// Gets the type of the view, created through its constructor that takes no arguments.
    /// </summary>
    /// <value>The type.</value>
    Type Type { get; }
  }
}
