using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GooglePlayGamesManager : SingletonDontDestroy<GooglePlayGamesManager>
{
         

	public GooglePlayGamesManager ()
	{
	}

	#region 
	public static bool googlePlaySignIn = false;
	#endregion

	public static void Initialize (System.Action action)
	{

		#if UNITY_EDITOR
		SignIn (action);
		#elif UNITY_ANDROID
		SignIn (action);
		#endif
		
		
		
		
		
	}

	public static void SignIn (System.Action action)
	{



		GooglePlayGames.PlayGamesPlatform.Activate ();


		Social.localUser.Authenticate ((bool success) => {
			Debug.Log ("login: " + success);

			if (success) {
				googlePlaySignIn = true;

				
				if (action != null) action.Invoke();

			

			}else{
				if (action != null) action.Invoke();
			}

			

		});



	}//SignIn




	public static void SignOut ()
	{
		(Social.Active as GooglePlayGames.PlayGamesPlatform).SignOut ();
		googlePlaySignIn = false;
	}

	public static void GooglePlayScoreSet(int score,string id)
	{
		Social.ReportScore(score,id,(bool success)=>{
			Debug.Log("login: " + success);

			if(success){

			}


		});

	}

}
