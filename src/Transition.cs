using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;

namespace FenriVia.Controls {
  /// <summary>
  /// Show Switchable Views.
  /// </summary>
  [TemplatePart(Name = PART_Container, Type = typeof(Grid))]
  [TemplatePart(Name = PART_ContentB, Type = typeof(ContentControl))]
  [TemplatePart(Name = PART_ContentA, Type = typeof(ContentControl))]
  [TemplatePart(Name = PART_ContainerB, Type = typeof(Grid))]
  [TemplatePart(Name = PART_ContainerA, Type = typeof(Grid))]
  public class Transition : Control {
    /// <summary>
    /// These names must match named elements in the control template. A missing or mistyped part
    /// leaves its field null.
    /// </summary>
    private const string PART_Container = "PART_Container";
    private const string PART_ContainerA = "PART_ContainerA";
    private const string PART_ContainerB = "PART_ContainerB";
    private const string PART_ContentA = "PART_ContentA";
    private const string PART_ContentB = "PART_ContentB";

    #region Original Contents
    /// <summary>
    /// Null until OnApplyTemplate finds the parts. BeginAnimation treats a null Container as a
    /// template not yet applied.
    /// </summary>
    private Grid container;

    private Grid Container {
      get { return container; }
      set { container = value; }
    }

    private Grid containerA;

    private Grid ContainerA {
      get { return containerA; }
      set { containerA = value; }
    }

    private Grid containerB;

    private Grid ContainerB {
      get { return containerB; }
      set { containerB = value; }
    }

    private ContentControl contentA;

    private ContentControl ContentA {
      get { return contentA; }
      set { contentA = value; }
    }

    private ContentControl contentB;

    private ContentControl ContentB {
      get { return contentB; }
      set { contentB = value; }
    }

    #endregion

    /// <summary>
    /// Set when a State change arrives before the template parts exist, so the animation can be
    /// replayed once they do. There is one flag, so several early changes replay as one animation
    /// for the final State.
    /// </summary>
    private bool isStarted;

    /// <summary>
    /// When overridden in a derived class, is invoked whenever application code or internal processes (such as a rebuilding layout pass) call <see cref="M:System.Windows.Controls.Control.ApplyTemplate"/>. In simplest terms, this means the method is called just before a UI element displays in an application. For more information, see Remarks.
    /// </summary>
    public override void OnApplyTemplate() {
      base.OnApplyTemplate();

      // Extract original objects from control template.
      Container = Template.FindName(PART_Container, this) as Grid;
      ContainerA = Template.FindName(PART_ContainerA, this) as Grid;
      ContainerB = Template.FindName(PART_ContainerB, this) as Grid;
      ContentA = Template.FindName(PART_ContentA, this) as ContentControl;
      ContentB = Template.FindName(PART_ContentB, this) as ContentControl;

      // Activate Animation proccess when Transition is Started before converting control template.
      if (isStarted) {
        // Container is set now, so this call animates instead of deferring again. If the template
        // has no PART_Container, the call sets isStarted again and the next line clears it. No
        // layout has run yet, so ActualWidth and ActualHeight may still be 0 and a slide shows no
        // movement.
        BeginAnimation();
        isStarted = false;
      }
    }

    /// <summary>
    /// Identifies the <see cref="Source"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty SourceProperty =
      DependencyProperty.Register("Source", typeof(object), typeof(Transition),
        new FrameworkPropertyMetadata(null, (sender, e) => {
          // Update the displayed view when Source property changed.
          (sender as Transition).UpdateSource();
        })
      );

    /// <summary>
    /// Identifies the <see cref="State"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty StateProperty =
      DependencyProperty.Register("State", typeof(TransitionStates), typeof(Transition),
        new FrameworkPropertyMetadata(TransitionStates.B, (sender, e) => {
          // Swap State property when State property changed.
          (sender as Transition).Swap();
          
          // Update and start animation when State property changed after swapping.
          (sender as Transition).BeginAnimation();
        })
      );

    /// <summary>
    /// Identifies the <see cref="Mode"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty ModeProperty = DependencyProperty.Register("Mode", typeof(TransitionModes), typeof(Transition), new FrameworkPropertyMetadata(TransitionModes.SlideTransition));

    /// <summary>
    /// Identifies the <see cref="Direction"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty DirectionProperty = DependencyProperty.Register("Direction", typeof(TransitionDirections), typeof(Transition), new FrameworkPropertyMetadata(TransitionDirections.ToLeft));

    /// <summary>
    /// Key of the read-only <see cref="Content"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyPropertyKey ContentPropertyKey = DependencyProperty.RegisterReadOnly("Content", typeof(object), typeof(Transition), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Identifies the <see cref="Content"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty ContentProperty = ContentPropertyKey.DependencyProperty;

