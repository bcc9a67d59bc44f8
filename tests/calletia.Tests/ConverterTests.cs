using calletia.forms;
using com.biz.brarivan.cloud.beans;
using Xunit;

namespace calletia.Tests
{
	public class ConverterTests
	{
		[Fact]
		public void PriceAlertConverterShowsTheChosenLimitAndNothingOutsideTheSuggestions()
		{
			var converter = new PriceAlertESAConverter();
			var eks = new EKS { LimitSuggestionArray = new[] { "no alert", "5 %", "10 %" }, LimitChangePos = 0 };

			Assert.Equal("no alert", converter.Convert(eks, typeof(string), null, null));

			eks.LimitChangePos = 3;
			Assert.Null(converter.Convert(eks, typeof(string), null, null));
			Assert.Null(converter.Convert("not a price watch", typeof(string), null, null));
		}
	}
}
