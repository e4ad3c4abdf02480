/*
 * Once at start, gives every listed material the same render queue, which is 3000 unless set
 * otherwise.
 */
using UnityEngine;

public class RenderQueueSet : MonoBehaviour {

	public Material[] materials;
	public int renderQueue = 3000;

	void Start () {
		for(int i = 0; i < materials.Length; i++)
		{
			materials[i].renderQueue = renderQueue;
		}
	}
}
