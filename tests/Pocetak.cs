using UnityEngine;
using Xunit;

public class Pocetak : Igra
{
	[Fact]
	public void ScenaNulaSeUcitava()
	{
		Assert.Equal(0, Application.loadedLevel);
		Assert.Empty(Engine.Izuzeci);
	}
}
