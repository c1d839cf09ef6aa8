/*
 * Splits a 400 by 400 area centered on (ox, oy) in x and z into a 4 by 4 grid with one collision
 * layer per cell. After InitColideLayer fills collideLayers, SetIgnoreLayer disables physics
 * between non-neighboring cells, and UpdateLayer moves each object in gameObjects onto its current
 * cell's layer.
 */
using UnityEngine;
using System.Collections.Generic;

public  class ObjectLayerManager  {

	public static Dictionary<int, List<GameObject>>   lay_objects = new Dictionary<int, List<GameObject>>(); //子对象
	
	public static List<GameObject>       gameObjects = new List<GameObject>(); //大对象
	
	public const int colNum = 4;
	
	public const int rowNum = 4;
	
	static float ox = 0;
	
	static float oy = 0;
	
	const float sceneWidth = 400;
	
	const float sceneLength = 400;
	
	public const float  cellWidth = 100;
	
	public const float  cellHeight = 100;
	
	public static int[] collideLayers = new int[16];
	
	private static int  ComputerLayer(Vector3 pot)
	{
		float bottom = ox - sceneWidth/2;
		float top = oy + sceneLength/2;
		// The left edge is ox - 200 and the top edge oy + 200 on z, so rows run from +z down: (60,
		// y, -30) gives keyX 260/100 = 2, keyY 230/100 = 2, cell 10; keys stay within 0–3 only
		// inside the square.
		int keyX = (int)((pot.x - bottom)/cellWidth);
		int keyY = (int)((top-pot.z)/cellHeight);
		return  collideLayers[keyY*4+keyX];
	}
	
	public static void   UpdateLayer()
	{
		for(int i= 0; i< gameObjects.Count; i++)
		{
			int layer = ComputerLayer(gameObjects[i].transform.position);
			gameObjects[i].layer = layer;
		}
	}
	
	public static void  InitColideLayer()
	{
		for(int i = 0; i< collideLayers.Length; i++)
			collideLayers[i] = LayerMask.NameToLayer("" + i);
	}
	
	public static void SetIgnoreLayer()
	{
		for(int i = 0; i< collideLayers.Length; i++)
		{
			for(int j = 0; j< collideLayers.Length; j++)
			{
				if(i != j && !IsAdjacent(i,j))
					Physics.IgnoreLayerCollision(collideLayers[i],collideLayers[j]); 
			}
		}
	}
	
	public static  bool IsAdjacent(int i,int j)
	{
		int ii = i/4;
		
		int jj = i%4;
		
		int iii = j/4;
		
		int jjj = j%4;
		
		int x = Mathf.Abs(ii - iii);
		
		int z = Mathf.Abs(jj - jjj);
		
		// Diagonal cells count as neighbors: 5 (row 1, column 1) and 10 (row 2, column 2) are
		// adjacent, while 0 and 2 are not.
		if(x > 1|| z > 1)
			return false;
		
	    return true;
	}
}
