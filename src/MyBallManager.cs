/*
 * Runs the aim-and-throw cycle as a state machine stepped from Update. INIT freezes the ball and
 * WAIT waits for a press on it. READY shows a pointer and a predicted path while the drag lasts.
 * SHOT launches the ball and times the round. While aiming, PredictionDestination keeps launching
 * probe objects with the velocity the real shot would get.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class MyBallManager : MonoBehaviour {

	public	enum	Scene	{

		INIT,
		WAIT,
		READY,
		SHOT,
	}

	//---------------------------------------------------------------------------
	//照準線を発射する加速度
	private	const	float	INITIAL_VELOCITY = 12.5f;
	//↑の終了時間
	private	const	float	FINISHED_TIME = 6f;

	

	public	MyBallObject		ballObject;
	public	Scene			scene;

	//照準線のPrefab
	[SerializeField]
	private	GameObject		predictionOrbitPrefab;

	//矢印のPrefab
	[SerializeField]
	private	GameObject		pointer;

	//落下地点のエフェクト
	[SerializeField]
	private Transform		orbitHitEffect;

	private	Vector3			touchUp;
	private	Vector3			touchDown;

	[HideInInspector]
	public	float			finishedTime;

	[SerializeField]
	private	float			powerY;
	[SerializeField]
	private	float			powerZ;

	[SerializeField]
	private	LineRenderer	lineRenderer;


	void Update () {
		if(!MyGameManager.instance.startUping){
			Manual();
		}
	}

	public	void	Manual(){

		Ray	ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		
		switch (scene) {
			case Scene.INIT: {
					
				lineRenderer.SetVertexCount(0);
					
				scene = Scene.WAIT;
					
				ballObject.rigidBody.isKinematic = true;
				break;
			}
			case Scene.WAIT: {
				
				RaycastHit	hit;
				
				// Only a fresh press whose ray hits a collider named Ball starts aiming. Time is
				// sped up tenfold during aiming so the probe objects finish their arcs quickly,
				// and release restores scale 1.
				if ( Input.GetButtonDown( "Fire1" ) && Physics.Raycast( ray,out hit ) && hit.collider.name == "Ball" ) {
					
					//方向をきめる矢印の表示
					pointer = (GameObject)Object.Instantiate(Resources.Load("Prefabs/Pointer"));
						
					//シーン移動
					scene = Scene.READY;
						
					//最初のタッチ位置を把握
					touchDown = Input.mousePosition;
					
					//時間を速めて
					Time.timeScale = 10f;
						
					//照準線の表示
					lineRenderer.enabled = true;

					orbitHitEffect.gameObject.SetActive(true);
						
					//照準線を作成する処理開始
					StartCoroutine(	PredictionDestination()	);
						
				}
				break;
			}
			case Scene.READY: {
				
				if ( Input.GetButtonUp( "Fire1" ) ) {
					
					//玉を可動化
					ballObject.rigidBody.isKinematic = false;
					
					//矢印を削除
					Object.Destroy(pointer);
					
					//シーン移動
					scene = Scene.SHOT;
					
					//落とした位置を取得
					touchUp = Input.mousePosition;
					
					//Cameraに対しての相対的なベクトルを作る
					int	vector = 0;
					// The release point is converted one unit in front of the camera, while
					// touchDown keeps the mouse z of 0. The difference between the two points is
					// then normalized.
					touchUp.z += 1f;
					vector = -1;
					touchUp = Camera.main.ScreenToWorldPoint( touchUp );
					touchDown = Camera.main.ScreenToWorldPoint( touchDown );
					
					Vector3	direction = ( touchUp - touchDown ).normalized;
					
					// x is negated, y is negated and scaled by powerY, and z is multiplied by the
					// new y and powerZ. With the camera facing +z, a downward drag normalized to
					// (0, -0.6, 0.8) with powerY 2 and powerZ 1.5 gives (0, 1.2, 1.44). After
					// INITIAL_VELOCITY that becomes a velocity of (0, 15, 18). An upward drag
					// makes both y and z negative.
					direction.x *= vector;
					direction.y *= vector * powerY;
					direction.z *= direction.y * powerZ;
					
					//ボールに力を加える
					ballObject.transform.GetComponent<Rigidbody>().velocity = direction * INITIAL_VELOCITY;
					
					//重力の復活
					ballObject.GetComponent<Rigidbody>().useGravity = true;
						
					//ボールを向かせる
					ballObject.transform.LookAt(ballObject.transform);
					
					//時間を動かす
					Time.timeScale = 1f;
					
					//照準線の削除
					lineRenderer.enabled = false;
					//発射位置エフェクトの削除
					orbitHitEffect.gameObject.SetActive(false);
					
						
					//ボール数管理
					MyGameManager.instance.scoreBoardManager.ZankiChenge(-1);
				}
				else {
					
					Vector3	mousePosition = Input.mousePosition;
					mousePosition.z = 1f;
					
					//矢印表示位置の調整
					pointer.transform.position = Camera.main.ScreenToWorldPoint(mousePosition) + ( ballObject.transform.position - Camera.main.ScreenToWorldPoint(mousePosition) ) * 0.5f;
					
					//矢印を向ける
					pointer.transform.LookAt ( new Vector3(	ballObject.transform.position.x , 
					                                       ballObject.transform.position.y, 
					                                       ballObject.transform.position.z ) );
					                          
					pointer.transform.Rotate( new Vector3( -( pointer.transform.rotation.x + 90 ) , -pointer.transform.rotation.y, -pointer.transform.rotation.z ) );
                          
					//矢印の長さ調整
					pointer.transform.localScale = new Vector3( pointer.transform.localScale.x, 
					                                           ( ballObject.transform.position - Camera.main.ScreenToWorldPoint( mousePosition ) ).magnitude * 0.5f, 
					                                           pointer.transform.localScale.z );
					                          
				}
    			break;
			}
			case Scene.SHOT: {
					
				// finishedTime counts up during SHOT. Once it reaches FINISHED_TIME of 6 seconds
				// with no beer hit, the round ends with Finish(1).
				finishedTime += Time.deltaTime;
					
				//規定以上の時間が経過したらまたはボールがほとんど動かなくなったら負け
				if( finishedTime >= FINISHED_TIME){
					if(!ballObject.hitBeer){
						MyGameManager.instance.Finish(1);
					}
				}
				else if ( 0.001f > ballObject.rigidBody.velocity.magnitude && !MyGameManager.instance.GameEnd ) {
					
					// A nearly still ball adds three extra deltaTimes, so the clock runs four
					// times as fast. A ball that stops at 2 seconds ends the round about 1 second
					// later.
					finishedTime += Time.deltaTime * 3f;
				}
				break;
			}
        }
	}


	/// <summary>
	/// Repeats while in READY, launching one probe per 0.5 seconds of scaled time, which is about
	/// every 0.05 real seconds at the tenfold time scale. Each probe uses the current cursor
	/// position and the same direction math as the release.
	/// </summary>
	private	IEnumerator	PredictionDestination(){
		
		while(scene == Scene.READY){
			
			Vector3	touchUpP = Input.mousePosition;
			
			int	vector = 0;
			touchUpP.z += 1f;
			vector = -1;
			touchUpP = Camera.main.ScreenToWorldPoint( touchUpP );
			Vector3	touchDownP = Camera.main.ScreenToWorldPoint( touchDown );
			
			Vector3	direction = ( touchUpP - touchDownP ).normalized;
			
			direction.x *= vector;
			direction.y *= vector * powerY;
			direction.z *= direction.y * powerZ;
			
			// make orbital
			GameObject	orbit = (GameObject)Object.Instantiate( predictionOrbitPrefab, ballObject.transform.position, ballObject.transform.rotation );
			orbit.transform.GetComponent<Rigidbody>().velocity = direction * INITIAL_VELOCITY;
			orbit.GetComponent<Rigidbody>().useGravity = true;
			orbit.transform.LookAt( orbit.transform );
			
			yield return new WaitForSeconds(0.5f);
		}		
	}

	public	void	OrbitLineWrite(Vector3[] nodes, Vector3 position){
		lineRenderer.SetVertexCount( nodes.Length );
		for ( int i = 0; i < nodes.Length; i++ ) {
			lineRenderer.SetPosition( i, nodes[i] );
		}
		orbitHitEffect.position = position;
	}
}
