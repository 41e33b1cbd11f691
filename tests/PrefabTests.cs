/*
 * Plays the PrefabTest scene, then checks the cube grid and its material switching frame by frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The runtime-prefab test script, run through the PrefabTest scene.
public class PrefabTests
{
	[Fact]
	public void CopiesTheCubeIntoAGridAndAlternatesItsMaterialEachFrame()
	{
		Player.Play("PrefabTest", "");
		testPrefabAtRuntime test = GameObject.Find("PrefabTest").GetComponent<testPrefabAtRuntime>();
		Engine.Step();
		GameObject[] cubes = Engine.SceneObjects().Where(go => go.name == "Cube(Clone)").ToArray();
		// Five rows of seven cubes make 35, each at (column, 1, row).
		Assert.Equal(35, cubes.Length);
		for (int row = 0; row < 5; row++)
			for (int column = 0; column < 7; column++)
				Assert.Single(cubes, go => go.transform.position == new Vector3(column, 1, row));
		Assert.All(cubes, go => Assert.Same(test.materialList[1], go.renderer.material));
		Engine.Step();
		Assert.All(cubes, go => Assert.Same(test.materialList[0], go.renderer.material));
	}
}
