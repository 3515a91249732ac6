/*
 * Builds the logo scene through LogoScene.Build, serializing settings for each edition into
 * Constants, then steps one 0.03 s frame and checks what start-up set up: screen orientation, the
 * ad adapter, the logo label, water textures by quality, platform services, the launch param,
 * calibration, the wallet and loading the main menu. The first test runs the default free Lite
 * edition on the default platform. The second switches to Android and maps the default bundle id
 * to Pro.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	public StartTests()
	{
		StandIn.Reset();
	}

	[Fact]
	public void Job01_LogoSceneSetsUpTheFreeEditionAndLoadsTheMainMenu()
	{
		// Set before the build; start-up is expected to store it as the accelerometer's default
		// position.
		StandIn.acceleration = new Vector3(-0.5f, 0.1f, -0.8f);
		Constants.MaterialQualityData water = new Constants.MaterialQualityData();
		water.key = new Material();
		Texture low = new Texture();
		// Only a Low quality texture is given for the water material, and start-up is expected to
		// apply it.
		water.data = new Constants.MaterialQualityData.QualityPairTexture[] { new Constants.MaterialQualityData.QualityPairTexture { key = ScreenInfo.Quality.Low, data = low } };
		SF2LogoController logo = LogoScene.Build(delegate(Constants c)
		{
			Constants.AdMobParams ad = new Constants.AdMobParams();
			LogoScene.Serialize(c, "adMobParamsValue", new[] { new Constants.RuntimeAppInfoPairAdMobParams { key = RuntimeAppInfo.Type.Lite, data = ad } });
			LogoScene.Serialize(c, "materialsQualityDataValues", new Constants.MaterialQualityData[] { water });
			LogoScene.Serialize(c, "logoLableStateValues", new[] { new Constants.RuntimeAppInfoPairLableState { key = RuntimeAppInfo.Type.Lite, data = SF2LogoController.LableState.Lite } });
		});
		UIIndicator label = logo.uiiLable;

		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.IsType<AdMobIOSAdapter>(ADManager.current);
		Assert.Equal(new Rect(0.75f, 0f, 0.25f, 1f), label.uv);
		Assert.Same(low, water.key.mainTexture);

		// One frame runs start-up: services come up, the main menu scene loads and the logo
		// controller is destroyed.
		StandIn.Step(0.03f);

		Assert.NotNull(Object.FindObjectOfType(typeof(GameCenterAdapter)));
		Assert.True(ADManager.current.show);
		Assert.Equal(Level.Param.Localization, Level.current.param);
		Assert.Equal(new Vector3(-0.5f, 0.1f, -0.8f), Accelerometer.defaultPosition);
		Assert.Equal(0, Burse.current.ShowMoney());
		Assert.Equal((int)Level.Type.MainMenu, Application.loadedLevel);
		Assert.True(logo == null);
	}

	[Fact]
	public void PaidEditionOnAndroidGetsItsBonusAndNoAds()
	{
		StandIn.platform = RuntimePlatform.Android;
		// A language already stored in PlayerPrefs means the launch param is not Localization.
		PlayerPrefs.SetInt(Constants.LANGUAGE, (int)SystemLanguage.Spanish);
		LogoScene.Build(delegate(Constants c)
		{
			LogoScene.Serialize(c, "bundleIDValues", new[] { new Constants.StringPairRuntimeAppInfo { key = c.defaultBundleID, data = RuntimeAppInfo.Type.Pro } });
			LogoScene.Serialize(c, "inneractiveParamsValue", new[] { new Constants.RuntimeAppInfoPairInneraciveParams { key = RuntimeAppInfo.Type.Pro, data = new Constants.InneractiveParams() } });
			LogoScene.Serialize(c, "openfeintParamsValue", new[] { new Constants.RuntimeAppInfoPairOpenFeintParams { key = RuntimeAppInfo.Type.Pro, data = new Constants.OpenFeintParams() } });
		});
		StandIn.Step(0.03f);

		Assert.IsType<InneractiveAndroidAdapter>(ADManager.current);
		Assert.NotNull(Object.FindObjectOfType(typeof(OpenFeintAndroidAdapter)));
		Assert.False(ADManager.current.show);
		// Pro starts with proBonusMoney in the wallet and ads stay hidden.
		Assert.Equal(Constants.current.proBonusMoney, Burse.current.ShowMoney());
		Assert.NotEqual(Level.Param.Localization, Level.current.param);
	}
}
