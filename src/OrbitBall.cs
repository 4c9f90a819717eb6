/*
 * Drives the ball used for the trajectory preview. While the ball manager stays in READY, it
 * records its own position every physics step. When it hits ground tagged MapGround, it passes the
 * recorded points to OrbitLineWrite and destroys itself. If the state leaves READY, it is
 * destroyed without drawing anything.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OrbitBall : MonoBehaviour
{
	//軌道予測のボールにアタッチしているスクリプトです

	public Rigidbody rigidBody;//Rigidbodyがキャッシュされます
	[SerializeField]
	private GameObject endParticle;//放たない状態に戻った時のパーティクル

	[SerializeField]
	private TrailRenderer trailRenderer;

	private float defaultTime;
	private bool farstUpdate = false;



	//以上システム処理スクリプト//

	[SerializeField]
	private Color normalColor;//通常時のカラー
	[SerializeField]
	private Color inputColor;//入力時のカラー

	private List<Vector3> positionNode;//描写情報(ライン表示には使用しない)

	private bool hited;//ヒット処理済みチェック

	// Use this for initialization
	void Start () {

		defaultTime = trailRenderer.time;
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable()
	{//有効になった時のイベント
		// The list is created on the next FixedUpdate, so every enable, including reuse of the
		// same object, starts with an empty path.
		farstUpdate = true;
	}

	IEnumerator TrailReset()
	{
		trailRenderer.time = -1;
		yield return null;
		trailRenderer.time = .6f;
	}

	void FixedUpdate()
	{
		if(hited)
		{
			return;
		}


		if (farstUpdate)
		{//初回行動の時、初期化する
			farstUpdate = false;
			positionNode = new List<Vector3>();
		}
		if (MyGameManager.instance.myBallManager.scene != MyBallManager.Scene.READY)
		{//ボールが放たれる時に、破棄する
			Destroy(gameObject);
			return;
		}
		positionNode.Add(transform.position);
	}

	void OnCollisionEnter(Collision collisionInfo)
	{//ヒット時

		if(collisionInfo.gameObject.name != "Ball")
		{
			if (collisionInfo.gameObject.tag == "MapGround")
			{//地面とヒットした
				hited = true;
				// The end point is moved 0.8 back along z from where the ball landed.
				MyGameManager.instance.myBallManager.OrbitLineWrite(positionNode.ToArray(), transform.position + Vector3.back * 0.8f/*　オフセット*/);
				Destroy(gameObject);
			}
		}
        
	}
}
