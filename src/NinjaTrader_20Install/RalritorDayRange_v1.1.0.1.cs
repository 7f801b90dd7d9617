/*
 * Tracks each trading day's running high and low, and once the day has moved far enough past its
 * open and the prior day's extreme, records retracement zones behind each new extreme. OnBarUpdate
 * builds the zone list and the Direction series from bar data, then redraws every zone as a tagged
 * rectangle. OnRender draws the zones as lines instead when rectangles are turned off. The tick
 * value and session iterator set in DataLoaded must exist before bars are processed, and the
 * per-day fields carry over from one bar to the next.
 */
#region Using declarations
using System;
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Data;
using NinjaTrader.NinjaScript;
using NinjaTrader.NinjaScript.DrawingTools;
using SharpDX;
using SharpDX.Direct2D1;
using System.Windows.Media;
using System.Windows.Controls;
using System.Collections.Generic;
#endregion

//This namespace holds Indicators and is required. Do not change it.
namespace NinjaTrader.NinjaScript.Indicators.ZennoLor
{
	public class RalritorDayRange : Indicator
	{
		public RalritorDayRange(){
			cd = DateTime.MinValue;
			znl = new List<zone>();
			// Unless the machine name is one of the two listed, registers a vendor license check
			// whose callback returns false for futures instruments and true for all others.
			if (!( System.Environment.MachineName == "DEVBOX01.example" || System.Environment.MachineName == "DEVBOX02.example" )) {
				VendorLicense("ZennoLor", "RalritorDayRange", "https://www.zennolor.example/product/supradayrange", "hello@zennolor.example", () => {
					if(this.Instrument.MasterInstrument.InstrumentType == InstrumentType.Future)
					{
						return false;
					}
					return true;
				});
			}
		}
		protected override void OnStateChange()
		{
			if (State == State.SetDefaults){
				Description									= @"ZennoLor Day Range. Bringing more opportunities for Quaritro";
				Name										= "ZennoLor Day Range";
				Calculate									= Calculate.OnBarClose;
				IsOverlay									= true;
				DisplayInDataBox							= true;
				DrawOnPricePanel							= true;
				DrawHorizontalGridLines						= true;
				DrawVerticalGridLines						= true;
				PaintPriceMarkers							= true;
				ScaleJustification							= NinjaTrader.Gui.Chart.ScaleJustification.Right;
				IsSuspendedWhileInactive					= true;
				DrawRectAngles								= true;
				StrokeOpacity 								= 0.7f;
				FillOpacity 								= 0.3f;
				bP 											= new Gui.Stroke(Brushes.Lime, 2);
				sP 											= new Gui.Stroke(Brushes.Fuchsia, 2);
			}else if (State == State.Configure){
				
			}else if (State == State.DataLoaded){
				direction = new Series<double>(this);
				string FullName = BarsArray[0].Instrument.FullName;
				double pointValue = Instrument.MasterInstrument.PointValue;
				// Micro contract symbols get ten times their point value, so tV matches the
				// full-size contract.
				if(FullName.Contains("MNQ")){
					FullName = FullName.Replace("MNQ", "NQ");
					pointValue = Instrument.MasterInstrument.PointValue * 10;
				}
				else if(FullName.Contains("MES")){
					FullName = FullName.Replace("MES", "ES");
					pointValue = Instrument.MasterInstrument.PointValue * 10;
				}
				else if(FullName.Contains("MYM")){
					FullName = FullName.Replace("MYM", "YM");
					pointValue = Instrument.MasterInstrument.PointValue * 10;
				}
				// Currency value of one tick, e.g. point value 20 and tick size 0.25 give tV = 5.
				tV = (TickSize) * pointValue;
				sessionIterator = new SessionIterator(Bars);
			}
		}

