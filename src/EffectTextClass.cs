/*
 * Shows a floating text label over this object through the font engine's sprite system. trigger
 * records the object's position and rotation once, projects an offset point to the screen, creates
 * a colored string there and queues scale and alpha tweens, with timings derived from lifetime
 * minus 0.5 seconds. While active, Update re-projects that recorded world point each frame, so the
 * label follows camera movement but not later movement of the object. Once expirationTime passes,
 * Update removes the string and destroys the object. Awake caches the font engine, so trigger must
 * run after Awake.
 */
using UnityEngine;

public class EffectTextClass : MonoBehaviour {
	
	private FontEngine fontEngine;

	private float expirationTime;
	
	private bool activated;
	
	private int entityId = -1;

	private float lifetime = 5f;
	
	public Color stringColor = new Color(1f,1f,1f,1f);

	private Vector3 position = Vector3.zero;
	
	private Vector3 originPosition = Vector3.zero;

	private Quaternion originalRotation = Quaternion.identity;

	private Vector3 positionFix = new Vector3(0.1f,2f,0f);

	private Vector3 rotationFix = new Vector3(-1f,0f,0.3f);

	public float fontSize = 1f;
	
	void Awake(){
		fontEngine = T2D.fontEngine;
	}

	// Update is called once per frame
	void Update () {
		if(activated){

			// With the default lifetime of 5, a label triggered at time 10 is removed on the first
			// frame after time 15.
			if(Time.time > expirationTime){
				fontEngine.removeStringWithAnchor(entityId);
				activated = false;
				Destroy(this.gameObject);
			} else {
				// The anchor is the stored position plus a fixed world offset plus rotationFix
				// turned by the stored rotation.
				position = Camera.main.WorldToScreenPoint(originPosition + positionFix + originalRotation * rotationFix);
				// Shifts from bottom-left screen pixels to screen-centered coordinates; on a
				// 1920x1080 screen, pixel (960,540) becomes (0,0).
				position.x -= Screen.width * 0.5f;
				position.y -= Screen.height * 0.5f;
				position.z = 0;
				fontEngine.m_spriteEngine.setSpritePosition(entityId,position,false);
			}
		}
	}

	public void trigger(string _message){
		expirationTime = Time.time + lifetime;
		activated = true;

		originPosition = gameObject.transform.position;

		originalRotation = gameObject.transform.rotation;

		position = Camera.main.WorldToScreenPoint(originPosition + positionFix + originalRotation * rotationFix);

		position.x -= Screen.width * 0.5f;
		position.y -= Screen.height * 0.5f;
		position.z = 0;
		entityId = fontEngine.createString(_message,position,fontSize,FAlign.CENTER,FAlign.CENTER);

		fontEngine.setStringColor(entityId,stringColor);

		fontEngine.m_spriteEngine.addTweenToSprite(entityId,TweenProperty.child_and_local_scale, TweenStyle.linear, Vector3.one, new Vector3(0.6f,0.6f,0.6f), lifetime - 0.5f, 0.5f);
		
		fontEngine.m_spriteEngine.addTweenToSprite(entityId,TweenProperty.alpha, TweenStyle.linear, Vector3.one, Vector3.zero, lifetime - 0.5f, 0.5f);

		fontEngine.m_spriteEngine.addTweenToSprite(entityId,TweenProperty.child_and_local_scale, TweenStyle.out_bounce, Vector3.zero, Vector3.one, 0.5f, 0f);

	}
}
