/*
 * Drives a transform from an AnimationCurve in a coroutine started at Start, after an optional
 * delay.
 */
using UnityEngine;
using System.Collections;

public class TransformAnimation : MonoBehaviour {

	[SerializeField]
	private	AnimationCurve	animationCurve;

	[SerializeField]
	private	Type	type;

	[SerializeField]
	private	Vector3	direction;

	[SerializeField]
	private	float	startDelay;

	private	float	time;

	[SerializeField]
	private	float	timeScale = 1f;

	[SerializeField]
	private	float	timeMax = -1;

	void Start () {
		StartCoroutine(UpdateAnimatioin());
	}

	IEnumerator UpdateAnimatioin(){
		
		if(startDelay > 0){
			yield return new WaitForSeconds(startDelay);
		}
		
		while(true){
			yield return null;
			
			if(type == Type.Position){
				// Position and rotation apply the curve value as a step every frame, so they
				// accumulate. Scale is assigned directly from the curve value each frame.
				transform.Translate(direction * animationCurve.Evaluate(time) * timeScale);
			}
			else if(type == Type.Rotation){
				transform.Rotate(direction * animationCurve.Evaluate(time) * timeScale);
			}
			else if(type == Type.Scale){
				transform.localScale = direction * animationCurve.Evaluate(time) * timeScale;
			}
			
			time += Time.deltaTime;
			
			// A timeMax of zero or less means no limit.
			if(timeMax > 0 && time > timeMax){
				enabled = false;
				yield break;
			}
		}
	}


	private enum Type{
		Position,
		Rotation,
		Scale
	}
}