		protected override void OnBarUpdate()
		{
			// Advancing the iterator at each session start keeps ActualTradingDayEndLocal on the
			// current trading day.
			if (Bars.IsFirstBarOfSession) {
				sessionIterator.GetNextSession(Time[0], true);
			}
			
    		direction[0] = 0;
			// A new trading day, or the very first bar while cdh is still 0, rolls today's
			// extremes into the previous-day fields and restarts the day from this bar with the
			// flags cleared.
			if( sessionIterator.ActualTradingDayEndLocal != cd || cdh == 0.0 ){
				pdh = cdh;
				pdl = cdl;
				cdh = High[0];
				cdl = Low[0];
				cdo = Open[0];
				si = false;
				hb = false;
				lb = false;
				he = false;
			}else{
				cdh = Math.Max(cdh, High[0]);
				cdl = Math.Min(cdl, Low[0]);
				// The first zone of the day needs a new day high above both the prior day high and
				// today's open, with a range wider than 200 currency units. 200 / tV * TickSize
				// turns that into price, e.g. 200 / 5 * 0.25 = 10 points.
				if( !si && High[0] == cdh && High[0] > Math.Max(pdh , cdo) && High[0] > cdl + 200 / tV * TickSize ){
					si = true;
					// Support zone from the range: with cdh 110 and cdl 100, lo = 105.5 (45%), mi
					// = 105 (50%), hi = 106.18 (38.2%) and bp = 99, which is 10% below the low.
					znl.Add(new zone(Time[0], cdh - (cdh-cdl) * 0.45, cdh - (cdh-cdl) * 0.5, cdh - (cdh-cdl) * 0.382, Time[0], true, cdh - (cdh-cdl) *1.1));
				}else if( !si && Low[0] == cdl && Low[0] < Math.Min(pdl , cdo) && Low[0] < cdh - 200 / tV * TickSize ){
					si = true;
					// Mirror for a new low: with the same range, lo = 103.82, mi = 105, hi = 104.5
					// and bp = 111.
					znl.Add(new zone(Time[0], cdl + (cdh-cdl) * 0.382, cdl + (cdh-cdl) * 0.5, cdl + (cdh-cdl) * 0.45, Time[0], false, cdl + (cdh-cdl) *1.1 ));
				}else if( si ){
					// si is set only together with an Add, so the list holds at least one zone
					// here.
					int li = znl.Count - 1;
					// A later new day high, or a day high equal to the prior day high, starts a
					// fresh support zone on the current range and clears the broken flag. New lows
					// do the same for resistance.
					if( Math.Max(High[0], pdh) == cdh ){
						znl.Add(new zone(Time[0], cdh - (cdh-cdl) * 0.45, cdh - (cdh-cdl) * 0.5, cdh - (cdh-cdl) * 0.382, Time[0], true, cdh - (cdh-cdl) *1.1));
						hb = false;
					}else if( Math.Min(Low[0], pdl) == cdl ){
						znl.Add(new zone(Time[0], cdl + (cdh-cdl) * 0.382, cdl + (cdh-cdl) * 0.5, cdl + (cdh-cdl) * 0.45, Time[0], false, cdl + (cdh-cdl) *1.1 ));
						hb = false;
					}else if( (znl[li].dir) ? Close[0] < znl[li].bp : Close[0] > znl[li].bp ){
						hb = true;
						he = false;
					}else if (!hb) {
						// While the zone is unbroken, a bar lying wholly on the zone's side of bp
						// stretches its end time to this bar.
						if( (znl[li].dir) ? Low[0] > znl[li].bp : High[0] < znl[li].bp ){
							znl[li].et = Time[0];
						}
					}
					// Sets the code for the latest zone, positive for support and negative for
					// resistance. It is 1 when the bar reaches into the band, and 2 when the bar
					// also stays inside the far edge while he is clear. It is 3 when the bar
					// pierces the far edge without crossing bp, which sets he. It is 4 when he is
					// set and the bar reaches the 50% level.
					if( !hb && znl.Count > 0 ){
						li = znl.Count - 1;
						if( (znl[li].dir) ? Low[0] < znl[li].hi : High[0] > znl[li].lo ){
							direction[0] = (znl[li].dir) ? 1 : -1;
							if( !he && ((znl[li].dir) ? Low[0] > znl[li].lo : High[0] < znl[li].hi) ){
								direction[0] = (znl[li].dir) ? 2 : -2;
							}else if( (znl[li].dir) ? Low[0] < znl[li].lo && Low[0] > znl[li].bp : High[0] > znl[li].hi && High[0] < znl[li].bp ){
								direction[0] = (znl[li].dir) ? 3 : -3;
								he = true;
							}else if( he ){
								if( (znl[li].dir) ? High[0] >= znl[li].mi : Low[0] <= znl[li].mi ){
									direction[0] = (znl[li].dir) ? 4 : -4;
								}
							}
						}else{
							// A bar that does not reach the band clears he.
							he = false;
						}
					}
				}
			}
			// Remembers the trading day so the next bar can detect a day change.
			cd = sessionIterator.ActualTradingDayEndLocal;
			for (int i = 0; i < znl.Count; ++i) {
				zone z = znl[i];
				if( DrawRectAngles ){
					// Every zone is redrawn on each bar. The tag combines direction and start
					// time, so each zone keeps one drawing object that follows its moving end
					// time.
					Draw.Rectangle(this, (z.dir)?"SDR_Support:"+z.st.ToString():"SDR_Resistance:"+z.st.ToString(), false, z.st, z.lo, z.et, z.hi, (z.dir)?bP.Brush:sP.Brush, (z.dir)?bP.Brush:sP.Brush, 30);
				}
			}
		}
		/// <summary>
		/// With rectangles off, each zone is drawn as two horizontal lines at its hi and lo prices.
		/// </summary>
		protected override void OnRender(ChartControl chartControl, ChartScale chartScale)
		{
			for (int i = 0; i < znl.Count; ++i) {
				zone z = znl[i];
				if( !DrawRectAngles ){
					drawLine(chartControl, chartScale, z.st, z.et, z.hi, (z.dir)?bP:sP);
					drawLine(chartControl, chartScale, z.st, z.et, z.lo, (z.dir)?bP:sP);
				}
			}
		}
		private void drawLine(ChartControl chartControl, ChartScale chartScale, DateTime xx1, DateTime xx2, double prc, Stroke p){
			// j is one bar spacing in pixels plus 2. Half of it is added on each side so the line
			// covers the first and last bars fully.
			int j = (GetX(1) - GetX(0)) + 2;
			int x1 = GetX(xx1) - j / 2;
			int x2 = GetX(xx2) + j / 2;
			int y = chartScale.GetYByValue(prc);
			if (IsInHitTest)
				return;
			Vector2 startVector = new Vector2(x1, y);
			Vector2 endVector = new Vector2(x2, y);
			// The DirectX brush is built from the stroke's brush for this render target and
			// disposed after the draw.
			using (SharpDX.Direct2D1.Brush localBrush = p.Brush.ToDxBrush(RenderTarget))
				RenderTarget.DrawLine(startVector, endVector, localBrush, p.Width, p.StrokeStyle);
		}
		private void drawRectangle(ChartControl chartControl, ChartScale chartScale, zone z, Stroke p){
			int j = (GetX(1) - GetX(0)) + 2;
			int x1 = GetX(z.st) - j / 2;
			int x2 = GetX(z.et) + j / 2;
			int y1 = chartScale.GetYByValue(z.hi);
			int y2 = chartScale.GetYByValue(z.lo);
			if (IsInHitTest)
				return;
			using (SharpDX.Direct2D1.Brush localBrush = p.Brush.ToDxBrush(RenderTarget)){
				SharpDX.Rectangle rectangle = new SharpDX.Rectangle(x1, y1, x2 - x1, y2 - y1);
				localBrush.Opacity = StrokeOpacity;
				RenderTarget.DrawRectangle(rectangle, localBrush, p.Width, p.StrokeStyle);
				SharpDX.Direct2D1.Brush fillBrush = p.Brush.ToDxBrush(RenderTarget);
				fillBrush.Opacity = FillOpacity;
				RenderTarget.FillRectangle(rectangle, fillBrush);
				fillBrush.Dispose();
			}
		}
		/// <summary>
		/// Pixel x of a bar index, used with indices 0 and 1 to measure bar spacing.
		/// </summary>
		private int GetX(int x){
			return ChartControl.GetXByBarIndex(ChartBars, x);
		}
		private int GetX(DateTime x){
			return ChartControl.GetXByTime(x);
		}
		/// <summary>
		/// A retracement zone runs from st to et in time. Its band is lo to hi, mi is the 50% level
		/// and bp is the break price. dir is true for support after a new high and false for
		/// resistance after a new low.
		/// </summary>
		private class zone
		{
			public DateTime st { get; set; }
			public DateTime et { get; set; }
			public bool dir { get; set; }
			public double hi { get; set; }
			public double lo { get; set; }
			public double mi { get; set; }
			public double bp { get; set; }
			public zone(){}
			public zone(DateTime pst, double plow, double pmid, double phigh, DateTime pet, bool pdir, double pbp)
			{
				st = pst;
				lo = plow;
				mi = pmid;
				hi = phigh;
				et = pet;
				dir = pdir;
				bp = pbp;
			}
		}
		
