/*
 * Checks the look of a run: material colours and ambient light chosen by map, weather particles
 * that start with the run and follow the bike, and GUI textures scaled to the screen.
 */
using UnityEngine;
using Xunit;

public class LookTests : GameTest {
	[Fact]
	public void MapLooksFollowTheMapAtTheRunsStart () {
		GameData.bigMapIndex = 2;
		GameData.smallMapIndex = 3;
		play ();
		CT_Material looks = controler.ct_material;
		Assert.Equal (135 / 255f, RenderSettings.ambientLight.g);
		Assert.Equal (236 / 255f, looks.shamolu1.color.g);
		Assert.Equal (95 / 255f, looks.shamoSkyBox.color.g);
		// setMaterial is then called directly with other index pairs, each checked on the material
		// it is expected to recolour.
		looks.setMaterial (2, 0);
		Assert.Equal (180 / 255f, looks.shamolu.color.g);
		looks.setMaterial (3, 1);
		Assert.Equal (22 / 255f, looks.snowSkyBox.color.g);
		looks.setMaterial (0, 1);
		Assert.Equal (135 / 255f, looks.chengshiSkyBox.color.r);
		looks.setMaterial (0, 2);
		Assert.Equal (5 / 255f, looks.chengshiSkyBox.color.r);
		looks.setMaterial (1, 0);
		Assert.Equal (150 / 255f, looks.snowSkyBox.color.r);
	}

	[Fact]
	public void WeatherStartsWithTheRunAndFollowsTheBike () {
		new GameObject ("rain").transform.parent = level;
		playStarted ();
		YuParticle rain = controler.ct_game.scene.rain.GetComponent<YuParticle> ();
		Assert.True (rain.particleSystem.isPlaying);
		moveBike (40);
		PlayerLoop.Frame ();
		// With the bike at z 40 the rain is expected at (4, 2.5, 42): 4 aside, 2.5 up and 2 ahead.
		Assert.Equal (new Vector3 (4, 2.5f, 42), rain.transform.position);
		Assert.False (controler.ct_game.scene.snow.active);
		controler.ct_particle.reset ();
		Assert.False (rain.gameObject.active);
	}

	[Fact]
	public void SnowKeepsTheParticleSwitch () {
		new GameObject ("snow").transform.parent = level;
		DebugGame.isParticleSystemHave = false;
		play ();
		Assert.False (controler.ct_game.scene.snow.active);
		DebugGame.isParticleSystemHave = true;
		// With the switch turned back on, start is called by hand and is expected to place the
		// snow at (-5, 4, 2).
		controler.ct_game.scene.snow.GetComponent<SnowParticle> ().start ();
		Assert.Equal (new Vector3 (-5, 4, 2), controler.ct_game.scene.snow.transform.position);
	}

	[Fact]
	public void GuiTexturesScaleToTheScreenNeverBelowAPixel () {
		Screen.width = 400;
		Screen.height = 960;
		play ();
		Assert.Equal (new Rect (0, 0, 50, 120), controler.dieClickUI.continuePic.pixelInset);
		// resultState is set before the tap, and the tap on addCoinPic is expected to open the
		// store.
		controler.resultClickUI.resultState = ResultClickUI.STATE.accountListShow;
		tap (controler.commonClickUI.addCoinPic);
		Assert.True (controler.commonClickUI.storeUi.gameObject.active);
		Assert.Equal (new Rect (0, 0, 45, 180), controler.commonClickUI.storeUi.goodsButton[0].guiTexture.pixelInset);
		GUITexture tiny = new GameObject ().AddComponent<GUITexture> ();
		tiny.pixelInset = new Rect (5, 5, 1, 1);
		tiny.gameObject.AddComponent<GUI_Scale> ();
		// A 1 by 1 inset is expected to come out 1 by 2, kept from shrinking below a pixel.
		Assert.Equal (new Rect (0, 0, 1, 2), tiny.pixelInset);
		Assert.True (GameData.isSmallScreen);
	}
}
