/*
 * Holds game-wide flags and pause control in one tagged object that outlives scene loads; a
 * duplicate found in Awake destroys itself. Pausing sets Time.timeScale to 0, so physics and
 * scaled-time Invoke delays stop until UnPauseGame restores 1.
 */
using UnityEngine;
using ChartboostSDK;
public class GameManager : Singleton<GameManager>
{
	public Player player; 
	public  int CharacterNumber;
	public int licekillednumber;
	public bool isLiceKilled;
	public bool isPluckerApplying;
	public bool isPaused;
	public bool isSoundPaused;
	public void PauseGame()
	{
		isPaused = true;
		Time.timeScale = 0f;
	}

	public void UnPauseGame()
	{		
		isPaused = false;
		Time.timeScale = 1f;
	}

	void Awake()
	{
		licekillednumber = 0;
		isPluckerApplying = false;
		isLiceKilled = false;
		if(GameObject.FindGameObjectsWithTag("GameManager").Length > 1)
		{
			Destroy(gameObject);
		}
		else
		{
			DontDestroyOnLoad(gameObject);
		}
		isSoundPaused = false;
	}
	
	public void OnDestroy()
	{
		if(GameObject.FindGameObjectsWithTag("GameManager").Length < 1)
		{
			applicationIsQuitting = true;
		}
	}
    public void ShowMoreApps()
    {
        // The more-apps page is shown only when Chartboost reports it is available.
        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Chartboost.showMoreApps(CBLocation.Default);
        }
    }
}
