/*
 * Slot that cannot move and, when bombed, fires one arrow in its current direction across the
 * battle grid before the base bomb handling runs. GenSlotElement builds a red sphere with four
 * hidden triangle arrows, and SetDirSymbolStatus shows only the one whose index is the direction
 * value minus one. RotateDir steps that value through 1 to 4 and keeps bombType and
 * slotData.bombType equal. Bomb clones the shown arrow as the launched piece, and DestroySlot
 * removes the four arrow copies after the base teardown.
 */
using UnityEngine;
using System.Collections.Generic;

public class OriginBombSlot : BombSlotBase
{
	/// <summary>
	/// Inactive template arrow under slotParent; the four direction arrows are copies of it.
	/// </summary>
	private GameObject triangle;
	/// <summary>
	/// Arrow for direction value v sits at index v - 1, so values 1 to 4 map to indices 0 to 3.
	/// </summary>
	private List<GameObject> bombDirSymbol = new List<GameObject>();
	public OriginBombSlot (SlotData _slotData) : base(_slotData)
	{
		canMove = false;
		slotData.damage = 1;
	}
	
	public override void Bomb (AttackData _attackData)
	{
		// An arrow pointing off the grid is not launched, e.g. a slot in row 0 facing Up or in the
		// last column facing Right fires nothing, but base.Bomb still runs.
		bool canAttack = false;
		//如果不是第0行且Bomb方向为Up
		if(slotData.row > 0 &&  bombType == BombType.Up){
			canAttack = true;
		}
		//如果不是最後一行且Bomb方向为Down
		if(slotData.row < Devour.instance.mapY - 1 && bombType == BombType.Down){
			canAttack = true;
		}
		//如果不是第0列且Bomb方向为Left
		if(slotData.col > 0 && bombType == BombType.Left){
			canAttack = true;
		}
		//如果不是最後一列且Bomb方向为Right
		if(slotData.col < Devour.instance.mapX - 1 && bombType == BombType.Right){
			canAttack = true;
		}

		if(canAttack){
			// The clone takes the shown arrow's world position and rotation, and is parented to
			// the battle zone so it does not go away with this slot's object.
			GameObject clone = (GameObject)Instantiate(bombDirSymbol[(int)bombType -1], bombDirSymbol[(int)bombType -1].transform.position, bombDirSymbol[(int)bombType -1].transform.rotation);
			clone.transform.parent = BattleFieldZone.GetInstance().zone.transform;

			AttackData temp = new AttackData(clone);
			temp.SetBombPieceDir(bombType);
			temp.launchCol = slotData.col;
			temp.launchRow = slotData.row;

			// The piece starts from this slot's own row and column.
			Devour.instance.LaunchBombPieceTransmit(temp, 0);
		}
		
		base.Bomb(_attackData);
	}

	//歡轉Dir方向
	public void RotateDir(){
		if(slotData.bombType == 0){
			Debug.LogError("bomb type is wrong.");
			return;
		}
		int newBombType = (slotData.bombType + 1);
		if(newBombType > 4)
			newBombType = 1;
		bombType = (BombType)newBombType;
		slotData.bombType = newBombType;
		SetDirSymbolStatus();
	}

	/// <summary>
	/// Builds the symbol holder, a red sphere at 0.4 scale and four arrows at 0.5 scale, then
	/// starts facing Up.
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
		bombDirSymbol = new List<GameObject>();
		for (int i = 0; i < 4; i++) {
			GameObject triangleClone = (GameObject)GameObject.Instantiate(triangle);
			triangleClone.name = string.Format("Piece{0}", i);
			triangleClone.transform.parent = slotSymbol.transform;
			triangleClone.transform.localScale = Vector3.one * 0.5f;//三角錐iniScale
			triangleClone.SetActive(false);
			bombDirSymbol.Add(triangleClone);
		}
		
		//符號Dir Init
		bombType = BombType.Up;
		// Arrows must be placed before SetDirSymbolStatus shows one of them.
		SetBombPiece();
		SetDirSymbolStatus();
		
		symbolColor = Color.blue;
	}
	
	//瀏覽方向符號狀態	
	private void SetDirSymbolStatus(){
		for (int i = 1; i <= 4; i++){
			bombDirSymbol[i - 1].SetActive(i == (int)bombType);
		}
	}

	/// <summary>
	/// The template points to +y; turning it about z by -90, 180 and 90 points indices 1, 2 and 3
	/// to +x, -y and -x, each 0.25 from the centre.
	/// </summary>
	private void SetBombPiece(){
		bombDirSymbol[0].transform.localPosition = new Vector3(0,0.25f,0);

		bombDirSymbol[1].transform.localPosition = new Vector3(0.25f,0,0);
		bombDirSymbol[1].transform.localEulerAngles = new Vector3(0,0,-90);
		
		bombDirSymbol[2].transform.localPosition = new Vector3(0,-0.25f,0);
		bombDirSymbol[2].transform.localEulerAngles = new Vector3(0,0,180);
		
		bombDirSymbol[3].transform.localPosition = new Vector3(-0.25f,0,0);
		bombDirSymbol[3].transform.localEulerAngles = new Vector3(0,0,90);
	}

	/// <summary>
	/// One triangle with its apex at (0, 0.5, 0) and base from x -0.4 to 0.4, so an unturned copy
	/// points along +y.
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

	//調用基類，銷毀BattleSlot，OriginBombSlot源物件隱藏，手動Destroy
	public override void DestroySlot ()
	{
		// Base teardown runs first, then each arrow copy still alive is destroyed.
		base.DestroySlot ();

		if(bombDirSymbol != null && bombDirSymbol.Count > 0){
			bombDirSymbol.ForEach((s) => {
				if(s != null){
					GameObject.Destroy(s);
				}
			});
		}
	}
}