    /// <summary>
    /// Key of the read-only <see cref="DisplayA"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyPropertyKey DisplayAPropertyKey = DependencyProperty.RegisterReadOnly("DisplayA", typeof(object), typeof(Transition), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Identifies the <see cref="DisplayA"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty DisplayAProperty = DisplayAPropertyKey.DependencyProperty;

    /// <summary>
    /// Key of the read-only <see cref="DisplayB"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyPropertyKey DisplayBPropertyKey = DependencyProperty.RegisterReadOnly("DisplayB", typeof(object), typeof(Transition), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Identifies the <see cref="DisplayB"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty DisplayBProperty = DisplayBPropertyKey.DependencyProperty;

    /// <summary>
    /// Key of the read-only <see cref="CurrentDataContext"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyPropertyKey CurrentDataContextPropertyKey = DependencyProperty.RegisterReadOnly("CurrentDataContext", typeof(object), typeof(Transition), new FrameworkPropertyMetadata(null));
    /// <summary>
    /// Identifies the <see cref="CurrentDataContext"/> DependencyProperty.
    /// </summary>
    public static readonly DependencyProperty CurrentDataContextProperty = CurrentDataContextPropertyKey.DependencyProperty;

    /// <summary>
    /// Initializes the <see cref="Transition"/> class.
    /// </summary>
    static Transition() {
      // Points the default style lookup at Transition itself, so the control takes its template
      // from a theme style keyed by this type rather than by Control.
      FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(
          typeof(Transition),
          new FrameworkPropertyMetadata(typeof(Transition))
      );
    }

    /// <summary>
    /// Gets or sets the source.
    /// </summary>
    /// <value>The source.</value>
    public object Source {
      get { return this.GetValue(SourceProperty); }
      set { this.SetValue(SourceProperty, value); }
    }

    /// <summary>
    /// Gets or sets the state.
    /// </summary>
    /// <value>The state.</value>
    public TransitionStates State {
      get { return (TransitionStates)this.GetValue(StateProperty); }
      set { this.SetValue(StateProperty, value); }
    }

    /// <summary>
    /// Gets or sets the mode.
    /// </summary>
    /// <value>The mode.</value>
    public TransitionModes Mode {
      get { return (TransitionModes)this.GetValue(ModeProperty); }
      set { this.SetValue(ModeProperty, value); }
    }

    /// <summary>
    /// Gets or sets the direction.
    /// </summary>
    /// <value>The direction.</value>
    public TransitionDirections Direction {
      get { return (TransitionDirections)this.GetValue(DirectionProperty); }
      set { this.SetValue(DirectionProperty, value); }
    }

    /// <summary>
    /// Gets the content.
    /// </summary>
    /// <value>The content.</value>
    public object Content {
      get { return this.GetValue(ContentProperty); }
      private set { this.SetValue(ContentPropertyKey, value); }
    }

    /// <summary>
    /// Gets the A display.
    /// </summary>
    /// <value>The A display.</value>
    public object DisplayA {
      get { return this.GetValue(DisplayAProperty); }
      private set { this.SetValue(DisplayAPropertyKey, value); }
    }

    /// <summary>
    /// Gets the B display.
    /// </summary>
    /// <value>The B display.</value>
    public object DisplayB {
      get { return this.GetValue(DisplayBProperty); }
      private set { this.SetValue(DisplayBPropertyKey, value); }
    }

    /// <summary>
    /// Gets the CurrentDataContext.
    /// </summary>
    /// <value>The CurrentDataContext.</value>
    public object CurrentDataContext {
      get { return this.GetValue(CurrentDataContextProperty); }
      private set { this.SetValue(CurrentDataContextPropertyKey, value); }
    }

    /// <summary>
    /// True except while UpdateSource or Swap assigns State, so the State callback can tell their
    /// own assignment from an outside one, which Swap flips back.
    /// </summary>
    private bool changeStateFromUI = true;

    /// <summary>
    /// Gets or sets a value indicating whether [change state from UI].
    /// </summary>
    /// <value><c>true</c> if [change state from UI]; otherwise, <c>false</c>.</value>
    private bool ChangeStateFromUI {
      get { return changeStateFromUI; }
      set { changeStateFromUI = value; }
    }

    /// <summary>
    /// Views created from list items, keyed by item Name. Nothing in this class removes entries, so
    /// each view lives as long as the control and keeps its state between visits.
    /// </summary>
    private Dictionary<string, object> viewMap = new Dictionary<string, object>();

