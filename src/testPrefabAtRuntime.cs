/*
 * Creates 35 copies of the cube in a 7 by 5 grid at height 1. Each frame, it gives every copy a
 * material from the first two entries of materialList.
 */
using UnityEngine;

[System.Serializable]
public class testPrefabAtRuntime : MonoBehaviour {

	public GameObject cube;
	public Material[] materialList;
	private UnityScript.Lang.Array cubeList = new UnityScript.Lang.Array();
	private int ctr = 0;

	public virtual  void SetTexture ( GameObject obj ,   int iIndex  )  {
		obj.renderer.material = materialList[iIndex];
	}

	public virtual  void Start ()  {
		for(var row  = 0; row < 5; row++) {
		for(var column  = 0; column < 7; column++) {
			var newGO  = (GameObject)Instantiate(cube, new Vector3(column, 1, row), Quaternion.identity);
			cubeList.Push(newGO);
		}
		}
	}

	public virtual  void Update ()  {
		ctr++;
		foreach(GameObject newGO  in cubeList) {
			// ctr grows by 2 for each cube and by 71 for each frame, so all cubes share one
			// material and switch between materials 0 and 1 every frame.
			var iIndex  = ctr % 2;
			ctr++;
			SetTexture(newGO, iIndex);
			ctr++;
		}
	}
}
