/*
 * Grid tile that records its cell, item id and sorting order, and glides toward a target point
 * while isActive is set. Callers set the target with newItem or setPosition, place the tile with
 * setPositionStart, then set isActive; Update clears it once the tile is within 0.05 units.
 */
using UnityEngine;

public class Item : MonoBehaviour {

	public int _i;
	public int _j;
	public int _idItem;
	public int _order;

	public float _x;
	public float _y;
	
	public bool isActive = false;

	// Use this for initialization
	void Start () {
	  
	}
	
	// Update is called once per frame
	void Update () {
		if(!isActive) return;
		if(isActive ==true){
			// The arrival check runs before the step, so a tile 0.25 away moves to 0.15, then
			// 0.05, then 0, and is deactivated on the fourth frame.
			if(check()){
				isActive = false;
			}
			moveItem();
		}
	}
	void initItem(){
		
	}
	public void newItem(int i, int j, float x, float y, int idItem, int order){
		_i = i;
		_j = j;
		_x = x;
		_y = y;
		_idItem = idItem;

		_order= order;
	}

	public void setPositionStart(float x, float y){
		transform.position = new Vector3(x,y,0);
	}
	public void moveItem(){
		// Steps at most 0.1 units per frame, not scaled by frame time, and never overshoots the
		// target at z 0.
		transform.position = Vector3.MoveTowards(transform.position,new Vector3(_x,_y,0),0.1f);
	}
	public bool check(){
		if(Vector3.Distance(transform.position,new Vector3(_x,_y,0))<0.05f){
			return true;
		}
		return false;
	}
	public void setIJ(int i, int j){
		_i = i;
		_j = j;
	}
	public void setPosition(float x, float y){
		_x = x;
		_y = y;
	}
	public void setOrder(int order){
		_order = order;
	}

	public void setSprite(Sprite _sprite, int order){
		gameObject.GetComponent<SpriteRenderer> ().sprite = _sprite;
		gameObject.GetComponent<SpriteRenderer> ().sortingOrder = order;
	}
	public void setScale(float scale){
		transform.localScale = new Vector3(scale, scale, 1f);
	}
	public void setScaleHardMode(float scale){
		transform.localScale = new Vector3(scale * Config.xScale, scale * Config.yScale, 1f);
	}
	public void setRotation(float angle){
		transform.localEulerAngles = new Vector3 (0, 0, angle);
	}
	public void removeItem(){
		Destroy (gameObject, 0.1f);
	}
}
