/*
 * Moves its parent between two fixed horizontal positions and reacts to trigger hits. A "Hurdle"
 * hit ends the run: it stops both scrolling backgrounds, hides the timer and both tutorial
 * objects, and shows the blast and the retry panel. A "Stones" hit adds 2 to the score, which is
 * kept only as text in the labels.
 */
using UnityEngine;

public class CarController : MonoBehaviour 
{

	public GameObject[] movingBg;

	public GameObject[] tutorial;

	public GameObject thisParent;

	public GameObject blast;

	public GameObject retryPanel;

	Vector3 tempPos;

	public GameObject time;

	public UILabel score;

	public UILabel finalScore;

	int mouseScore;

	bool Once = true;

	// Use this for initialization
	void Start () 
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}


	public void OnMoveLeft()
	{
		// Only x is replaced, so y and z stay where they were. A left move sets x to 80 and a
		// right move sets it to -80.
		tempPos = thisParent.transform.localPosition;
		tempPos.x = 80;
		thisParent.transform.localPosition = tempPos;
	}

	public void OnMoveRight()
	{
		tempPos = thisParent.transform.localPosition;
		tempPos.x = -80;
		thisParent.transform.localPosition = tempPos;
	}

	void OnTriggerEnter(Collider col)
	{

		if(col.CompareTag("Hurdle"))
		{
			time.SetActive(false);
			// This needs at least two entries in movingBg, each with a background_movement
			// component. The same holds in both tutorial methods.
			movingBg[0].GetComponent<background_movement>().enabled = false;
			movingBg[1].GetComponent<background_movement>().enabled = false;
			Singleton<SoundManager>.Instance.PlayMouseTrapSound ();
			blast.SetActive(true);
			retryPanel.SetActive(true);
			tutorial[0].SetActive(false);
			tutorial[1].SetActive(false);
		}
		if(col.CompareTag("Stones"))
		{
			// The label text is the score's only store. For example, "4" becomes 6 and is written
			// to both labels. Text that is not a number makes int.Parse throw.
			mouseScore = int.Parse(score.text);
			mouseScore = mouseScore + 2;
			score.text = mouseScore.ToString();
			finalScore.text = mouseScore.ToString();
			// Hiding the stone stops the same object from adding score again.
			col.gameObject.SetActive(false);
			Singleton<SoundManager>.Instance.PlayMouseEatSound ();
		}
	}

	void ActiveTutorial()
	{
		tutorial[1].SetActive(true);
		movingBg[0].GetComponent<background_movement>().enabled = false;
		movingBg[1].GetComponent<background_movement>().enabled = false;

	}

	void ActiveTutorial2()
	{
		tutorial[0].SetActive(true);
		movingBg[0].GetComponent<background_movement>().enabled = false;
		movingBg[1].GetComponent<background_movement>().enabled = false;
	}



}
