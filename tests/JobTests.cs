using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class JobTests {
	[Fact]
	public void VersionLabel() {
		Application.version = "1.2";
		GameObject label = new GameObject("Version");
		label.AddComponent<VersionText>();
		Engine.Frame(0.02f);
		Assert.Equal("v1.2", label.GetComponent<Text>().text);
	}
}
