/*
 * While enabled, scrolls the main texture offset of a material each frame. It starts disabled, and
 * Activate and Deactivate switch it on and off.
 */
using UnityEngine;

public class TextureAnimation : MonoBehaviour
{
	[SerializeField]
	private Material StarMaterial;
	public float offsetX;
	public float offsetY;
	private float offset;
	public float scrollSpeed = 1f;

	private void Awake()
	{
		this.enabled = false;
	}

	public void setMaterial(Material _material)
	{
		StarMaterial = _material;
	}

	private void Update()
	{
		// Time.time % 1 cycles from 0 to 1 each second, so with scrollSpeed 2 the offset runs from
		// 0 to 2 and then jumps back.
		offset = Time.time % 1 * scrollSpeed;
		StarMaterial.SetTextureOffset("_MainTex", new Vector2(offsetX * offset, offsetY * offset));
	}

	public void Activate()
	{
		this.enabled = true;
	}

	public void Deactivate()
	{
		this.enabled = false;
	}
}
