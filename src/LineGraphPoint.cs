using System.Windows;

namespace FenriVia.Controls
{
	/// <summary>
	/// Represents a single point within the Cartesoan plane, storing multiple points as a doubly linked list.
	/// </summary>
	class LineGraphPoint
	{
		public LineGraphPoint(Point point, bool isEnd)
		{
			Point = point;
			IsEnd = isEnd;
		}

		public Point Point { get; set; }
		public LineGraphPoint PreviousPoint { get; private set;}
		public LineGraphPoint NextPoint { get; private set;}
		public bool IsEnd { get; private set; }

		/// <summary>
		/// Screen position, kept apart from Point, the chart coordinates.
		/// </summary>
		internal Point Position { get; set; }

		/// <summary>
		/// Links are set one direction at a time; setting one side never updates the other point,
		/// so both calls are needed to keep the list consistent.
		/// </summary>
		internal void SetPreviousPoint(LineGraphPoint point)
		{
			this.PreviousPoint = point;
		}

		internal void SetNextPoint(LineGraphPoint point)
		{
			this.NextPoint = point;
		}
	}
}
