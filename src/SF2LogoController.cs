/*
 * Starts the app from the logo scene. Awake creates the platform's ad manager, picks the logo
 * label state for the build type and its position for the screen proportion, and sets the screen
 * textures. Start takes control with no previous controller, creates the platform's score service
 * adapter and loads the main menu.
 */
using UnityEngine;

public class SF2LogoController : MenuController 
{
	public UIIndicator uiiLable;
	
	public float sceneTime;
	
	public enum LableState
	{
		Pro,
		HD,
		HD_Pro,
		Lite
	}
	
	void Awake()
	{
		Keyboard.fix();
		
		if(RuntimeAppInfo.current.platform == RuntimePlatform.Android)
			ADManager.Create<InneractiveAndroidAdapter>();
		else
			ADManager.Create<AdMobIOSAdapter>();
		
		uiiLable.ChangeState((int)Constants.GetDataFromPairArray<RuntimeAppInfo.Type, LableState>(Constants.current.logoLableStates, RuntimeAppInfo.current.type));
		uiiLable.transform.localPosition = Constants.GetDataFromPairArray<ScreenInfo.Proportion, Vector3>(Constants.current.lablePositions, ScreenInfo.current.proportion);
		
		ScreenInfo.current.SetTextures();
	}
	
	void Start()
	{	
		GetDelegateControl(null);
		
		if(RuntimeAppInfo.current.platform == RuntimePlatform.Android)
			Creatable.Create<OpenFeintAndroidAdapter>();
		else
			Creatable.Create<GameCenterAdapter>();
		
		Level.current.Load(Level.Type.MainMenu);
	}
	
	protected override void RegisterButtons ()
	{}
	
	protected override void UnRegisterButtons ()
	{}
}