    /// <summary>
    /// Updates the source.
    /// </summary>
    private void UpdateSource() {
      // A null Source, a Source that is not a list item, or an item with no cached view and a null
      // Type leaves every display property and State unchanged.
      object anotherDisplay = null;
      if (Source is ITransitionListItem) {
        var item = Source as ITransitionListItem;
        // A Dictionary throws on a null key, so an item's Name must not be null. A cached view
        // wins over Type, so a later item with the same Name but another Type gets the first view.
        if (viewMap.ContainsKey(item.Name))
          anotherDisplay = viewMap[item.Name];
        else
          if (item.Type != null) {
            // Calls a constructor taking no arguments. If that constructor throws, the Source
            // change throws and nothing is cached.
            anotherDisplay = item.Type.InvokeMember(null, System.Reflection.BindingFlags.CreateInstance, null, null, null);
            if (anotherDisplay != null)
              viewMap.Add(item.Name, anotherDisplay);
          }
      }
      if (anotherDisplay != null) {
        // Cleared so that Swap, called from the State callback, leaves the State assigned below
        // instead of flipping it back.
        ChangeStateFromUI = false;
        // The new view goes into the slot not on screen, and State then moves to that slot, so the
        // outgoing view stays in the other slot while it slides out. With the default State B, the
        // first view lands in DisplayA and State becomes A.
        if (State == TransitionStates.A) {
          DisplayB = anotherDisplay;
          Content = DisplayB;
          State = TransitionStates.B;
        } else {
          DisplayA = anotherDisplay;
          Content = DisplayA;
          State = TransitionStates.A;
        }
        ChangeStateFromUI = true;
        // A view that is not a FrameworkElement leaves CurrentDataContext at the previous view's
        // value.
        if (anotherDisplay is FrameworkElement) {
          CurrentDataContext = (anotherDisplay as FrameworkElement).DataContext;
        }
      }
    }

    /// <summary>
    /// Swaps this instance.
    /// </summary>
    private void Swap() {
      if (ChangeStateFromUI) {
        // Cleared so that the State callback this assignment fires does not swap again.
        ChangeStateFromUI = false;
        State = State == TransitionStates.A ? TransitionStates.B : TransitionStates.A;
        ChangeStateFromUI = true;
      }
    }

    /// <summary>
    /// Begins the animation.
    /// </summary>
    private void BeginAnimation() {
      // Activate Animation proccess when State property changed after converting control template.
      if (this.Container == null) {
        // Deferred until OnApplyTemplate, which replays it against whatever State is current then.
        isStarted = true;
        return;
      }
      // Any Mode other than these two changes nothing on screen.
      switch (Mode) {
        case TransitionModes.SimpleTransition:
          BeginSimpleTransition();
          break;
        case TransitionModes.SlideTransition:
          BeginSlideTransition();
          break;
      }
    }

    /// <summary>
    /// Begins the simple transition.
    /// </summary>
    private void BeginSimpleTransition() {
      // Hidden rather than Collapsed keeps the inactive part taking layout space.
      if (State == TransitionStates.A) {
        ContentA.Visibility = Visibility.Visible;
        ContentB.Visibility = Visibility.Hidden;
      } else {
        ContentA.Visibility = Visibility.Hidden;
        ContentB.Visibility = Visibility.Visible;
      }
    }

    /// <summary>
    /// Duration of the slide animation.
    /// </summary>
    private readonly Duration slideTime = new Duration(TimeSpan.FromSeconds(0.2));

    /// <summary>
    /// Deceleration ratio of the slide animation.
    /// </summary>
    private readonly double slideDecelerationRatio = 0.5;

