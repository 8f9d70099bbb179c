/*
 * Loops an NGUI wait indicator by moving the sprite's fill from 0 to 1 and back at one unit per
 * second, so each half cycle lasts one second. The invert flag flips at each end, which reverses
 * the direction of the next sweep.
 */
using UnityEngine;

public class WaitSpinnerUI : MonoBehaviour
{
	[SerializeField] private UISprite filledSprite;


	private FillPhase fillPhase;
	enum FillPhase {Filling=0, Emptying }

	private float speed = 1f;

	private void Awake()
	{
		filledSprite.fillAmount = 0f;
		fillPhase = FillPhase.Filling;
		filledSprite.invert = true;
	}

	private void Update()
	{


		if( fillPhase == FillPhase.Filling)
		{
			filledSprite.fillAmount = Mathf.MoveTowards( filledSprite.fillAmount, 1f, Time.deltaTime * speed);

			if( filledSprite.fillAmount >= 1f)
			{
				filledSprite.fillAmount = 1f;
				fillPhase = FillPhase.Emptying;
				filledSprite.invert = false;
			}
		}
		else
		{
			filledSprite.fillAmount = Mathf.MoveTowards( filledSprite.fillAmount, 0f, Time.deltaTime * speed);

			if( filledSprite.fillAmount <= 0f)
			{
				filledSprite.fillAmount = 0f;
				fillPhase = FillPhase.Filling;
				filledSprite.invert = true;
			}
		}
	}

}
