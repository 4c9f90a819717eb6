using UnityEngine;

public class ResetButton : MonoBehaviour{
	/// <summary>
	/// ボタンが押されたら
	/// </summary>
	public void OnClick (){
		// フェードアウトを0.5秒で行う
		// フェード終了後、メソッドを実行する
		ScreenFadeManager.Instance.FadeOut(0.5f, Color.black, () => {
			Debug.Log("フェードアウト完了");	// ログを出力

			// シーンの再読込
			Application.LoadLevel(Application.loadedLevel);
		});
	}
}
