/*
 * Android launcher activity, fixed to landscape and kept as a single instance. It creates
 * GameMain, sets the game's window as its content view and runs it.
 */
#region Using Statements
using Android.App;
using Android.Content.PM;
using Android.OS;
using Microsoft.Xna.Framework;

#endregion

namespace SailorOffLights_Android
{
	/// <summary>
	/// Listing these configuration changes makes Android pass them to the activity rather than
	/// recreate it, which would restart the game.
	/// </summary>
	[Activity (Label = "水手關燈",
		MainLauncher = true,
		Icon = "@drawable/icon",
		Theme = "@style/Theme.Splash",
		AlwaysRetainTaskState = true,
		LaunchMode = LaunchMode.SingleInstance,
		ScreenOrientation = ScreenOrientation.Landscape,
		ConfigurationChanges = ConfigChanges.Keyboard | ConfigChanges.KeyboardHidden | ConfigChanges.Orientation)]
	public class Activity1 : AndroidGameActivity
	{
		/// <summary>
		/// 在應用程式第一次啟動時建立
		/// </summary>
		/// <param name="bundle"></param>
		protected override void OnCreate (Bundle bundle)
		{
			base.OnCreate (bundle);

			// 設定為目前活動
			Game.Activity = this;

			// Game.Activity is already set by the time GameMain is constructed.
			var game = new SailorOffLights.GameMain ();

			// 將遊戲視窗設為活動的內容畫面
			SetContentView (game.Window);

			// Activity 啟動遊戲
			game.Run ();
		}

		/// <summary>
		/// 離開遊戲時呼叫
		/// </summary>
		protected override void OnDestroy ()
		{
			base.OnDestroy ();
		}
	}
}
