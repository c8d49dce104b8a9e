/*
 * Battle slot that, when bombed, fires a piece out of each open arm and then clears itself.
 * splitPiece holds four flags in the order of the arms placed by SetBombPiece (+y, +x, -y, -x),
 * and SetCrossBombData shows an arm only where its flag is 1. RotateDir shifts the flags one place
 * so each arm moves to the next position in that order. Bomb skips closed arms and arms pointing
 * off the grid, launches the rest with the incoming damage, then replaces the cell with a blank
 * and punches the object away.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SplitBombSlot : BattleFieldSlot
{
	/// <summary>
	/// Four arrow copies; index i is launched with direction value i + 1.
	/// </summary>
	private List<GameObject> bombPieces;
	private GameObject triangle;
	public SplitBombSlot (SlotData _slotData) : base(_slotData)
	{
		// Needs bombPieces, which GenSlotElement fills. The slot keeps its own copy of the arms, so
		// turning or editing them changes no level it was loaded from; a list too short for four
		// arms gives four closed ones, as it shows none.
		_slotData.splitPiece = (_slotData.splitPiece == null || _slotData.splitPiece.Count < 4) ? new List<int>{0,0,0,0} : new List<int>(_slotData.splitPiece);
		SetCrossBombData(_slotData.splitPiece);
	}

	public void Bomb(AttackData _attackData){
		for (int i = 0; i < bombPieces.Count; i++) {
			// Zero marks a closed arm, which fires nothing.
			if(slotData.splitPiece[i] == 0){
				continue;
			}
			// Arm 0 gives value 1 and arm 3 gives value 4; the switch drops an arm aimed past the
			// grid edge, e.g. Up in row 0.
			BombType target = (BombType)(i + 1);
			bool canGen = false;
			switch(target){
			case BombType.Up:
				if(slotData.row > 0)
					canGen = true;
				break;
			case BombType.Down:
				if(slotData.row < Devour.instance.mapY - 1)
					canGen = true;
				break;
			case BombType.Left:
				if(slotData.col > 0)
					canGen = true;
				break;
			case BombType.Right:
				if(slotData.col < Devour.instance.mapX - 1)
					canGen = true;
				break;
			}
			if(canGen){
				// The clone takes the arm's world position and rotation and is parented to the
				// battle zone, so it does not go away with this slot's object.
				GameObject clone = (GameObject)Instantiate(bombPieces[i], bombPieces[i].transform.position, bombPieces[i].transform.rotation);
				clone.transform.parent = BattleFieldZone.GetInstance().zone.transform;
				
				AttackData temp = new AttackData(clone);
				temp.SetBombPieceDir(target);
				temp.launchCol = slotData.col;
				temp.launchRow = slotData.row;
				//同样attack伤害
				temp.damage = _attackData.damage;

				Devour.instance.LaunchBombPieceTransmit(temp, 0);
			}
		}

		Devour.instance.PlayExplosionEffect(slotParent.transform.position);
		// The cell becomes a blank slot while this object still plays its punch before
		// DestroyGameObject removes it.
		BattleFieldZone.GetInstance().ReplaceWithSpecificSlot(slotData.row, slotData.col ,(int)SlotType.Blank);
		
		PlayBombAnimation();
	}

	//歡轉Dir方向
	public void RotateDir(){
		// Needs exactly four flags; anything else is logged and nothing turns.
		if(slotData.splitPiece == null || slotData.splitPiece.Count != 4){
			Debug.LogError("Pieces Data error.");
			return ;
		}

		//列表后移
		int tempStatus = slotData.splitPiece[slotData.splitPiece.Count - 1];
		for (int i = slotData.splitPiece.Count - 1; i >= 0; i--) {
			if(i == 0){
				slotData.splitPiece[i] = tempStatus;
			}else{
				slotData.splitPiece[i] = slotData.splitPiece[i - 1];
			}
		}
		SetCrossBombData(slotData.splitPiece);
	}

	//Bomb Pieces Data
	public void SetCrossBombData(List<int> _piecesStatus){
		// The given list itself becomes slotData.splitPiece; a list without four entries is logged
		// and the arms keep their current visibility.
		slotData.splitPiece = _piecesStatus;
		if(_piecesStatus == null || _piecesStatus.Count != 4){
			Debug.LogError("Pieces Data error.");
			return ;
		}
		for (int i = 0; i < _piecesStatus.Count; i++) {
			bombPieces[i].SetActive(_piecesStatus[i] == 1);
		}
	}
	
	/// <summary>
	/// Returns the slot's own list, not a copy; edits to it reach slotData but not the shown arms
	/// until SetCrossBombData runs.
	/// </summary>
	public List<int> GetCrossBombData(){
		return slotData.splitPiece;
	}
	
	
	
	/// <summary>
	/// Builds the holder, a red sphere at 0.4 scale and four hidden arrows at 0.5 scale; no arm is
	/// shown until the constructor applies the flags.
	/// </summary>
	protected override void GenSlotElement(){
		slotSymbol = new GameObject("SlotSymbol");
		slotSymbol.transform.parent = slotParent.transform;
		slotSymbol.transform.localScale = Vector3.one;
		slotSymbol.transform.localPosition = Vector3.zero;
		slotSymbol.SetActive(true);

		GameObject circle = GameObject.CreatePrimitive(PrimitiveType.Sphere);
		circle.transform.parent = slotSymbol.transform;
		circle.transform.localPosition = Vector3.zero;
		circle.transform.localScale = Vector3.one * 0.4f;
		circle.transform.GetComponent<Renderer>().material.color = Color.red;
		CreateTriangle();
		bombPieces = new List<GameObject>();
		for (int i = 0; i < 4; i++) {
			GameObject clone = (GameObject)GameObject.Instantiate(triangle);
			clone.name = string.Format("Piece{0}", i);
			clone.transform.parent = slotSymbol.transform;
			clone.transform.localScale = Vector3.one * 0.5f;
			clone.SetActive(false);
			bombPieces.Add(clone);
		}
		SetBombPiece();
		symbolColor = Color.blue;
	}

	/// <summary>
	/// The template points to +y; turning about z by -90, 180 and 90 points arms 1, 2 and 3 to +x,
	/// -y and -x, each 0.25 from the centre.
	/// </summary>
	private void SetBombPiece(){
		bombPieces[0].transform.localPosition = new Vector3(0,0.25f,0);
		bombPieces[1].transform.localPosition = new Vector3(0.25f,0,0);
		bombPieces[1].transform.localEulerAngles = new Vector3(0,0,-90);
		bombPieces[2].transform.localPosition = new Vector3(0,-0.25f,0);
		bombPieces[2].transform.localEulerAngles = new Vector3(0,0,180);
		bombPieces[3].transform.localPosition = new Vector3(-0.25f,0,0);
		bombPieces[3].transform.localEulerAngles = new Vector3(0,0,90);
	}
	
	/// <summary>
	/// One triangle with its apex at (0, 0.5, 0), kept inactive under slotParent as the source for
	/// the arm copies.
	/// </summary>
	private void CreateTriangle(){
		triangle = new GameObject();
		triangle.name = "Triangle";
		Mesh triMesh = new Mesh();
		Vector3[] vertices = {
			new Vector3(-0.4f,0,0), //A
			new Vector3(0,0.5f,0), //B
			new Vector3(0.4f,0,0), //C
		};
		
		int[] tris = {
			0,1,2, //face front
		};
		
		triMesh.vertices = vertices;
		triMesh.triangles = tris;
		triangle.AddComponent<MeshFilter>().mesh = triMesh;
		triangle.AddComponent<MeshRenderer>();
		triangle.transform.parent = slotParent.transform;
		triangle.SetActive(false);
	}

		/// <summary>
		/// Same punch as the other slots but with the amount's sign flipped and lasting 0.35 s.
		/// </summary>
		private void PlayBombAnimation(){ 
		Hashtable args = new Hashtable(); 
		args.Add("easetype", iTween.EaseType.easeOutSine); 
		args.Add("time", 0.35f);
		args.Add ("amount", Vector3.one * -0.8f); 
		args.Add("oncomplete", "DestroyGameObject"); 
		args.Add("oncompletetarget", Devour.instance.gameObject); //Call Script
		args.Add("oncompleteparams", slotParent); 
		iTween.PunchScale(slotParent, args);
	}

	public override void DestroySlot ()
	{
		// Base teardown runs first, then each arm copy still alive is destroyed.
		base.DestroySlot ();
		
		if(bombPieces != null && bombPieces.Count > 0){
			bombPieces.ForEach((s) => {
				if(s != null){
					GameObject.Destroy(s);
				}
			});
		}
	}

}
