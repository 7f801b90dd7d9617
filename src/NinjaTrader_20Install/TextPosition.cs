/*
 * Names five positions for placing text in a drawing tool. Each position is shown under a display
 * name looked up in the custom resource set.
 */
#region Using declarations
using System.ComponentModel;
using System.ComponentModel.DataAnnotations;
using System.Xml.Serialization;
using NinjaTrader.Cbi;
using NinjaTrader.Gui;
using NinjaTrader.Gui.Chart;
using SharpDX;
using SharpDX.Direct2D1;
#endregion

namespace NinjaTrader.NinjaScript.DrawingTools
{
	/// <summary>
	/// The converter is named by string and reads each member's Display resource key to show its
	/// localized name.
	/// </summary>
	[TypeConverter("NinjaTrader.Custom.ResourceEnumConverter")]
	public enum TextPosition
	{
		[Display(ResourceType = typeof(Custom.Resource), Name = "Gui.Chart.Draw.BottomLeft")]
		BottomLeft,

		[Display(ResourceType = typeof(Custom.Resource), Name = "Gui.Chart.Draw.BottomRight")]
		BottomRight,

		[Display(ResourceType = typeof(Custom.Resource), Name = "Gui.Chart.Draw.Center")]
		Center,

		[Display(ResourceType = typeof(Custom.Resource), Name = "Gui.Chart.Draw.TopLeft")]
		TopLeft,

		[Display(ResourceType = typeof(Custom.Resource), Name = "Gui.Chart.Draw.TopRight")]
		TopRight
	}
}
