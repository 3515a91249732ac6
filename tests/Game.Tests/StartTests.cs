using UnityEngine;
using Xunit;

public class StartTests
{
	public StartTests()
	{
		StandIn.Reset();
	}

	static T Pair<T, K, D>(K key, D data) where T : Constants.Pair<K, D>, new()
	{
		T pair = new T();
		pair.key = key;
		pair.data = data;
		return pair;
	}

	[Fact]
	public void Job01_LogoSceneSetsUpTheFreeEditionAndLoadsTheMainMenu()
	{
		StandIn.acceleration = new Vector3(-0.5f, 0.1f, -0.8f);
		Constants.MaterialQualityData water = new Constants.MaterialQualityData();
		water.key = new Material();
		Texture low = new Texture();
		water.data = new Constants.MaterialQualityData.QualityPairTexture[] { Pair<Constants.MaterialQualityData.QualityPairTexture, ScreenInfo.Quality, Texture>(ScreenInfo.Quality.Low, low) };
		SF2LogoController logo = LogoScene.Build(delegate(Constants c)
		{
			Constants.AdMobParams ad = new Constants.AdMobParams();
			LogoScene.Serialize(c, "adMobParamsValue", new Constants.RuntimeAppInfoPairAdMobParams[] { Pair<Constants.RuntimeAppInfoPairAdMobParams, RuntimeAppInfo.Type, Constants.AdMobParams>(RuntimeAppInfo.Type.Lite, ad) });
			LogoScene.Serialize(c, "materialsQualityDataValues", new Constants.MaterialQualityData[] { water });
			LogoScene.Serialize(c, "logoLableStateValues", new Constants.RuntimeAppInfoPairLableState[] { Pair<Constants.RuntimeAppInfoPairLableState, RuntimeAppInfo.Type, SF2LogoController.LableState>(RuntimeAppInfo.Type.Lite, SF2LogoController.LableState.Lite) });
		});
		UIIndicator label = logo.uiiLable;

		Assert.Equal(ScreenOrientation.LandscapeLeft, Screen.orientation);
		Assert.IsType<AdMobIOSAdapter>(ADManager.current);
		Assert.Equal(label.states[(int)SF2LogoController.LableState.Lite], label.uv);
		Assert.Same(low, water.key.mainTexture);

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
		PlayerPrefs.SetInt(Constants.LANGUAGE, (int)SystemLanguage.Spanish);
		LogoScene.Build(delegate(Constants c)
		{
			LogoScene.Serialize(c, "bundleIDValues", new Constants.StringPairRuntimeAppInfo[] { Pair<Constants.StringPairRuntimeAppInfo, string, RuntimeAppInfo.Type>(c.defaultBundleID, RuntimeAppInfo.Type.Pro) });
			LogoScene.Serialize(c, "inneractiveParamsValue", new Constants.RuntimeAppInfoPairInneraciveParams[] { Pair<Constants.RuntimeAppInfoPairInneraciveParams, RuntimeAppInfo.Type, Constants.InneractiveParams>(RuntimeAppInfo.Type.Pro, new Constants.InneractiveParams()) });
			LogoScene.Serialize(c, "openfeintParamsValue", new Constants.RuntimeAppInfoPairOpenFeintParams[] { Pair<Constants.RuntimeAppInfoPairOpenFeintParams, RuntimeAppInfo.Type, Constants.OpenFeintParams>(RuntimeAppInfo.Type.Pro, new Constants.OpenFeintParams()) });
		});
		StandIn.Step(0.03f);

		Assert.IsType<InneractiveAndroidAdapter>(ADManager.current);
		Assert.NotNull(Object.FindObjectOfType(typeof(OpenFeintAndroidAdapter)));
		Assert.False(ADManager.current.show);
		Assert.Equal(Constants.current.proBonusMony, Burse.current.ShowMoney());
		Assert.NotEqual(Level.Param.Localization, Level.current.param);
	}
}
