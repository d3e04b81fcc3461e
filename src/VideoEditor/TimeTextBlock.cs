/*
 * Shows a time given in seconds as clock text in a WPF text block. The change callbacks of Time,
 * NumberOfDigits and Prefix, and the Loaded event, all rebuild the text through OnUpdateText.
 */
using System;
using System.Windows;
using System.Windows.Controls;

namespace CytaRo.VideoEditor;

public class TimeTextBlock : TextBlock
{
	public static readonly DependencyProperty TimeProperty =
		DependencyProperty.Register(
			"Time",
			typeof(double),
			typeof(TimeTextBlock),
			new PropertyMetadata(default(double), (d,_) => (d as TimeTextBlock)!.OnUpdateText()));
	
	public TimeTextBlock()
	{
		// Renders once on load, because defaults that are never set raise no change callback.
		Loaded += (_, _) => OnUpdateText();
	}

	public double Time
	{
		get => (double)GetValue(TimeProperty);
		set => SetValue(TimeProperty, value);
	}

	public static readonly DependencyProperty NumberOfDigitsProperty = 
		DependencyProperty.Register(
			"NumberOfDigits", 
			typeof(int), 
			typeof(TimeTextBlock),
			new PropertyMetadata(
				default(int), 
				(d,_) => (d as TimeTextBlock)!.OnUpdateText(),
				OnCoerceNumberOfDigits));
	
	public int NumberOfDigits
	{
		get => (int)GetValue(NumberOfDigitsProperty);
		set => SetValue(NumberOfDigitsProperty, value);
	}

	private static object? OnCoerceNumberOfDigits(DependencyObject d, object? baseValue)
	{
		int inputNumber;

		if (baseValue is int)
			inputNumber = (int)baseValue;
		else
			return 0;

		// Keeps the digit count between 0 and 6, so 9 becomes 6 and -2 becomes 0.
		return Math.Max(0, Math.Min(inputNumber, 6));
	}
	
	public static readonly DependencyProperty PrefixProperty =
		DependencyProperty.Register(
			"Prefix", 
			typeof(string), 
			typeof(TimeTextBlock), 
			new PropertyMetadata(null, (d,_) => (d as TimeTextBlock)!.OnUpdateText()));

	public string? Prefix
	{
		get => (string?)GetValue(PrefixProperty);
		set => SetValue(PrefixProperty, value);
	}

	private void OnUpdateText()
	{
		var timeRounded = Math.Round(Time, NumberOfDigits);
		var time = TimeSpan.FromTicks((long)(timeRounded * TimeSpan.TicksPerSecond));

		// Hours appear only from one hour up: 3725.4 seconds with one digit gives "1:02:05.4".
		var format = time.TotalHours >= 1 ? @"h\:mm\:ss" : @"m\:ss";
		if (NumberOfDigits > 0) 
			format += @"\." + new string('f', NumberOfDigits);

		// Custom TimeSpan formats drop the sign, so a minus is added after the prefix.
		Text = $"{Prefix}{(timeRounded < 0 ? "-" : "")}{time.ToString(format)}";
	}
}