    /// <summary>
    /// Begins the slide animation.
    /// </summary>
    private void BeginSlideTransition() {
      // Setup Animation
      ObjectAnimationUsingKeyFrames objAnimeA = new ObjectAnimationUsingKeyFrames();
      // Both parts are forced Visible for the 0.2 s slide, so the outgoing view stays on screen
      // while it leaves. FillBehavior.Stop then drops this override, and the Visibility set in the
      // switch below takes over: incoming shown, outgoing hidden.
      Storyboard.SetTarget(objAnimeA, ContentA);
      Storyboard.SetTargetProperty(objAnimeA, new PropertyPath("Visibility"));
      objAnimeA.Duration = slideTime;
      DiscreteObjectKeyFrame keyframeA = new DiscreteObjectKeyFrame(Visibility.Visible, KeyTime.FromTimeSpan(TimeSpan.Zero));
      objAnimeA.KeyFrames.Add(keyframeA);
      objAnimeA.FillBehavior = FillBehavior.Stop;

      ObjectAnimationUsingKeyFrames objAnimeB = new ObjectAnimationUsingKeyFrames();
      Storyboard.SetTarget(objAnimeB, ContentB);
      Storyboard.SetTargetProperty(objAnimeB, new PropertyPath("Visibility"));
      objAnimeB.Duration = slideTime;
      DiscreteObjectKeyFrame keyframeB = new DiscreteObjectKeyFrame(Visibility.Visible, KeyTime.FromTimeSpan(TimeSpan.Zero));
      objAnimeB.KeyFrames.Add(keyframeB);
      objAnimeB.FillBehavior = FillBehavior.Stop;

      DoubleAnimation dblAnimeA = new DoubleAnimation();
      // No To value is set, so each slide runs from From to the property's base value, which is
      // the offset of the TranslateTransform assigned in the switch below.
      Storyboard.SetTarget(dblAnimeA, ContentA);
      dblAnimeA.Duration = slideTime;
      // With a ratio of 0.5 over 0.2 s, the second 0.1 s decelerates into place.
      dblAnimeA.DecelerationRatio = slideDecelerationRatio;
      dblAnimeA.FillBehavior = FillBehavior.Stop;

      DoubleAnimation dblAnimeB = new DoubleAnimation();
      Storyboard.SetTarget(dblAnimeB, ContentB);
      dblAnimeB.Duration = slideTime;
      dblAnimeB.DecelerationRatio = slideDecelerationRatio;
      dblAnimeB.FillBehavior = FillBehavior.Stop;

      // Storyboard.Begin uses SnapshotAndReplace by default, so a slide started mid-way takes over
      // from the running one at the current positions.
      Storyboard stbAnime = new Storyboard();
      stbAnime.Children.Add(objAnimeA);
      stbAnime.Children.Add(objAnimeB);
      stbAnime.Children.Add(dblAnimeA);
      stbAnime.Children.Add(dblAnimeB);

      // The target paths reach into RenderTransform as a TranslateTransform, so each branch
      // installs a fresh one and replaces any transform the part had.
      switch (Direction) {
        case TransitionDirections.ToLeft:
          // Example, width 400: A slides on X from 400 to 0 and B from 0 to -400. When the
          // animations stop, A rests at 0 and B rests at -400, hidden.
          if (State == TransitionStates.A) {
            ContentA.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentA.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeA.From = Container.ActualWidth;

            ContentB.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentB.RenderTransform = new TranslateTransform(-Container.ActualWidth, 0);
            dblAnimeB.From = 0;
          } else {
            ContentA.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentA.RenderTransform = new TranslateTransform(-Container.ActualWidth, 0);
            dblAnimeA.From = 0;

            ContentB.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentB.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeB.From = Container.ActualWidth;
          }
          break;
        // ToTop works on Y with heights: the incoming view starts one height below and rises to 0,
        // and the outgoing view moves up to minus the height.
        case TransitionDirections.ToTop:
          if (State == TransitionStates.A) {
            ContentA.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentA.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeA.From = Container.ActualHeight;

            ContentB.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentB.RenderTransform = new TranslateTransform(0, -Container.ActualHeight);
            dblAnimeB.From = 0;
          } else {
            ContentA.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentA.RenderTransform = new TranslateTransform(0, -Container.ActualHeight);
            dblAnimeA.From = 0;

            ContentB.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentB.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeB.From = Container.ActualHeight;
          }
          break;
        // ToRight and ToBottom mirror ToLeft and ToTop with the signs reversed, so views enter
        // from the left or from above.
        case TransitionDirections.ToRight:
          if (State == TransitionStates.A) {
            ContentA.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentA.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeA.From = -Container.ActualWidth;

            ContentB.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentB.RenderTransform = new TranslateTransform(Container.ActualWidth, 0);
            dblAnimeB.From = 0;
          } else {
            ContentA.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentA.RenderTransform = new TranslateTransform(Container.ActualWidth, 0);
            dblAnimeA.From = 0;

            ContentB.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.X)"));
            ContentB.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeB.From = -Container.ActualWidth;
          }
          break;
        case TransitionDirections.ToBottom:
          if (State == TransitionStates.A) {
            ContentA.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentA.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeA.From = -Container.ActualHeight;

            ContentB.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentB.RenderTransform = new TranslateTransform(0, Container.ActualHeight);
            dblAnimeB.From = 0;
          } else {
            ContentA.Visibility = Visibility.Hidden;
            Storyboard.SetTargetProperty(dblAnimeA, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentA.RenderTransform = new TranslateTransform(0, Container.ActualHeight);
            dblAnimeA.From = 0;

            ContentB.Visibility = Visibility.Visible;
            Storyboard.SetTargetProperty(dblAnimeB, new PropertyPath("RenderTransform.(TranslateTransform.Y)"));
            ContentB.RenderTransform = new TranslateTransform(0, 0);
            dblAnimeB.From = -Container.ActualHeight;
          }
          break;
      }

      // Start Animation
      stbAnime.Begin();
    }
  }
}
