using Microsoft.Xna.Framework;

namespace SailorOffLights
{
	/// <summary>
	/// Scene manager.
	/// </summary>
	public static class SceneManager
	{
		/// <summary>
		/// Scenes in the order the fade transitions move through them; SwitchScene only ever goes
		/// MainMenu to LevelSelect and GamePlay to MainMenu.
		/// </summary>
		public enum GameScene { MainMenu, LevelSelect, GamePlay }
		public static GameScene CurrentScene;
		public static TransformEffect TransformEffect;
		public static bool IsTransform = false;

		/// <summary>
		/// Sets the screen.
		/// </summary>
		/// <param name="gs">Gs.</param>
		public static void SetScreen(GameScene gs){
			CurrentScene = gs;
			IsTransform = false;
		}

		/// <summary>
		/// Switchs the scene.
		/// </summary>
		public static void SwitchScene(){
			if(TransformEffect.CurrentState == TransformEffect.TransformState.FadeOut){
				switch (CurrentScene) {
				case GameScene.MainMenu:
					SetScreen (GameScene.LevelSelect);
					break;
				case GameScene.GamePlay:
					SetScreen (GameScene.MainMenu);
					break;
				default:
					break;
				}
			}
		}

		/// <summary>
		/// Fades the effect and switch scene.
		/// </summary>
		public static void FadeEffectAndSwitchScene(bool isSwitchScene){
			// Passing false still starts a fade but leaves IsTransform unset, so callers can reuse
			// the fade for an in-menu change without a scene switch.
			if (isSwitchScene) {
				IsTransform = true;
			}
			TransformEffect.CurrentState = TransformEffect.TransformState.FadeIn;
		}
	}
}
