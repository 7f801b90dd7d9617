using NinjaTrader.NinjaScript.Indicators.ZennoLor;
using Xunit;

public class LicenceTests
{
	[Fact]
	public void RalritorDayRangeIsRefusedByTheLicenceCheck(){
		Assert.False(new RalritorDayRange().IsLicensed);
	}
}
