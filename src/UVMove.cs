/*
 * Scrolls a texture by adding speed times elapsed time to its offset each frame; speedX 0.5 shifts
 * it half a texture width per second.
 */
using UnityEngine;

public class UVMove : MonoBehaviour {
	
	public float speedX = 0.5f;
	public float speedY;
	private float timeWentX = 0.0f;
	private float timeWentY = 0.0f;
	public string TexName = "_MainTex";
	
	
	
	void Start () {
	
	
	}
	// Update is called once per frame
	void Update (){
		
        //开始时间增量
        timeWentY += speedY * Time.deltaTime;
		timeWentX += speedX * Time.deltaTime;
        // Writes to sharedMaterial, so every object using that material scrolls together.
        renderer.sharedMaterial.SetTextureOffset ( TexName ,new Vector2 ( timeWentX , timeWentY ) );
		
	}
}
