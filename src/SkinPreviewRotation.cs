/*
 * Spins a skin preview around the vertical axis: with no touch, or while the pointer is over a
 * button, it turns slowly at LowSpeed. A moving first touch turns it against the drag, scaled by
 * MobileSpeed, and a touch held still leaves it in place.
 */
using UnityEngine;

public class SkinPreviewRotation : MonoBehaviour {
	public float speed;
	public float MobileSpeed;
	public float LowSpeed;

	[HideInInspector]
	public bool OnButtun;
	void Start () {
	
	}
	

	void Update () {

		if(!OnButtun)
		{
			if( Input.touchCount>0)
			{
				if(Input.GetTouch(0).phase == TouchPhase.Moved)
				{
					Touch  touch = Input.GetTouch(0);
					transform.Rotate(Vector3.up * -touch.deltaPosition.x * MobileSpeed * Time.deltaTime);
				}
			}else if(Input.touchCount<=0)
			{
				transform.Rotate(Vector3.up * LowSpeed * Time.deltaTime);

			}
		}else 
		{
			transform.Rotate(Vector3.up * LowSpeed * Time.deltaTime);
		}


	}

	public void EnterButtun()
	{
		OnButtun=true;
	}
	public void ExitButtun()
	{
		OnButtun= false;
	}
}
