/*
 * Handles the thrown ball's physics reactions. During SHOT it adds a quarter of the stage's wind
 * vector as a force on each physics step. The first hit on a beer-tagged collider sets hitBeer,
 * remembers the parent glass and spawns a splash. It then switches the camera to GLASS_IN, or to
 * TRAPGLASS_IN for BeerOutCollision. The first floor or rail hit switches the camera to GLASS_OUT.
 * SceneInit clears both flags and destroys the remembered glass.
 */
using UnityEngine;

public class MyBallObject : MonoBehaviour {

	public	bool	hitBeer;

	public	bool	hitFinish;

	private	GameObject 	glass;

	public	Rigidbody	rigidBody;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void	FixedUpdate(){

		if(MyGameManager.instance.myBallManager.scene == MyBallManager.Scene.SHOT){
			Vector3	force = MyGameManager.instance.myStageManager.windDilection;

			if(force != Vector3.zero){
				rigidBody.AddForce(force * 0.25f);
			}
		}
	}

	void	OnCollisionEnter(Collision collisionInfo){
		
		if(!hitBeer){
			if( collisionInfo.gameObject.tag == "Beer Collision" ){
				glass = collisionInfo.gameObject.transform.parent.gameObject;
				hitBeer = true;
				GameObject	effectObject = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Splash Particle"),
				                                              collisionInfo.transform.position + new Vector3(0,0.25f,0)  , 
				                                              collisionInfo.transform.rotation);
				MyGameManager.instance.myCameraManager.scene = MyCameraManager.Scene.GLASS_IN;

				// ギミック変更
				TargetObject targetObj = collisionInfo.transform.parent.gameObject.GetComponent<TargetObject>();
				// GlassIn is called only when the parent carries a TargetObject, and it receives
				// that object's gimicNumber and GameObject.
				if( targetObj != null ){
					MyGameManager.instance.GlassIn(
						targetObj.gimicNumber, targetObj.gameObject );
				}

            }
			else if( collisionInfo.gameObject.tag == "BeerOutCollision" ){
				glass = collisionInfo.gameObject.transform.parent.gameObject;
				hitBeer = true;
				GameObject	effectObject = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Splash Particle"),
				                                              collisionInfo.transform.position + new Vector3(0,0.25f,0)  , 
				                                              collisionInfo.transform.rotation);
				MyGameManager.instance.myCameraManager.scene = MyCameraManager.Scene.TRAPGLASS_IN;

				// ギミック変更
				TargetObject targetObj = collisionInfo.transform.parent.gameObject.GetComponent<TargetObject>();
				if( targetObj != null ){
					MyGameManager.instance.GlassIn(
						targetObj.gimicNumber, targetObj.gameObject );
				}

                MyGameManager.instance.scoreBoardManager.FoulBallEffect();
            }
		}
		
		// hitBeer does not guard this check, so a floor or rail contact after a beer hit still
		// switches the camera to GLASS_OUT.
		if(!hitFinish){
			if( collisionInfo.gameObject.tag == "Floor" || collisionInfo.gameObject.tag == "Rail" ){
				hitFinish = true;
				MyGameManager.instance.myCameraManager.scene = MyCameraManager.Scene.GLASS_OUT;
			}
		}

		// Sound plays on every matching contact, unlike the once-only flags: id 1 for beer, id 2
		// with an extra 1.3 argument for floor or rail, and id 3 for glass.
		if( collisionInfo.gameObject.tag == "Beer Collision" || collisionInfo.gameObject.tag == "BeerOutCollision" ){
			SoundManager.soundManager.SEPlay(1);
		}
		else if( collisionInfo.gameObject.tag == "Floor" || collisionInfo.gameObject.tag == "Rail" ){
			SoundManager.soundManager.SEPlay(2,1.3f);
		}
		else if( collisionInfo.gameObject.tag == "Glass" ){
			SoundManager.soundManager.SEPlay(3);
		}
	}

	public	void	SceneInit(){
		hitBeer = false;
		hitFinish = false;
		Destroy(glass);
	}
}
