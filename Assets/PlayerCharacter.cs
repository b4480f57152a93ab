/*
 * Holds static player state shared by other scripts: the Item inventory list, the Item and spawned
 * GameObject in hand, and the piece's slot index. MyGUIrev sets these on a button click, and Move
 * clears InUse when a block is dropped or returned.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerCharacter : MonoBehaviour {

		private static int _indexOfPiece;
		private static GameObject _inHand;
		private static List<Item> _inventory = new List<Item>();
		private static Item _inUse;

		public static List<Item> Inventory {
				get { return _inventory; }
		}

		private static bool _needOnePiece = true;
		private static bool _haveOnePiece = false;

		public static bool NeedOnePiece {
				get { return _needOnePiece; }
				set { _needOnePiece = value; }
		}

		public static bool HaveOnePiece {
				get { return _haveOnePiece; }
				set { _haveOnePiece = value; }
		}

		public static GameObject InHand
		{
				get {return _inHand;}
				set {_inHand = value; }
		}

		public static int IndexOfPiece
		{
				get { return _indexOfPiece; }
				set { _indexOfPiece = value; }
		}

		public static Item InUse
		{
				get { return _inUse; }
				set { _inUse = value; }
		}

		// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
