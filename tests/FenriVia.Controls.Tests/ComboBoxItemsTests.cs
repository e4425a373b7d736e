using System;
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace FenriVia.Controls.Tests {
  /// <summary>
  /// Checks the item lists that drop-downs bind to.
  /// </summary>
  public class ComboBoxItemsTests {
    /// <summary>
    /// Each list holds every member of its enum once, in declaration order, named after the member.
    /// </summary>
    [Fact]
    public void EachListHoldsEveryEnumMemberOnceInOrderByName() {
      AssertHoldsEveryMember(ComboBoxTransitionModes.Items.Select(i => i.Item), ComboBoxTransitionModes.Items.Select(i => i.Name));
      AssertHoldsEveryMember(ComboBoxTransitionDirections.Items.Select(i => i.Item), ComboBoxTransitionDirections.Items.Select(i => i.Name));
      AssertHoldsEveryMember(ComboBoxLineGraphMarkerTypes.Items.Select(i => i.Item), ComboBoxLineGraphMarkerTypes.Items.Select(i => i.Name));
    }

    private static void AssertHoldsEveryMember<TEnum>(IEnumerable<TEnum> items, IEnumerable<string> names) {
      var members = Enum.GetNames(typeof(TEnum));
      Assert.Equal(members, items.Select(i => i.ToString()));
      Assert.Equal(members, names);
    }
  }
}
