/*
 * Draws a segmented bar as a row of equal blocks, one for each unit that Value lies above Minimum,
 * out of Maximum minus Minimum slots. Block colours step from StartColor towards EndColor. All
 * seven properties are dependency properties registered with AffectsRender, so setting any of them
 * triggers a new OnRender pass. Nothing is drawn until Value is raised above Minimum; the default
 * Value of -1 with Minimum 0 leaves the control blank.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace CardPlay.Client.Controls {
	public class BlockGauge : Control {
		public int Value {
			get { return (int) GetValue(ValueProperty); }
			set { SetValue(ValueProperty, value); }
		}
		public int Minimum {
			get { return (int) GetValue(MinimumProperty); }
			set { SetValue(MinimumProperty, value); }
		}
		public int Maximum {
			get { return (int) GetValue(MaximumProperty); }
			set { SetValue(MaximumProperty, value); }
		}
		public int GapWidth {
			get { return (int) GetValue(GapWidthProperty); }
			set { SetValue(GapWidthProperty, value); }
		}
		public Color StartColor {
			get { return (Color) GetValue(StartColorProperty); }
			set { SetValue(StartColorProperty, value); }
		}
		public Color EndColor {
			get { return (Color) GetValue(EndColorProperty); }
			set { SetValue(EndColorProperty, value); }
		}
		public Pen Stroke {
			get { return (Pen) GetValue(StrokeProperty); }
			set { SetValue(StrokeProperty, value); }
		}

		protected override void OnRender(DrawingContext drawingContext) {
			base.OnRender(drawingContext);
			// A zero or negative range, or a Value at or below Minimum, draws nothing; this also
			// keeps the divisions below from dividing by zero.
			int range = Maximum - Minimum;
			if (range <= 0 || Value <= Minimum) return;
			// Blocks share the width left after range-1 gaps, e.g. ActualWidth 118, range 10,
			// GapWidth 2 gives (118 - 18) / 10 = 10 per block.
			double width = (ActualWidth - (range - 1) * GapWidth) / range;
			Color start = StartColor, end = EndColor;
			// A per-channel step is taken with integer division and wrapped into a byte, so a
			// falling channel becomes a large step that subtracts modulo 256. For example, start
			// 200 and end 100 over range 10 give -10, stored as 246; block 3 gets (200 + 246*3)
			// mod 256 = 170 = 200 - 30.
			Color step = Color.FromArgb(
				unchecked((byte) ((end.A - start.A) / range)),
				unchecked((byte) ((end.R - start.R) / range)),
				unchecked((byte) ((end.G - start.G) / range)),
				unchecked((byte) ((end.B - start.B) / range)));
			var rectangle = new Rect(0, 0, width, ActualHeight);
			// Block i uses start + step*i, so the last slot (i = range-1) comes near EndColor but,
			// through truncation, may not equal it.
			for(int i = 0; i < Value - Minimum; i++) {
				Color color = Color.FromArgb(
					unchecked((byte) (start.A + step.A * i)),
					unchecked((byte) (start.R + step.R * i)),
					unchecked((byte) (start.G + step.G * i)),
					unchecked((byte) (start.B + step.B * i)));
				// Stroke defaults to null, which WPF draws as no outline.
				drawingContext.DrawRectangle(new SolidColorBrush(color), Stroke, rectangle);
				rectangle.Offset(width + GapWidth, 0);
			}
		}

		/// <summary>
		/// The -1 default sits below the default Minimum of 0, so an unbound gauge shows no blocks.
		/// </summary>
		public static readonly DependencyProperty ValueProperty = DependencyProperty.Register("Value", typeof(int), typeof(BlockGauge),
			new FrameworkPropertyMetadata(-1, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MinimumProperty = DependencyProperty.Register("Minimum", typeof(int), typeof(BlockGauge),
			new FrameworkPropertyMetadata(0, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty MaximumProperty = DependencyProperty.Register("Maximum", typeof(int), typeof(BlockGauge),
			new FrameworkPropertyMetadata(10, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty GapWidthProperty = DependencyProperty.Register("GapWidth", typeof(int), typeof(BlockGauge),
			new FrameworkPropertyMetadata(2, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty StartColorProperty = DependencyProperty.Register("StartColor", typeof(Color), typeof(BlockGauge),
			new FrameworkPropertyMetadata(Colors.GreenYellow, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty EndColorProperty = DependencyProperty.Register("EndColor", typeof(Color), typeof(BlockGauge),
			new FrameworkPropertyMetadata(Colors.OrangeRed, FrameworkPropertyMetadataOptions.AffectsRender));

		public static readonly DependencyProperty StrokeProperty = DependencyProperty.Register("Stroke", typeof(Pen), typeof(BlockGauge),
			new FrameworkPropertyMetadata(default(Pen), FrameworkPropertyMetadataOptions.AffectsRender));
	}
}
