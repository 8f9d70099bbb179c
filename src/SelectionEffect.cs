/*
 * Unlock and selection visuals. Awake takes the parent's renderer material and the top and bottom
 * marker children. ExecuteUnlockEffect sends stars from top to bottom while fading the material
 * from black to white, and startSelected and endSelected toggle a particle object.
 */
using UnityEngine;
using System.Collections;

public class SelectionEffect : MonoBehaviour
{

	Transform topMarker;
	Transform bottomMarker;

	[SerializeField]
	Material materialToLerp;

	[SerializeField]
	GameObject selectedParticles;

	Color unlockColor = Color.white;
	Color _fromColor = Color.black;

	void Awake()
	{
		MarkerObject[] markers = GetComponentsInChildren<MarkerObject>();

		Renderer bg = transform.parent.GetComponent<Renderer>();

		if (bg == null)
		{
			return;
		}

		materialToLerp = bg.material;

		// Any marker not marked TOP counts as bottom; with several, the last one found wins.
		for(int I = 0; I<markers.Length; I++)
		{
			if(markers[I].getPosition() == MarkerPosition.TOP)
			{
				topMarker = markers[I].transform;
			}
			else
			{
				bottomMarker = markers[I].transform;
			}
		}
	}

	private void OnDestroy()
	{
		StopAllCoroutines();
	}

	public void ExecuteUnlockEffect()
	{
		StartCoroutine(Fire(topMarker.position, bottomMarker.position, 1.5f));
	}

	public void startSelected()
	{
		if(selectedParticles != null)
		{
			selectedParticles.SetActive(true);
		}
	}

	public void endSelected()
	{
		if(selectedParticles != null)
		{
			selectedParticles.SetActive(false);
		}
	}

	IEnumerator Fire( Vector3 _from, Vector3 _to, float _time )
	{
		float timeValue = 0;
		float step = 1.0f / _time;

		// With _time 1.5, step is about 0.67 per second, so the loop runs about 1.8 s. The colour
		// stays black until timeValue passes 0.2 because Color.Lerp clamps, and stars stop after
		// 1.0.
		while(timeValue <= 1.2f)
		{
			Vector2 point2D = getPoint2D(Vector3.Lerp(_from, _to, timeValue));

			materialToLerp.color = Color.Lerp(_fromColor, unlockColor, timeValue - 0.2f) ;

			if(timeValue <= 1.0f)
			{
				VisualEffects.CreateT2DEffect(VisualEffects.OneShotEffectType.weaponStars, point2D);
			}

			timeValue += Time.deltaTime * step;

			yield return null;
		}
	}

	private Vector2 getPoint2D(Vector3 _position)
	{
		Vector3 screenCoords = T3D.getCamera().WorldToViewportPoint(_position);

		return new Vector2(screenCoords.x, screenCoords.y);
	}
}
