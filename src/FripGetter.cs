/*
 * Detects a quick flick along one axis and reports its sign through FripAction. Update records the
 * press position and time, and on release OutDrag checks the distance along that axis and the
 * elapsed time against thresholds before invoking the callback.
 */
using UnityEngine;

public class FripGetter : MonoBehaviour {

	private Vector3 onDragMousePosition;

	private float screenSize;

	[SerializeField]
	private float arrowValue = 100f;

	[SerializeField]
	private float arrowTime =0.5f;

	[SerializeField]
	private Direction	direction;

	private float	onTime;

	public System.Action<float> FripAction;

	void Start () {
		// Scales pixel distances by screen size. On 1920x1080 this is 1000/3000, so a 400 px drag
		// scores about 133 and clears the default arrowValue of 100.
		screenSize = 1000f / (Screen.width + Screen.height);

	}

	void Update () {
		if(Input.GetMouseButtonDown(0)){
			OnDrag();
		}

		else if(Input.GetMouseButtonUp(0)){
			OutDrag();
		}
	}

	private enum Direction {
		Horizontal,
		Vertical
	}

	public void OnDrag(){
		onDragMousePosition = Input.mousePosition;
		onTime = Time.time;
	}

	public void OutDrag(){
		float	mouseDistance_X = Vector3.Distance(ActiveDistanceCheck(onDragMousePosition),  ActiveDistanceCheck( Input.mousePosition))* screenSize;
		float	onTimeDistance = Time.time - onTime;


		if(mouseDistance_X > arrowValue  && onTimeDistance < arrowTime){
			
			if(direction == Direction.Horizontal){
				// Start minus end is positive when the pointer moved left, or down in the vertical
				// branch, and that reports +1.
				if(onDragMousePosition.x - Input.mousePosition.x > 0){
					
					if(FripAction != null){
						FripAction(1);
					}
				}
				else{
					if(FripAction != null){
						FripAction(-1);
					}
				}
			}

			else if(direction == Direction.Vertical){
				if(onDragMousePosition.y - Input.mousePosition.y > 0){
					if(FripAction != null){
						FripAction(1);
					}
				}
				else{
					if(FripAction != null){
						FripAction(-1);
					}
				}
			}
		}
	}

	private Vector3 ActiveDistanceCheck(Vector3 c){
		if(direction == Direction.Horizontal){
			return( new Vector3( c.x , 0 ,0 ) );
		}
		else if(direction == Direction.Vertical){
			return( new Vector3( 0 , c.y ,0 ) );
		}

		return Vector3.zero;
	}
}
