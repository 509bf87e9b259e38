/*
 * Keeps two rows of UI images, hop and hopPos, cycling around a center marker. When not dragging,
 * it snaps the panel toward the nearest image. Each Update rebuilds the distance arrays, then
 * ScrollHop and ScrollHopPos measure each image's horizontal offset from center. Images more than
 * 5 units off are moved by a whole row width, and the nearest one is tracked in minImgNum before
 * the panel is lerped toward it. Both passes write minImgNum and call LerpToIMG, and the hopPos
 * pass runs second each frame. StartDrag and EndDrag switch the snapping off and on, and
 * NextScroll and BackScroll tween the panel by 1.5 units.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollLv7 : MonoBehaviour {

	private static ScrollLv7 scroll = null;
	public static ScrollLv7 Scroll
	{
		get
		{
			if(scroll == null)
			{
				scroll = FindObjectOfType<ScrollLv7>();
			}
			return scroll;
		}
	}

	public RectTransform panel;	//Where our IMGs are
	public Image[] hop;	//Our IMGs
	public Image[] hopPos;	//Our IMGs
	public RectTransform center;
	public GameObject nextScroll;
	public GameObject backScroll;


	public bool checkNext;
	public bool checkThay;

	public float[] distance;	//distance from center to IMG
	public float[] distancePos;	//distance from center to IMG
	public float[] distReposition;
	public float[] distRepositionPos;
	public bool dragging = false;	//check is dragging 

	public int imgDistance;	//distance between IMG

	public int amount;
	public int minImgNum;	//Nearest IMG to the center

	public int constance;
	public int arrayLength = 5;


	// Use this for initialization
	void Start () {

		// Spacing is measured from the first two images; the row-width wrap below multiplies this
		// value by arrayLength.
		imgDistance = (int)Mathf.Abs(hop[1].GetComponent<RectTransform>().anchoredPosition.x - hop[0].GetComponent<RectTransform>().anchoredPosition.x);
	}



	void Update()
	{
		// The arrays are recreated every frame at arrayLength, so a changed arrayLength takes
		// effect on the next frame.
		distance = new float[arrayLength];
		distReposition = new float[arrayLength];
		distancePos = new float[arrayLength];
		distRepositionPos = new float[arrayLength];

		ScrollHop ();
		ScrollHopPos ();
	}



	void ScrollHop()
	{
		//Check distance
		for (int i = 0; i < arrayLength; i++)
		{
			// hop is read from index amount, so it needs at least amount + arrayLength entries; a
			// positive offset means the image is left of center in world x.
			distReposition [i] = center.GetComponent<RectTransform> ().position.x - hop [i + amount].GetComponent<RectTransform> ().position.x;
			distance [i] = Mathf.Abs (distReposition [i]);

			// With arrayLength 5 and spacing 100, an image more than 5 units left of center moves
			// right by 500 in anchoredPosition, one full row.
			if (distReposition[i] > 5)
			{
				float curX = hop [i + amount].GetComponent<RectTransform> ().anchoredPosition.x;
				float curY = hop [i + amount].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 nextPos = new Vector2 (curX + (arrayLength * imgDistance), curY);
				hop [i + amount].GetComponent<RectTransform> ().anchoredPosition = nextPos;
			}

			if (distReposition[i] < -5)
			{
				float curX = hop [i + amount].GetComponent<RectTransform> ().anchoredPosition.x;
				float curY = hop [i + amount].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 nextPos = new Vector2 (curX - (arrayLength * imgDistance), curY);
				hop [i + amount].GetComponent<RectTransform> ().anchoredPosition = nextPos;
			}
		}

		for (int i = 0; i < arrayLength; i++)
		{
			// Each entry is compared with the whole array's minimum; on a tie the last matching
			// index wins.
			if (Mathf.Min (distance) == distance [i])
			{
				
				minImgNum = i + amount;
			}
			// Unless checkThay is set, only images within 2 units of center keep their box
			// collider, so only the centered one is tappable; exactly 2 leaves the collider as it
			// was.
			if (checkThay == false)
			{

				if (distance [i] < (2))
				{
					hop [i + amount].GetComponent<BoxCollider2D> ().enabled = true;
				}
				else if (distance [i] > (2))
				{
					hop [i + amount].GetComponent<BoxCollider2D> ().enabled = false;
				}
			}
		}

		if (dragging == false)
		{
			// Negating the image's anchored x moves the panel so that image sits at the panel's
			// origin.
			LerpToIMG (-hop [minImgNum].GetComponent<RectTransform> ().anchoredPosition.x);
		}
	}

	void ScrollHopPos()
	{
		//Check distance
		for (int i = 0; i < arrayLength; i++)
		{
			distRepositionPos [i] = center.GetComponent<RectTransform> ().position.x - hopPos [i].GetComponent<RectTransform> ().position.x;
			distancePos [i] = Mathf.Abs (distRepositionPos [i]);

			if (distRepositionPos[i] > 5)
			{
				float curX = hopPos [i].GetComponent<RectTransform> ().anchoredPosition.x;
				float curY = hopPos [i].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 nextPos = new Vector2 (curX + (arrayLength * imgDistance), curY);
				hopPos [i].GetComponent<RectTransform> ().anchoredPosition = nextPos;
			}

			if (distRepositionPos[i] < -5)
			{
				float curX = hopPos [i].GetComponent<RectTransform> ().anchoredPosition.x;
				float curY = hopPos [i].GetComponent<RectTransform> ().anchoredPosition.y;

				Vector2 nextPos = new Vector2 (curX - (arrayLength * imgDistance), curY);
				hopPos [i].GetComponent<RectTransform> ().anchoredPosition = nextPos;
			}
		}

		for (int i = 0; i < arrayLength; i++)
		{
			if (Mathf.Min (distancePos) == distancePos [i])
			{
				// hopPos is read from index 0 without amount, and this overwrites the minImgNum
				// chosen by ScrollHop.
				minImgNum = i;
			}

		}

		if (dragging == false)
		{
			LerpToIMG (-hopPos [minImgNum].GetComponent<RectTransform> ().anchoredPosition.x);
		}
	}



	public void NextScroll()
	{
			// The tween changes world position, while the snap in LerpToIMG works on
			// anchoredPosition.
			iTween.MoveTo(panel.gameObject, new Vector3(panel.transform.position.x + 1.5f, panel.transform.position.y), 0.3f);


	}

	public void BackScroll()
	{
			iTween.MoveTo(panel.gameObject, new Vector3(panel.transform.position.x - 1.5f, panel.transform.position.y), 0.3f);

	}

	/// <summary>
	/// Moves a fraction deltaTime * 10 of the remaining distance each frame, about a sixth at 60
	/// fps; a frame of 0.1 s or longer reaches the target at once, since Lerp clamps t to 1.
	/// </summary>
	void LerpToIMG(float position)
	{
		//Lerp to right position
		
		float newX = Mathf.Lerp (panel.anchoredPosition.x, position,Time.deltaTime *10f);
		Vector2 newPos = new Vector2 (newX, panel.anchoredPosition.y);
		panel.anchoredPosition = newPos;
	}


	public void StartDrag()	
	{
		// While dragging, neither scroll pass lerps, so the drag alone moves the panel.
		dragging = true;
	}

	public void EndDrag()	
	{
		dragging = false;
	}

}
