using UnityEngine;
using UnityStandIn;

public class CoinsTests : TestScene
{
	static void BuildCoins()
	{
		GameObject holder = new GameObject("CoinsHolder");
		TextMesh text = new GameObject("CoinsText", typeof(TextMesh)).GetComponent<TextMesh>();
		text.transform.SetParent(holder.transform);
		CoinsKontroler k = new GameObject("CoinsKontroler").AddComponent<CoinsKontroler>();
		k.brojCoinaTextovi = new[] { text };
	}

	[Fact]
	public void SpentCoinsStayAcrossASceneReload()
	{
		UnityEngine.PlayerPrefs.SetInt("brojKoina", 250);
		Engine.RegisterScene(5, "Coins", BuildCoins);
		Engine.LoadSceneNow(5);
		Engine.Frames(2);
		Assert.Equal("250", GameObject.Find("CoinsText").GetComponent<TextMesh>().text);

		Assert.False(GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().ProveriDaLiImaDovoljnoKoina(300));
		Assert.True(GameObject.Find("CoinsKontroler").GetComponent<CoinsKontroler>().ProveriDaLiImaDovoljnoKoina(50));
		Relaunch();
		Engine.RegisterScene(5, "Coins", BuildCoins);
		Engine.LoadSceneNow(5);
		Engine.Frames(2);
		Assert.Equal("200", GameObject.Find("CoinsText").GetComponent<TextMesh>().text);
	}
}
