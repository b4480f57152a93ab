/*
 * Scrolls the camera vertically while the mouse sits in a thin band at the top or bottom of the
 * screen. It moves the shelf and every NewInventory menu item by the same amount, so they stay
 * fixed on screen. Scrolling stops once the view's edge passes the y of LimitTop or LimitButtom.
 */
using UnityEngine;

public class ScreenScroll : MonoBehaviour {

		public GameObject LimitButtom;
		public GameObject LimitTop;

		private NewInventory newInv;
		private GameObject shelf;

		private float mPosY;
		private float camPosY;
		private float limitMin;
		private float limitMax;

		private float scrollHeight;
		private float scrollSpeed;

		private Vector3 moveAmount;

		// Use this for initialization
		void Start () {

				newInv = GameObject.Find ( "NewInventory" ).GetComponent<NewInventory> ();
				shelf = GameObject.Find ( "shelf" );
				// The band is 1% of the screen height by integer division, for example 8 px on an
				// 800 px screen.
				scrollHeight = Screen.height / 100;
				scrollSpeed = 10;
				limitMin = LimitButtom.transform.position.y;
				limitMax = LimitTop.transform.position.y;

		}
	
		// Update is called once per frame
		void Update () {
	
				mPosY = Input.mousePosition.y;
				camPosY = Camera.main.transform.position.y;
				
				moveAmount = Vector3.down * scrollSpeed * Time.deltaTime;

				// The camera y minus orthographicSize gives the bottom edge of the orthographic
				// view.
				if ( mPosY < scrollHeight &&
				    camPosY - Camera.main.orthographicSize > limitMin ) {

						Camera.main.transform.Translate ( moveAmount );	
						shelf.transform.Translate ( moveAmount );
						foreach ( GameObject go in newInv.itemsOnMenu )
								go.transform.Translate ( moveAmount );

				}

				if ( mPosY >= Screen.height - scrollHeight &&
				     camPosY + Camera.main.orthographicSize < limitMax ) {
						
						Camera.main.transform.Translate ( -moveAmount );
						shelf.transform.Translate ( -moveAmount );
						foreach ( GameObject go in newInv.itemsOnMenu )
								go.transform.Translate ( -moveAmount );

				}

		}
}
