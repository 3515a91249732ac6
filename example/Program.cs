// The start: does the engine's part for the logo scene. It builds the scene's objects inactive, sets
// their fields as the scene would, activates them, then steps frames until the game asks for the
// main menu, and prints what the game did.
using System;
using System.Reflection;
using UnityEngine;

public static class LogoScene
{
	// Builds the logo scene: Constants (its serialized data written by sceneData), a main camera, the
	// interface manager, the material manager and the logo menu with its label and arriving decorators.
	public static SF2LogoController Build(Action<Constants> sceneData)
	{
		GameObject camera = new GameObject("Main Camera");
		camera.AddComponent<Camera>();
		camera.tag = "MainCamera";
		GameObject constants = new GameObject("Constants");
		constants.active = false;
		sceneData(constants.AddComponent<Constants>());
		constants.active = true;
		UIManager.Create();
		new GameObject("MaterialManager").AddComponent<MaterialManager>();

		GameObject go = new GameObject("SF2Logo");
		go.active = false;
		SF2LogoController logo = go.AddComponent<SF2LogoController>();
		logo.uiiLable = UIElement.Create<UIIndicator>();
		// The scene holds one row per LableState, in its order.
		logo.uiiLable.states.Clear();
		foreach (SF2LogoController.LableState state in Enum.GetValues(typeof(SF2LogoController.LableState)))
			logo.uiiLable.states.Add(new Rect(0.25f * (int)state, 0f, 0.25f, 1f));
		logo.uilCurrent = UIElement.Create<UILayer>();
		logo.uilCurrent.AddElement(logo.uiiLable);
		FirstTimeDecorator firstTime = go.AddComponent<FirstTimeDecorator>();
		LocalizationDecorator localization = go.AddComponent<LocalizationDecorator>();
		ADDecorator ad = go.AddComponent<ADDecorator>();
		ad.showAD = true;
		firstTime.decorator = localization;
		localization.decorator = ad;
		logo.getDecorator = firstTime;
		go.active = true;
		return logo;
	}

	// What the engine does when it loads a scene: writes a serialized field, private ones included.
	public static void Serialize(object target, string field, object value)
	{
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(target, value);
	}
}

public static class Program
{
	public static int Main()
	{
		SF2LogoController logo = LogoScene.Build(delegate(Constants constants)
		{
			Constants.RuntimeAppInfoPairAdMobParams adMob = new Constants.RuntimeAppInfoPairAdMobParams();
			adMob.key = RuntimeAppInfo.Type.Lite;
			adMob.data = new Constants.AdMobParams();
			adMob.data.id = "example-banner";
			LogoScene.Serialize(constants, "adMobParamsValue", new Constants.RuntimeAppInfoPairAdMobParams[] { adMob });
			Constants.RuntimeAppInfoPairLableState lable = new Constants.RuntimeAppInfoPairLableState();
			lable.key = RuntimeAppInfo.Type.Lite;
			lable.data = SF2LogoController.LableState.Lite;
			LogoScene.Serialize(constants, "logoLableStateValues", new Constants.RuntimeAppInfoPairLableState[] { lable });
		});
		Console.WriteLine("Logo scene built; edition " + RuntimeAppInfo.current.type + ", platform " + RuntimeAppInfo.current.platform + ", label row " + (SF2LogoController.LableState)logo.uiiLable.states.IndexOf(logo.uiiLable.uv));
		int frames = 0;
		while (Application.loadedLevel != (int)Level.Type.MainMenu && frames < 100)
		{
			StandIn.Step(1f / 30f);
			frames++;
		}
		Console.WriteLine("Screen orientation: " + Screen.orientation);
		Console.WriteLine("Ad adapter: " + (ADManager.current == null ? "none" : ADManager.current.GetType().Name) + ", ads shown: " + (ADManager.current != null && ADManager.current.show));
		Leaderboard leaderboard = (Leaderboard)UnityEngine.Object.FindObjectOfType(typeof(Leaderboard));
		Console.WriteLine("Leaderboard adapter: " + (leaderboard == null ? "none" : leaderboard.GetType().Name));
		Console.WriteLine("Fish bucks: " + Burse.current.ShowMoney() + ", language chosen: " + Localization.current.useLanguage + ", first screen param: " + Level.current.param);
		Console.WriteLine("After " + frames + " frame(s) the game loaded level " + (Level.Type)Application.loadedLevel + "; logo menu " + (logo == null ? "unloaded" : "still there"));
		return Application.loadedLevel == (int)Level.Type.MainMenu ? 0 : 1;
	}
}
