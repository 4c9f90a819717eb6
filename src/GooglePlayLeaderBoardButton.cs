/*
 * On click, asks GooglePlayGamesManager to sign in while its sign-in flag is false, and otherwise
 * opens the social leaderboard UI.
 */
using UnityEngine;

public class GooglePlayLeaderBoardButton : MonoBehaviour {
    public void OnClick() {
        //未ログインなら、ログイン
        if (GooglePlayGamesManager.googlePlaySignIn == false) {
            GooglePlayGamesManager.SignIn(null);
        }
        //ログイン済みなら、リーダーボード表示
        else {
            Social.ShowLeaderboardUI();
        }
    }
    void SignIn() {
        GooglePlayGamesManager.googlePlaySignIn = true;
    }
	
}
