// Stands in for NinjaTrader 8's chart (NinjaTrader.Gui): strokes, Direct2D brushes and
// plain linear mappings between bars, prices and pixels. No renderer is rebuilt here.
using System;
using SharpDX.Direct2D1;
using SharpDX.Mathematics.Interop;

namespace NinjaTrader.Gui
{
	public class Stroke
	{
		public Stroke(System.Windows.Media.Brush brush, float width){
			Brush = brush;
			Width = width;
		}
		public System.Windows.Media.Brush Brush { get; set; }
		public float Width { get; set; }
		public StrokeStyle StrokeStyle { get; set; }
	}

	public static class DxExtensions
	{
		public static SharpDX.Direct2D1.Brush ToDxBrush(this System.Windows.Media.Brush brush, RenderTarget renderTarget){
			System.Windows.Media.Color c = ((System.Windows.Media.SolidColorBrush)brush).Color;
			return new SolidColorBrush(renderTarget, new RawColor4(c.R / 255f, c.G / 255f, c.B / 255f, c.A / 255f));
		}

		// NinjaTrader shipped SharpDX 2.6.3, whose RenderTarget took a SharpDX.Rectangle; 4.0.1 takes RawRectangleF.
		public static void DrawRectangle(this RenderTarget renderTarget, SharpDX.Rectangle r, SharpDX.Direct2D1.Brush brush, float width, StrokeStyle strokeStyle){
			renderTarget.DrawRectangle(new RawRectangleF(r.Left, r.Top, r.Right, r.Bottom), brush, width, strokeStyle);
		}
		public static void FillRectangle(this RenderTarget renderTarget, SharpDX.Rectangle r, SharpDX.Direct2D1.Brush brush){
			renderTarget.FillRectangle(new RawRectangleF(r.Left, r.Top, r.Right, r.Bottom), brush);
		}
	}
}

namespace NinjaTrader.Gui.Chart
{
	public enum ScaleJustification { Right }

	public class ChartBars {}

	public class ChartControl
	{
		public DateTime FirstTime;
		public TimeSpan BarPeriod = TimeSpan.FromMinutes(1);
		public double BarWidth = 10;

		public int GetXByBarIndex(ChartBars chartBars, int index){
			return (int)(index * BarWidth);
		}
		public int GetXByTime(DateTime time){
			return (int)((time - FirstTime).Ticks / (double)BarPeriod.Ticks * BarWidth);
		}
	}

	public class ChartScale
	{
		public double MinValue, MaxValue;
		public int Height;

		public int GetYByValue(double value){
			return (int)((MaxValue - value) / (MaxValue - MinValue) * Height);
		}
	}
}

namespace NinjaTrader.Gui.Tools
{
	// The namespace that TrendLevels.cs imports; nothing of it is called.
	internal static class Namespace {}
}
