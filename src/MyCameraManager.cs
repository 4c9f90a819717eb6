/*
 * Steers the camera through a state machine in FixedUpdate, and other scripts set its scene when
 * the ball lands. FLOAT follows the ball's forward motion. The glass and out states turn the
 * camera toward the ball. After FINISH_TIME they report through MyGameManager.Finish, with 0 for
 * GLASS_IN, 1 for GLASS_OUT and 2 for TRAPGLASS_IN, and reset finifhTimer.
 */
using UnityEngine;

public class MyCameraManager : MonoBehaviour {

    public	enum	Scene {

        INIT,
        FLOAT,
        GLASS_IN,
        GLASS_OUT,
        TRAPGLASS_IN,
        RESULT

    }

	public	const float FINISH_TIME = 2f;
	
	public	Scene		scene;

	public	GameObject	camera;
	public	GameObject	ball;
	
	public	float		finifhTimer;


    void Start () {
	
	}
	
	void	FixedUpdate () {
		
		switch (scene) {

			case	Scene.INIT:
				scene = Scene.FLOAT;
				break;

			case	Scene.FLOAT:
				if( ball != null ){
					// Only the ball's z velocity is copied, so the camera keeps its height and
					// side position while tracking forward. It aims at the ball only during READY.
					camera.GetComponent<Rigidbody>().velocity = new Vector3(0,0,ball.GetComponent<Rigidbody>().velocity.z);

					if(MyGameManager.instance.myBallManager.scene == MyBallManager.Scene.READY){
						camera.transform.LookAt(ball.transform);
					}
				}

				break;

			case	Scene.GLASS_IN:
				camera.transform.rotation = Quaternion.Slerp( camera.transform.rotation, Quaternion.LookRotation( ball.transform.position - camera.transform.position ) ,0.1f);
				// Each step closes 10% of the rotation gap and 5% of the distance to a point one
				// unit above the ball.
				camera.transform.position = Vector3.Lerp( camera.transform.position,ball.transform.position + new Vector3(0, 1, 0) , 0.05f);

				if( finifhTimer == 0 ){
					camera.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
				}
				
				// Inside FixedUpdate, deltaTime is the fixed step, so 2 seconds take a fixed
				// number of steps. The velocity zeroing at timer 0 runs only on the first step of
				// each state.
				finifhTimer += Time.deltaTime;
			
				if( FINISH_TIME <= finifhTimer ) {
					finifhTimer = 0;
					MyGameManager.instance.Finish(0);
				}

				break;

			case	Scene.GLASS_OUT:

				camera.GetComponent<Rigidbody>().velocity = new Vector3(0,0,ball.GetComponent<Rigidbody>().velocity.z);
			
				camera.transform.rotation = Quaternion.Slerp( camera.transform.rotation, Quaternion.LookRotation( ball.transform.position - camera.transform.position ) ,0.1f);


				if( finifhTimer == 0 ){
					camera.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
				}
				
				finifhTimer += Time.deltaTime;
			
				if( FINISH_TIME <= finifhTimer ) {
					finifhTimer = 0;
					MyGameManager.instance.Finish(1);
				}
				break;

			case	Scene.TRAPGLASS_IN:
				camera.transform.rotation = Quaternion.Slerp( camera.transform.rotation, Quaternion.LookRotation( ball.transform.position - camera.transform.position ) ,0.1f);
				camera.transform.position = Vector3.Lerp( camera.transform.position,ball.transform.position + new Vector3(0, 1, 0) , 0.05f);
				
				if( finifhTimer == 0 ){
					camera.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
				}

				finifhTimer += Time.deltaTime;
				
				if( FINISH_TIME <= finifhTimer ) {
					finifhTimer = 0;
                    MyGameManager.instance.Finish(2);
				}

				break;
            case Scene.RESULT:
                camera.GetComponent<Rigidbody>().velocity = Vector3.zero;
                break;
        }
	}
}
