// Stands in for NinjaTrader 8 (the host that loads NinjaScript): its instruments, bars,
// sessions, series, script base, licence check and Draw, with plain working bodies.
// The licence check stands in for a licence server that always refuses.
using System;
using System.Collections.Generic;
using NinjaTrader.Cbi;
using NinjaTrader.Data;
using NinjaTrader.Gui.Chart;

namespace NinjaTrader.Cbi
{
	public enum InstrumentType { Future }

	public class MasterInstrument
	{
		public InstrumentType InstrumentType { get; set; }
		public double PointValue { get; set; }
		public double TickSize { get; set; }
	}

	public class Instrument
	{
		public string FullName { get; set; }
		public MasterInstrument MasterInstrument { get; set; }
	}
}

namespace NinjaTrader.Data
{
	public class Bars
	{
		public Instrument Instrument { get; set; }
		public bool IsFirstBarOfSession { get; set; }
		public List<DateTime> Times = new List<DateTime>();
		public List<double> Opens = new List<double>(), Highs = new List<double>(), Lows = new List<double>(), Closes = new List<double>();
		public int Count { get { return Times.Count; } }

		public void Add(DateTime time, double open, double high, double low, double close){
			Times.Add(time);
			Opens.Add(open);
			Highs.Add(high);
			Lows.Add(low);
			Closes.Add(close);
		}
	}

	// Stand-in sessions are calendar days.
	public class SessionIterator
	{
		public SessionIterator(Bars bars){}
		public DateTime ActualTradingDayEndLocal { get; private set; }

		public void GetNextSession(DateTime time, bool includesEndTimeStamp){
			ActualTradingDayEndLocal = time.Date;
		}
	}
}

namespace NinjaTrader.Custom
{
	public class Resource {}
}

namespace NinjaTrader.NinjaScript
{
	public enum State { SetDefaults, Configure, DataLoaded }
	public enum Calculate { OnBarClose }

	public interface ISeries<T>
	{
		T this[int barsAgo] { get; }
	}

	public class Series<T> : ISeries<T>
	{
		NinjaScriptBase owner;
		List<T> values;

		public Series(NinjaScriptBase owner) : this(owner, new List<T>()){}
		internal Series(NinjaScriptBase owner, List<T> values){
			this.owner = owner;
			this.values = values;
		}

		public T this[int barsAgo]{
			get { return values[owner.CurrentBar - barsAgo]; }
			set {
				int i = owner.CurrentBar - barsAgo;
				while( values.Count <= i )
					values.Add(default(T));
				values[i] = value;
			}
		}
	}

	public abstract class NinjaScriptBase
	{
		public State State { get; private set; }
		public string Name { get; set; }
		public string Description { get; set; }
		public Calculate Calculate { get; set; }
		public Bars Bars { get; set; }
		public Bars[] BarsArray { get { return new[] { Bars }; } }
		public Instrument Instrument { get { return Bars.Instrument; } }
		public double TickSize { get { return Instrument.MasterInstrument.TickSize; } }
		public int CurrentBar { get; private set; } = -1;
		public bool IsLicensed { get; private set; } = true;
		public Dictionary<string, DrawingTools.Rectangle> DrawObjects = new Dictionary<string, DrawingTools.Rectangle>();

		public ISeries<DateTime> Time { get { return new Series<DateTime>(this, Bars.Times); } }
		public ISeries<double> Open { get { return new Series<double>(this, Bars.Opens); } }
		public ISeries<double> High { get { return new Series<double>(this, Bars.Highs); } }
		public ISeries<double> Low { get { return new Series<double>(this, Bars.Lows); } }
		public ISeries<double> Close { get { return new Series<double>(this, Bars.Closes); } }

		protected virtual void OnStateChange(){}
		protected virtual void OnBarUpdate(){}

		public void SetState(State state){
			State = state;
			OnStateChange();
		}

		// Runs OnBarUpdate once for each bar not yet processed, in time order.
		public void Update(){
			while( CurrentBar < Bars.Count - 1 ){
				CurrentBar++;
				Bars.IsFirstBarOfSession = CurrentBar == 0 || Time[0].Date != Time[1].Date;
				OnBarUpdate();
			}
		}

		// No licence server answers here: the script is always refused.
		protected void VendorLicense(string vendorName, string productName, string url, string email, Func<bool> customLicensing){
			IsLicensed = false;
		}
	}
}

namespace NinjaTrader.NinjaScript.Indicators
{
	public class Indicator : NinjaScriptBase
	{
		public bool IsOverlay { get; set; }
		public bool DisplayInDataBox { get; set; }
		public bool DrawOnPricePanel { get; set; }
		public bool DrawHorizontalGridLines { get; set; }
		public bool DrawVerticalGridLines { get; set; }
		public bool PaintPriceMarkers { get; set; }
		public ScaleJustification ScaleJustification { get; set; }
		public bool IsSuspendedWhileInactive { get; set; }
		public ChartControl ChartControl { get; set; }
		public ChartBars ChartBars { get; set; }
		public SharpDX.Direct2D1.RenderTarget RenderTarget { get; set; }
		public bool IsInHitTest { get; set; }

		protected virtual void OnRender(ChartControl chartControl, ChartScale chartScale){}
	}
}

namespace NinjaTrader.NinjaScript.DrawingTools
{
	public class PriceLevel {}

	public class Rectangle
	{
		public string Tag;
		public DateTime StartTime, EndTime;
		public double StartY, EndY;
	}

	public static class Draw
	{
		// Keeps the rectangle on the owner under its tag; a later call with the same tag replaces it.
		public static Rectangle Rectangle(NinjaScriptBase owner, string tag, bool isAutoScale, DateTime startTime, double startY, DateTime endTime, double endY, System.Windows.Media.Brush brush, System.Windows.Media.Brush areaBrush, int areaOpacity){
			Rectangle r = new Rectangle { Tag = tag, StartTime = startTime, StartY = startY, EndTime = endTime, EndY = endY };
			owner.DrawObjects[tag] = r;
			return r;
		}
	}
}