		#region Properties
		/// <summary>
		/// Per-bar signal codes from 0 to ±4 set in OnBarUpdate. The code stays 0 when no unbroken
		/// zone is touched.
		/// </summary>
		[XmlIgnore]
		[Browsable(false)]
		public Series<double> Direction
		{
			get { return direction; }
		}
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Support Lines Pen", GroupName = "Parameters", Order = 1)]
		public Stroke bP
		{ get; set; }
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Resistance Lines Pen", GroupName = "Parameters", Order = 2)]
		public Stroke sP
		{ get; set; }
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Lines Opacity", GroupName = "Parameters", Order = 3)]
		public float StrokeOpacity
		{ get; set; }
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Fill Opacity", GroupName = "Parameters", Order = 4)]
		public float FillOpacity
		{ get; set; }
		[XmlIgnore]
		[Display(ResourceType = typeof(Custom.Resource), Name = "Draw Rectangles", Description = "Draw Rectangles instead of lines for the zones", GroupName = "Parameters", Order = 5)]
		public bool DrawRectAngles
		{ get; set; }
		#endregion
		/// <summary>
		/// pdh and pdl hold the previous day's high and low, cdh, cdl and cdo the current day's
		/// high, low and open, and tV the tick value.
		/// </summary>
		private double pdh, pdl, cdh, cdl, cdo, tV, zl, zh;
		/// <summary>
		/// si means a zone was opened this trading day, hb means the latest zone closed past bp,
		/// and he means a bar pierced the band's far edge since the bars last stayed out of the
		/// band.
		/// </summary>
		private bool si, hb, lb, he;
		DateTime cd;
		List<zone> znl;
		#region Series
		private NinjaTrader.NinjaScript.Series<double> direction;
		#endregion
		private SessionIterator sessionIterator;
		#region Lic
		bool ic(){
			if(this.Instrument.MasterInstrument.InstrumentType == InstrumentType.Future)
			{
				return false;
			}
			return true;
		}
		#endregion
	}
}
