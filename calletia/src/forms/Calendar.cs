/*
 * The bindable properties drive the calendar through a few steps. Changes to the range or the
 * selection call ShowMonth, which clamps the month, recomputes into _dayDates the date behind each
 * of the 42 day cells, and then refreshes the header and the days. ShowNavigationArrows changes
 * only call UpdateHeader, and colour changes only call UpdateDays. _month and _dayDates are the
 * shared state: ShowMonth writes them, and UpdateHeader, UpdateDays and OnDayClicked read them, so
 * ShowMonth must run before the days can be drawn or tapped. A tap goes through OnDayClicked,
 * which sets SelectedDate (redrawing the month) and then raises DateSelected.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

using Xamarin.Forms;

namespace calletia.forms
{
	/// <summary>
	/// A small month calendar: a header with the month name and navigation arrows, a row of
	/// weekday names and a 6 x 7 grid of day buttons. Only days between MinDate and MaxDate
	/// (compared by date, time ignored) can be tapped; a tap sets SelectedDate and raises
	/// DateSelected with the chosen date (at midnight). Setting SelectedDate from code moves the
	/// view to that month and does not raise DateSelected.
	/// </summary>
	public class CalendarView : ContentView
	{
		/// <summary>
		/// The default bounds are DateTime.MinValue and DateTime.MaxValue, so every day is
		/// selectable until a bound is set; changing a bound re-centres the view through
		/// OnRangeChanged.
		/// </summary>
		public static readonly BindableProperty MinDateProperty = BindableProperty.Create(
			nameof(MinDate), typeof(DateTime), typeof(CalendarView), DateTime.MinValue,
			propertyChanged: (b, o, n) => ((CalendarView)b).OnRangeChanged());

		public static readonly BindableProperty MaxDateProperty = BindableProperty.Create(
			nameof(MaxDate), typeof(DateTime), typeof(CalendarView), DateTime.MaxValue,
			propertyChanged: (b, o, n) => ((CalendarView)b).OnRangeChanged());

		/// <summary>
		/// SelectedDate is nullable and two-way, and every change, from code or from a tap, ends in
		/// ShowMonth, so the view jumps to the month of the new date.
		/// </summary>
		public static readonly BindableProperty SelectedDateProperty = BindableProperty.Create(
			nameof(SelectedDate), typeof(DateTime?), typeof(CalendarView), null, BindingMode.TwoWay,
			propertyChanged: (b, o, n) => ((CalendarView)b).OnSelectedDateChanged((DateTime?)n));

		public static readonly BindableProperty ShowNavigationArrowsProperty = BindableProperty.Create(
			nameof(ShowNavigationArrows), typeof(bool), typeof(CalendarView), true,
			propertyChanged: (b, o, n) => ((CalendarView)b).UpdateHeader());

		public static readonly BindableProperty SelectedDateBackgroundColorProperty = BindableProperty.Create(
			nameof(SelectedDateBackgroundColor), typeof(Color), typeof(CalendarView), Color.Accent,
			propertyChanged: (b, o, n) => ((CalendarView)b).UpdateDays());

		public static readonly BindableProperty TodayDateForegroundColorProperty = BindableProperty.Create(
			nameof(TodayDateForegroundColor), typeof(Color), typeof(CalendarView), Color.Accent,
			propertyChanged: (b, o, n) => ((CalendarView)b).UpdateDays());

		public static readonly BindableProperty TodayDateBackgroundColorProperty = BindableProperty.Create(
			nameof(TodayDateBackgroundColor), typeof(Color), typeof(CalendarView), Color.Transparent,
			propertyChanged: (b, o, n) => ((CalendarView)b).UpdateDays());

		/// <summary>Raised when the user taps a selectable day; the argument is that day.</summary>
		public event EventHandler<DateTime> DateSelected;

		public DateTime MinDate
		{
			get { return (DateTime)GetValue(MinDateProperty); }
			set { SetValue(MinDateProperty, value); }
		}

		public DateTime MaxDate
		{
			get { return (DateTime)GetValue(MaxDateProperty); }
			set { SetValue(MaxDateProperty, value); }
		}

		public DateTime? SelectedDate
		{
			get { return (DateTime?)GetValue(SelectedDateProperty); }
			set { SetValue(SelectedDateProperty, value); }
		}

		public bool ShowNavigationArrows
		{
			get { return (bool)GetValue(ShowNavigationArrowsProperty); }
			set { SetValue(ShowNavigationArrowsProperty, value); }
		}

		public Color SelectedDateBackgroundColor
		{
			get { return (Color)GetValue(SelectedDateBackgroundColorProperty); }
			set { SetValue(SelectedDateBackgroundColorProperty, value); }
		}

		public Color TodayDateForegroundColor
		{
			get { return (Color)GetValue(TodayDateForegroundColorProperty); }
			set { SetValue(TodayDateForegroundColorProperty, value); }
		}

		public Color TodayDateBackgroundColor
		{
			get { return (Color)GetValue(TodayDateBackgroundColorProperty); }
			set { SetValue(TodayDateBackgroundColorProperty, value); }
		}

		/// <summary>
		/// Six weeks always suffice: in the worst case, a 31-day month starting in the last column
		/// (offset 6), the last day lands in cell 36, in the sixth row.
		/// </summary>
		private const int Weeks = 6;

		private readonly Button _prevButton;
		private readonly Button _nextButton;
		private readonly Label _monthLabel;
		private readonly Label[] _weekdayLabels = new Label[7];
		private readonly Button[] _dayButtons = new Button[Weeks * 7];
		/// <summary>
		/// Holds the date of each day cell in grid order, null for the cells before day 1 and after
		/// the month's last day.
		/// </summary>
		private readonly DateTime?[] _dayDates = new DateTime?[Weeks * 7];

		/// <summary>First day of the month shown.</summary>
		private DateTime _month;

		public CalendarView()
		{
			var grid = new Grid {
				RowSpacing = 2,
				ColumnSpacing = 2,
				Padding = new Thickness(4),
			};
			for (int c = 0; c < 7; c++)
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(1, GridUnitType.Star) });
			// Row 0 holds the header and row 1 the weekday names, both sized to their content; the
			// six week rows after them share the remaining height equally.
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			for (int r = 0; r < Weeks; r++)
				grid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(1, GridUnitType.Star) });

			_prevButton = new Button { Text = "\u2039", BackgroundColor = Color.Transparent, FontSize = 24, Padding = new Thickness(0) };
			_prevButton.Clicked += (s, e) => ShowMonth(_month.AddMonths(-1));
			_nextButton = new Button { Text = "\u203A", BackgroundColor = Color.Transparent, FontSize = 24, Padding = new Thickness(0) };
			_nextButton.Clicked += (s, e) => ShowMonth(_month.AddMonths(1));
			_monthLabel = new Label {
				HorizontalTextAlignment = TextAlignment.Center,
				VerticalTextAlignment = TextAlignment.Center,
				FontAttributes = FontAttributes.Bold,
			};
			grid.Children.Add(_prevButton, 0, 0);
			// The month label spans columns 1 to 5 (starting at column 1, up to but not including
			// 6), between the arrows in columns 0 and 6.
			grid.Children.Add(_monthLabel, 1, 6, 0, 1);
			grid.Children.Add(_nextButton, 6, 0);

			for (int c = 0; c < 7; c++) {
				_weekdayLabels[c] = new Label {
					HorizontalTextAlignment = TextAlignment.Center,
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Label)),
					TextColor = Color.Gray,
				};
				grid.Children.Add(_weekdayLabels[c], c, 1);
			}

			for (int i = 0; i < _dayButtons.Length; i++) {
				// A for loop has one variable for all iterations, so each handler captures this
				// copy; capturing i would give every button the index 42.
				int index = i;
				var b = new Button {
					BackgroundColor = Color.Transparent,
					BorderWidth = 0,
					Padding = new Thickness(0),
					FontSize = Device.GetNamedSize(NamedSize.Small, typeof(Button)),
				};
				b.Clicked += (s, e) => OnDayClicked(index);
				_dayButtons[i] = b;
				// Cell i sits in column i % 7 and row 2 + i / 7, so cell 9, for example, is column
				// 2 of the second week (grid row 3).
				grid.Children.Add(b, i % 7, 2 + i / 7);
			}

			Content = grid;
			// The default values of the bindable properties raise no change callback, so the first
			// month is drawn here directly, and ShowMonth clamps it to the range.
			_month = FirstOfMonth(DateTime.Today);
			ShowMonth(_month);
		}

		private static DateTime FirstOfMonth(DateTime d)
		{
			return new DateTime(d.Year, d.Month, 1);
		}

		private bool IsSelectable(DateTime day)
		{
			// Both sides are compared by Date, so times are ignored: a MaxDate at 18:00 still
			// allows that whole day.
			return day.Date >= MinDate.Date && day.Date <= MaxDate.Date;
		}

		/// <summary>Today, or the nearest end of the range when today is outside it.</summary>
		private DateTime DefaultMonth()
		{
			var d = DateTime.Today;
			// A range lying wholly after today shows MinDate's month, and one lying wholly before
			// today shows MaxDate's month.
			if (d < MinDate.Date) d = MinDate.Date;
			if (d > MaxDate.Date) d = MaxDate.Date;
			return FirstOfMonth(d);
		}

		private void OnRangeChanged()
		{
			var sel = SelectedDate;
			// A selection outside the new range stays set but is not shown; the view falls back to
			// DefaultMonth.
			ShowMonth(sel.HasValue && IsSelectable(sel.Value) ? FirstOfMonth(sel.Value) : DefaultMonth());
		}

		private void OnSelectedDateChanged(DateTime? date)
		{
			ShowMonth(date.HasValue ? FirstOfMonth(date.Value) : DefaultMonth());
		}

		/// <summary>Shows the given month, kept within the months of MinDate and MaxDate.</summary>
		private void ShowMonth(DateTime month)
		{
			month = FirstOfMonth(month);
			var first = FirstOfMonth(MinDate);
			var last = FirstOfMonth(MaxDate);
			if (month < first) month = first;
			// If MinDate's month is later than MaxDate's, this second check wins and MaxDate's
			// month is shown.
			if (month > last) month = last;
			_month = month;

			var firstDayOfWeek = CultureInfo.CurrentCulture.DateTimeFormat.FirstDayOfWeek;
			// This is the number of blank cells before day 1. A month starting on Wednesday (3)
			// with Monday (1) as the first weekday gives (3 - 1 + 7) % 7 = 2. The + 7 keeps the
			// result non-negative, so a Sunday start (0) gives 6.
			int offset = ((int)month.DayOfWeek - (int)firstDayOfWeek + 7) % 7;
			int daysInMonth = DateTime.DaysInMonth(month.Year, month.Month);
			for (int i = 0; i < _dayDates.Length; i++) {
				// With offset 2, cells 0 and 1 get days -1 and 0 and stay null, and cell 2 holds
				// day 1.
				int day = i - offset + 1;
				_dayDates[i] = (day >= 1 && day <= daysInMonth) ? new DateTime(month.Year, month.Month, day) : (DateTime?)null;
			}

			var names = CultureInfo.CurrentCulture.DateTimeFormat.AbbreviatedDayNames;
			for (int c = 0; c < 7; c++)
				_weekdayLabels[c].Text = names[((int)firstDayOfWeek + c) % 7];

			UpdateHeader();
			UpdateDays();
		}

		private void UpdateHeader()
		{
			if (_monthLabel == null)
				return;
			_monthLabel.Text = _month.ToString("MMMM yyyy", CultureInfo.CurrentCulture);
			_prevButton.IsVisible = ShowNavigationArrows;
			_nextButton.IsVisible = ShowNavigationArrows;
			_prevButton.IsEnabled = _month > FirstOfMonth(MinDate);
			_nextButton.IsEnabled = _month < FirstOfMonth(MaxDate);
		}

		private void UpdateDays()
		{
			if (_dayButtons[0] == null)
				return;
			var today = DateTime.Today;
			var selected = SelectedDate;
			for (int i = 0; i < _dayButtons.Length; i++) {
				var b = _dayButtons[i];
				var d = _dayDates[i];
				if (!d.HasValue) {
					// Blank cells get no text, cannot be tapped, and lose any highlight left over
					// from an earlier month.
					b.Text = "";
					b.IsEnabled = false;
					b.BackgroundColor = Color.Transparent;
					continue;
				}
				var day = d.Value;
				bool selectable = IsSelectable(day);
				b.Text = day.Day.ToString(CultureInfo.CurrentCulture);
				b.IsEnabled = selectable;
				// The selected day takes precedence over today's colours; the cells hold midnight
				// dates, so only the selection needs trimming to its Date.
				if (selected.HasValue && selected.Value.Date == day) {
					b.BackgroundColor = SelectedDateBackgroundColor;
					b.TextColor = Color.White;
				} else if (day == today) {
					b.BackgroundColor = TodayDateBackgroundColor;
					b.TextColor = TodayDateForegroundColor;
				} else {
					b.BackgroundColor = Color.Transparent;
					// Days outside the range are drawn light grey and, through IsEnabled, cannot
					// be tapped.
					b.TextColor = selectable ? Color.Black : Color.LightGray;
				}
			}
		}

		private void OnDayClicked(int index)
		{
			var d = _dayDates[index];
			if (!d.HasValue || !IsSelectable(d.Value))
				return;
			var day = d.Value;
			// Setting SelectedDate first redraws the month through OnSelectedDateChanged, so the
			// highlight is already in place when DateSelected handlers run.
			SelectedDate = day;
			DateSelected?.Invoke(this, day);
		}
	}
}
