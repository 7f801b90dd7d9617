#region Using declarations
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using NinjaTrader.Gui.Tools;
using NinjaTrader.Data;
using SharpDX;
using SharpDX.Direct2D1;
using System.Windows.Media;
using System.Windows.Controls;
#endregion

//This namespace holds Drawing tools in this folder and is required. Do not change it. 
namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// Adds nothing to PriceLevel. All behaviour comes from the base class under a separate type
	/// name.
	/// </summary>
	public class TrendLevel : PriceLevel
	{
		public TrendLevel()
		{
		}	
	}
}
