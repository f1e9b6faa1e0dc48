/*
 * Runs LevelLoadFade both ways; FadeOut expects the overlay to brighten until the old scene is
 * gone, FadeIn expects it to dim and then remove its own object.
 */
using UnityEngine;
using static Program;
using Xunit;

public class FadeTests
{
	static GUITexture FadeOut(GameObject marker)
	{
		GUITexture gui = GameObject.Find("Fade").guiTexture;
		float alpha = gui.color.a;
		Host.Step();
		Assert.True(gui.color.a > alpha);
		// The marker goes with the old scene once the level loads, and up to 10 frames are allowed
		// for that.
		for (int i = 0; i < 10 && marker; i++) Host.Step();
		Assert.False(marker);
		Assert.True(gui && gui.color.a < 1);
		return gui;
	}

	static void FadeIn(GUITexture gui)
	{
		float alpha = gui.color.a;
		Host.Step();
		Assert.True(gui.color.a < alpha);
		World.Run(10);
		Assert.False(gui);
		Assert.Null(GameObject.Find("Fade"));
	}

	[Fact]
	public void NoTextureFadesWhiteLoadsByNameAndDestroysItsTexture()
	{
		World.Clear();
		GameObject marker = Make("marker");
		LevelLoadFade.FadeAndLoadLevel("bare", (Texture2D)null, 0.1f);
		Texture2D texture = (Texture2D)GameObject.Find("Fade").guiTexture.texture;
		// With no texture given, the overlay makes a white one of its own, which the last
		// assertion expects destroyed with the fade; a caller's texture is kept.
		Assert.Equal(Color.white, texture.GetPixel(0, 0));
		GUITexture gui = FadeOut(marker);
		Assert.Equal("bare", Application.loadedLevelName);
		FadeIn(gui);
		Assert.False(texture);
	}

	[Fact]
	public void TextureFadeLoadsByIndexAndKeepsTheTexture()
	{
		World.Clear();
		GameObject marker = Make("marker");
		Texture2D texture = new Texture2D(1, 1);
		LevelLoadFade.FadeAndLoadLevel(2, texture, 0.1f);
		GUITexture gui = FadeOut(marker);
		Assert.Same(texture, gui.texture);
		Assert.Equal(2, Application.loadedLevel);
		FadeIn(gui);
		Assert.True(texture);
	}
}
