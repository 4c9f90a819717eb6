/*
 * Pages a stage-selection panel in response to flicks from a FripGetter. Start subscribes to its
 * FripAction. Each flick moves nowPage within the icon count, tweens pageRoot to that page's
 * offset, and refreshes the page icons and label.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScroolPaneler : MonoBehaviour {

	[SerializeField]
	private	FripGetter	fripGetter;

	[SerializeField]
	private Image[]	pageIconImage;

	[SerializeField]
	private Sprite	onImage;
	[SerializeField]
	private Sprite	offImage;
	

	[SerializeField]
	private	Text		nowPageText;

	public	int		nowPage;

	[SerializeField]
	private	Direction		direction;

	public GameObject		pageRoot;
	public	float	pageInterval;

	private	Vector3	defaultRootPosition;

	void	Start () {
		fripGetter.FripAction = ScroolStagePanel;
		defaultRootPosition = pageRoot.transform.localPosition;
		WritePageIcon();
	}

	void	Update () {
	}

	void	ScroolStagePanel(float direction){

		if(direction > 0){
			
			if(nowPage + 1 >= pageIconImage.Length){return;}
			nowPage++;
		}
		else if(direction < 0){
			
			if(nowPage - 1 < 0){return;}
			nowPage--;
		}

		// Stops any running tween on pageRoot so a quick second flick starts a fresh move.
		iTween.Stop(pageRoot);

		if(this.direction == Direction.Horizontal){
			// Page n sits n times pageInterval in the negative direction. With pageInterval 800,
			// page 2 targets the starting x minus 1600.
			iTween.MoveTo(pageRoot,iTween.Hash("x",defaultRootPosition.x + nowPage * -pageInterval,"time",1.0f,"islocal",true));
		}
		else if(this.direction == Direction.Vertical){
			iTween.MoveTo(pageRoot,iTween.Hash("y",defaultRootPosition.y + nowPage * -pageInterval,"time",1.0f,"islocal",true));
		}

		WritePageIcon();
	}

	void	WritePageIcon(){
		for(int i = 0; i < pageIconImage.Length; i++){
			if(i == nowPage){
				pageIconImage[i].sprite = onImage;
			}
			else{
				pageIconImage[i].sprite = offImage;
			}
		}

		nowPageText.text = "Stage " + (nowPage + 1) ;
		
	}

	private enum Direction{
		Horizontal,
		Vertical
	}
}
