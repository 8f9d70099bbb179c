/*
 * Destroys its GameObject dieDelay seconds after Awake, with the countdown halted while
 * OnPauseGame and OnResumeGame mark it paused.
 */
using UnityEngine;

public class DieWithDelayComponent : MonoBehaviour
{
    public float dieDelay = 2f;

    protected float timeToDie;
    protected bool paused;

	public void Awake ()
	{
		timeToDie = Time.time + dieDelay;
		paused = false;
	}

    public void OnPauseGame()
    {
        paused = true;
    }

    public void OnResumeGame()
    {
        paused = false;
    }

    void Update()
    {
        // Moving the deadline forward by each paused frame's deltaTime keeps the remaining time
        // the same once play resumes.
        if(paused)
        {
            timeToDie +=Time.deltaTime;
            return;
        }

        if (Time.time >= timeToDie)
        {
            Destroy(gameObject);
        }
    }

}
