using System.Collections.Generic;
using Xunit;

public class CocheTemporadaStatsTests
{
	[Fact]
	public void SeasonStandingsPutMorePointsFirstAndTiesByName()
	{
		var tabla = new List<CocheTemporadaStats> {
			new CocheTemporadaStats("Beta", 1, 1, "B", "1:00.00", 10, 10, 60f),
			new CocheTemporadaStats("Gamma", 2, 2, "C", "1:01.00", 25, 15, 61f),
			new CocheTemporadaStats("Alfa", 3, 3, "A", "1:02.00", 10, 5, 62f),
		};
		tabla.Sort();
		Assert.Equal(new[] { "Gamma", "Alfa", "Beta" }, tabla.ConvertAll(c => c.nombreConductor));
	}
}
